using System;
using jaltaRen.Ivr.Workflow.Activities.Telephony;

namespace jaltaRen.Ivr.Workflow.Callback
{
    /// <summary>
    /// Root of an outgoing callback's callflow; WorkflowID names the callflow it stands for.
    /// </summary>
    public class TelephonyCallback : TelephonyOutbound
    {
        public TelephonyCallback()
        {
        }

        public TelephonyCallback(string name)
            : base(name)
        {
        }

        public Guid WorkflowID { get; set; }
    }
}
