/*
 * Wraps one dispatcher engine, created in the constructor. Start, Stop and a run request with its
 * force flag go straight to that engine, and the wrapper adds no state or checks of its own.
 */
using System.ServiceProcess;
using System.Timers;

using jaltaRen.Common;
using jaltaRen.Ivr.Common;
using jaltaRen.Diagnostics.Maintenance.Tasks;
using Csla;

namespace jaltaRen.Diagnostics.Maintenance
{
    class MaintenanceService 
    {
        jaltaRen.MaintenanceAlarmDispatcher.Engine m_engine;

        
        public MaintenanceService()
        {
            m_engine = new jaltaRen.MaintenanceAlarmDispatcher.Engine();
        }
        
        public  void Start()
        {
            m_engine.Start();
        }

        public  void Stop()
        {
            m_engine.Stop();
        }

        public void RunEngine(bool forceRun)
        {
            m_engine.Run(forceRun);
        }
    }
}
