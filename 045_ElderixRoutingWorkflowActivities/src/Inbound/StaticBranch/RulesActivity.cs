/*
 * Evaluates an ordered list of configured rules against the current call. For each rule that
 * holds, it writes that rule's variable assignments into the media record, and at the end it
 * continues down a success or failure branch. Each rule's linked routing rules are turned into
 * TRUE or FALSE one by one, wrapped in the parentheses their groupings call for and joined by
 * their operators. The resulting string is then evaluated as one boolean expression. Caller-number
 * types use pattern or variable comparison, schedule and queue types use conditions stored as
 * XAML, and emergency types use the mode-of-operation condition. A call variable is written at
 * most once per execution, so for a shared variable the earliest matching rule in RuleIds order
 * wins.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Math.Expression;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using System.Diagnostics;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common;
using Token = jaltaRen.Framework.Common.Logging.Token;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class RulesActivity : ReportableActivity
    {
        private string m_rulesName = string.Empty;
        private List<Guid> m_ruleIds = new List<Guid>();
        private bool m_stopEvaluatingAtFirstMatch;

        /// <summary>
        /// When true, Execute stops after the first rule that matched and assigned at least one
        /// variable; otherwise every rule in RuleIds is evaluated.
        /// </summary>
        [Browsable(true), GlobalizedProperty("StopEvaluatingAtFirstMatch", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_StopEvaluatingAtFirstMatch"), Category("Activity"), RefreshProperties(RefreshProperties.Repaint)]
        public bool StopEvaluatingAtFirstMatch
        {
            get { return m_stopEvaluatingAtFirstMatch; }
            set { Set(ref m_stopEvaluatingAtFirstMatch, value); }
        }

        [Browsable(true), GlobalizedProperty("RulesName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Rules"), Category("Activity"), RefreshProperties(RefreshProperties.Repaint)]
        public string RulesName
        {
            get { return m_rulesName; }
            set { Set(ref m_rulesName, value); }
        }

        /// <summary>
        /// IDs of the rules to evaluate, in evaluation order. Hidden from the property grid; a null
        /// or empty list is reported as a configuration error by Validate.
        /// </summary>
        [Browsable(false), GlobalizedProperty("RuleIds", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Rules")]
        public List<Guid> RuleIds
        {
            get { return m_ruleIds; }
            set { Set(ref m_ruleIds, value); }
        }

        /// <summary>
        /// Visible serialization makes the designer persist the branch body with the activity. This
        /// branch runs when any rule produced a match.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        /// <summary>
        /// Runs when no rule produced a match, including when every rule ID is missing from the
        /// cache.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        public RulesActivity()
        {
            IsAsync = false;
        }

        /// <summary>
        /// Adds the rule-list check on top of whatever metadata the base activity registers.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            Validate(metadata);
        }

        /// <summary>
        /// Rules are visited in RuleIds order. matchFound is only set inside the loop over a
        /// matching rule's variables. So a rule whose expression is true but which has no variables
        /// neither selects the success branch nor triggers StopEvaluatingAtFirstMatch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context); // Must call Base Class Execute first
            // Call variables already written during this run. A later matching rule skips any
            // variable listed here, so the first match wins for each variable.
            var updatedVariables = new List<Guid>();
            var mediaRecord = MediaRecord.Get(context);
            // Entity cache used to look up the rule, its routing rules and its variable
            // assignments.
            var cache = mediaRecord.GetEntityCache();
            var redirectToken = LoggingTokens.GetRedirectToken(mediaRecord);
            var matchFound = false;

            // Times the whole rule loop; the elapsed milliseconds are logged at Trace once all
            // rules are done.
            var sw = new Stopwatch();
            sw.Start();

            // Evaluate rule of interest         
            foreach (var ruleId in RuleIds)
            {
                // A rule ID with no cached rule is logged as a warning and skipped, leaving
                // matchFound unchanged.
                var rule = cache.GetDevice<Rules>(ruleId);
                if (rule != null)
                {
                    // Get routingRules for this rule
                    var routingRules = cache.GetDevices<RoutingRule>(r => r.FKRule == ruleId);
                    var sortedRoutingRules = routingRules.OrderBy(n => n.SequenceNumber);
                    // The number of these IDs decides which routing rule gets no trailing
                    // operator. The list is also used to check the rule's groupings before any
                    // parenthesis counts are read.
                    var routingRuleIds = routingRules.Select(r => r.ID).ToList();

                    // Evaluate that routing rule and decide if the action should be called
                    var groups = rule.Groupings;
                    // Holds the rule as text, one literal per routing rule, e.g. "(TRUE op FALSE)
                    // op TRUE", where each op is the routing rule's Operator text.
                    var expression = new StringBuilder();

                    // Update grouping to remove invalid items
                    groups.RemoveInvalidGroups(new List<Guid>(routingRuleIds));

                    // get groupings for selected rule
                    foreach (var rr in sortedRoutingRules)
                    {
                        // Groupings give how many parentheses open before and close after this
                        // routing rule. A group spanning the first two of three rules gives start
                        // 1 on the first and end 1 on the second, producing "(TRUE op FALSE) op
                        // TRUE".
                        var numberOfStart = groups.GetNumberOfStartingGroupingsByGuid(rr.ID);
                        var numberOfEnd = groups.GetNumberOfEndingGroupingsByGuid(rr.ID);

                        if (numberOfStart > 0)
                        {
                            // Append(char, count) writes the parenthesis numberOfStart times, so
                            // nested groups starting at the same rule each get their own.
                            expression.Append('(', numberOfStart);
                        }

                        // Caller-number types (DNIS, ANI, redirect, hunt group) are checked
                        // against the matching system variable.
                        if (rr.Type == RuleTypes.Dnis || rr.Type == RuleTypes.Ani || rr.Type == RuleTypes.Redirect ||
                            rr.Type == RuleTypes.HuntGroup)
                        {
                                expression.Append(CreateAndEvaluateRoutingRuleExpression(rr, context, redirectToken)
                                                  ? "TRUE"
                                                  : "FALSE");
                        }
                        else if (rr.Type == RuleTypes.Schedule)
                        {
                            // The schedule and queue checks return FALSE on any exception, so a
                            // broken condition fails only its own operand instead of stopping the
                            // rule.
                            expression.Append(CreateAndEvaluateScheduleConditionExpression(rr, context, redirectToken)
                                              ? "TRUE"
                                              : "FALSE");
                        }
                        else if (rr.Type == RuleTypes.Queue)
                        {
                            expression.Append(CreateAndEvaluateQueueConditionExpression(rr, context, redirectToken)
                                              ? "TRUE"
                                              : "FALSE");
                        }
                        else if (rr.Type == RuleTypes.Emergency)
                        {
                            // Emergency rules read the current mode of operation through a new
                            // ConditionModeOfOperation each time.
                            var modeOfOperation =
                                new ConditionModeOfOperation().Evaluate(this, context, mediaRecord);
                            // TRUE when the mode-of-operation result is true and the rule value is
                            // "no", or when it is false and the value is "yes", compared
                            // case-insensitively; any other value gives FALSE.
                            if ((modeOfOperation && rr.Value.ToLower() == "no") ||
                                (!modeOfOperation && rr.Value.ToLower() == "yes"))
                                expression.Append("TRUE");
                            else
                                expression.Append("FALSE");
                        }

                        if (numberOfEnd > 0)
                        {
                            expression.Append(')', numberOfEnd);
                        }

                        // Adds the operator after every routing rule except the last, which relies
                        // on sequence numbers running 0 to n-1. With three rules numbered 0, 1 and
                        // 2, operators follow 0 and 1 only.
                        if (rr.SequenceNumber < routingRuleIds.Count - 1)
                        {
                            expression.Append($" {rr.Operator} ");
                        }
                    }

                    // The built string is parsed by the jaltaRen expression engine; its result is
                    // cast to bool below.
                    var expressionObj = new Expression(expression.ToString());
                    
                    if ((bool)expressionObj.Evaluate())
                    {
                        Logger.Log(Level.Trace, redirectToken, "[{0}] - Found a match for the current Rule: {1}: ([{2}] = {3})",
                                                               this, rule.Name, rule.RoutingRulesString,
                                                               expressionObj.ExpressionStr);
                        // Variable assignments for this rule are Variable entities whose FKRule is
                        // the rule; finding none only logs a warning.
                        var variablesforThisRule = cache.GetDevices<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Variable>(v => v.FKRule == rule.ID);
                        if (variablesforThisRule.Count() == 0)
                            Logger.Log(Level.Warning, redirectToken, "RuleVariable not found for the Rule: {0} Id: {1}. Workflow may not work as expected", rule.Name, rule.ID);

                        var ruleVariables = variablesforThisRule;

                        foreach (var ruleVariable in ruleVariables)
                        {
                            // Skips call variables already set by an earlier matching rule in this
                            // execution.
                            if (!updatedVariables.Contains(ruleVariable.FKCallVariable))
                            {
                                // The target call variable; its DataType decides how the Action
                                // text is converted.
                                var callVariable = mediaRecord.GetVariable(ruleVariable.FKCallVariable, false);
                                // Stays null whenever conversion fails or the call variable is
                                // missing, and that null is still written below.
                                object outval = null;

                                try
                                {
                                    if (callVariable != null)
                                    {
                                        switch (callVariable.DataType)
                                        {
                                            // Integer variables try the Action as an int, then as
                                            // a double, then as the GUID of another media variable
                                            // whose data is parsed the same way. For example, "42"
                                            // gives 42 and "4.5" gives the double 4.5.
                                            case DataType.Integer:
                                                {
                                                    int iOut;
                                                    if (int.TryParse(ruleVariable.Action, out iOut))
                                                    {
                                                        outval = iOut;
                                                        break;
                                                    }
                                                    double dOut;
                                                    if (Double.TryParse(ruleVariable.Action, out dOut))
                                                    {
                                                        outval = dOut;
                                                        break;
                                                    }

                                                    Guid g;
                                                    // A GUID Action is followed only when that variable
                                                    // exists; its data string goes through the same
                                                    // int-then-double parsing.
                                                    if (Guid.TryParse(ruleVariable.Action, out g) && mediaRecord.GetVariable(g, false) != null)
                                                    {
                                                        var theVariable = mediaRecord.GetVariable(g, false);
                                                        if (int.TryParse(theVariable.Data.ToString(), out iOut))
                                                        {
                                                            outval = iOut;
                                                            break;
                                                        }
                                                        if (Double.TryParse(theVariable.Data.ToString(), out dOut))
                                                        {
                                                            outval = dOut;
                                                            break;
                                                        }
                                                        Logger.Log(Level.Warning, redirectToken,
                                                                   "[{0}] - Error mapping Guid Lookup for GUID=[{1}]. Unable to convert lookup value [{2}] to numeric value.  Value did not get set for {3}",
                                                            this,
                                                            ruleVariable.Action,
                                                            theVariable.Data.ToString(),
                                                            ruleVariable.Name);
                                                        break;
                                                    }
                                                    else if (Guid.TryParse(ruleVariable.Action, out g))
                                                    {
                                                        // A valid GUID that names no media variable leaves
                                                        // the value null.
                                                        Logger.Log(Level.Warning, redirectToken,
                                                                   "[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}",
                                                          this,
                                                          ruleVariable.Action,
                                                          ruleVariable.Name);
                                                        break;
                                                    }
                                                    // Text that is neither numeric nor a GUID leaves the
                                                    // value null.
                                                    Logger.Log(Level.Warning, redirectToken,
                                                               "[{0}] - Error trying to convert {1} into a numeric value.  Value did not get set for {2}",
                                                               this,
                                                               ruleVariable.Action,
                                                               ruleVariable.Name);
                                                    break;
                                                }
                                            case DataType.Guid:
                                                {
                                                    // The Guid constructor throws on malformed text; the
                                                    // catch below logs the exception and null is
                                                    // written.
                                                    outval = new Guid(ruleVariable.Action);
                                                    break;
                                                }
                                            case DataType.String:
                                                {
                                                    // String variables first treat the Action as a
                                                    // variable name, looking up "<<Action>>" and taking
                                                    // its data as is, without converting it to text.
                                                    var theState = mediaRecord.GetVariable(string.Format("<<{0}>>", ruleVariable.Action));
                                                    if (theState != null && theState.Data != null)
                                                    {
                                                        outval = theState.Data;
                                                        break;
                                                    }

                                                    Guid g;
                                                    // Next, a GUID Action copies that variable's data as
                                                    // text; a missing variable or null data leaves the
                                                    // value null.
                                                    if (Guid.TryParse(ruleVariable.Action, out g))
                                                    {
                                                        var theVariable = mediaRecord.GetVariable(g, false);
                                                        if (theVariable != null)
                                                        {
                                                            if (theVariable.Data != null)
                                                            {
                                                                outval = theVariable.Data.ToString();
                                                                break;
                                                            }
                                                            Logger.Log(Level.Warning, redirectToken,
                                                                        "[{0}] - Error mapping Guid Lookup for GUID=[{1}]. NULL lookup value encountered.  Value did not get set for {2}",
                                                                        this,
                                                                        ruleVariable.Action,
                                                                        ruleVariable.Name);
                                                            break;
                                                        }
                                                        Logger.Log(Level.Warning, redirectToken,
                                                                   "[{0}] - Error performing Guid Lookup for GUID=[{1}] to get a numeric value.  Value did not get set for {2}",
                                                          this,
                                                          ruleVariable.Action,
                                                          ruleVariable.Name);
                                                        break;
                                                    }
                                                    
                                                    // If neither lookup applies, the Action text itself
                                                    // becomes the value.
                                                    outval = ruleVariable.Action; // It is what it is
                                                    break;
                                                }
                                            case DataType.Boolean:
                                                {
                                                    bool result;
                                                    // TryParse leaves false unless the text is "true" or
                                                    // "false" in any case. The result is stored as the
                                                    // string "True" or "False", so "yes" becomes
                                                    // "False".
                                                    Boolean.TryParse(ruleVariable.Action, out result);
                                                    outval = result.ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    else
                                        Logger.Log(Level.Warning, redirectToken, "[{0}] - Variable ID does not exist",
                                                   this, ruleVariable.FKCallVariable);
                                }
                                catch (Exception ex)
                                {
                                    // Conversion errors are logged through the base Log and do not
                                    // stop the remaining variables or rules.
                                    Log(context, ex, true);
                                }
                                // Marked as updated even when conversion failed, so a later
                                // matching rule cannot fill this variable in.
                                updatedVariables.Add(ruleVariable.FKCallVariable);
                                // Writes outval, which may be null, under the call variable's ID.
                                mediaRecord.UpdateVariableData(ruleVariable.FKCallVariable, outval);
                                Logger.Log(Level.Trace, redirectToken,
                                           string.Format("[{0}] - Updating Variable {1} with Value {2}", this, callVariable?.Name, outval));
                            }
                            // Set for every assignment of a matching rule, including ones skipped
                            // because the variable was already updated.
                            matchFound = true;
                        }
                        // Leaves only the rule loop; the branch choice below still runs.
                        if (matchFound && StopEvaluatingAtFirstMatch)
                        {
                            Logger.Log(Level.Trace, redirectToken, "[{0}] - Stopping search at first match",
                                       this);
                            break;
                        }
                    }
                    else
                    {
                        // Non-matching rules are logged at Debug together with the evaluated
                        // expression text.
                        Logger.Log(Level.Debug, redirectToken, "[{0}] - Did not find a match for the current rule: {1}: ([{2}] = {3})",
                                                   this, rule.Name, rule.RoutingRulesString,
                                                   expressionObj.ExpressionStr);
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, redirectToken, "[{0}] - NULL Reference for Rule ID = {1} - Rule Ignored",
                               this, ruleId);
                }
            }
            sw.Stop();
            Logger.Log(Level.Trace, redirectToken, "[{0}] - Rules took {1} ms", this, sw.ElapsedMilliseconds);
            // Exactly one branch is scheduled per execution.
            if (matchFound)
            {
                ScheduleNextAction(SuccessBranch, context);
            }
            else
            {
                ScheduleNextAction(FailureBranch, context);
            }
        }

        /// <summary>
        /// The routing rule's Value holds XAML for a ConditionQueue, loaded from its UTF-8 bytes. A
        /// queue expression is rebuilt from the condition and evaluated against its QueueEntity,
        /// and the reason text is discarded. Any exception is logged and yields false.
        /// </summary>
        private bool CreateAndEvaluateQueueConditionExpression(RoutingRule routingRule, NativeActivityContext context, Token token)
        {
            var result = false;
            try
            {
                string reason;
                var mediaRecord = MediaRecord.Get(context);
                Logger.Log(Level.Trace, token, "{0} - Evaluating Queue Condition: {1}", this, routingRule.DisplayValue);
                var queueCondition = (ConditionQueue)System.Xaml.XamlServices.Load(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(routingRule.Value)));
                queueCondition.Expression = new QueueExpression(queueCondition.CreateQueueExpressionString());
                result = queueCondition.Expression.Evaluate(context, queueCondition.QueueEntity, mediaRecord, out reason);
            }
            catch (Exception e)
            {
                Log(context, e, true);
            }
            return result;
        }

        /// <summary>
        /// Same approach for a ConditionSchedule stored as XAML in Value; any load or evaluation
        /// error is logged and gives false.
        /// </summary>
        private bool CreateAndEvaluateScheduleConditionExpression(RoutingRule routingRule, NativeActivityContext context, Token token)
        {
            var result = false;
            try
            {
                var mediaRecord = MediaRecord.Get(context);
                Logger.Log(Level.Trace, token, "{0} - Evaluating Schedule Condition: {1}", this, routingRule.DisplayValue);
                var scheduleCondition = (ConditionSchedule)System.Xaml.XamlServices.Load(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(routingRule.Value)));
                result = scheduleCondition.Evaluate(this, context, mediaRecord);
            }
            catch (Exception e)
            {
                Log(context, e, true);
            }
            return result;
        }

        /// <summary>
        /// Maps the rule type to the system variable it inspects. If Value is plain text, it
        /// pattern-matches that variable's string data. If Value contains a serialized
        /// ConditionVariableCompare, it evaluates that condition instead. A missing media record,
        /// or a failure to parse or evaluate the XAML, returns false.
        /// </summary>
        private bool CreateAndEvaluateRoutingRuleExpression(RoutingRule routingRule, NativeActivityContext context, Token token)
        {
            var mediaRecord = MediaRecord.Get(context);
            Logger.Log(Level.Debug, token, "{0} - Evaluating {1} Condition: {2}", this, routingRule.Type, routingRule.DisplayValue);
            if (mediaRecord != null)
            {
                var varName = string.Empty;
                // Types other than these four leave varName empty; Execute only calls this method
                // for the four.
                switch (routingRule.Type)
                {
                    case RuleTypes.Dnis:
                        varName = SystemVariableConstants.Dnis;
                        break;
                    case RuleTypes.Ani:
                        varName = SystemVariableConstants.Ani;
                        break;
                    case RuleTypes.HuntGroup:
                        varName = SystemVariableConstants.HuntGroup;
                        break;
                    case RuleTypes.Redirect:
                        varName = SystemVariableConstants.Redirect;
                        break;
                }

                // A plain value is a comma-separated pattern list, so "A,B" becomes the patterns
                // "A" and "B". Split does not trim, so spaces stay part of each pattern.
                if (!routingRule.Value.Contains("ConditionVariableCompare"))
                {
                    var patterns = routingRule.Value.Split(',').ToList();
                    return ActivityHelper.PatternMatches(mediaRecord.GetVariableData<string>(varName), patterns, token);
                }

                try
                {
                    // Evaluate also runs inside the try, so its exceptions are logged as warnings
                    // and end in false as well.
                    return ((ConditionVariableCompare)System.Xaml.XamlServices.Parse(routingRule.Value)).Evaluate(this, context, mediaRecord);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Warning, "CreateAndEvaluateRoutingRuleExpression - Failed to parse routing rule from XAML: {0}", e.ToString());
                }
            }
            else Logger.Log(Level.Warning, "CreateAndEvaluateRoutingRuleExpression - Could not retrieve CallRecord");
            return false;
        }

        /// <summary>
        /// Reports an error through CacheError when RuleIds is null or empty, so the problem
        /// appears when metadata is cached.
        /// </summary>
        void Validate(NativeActivityMetadata aMetadata)
        {
            if (RuleIds == null || RuleIds.Count <= 0)
                CacheError(aMetadata, Activities.Properties.Resources.ErrorNoRulesConfigured);
        }

        /// <summary>
        /// Returns the success handler, then the failure handler, each only if it implements
        /// IBookmarkable.
        /// </summary>
        public override IEnumerable<Extensions.IBookmarkable> GetBookmarkableChildren()
        {
            var children = new List<Extensions.IBookmarkable>();
            var sucHandler = SuccessBranch.Handler as Extensions.IBookmarkable;
            if (sucHandler != null)
            {
                children.Add(sucHandler);
            }
            var failHandler = FailureBranch.Handler as Extensions.IBookmarkable;
            if (failHandler != null)
            {
                children.Add(failHandler);
            }
            return children;
        }

        /// <summary>
        /// The activity's own bookmark re-runs Execute, which re-evaluates every rule from the
        /// start. A bookmark mapped to a branch handler re-schedules that branch, and one mapped to
        /// any other child does nothing. An unknown bookmark throws InvalidOperationException.
        /// </summary>
        public override void Resume(NativeActivityContext context, Extensions.IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else throw new InvalidOperationException("Unable to Resume Bookmark");
        }
    }
}
