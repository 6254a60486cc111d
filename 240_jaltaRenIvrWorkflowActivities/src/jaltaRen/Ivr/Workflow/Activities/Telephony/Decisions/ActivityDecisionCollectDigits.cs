using System.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions
{
    /// <summary>
    /// A decision on digits that the caller keys in: its state machine (the Handler) plays the
    /// prompt and collects them, each digit waiting up to InBetweenDigitDelay ms for the next;
    /// then the branch of its ReturnCode runs.
    /// </summary>
    public class ActivityDecisionCollectDigits : ActivityDecisionAsyncReturnCode, IActivityDigitsContainer
    {
        private int m_inBetweenDigitDelay = 2000;

        [Category("Options")]
        [DefaultValue(2000)]
        public int InBetweenDigitDelay
        {
            get { return m_inBetweenDigitDelay; }
            set { Set(ref m_inBetweenDigitDelay, value, "InBetweenDigitDelay"); }
        }
    }
}
