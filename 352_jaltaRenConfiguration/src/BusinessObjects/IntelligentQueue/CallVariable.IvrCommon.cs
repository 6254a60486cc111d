using System;
using IvrCommon = jaltaRen.Ivr.Common;
using ElderixTelephony = Elderix.Routing.Workflow.Common.Telephony;
using ElderixVariable = Elderix.Routing.Workflow.Common.Variable;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    /// <summary>
    /// A configured call variable as the IVR's call variable (what the call record and the IVR
    /// activities hold): the IVR's enums are read and set by member name, by number where the
    /// name is not theirs.
    /// </summary>
    public partial class CallVariable : IvrCommon.ICallVariable
    {
        IvrCommon.CategoryType IvrCommon.ICallVariable.CategoryType
        {
            get { return ToEnum<IvrCommon.CategoryType>(CategoryType); }
        }

        IvrCommon.VariableType IvrCommon.ICallVariable.VariableType
        {
            get { return ToEnum<IvrCommon.VariableType>(VariableType); }
            set { VariableType = ToEnum<ElderixVariable.VariableType>(value); }
        }

        IvrCommon.DataType IvrCommon.ICallVariable.DataType
        {
            get { return ToEnum<IvrCommon.DataType>(DataType); }
        }

        IvrCommon.DateFormatType IvrCommon.ICallVariable.DateFormatType
        {
            get { return ToEnum<IvrCommon.DateFormatType>(DateFormatType); }
            set { DateFormatType = ToEnum<ElderixTelephony.DateFormatType>(value); }
        }

        IvrCommon.TimeFormatType IvrCommon.ICallVariable.TimeFormatType
        {
            get { return ToEnum<IvrCommon.TimeFormatType>(TimeFormatType); }
            set { TimeFormatType = ToEnum<ElderixTelephony.TimeFormatType>(value); }
        }

        IvrCommon.CurrencyFormatType IvrCommon.ICallVariable.FormatCurrencyType
        {
            get { return ToEnum<IvrCommon.CurrencyFormatType>(FormatCurrencyType); }
            set { FormatCurrencyType = ToEnum<ElderixTelephony.CurrencyFormatType>(value); }
        }

        private static T ToEnum<T>(Enum value) where T : struct
        {
            T named;
            if (Enum.TryParse(value.ToString(), out named) && Enum.IsDefined(typeof(T), named))
            {
                return named;
            }
            return (T)Enum.ToObject(typeof(T), System.Convert.ToInt64(value));
        }
    }
}
