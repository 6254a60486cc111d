using System;
using System.Workflow.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// Root of a telephony callflow: the host hands in the port the call runs on (a workflow
    /// parameter named Port) and the id of the first workflow instance of the call.
    /// </summary>
    public class TelephonyWorkflowBase : SequentialWorkflowActivity
    {
        private IPort m_port;

        public IPort Port
        {
            get { return m_port; }
            set
            {
                m_port = value;
                TelephonyServiceManagerSingleton.Instance.RegisterPort(value);
            }
        }

        public Guid WorkflowInstanceBaseId { get; set; }
    }
}
