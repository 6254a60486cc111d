/*
 * Backs a nested designer for variable-compare conditions, so a user can choose a call variable,
 * an operator and a value to compare against. The constructors pick which variables may be chosen,
 * using the media category of a single target variable or the workflow type and activity. The
 * delegate fields read and write the condition object reached through
 * HostNestedDesigner.DataSource, and look up each variable in LookUpManager.CallVariableAll.
 * Choosing a variable resets the operator and seeds a value suited to its type. The overlay rules
 * then read the same condition to decide which operator and value editors to show.
 */
namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using jaltaRen.Common;
	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
	using jaltaRen.Lookup;
	using YourSiteExplorer.NestedDesignerHost.NDControls;

	using Elderix.Routing.Workflow.Common.Properties;
	using Elderix.Routing.Workflow.Common.Telephony;
	using Elderix.Routing.Workflow.Common.Variable;
	using VariableType = Elderix.Routing.Workflow.Common.Variable.VariableType;
	
	public partial class NDDVariableCompare : NDDExpressionBase<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
	{
        /// <summary>
        /// Starts as an empty list, and a constructor only replaces it when its switch matches a
        /// case, so unmatched categories or workflow types offer no variables.
        /// </summary>
        List<WhereInfo> mAllowedVariables = new List<WhereInfo>();

        /// <summary>
        /// Converts any object through its string form; text that is not a GUID yields Guid.Empty
        /// instead of throwing, so "abc" maps to Guid.Empty.
        /// </summary>
        Func<object, Guid> f_ObjectToGuid = obj =>
        {
            Guid id;
            return Guid.TryParse(obj.ToString(), out id) ? id : Guid.Empty;
        };

        /// <summary>
        /// Set only by the single-variable constructor; the other constructors leave it null.
        /// </summary>
        CallVariable mSingleVariableCompareTarget = null;
		
        /// <summary>
        /// Constructor for comparing against a single variable; the allowed variables depend on its category.
        /// </summary>
        public NDDVariableCompare(WorkflowType workflowType, CallVariable singleVariableComparision)
            : base(workflowType)
        {
            mSingleVariableCompareTarget = singleVariableComparision;
            
            // Each media category chooses a lookup entry that pairs system and custom variables
            // with that category's own variables; any category not listed keeps the empty list.
            switch (mSingleVariableCompareTarget.CategoryType)
            {
				case CategoryType.Voice:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndVoice];
					break;
				case CategoryType.Email:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndEmail];
					break;
				case CategoryType.Chat:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndChat];
					break;
				case CategoryType.OpenMedia:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndOpenMedia];
					break;
				case CategoryType.Sms:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndSms];
					break;
			}
        }

		/// <summary>
        /// Constructor for a workflow type without a specific activity.
        /// </summary>
        public NDDVariableCompare(WorkflowType workflowType) : this(workflowType, (Type)null)
        {
		}

        /// <summary>
        /// Constructor for a workflow type and activity; the allowed variables depend on both.
        /// </summary>
        public NDDVariableCompare(WorkflowType workflowType, Type activityType) : base(workflowType)
        {
            mWorkflowType = workflowType;

            // Intelligent-queue workflow types are matched by name first; only the remaining types
            // fall through to the node-family switch in the default case.
            switch (workflowType)
            {
				case WorkflowType.IntelligentQueue:
					// A ToActivity gets the to-address variable list instead of the general
					// email-queue list.
					if (typeof(Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ToActivity) == activityType)
					{
						mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsToEmail];
					}
					else
					{
						mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndEmailInqueue];
					}
					break;
				case WorkflowType.SmsIntelligentQueue:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndSmsInqueue];
					break;
				case WorkflowType.OpenMediaIntelligentQueue:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndOpenMediaInqueue];
					break;
				case WorkflowType.VoiceIntelligentQueue:
                    mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndVoiceInqueue];
					break;
				// Survey rule groups break without assigning, so they keep the empty list.
				case WorkflowType.SurveyRuleGroup:
                    break;
				default:
					// Workflow types not handled above are grouped by node family; families not
					// listed keep the empty list.
					switch (Callflow.GetNodeFamily(workflowType))
					{
						case NodeFamilies.Voice:
							mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndVoice];
							break;
						case NodeFamilies.Email:
							// Email workflows make the same ToActivity distinction as the
							// IntelligentQueue case above.
							if (typeof(Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.ToActivity) == activityType)
							{
								mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsToEmail];
							}
							else
							{
								mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndEmail];
							}
							break;
						case NodeFamilies.Chat:
							mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndChat];
							break;
						case NodeFamilies.OpenMedia:
							mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndOpenMedia];
							break;
						case NodeFamilies.SMS:
							mAllowedVariables = D_WhereInfo_Lookup[WhereID.CallVariable_WhereIsSystemCustomAndSms];
							break;
					}
					break;
			}
        }

        /// <summary>
        /// Get the variable selected in the condition.
        /// </summary>
        Func<NDCDataSourceMultiEditor<Guid, VariableCompareCondition>, Guid> f_Variable_Get = This =>
        {
            // Returns the Variable GUID of the condition bound to the hosting designer.
            return (This.HostNestedDesigner.DataSource as VariableCompareCondition).Variable;
        };

        /// <summary>
        /// Given a guid, get the associated variable and cast the DataSource to VariableCompareCondition.
        /// Then set related properties based on the selected variable type.
        /// </summary>
        Action<NDCDataSourceMultiEditor<Guid, VariableCompareCondition>, Guid> a_Variable_Set = new Action<NDCDataSourceMultiEditor<Guid, VariableCompareCondition>, Guid>((This, Value) =>
        {
            //! Save our value...
            (This.HostNestedDesigner.DataSource as VariableCompareCondition).Variable = Value;

            //! Reset the operator...
            (This.HostNestedDesigner.DataSource as VariableCompareCondition).Operator = eOperator.Equal;
            
            // Every known variable type below assigns a default value, and the operator stays
            // Equal unless the type falls to the default case.
            string ValueToEvaluate = null;

            // A GUID missing from CallVariableAll skips the type switch; the else branch then
            // clears the value and switches the operator to IsEmpty.
            if (LookUpManager.CallVariableAll.Contains(Value))
            {
                CallVariable cv = LookUpManager.CallVariableAll[Value];
                
                switch (cv.VariableType)
                {
                    case VariableType.Date:
                        // Seeds the value with the current moment, formatted with the variable's
                        // own date and time formats.
                        ValueToEvaluate = TelephonyHelper.ExtractDateTimeValue(DateTime.Now, cv.DateFormatType, cv.TimeFormatType);
                        break;
                    case VariableType.Currency:
                    case VariableType.Double:
                    case VariableType.Decimal:
                        // Regular currency formatting seeds "0.00"; any other format seeds "0", so
                        // the seed matches the editor chosen in the value overlay rule.
                        ValueToEvaluate = (cv.FormatCurrencyType == CurrencyFormatType.Regular) ? "0.00" : "0";
                        break;
                    case VariableType.Telephone:
                    case VariableType.Int:
                        ValueToEvaluate = "0";
                        break;
                    case VariableType.Guid:
                    case VariableType.String:
                    case VariableType.Time:
                    case VariableType.DateTime:
                    case VariableType.Duration:
                        // These types share one placeholder value, the string form of a
                        // default-constructed Guid.
                        ValueToEvaluate = new Guid().ToString();
                        break;
                    case VariableType.Bool:
                        ValueToEvaluate = Boolean.TrueString;
                        break;
                    case VariableType.TimeSpan:
                        ValueToEvaluate = "00:00:00";
                        break;
                    default:
                        ValueToEvaluate = string.Empty;
                        (This.HostNestedDesigner.DataSource as VariableCompareCondition).Operator = eOperator.IsEmpty;
                        break;
                }
            }
            else
            {
                ValueToEvaluate = string.Empty;
                (This.HostNestedDesigner.DataSource as VariableCompareCondition).Operator = eOperator.IsEmpty;
            }

            (This.HostNestedDesigner.DataSource as VariableCompareCondition).ValueToEvaluate = ValueToEvaluate;
        });

        /// <summary>
        /// Determine which editor overlay to display for the value to evaluate,
        /// based on the operator and the selected variable's type....
        /// </summary>
        Func<NDCDataSourceEditor<string, VariableCompareCondition>, Enum> f_ValueToEval_OverlayRule = This =>
        {
            // A null editor falls back to Equal, which skips the Length branch.
            eOperator Operator = This != null ? (This.HostNestedDesigner.DataSource as VariableCompareCondition).Operator : eOperator.Equal;

            // Choosing this overlay also rewrites the stored value as an integer string: "12"
            // stays "12", while "abc" or "3.5" fail to parse and become "0".
            if (Operator.Equals(eOperator.Length))
            {
                //! Make sure this is a number before returning that we want a numeric editor.......
                string ValueToEval = (This.HostNestedDesigner.DataSource as VariableCompareCondition).ValueToEvaluate;
                
                int Int32Value = 0;
                int.TryParse(ValueToEval, out Int32Value);

                (This.HostNestedDesigner.DataSource as VariableCompareCondition).ValueToEvaluate = Int32Value.ToString();
				
                return VCOverlayID.Value_RawNumber;
            }
			
			// A null editor gives Guid.Empty, and any GUID not found in CallVariableAll ends at
			// the raw string editor.
			Guid Variable = This != null ? (This.HostNestedDesigner.DataSource as VariableCompareCondition).Variable : Guid.Empty;

			if (LookUpManager.CallVariableAll.Contains(Variable))
			{
				if (LookUpManager.CallVariableAll[Variable].VariableType == VariableType.Date)
				{
					// Date variables pick their editor by the pair of date format and time format,
					// so two date variables with different formats can get different editors.
					return D_ValueID_DateTime_Format[Tuple.Create<DateFormatType, TimeFormatType>(LookUpManager.CallVariableAll[Variable].DateFormatType, LookUpManager.CallVariableAll[Variable].TimeFormatType)];
				}
				else if (LookUpManager.CallVariableAll[Variable].VariableType == VariableType.Currency ||
                        LookUpManager.CallVariableAll[Variable].VariableType == VariableType.Double ||
                        LookUpManager.CallVariableAll[Variable].VariableType == VariableType.Decimal)
				{
					// Currency, double and decimal variables are keyed by type together with
					// currency format, which matches the "0.00" or "0" seed chosen when the
					// variable was set.
					return D_ValueID_Currency_Format[Tuple.Create<VariableType, CurrencyFormatType>(LookUpManager.CallVariableAll[Variable].VariableType, LookUpManager.CallVariableAll[Variable].FormatCurrencyType)];
				}
				// All remaining variable types map to an editor by type alone.
				return D_ValueID_VariableType[LookUpManager.CallVariableAll[Variable].VariableType];
			}

            return VCOverlayID.Value_RawString;
        };
		
        /// <summary>
        /// Determine which operator overlay to display based on the selected variable's type....
        /// </summary>
        Func<NDCDataSourceEditor<eOperator, VariableCompareCondition>, Enum> f_Operator_OverlayRule = This =>
        {
            // Uses the same null-editor fallback as the value overlay rule.
            Guid Variable = This != null ? (This.HostNestedDesigner.DataSource as VariableCompareCondition).Variable : Guid.Empty;

            if (LookUpManager.CallVariableAll.Contains(Variable))
            {
                // The set of operators offered depends only on the selected variable's type.
                return D_OperatorID_VariableType[LookUpManager.CallVariableAll[Variable].VariableType];
            }

            // Unknown or unset variables get the string operator set.
            return VCOverlayID.Operator_String;
        };

        Func<object, string> f_ValueMap_Object_To_String = o =>
        {
            // Maps any value to its display text through ToString.
            return o.ToString();
        };
    }
}
