/*
 * Configures the nested designer editor for a set-variable step. The constructor picks the list of
 * variables allowed for the workflow type, and a set of delegates connects the editor controls to
 * the Variable data source. The getter and setter delegates read and write the selected variable's
 * id (FKCallVariable), and the setter also resets the Action field to a default that depends on
 * the variable's type. f_ValueToEval_OverlayRule looks up the selected variable in
 * LookUpManager.CallVariableAll and maps its type and format settings to an overlay id, falling
 * back to the raw-string overlay.
 */
namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Lookup;
    using System;
    using System.Collections.Generic;
    using YourSiteExplorer.NestedDesignerHost.Interfaces;
    using YourSiteExplorer.NestedDesignerHost.NDControls;
    using Elderix.Routing.Workflow.Common.Telephony;
    using Elderix.Routing.Workflow.Common.Variable;

    public partial class NDDSetVariable : NDDExpressionBase<VariableCollection, Variable, Variable, Variable>
    {
        #region Fields
        /// <summary>
        /// Callback supplied through the constructor that returns the parent Rules for a given
        /// designer host.
        /// </summary>
        private Func<INestedDesignerHost, Rules> f_GetParentRule;
        /// <summary>
        /// Starts as an empty list and keeps that value when the workflow type matches neither an
        /// intelligent-queue type nor one of the node families handled below.
        /// </summary>
        private List<WhereInfo> mAllowedVariables = new List<WhereInfo>();
        #endregion

        #region Constructor
        public NDDSetVariable(Func<INestedDesignerHost, Rules> parentRuleAccessor, WorkflowType workflowType) : base(workflowType)
        {
            this.f_GetParentRule = parentRuleAccessor;
            this.mWorkflowType = workflowType;

            // Intelligent-queue workflow types are matched first because each has its own
            // where-list. Every other type falls through to the default branch, which picks the
            // list by node family; for example, a workflow whose family is Email gets the
            // SystemCustomAndEmail list.
            switch (this.mWorkflowType)
            {
                case WorkflowType.OpenMediaIntelligentQueue:
                    this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndOpenMediaInqueue];
                    break;
                case WorkflowType.ChatIntelligentQueue:
                    this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndChatInqueue];
                    break;
                case WorkflowType.EmailIntelligentQueue:
                    this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndEmailInqueue];
                    break;
                case WorkflowType.VoiceIntelligentQueue:
                    this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndVoiceInqueue];
                    break;
                case WorkflowType.SmsIntelligentQueue:
                    this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndSmsInqueue];
                    break;
                default:
                    switch (Callflow.GetNodeFamily(this.mWorkflowType))
                    {
                        case NodeFamilies.Voice:
                            this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndVoice];
                            break;
                        case NodeFamilies.Email:
                            this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndEmail];
                            break;
                        case NodeFamilies.Chat:
                            this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndChat];
                            break;
                        case NodeFamilies.OpenMedia:
                            this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndOpenMedia];
                            break;
                        case NodeFamilies.SMS:
                            this.mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndSms];
                            break;
                    }
                    break;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Parses the object's text as a Guid and returns Guid.Empty when parsing fails, so blank
        /// or malformed text maps to the empty id instead of raising a parse error.
        /// </summary>
        private Func<object, Guid> f_ObjectToGuid = delegate (object obj) { Guid guid; return (Guid.TryParse(obj.ToString(), out guid) == false) ? Guid.Empty : guid; };
        /// <summary>
        /// Reads the selected variable id from the host designer's data source, which is cast to
        /// Variable.
        /// </summary>
        private Func<NDCDataSourceMultiEditor<Guid, Variable>, Guid> f_Variable_Get = delegate (NDCDataSourceMultiEditor<Guid, Variable> This)
        {
            return (This.HostNestedDesigner.DataSource as Variable).FKCallVariable;
        };

        /// <summary>
        /// Stores the chosen variable id, then always overwrites the Action text with a default
        /// that suits the new variable's type, so text entered for a previously selected variable
        /// is not carried over.
        /// </summary>
        private Action<NDCDataSourceMultiEditor<Guid, Variable>, Guid> a_Variable_Set = delegate (NDCDataSourceMultiEditor<Guid, Variable> This, Guid Value)
        {
            (This.HostNestedDesigner.DataSource as Variable).FKCallVariable = Value;

            // Stays empty when the id is not in CallVariableAll, so Action is cleared in that
            // case.
            var DefaultValue = string.Empty;
            if (LookUpManager.CallVariableAll.Contains(Value))
            {
                switch (LookUpManager.CallVariableAll[Value].VariableType)
                {
                    case VariableType.DateTime:
                    case VariableType.DateTimeUtc:
                    case VariableType.DateTimeWithLocale:
                        // For the three date-time types, the default depends on the currency
                        // format flag: ShowWithDecimalPoints gives "0.00" and any other format
                        // gives "0".
                        if (LookUpManager.CallVariableAll[Value].FormatCurrencyType == CurrencyFormatType.ShowWithDecimalPoints)
                        {
                            DefaultValue = "0.00";
                        }
                        else
                        {
                            DefaultValue = "0";
                        }

                        break;
                    case VariableType.Integer:
                    case VariableType.Number:
                        DefaultValue = "0";
                        break;
                    // These five types default to the text form of Guid.Empty.
                    case VariableType.List:
                    case VariableType.Object:
                    case VariableType.SecurityToken:
                    case VariableType.Hashtable:
                    case VariableType.Guid:
                        DefaultValue = Guid.Empty.ToString();
                        break;
                    case VariableType.Boolean:
                        DefaultValue = "True";
                        break;
                    // Types not listed above, such as Date, get an empty default.
                    default:
                        DefaultValue = string.Empty;
                        break;
                }
            }

            (This.HostNestedDesigner.DataSource as Variable).Action = DefaultValue;
        };

        /// <summary>
        /// Converts any value to its ToString text for the editor's value mapping.
        /// </summary>
        private Func<object, string> f_ValueMap_Object_To_String = delegate (object o)
        {
            return o.ToString();
        };

        /// <summary>
        /// Chooses the overlay the value editor uses. A null editor is treated as Guid.Empty, which
        /// is looked up like any other id, and an id missing from CallVariableAll falls through to
        /// Value_RawString.
        /// </summary>
        private Func<NDCDataSourceEditor<string, Variable>, Enum> f_ValueToEval_OverlayRule = delegate (NDCDataSourceEditor<string, Variable> This)
        {
            var VarID = (This != null) ?
            (This.HostNestedDesigner.DataSource as Variable).FKCallVariable :
            Guid.Empty;

            if (LookUpManager.CallVariableAll.Contains(VarID))
            {
                // Date variables are looked up by their (date format, time format) pair. DateTime,
                // DateTimeUtc and DateTimeWithLocale are looked up by (variable type, currency
                // format), and every other type by its variable type alone.
                if (LookUpManager.CallVariableAll[VarID].VariableType == VariableType.Date)
                {
                    return D_ValueID_DateTime_Format
                    [
                        new Tuple<DateFormatType, TimeFormatType>
                        (
                            LookUpManager.CallVariableAll[VarID].DateFormatType,
                            LookUpManager.CallVariableAll[VarID].TimeFormatType
                        )
                    ];
                }
                else if (LookUpManager.CallVariableAll[VarID].VariableType == VariableType.DateTime ||
                    LookUpManager.CallVariableAll[VarID].VariableType == VariableType.DateTimeUtc ||
                    LookUpManager.CallVariableAll[VarID].VariableType == VariableType.DateTimeWithLocale)
                {
                    return D_ValueID_Currency_Format
                    [
                        new Tuple<VariableType, CurrencyFormatType>
                        (   
                            LookUpManager.CallVariableAll[VarID].VariableType,
                            LookUpManager.CallVariableAll[VarID].FormatCurrencyType
                        )
                    ];
                }
                else
                {
                    return D_ValueID_VariableType[LookUpManager.CallVariableAll[VarID].VariableType];
                }
            }

            // Reached only when the variable id is not found in CallVariableAll.
            return VCOverlayID.Value_RawString;
        };
        #endregion
    }
}
