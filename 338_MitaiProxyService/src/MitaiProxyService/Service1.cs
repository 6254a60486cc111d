/*
 * Windows service shell that forwards its lifecycle events to the shared Controller singleton.
 * Start and stop go straight through. Numeric custom commands sent by the service control manager
 * each trigger one specific Controller call.
 */
using System.ServiceProcess;

namespace MitaiProxyService
{
    /// <summary>
    /// Service1
    /// </summary>
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Service1
        /// </summary>
        public Service1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnStart
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // This runs inside the service control manager's start callback, so it needs to return
            // promptly or the service start is reported as timed out.
            jaltaRen.MitaiProxyServer.Controller.Instance.Start();
        }

        /// <summary>
        /// OnStop
        /// </summary>
        protected override void OnStop()
        {
            jaltaRen.MitaiProxyServer.Controller.Instance.Stop();
        }

        /// <summary>
        /// CustomCommands
        /// </summary>
        /// <param name="command"></param>
        protected override void OnCustomCommand(int command)
        {
            // Windows only delivers custom command codes in the range 128 to 255. Code 207 and any
            // other unlisted value reach no Controller call.
            switch (command)
            {
                case 201:
                    jaltaRen.MitaiProxyServer.Controller.Instance.DebugRequestRestart();
                    break;
                case 202:
                    jaltaRen.MitaiProxyServer.Controller.Instance.StopWatchDogPulsing();
                    break;
                case 203:
                    jaltaRen.MitaiProxyServer.Controller.Instance.DebugRequestInstantDeath();
                    break;
                case 204:
                    jaltaRen.MitaiProxyServer.Controller.Instance.SetMitaiTrapOnEventFlag();
                    break;
                case 205:
                    jaltaRen.MitaiProxyServer.Controller.Instance.SetMitaiTrapOnMakeBusyFlag();
                    break;
                case 206:
                    jaltaRen.MitaiProxyServer.Controller.Instance.IntroduceMitaiCommandDelay();
                    break;
                case 208:
                    jaltaRen.MitaiProxyServer.Controller.Instance.DebugDropMonitor();
                    break;
                case 209:
                    jaltaRen.MitaiProxyServer.Controller.Instance.SetCongestionFlag();
                    break;
            }
            // The base handler runs for every code, whether or not a case above matched it.
            base.OnCustomCommand(command);
        }

    }
}
