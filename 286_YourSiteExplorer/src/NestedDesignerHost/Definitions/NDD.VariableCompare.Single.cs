/*
 * Holds the delegates that bind a designer's editors to a single variable-compare condition
 * (R_VC), reached through each editor's host designer data source. Choosing a variable writes its
 * Guid into the condition and resets the operator and compare value to defaults for that
 * variable's type, looked up in LookUpManager.CallVariableAll. The overlay rules use the same
 * lookup to pick which value or operator editor overlay to show. The constructor passes the
 * IntelligentQueue workflow type to the base and keeps the target call variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Microsoft.Win32;

using Elderix.Routing.Workflow.Common.Telephony;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using YourSiteExplorer.NestedDesignerHost.NDControls;





using VT = Elderix.Routing.Workflow.Common.Variable.VariableType;
using CL = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable;

using R_VCC = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.VariableCompareConditionCollection;   // Rule (Collection) 
using R_VC = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.VariableCompareCondition;              // Rule (Item) 
using R_CO = jaltaRen.Common.CombinationOperator;                                                            // Rule (Combine Operator)
using R_GM = jaltaRen.Configuration.BusinessObjects.GuidGrouping;                                            // Rule (Item<Guid> Grouping)
using O = jaltaRen.Common.eOperator;
using NDD = YourSiteExplorer.NestedDesignerHost.Definitions;




namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDVariableCompareSingle : NDDExpressionBase<R_VCC, R_VC, R_CO, R_GM>
    {

        #region Elderix.IQ.Batch.Designer Target Data

        /// <summary>
        /// Call variable given to the constructor.
        /// </summary>
        private CL mTargetVariable;

        #endregion

        /// <summary>
        /// Parses the object's string form as a Guid; text that does not parse, such as "abc",
        /// yields Guid.Empty.
        /// </summary>
        private Func<object, Guid> f_ObjectToGuid = (object obj) =>
        {
            Guid result;
            return Guid.TryParse(obj.ToString(), out result) ? result : Guid.Empty;
        };

        /// <summary>
        /// Returns the Variable Guid of the host designer's data source, read as an R_VC condition.
        /// </summary>
        private Func<NDCDataSourceMultiEditor<Guid, R_VC>, Guid> f_Variable_Get = (NDCDataSourceMultiEditor<Guid, R_VC> This) =>
        {
            return (This.HostNestedDesigner.DataSource as R_VC).Variable;
        };

        /// <summary>
        /// Changing the variable also sets the operator to Equal and replaces the compare value, so
        /// the condition holds a default that fits the new variable's type.
        /// </summary>
        private Action<NDCDataSourceMultiEditor<Guid, R_VC>, Guid> a_Variable_Set = (NDCDataSourceMultiEditor<Guid, R_VC> This, Guid Value) =>
        {
            R_VC condition = This.HostNestedDesigner.DataSource as R_VC;
            condition.Variable = Value;
            condition.Operator = O.Equal;

            string valueToEvaluate = string.Empty;
            // An id not in the lookup leaves the compare value as an empty string.
            if (LookUpManager.CallVariableAll.Contains(Value))
            {
                CL variable = LookUpManager.CallVariableAll[Value];
                switch (variable.VariableType)
                {
                    case VT.Decimal:
                    case VT.Double:
                    case VT.Currency:
                        // A currency format of Decimal gives "0.00"; any other format gives "0".
                        valueToEvaluate = variable.FormatCurrencyType == CurrencyFormatType.Decimal ? "0.00" : "0";
                        break;
                    case VT.Integer:
                    case VT.Long:
                        valueToEvaluate = "0";
                        break;
                    case VT.Agent:
                    case VT.Queue:
                    case VT.Employee:
                    case VT.AgentGroup:
                    case VT.QUEUE_GROUP:
                        // Agent, queue, employee and group variables default to the text of the
                        // empty Guid.
                        valueToEvaluate = Guid.Empty.ToString();
                        break;
                    default:
                        valueToEvaluate = string.Empty;
                        break;
                }
            }
            condition.ValueToEvaluate = valueToEvaluate;
        };

        /// <summary>
        /// A DateTime variable picks its overlay by its date and time format pair, and a decimal,
        /// double or currency variable by its type and currency format. Other known types map by
        /// type alone.
        /// </summary>
        private Func<NDCDataSourceEditor<string, R_VC>, Enum> f_ValueToEval_OverlayRule = (NDCDataSourceEditor<string, R_VC> This) =>
        {
            // With no editor the id is Guid.Empty, which goes through the same lookup check.
            Guid variableId = This != null ? (This.HostNestedDesigner.DataSource as R_VC).Variable : Guid.Empty;
            if (LookUpManager.CallVariableAll.Contains(variableId))
            {
                CL variable = LookUpManager.CallVariableAll[variableId];
                if (variable.VariableType == VT.DateTime)
                {
                    return D_ValueID_DateTime_Format[Tuple.Create(variable.DateFormatType, variable.TimeFormatType)];
                }
                if (variable.VariableType == VT.Decimal || variable.VariableType == VT.Double || variable.VariableType == VT.Currency)
                {
                    return D_ValueID_Currency_Format[Tuple.Create(variable.VariableType, variable.FormatCurrencyType)];
                }
                return D_ValueID_VariableType[variable.VariableType];
            }
            // Fallback when the variable is not found: the raw string value overlay.
            return VCOverlayID.Value_RawString;
        };

        private Func<NDCDataSourceEditor<O, R_VC>, Enum> f_Operator_OverlayRule = (NDCDataSourceEditor<O, R_VC> This) =>
        {
            Guid variableId = This != null ? (This.HostNestedDesigner.DataSource as R_VC).Variable : Guid.Empty;
            if (LookUpManager.CallVariableAll.Contains(variableId))
            {
                // Operator overlay is keyed only by the variable's type.
                return D_OperatorID_VariableType[LookUpManager.CallVariableAll[variableId].VariableType];
            }
            // Fallback when the variable is not found: the string operator set.
            return VCOverlayID.Operator_String;
        };

        /// <summary>
        /// Maps any value to its ToString text.
        /// </summary>
        private Func<object, string> f_ValueMap_Object_To_String = (object o) =>
        {
            return o.ToString();
        };


        /// <summary>
        /// The workflow type sent to the base is always IntelligentQueue, whatever the target.
        /// </summary>
        public NDDVariableCompareSingle(CL target) : base(WorkflowType.IntelligentQueue)
        {
            mTargetVariable = target;
        }

    }
}
