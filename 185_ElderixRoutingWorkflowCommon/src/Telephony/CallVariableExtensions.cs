/*
 * Extension methods that turn full call variables into LittleCallVariable objects, one at a time
 * or for every variable the static GetAll returns, and tell whether a light variable holds
 * currency. The bulk conversion reuses the single one, so both give the same fields.
 */
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.Routing.Workflow.Common.Telephony
{
    public static class CallVariableExtensions
    {
        /// <summary>
        /// Copies fifteen properties one for one into a new object, and a null argument throws
        /// NullReferenceException at the first read. A property added to both types is left out
        /// until it is listed here.
        /// </summary>
        public static LittleCallVariable ToLittleCallVariable(this CallVariable callVariable)
        {
             return new LittleCallVariable()
                        {
                            ID = callVariable.ID,
                            Name = callVariable.Name,
                            Category = callVariable.Category,
                            CategoryType = callVariable.CategoryType,
                            VariableType = callVariable.VariableType,
                            Data = callVariable.Data,
                            MaskedData = callVariable.MaskedData,
                            DataType = callVariable.DataType,
                            DisplayName = callVariable.DisplayName,
                            DateFormatType = callVariable.DateFormatType,
                            TimeFormatType = callVariable.TimeFormatType,
                            FormatCurrencyType = callVariable.FormatCurrencyType,
                            MaskType = callVariable.MaskType,
                            NumberOfCharacterToShow = callVariable.NumberOfCharacterToShow,
                            SendToScreenPop = callVariable.SendToScreenPop
                        };
        }

        public static IEnumerable<LittleCallVariable> GetAllToLittleCallVariable(this CallVariableCollection variableCollection)
        {
            // ToList builds the whole list at once, so later enumerations do not call GetAll
            // again.
            return (from CallVariable variable in CallVariableCollection.GetAll()
                    select variable.ToLittleCallVariable()).ToList();
        }

        public static bool IsCurrency(this LittleCallVariable callVariable)
        {
            // Only VariableType decides the answer, and Data is never looked at.
            return TelephonyHelper.IsCurrency(callVariable.VariableType);
        }
    }
}
