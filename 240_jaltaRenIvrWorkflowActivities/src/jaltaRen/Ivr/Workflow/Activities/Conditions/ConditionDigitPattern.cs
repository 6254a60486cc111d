using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities.Conditions
{
    /// <summary>
    /// A branch condition on digit patterns: holds when the number that the branch's
    /// digit-pattern decision holds (ANI, DNIS, ...), or the digits keyed into its menu, match
    /// one of the patterns (the routing pattern syntax of 185's ActivityHelper.PatternMatches).
    /// </summary>
    public class ConditionDigitPattern : ConditionBase
    {
        private string[] m_patterns;

        public ConditionDigitPattern()
            : this(new List<string>())
        {
        }

        public ConditionDigitPattern(List<string> patterns)
        {
            m_patterns = patterns.ToArray();
        }

        public string[] Patterns
        {
            get { return m_patterns; }
            set { m_patterns = value ?? new string[0]; }
        }

        public bool Matches(string value, Token token)
        {
            return global::Elderix.Routing.Workflow.Common.ActivityHelper.PatternMatches(value, m_patterns, token);
        }

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ActivityDecisionDigitPattern decision = ActivityHelper.GetParent<ActivityDecisionDigitPattern>(activity);
            if (decision != null)
            {
                return Matches(decision.Pattern, TelephonyActivityHelper.GetLoggingToken(decision.DeviceID));
            }

            ActivityDecisionMenu menu = ActivityHelper.GetParent<ActivityDecisionMenu>(activity);
            return menu != null && Matches(menu.CollectedDigits, TelephonyActivityHelper.GetLoggingToken(menu.DeviceID));
        }

        public override string ToString()
        {
            return string.Join(", ", m_patterns);
        }
    }
}
