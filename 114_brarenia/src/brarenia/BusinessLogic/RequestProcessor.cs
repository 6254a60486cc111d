using System;
using System.Diagnostics;
using System.Web;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using Log4Brarenia;
using brarenia.ECAPIService;
using jaltaRen.CallRecording;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;

namespace brarenia.BusinessLogic
{
    /********************************************************************************************
     *  Class RequestProcessor
     *  
     * Summary: This object processes the request received from Encore via the ICallRecorder interface
     * 
     * How it works:
     *  + The connect method opens the connection to the Brarenia Web api
     *  + The Connect, Disconnect and getDefaultConnectionData methods behave as described in ICallRecorder
     *    of Encore DLL.
     *  + getRecords method uses the PFCallManager to determine if this call was ever recorded
     *  + tagRecording () and getRecordingURL() methods calls corresponding methods in the Brarenia ECAPI interface
     *     
    */

    class RequestProcessor : IDisposable
    {

        #region Constants

        /// <summary>
        /// This is the field name written on the recording and also the query key put into returned
        /// URLs. The two uses must stay the same.
        /// </summary>
        const string pfCallIdFieldName = "fldPFCallId";     // if using pre-2.3 version of encore then use "fldCallIndex"

        #endregion

        #region Private vars

        Boolean _connected;
        PFCallManager _pfCallManager;
        ECAPIServiceClient _WebApiServiceClient;
        ApplicationSettings _connectionSettings;
        #endregion

        #region Properties
        private bool connected
        {
            get { return _connected; }
            set { _connected = value; }
        }

        internal PFCallManager pfCallManager
        {
            get { return _pfCallManager; }
            set { _pfCallManager = value; }
        }

        internal ECAPIServiceClient webApiClient
        {
            get { return _WebApiServiceClient; }
            set { _WebApiServiceClient = value; }
        }

        internal ApplicationSettings connectionSettings
        {
            get { return _connectionSettings; }
            set { _connectionSettings = value; }
        }
        #endregion

        #region Constructor and Dispose
        public RequestProcessor()
        {
            Logger.logAudit("Processor created");
            /*create an instance of the session manager to manage sessions */
            pfCallManager = new PFCallManager();
            connected = false;
        }
        #endregion

        #region public methods
        public bool isConnected()
        {
            return connected;
        }

        /// <summary>
        /// Any existing client is closed first, so connecting again replaces the connection instead
        /// of leaking it. Passing false skips the "Disconnect:" audit line.
        /// </summary>
        public void connect(ConnectRequest connectRequest)
        {
            Logger.logAudit("Connect:");
            /*  disconnect from web api if currently connected*/
            disconnect(false);
            try
            {

                // save the connection data provided in the ConnectRequest
                // .. and report as audit
                ApplicationSettings.logConectionData(connectRequest.ConnectionInfo, "");

                // Do first because it has protected constructor occasionally throwing exceptions on bad data
                // then connect to brarenia Web API using this data
                connectionSettings = null;
                // The settings are parsed before any client is built. Bad connection data
                // therefore throws here, and no client is created.
                connectionSettings = new ApplicationSettings(connectRequest.ConnectionInfo);

                webApiClient = ECAPIServiceClient.newECAPIServiceClient(connectionSettings.webApiAddress.AbsoluteUri);
                webApiClient.Open();
                // connected becomes true only after isAlive returns. Any exception leaves
                // connected false and is rethrown as NotConnectedException.
                connected = webApiClient.isAlive();
            }
            catch (Exception ex)
            {
                connected = false;

                Logger.logError(ex.Message);
                throw new NotConnectedException("Failed to connect to Encore Web API service", ex);
            }
        }

        public System.Data.DataTable getDefaultConnectionData()
        {
            Logger.logAudit("DefaultConnectionData:");
            try
            {
                System.Data.DataTable connectionData = ApplicationSettings.getDefaultConnectionData();
                ApplicationSettings.logConectionData(connectionData);
                return connectionData;
            }
            catch (Exception ex)
            {
                Logger.logError(ex.Message);
                throw new NotConnectedException("Failed to obtain default connection data", ex);
            }
        }

        public void validateConnectionData(System.Data.DataTable connectionInfo)
        {
            // We need to see the connection data we are being asked to validate
            ApplicationSettings.logConectionData(connectionInfo, "ValidateConfig:");

            // Assume this will throw if there is a problem
            ApplicationSettings.validateConnectionData(connectionInfo);
        }

        /// <summary>
        /// The default argument true marks a disconnect requested by the host and logs it. The
        /// internal call from connect passes false.
        /// </summary>
        public void disconnect(bool fromPF = true)
        {
            if (fromPF) Logger.logAudit("Disconnect:");

            // Disconnect from brarenia Encore Web API service
            if (webApiClient != null)
            {
                webApiClient.Close();
                webApiClient = null;
            }
            connected = false;
        }


        /// <summary>
        /// Looks up the extension's unit and port, tags the recording with the call id, then caches
        /// the playback URL. The response always carries Guid.Empty as the segment id.
        /// </summary>
        public TagRecordingResponse tagRecording(TagRecordingRequest tagRecordingRequest)
        {
            Logger.logAudit("TagRecording: CallID=" + tagRecordingRequest.CallId + ", Extension=" + tagRecordingRequest.Extension);
            if (connected)
            {
                try
                {
                    String recordingUnit;
                    String recordingPort;
                    int responseCode = 0;
                    Guid segmentID = Guid.Empty;
                    bool success = webApiClient.getRecordingPort(tagRecordingRequest.Extension, out recordingUnit, out recordingPort);
                    if (success)
                    {
                        success = webApiClient.tagRecording(recordingUnit, recordingPort, pfCallIdFieldName, tagRecordingRequest.CallId.ToString(), out responseCode);
                        // Code 608 gets exactly one retry after 150 ms. Any other failure code is
                        // not retried.
                        if (!success && responseCode == 608)
                        {
                            Thread.Sleep(150);
                            success = webApiClient.tagRecording(recordingUnit, recordingPort, pfCallIdFieldName, tagRecordingRequest.CallId.ToString(), out responseCode);
                        }
                    }
                    // Nothing is cached when either step fails, so a later GetRecords for this
                    // call returns an empty response.
                    if (success)
                    {
                        String url = webApiClient.getRecordingURL(recordingUnit, recordingPort);
                        /* save the url in the PFCallManager for use in future calls */
                        _pfCallManager.recordedCall(tagRecordingRequest.CallId, tagRecordingRequest.Extension, segmentID, url);
                    }
                    TagRecordingResponse tagRecordingResponse = new TagRecordingResponse(segmentID);
                    return tagRecordingResponse;
                }
                catch (Exception ex)
                {
                    Logger.logError(ex.Message);
                    throw new CallRecordingException(String.Format("TagRecording failed:{0}", ex.Message), ex);
                }
            }
            else
            {
                throw new NotConnectedException("TagRecording failed: Not connected to Encore Web API service");
            }
        }

        /// <summary>
        /// Answers only from the in-memory cache. The recorder is never queried, so calls older
        /// than the eviction window or tagged in another process return no records.
        /// </summary>
        public GetRecordsResponse getRecords(GetRecordsRequest getRecordsRequest)
        {
            
            try
            {
                /* Return a recording URL only if this call is held in the PFCallManager */
                Stopwatch sw = Stopwatch.StartNew();
                String url;
                if (_pfCallManager.isRecordedCall(getRecordsRequest.CallId, out url))
                {
                    String pfUrl;
                    GetRecordsResponse getRecordsResponse = makeGetRecordsResponse(getRecordsRequest.CallId, url, out pfUrl);
                    // An empty pfUrl means the cached URL had no query string and could not be
                    // rewritten.
                    if (pfUrl.Length > 0)
                    {
                        Logger.logAudit(String.Format("GetRecords: Elapsed={0} URL={1}", sw.ElapsedMilliseconds, pfUrl));
                    }
                    else
                    {
                        Logger.logAudit(String.Format("GetRecords: Elapsed={0} {1}, no URL", sw.ElapsedMilliseconds, getRecordsRequest.CallId.ToString()));
                    }
                    return getRecordsResponse;
                }
                else
                {
                    GetRecordsResponse getRecordsResponse = new GetRecordsResponse();
                    Logger.logAudit(String.Format("GetRecords: Elapsed={0} {1} not recorded, no URL", sw.ElapsedMilliseconds, getRecordsRequest.CallId.ToString()));
                    return getRecordsResponse;
                }
            }
            catch (Exception ex)
            {
                Logger.logError(ex.Message);
                throw new CallRecordingException(String.Format("GetRecords failed:{0}", ex.Message), ex);
            }
        }

        public GetPreRecordingUrlResponse getPreRecordingUrl(GetPreRecordingUrlRequest getPreRecordingUrlRequest)
        {
            Logger.logAudit("GetPreRecordingUrl: Exntesion=" + getPreRecordingUrlRequest.Extension);

            // We do not support this method
            GetPreRecordingUrlResponse getPreRecordingUrlResponse = new GetPreRecordingUrlResponse("");
            return getPreRecordingUrlResponse;
        }

       #endregion

        #region helpers

        /// <summary>
        /// Returns one CallRecord when the URL can be rewritten, and an empty response otherwise.
        /// </summary>
        private GetRecordsResponse makeGetRecordsResponse(Guid callId, String recordingURL, out String pfURL)
        {
            /*
             * Format: http://[host]:[port]/api/url.asp?[parameter1]=[value1]&[parameter2]=[value2]&…&[parameter#]=[value#]
             * Replace fldCallIndex=XXX with PF Call Id from Encore database containing Call Index SEGMENTGUID :”XXXXX”
            */
            pfURL = makePFRecordingurl(callId, recordingURL);
            if (pfURL.Length > 0)
            {
                CallRecord record = new CallRecord(callId, pfURL);
                List<CallRecord> records = new List<CallRecord>();
                records.Add(record);
                CallRecordCollection recordCollection = new CallRecordCollection(records);
                GetRecordsResponse getRecordsResponse = new GetRecordsResponse(recordCollection);
                return getRecordsResponse;
            }
            else
            {
                GetRecordsResponse getRecordsResponse = new GetRecordsResponse();
                return getRecordsResponse;
            }

        }

         /// <summary>
         /// Rewrites the recorder URL so that its query key identifies the call by the suite's call
         /// id. For example, "base?fldCallIndex=X&amp;MediaType=179" becomes
         /// "base?MediaType=179&amp;fldPFCallId=&lt;callId&gt;", with the values URL-encoded by
         /// ToString.
         /// </summary>
         private String makePFRecordingurl(Guid callId, String recordingURL)
        {
            /*
             * The URL that we get from the brarenia ECAPI GetURL looks like the example below.
             * 
             *  Base: http://203.0.113.10:9090/api/url.asp
             *  
             *  optional parameters: '?fldCallIndex=SEGMENTGUID:"509454"&MediaType=179&local=1&unencrypt=1&footer=1&channels=1
             * 
             * For jaltaRen we want to replace the fldCallIndex segment guid with the PF current callId to simplify the
             * GetRecords processing.
            */

            String pfURL = String.Empty;
            int index = recordingURL.IndexOf('?');
            // Without a '?' (index -1), or with '?' as the first character (index 0), the result
            // is String.Empty and the call reports no URL.
            if (index > 0)
            {
                // break url into base and parameters 
                String urlBase = recordingURL.Substring(0, index);
                String urlParms = recordingURL.Substring(index);

                /*
                 * Remove the fldCallIndex and replace with PF call Id
                */

                NameValueCollection brareniaPfParms = HttpUtility.ParseQueryString(urlParms);
                brareniaPfParms.Remove("fldCallIndex");
                brareniaPfParms[pfCallIdFieldName] = callId.ToString();

                pfURL = String.Format("{0}?{1}", urlBase, brareniaPfParms.ToString());
            }
            return pfURL;
        }

        #endregion

        #region Destructors and dispose

        ~RequestProcessor()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Trace.WriteLine("Dispose:");
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The web client is closed and the call manager's maintenance timer is stopped here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    Trace.WriteLine("RequestProcessor.Dispose()");
                    disconnect(false);
                    if (_pfCallManager != null)
                    {
                        _pfCallManager.stopMaintenance();
                    }
                }
                _disposed = true;
            }
        }

        private bool _disposed = false;

        #endregion
    }

    #region Subsidiary classes

    /**********************************************************
    *   Class PFCallManager
    */

    /// <summary>
    /// PFCallManager manages the calls we have received so far
    /// </summary>
    class PFCallManager
    {
        #region private vars and properties
        Dictionary<Guid, PFCall> _recordedCalls;
        object _syncLock;
        Timer _maintenaceTimer;

        Dictionary<Guid, PFCall> recordedCalls
        {
            get { return _recordedCalls; }
            set { _recordedCalls = value; }
        }

        object syncLock
        {
            get { return _syncLock; }
            set { _syncLock = value; }
        }

        Timer maintenanceTimer
        {
            get { return _maintenaceTimer; }
            set { _maintenaceTimer = value; }
        }
        #endregion

        #region Public methods and constructor

        public PFCallManager()
        {
            recordedCalls = new Dictionary<Guid, PFCall>();
            syncLock = new Object();
            maintenanceTimer = null;
            Logger.logAudit("Call manager created");
        }

        /// <summary>
        /// A call id seen again only refreshes its access time. The URL stored first is kept, not
        /// replaced.
        /// </summary>
        public void recordedCall(Guid pfCallId, String extension, Guid segmentID, String recordingURL)
        {
            PFCall pfCall;

            /** Lock access to sessions */
            lock (syncLock)
            {
                if (_recordedCalls.ContainsKey(pfCallId))
                {
                    pfCall = recordedCalls[pfCallId];
                    if (pfCall != null)
                    {
                        /* touch the change the time-last-accessed for this sesion */
                        pfCall.updateAccessTime();
                    }
                }
                else
                {
                    recordedCalls[pfCallId] = new PFCall(pfCallId, recordingURL);
                }

                /*
                 * start a timer so that the recordedCall Manager can periodically remove
                 * stale Calls: wait one hour before starting and
                 * repeat one hour after each callback begin (not necesarily completes)
                */
                if (maintenanceTimer == null)
                {
                    // The timer is created lazily, on the first recorded call. It first fires
                    // after one hour and then every hour.
                    maintenanceTimer = new Timer(doMaintenance, this, 3600000, 3600000);
                    Logger.logAudit("Enabling periodic maintenance");
                }
            }
        }
        /// <summary>
        /// This returns true even when the stored entry is null. In that case recordingURL stays
        /// String.Empty.
        /// </summary>
        public Boolean isRecordedCall(Guid pfCallId, out String recordingURL)
        {
            PFCall pfCall;
            recordingURL = String.Empty;
            Boolean found = false;

            /** Lock access to sessions */
            lock (syncLock)
            {
                /* If this session already logged - return it */
                if (recordedCalls.ContainsKey(pfCallId))
                {
                    found = true;
                    pfCall = recordedCalls[pfCallId];
                    if (pfCall != null)
                    {
                        recordingURL = pfCall.recordingURL;

                        /* touch the change the time-last-accessed for this sesion */
                        pfCall.updateAccessTime();
                    }
                }
            }
            return found;
        }

        #endregion

        #region private (heleper) methods

        /*
         * Summary: doMaintenance - called periodically by maintenance Timer
         *  
         * This callback simply queries Session array for old sessions and removes them.
        */
        void doMaintenance(Object stateInfo)
        {
            // The scan runs on a timer thread. Entries idle for 8 × 3,600,000 ms (8 hours) are
            // collected, and since each check runs hourly, an entry can stay up to about 9 hours.
            Trace.WriteLine("doMaintenance" + DateTime.Now.ToString());
            // just to be safe, catch and ignote any exceptions
            try
            {

                // create a holding area
                List<Guid> removedCalls = new List<Guid>();

                /** Lock access to sessions while updating */
                lock (syncLock)
                {
                    /* Find and remove old sessions */
                    foreach (var session in recordedCalls)
                    {
                        Trace.WriteLine(session.Key.ToString() + " " + session.Value.lastAccessTime.ElapsedMilliseconds.ToString());
                        if (session.Value.lastAccessTime.ElapsedMilliseconds >= 8 * 3600000)
                        {
                            removedCalls.Add(session.Key);
                        }
                    }
                }
                /* remove all the old sessions found above */
                lock (syncLock)
                {
                    // The keys are removed in a second pass because a Dictionary cannot be changed
                    // while it is being enumerated.
                    foreach (Guid i in removedCalls)
                    {
                        Trace.WriteLine("removed " + i.ToString());
                        recordedCalls.Remove(i);
                    }
                }

                if (removedCalls.Count > 0)
                {
                    Logger.logAudit(String.Format("Maintenance removed {0} old call(s)", removedCalls.Count));
                }
                removedCalls.Clear();
                removedCalls = null;
            }
            catch
            {
            }
        }


        internal void stopMaintenance()
        {
            lock (syncLock)
            {
                if (maintenanceTimer != null)
                {
                    maintenanceTimer.Dispose();
                    maintenanceTimer = null;
                }
            }
        }

        ~PFCallManager()
        {
            if (maintenanceTimer != null)
            {
                maintenanceTimer.Dispose();
                maintenanceTimer = null;
            }
        }

        #endregion
    }


    /***************************************************************************
     * Class PFCall
     *  
     * This object holds our information about call that we are recording
     * 
    */

    /// <summary>
    /// PFCall records data about a call that we have recorded just so we know how to get this recording later.
    /// </summary>
    class PFCall
    {
        #region private vars
        Stopwatch _lastAccessTime;
        Guid _callId;
        String _recordingURL;
        #endregion

        #region properties
        public Stopwatch lastAccessTime
        {
            get { return _lastAccessTime; }
            set { _lastAccessTime = value; }
        }

        public Guid callId
        {
            get { return _callId; }
            set { _callId = value; }
        }

        public String recordingURL
        {
            get { return _recordingURL; }
            set { _recordingURL = value; }
        }
        #endregion

        #region public methods and constructors
        /// <summary>
        /// This constructor is never used
        /// </summary>
        public PFCall()
        {
            callId = Guid.NewGuid();
            _lastAccessTime = Stopwatch.StartNew();
        }

        /// <summary>
        /// Create a new PFCall object with the passed values
        /// </summary>
        public PFCall(Guid guid, String url)
        {
            callId = guid;
            recordingURL = url;
            _lastAccessTime = Stopwatch.StartNew();
        }

        /// <summary>
        /// Call this whenever this PFCall record is access to allow maintenace
        /// of PFCall table.
        /// </summary>
        public void updateAccessTime()
        {
            // Reset followed by Start restarts the idle clock from zero.
            _lastAccessTime.Reset();
            _lastAccessTime.Start();
        }

        ~PFCall()
        {
        }
        #endregion
    }


    class ApplicationSettings
    {
        #region const
        // keys for the connection data settings
        private const string WEB_API_ADDRESS_KEY = "WebAPIAddress";

        #endregion

        #region private fields
        private Uri _webApiAddress;
        #endregion

        #region properties

        /* provide access to the public settings */
        public Uri webApiAddress
        {
            get { return _webApiAddress; }
            set { _webApiAddress = value; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Constructor - throws exception if it cannot create a valid set of ApplicationSettings
        /// </summary>
        /// <param name="connectionData"></param>
        public ApplicationSettings(System.Data.DataTable connectionData)
        {
            // Parse the Connection Data to create the Application Settings
            // then throws exception if this Data table does not match the 
            // format defined in GetDefaultConnectionData
            // or if the Connection Data contains an invalid Web API address
            brarenia.BusinessLogic.ApplicationSettings.validateConnectionData(connectionData);

            /*
             * Initialize the public Application Settings fields using the ConnectionData passed in
             */
            webApiAddress = new Uri(jaltaRen.CallRecording.ConnectionUtil.GetValueFor(connectionData, WEB_API_ADDRESS_KEY));
        }

        /// <summary>
        /// This is how the prarieNorrinix.CallRecorder.dll obtains the default connection data for the Call Recorder
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable getDefaultConnectionData()
        {
            /*
                * Get the default ConnectionInfo DataTable - for every column except Value, this is read/write;
                * the client is given the ability to set the Value column.
            */
            System.Data.DataTable connectionData = null;

            /*Create a new data table with the expected columns - key value caption read-only */
            connectionData = jaltaRen.CallRecording.ConnectionUtil.CreateFrom(

            /* make up a data row that includes all the keys that ApplicationSettings will need  */
            new KeyValuePair<string, string>(WEB_API_ADDRESS_KEY, "")
            );

            /*Fill in the captions for cachine connections */
            System.Data.DataRow[] rows = jaltaRen.CallRecording.ConnectionUtil.GetRowsForKeyFrom(connectionData, WEB_API_ADDRESS_KEY);
            // The table holds exactly one row for WEB_API_ADDRESS_KEY, so index 0 exists.
            rows[0]["Caption"] = "Encore Web Api address";

            return connectionData;
        }

        /// <summary>
        /// Class static method
        ///
        /// Validate the format of the supplied connection data table with respect to the table of connection settings
        /// needed by the ApplicationSettings object (See getDefaultConnectionData above).
        /// 
        /// In addition verify that the URL provided is a valid URI
        /// </summary>
        /// <param name="connectionData"></param>
        /// <returns></returns>
        public static void validateConnectionData(System.Data.DataTable connectionData)
        {
            /*
             * Check the format of the settings table
             */
            try
            {
                // The supplied table must match the layout of a freshly built default table.
                jaltaRen.CallRecording.ConnectionUtil.AssertCorrectFormat(connectionData, getDefaultConnectionData());
            }
            catch (Exception ex)
            {
                Logger.logError(ex.Message);
                throw ex;
            }

            // now verify that it can create a valid Uri (we don't need it now so ignore return
            // value in the next line - the compiler wants us to look at it so make an unused variable

            try
            {
                // The Uri is built only to test it. An empty or relative address throws, and the
                // error becomes BadConnectionDataException.
                Uri uri = new Uri(jaltaRen.CallRecording.ConnectionUtil.GetValueFor(connectionData, WEB_API_ADDRESS_KEY));
            }
            catch (Exception ex)
            {
                Logger.logError(ex.Message);
                String shortExceptionMessage = String.Format("Invalid  Web API Address:{0}", ex.Message);
                String fullExceptionMessage = "Invalid  Web API Address";

                Logger.logError(ex.Message);
                throw new jaltaRen.CallRecording.BadConnectionDataException(shortExceptionMessage, ex, fullExceptionMessage);
            }
        }

        /*
            * Log to "Audit:" the entire connection data for Connect()
        */
        public static void logConectionData(System.Data.DataTable connectionData, String header = "")
        {
            //Show the caller what it passed in
            if (header.Length > 0) Logger.logAudit(header);

            // Every key, value and caption is written to the audit log.
            foreach (System.Data.DataRow row in connectionData.Rows)
            {
                Logger.logAudit("  Key=" + row["Key"] + " Value=" + row["Value"] + " Caption=" + row["Caption"]);
            }
        }
        #endregion
    }
    #endregion
}
