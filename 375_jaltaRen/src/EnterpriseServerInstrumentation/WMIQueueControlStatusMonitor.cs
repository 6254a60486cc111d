/*
 * Empty WMI instance class registered under the attribute's managed name, adding no members beyond
 * the base Instance.
 */
using System.Management.Instrumentation;

namespace jaltaRen.EnterpriseServerInstrumentation
{
    [ManagedName("WMI_QueueControlStatusMonitor")]
    public class WMIQueueControlStatusMonitor : Instance
    {
        /// <summary>
        /// default constructor 
        /// </summary>
        public WMIQueueControlStatusMonitor()
            : base()
        {
        }
    }
}
