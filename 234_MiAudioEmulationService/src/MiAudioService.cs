/*
 * Wraps a SoftphoneService in a Windows service, forwarding start, stop and custom commands to it.
 * The inner service is created in OnStart, so StartAsConsole can run the same lifecycle without
 * the service control manager.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;
using jaltaRen.Framework.Common.ServiceProcess;
using jaltaRen.Services.MiAudioServer;

namespace MiAudioEmulationService
{
    public class MiAudioService : ServiceBase
    {
        /// <summary>
        /// Created on the first start and reused on later starts; it stays null until OnStart runs,
        /// so OnStop and StopAsConsole need OnStart to have been called first.
        /// </summary>
        private SoftphoneService m_service;
        private IContainer components;

        public MiAudioService()
        {
            InitializeComponent();
        }

        public void StartAsConsole()
        {
            OnStart(null);
        }

        public void StopAsConsole()
        {
            OnStop();
        }

        protected override void OnStart(string[] args)
        {
            if (m_service == null)
            {
                m_service = new SoftphoneService(ServiceName);
            }

            // Each restart delay is TimeSpan.FromSeconds(10).TotalMilliseconds, which is 10000 ms,
            // cast to int.
            ServiceControllerUtil.SetServiceRecoveryOptions(this,
                new FailureAction(RecoverAction.Restart, (int)TimeSpan.FromSeconds(10).TotalMilliseconds), // for first failure
                new FailureAction(RecoverAction.Restart, (int)TimeSpan.FromSeconds(10).TotalMilliseconds), // for second failure
                new FailureAction(RecoverAction.None, 0));   // for subsequent failures

            m_service.Start();
        }

        protected override void OnStop()
        {
            m_service.Stop();
        }

        protected override void OnCustomCommand(int command)
        {
            // Falls back to the base handler when no inner service exists yet or the inner service
            // returns false for the command.
            if (m_service == null || (!m_service.OnCustomCommand(command)))
            {
                base.OnCustomCommand(command);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "MiAudioService";
        }
    }
}
