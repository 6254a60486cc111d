using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Ivr.Workflow.Telephony
{
    /// <summary>
    /// The port a telephony callflow runs on: the extension it stands for (BusinessObject) and the
    /// workflow instances that address it, a subroutine's instance pushed over its callflow's
    /// while it runs. The line itself (ID, Start, Stop, ExecuteCommand) is the IVR host's port
    /// driver, which is not in this tree.
    /// </summary>
    public abstract class WFPortBase : Port, jaltaRen.Workflow.Caching.IWorkflowCacheConsumer
    {
        private readonly Stack<Guid> m_instances = new Stack<Guid>();

        protected WFPortBase(IDeviceID deviceID, Extension businessObject)
            : base(deviceID)
        {
            BusinessObject = businessObject;
        }

        public Extension BusinessObject { get; private set; }

        public void PushInstance(Guid instanceId)
        {
            lock (m_instances)
            {
                m_instances.Push(instanceId);
            }
        }

        /// <summary>
        /// Drops the instance pushed last, once its subroutine has finished.
        /// </summary>
        public void ClearInstance()
        {
            lock (m_instances)
            {
                if (m_instances.Count > 0)
                {
                    m_instances.Pop();
                }
            }
        }
    }
}
