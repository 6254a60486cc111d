/*
 * Runs a telephony engine as a service. OnStart calls the base start and then queues StartupWork
 * through delegate BeginInvoke, so the start call returns before startup finishes. StartupWork
 * turns on configuration file watching, sets up logging and the Devices folder, starts installing
 * performance counters in the background, and has the derived class configure the config service
 * and create the engine. It then initializes the engine, subscribes to configuration changes and
 * calls AfterStart. OnStop shuts the engine down and always calls the base stop. Derived classes
 * supply port loading, queue processing setup, engine creation, config service setup and the
 * updater-driven stop.
 */
using System;
using jaltaRen.IQFramework;
using jaltaRen.Framework.Configuration;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Diagnostics;
using System.IO;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    /// <summary>
    /// Defines a base service for use as a windows service.  Exposes standard methods
    /// for starting and stopping via windows.
    /// </summary>
    public abstract class TelephonyServiceEngine<K, T> : BaseServiceEngine
        where K : TelephonyEngine<T>
        where T : IPort
    {
        #region Constants

        private const string cPortConfigDir = "Ports";
        private const string cDevicesRedirectFolder = "Devices";

        #endregion

        #region Private Methods

        protected abstract List<T> LoadPorts(PortGroupType portGroupType);

        protected abstract void SetupMSMQProcessor();

        /// <summary>
        /// Called after the service has fully started to run startup work that needs to occur
        /// after things have been initialized (i.e. audit thread startup).
        /// </summary>
        public abstract void AfterStart();

        /// <summary>
        /// Called to allow a derived service class to create a telephony engine.
        /// </summary>
        public abstract void CreateTelephonyEngine();

        public abstract void ConfigureConfigService();

        public abstract void StopServiceFromUpdater<G>(RestartCommandArgs args) where G : IPort;
        #endregion

        #region Public Methods

        public string LogFilename
        {
            get { return m_logFilename; }
            set { m_logFilename = value; }
        }

        #endregion

        #region protected Methods

        public K TelephonyEngine
        {
            get { return m_telephonyEngine; }
            set { m_telephonyEngine = value; }
        }
        private K m_telephonyEngine = default(K);

        #endregion

        private string m_logFilename = "TelephonyService.log";

        public TelephonyServiceEngine()
            : base(true)
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            Action startupAction = new Action(StartupWork);
            // No callback or EndInvoke is used. StartupWork catches and logs its own exceptions,
            // so nothing is returned to the caller.
            startupAction.BeginInvoke(null, null);
        }

        void StartupWork()
        {
            try
            {
                ConfigurationManagerSingleton.GetInstance.FileWatcherEnabled = true;

                Logger.Detailed.SetupStandardLoggingToLogsDir();

                // The Devices folder sits under the logs directory and is created only if it is
                // missing.
                SetupDeviceRedirectFolder(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, cDevicesRedirectFolder));

                Action installPerformanceCountersAction = new Action(InstallPerformanceCounters);
                // Counter installation runs in parallel with the rest of startup, so it may still
                // be running when AfterStart is called.
                installPerformanceCountersAction.BeginInvoke(null, null);

                ConfigureConfigService();

                //implementing class must create a telephony engine instance
                CreateTelephonyEngine();

                // If CreateTelephonyEngine leaves the engine null, Initialize is skipped, but the
                // subscription and AfterStart still run.
                if (m_telephonyEngine != null)
                {
                    m_telephonyEngine.Initialize();
                }

                // This subscription is made after engine initialization, so
                // OnConfigurationFileChanged only sees changes made once the engine is set up.
                ConfigurationManagerSingleton.GetInstance.SubscribeConfigurationManagerEvents(OnConfigurationFileChanged);

                AfterStart();
            }
            catch (Exception ex)
            {
                // An exception at any step skips the rest of startup, including AfterStart, and is
                // only logged.
                Logger.Log(ex);
            }
        }

        private static void InstallPerformanceCounters()
        {
            Logger.Log(Level.Info, "Setting up Performance Counters");

            // Install runs only when this check returns true. Otherwise the counters are logged as
            // already configured, and an install error is logged, not thrown.
            if (PerformanceHelper.CheckCounterInstallation("jaltaren", true))
            {
                Logger.Log(Level.Info, "Installing Performance Counters");
                try
                {
                    PerformanceHelper.Install("jaltaren");
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error Installing Performance Counters - {0}", ex);
                }
            }
            else
            {
                Logger.Log(Level.Info, "Performance Counters Already Configured");
            }
        }

        /// <summary>
        /// Creating a folder that already exists is skipped by the Exists check.
        /// </summary>
        private static void SetupDeviceRedirectFolder(string redirectPath)
        {
            if (!Directory.Exists(redirectPath))
            {
                Directory.CreateDirectory(redirectPath);
            }
        }

        public override void OnCustomCommand(int command)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void OnStop()
        {
            try
            {
                // A null engine is skipped. An exception from Shutdown is logged, and base.OnStop
                // still runs in the finally block.
                if (m_telephonyEngine != null)
                {
                    m_telephonyEngine.Shutdown();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                base.OnStop();
            }
        }

        #region Protected Methods

        public override string ToString()
        {
            return "[BENG]";
        }

        /// <summary>
        /// No-op hook; derived services override it to react to configuration file changes.
        /// </summary>
        virtual protected void OnConfigurationFileChanged(object sender, ConfigurationManagerEventArgs args)
        {
        }

        protected void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs the exception object and whether the runtime is terminating; it does not
            // stop the service.
            string message = string.Format("{0} - WARNING - Unhandled Exception Received. Exception: {1}, IsTerminating: {2}", this, e.ExceptionObject, e.IsTerminating);
            Logger.Log(Level.Error, message);
        }

        #endregion
    }

}
