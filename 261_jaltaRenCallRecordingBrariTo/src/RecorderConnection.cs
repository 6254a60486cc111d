using System;
using BrariTo.RAI;
using BrariTo.RAI.Sync;
using log4net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using System.Data;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Representation of a connection to a BrariTo recorder.
    /// </summary>
    public class RecorderConnection : IRecorderConnection, IDisposable, INotifyPropertyChanged
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(RecorderConnection));

        /// <summary>
        /// Salt appended to the digest input; the recorder must hold the same value or replay links
        /// will not validate.
        /// </summary>
        private const string EXTERNAL_REPLAY_SALT = "<EXTERNAL_REPLAY_SALT>";

        private bool syncRaiConnected = false;
        private ICallManager callManager;

        private bool asyncRaiConnected = false;

        private string username;
        private string password;

        private bool disposed = false;

        /// <summary>
        /// Failed tags are retried newest first because this is a stack; access is locked since RAI
        /// events and callers may run on different threads.
        /// </summary>
        private Stack<Annotation> failedAnnotations = new Stack<Annotation>();
        /// <summary>
        /// Stays -1 until the recorder answers GetRecorderId, so digests built before then hash
        /// "-1" as the recorder ID.
        /// </summary>
        private int recorderID = -1;

        #region private properties

        public IRaiConnection RaiConnection { get; private set; }
        public ISyncRaiConnection SyncRaiConnection { get; private set; }
        public bool SyncRaiConnected
        {
            get
            {
                return syncRaiConnected;
            }
            private set
            {
                syncRaiConnected = value;
                // Raised on every assignment, even when the value does not change.
                OnPropertyChanged("SyncRaiConnected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region public properties

        public bool Connected { get; private set; }
        public string RecorderIP { get; private set; }
        #endregion

        /// <summary>
        /// Create an instance of RecorderConnection
        /// </summary>
        /// <param name="callManager">Associated call manager.</param>
        public RecorderConnection(ICallManager callManager)
        {
            this.callManager = callManager;
            Connected = false;
        }

        /// <summary>
        /// For testing, so that I can insert mocked RAI connections
        /// </summary>
        /// <param name="raiConnection">Mocked RAI connection</param>
        /// <param name="syncRaiConnection">Mocked sync RAI connection</param>
        /// <param name="callManager">Associated call manager.</param>
        internal RecorderConnection(IRaiConnection raiConnection,
             ISyncRaiConnection syncRaiConnection, ICallManager callManager)
        {
            RaiConnection = raiConnection;
            SyncRaiConnection = syncRaiConnection;
            this.callManager = callManager;
            Connected = false;
        }

        /// <summary>
        /// Build the URL for the replay interface
        /// </summary>
        /// <param name="callID">ID of the call to build the link for.</param>
        /// <returns>link to replay interface for given call.</returns>
        public string BuildReplayURL(uint callID)
        {
            // The URL carries the call ID and a digest of call ID, recorder ID and salt, so the
            // replay page can check the link was built by this connection.
            ThrowIfDisposed();
            logger.InfoFormat("Building replay URL for CallID: {0}, RecorderIP: {1}", callID, RecorderIP);
            string url = @"http://";
            url += RecorderIP;
            url += @"/?id=extreplay";
            url += @"&call=" + callID;
            url += @"&digest=" + BuildDigest(callID);
            return url;
        }

        /// <summary>
        /// Build the digest for the URL
        /// </summary>
        /// <param name="callID">Call ID to include in the digest</param>
        /// <returns>MD5 digest for the URL.</returns>
        private string BuildDigest(uint callID)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                // Plain string concatenation with no separator: call 12 on recorder 3 hashes "123"
                // plus the salt, as does call 1 on recorder 23.
                string concat = callID.ToString() + recorderID.ToString() + EXTERNAL_REPLAY_SALT;
                byte[] hash = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(concat));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // Lower-case two-digit hex per byte gives a 32-character digest for MD5's 16
                    // bytes.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        #region IRecorderConnection Members
        /// <summary>
        /// Connects the software with a BrariTo recorder. This connection will allow the software to receive events. (AIC model 3)
        /// </summary>
        public void Connect(DataTable connectionInfo)
        {
            ThrowIfDisposed();
            RecorderIP = ConnectionUtil.GetValueFor(connectionInfo, "ip");
            username = ConnectionUtil.GetValueFor(connectionInfo, "username");
            password = ConnectionUtil.GetValueFor(connectionInfo, "password");

            logger.InfoFormat("Attempting to connect to - IP: {0}, Username: {1}", RecorderIP, username);

            // The async connection delivers recording start/stop events; the sync connection is
            // used for tagging and searching. Both use the same credentials.
            CreateRAIConnectionAndConnect();
            CreateSyncRaiConnectionAndConnect();
        }

        /// <summary>
        /// Disconnects the software from a BrariTo recorder. This connection will no longer receive events. (AIC model 3)
        /// </summary>
        public void Disconnect()
        {
            ThrowIfDisposed();

            try
            {
                // Disabling or disconnecting an already closed connection may throw
                // InvalidOperationException; it is logged and the flags are still cleared.
                RaiConnection.DisableConnection();
            }
            catch (System.InvalidOperationException)
            {
                logger.Warn("InvalidOperationException thrown while disabling RAI connection");
            }
            asyncRaiConnected = false;

            try
            {
                if (SyncRaiConnection != null)
                    SyncRaiConnection.Disconnect();
            }
            catch (System.TimeoutException)
            {
            }
            catch (System.InvalidOperationException)
            {
                logger.Warn("InvalidOperationException thrown while disabling sync RAI connection");
            }
            SyncRaiConnected = false;
            // Dropping the sync connection forces CreateSyncRaiConnectionAndConnect to build a new
            // one on the next tag or search.
            ReleaseSyncConnection();

            logger.Info("Disconnected from recorder");
        }

        public void TagJaltaRenDetails(uint callID, Guid pNorrinixID, Guid segmentID)
        {
            ThrowIfDisposed();
            // Reconnect first so retries and the new tag have a live connection; if it fails,
            // SendAnnotation throws and the tag is stored for later.
            CheckSyncConnection();
            // Older failed tags are sent before the new one; if a retry fails it is pushed back,
            // SyncRaiConnected goes false and the loop stops.
            RetryFailedAnnotations();
            SendAnnotation(callID, pNorrinixID, segmentID);
        }

        /// <summary>
        /// Search for records in the database.
        /// </summary>
        public CallRecordCollection GetRecords(System.Guid pNorrinixID)
        {
            ThrowIfDisposed();
            // Starts empty so a failed search returns no records instead of throwing.
            CallRecordCollection callRecordCollection = new CallRecordCollection(new CallRecord[0]);

            SearchHandler searchHandler = new SearchHandler(this);
            try
            {
                CheckSyncConnection();
                RetryFailedAnnotations();
                callRecordCollection = searchHandler.SearchByJaltaRenID(pNorrinixID);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("Searchfailed: {0}", e.GetType().Name);
                // Any search failure is treated as a lost sync connection so the next call
                // reconnects from scratch.
                SyncRaiConnected = false;
                ReleaseSyncConnection();
            }

            return callRecordCollection;
        }

        private void CheckSyncConnection()
        {
            logger.Info("Checking sync RAI conection status");
            CreateSyncRaiConnectionAndConnect();
            if (!SyncRaiConnected)
            {
                logger.Error("Cannot establish sync RAI recorder connection!");
            }
        } 
        #endregion

        /// <summary>
        /// Create RAI connection and connect
        /// </summary>
        private void CreateRAIConnectionAndConnect()
        {
            if (RaiConnection == null)
            {
                RaiConnection = new RaiConnection(RecorderIP, username, password, RaiLoginType.Basic, false);
            }

            if (!asyncRaiConnected)
            {
                logger.Info("Subscribing for events and enabling RAI connection");
                // Handlers are attached each time the async connection is not marked connected;
                // any earlier copies are removed first so events are handled once.
                SubscribeToEventHandlers();
                try
                {
                    // Connection completes asynchronously; asyncRaiConnected becomes true only in
                    // raiConnection_LoginSuccess.
                    RaiConnection.EnableConnection();
                }
                catch (InvalidOperationException ex)
                {
                    logger.InfoFormat("Invalid operation exception while attempting to connect to RAI: {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Create sync RAI connection and connect.
        /// </summary>
        private void CreateSyncRaiConnectionAndConnect()
        {
            if (SyncRaiConnection == null)
            {
                // The ten-second timeout bounds each blocking sync request.
                SyncRaiConnection = new SyncRaiConnection(RecorderIP, username, password, new TimeSpan(0, 0, 10), RaiLoginType.Basic, false);
            }

            if (!SyncRaiConnected)
            {
                logger.Info("Attempting to make sync RAI connection...");
                try
                {
                    SyncRaiConnected = SyncRaiConnection.Connect();
                }
                catch (InvalidOperationException ex)
                {
                    logger.InfoFormat("Invalid operation exception while attempting to connect to sync RAI: {0}", ex.Message);
                }
                logger.InfoFormat((SyncRaiConnected ? "Successfully connected to RAI (sync conn)" : "Failed to connect to RAI (sync conn)"));
            }
        }

        /// <summary>
        /// Build a text database field for use in annotations.
        /// </summary>
        /// <param name="field">Field we need a text database field for.</param>
        /// <param name="value">Value we would like to store in teh field.</param>
        /// <returns>RaiTextDatabaseField with the given value.</returns>
        private RaiTextDatabaseField BuildRaiTextDatabaseField(RaiDatabaseField field, string value)
        {
            return new RaiTextDatabaseField(field, value);
        }

        /// <summary>
        /// Subscribe to RAI event handlers
        /// </summary>
        private void SubscribeToEventHandlers()
        {
            RaiConnection.LoginSuccess -= raiConnection_LoginSuccess;
            RaiConnection.LoginFailure -= raiConnection_LoginFailure;
            RaiConnection.ConnectionFailure -= raiConnection_ConnectionFailure;
            RaiConnection.Error -= raiConnection_Error;
            RaiConnection.GetRecorderIdResponse -= raiConnection_GetRecorderIdResponse;
            RaiConnection.LoginSuccess += new EventHandler<RaiLoginSuccessEventArgs>(raiConnection_LoginSuccess);
            RaiConnection.LoginFailure += new EventHandler<RaiLoginFailureEventArgs>(raiConnection_LoginFailure);
            RaiConnection.ConnectionFailure += new EventHandler<RaiConnectionFailureEventArgs>(raiConnection_ConnectionFailure);
            RaiConnection.Error += new EventHandler<RaiErrorEventArgs>(raiConnection_Error);
            RaiConnection.GetRecorderIdResponse += new EventHandler<RaiGetRecorderIdResponseArgs>(raiConnection_GetRecorderIdResponse);
        }

        /// <summary>
        /// Check to see if object has been disposed before calling methods.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                logger.Error("RecorderConnection disposed!");
                throw new ObjectDisposedException("RecorderConnection");
            }
        }

        /// <summary>
        /// Send the annotation via RAI connection.
        /// </summary>
        private void SendAnnotation(uint callID, Guid pNorrinixID, Guid segmentID)
        {
            try
            {
                RaiAnnotationResult result = SyncRaiConnection.TagJaltaRenCall(
                     callID,
                     pNorrinixID.ToString(),
                     segmentID.ToString());

                // A non-success result is only logged and is not retried; only exceptions queue
                // the tag for retry.
                if (result != RaiAnnotationResult.Ok)
                {
                    logger.ErrorFormat("JaltaRen Call Tag operation failed with the following reason: {0}", result.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Annotation failed: {0}", ex.GetType().Name);
                SyncRaiConnected = false;
                // Nulling the connection makes the next CheckSyncConnection create a fresh one.
                ReleaseSyncConnection();
                StoreFailedAnnotation(callID, pNorrinixID, segmentID);
            }
        }

        /// <summary>
        /// Dispose and drop the sync RAI connection.
        /// </summary>
        private void ReleaseSyncConnection()
        {
            if (SyncRaiConnection != null)
            {
                try
                {
                    SyncRaiConnection.Dispose();
                }
                catch (System.TimeoutException)
                {
                    logger.Warn("TimeoutException thrown while disposing sync RAI");
                }
                catch (System.InvalidOperationException)
                {
                    logger.Warn("InvalidOperationException thrown while disposing sync RAI");
                }
            }
            SyncRaiConnection = null;
        }

        /// <summary>
        /// Once we have an annotation that is failed for whatever reason we will store it so that we can try to re-send it later.
        /// </summary>
        private void StoreFailedAnnotation(uint callID, Guid pNorrinixID, Guid segmentID)
        {
            lock (failedAnnotations)
            {
                failedAnnotations.Push(new Annotation(callID, pNorrinixID, segmentID));
            }
        }

        /// <summary>
        /// Retry failed annotations while we have a good connection
        /// </summary>
        private void RetryFailedAnnotations()
        {
            Annotation annotation;
            // Count is read outside the lock and checked again under the lock before the pop.
            while (failedAnnotations.Count > 0 && SyncRaiConnected)
            {
                lock (failedAnnotations)
                {
                    if (failedAnnotations.Count == 0)
                        break;
                    annotation = failedAnnotations.Pop();
                }
                logger.InfoFormat("Trying to re-send previously failed annotation for CallID: {0}", annotation.CallID);
                SendAnnotation(annotation.CallID, annotation.JaltaRenID, annotation.JaltaRenSegmentID);
            }
        }

        /// <summary>
        /// Error handler for RAI error events.
        /// </summary>
        /// <param name="sender">RAI object which invoked this method</param>
        /// <param name="e">RAI event arguments</param>
        private void raiConnection_Error(object sender, RaiErrorEventArgs e)
        {
            logger.Error("Bad response received from RAI");
        }

        /// <summary>
        /// RAI error handler for connection errors.
        /// </summary>
        /// <param name="sender">RAI object which invoked this method</param>
        /// <param name="e">RAI event arguments</param>
        private void raiConnection_ConnectionFailure(object sender, RaiConnectionFailureEventArgs e)
        {
            asyncRaiConnected = false;
            logger.Error("RAI connection failure");
        }

        /// <summary>
        /// RAI error handler for login faliures.
        /// </summary>
        /// <param name="sender">RAI object which invoked this method</param>
        /// <param name="e">RAI event arguments</param>
        private void raiConnection_LoginFailure(object sender, RaiLoginFailureEventArgs e)
        {
            asyncRaiConnected = false;
            logger.Error("Login failure on RAI connection");
        }

        /// <summary>
        /// RAI success handler
        /// </summary>
        /// <param name="sender">RAI object which invoked this method</param>
        /// <param name="e">RAI event arguments</param>
        private void raiConnection_LoginSuccess(object sender, RaiLoginSuccessEventArgs e)
        {
            // Tracked calls are cleared on every login, since start/stop events missed while
            // disconnected would leave stale entries.
            callManager.Reset();
            // Recording event handlers are attached on each login success; earlier copies are
            // removed first so repeated logins do not attach them again.
            RaiConnection.SubscribedEvents.CallStartRecording -= raiConnection_CallStartRecording;
            RaiConnection.SubscribedEvents.CallStopRecording -= raiConnection_CallStopRecording;
            RaiConnection.SubscribedEvents.CallStartRecording += new EventHandler<RaiCallStartRecordingEventArgs>(raiConnection_CallStartRecording);
            RaiConnection.SubscribedEvents.CallStopRecording += new EventHandler<RaiCallStopRecordingEventArgs>(raiConnection_CallStopRecording);
            asyncRaiConnected = true;
            RaiConnection.GetRecorderId();
            logger.Info("Connected to RAI Successfully!");
        }

        /// <summary>
        /// RAI call back handler, for getting the ID of the recorder.
        /// </summary>
        /// <param name="sender">Object that invoked this method</param>
        /// <param name="e">RAI args for this method.</param>
        private void raiConnection_GetRecorderIdResponse(object sender, RaiGetRecorderIdResponseArgs e)
        {
            logger.InfoFormat("Recorder ID is: {0}", e.RecorderId);
            recorderID = e.RecorderId;
            // Connected becomes true only once the recorder ID is known, so replay digests use the
            // real ID.
            Connected = true;
        }

        /// <summary>
        /// When a call stops record indicate to call manager that the call has ended.
        /// </summary>
        private void raiConnection_CallStopRecording(object sender, RaiCallStopRecordingEventArgs e)
        {
            // Throws CallNotFoundException when the call is not tracked, for example a stop for a
            // recording started before the last Reset.
            callManager.RemoveCall(e.CallId);
        }

        /// <summary>
        /// When a call starts record indicate to call manager that the call has begun.
        /// </summary>
        private void raiConnection_CallStartRecording(object sender, RaiCallStartRecordingEventArgs e)
        {
            callManager.AddCall(e.StartTime, e.CallId, e.ItemText);
        }

        /// <summary>
        /// Raise the PropertyChanged event.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed on another thread between the check and the
            // call cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Dispose of objects.
        /// </summary>
        public void Dispose()
        {
            logger.Info("Disposing RecorderConnection object...");
            try
            {
                if (RaiConnection != null)
                    RaiConnection.Dispose();
            }
            catch (System.InvalidOperationException)
            {
                logger.Warn("InvalidOperationException thrown while disposing RAI");
            }
            try
            {
                if (SyncRaiConnection != null)
                    SyncRaiConnection.Dispose();
            }
            catch (System.InvalidOperationException)
            {
                logger.Warn("InvalidOperationException thrown while disposing RAI");
            }
            // Set even if disposal threw, so every later public call throws
            // ObjectDisposedException.
            disposed = true;
        }
    }
}
