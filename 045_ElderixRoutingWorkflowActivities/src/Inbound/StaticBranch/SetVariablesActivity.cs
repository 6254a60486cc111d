/*
 * Assigns new values to call variables on the media record, one configured entry at a time, and
 * runs synchronously. An entry whose Action text contains <<name>> placeholders is filled in from
 * the record and may then be passed to an expression evaluator. Any other entry is treated as a
 * literal and converted according to the target variable's data type. DateTime placeholders become
 * tick counts or DateTime.ParseExact source text so that arithmetic and method calls can be
 * evaluated, and a numeric result is turned back into the target's date/time format. A literal
 * assignment to the case id variable also publishes an UpdateCaseNumber message, and an error in
 * one entry is logged without stopping the remaining entries.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MassTransit;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// Execute is wrapped in an outer handler, so failures outside the per-entry handler are only
    /// logged and the activity still returns normally.
    /// </summary>
    public sealed class SetVariablesActivity : RoutingActivity
    {
        /// <summary>
        /// Separator placed after each message collected in the trace builder, so one database
        /// trace entry holds every step for a variable.
        /// </summary>
        private const string mSplitChar = "|";

        /// <summary>
        /// The configured target variables with their Action text; Validate reports a design-time
        /// error when this is null or holds no entries.
        /// </summary>
        [Category("Set Variables")]
        [Browsable(true)]
        [GlobalizedProperty("Variables_Text", Description = "Desc_Variables", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public SetVariableContainer Variables { get; set; }
        public SetVariablesActivity()
        {
            // Synchronous: all work happens inside Execute, unlike SwapPromptActivity, which sets
            // IsAsync to true and uses BeginExecute/EndExecute.
            IsAsync = false;
            // A non-null default container lets Execute and Validate enumerate it straight away;
            // an empty list is still reported by Validate.
            Variables = new SetVariableContainer();
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);

            try
            {
                // IDs already assigned in this run. Only the literal path adds to it (see the Add
                // after the type switch), so a later entry for the same variable is skipped only
                // after a literal assignment; placeholder assignments never mark the ID.
                var processedVariableList = new List<Guid>();

                var mediaRecord = MediaRecord.Get(context);
                var traceStringBuilder = new StringBuilder();
               
                foreach (VariableContainer item in Variables.Variables)
                {
                    if (processedVariableList.Contains(item.CallVariableID))
                        continue;

                    // The target variable, fetched by ID. Its VariableType, DataType and date/time
                    // formats decide how the result is converted. If it is null, the handler at
                    // the end of the loop logs the configured name instead.
                    var existingVVC = mediaRecord.GetVariable(item.CallVariableID, false);
                    object newValue = null;

                    try
                    {
                        string val = item.Action;

                        // The expression path is chosen when both "<<" and ">>" appear anywhere in
                        // the Action; otherwise the text is handled as a literal in the else
                        // branch.
                        if (val.Contains("<<") && val.Contains(">>"))
                        {
                            var tempVal = val;
                            // Cleared for each entry, so the trace written at the end holds only
                            // this variable's messages.
                            traceStringBuilder.Clear();
                            // Once any placeholder turns this off, it stays off for the rest of
                            // the entry, and the final text is stored without being evaluated.
                            var evaluateThis = true;
                            string logMessage;
                            // Resolves one placeholder per pass. Each branch either replaces the
                            // current placeholder or overwrites tempVal with the variable's raw
                            // data, and that is how the loop moves forward.
                            while (tempVal.Contains("<<") && tempVal.Contains(">>"))
                            {
                                // When the remaining expression text is found in
                                // ArithmeticEvaluationExclusionListVariables, evaluation is
                                // disabled for this entry, although substitution still happens.
                                if (VoiceVariableConstants.ArithmeticEvaluationExclusionListVariables.Contains(tempVal))
                                {
                                    evaluateThis = false;
                                }

                                // Takes the text from the first "<<" through the first ">>". For
                                // "<<A>>+5", IndexOf("<<") is 0 and IndexOf(">>") is 3, so the
                                // length is 3-0+2=5, giving "<<A>>".
                                var currentVariableString = tempVal.Substring(tempVal.IndexOf("<<"), tempVal.IndexOf(">>") - tempVal.IndexOf("<<") + 2);
                                
                                // The lookup uses the full placeholder text, brackets included.
                                var currentCallVariable = mediaRecord.GetVariable(currentVariableString);
                                if (currentCallVariable != null)
                                {
                                    if (currentCallVariable.Data != null)
                                    {
                                        logMessage = string.Format("[{0}] - Updating variable {1} with value {2}", this, currentVariableString, currentCallVariable.Data);
                                        TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, logMessage);
                                        traceStringBuilder.Append(logMessage + mSplitChar);                                        

                                        switch (currentCallVariable.VariableType)
                                        {
                                            // Boolean and Guid values are substituted as plain
                                            // text and evaluation is switched off, so the stored
                                            // result is the substituted string.
                                            case VariableType.Boolean:
                                            case VariableType.Guid:
                                            case VariableType.GuidLkpTable:
                                                logMessage = string.Format("[{0}] - Invalid operation detected - cannot perform arithmetic on type {1}", this, currentCallVariable.VariableType);
                                                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, logMessage);
                                                traceStringBuilder.Append(logMessage + mSplitChar);
                                                evaluateThis = false;
                                                tempVal = tempVal.Replace(currentVariableString, currentCallVariable.Data.ToString());
                                                break;

                                            case VariableType.DateTime:
                                                // The stored data is parsed with the source
                                                // variable's own date and time formats;
                                                // DateTime.MinValue is the failure signal checked
                                                // next.
                                                var providedDateTime = TelephonyHelper.ConvertToDateTime(currentCallVariable.Data.ToString(), currentCallVariable.DateFormatType, currentCallVariable.TimeFormatType);

                                                if (providedDateTime != DateTime.MinValue)
                                                {
                                                    // Splitting on + - * / gives more than one part when
                                                    // an operator is present. AddDays is excluded so
                                                    // that it goes to the method-call branch below.
                                                    var anyArthimeticOperator = tempVal.Split('+', '-', '*', '/');
                                                    if (anyArthimeticOperator.Length > 1 && !tempVal.Contains("AddDays"))
                                                    {
                                                        Int64 daysToBeAdded;
                                                        // The text after the first operator must be an
                                                        // integer. For "<<D>> + 3" the second part is " 3",
                                                        // which parses to 3 because surrounding whitespace
                                                        // is allowed.
                                                        if (Int64.TryParse(anyArthimeticOperator[1], out daysToBeAdded))
                                                        {
                                                            Int64 ticksToBeAdded;
                                                            //never going to add for seconds and milliseconds
                                                            if (currentCallVariable.DateFormatType != DateFormatType.None
                                                                && currentCallVariable.TimeFormatType == TimeFormatType.None) //Only date is specified
                                                            {
                                                                // When there is a date but no time, the number
                                                                // counts as days: 3 days becomes 3 × 864,000,000,000
                                                                // = 2,592,000,000,000 ticks.
                                                                ticksToBeAdded = TimeSpan.TicksPerDay * daysToBeAdded; // treat as days
                                                            }
                                                            else
                                                            {
                                                                // Otherwise the number counts as minutes: 3 minutes
                                                                // becomes 1,800,000,000 ticks.
                                                                var ts = TimeSpan.FromMinutes(daysToBeAdded);
                                                                ticksToBeAdded = ts.Ticks; // treat as time
                                                            }

                                                            // Replaces the number only where it follows an
                                                            // operator (spaces allowed) and is not followed by
                                                            // another digit. So "<<D>>+3" becomes
                                                            // "<<D>>+2592000000000", and a digit inside a longer
                                                            // number is not touched.
                                                            tempVal = Regex.Replace(tempVal, @"(?<=[-+*/]\s*)" + daysToBeAdded.ToString() + @"(?!\d)", ticksToBeAdded.ToString());
                                                        }
                                                        else
                                                        {
                                                            logMessage = string.Format(
                                                                "[{0}] - Invalid date detected, cannot perform operation - {1} : {2}",
                                                                this, currentCallVariable.Data, val);
                                                            TraceHelper.ConversationLog(this, Level.Error, mediaRecord, logMessage);
                                                            traceStringBuilder.Append(logMessage + mSplitChar);                                                            
                                                            // The operand was not an integer, so evaluation is
                                                            // disabled, but the placeholder below is still
                                                            // replaced with the date's ticks.
                                                            evaluateThis = false;
                                                        }
                                                        // With the placeholder now a tick count, "<<D>>+3"
                                                        // becomes a plain long addition for the evaluator.
                                                        // The numeric result is turned back into a date
                                                        // after the loop.
                                                        tempVal = tempVal.Replace(currentVariableString, providedDateTime.Ticks.ToString());
                                                    }
                                                    else
                                                    {
                                                        // With no operator (or with AddDays), an opening
                                                        // parenthesis means a method call on the DateTime,
                                                        // such as .AddDays(2).
                                                        if (IsStringManipulationOperation(tempVal))
                                                        {                                                                                                                  
                                                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug,
                                                                    "Expression to be evaluated as a DateTime method");

                                                            // Builds the text of a C# string-array literal from
                                                            // the variable's formats. With no time format, "
                                                            // h:mm:ss tt" is appended to each, so a single
                                                            // format F gives new string[] {"F h:mm:ss tt",}, and
                                                            // the trailing comma is legal in C#.
                                                            var dateFormats = TelephonyHelper.GetDateFormats(currentCallVariable.DateFormatType, currentCallVariable.TimeFormatType).ToArray();

                                                            var dataFormatString = new StringBuilder("new string[] {");
                                                            foreach (var format in dateFormats)
                                                            {
                                                                dataFormatString.Append("\"");
                                                                dataFormatString.Append(format);
                                                                var time = currentCallVariable.TimeFormatType;
                                                                if (time.Equals(TimeFormatType.None))
                                                                {
                                                                    dataFormatString.Append(" " + "h:mm:ss tt");
                                                                }
                                                                dataFormatString.Append("\",");
                                                            }
                                                            dataFormatString.Append("}");

                                                            // The placeholder becomes DateTime.ParseExact source
                                                            // text over the stored data, so the evaluator parses
                                                            // the date and then applies the method that follows
                                                            // it.
                                                            tempVal = tempVal.Replace(currentVariableString,
                                                                                string.Format("DateTime.ParseExact(\"{0}\",{1} , CultureInfo.InvariantCulture, DateTimeStyles.None)", currentCallVariable.Data, dataFormatString));
                                                        }
                                                        else
                                                        {
                                                            // Neither arithmetic nor a method call: the whole
                                                            // expression is replaced by the raw date data, and
                                                            // any surrounding text is dropped.
                                                            tempVal = currentCallVariable.Data.ToString();
                                                            evaluateThis = false;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    logMessage = string.Format(
                                                        "[{0}] - Invalid date and/or time detected, cannot perform operation - {1} : {2}",
                                                        this, currentCallVariable.Data, val);
                                                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, logMessage);
                                                    // An unparsable date falls back the same way to the
                                                    // raw data. This message goes only to the
                                                    // conversation log and not to the trace builder.
                                                    tempVal = currentCallVariable.Data.ToString();
                                                    evaluateThis = false;
                                                }                                                
                                                break;

                                            default:
                                                // Other types (numbers, strings and so on) are first
                                                // substituted into a copy, so that the text can be
                                                // classified before tempVal is changed.
                                                var localVal = tempVal.Replace(currentVariableString, currentCallVariable.Data.ToString());
                                                // Arithmetic requires evaluation to still be
                                                // enabled. The string-method check does not, so text
                                                // with "(" keeps its substitution even after
                                                // evaluation was disabled.
                                                if (evaluateThis && IsMathematicalOperation(localVal))
                                                {
                                                    TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, "Expression to be evaluated as a mathematical method");
                                                    tempVal = localVal;
                                                }
                                                else if (IsStringManipulationOperation(localVal))
                                                {
                                                    TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, "Expression to be evaluated as a string method");
                                                    tempVal = localVal;
                                                }
                                                else
                                                {
                                                    tempVal = tempVal.Replace(currentVariableString, currentCallVariable.Data.ToString());
                                                    evaluateThis = false; //Since it's neither a mathematical operation nor a string manipulation operation, we don't need to evaluate it
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        logMessage = string.Format("[{0}] - Variable {1} does not contain any data!", this, currentVariableString);
                                        TraceHelper.ConversationLog(this, Level.Error, mediaRecord, logMessage);
                                        traceStringBuilder.Append(logMessage + mSplitChar);
                                        // Missing data becomes "0" and evaluation stays as it was,
                                        // so "<<A>>+5" with an empty A evaluates to 5.
                                        tempVal = tempVal.Replace(currentVariableString, "0");
                                    }
                                }
                                else
                                {
                                    logMessage = string.Format("[{0}] - Could not find variable {1}", this, currentVariableString);
                                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, logMessage);
                                    traceStringBuilder.Append(logMessage + mSplitChar); 
                                    // An unknown variable is also treated as 0, e.g. "<<X>>*2"
                                    // becomes "0*2".
                                    tempVal = tempVal.Replace(currentVariableString, "0");
                                }
                            }

                            // When evaluation is off, the substituted text itself is stored.
                            var evaluatedValue = (evaluateThis) ? Evaluate(tempVal, mediaRecord, tempVal) : tempVal;

                            long numericValue;
                            // An integer result for a DateTime target is read as ticks. This is
                            // the inverse of the tick substitution above.
                            if (existingVVC.VariableType == VariableType.DateTime && long.TryParse(evaluatedValue.ToString(), out numericValue))
                            {
                                var strDateTime = new DateTime(numericValue);
                                DateTime test;
                                // The tick value is rendered as text and reparsed in the current
                                // culture before it is converted into the target's formats.
                                if (DateTime.TryParse(strDateTime.ToString(), out test))
                                {
                                    // The value is converted with the target's date and time
                                    // formats and then extracted in the target's form, so the
                                    // stored value matches how the target variable is defined.
                                    evaluatedValue = TelephonyHelper.ExtractDateTimeValue(TelephonyHelper.ConvertToDateTime(TelephonyHelper.ConvertToDateTime(strDateTime.ToString(), existingVVC.DateFormatType, existingVVC.TimeFormatType).ToString(), existingVVC.DateFormatType, existingVVC.TimeFormatType), existingVVC.DateFormatType, existingVVC.TimeFormatType);
                                }
                            }

                            logMessage = string.Format("[{0}] - Updating variable {1} with value {2}", this, item.CallVariableName, evaluatedValue);
                            TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, logMessage);
                            traceStringBuilder.Append(logMessage + mSplitChar); 

                            // The expression path does not add the ID to processedVariableList, so
                            // another entry for the same variable still runs.
                            mediaRecord.UpdateVariableData(item.CallVariableID, evaluatedValue);

                            // One database trace entry per variable, holding every pipe-separated
                            // message collected above.
                            TraceHelper.DbTraceLog(this, context, mediaRecord, traceStringBuilder.ToString());
                        }
                        else
                        {
                            Guid result;

                            // Literal path. DataTypes other than those handled here leave newValue
                            // null, so nothing is updated, but the ID is still marked processed.
                            switch (existingVVC.DataType)
                            {
                                case DataType.Boolean:
                                    bool boolResult;
                                    // Text that does not parse as a bool leaves newValue null,
                                    // without any log entry.
                                    if (bool.TryParse(val, out boolResult))
                                    {
                                        newValue = boolResult;
                                    }
                                    break;
                                case DataType.Integer:
                                    int numResultInt;
                                    // The value is tried as an int first, then as a double, then
                                    // as a GUID referring to another variable.
                                    if (int.TryParse(val, out numResultInt))
                                    {
                                        newValue = numResultInt;
                                    }
                                    else
                                    {
                                        double numResultDouble;
                                        if (double.TryParse(val, out numResultDouble))
                                        {
                                            if (existingVVC.IsCurrency())
                                            {
                                                // A currency target stores a two-decimal string, so
                                                // "12.5" becomes "12.50".
                                                var valueSplit = (numResultDouble).ToString("f2");
                                                newValue = valueSplit;
                                            }
                                            else
                                            {
                                                newValue = numResultDouble;
                                            }
                                        }
                                        else
                                        {
                                            // A GUID is treated as the ID of another variable
                                            // whose data must be numeric.
                                            if (Guid.TryParse(val, out result))
                                            {
                                                var lookupVariable = mediaRecord.GetVariable(result, false);

                                                if (lookupVariable != null)
                                                {
                                                    if (int.TryParse(lookupVariable.Data.ToString(), out numResultInt))
                                                    {
                                                        newValue = numResultInt;
                                                    }
                                                    else if (double.TryParse(lookupVariable.Data.ToString(), out numResultDouble))
                                                    {
                                                        newValue = numResultDouble;
                                                    }
                                                    else
                                                    {
                                                        var msg = string.Format("[{0}] - Error mapping Guid Lookup for GUID=[{1}]. Unable to convert lookup value [{2}] to numeric value.  Value did not get set for {3}", this, val, lookupVariable.Data, item.CallVariableName);
                                                        TraceHelper.ConversationLog(this, Level.Error, mediaRecord, msg);
                                                        TraceHelper.DbTraceError(this, context, mediaRecord, msg);
                                                    }
                                                }
                                                else
                                                {
                                                    var msg = string.Format("[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}", this, val, item.CallVariableName);
                                                    TraceHelper.ConversationLog(this, Level.Error, mediaRecord, msg);
                                                    TraceHelper.DbTraceError(this, context, mediaRecord, msg);
                                                }
                                            }
                                            else
                                            {
                                                var msg = string.Format("[{0}] - Error trying to convert {1} into a numeric value.  Value did not get set for {2}", this, val, item.CallVariableName);
                                                TraceHelper.ConversationLog(this, Level.Error, mediaRecord, msg);
                                                TraceHelper.DbTraceLog(this, context, mediaRecord, msg);
                                            }
                                        }
                                    }
                                    break;
                                case DataType.Guid:
                                    // Text that is not a valid GUID throws here; the per-entry
                                    // handler logs it and the variable is left unchanged.
                                    newValue = new Guid(val);
                                    break;
                                case DataType.String:
                                    LittleCallVariable toBeAssignedVar;
                                    // A bare name is wrapped, so "Foo" is looked up as "<<Foo>>".
                                    // Text with only one marker, or with both, is looked up as
                                    // written.
                                    if (!val.StartsWith("<<") && !val.EndsWith(">>"))
                                    {
                                        toBeAssignedVar = mediaRecord.GetVariable(string.Format("<<{0}>>", val.Trim()));
                                    }
                                    else
                                    {
                                        toBeAssignedVar = mediaRecord.GetVariable(string.Format(val.Trim()));
                                    }

                                    // A matching variable with data has its Data object copied as
                                    // is, not converted to text.
                                    if (toBeAssignedVar != null && toBeAssignedVar.Data != null)
                                    {
                                        newValue = toBeAssignedVar.Data;
                                    }
                                    else if (Guid.TryParse(val, out result))
                                    {
                                        var variable = mediaRecord.GetVariable(result, false);

                                        if (variable != null)
                                        {
                                            if (variable.Data != null)
                                            {
                                                // Dates are converted from the source variable's
                                                // formats into the target's formats.
                                                if (variable.VariableType == VariableType.DateTime)
                                                {
                                                    // The target is fetched again by the same ID for its
                                                    // date and time formats.
                                                    var existingVariableTemp = mediaRecord.GetVariable(item.CallVariableID, false);
                                                    newValue = TelephonyHelper.ExtractDateTimeValue(TelephonyHelper.ConvertToDateTime(TelephonyHelper.ConvertToDateTime(variable.Data.ToString(), variable.DateFormatType, variable.TimeFormatType).ToString(), existingVariableTemp.DateFormatType, existingVariableTemp.TimeFormatType), existingVariableTemp.DateFormatType, existingVariableTemp.TimeFormatType);
                                                }
                                                else
                                                {
                                                    newValue = variable.Data.ToString();
                                                }
                                            }
                                            else
                                            {
                                                var msg = string.Format("[{0}] - Error mapping Guid Lookup for GUID=[{1}]. NULL lookup value encountered.  Value did not get set for {2}", this, val, item.CallVariableName);
                                                TraceHelper.ConversationLog(this, Level.Error, mediaRecord, msg);
                                                TraceHelper.DbTraceLog(this, context, mediaRecord, msg);
                                            }
                                        }
                                        else
                                        {
                                            var msg = string.Format("[{0}] - No Variable found while performing Lookup using Guid [{1}].  Using Guid as value for {2}", this, val, item.CallVariableName);
                                            TraceHelper.ConversationLog(this, Level.Warn, mediaRecord, msg);
                                            TraceHelper.DbTraceLog(this, context, mediaRecord, msg);
                                            // A GUID that matches no variable is stored as literal
                                            // text.
                                            newValue = val;
                                        }
                                    }
                                    else
                                    {
                                        // Anything else is stored as the literal text.
                                        newValue = val;
                                    }

                                    break;
                            }

                            // Marked before the update, so an entry that produced no value still
                            // blocks later entries for the same ID.
                            processedVariableList.Add(item.CallVariableID);

                            if (newValue != null)
                            {
                                mediaRecord.UpdateVariableData(item.CallVariableID, newValue);
                                // The log shows the target's MaskedData rather than newValue.
                                TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, string.Format("[{0}] - Updating Variable {1} with Value {2}", this, existingVVC.Name, existingVVC.MaskedData));
                                TraceHelper.DbTraceLog(this, context, mediaRecord, string.Format("Updating [{0}] with Value [{1}]", existingVVC.Name, existingVVC.MaskedData));

                                // Assignments to the case id system variable are also pushed to
                                // the storage service on the bus.
                                if (item.CallVariableID == SystemVariableConstants.CallVariableMapping["<<CaseId>>"])
                                {
                                    TraceHelper.ConversationLog(this, Level.Trace, mediaRecord, string.Format("[{0}] - Updating caseId value on storage service with value {1}...", this, existingVVC.MaskedData));

                                    var serviceBus = context.GetExtension<MassTransit.IServiceBus>();
                                    // Uses <<CallID>> as the call key and falls back to
                                    // <<GlobalCallId>> when it is null; the workflow instance id
                                    // goes with it.
                                    var message = new UpdateCaseNumber(
                                            mediaRecord.GetVariableData<string>("<<CallID>>") ?? mediaRecord.GetVariableData<string>("<<GlobalCallId>>"),
                                            newValue.ToString(), context.WorkflowInstanceId);
                                    serviceBus.Publish(message);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Uses the configured name when the target was not found; newValue may
                        // still be null at this point.
                        var msg = string.Format("{0} - An error occurred while trying to update Variable [{1}] with Value [{2}]", this, existingVVC != null ? existingVVC.Name : item.CallVariableName, newValue);
                        TraceHelper.ConversationLog(this, Level.Error, mediaRecord, msg);
                        TraceHelper.DbTraceError(this, context, mediaRecord, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-entry handler, such as reading the media record
                // or enumerating Variables.
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// True when the text, once all placeholders are removed, has at least one of - + * / and
        /// no letters. "10*&lt;&lt;B&gt;&gt;" becomes "10*" and is true; "12.5" has no operator and
        /// is false; "2+abc" is false.
        /// </summary>
        private static bool IsMathematicalOperation(string expression)
        {
            string tempExpression = expression;
            
            //Remove all variable strings before checking for IsMathematicalOperation
            while (tempExpression.Contains("<<") && tempExpression.Contains(">>"))
            {
                var currentVariableString = tempExpression.Substring(tempExpression.IndexOf("<<"), tempExpression.IndexOf(">>") - tempExpression.IndexOf("<<") + 2);
                // Removing every occurrence of the placeholder lets the loop end once no "<<"/">>"
                // pair remains.
                tempExpression = tempExpression.Replace(currentVariableString, string.Empty);
            }
            
            //contains only mathematical operations
            return Regex.Matches(tempExpression, @"(-|\+|\*|\/)").Count > 0 && //Contains atleast one operator 
                   Regex.Matches(tempExpression, @"([A-z]+)").Count == 0; //Does not contain any alphabets - error
        }

        /// <summary>
        /// Treats any "(" as a method call: the count of "(" matches converts to true when it is
        /// nonzero.
        /// </summary>
        private static bool IsStringManipulationOperation(string expression)
        {
            return Convert.ToBoolean(Regex.Matches(expression, @"[(]").Count);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Runs at design and load time, so a missing configuration shows up as an activity
            // error before execution.
            Validate(metadata);
        }

        private void Validate(NativeActivityMetadata aMetadata)
        {
            if (Variables == null || !Variables.Variables.Any())
            {
                CacheError(aMetadata, Resources.ErrorNoVariablesConfigured);
            }
        }

        /// <summary>
        /// This function is used to evaluate expression
        /// </summary>
        /// <param name="expression">Expression to evaluate</param>
        /// <param name="mediaRecord">Media record object</param>
        /// <param name="variableValue">Value used when the expression cannot be evaluated</param>
        /// <returns>Value of evaluated expression else error string</returns>
        private static object Evaluate(string expression, IMediaRecord mediaRecord, string variableValue)
        {
            try
            {
                // Execute passes the same expression as both arguments, so a null result or an
                // exception leaves the substituted but unevaluated text as the stored value.
                var value =  Evaluator.Eval(expression);

                if (value == null)
                {
                    TraceHelper.ConversationLog("SetVariablesActivity", Level.Error, mediaRecord, "[Evaluate] - Expression returned null - {0}, using {1}", expression, variableValue);
                    //changing to a default of the previous value
                    value = variableValue;
                }

                return value;
            }
            catch
            {
                TraceHelper.ConversationLog("SetVariablesActivity", Level.Error, mediaRecord, "[Evaluate] - Error with formatting of expression - {0}, using {1}", expression, variableValue);
                return variableValue;
            }
        }
    }
}
