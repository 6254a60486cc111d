using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Cryptography;
using Log4Brarenia;

/*
 *  brarenia Encore implementation of ICallRecording interface
 *  
 * Design notest:   This is the root component for the Encore implementation.
 *                  The ICallRecording interface all request are sent to this class to be processed by
 *                  and instance of RequestProcessor.
*/

using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;
using brarenia.BusinessLogic;

namespace jaltaRen.CallRecording.brarenia
{
    
   /// <summary>
   /// These attributes give the name and description that are shown for this recorder
   /// implementation.
   /// </summary>
   [Description("brarenia Encore implementation of ICallRecording interface")]
   [DisplayName("brarenia Encore")]

    public class Encore : ICallRecorder, IDisposable
    {
       #region Delegated ICallRecording interface methods

       /* Most methods are simply delegated to the instance of RequestProcessor */

        public bool IsConnected
        {
            // Every ICallRecorder member delegates to the single RequestProcessor created in the
            // constructor.
            get { return requestProcessor.isConnected(); }
        }

        public System.Data.DataTable DefaultConnectionData()
        {           
            return requestProcessor.getDefaultConnectionData();
        }

        public void Connect(ConnectRequest connectRequest)
        {
            requestProcessor.connect(connectRequest);
        }

        public void Disconnect()
        {
            requestProcessor.disconnect();
        }

        public void ValidateConfig(System.Data.DataTable connectionInfo)
        {
            requestProcessor.validateConnectionData(connectionInfo);
        }

        public TagRecordingResponse TagRecording(TagRecordingRequest tagRecordingRequest)
        {
           return requestProcessor.tagRecording(tagRecordingRequest);                     
        }

        public GetRecordsResponse GetRecords(GetRecordsRequest getRecordsRequest)
        {
            return requestProcessor.getRecords(getRecordsRequest);
        }

        public GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest getPreRecordingUrlRequest)
        {
            return requestProcessor.getPreRecordingUrl(getPreRecordingUrlRequest);
        }
        #endregion

        #region Destructor and Dispose

        /// <summary>
        /// The finalizer passes false, so the RequestProcessor is not touched from the finalizer
        /// thread, where it may already have been collected.
        /// </summary>
        ~Encore()
        {
            Dispose(false);
        }

        #endregion

        #region Logger initialization

        /*
         * Summary: Initialize the logger used by this class.
         *          Parameters for logging are set to fixed values.
         *          This method is called only once during the life time of 
         *          the appService process.
         *          
         *          Log file names are prefixed with "Encore-" and the current process name.
         *          Log files are stored in directory c:\Brarenia\Logs. 
         *          
         *          This directory is created if it does not already exist.
         * 
         * Details: parameters are set to fixed values
         *          log directory is created if it does not already exist.
         *          
         *          Note that if the directory cannot be created the logging will not fail
         */

        void initLogger()
        {
            // The flag is static, so the logger is configured once per process no matter how many
            // Encore instances are created. The check-then-set is not locked.
            if (!loggerInitialized)
            {
                // The flag is set before any work is done. If a step below throws, later instances
                // will not retry initialization.
                loggerInitialized = true;    // set to avoid retry loop in event-of-error
                /*
                 * Set the parameters which control the logging activity.
                 * 
                 * Log files should be stored separately for each instance of the appService used. 
                 * The easiest way to accomplish this is to uniquely name the Log Directory path for each appService instance.
                 * For example: for appService instance 1 use  Logger.logDirectoryPath = "C:\Brarenia\Logs\AppService.LOG.1"  and for appService
                 * instance 2 use  Logger.logDirectoryPath = "C:\Brarenia\Logs\AppService.LOG.2"
                 */

                try
                {
                    // Each setting is assigned in order. If one throws, the settings after it keep
                    // their earlier values and only a Trace line records the failure.
                    Logger.logFileNamePrefix = getLogFileNamePrefix();
                    Logger.logDirectoryPath = @"C:\Brarenia\Logs";
                    Logger.logLevel = Logger.LevelEnum.Audit;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Got an exception reading logger configuration parameters: " + ex.Message);
                }

                /*
                 * Creat the log directory if it does not already exist
                 * Even if an exception occurs the logger will still function so it is safe to
                 * proceed
                 */

                try
                {
                    // If the directory cannot be created, the failure only goes to Trace and
                    // construction continues.
                    if (!Directory.Exists(Logger.logDirectoryPath))
                    {
                        Directory.CreateDirectory(Logger.logDirectoryPath);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Got an exception while creating log folder: " + ex.Message);
                }
                string msg = String.Format("JaltaRen Call Recorder initializing. Process name={0} ID={1}", Process.GetCurrentProcess().ProcessName, Process.GetCurrentProcess().Id.ToString());

                // Audit passes whatever level the logger is set to, so this message is always logged
                Logger.log(msg, Logger.LevelEnum.Audit);
            }
        }

        /// <summary>
        /// Known host processes get a fixed prefix. Any other process gets "Encore-" plus its own
        /// name, for example "Encore-MyHost".
        /// </summary>
        String getLogFileNamePrefix()
        {
            String logPrefix;
            String processName = Process.GetCurrentProcess().ProcessName;
            /*
             * if this process is on this customer's default list we will slightly modify the name of the log file so that
             *  we will be able to easily differentiate these log files from others
            */
            if (processName.Equals("jaltaRen.Services.EnterpriseServer", StringComparison.CurrentCultureIgnoreCase))
            { logPrefix = "Encore-EnterpriseServer"; }
            else if (processName.Equals("ContactCenterClient", StringComparison.CurrentCultureIgnoreCase))
            { logPrefix = "Encore-ContactCenterClient"; }
            else if (processName.Equals("ConfigService", StringComparison.CurrentCultureIgnoreCase))
            { logPrefix = "Encore-ConfigService"; }
            else if (processName.Equals("jaltaRen.MaintenanceService", StringComparison.CurrentCultureIgnoreCase))
            { logPrefix = "Encore-MaintenanceService"; }
            else
            {
                logPrefix = "Encore-" + processName;
            }
            return logPrefix;
        }

        #endregion

        #region Properties

        RequestProcessor requestProcessor
        {
            get { return _requestProcessor; }
            set { _requestProcessor = value; }
        }


        static Boolean loggerInitialized
        {
            get { return _loggerInitialized; }
            set { _loggerInitialized = value; }
        }

        #endregion

        #region Constructor and Dispose

        /// <summary>
        /// The logger is set up before the RequestProcessor is created, because the processor's
        /// constructor already writes audit lines.
        /// </summary>
        public Encore()
        {
            initLogger();
            /*create an RequestProcessor to handle the request */
            requestProcessor = new RequestProcessor();
        }

        public void Dispose()
        {
            Trace.WriteLine("Dispose:");
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls do nothing after the first. The RequestProcessor is disposed only on the
        /// explicit Dispose path.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    Trace.WriteLine("Encore.Dispose()");
                    requestProcessor.Dispose();
                }
                _disposed = true;
            }
        }
        #endregion

        #region Private vars

        RequestProcessor _requestProcessor;
        static Boolean _loggerInitialized;
        private bool _disposed = false;

        #endregion
    }
}
