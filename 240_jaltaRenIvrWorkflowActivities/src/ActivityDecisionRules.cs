/*
 * Holds a workflow decision activity that checks stored rule sets against the current call and
 * picks a branch, plus the toolbox item that creates the activity at design time. Execute goes
 * through RuleIds in order and loads each rule. For each rule it builds a boolean text expression:
 * every routing rule becomes TRUE or FALSE, wrapped in the rule's grouping parentheses and joined
 * by each routing rule's operator. When the expression evaluates true, Execute copies the rule's
 * variable actions into the call record and sets m_rulesMatch. EvaluateConditions reads that flag
 * to choose between fault and non-fault child branches, so it relies on Execute having run first.
 * The toolbox item seeds the activity with a success branch followed by a NoMatch fault branch.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Xml;
using jaltaRen.Framework.Common;
using jaltaRen.Ivr.Common;
using BusinessObjects = jaltaRen.Configuration.BusinessObjects;
using Logging = jaltaRen.Framework.Common.Logging;
using IvrVariableDataType = Elderix.Routing.Workflow.Common.Variable.DataType;
using RuleTypes = Elderix.Routing.Workflow.Common.Telephony.RuleTypes;
using PatternHelper = Elderix.Routing.Workflow.Common.ActivityHelper;

namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Class ActivityDecisionRules

    /// <summary>
    /// Design-time wiring: the toolbox item, designer and validator types serve the activity in the
    /// workflow designer, and WorkflowSupported limits it to the Free, Global, Main and OutOfHours
    /// workflow types.
    /// </summary>
    [ToolboxItem(typeof(ActivityDecisionRulesToolboxItem))] 
    [ToolboxBitmap(typeof(ActivityDecisionRules), "Resources.rules32x32.png")]
    [Designer(typeof(ActivityDecisionRulesDesigner))]
    [ActivityValidator(typeof(ActivityDecisionRulesValidator))]
    [WorkflowSupportedAttribute(BusinessObjects.IntelligentQueue.WorkflowType.Free, BusinessObjects.IntelligentQueue.WorkflowType.Global, BusinessObjects.IntelligentQueue.WorkflowType.Main, BusinessObjects.IntelligentQueue.WorkflowType.OutOfHours)]
    [ActivityToolboxName("ActivityDecisionRules")]
    public class ActivityDecisionRules : jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions.ActivityDecisionTelephony
    {
        #region Member Variables

        /// <summary>
        /// Backing store for RulesName, which is edited in the designer. Execute does not read it;
        /// evaluation is driven only by RuleIds.
        /// </summary>
        string m_rulesName = string.Empty;
        /// <summary>
        /// Starts as an empty array, so an activity with no configured rules runs the Execute loop
        /// zero times and leaves m_rulesMatch false.
        /// </summary>
        Guid[] m_ruleIds = new Guid[] { };
        /// <summary>
        /// Starts false and is set true by Execute as soon as any rule's expression evaluates true.
        /// EvaluateConditions uses it to choose the success branch or the fault branch.
        /// </summary>
        private bool m_rulesMatch;

        #endregion

        #region Public Properties

        [RefreshProperties(RefreshProperties.Repaint)]
        [GlobalizedProperty("RulesName", Description = "Desc_Rules", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Category("Activity")]
        [Browsable(true)]
        public string RulesName
        {
            get { return m_rulesName; }
            // Goes through the base class Set helper with the property name, so the change is
            // routed the same way as other activity properties rather than assigned directly.
            set { Set(ref m_rulesName, value, "RulesName"); }
        }

        /// <summary>
        ///  This is used to Store Multiple rules inside the Activity.
        /// </summary>
        [GlobalizedProperty("RuleIds", Description = "Desc_Rules", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Browsable(false)]
        public Guid[] RuleIds
        {
            get { return m_ruleIds; }
            // The rule identifiers are persisted with the activity but hidden from the property
            // grid. Their order sets the order of evaluation in Execute.
            set { Set(ref m_ruleIds, value, "RuleIds"); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Fields are already initialised to an empty name and an empty id array, so the
        /// constructor has nothing else to set up.
        /// </summary>
        public ActivityDecisionRules()
        {
        }

        #endregion


        #region Protected Methods



        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Collects call variable ids written by any matching rule during this execution. When
            // two matching rules target the same variable, the earlier rule in RuleIds keeps it.
            var setVariables = new List<Guid>();
            foreach (var ruleId in this.RuleIds)
            {
                // A rule id that no longer resolves is logged at Fatal and skipped. It neither
                // matches nor blocks the remaining rules.
                var rule = BusinessObjects.IntelligentQueue.Rules.GetByID(ruleId);
                if (rule == null)
                {
                    Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - NULL Reference for Rule ID = {1} - Rule Ignored", this, ruleId);
                    continue;
                }
                var routingRules = rule.GetRoutingRules();
                // A separate copy of the routing rule ids is built, and another copy is handed to
                // RemoveInvalidGroups, so the grouping cleanup cannot change routingRules itself.
                var routingRulesIds = new List<Guid>(routingRules.GetEntityIds());
                var groups = rule.Groupings;
                var stringBuilder = new StringBuilder();

                //Trim extra parentheses from the Groupings
                groups.RemoveInvalidGroups(new List<Guid>(routingRulesIds));

                foreach (BusinessObjects.IntelligentQueue.RoutingRule routingRule in routingRules)
                {
                    // Counts how many groupings open at this routing rule and how many close at
                    // it. These counts become literal parentheses around its TRUE/FALSE token.
                    var numberOfStarts = groups.GetNumberOfStartingGroupingsByGuid(routingRule.ID);
                    var numberOfEnds = groups.GetNumberOfEndingGroupingsByGuid(routingRule.ID);
                    if (numberOfStarts > 0)
                    {
                        // Append(char, count) repeats the character. For example, rules A, B and C
                        // with operators AND and OR, and a group from A to B, give "(TRUE AND
                        // FALSE) OR TRUE" when A and C hold.
                        stringBuilder.Append('(', numberOfStarts);
                    }
                    //Evaluate The Actual Rule
                    if (routingRule.Type == RuleTypes.Ani
                        || routingRule.Type == RuleTypes.Dnis
                        || routingRule.Type == RuleTypes.Redirect
                        || routingRule.Type == RuleTypes.HuntGroup)
                    {
                        //Redirection Check, translate between TRUE and FALSE
                        if (CreateAndEvaluateRoutingRuleExpression(routingRule, executionContext))
                        {
                            // The words TRUE and FALSE are the literal tokens handed to the
                            // expression parser below. Every branch of this chain emits exactly
                            // one of them.
                            stringBuilder.Append("TRUE");
                        }
                        else
                        {
                            stringBuilder.Append("FALSE");
                        }
                    }
                    else if (routingRule.Type == RuleTypes.Schedule)
                    {
                        // Schedule rules carry a serialized schedule condition in Value. Any
                        // failure while deserializing or evaluating it comes back as false, which
                        // emits FALSE.
                        if (CreateAndEvaluateScheduleConditionExpression(routingRule, executionContext))
                        {
                            stringBuilder.Append("TRUE");
                        }
                        else
                        {
                            stringBuilder.Append("FALSE");
                        }
                    }
                    else if (routingRule.Type == RuleTypes.Queue)
                    {
                        // Queue rules carry a serialized queue condition. A deserialization or
                        // evaluation error yields FALSE rather than stopping the rule loop.
                        if (CreateAndEvaluateQueueConditionExpression(routingRule, executionContext))
                        {
                            stringBuilder.Append("TRUE");
                        }
                        else
                        {
                            stringBuilder.Append("FALSE");
                        }
                    }
                    else if (routingRule.Type == RuleTypes.Emergency)
                    {
                        // Emergency rules ask the mode-of-operation condition whether the router
                        // is operational for this activity and context.
                        var conditionModeOfOperation = new Ivr.Workflow.Activities.Conditions.ConditionModeOfOperation();
                        var isRouterOperational = conditionModeOfOperation.Evaluate(this, executionContext);
                        // The comparison ignores case. With Value "Yes", a router that is not
                        // operational gives TRUE; with Value "no", an operational router gives
                        // TRUE. Every other combination gives FALSE.
                        if ((isRouterOperational && routingRule.Value.ToLower() == "no")
                            || (!isRouterOperational && routingRule.Value.ToLower() == "yes"))
                        {
                            stringBuilder.Append("TRUE");
                        }
                        else
                        {
                            stringBuilder.Append("FALSE");
                        }
                    }
                    if (numberOfEnds > 0)
                    {
                        // Closes as many groups as end at this routing rule, mirroring the opening
                        // parentheses appended before the token.
                        stringBuilder.Append(')', numberOfEnds);
                    }
                    //Append the Logical operator
                    //Don't append on the last iteration
                    if (routingRule.ID != routingRules.Last<BusinessObjects.IntelligentQueue.RoutingRule>().ID)
                    {
                        stringBuilder.Append(string.Format(" {0} ", routingRule.Operator));
                    }
                }//foreach Rule

                //Create Expression
                var expressionForRules = new jaltaRen.Math.Expression.Expression(stringBuilder.ToString());
                //Evaluate the entire expression
                if ((bool)expressionForRules.Evaluate())
                {
                    // The log shows the rule name, its stored routing rule text and the evaluated
                    // expression string, which makes it possible to trace why the rule matched.
                    Logging.Logger.Log(Framework.Common.Logging.Level.Verbose, this.Port.LoggingToken, "[{0}] - Found a match for the current Rule: {1}: ([{2}] = {3})", this, rule.Name, rule.RoutingRulesString, expressionForRules.ExpressionStr);
                    //Update Variables - Variables should be updated when a match is found, 
                    //and NOT when an expression was not found a match (fault activity)

                    var callRecord = jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(executionContext);

                    // Variable actions run only for a rule whose expression matched. A rule that
                    // does not match leaves the call record untouched.
                    foreach (var tempVar in rule.Variables)
                    {
                        // Skips a variable that an earlier matching rule already set in this
                        // execution.
                        if (setVariables.Contains(tempVar.FKCallVariable)) //already set.
                            continue;

                        // Resolves the target call variable in the call record. Its DataType
                        // decides how the Action text is turned into a value.
                        var callVariableToUpdate = callRecord.GetVariable(tempVar.FKCallVariable) as BusinessObjects.IntelligentQueue.CallVariable;

                        // Stays null whenever no case below assigns a value, for example on a
                        // failed conversion or an unhandled data type. The null is still passed to
                        // UpdateVariableData after the try block.
                        object valueToUpdateCallVariable = null;
                        try
                        {
                            if (callVariableToUpdate != null)
                            {
                                switch (callVariableToUpdate.DataType)
                                {
                                    // Integer targets try Action as an int, then as a double, then
                                    // as a Guid naming another call variable. For that variable,
                                    // its Data text is parsed as int and then as double. For
                                    // example, "5" gives 5, "2.5" gives 2.5 as a double, and a
                                    // Guid whose variable holds "7" gives 7.
                                    case IvrVariableDataType.Integer:
                                        {
                                            int valueToUpdateCallVariableInt;
                                            if (int.TryParse(tempVar.Action, out valueToUpdateCallVariableInt))
                                            {
                                                valueToUpdateCallVariable = valueToUpdateCallVariableInt;
                                            }
                                            else
                                            {
                                                double valueToUpdateCallVariableDouble;
                                                if (double.TryParse(tempVar.Action, out valueToUpdateCallVariableDouble))
                                                {
                                                    valueToUpdateCallVariable = valueToUpdateCallVariableDouble;
                                                }
                                                else
                                                {
                                                    Guid valueToUpdateCallVariableGuid;
                                                    if (Guid.TryParse(tempVar.Action, out valueToUpdateCallVariableGuid))
                                                    {
                                                        var variableToGetFrom = callRecord.GetVariable(valueToUpdateCallVariableGuid);
                                                        if (variableToGetFrom != null)
                                                        {
                                                            if (int.TryParse(variableToGetFrom.Data.ToString(), out valueToUpdateCallVariableInt))
                                                            {
                                                                valueToUpdateCallVariable = valueToUpdateCallVariableInt;
                                                            }
                                                            else
                                                            {
                                                                if (double.TryParse(variableToGetFrom.Data.ToString(), out valueToUpdateCallVariableDouble))
                                                                {
                                                                    valueToUpdateCallVariable = valueToUpdateCallVariableDouble;
                                                                }
                                                                else
                                                                {
                                                                    Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - Error mapping Guid Lookup for GUID=[{1}]. Unable to convert lookup value [{2}] to numeric value.  Value did not get set for {3}", this, tempVar.Action, variableToGetFrom.Data.ToString(), tempVar.Name);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}", this, tempVar.Action, tempVar.Name);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - Error trying to convert {1} into a numeric value.  Value did not get set for {2}", this, tempVar.Action, tempVar.Name);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case IvrVariableDataType.Guid:
                                        {
                                            // The Guid constructor throws on text that is not a
                                            // Guid. The catch below logs that, and the value stays
                                            // null.
                                            valueToUpdateCallVariable = new Guid(tempVar.Action);
                                        }
                                        break;
                                    case IvrVariableDataType.String:
                                        {
                                            // String targets first look for a variable named by
                                            // Action wrapped in double angle brackets. For
                                            // example, Action "Lang" looks up "<<Lang>>". When it
                                            // has data, that Data object is used as-is, not
                                            // converted to text.
                                            var stringFromVariable = callRecord.GetVariable(String.Format("<<{0}>>", tempVar.Action));
                                            if ((stringFromVariable != null) && (stringFromVariable.Data != null))
                                            {
                                                valueToUpdateCallVariable = stringFromVariable.Data;
                                            }
                                            else
                                            {
                                                Guid actionVariableAsGuid;
                                                // Next, Action is tried as the Guid of another call
                                                // variable, whose Data is copied as text. If Action
                                                // is not a Guid, the Action text itself becomes the
                                                // value.
                                                if (Guid.TryParse(tempVar.Action, out actionVariableAsGuid))
                                                {
                                                    var variableToGetFrom = callRecord.GetVariable(actionVariableAsGuid);
                                                    if (variableToGetFrom != null)
                                                    {
                                                        if (variableToGetFrom.Data != null)
                                                        {
                                                            valueToUpdateCallVariable = variableToGetFrom.Data.ToString();
                                                        }
                                                        else
                                                        {
                                                            Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - Error mapping Guid Lookup for GUID=[{1}]. NULL lookup value encountered.  Value did not get set for {2}", this, tempVar.Action, tempVar.Name);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}", this, tempVar.Action, tempVar.Name);
                                                    }
                                                }
                                                else
                                                {
                                                    valueToUpdateCallVariable = tempVar.Action.ToString();
                                                }
                                            }
                                        }
                                        break;
                                    // Any other data type assigns nothing, so the variable is
                                    // updated with null.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, "[{0}] - Variable ID does not exist", this, tempVar.FKCallVariable);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A conversion exception is written both to the call record log
                            // through VwmLogWrapper and to the general logger with the full
                            // exception text, and then processing continues.
                            VwmLogWrapper.Log(Framework.Common.Logging.Level.Fatal, this.Port.LoggingToken, string.Format("[{0}] - An error occurred while trying to update Variable {1} with Value {2}", this, callVariableToUpdate.Name, valueToUpdateCallVariable), jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(executionContext));
                            Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, Port.LoggingToken, ex.ToString());
                        }

                        // The variable is recorded as set even when conversion failed. Later
                        // matching rules therefore will not overwrite it in this execution.
                        setVariables.Add(tempVar.FKCallVariable);

                        // The update runs after the try block whether or not a value was produced.
                        callRecord.UpdateVariableData(tempVar.FKCallVariable, valueToUpdateCallVariable);
                        // Falls back to the variable id in the log when the call variable could
                        // not be resolved, since there is no name to print.
                        Logging.Logger.Log(Framework.Common.Logging.Level.Verbose, Port.LoggingToken, string.Format("[{0}] - Updating Variable {1} with Value {2}", this, callVariableToUpdate != null ? callVariableToUpdate.Name : tempVar.FKCallVariable.ToString(), valueToUpdateCallVariable));
                    } // End of For loop while setting variables.

                    // Later rules in RuleIds are still evaluated after a match. Their variable
                    // actions can fill variables that no earlier rule set.
                    m_rulesMatch = true;
                }
                else
                {

                    // A non-matching rule is logged at Normal level, with the same details as the
                    // match message, for tracing.
                    Logging.Logger.Log(Framework.Common.Logging.Level.Normal, this.Port.LoggingToken, "[{0}] - Did not find a match for the current rule: {1}: ([{2}] = {3})", this, rule.Name, rule.RoutingRulesString, expressionForRules.ExpressionStr);
                }
            } //foreach RuleId

            // All rules and variable updates are finished before the base telephony decision's
            // Execute runs, so the flag is final by the time branching happens.
            return base.Execute(executionContext);
        }

        /// <summary>
        /// Based On the value of Execute setting the flag, Evaluates conditions and returns the Branch.
        /// </summary>
        protected override Ivr.Workflow.Activities.Branch.ActivityBranchBase EvaluateConditions(ActivityExecutionContext executionContext)
        {
            // Scans the enabled children in order and keeps the first one that fits. On a match
            // that is the first non-fault child; otherwise it is the first ActivityBranchFaultBase
            // child.
            Ivr.Workflow.Activities.Branch.ActivityBranchBase activityBranchCondition = null;
            foreach (var act in this.EnabledActivities)
            {
                if (((m_rulesMatch) && !(act is Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase))
                   || ((!m_rulesMatch) && (act is Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase)))
                {
                    // The as-cast gives null for a child that is not an ActivityBranchBase, and
                    // the loop then continues to the next child.
                    activityBranchCondition = act as Ivr.Workflow.Activities.Branch.ActivityBranchBase;
                }

                if (activityBranchCondition != null)
                {
                    break;
                }
            }

            Logging.Logger.Log(Framework.Common.Logging.Level.Verbose, this.Port.LoggingToken, string.Format("[{0}] - Branching to {1}", this, activityBranchCondition.FriendlyName));

            return activityBranchCondition;

        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Deserializes the routing rule's Value as workflow markup and returns the contained queue
        /// condition's QueueId. It returns Guid.Empty when the markup is not a ConditionQueue or
        /// when deserialization throws; the exception is logged.
        /// </summary>
        private Guid GetQueueConditionQueueId(BusinessObjects.IntelligentQueue.RoutingRule routingRule, ActivityExecutionContext context)
        {
            try
            {
                var serializer = new WorkflowMarkupSerializer();
                var conditionQueue = serializer.Deserialize(XmlReader.Create(new StringReader(routingRule.Value.ToString()))) as Ivr.Workflow.Activities.Conditions.ConditionQueue;
                if (conditionQueue != null)
                {
                    return conditionQueue.QueueId;
                }
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(context));
            }

            return Guid.Empty;
        }
        /// <summary>
        /// Rebuilds the queue condition from the rule's markup, then evaluates a QueueExpression
        /// made from the condition's expression text and queue id. Any exception, including one
        /// from a markup result that is not a ConditionQueue, is logged and the result stays false.
        /// </summary>
        private bool CreateAndEvaluateQueueConditionExpression(BusinessObjects.IntelligentQueue.RoutingRule routingRule, ActivityExecutionContext context)
        {
            var queueExpressionValid = false;

            try
            {
                Logging.Logger.Log(Framework.Common.Logging.Level.Verbose, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Evaluating  Queue Condition: {1}", this, routingRule.DisplayValue));

                var serializer = new WorkflowMarkupSerializer();
                var conditionQueue = serializer.Deserialize(XmlReader.Create(new StringReader(routingRule.Value.ToString()))) as Ivr.Workflow.Activities.Conditions.ConditionQueue;

                var queueExpression = new Workflow.Telephony.Utils.QueueExpression(conditionQueue.Expression.ToString(), conditionQueue.QueueId);
                var diagnosisMessage = string.Empty;
                // Evaluate writes a diagnosis text into the string passed by reference. Only its
                // boolean result feeds the rule expression.
                queueExpressionValid = queueExpression.Evaluate(ref diagnosisMessage, context);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(context));
            }

            return queueExpressionValid;
        }

        /// <summary>
        /// Rebuilds the schedule condition from markup and evaluates it against the local
        /// DateTime.Now. Any failure is logged and the result stays false.
        /// </summary>
        private bool CreateAndEvaluateScheduleConditionExpression(BusinessObjects.IntelligentQueue.RoutingRule routingRule, ActivityExecutionContext context)
        {
            var scheduleConditionValid = false;

            try
            {
                Logging.Logger.Log(Framework.Common.Logging.Level.Verbose, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Evaluating Schedule Condition: {1}", this, routingRule.DisplayValue));
                var serializer = new WorkflowMarkupSerializer();
                var conditionSchedule = serializer.Deserialize(XmlReader.Create(new StringReader(routingRule.Value.ToString()))) as Ivr.Workflow.Activities.Conditions.ConditionSchedule;

                scheduleConditionValid = conditionSchedule.Evaluate(DateTime.Now, context);
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(context));
            }

            return scheduleConditionValid;
        }

        /// <summary>
        /// Handles the DNIS, HuntGroup, Redirect and ANI rule types by matching the matching call
        /// record field against the rule's patterns. Without a call record it logs at Fatal and
        /// returns false.
        /// </summary>
        private bool CreateAndEvaluateRoutingRuleExpression(BusinessObjects.IntelligentQueue.RoutingRule routingRule, ActivityExecutionContext context)
        {
            var routingRuleConditionValid = false;

            var callRecord = jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetCallRecord(context);
            Logging.Logger.Log(Framework.Common.Logging.Level.Verbose, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context), string.Format("{0} - Evaluating {1} Condition: {2}", this, (routingRule.Type).ToString(), routingRule.DisplayValue));

            if (callRecord != null)
            {
                // Value holds comma-separated patterns. For example, "100,200" becomes the list
                // ["100", "200"], and each entry is passed to PatternMatches.
                var patternOrValue = routingRule.Value.Split(new char[] { ',' }).ToList();
                if (routingRule.Type == RuleTypes.Dnis)
                {
                    routingRuleConditionValid = PatternHelper.PatternMatches(callRecord.Dnis, patternOrValue, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context));
                }
                else if (routingRule.Type == RuleTypes.HuntGroup)
                {
                    routingRuleConditionValid = PatternHelper.PatternMatches(callRecord.HuntGroup, patternOrValue, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context));
                }
                else if (routingRule.Type == RuleTypes.Redirect)
                {
                    routingRuleConditionValid = PatternHelper.PatternMatches(callRecord.Redirection, patternOrValue, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context));
                }
                else if (routingRule.Type == RuleTypes.Ani)
                {
                    routingRuleConditionValid = PatternHelper.PatternMatches(callRecord.Ani, patternOrValue, jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetLoggingToken(context));
                }
            }
            else
            {
                Logging.Logger.Log(Framework.Common.Logging.Level.Fatal, "CreateAndEvaluateRoutingRuleExpression - Could not retrieve CallRecord");
            }

            return routingRuleConditionValid;
        }



        #endregion

    }

    #endregion

    #region ActivityDecisionRulesToolboxItem    
    /// <summary>
    /// The toolbox item must be serializable so the designer toolbox can store it. The private
    /// constructor restores its state through Deserialize.
    /// </summary>
    [Serializable()]
    public class ActivityDecisionRulesToolboxItem : ActivityToolboxItem
    {

        #region Constructors

        public ActivityDecisionRulesToolboxItem(Type type)
            : base(type)
        {
        }

        private ActivityDecisionRulesToolboxItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Creates the activity with a not-assigned placeholder name, adds a success branch and
        /// then a NoMatch fault branch, and returns the activity as the only component.
        /// EvaluateConditions selects the success branch on a match because it is the first
        /// non-fault child.
        /// </summary>
        protected override IComponent[] CreateComponentsCore(IDesignerHost host)
        {
            
            jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions.ActivityDecisionTelephony parentComp = new ActivityDecisionRules()
                                {
                                    FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NotAssigned,
                                    Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.RulesDescription
                                };

            parentComp.Activities.Add(new Ivr.Workflow.Activities.Branch.ActivityBranchSuccessBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameSuccess, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.SuccessDescription));
            parentComp.Activities.Add(new Ivr.Workflow.Activities.Branch.ActivityBranchFaultBase(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NoMatch, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NoMatch, jaltaRen.Ivr.Workflow.Activities.Properties.Resource.NoMatchDescription));

            return new System.ComponentModel.IComponent[] { (System.ComponentModel.IComponent)parentComp };
        }


        #endregion
    }

    #endregion
}
