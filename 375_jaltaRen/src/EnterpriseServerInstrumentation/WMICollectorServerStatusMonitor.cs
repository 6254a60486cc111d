/*
 * Empty WMI instance class exposed under the attribute's managed name; it adds nothing beyond the
 * base Instance.
 */
using System.Management.Instrumentation;

namespace jaltaRen.EnterpriseServerInstrumentation
{
    [ManagedName("WMI_CollectorServerStatusMonitor")]
    public class WMICollectorServerStatusMonitor : Instance
    {
        /// <summary>
        /// default constructor 
        /// </summary>
        public WMICollectorServerStatusMonitor()
            : base()
        {
        }
    }
}
