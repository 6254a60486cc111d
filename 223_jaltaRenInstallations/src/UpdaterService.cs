/*
 * Windows service host for an UpdaterEngine: the service control manager's start, stop and
 * shutdown calls are forwarded to the engine, with stop and shutdown errors logged instead of
 * thrown. Custom control commands 200 to 206 each select one application id and ask the engine for
 * an on-demand update of it. When the engine raises its shutdown request, the service stops itself
 * through the service control manager so the normal OnStop path runs. The public Start lets
 * Program's console mode run the engine without the service control manager.
 */
using System;
using System.Configuration.Install;
using System.ServiceProcess;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ServiceProcess;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

namespace jaltaRen.Installations
{
    public class UpdaterService : ServiceBase
    {
        #region Member declarations
        /// <summary>
        /// Application ids targeted by the custom commands; OnCustomCommand maps each command code
        /// to exactly one of these ids.
        /// </summary>
        private const string cCccapplicationid = "{22daf34a-4df5-40e3-92fd-384e607e3fb7}";
        private const string cCcsapplicationid = "{2c178c26-7613-4a89-a452-842c88014f80}";
        private const int cContactcenterclient = 200;
        private const int cContactcenterscheduling = 201;
        private const int cFlexiblereporting = 202;
        private const string cFlexapplicationid = "{ea74f016-f381-4d1d-b3d0-96c0a0d30e36}";
        private const int cYoursiteexplorer = 203;
        private const string cYoursiteexplorerid = "{5F571C5F-4C31-430a-8D3E-EEB920BB53CB}";
        private const int cIgnite = 204;
        private const string cIgniteApplicationId = "{b9885822-745d-431e-8776-b6a504290ef3}";
        private const int cLyncIgnite = 205;
        private const string cLyncIgniteApplicationId = "{B9FB164F-4D45-466C-B6EB-B0D89CCFA185}";
        private const int cLyncCCC = 206;
        private const string cLyncCCCApplicationId = "{DBFAAF5E-118F-4F2A-BA3E-A2C60AA898C8}";

        private readonly UpdaterEngine m_engine;
        private System.ComponentModel.IContainer components;
        #endregion Member declarations

        public UpdaterService()
        {
            // InitializeComponent runs first so ServiceName is already set when the shutdown
            // handler uses it.
            this.InitializeComponent();
            m_engine = new UpdaterEngine();
            m_engine.ServiceShutdownRequested += UpdaterEngineServiceShutdownRequested;
        }

        public void Start(string[] args)
        {
            // The clear step runs before the engine starts on every start, in console and service
            // modes alike.
            m_engine.ClearUpdaterTasksLocalAssembly();
            m_engine.Start();
        }

        protected override void OnStart(string[] args)
        {
            // automatically restart the service after each crash
            this.SetupAutoRecovery();

            Start(args);
        }

        protected override void OnStop()
        {
            try
            {
                Logger.Log(Level.Info, "Attempting to stop the Updater Service");
                m_engine.Stop();
                Logger.Log(Level.Info, "Updater Service stopped successfully.");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occured in OnStop. {0}", ex);
            }
        }

        protected override void OnShutdown()
        {
            try
            {
                Logger.Log(Level.Info, "Computer is shutting down.  Attempting to stop the Updater Service.");
                m_engine.Stop();
                Logger.Log(Level.Info, "Shutdown routine completed.  Updater Service stopped successfully.");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occured in OnShutdown. {0}", ex);
            }

        }

        /// <summary>
        /// Windows passes custom commands only in the range 128 to 255; for example 202 selects
        /// cFlexapplicationid and starts an on-demand update, while an unmapped code such as 150
        /// returns without touching the engine.
        /// </summary>
        protected override void OnCustomCommand(int command)
        {
            var appId = string.Empty;
            switch (command)
            {
                case cContactcenterclient:
                    appId = cCccapplicationid;
                    break;
                case cContactcenterscheduling:
                    appId = cCcsapplicationid;
                    break;
                case cFlexiblereporting:
                    appId = cFlexapplicationid;
                    break;
                case cYoursiteexplorer:
                    appId = cYoursiteexplorerid;
                    break;
                case cIgnite:
                    appId = cIgniteApplicationId;
                    break;
                case cLyncIgnite:
                    appId = cLyncIgniteApplicationId;
                    break;
                case cLyncCCC:
                    appId = cLyncCCCApplicationId;
                    break;
                default:
                    return;
            }
            m_engine.UpdateApplicationOnDemand(appId);
        }

        private void UpdaterEngineServiceShutdownRequested(object sender, EventArgs e)
        {
            // Stopping through a ServiceController sends the request to the service control
            // manager, which then calls OnStop, instead of stopping the engine directly.
            using (var controller = new ServiceController(ServiceName))
                controller.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoLog false keeps ServiceBase from writing its own start and stop entries to the event
        /// log, and CanShutdown true is what makes OnShutdown get called at system shutdown.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoLog = false;
            this.CanShutdown = true;
            this.ServiceName = "UpdaterService";
        }
    }

}
