using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions
{
    /// <summary>
    /// A menu: its state machine (the Handler) plays the instruction prompt and collects the
    /// caller's digits; the pattern branch that they match runs, or the branch of its ReturnCode
    /// (timeout, invalid, failure). The repeat-instruction digits play the instructions again.
    /// </summary>
    public class ActivityDecisionMenu : ActivityDecisionAsyncReturnCode, IActivityMenu, IActivityDigitsContainer
    {
        private int m_attempts = 3;
        private bool m_bargeEnabled = true;
        private int m_inBetweenDigitDelay = 2000;
        private Guid m_instructionPromptRefID;
        private PromptTypes m_promptType;
        private char[] m_repeatInstructionsDigits = new char[0];
        private string m_collectedDigits;

        [Category("Options")]
        [DefaultValue(3)]
        public int Attempts
        {
            get { return m_attempts; }
            set { Set(ref m_attempts, value, "Attempts"); }
        }

        [Category("Options")]
        [DefaultValue(true)]
        public bool BargeEnabled
        {
            get { return m_bargeEnabled; }
            set { Set(ref m_bargeEnabled, value, "BargeEnabled"); }
        }

        [Category("Options")]
        [DefaultValue(2000)]
        public int InBetweenDigitDelay
        {
            get { return m_inBetweenDigitDelay; }
            set { Set(ref m_inBetweenDigitDelay, value, "InBetweenDigitDelay"); }
        }

        [Category("Prompts")]
        public Guid InstructionPromptRefID
        {
            get { return m_instructionPromptRefID; }
            set { Set(ref m_instructionPromptRefID, value, "InstructionPromptRefID"); }
        }

        [Browsable(false)]
        public string InstructionPromptName { get; set; }

        [Browsable(false)]
        public PromptTypes PromptType
        {
            get { return m_promptType; }
            set { Set(ref m_promptType, value, "PromptType"); }
        }

        [Category("Options")]
        public char[] RepeatInstructionsDigits
        {
            get { return m_repeatInstructionsDigits; }
            set { Set(ref m_repeatInstructionsDigits, value ?? new char[0], "RepeatInstructionsDigits"); }
        }

        /// <summary>
        /// The digits keyed in this run, as the last GetActivityMatchingBranchDigits saw them;
        /// what the pattern branches' conditions match.
        /// </summary>
        [Browsable(false)]
        public string CollectedDigits
        {
            get { return m_collectedDigits; }
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            m_collectedDigits = null;
            ReturnCode = eActivityReturns.NotSet;
            return base.Execute(executionContext);
        }

        /// <summary>
        /// The first enabled pattern branch whose patterns the digits match; null when none does.
        /// </summary>
        public ActivityBranchPatterns GetActivityMatchingBranchDigits(List<eDigit> digits)
        {
            m_collectedDigits = TelephonyHelper.ConvertDigitListToString(digits);
            foreach (Activity activity in EnabledActivities)
            {
                ActivityBranchPatterns branch = activity as ActivityBranchPatterns;
                ConditionDigitPattern condition = branch == null ? null : branch.Condition as ConditionDigitPattern;
                if (condition != null && condition.Matches(m_collectedDigits, TelephonyActivityHelper.GetLoggingToken(DeviceID)))
                {
                    return branch;
                }
            }
            return null;
        }

        public List<eDigit> GetRepeatInstructionDigits()
        {
            return m_repeatInstructionsDigits.Select(digit => TelephonyHelper.GetDigit(digit)).ToList();
        }
    }
}
