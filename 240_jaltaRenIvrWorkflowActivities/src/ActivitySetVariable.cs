/*
 * Applies a list of configured assignments to the variables of the current call when the activity
 * runs. Each entry names a target call variable and an Action text. The target's data type decides
 * whether Action is read as a literal number, a reference to another variable, a Guid or a string.
 * Only the first entry per target is used, and the result is written back even when conversion
 * produced nothing. A conversion exception marks the activity Faulting, but the remaining entries
 * are still processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Themes;
using jaltaRen.Workflow.Telephony;
using System.Workflow.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Activity

    /// <summary>
    /// Ties the activity to its toolbox item, validator and designer, and allows it in Voice,
    /// Stateful, Outbound and Response workflows with no license tier given.
    /// </summary>
    [ToolboxBitmap(typeof(ActivitySetVariable), "Resources.SetVariables32x32.png")]
    [ActivityToolboxNameAttribute("ActivitySetVariable")]
    [ToolboxItem(typeof(ActivitySetVariableToolboxItem))]
    [ActivityValidator(typeof(ActivitySetVariableValidator))]
    [WorkflowSupported(
         new WorkflowType[] { WorkflowType.Voice, WorkflowType.Stateful, WorkflowType.Outbound, WorkflowType.Response }
     )]
    [Designer(typeof(ActivitySetVariableDesigner))]
    public class ActivitySetVariable : ActivityTelephony
    {
        #region Variables

        // Starts as an empty container so a new activity's Variables is not null; the validator
        // reports an error while it holds no entries.
        private SetVariableContainer m_variables = new SetVariableContainer();

        #endregion

        #region Properties

        [Browsable(true)]
        [Category("Activity")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [GlobalizedProperty("Variables", Description = "Desc_Variables", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        public SetVariableContainer Variables
        {
            get { return this.m_variables; }
            // Goes through the inherited Set helper with the property name "Variables"; the
            // designer replaces the whole container this way after editing.
            set { Set<SetVariableContainer>(ref m_variables, value, "Variables"); }
        }

        #endregion

        #region Constructor

        public ActivitySetVariable()
        {
        }

        #endregion
        
        #region Methods

        protected override System.Workflow.ComponentModel.ActivityExecutionStatus Execute(System.Workflow.ComponentModel.ActivityExecutionContext executionContext)
        {
            // Base execution runs first, and its status is what gets returned unless a conversion
            // below throws.
            ActivityExecutionStatus status = base.Execute(executionContext);

            // Remembers targets already assigned, so when two entries name the same call variable
            // only the first is applied; for example, entries A→X and B→X set X from A and skip B.
            List<Guid> lstProcessedSetVariable = new List<Guid>();
            // The call record is fetched once and is used both to read source variables and to
            // write every target.
            CallRecord callRecord = TelephonyActivityHelper.GetCallRecord(executionContext);

            // Entries are processed in the order GetVariables returns them, which decides which
            // entry wins for a repeated target.
            foreach (Variable setVariable in this.Variables.GetVariables())
            {
                if (lstProcessedSetVariable.Contains(setVariable.FKCallVariable) == false)
                {
                    // The target's DataType selects the conversion below; a data type without a
                    // case leaves newValue null.
                    CallVariable newCallVariable = callRecord.GetVariable(setVariable.FKCallVariable) as CallVariable;
                    object newValue = null;

                    try
                    {
                        switch (newCallVariable.DataType)
                        {
                            case global::Elderix.Routing.Workflow.Common.Variable.DataType.Number:
                                {
                                    int intValue;
                                    double dblValue;
                                    Guid lookupID;

                                    // For Number, a whole number wins over a decimal, so "12"
                                    // stores int 12 while "12.5" stores double 12.5.
                                    if (int.TryParse(setVariable.Action, out intValue))
                                    {
                                        newValue = intValue;
                                    }
                                    else if (double.TryParse(setVariable.Action, out dblValue))
                                    {
                                        // Currency targets keep decimals as a two-place string, so
                                        // 12.5 becomes "12.50" and 3.14159 becomes "3.14".
                                        if (newCallVariable.IsCurrency())
                                        {
                                            newValue = dblValue.ToString("f2");
                                        }
                                        else
                                        {
                                            newValue = dblValue;
                                        }
                                    }
                                    else if (Guid.TryParse(setVariable.Action, out lookupID))
                                    {
                                        // we have a variable here.

                                        ICallVariable lookupValue = callRecord.GetVariable(lookupID);

                                        if (lookupValue != null)
                                        {
                                            // The referenced variable's data is read as text and
                                            // parsed as int first, then as double; unlike the
                                            // literal path, no currency formatting is applied
                                            // here.
                                            if (int.TryParse(lookupValue.Data.ToString(), out intValue))
                                            {
                                                newValue = intValue;
                                            }
                                            else if (double.TryParse(lookupValue.Data.ToString(), out dblValue))
                                            {
                                                newValue = dblValue;
                                            }
                                            else
                                            {
                                                Logger.Log(Level.Error, base.Port.LoggingToken, "[{0}] - Error mapping Guid Lookup for GUID=[{1}]. Unable to convert lookup value [{2}] to numeric value.  Value did not get set for {3}", new object[]{this, setVariable.Action, lookupValue.Data.ToString(), setVariable.Name});
                                            }
                                        }
                                        else
                                        {
                                            Logger.Log(Level.Error, base.Port.LoggingToken, "[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}", new object[]{this, setVariable.Action, setVariable.Name});
                                        }
                                    }
                                    else
                                    {
                                        // Like the two errors above, this leaves newValue null,
                                        // and that null is still written to the target after the
                                        // try block.
                                        Logger.Log(Level.Error, base.Port.LoggingToken, "[{0}] - Error trying to convert {1} into a numeric value.  Value did not get set for {2}", new object[]{this, setVariable.Action, setVariable.Name});
                                    }

                                    break;
                                }
                            case global::Elderix.Routing.Workflow.Common.Variable.DataType.Guid:
                                {
                                    // Guid targets take Action as a literal Guid; text that is not
                                    // a Guid throws here, and the catch then marks the activity
                                    // Faulting.
                                    newValue = new Guid(setVariable.Action);
                                    break;
                                }
                            case global::Elderix.Routing.Workflow.Common.Variable.DataType.String:
                                {
                                    Guid lookupID;
                                    // First try to map the value as a variable.
                                    ICallVariable lookupValue = callRecord.GetVariable(string.Format("<<{0}>>", setVariable.Action));

                                    // A variable found by the Action text wrapped in << >>
                                    // ("Balance" becomes "<<Balance>>") is used only if it has
                                    // data, and its Data object is stored as is rather than as
                                    // text.
                                    if ((lookupValue != null) && (lookupValue.Data != null))
                                    {
                                        newValue = lookupValue.Data;
                                    }
                                    // Then try to map it as a guid.
                                    else if (Guid.TryParse(setVariable.Action, out lookupID))
                                    {
                                        lookupValue = callRecord.GetVariable(lookupID);

                                        if (lookupValue != null)
                                        {
                                            if (lookupValue.Data != null)
                                            {
                                                // A date-time source is parsed with its own date and
                                                // time formats and re-rendered in the target's
                                                // formats, so the same moment is stored in the form
                                                // the target uses.
                                                if (lookupValue.VariableType == VariableType.DateTime)
                                                {
                                                    ICallVariable destination = callRecord.GetVariable(setVariable.FKCallVariable);

                                                    newValue = TelephonyHelper.ExtractDateTimeValue(TelephonyHelper.ConvertToDateTime(lookupValue.Data.ToString(), lookupValue.DateFormatType, lookupValue.TimeFormatType), destination.DateFormatType, destination.TimeFormatType);
                                                }
                                                else
                                                {
                                                    // Any other source type is copied as its text form.
                                                    newValue = lookupValue.Data.ToString();
                                                }
                                            }
                                            else
                                            {
                                                Logger.Log(Level.Error, base.Port.LoggingToken, "[{0}] - Error mapping Guid Lookup for GUID=[{1}]. NULL lookup value encountered.  Value did not get set for {2}", new object[]{this, setVariable.Action, setVariable.Name});
                                            }
                                        }
                                        else
                                        {
                                            Logger.Log(Level.Error, base.Port.LoggingToken, "[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}", new object[]{this, setVariable.Action, setVariable.Name});
                                        }
                                    }
                                    else
                                    {
                                        // Action is neither a variable name nor a Guid, so the
                                        // text itself becomes the value.
                                        newValue = setVariable.Action.ToString();
                                    }
                                    break;
                                }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Faulting is never reset by later entries, so one throwing entry makes
                        // the whole activity return Faulting.
                        status = System.Workflow.ComponentModel.ActivityExecutionStatus.Faulting;

                        // The failure goes both to the call-record log wrapper and to the plain
                        // logger, and the plain logger gets the full exception text.
                        VwmLogWrapper.Log(Level.Error, base.Port.LoggingToken, string.Format("[{0}] - An error occurred while trying to update Variable {1} with Value {2}", this, newCallVariable.Name, newValue), TelephonyActivityHelper.GetCallRecord(executionContext));
                        Logger.Log(Level.Error, base.Port.LoggingToken, e.ToString(), new object[0]);
                    }

                    // These lines run whether the conversion succeeded, failed or threw, so the
                    // target is marked processed and updated with whatever newValue holds,
                    // including null.
                    lstProcessedSetVariable.Add(setVariable.FKCallVariable);
                    callRecord.UpdateVariableData(setVariable.FKCallVariable, newValue);

                    // Logged after the update, with the value that was actually written.
                    Logger.Log(Level.Info, base.Port.LoggingToken, string.Format("[{0}] - Updating Variable {1} with Value {2}", this, newCallVariable.Name, newValue), new object[0]);
                }
            }
		
            // Returns the base status, or Faulting if any entry threw.
            return status;
        }

        #endregion
    }
    #endregion
}
