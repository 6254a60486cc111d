/*
 * Runs a PBX simulation engine as a Windows service. OnStart starts Process asynchronously so that
 * the service start can return without waiting for the engine. Process sets up file logging, reads
 * the enterprise IP from the app settings, and then loads, resets and plays the engine. Exceptions
 * from starting the engine are logged, not rethrown. OnStop does nothing.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.PBXSimulator;
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace PBXSimulatorService
{
    public class PBXSimulatorService : ServiceBase
    {
        #region Variables
        /// <summary>
        /// The delegate is kept in a field so that the completion callback can call EndInvoke on
        /// the same instance that began the call.
        /// </summary>
        private ThreadStart m_initializationCallback = null;

        /// <summary>
        /// This is set only inside Process, after logging is set up.
        /// </summary>
        private PBXSimulationEngine m_engine = null;

        private IContainer components = null;
        #endregion
        
        #region Constructors
        public PBXSimulatorService()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides Of ServiceBase
        protected override void OnStart(string[] args)
        {
            m_initializationCallback = new ThreadStart(Process);
            // BeginInvoke runs Process on a thread-pool thread, so OnStart returns to the service
            // control manager while the engine loads.
            m_initializationCallback.BeginInvoke((result) =>
            {
                try
                {
                    // EndInvoke rethrows any exception that escaped Process. Only
                    // InitializeLogging can do that, because it runs outside Process's try block.
                    m_initializationCallback.EndInvoke(result);
                }
                catch (Exception exception)
                {
                    Logger.Log(Level.Error, "ERROR - Async Callback threw an exception\r\n{0}", exception);
                }
            },
            null);
        }

        protected override void OnStop()
        {
        }
        #endregion

        #region Logging
        private void InitializeLogging()
        {
            DirectoryInfo directoryInfo = (new FileInfo(Assembly.GetExecutingAssembly().Location)).Directory;
            // The Logs folder sits next to the executing assembly, wherever the service is
            // installed.
            String logFolder = directoryInfo.ToString() + "\\Logs";
            if (!Directory.Exists(logFolder))
            {
                directoryInfo.CreateSubdirectory("Logs");
            }

            // The size argument evaluates to 10,485,760, which is 1024 * 1024 * 10.
            TextLogger textLogger = new TextLogger(logFolder + "\\PBXSimulatorLogs.log", (1024 * 1024 * 10), 3, true);
            textLogger.UseFlatFileFormat = true;
            Logger.Detailed.AddLoggerMedium(textLogger);

            Level level = Level.Information;
            try
            {
                // If the setting is missing or not numeric, Parse throws and the empty catch keeps
                // Information. An integer that is outside the defined levels is still cast without
                // any check.
                level = (Level)(Int32.Parse(ConfigurationManager.AppSettings["LoggingLevel"]));
            }
            catch
            {
            }
            Logger.Detailed.LoggingLevel = level;

            Logger.Log(Level.Information, "Logging Initialized - Level:[{0}]", level);
        }
        #endregion
        
        #region Main Driver
        private void Process()
        {
            // This call is outside the try block, so its failures reach the EndInvoke catch in
            // OnStart.
            InitializeLogging();

            try
            {
                string enterpriseIP = ConfigurationManager.AppSettings["EnterpriseIP"];

                m_engine = new PBXSimulationEngine(enterpriseIP);
                // The engine is loaded before the current day is reset, and the reset happens
                // before playback starts.
                m_engine.Load();
                m_engine.ResetCurrentDay();
                m_engine.Play();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "ERROR - Simulator failed to initialize\r\n{0}", exception);
            }
        }
        #endregion

        #region Overrides
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
        #endregion
    }
}
