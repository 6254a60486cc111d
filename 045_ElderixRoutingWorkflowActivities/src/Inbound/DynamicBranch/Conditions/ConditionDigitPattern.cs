/*
 * Branch condition that matches a digit string against a list of patterns. The string is
 * ValueToCompareAgainst when that is non-empty, otherwise the named call variable read from the
 * media record, and ActivityHelper.PatternMatches decides the match. Clone, Equals and ToString
 * treat the pattern list, together with the two comparison fields, as the condition's identity.
 */
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
    [Serializable]
    public class ConditionDigitPattern : ConditionBase
    {
        public List<string> Patterns { get; set; }

        public string VariableToCompareAgainst { get; set; }

        public string ValueToCompareAgainst { get; set; }

        public ConditionDigitPattern()
            : this(new List<String>())
        { }

        /// <summary>
        /// Copies the given patterns into a new list, so later changes to the caller's list do not
        /// alter this condition.
        /// </summary>
        public ConditionDigitPattern(List<string> digitPatterns)
        {
            Patterns = new List<string>();
            Patterns.AddRange(digitPatterns);
        }

        public override bool Evaluate(Activity activity, NativeActivityContext context, IMediaRecord mediaRecord)
        {
            base.Evaluate(activity, context, mediaRecord);

            // A non-empty literal value takes precedence over the variable: with
            // ValueToCompareAgainst set to "5551234", the variable named by
            // VariableToCompareAgainst is never read.
            return ActivityHelper.PatternMatches(!String.IsNullOrEmpty(ValueToCompareAgainst) ? ValueToCompareAgainst : mediaRecord.GetVariableData<string>(VariableToCompareAgainst), Patterns, LoggingTokens.GetRedirectToken(mediaRecord));
        }

        /// <summary>
        /// Digit patterns are evaluated through Evaluate(activity, context, mediaRecord), as the
        /// other conditions are; this form has no caller.
        /// </summary>
        public override bool Evaluate(NativeActivityContext context, params object[] parameters)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lists at most the first seven patterns, joined by ", ". With more than seven, "..." and
        /// a line break follow. For example, nine patterns give "p1, p2, p3, p4, p5, p6, p7..." and
        /// a newline, and an empty list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (this.Patterns != null)
            {
                for (int i = 0; i < this.Patterns.Count; i++)
                {
                    if (i < 7)
                    {
                        sb.Append(this.Patterns[i] + ", ");
                    }
                }

                // Strips the trailing separator left after the last appended pattern.
                if (sb.Length > 0)
                {
                    sb = sb.Remove((sb.Length - ", ".Length), ", ".Length);
                }

                if (this.Patterns.Count > 7)
                {
                    sb.AppendLine("...");
                }
            }

            return sb.ToString();
        }

        public override object Clone()
        {
            // Passes a copy of the pattern list, so the clone and the original never share it.
            return new ConditionDigitPattern(Patterns.ToList<string>())
                       {
                           ConditionName = ConditionName,
                           ValueToCompareAgainst = ValueToCompareAgainst,
                           VariableToCompareAgainst = VariableToCompareAgainst
                       };
        }

        public override bool Equals(ICondition other)
        {
            // Patterns compare as sets, so order and repeats are ignored: ["1*", "2*"] equals
            // ["2*", "1*", "1*"].
            return other is ConditionDigitPattern &&
                (other as ConditionDigitPattern).ValueToCompareAgainst == this.ValueToCompareAgainst &&
                (other as ConditionDigitPattern).VariableToCompareAgainst == this.VariableToCompareAgainst &&
                new HashSet<string>((other as ConditionDigitPattern).Patterns).SetEquals(this.Patterns);
        }
    }
}
