using System.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions
{
    /// <summary>
    /// A decision whose Execute sets ReturnCode before the base picks the branch: its branches'
    /// ConditionActivityReturnCode and the like read that code.
    /// </summary>
    public class ActivityDecisionReturnCode : ActivityDecisionTelephony, IActivityReturnCode
    {
        private eActivityReturns m_returnCode = eActivityReturns.NotSet;

        [Browsable(false)]
        public eActivityReturns ReturnCode
        {
            get { return m_returnCode; }
            set { m_returnCode = value; }
        }
    }
}
