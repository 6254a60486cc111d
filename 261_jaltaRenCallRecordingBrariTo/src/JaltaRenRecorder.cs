/*
 * Exposes the BrariTo recorder through ICallRecorder. It validates connection data and passes it
 * to the recorder connection, tags recordings through the annotator, and answers replay-URL and
 * record queries. The public constructor configures log4net from an embedded resource and wires
 * one CallManager into both RecorderConnection and Annotator, so call events seen by the
 * connection drive the annotator's retries. Every public method except Dispose throws
 * ObjectDisposedException after disposal. While disconnected, the query and tag methods log an
 * error and return an empty response.
 */
using log4net;
using log4net.Config;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.BrariTo.Exceptions;
using jaltaRen.CallRecording.Responses;
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace jaltaRen.CallRecording.BrariTo
{
    [System.ComponentModel.DisplayName("BrariTo Recorder")]
    public class JaltaRenRecorder : ICallRecorder
    {
        #region ---- Public Constants ----

        /// <summary>
        /// Keys used in the Key column of the connection DataTable; ValidateRow matches rows
        /// against them.
        /// </summary>
        public const string IPAddresskey = "ip";
        public const string UsernameKey = "username";
        public const string PasswordKey = "password";

        #endregion

        #region ---- Private Fields ----

        /// <summary>
        /// Connection data must have exactly this many rows, one per key.
        /// </summary>
        private const int NumConfigRows = 3;
        /// <summary>
        /// Lengths at or above these limits are rejected, so the longest accepted password is 130
        /// characters and the longest username 256.
        /// </summary>
        private const uint NuSoapPasswordLimit = 131;
        private const uint NuSoapUsernameLimit = 257;
        private const string CaptionColumn = "Caption";
        private const string KeyColumn = "Key";
        private const string ValueColumn = "Value";
        private const string DefaultRecorderIP = "192.168.0.1";
        private const string DefaultRecorderUsername = "admin";
        private const string DefaultRecorderPassword = "recorder";

        private static ILog logger = LogManager.GetLogger(typeof(JaltaRenRecorder));
        IRecorderConnection recorderConnection;
        ICallManager callManager;
        IAnnotator annotator;
        bool disposed;

        #endregion

        #region ---- Public Methods ----

        public JaltaRenRecorder()
        {
            // Logging is configured first because the Annotator built below logs from its
            // background thread straight away.
            using (var log4netFile = Assembly.GetExecutingAssembly().GetManifestResourceStream("jaltaRen.CallRecording.BrariTo.Log4Net.config"))
            {
                XmlConfigurator.Configure(log4netFile);
            }
            // Order matters: the connection and the annotator both take this CallManager, and the
            // annotator also subscribes to the connection's PropertyChanged.
            callManager = new CallManager();
            recorderConnection = new RecorderConnection(callManager);
            annotator = new Annotator(recorderConnection, callManager);
        }

        /// <summary>
        /// Accepts ready-made collaborators and skips log4net configuration.
        /// </summary>
        internal JaltaRenRecorder(IRecorderConnection connection, ICallManager callManager,
            IAnnotator annotator)
        {
            this.recorderConnection = connection;
            this.callManager = callManager;
            this.annotator = annotator;
        }

        public bool IsConnected 
        {
            get 
            { 
                return recorderConnection.Connected;
            } 
        }

        public void Connect(ConnectRequest aConnectRequest)
        {
            ThrowIfDisposed();

            logger.Info("Connecting to recorder...");
            // Validation throws BadConnectionDataException before any connection attempt is made.
            ValidateConfig(aConnectRequest.ConnectionInfo);
            recorderConnection.Connect(aConnectRequest.ConnectionInfo);
        }

        public DataTable DefaultConnectionData()
        {
            ThrowIfDisposed();

            logger.Info("Requesting default connection data...");
            // Builds a three-row table in the Caption/Key/Value shape that ValidateConfig expects,
            // so the defaults pass validation.
            DataTable configData = new DataTable("recorderConfig");
            configData.Columns.Add(CaptionColumn);
            configData.Columns.Add(KeyColumn);
            configData.Columns.Add(ValueColumn);
            
            AddConfigRow(configData, "Recorder IP Address", IPAddresskey, DefaultRecorderIP); 
            AddConfigRow(configData, "Username", UsernameKey, DefaultRecorderUsername); 
            AddConfigRow(configData, "Password", PasswordKey, DefaultRecorderPassword);

            return configData;
        }

        public void Disconnect()
        {
            ThrowIfDisposed();

            logger.Info("Disconnecting from recorder...");
            recorderConnection.Disconnect();

            logger.Info("Invalidating annotation queue, we may have missed call events so this list is no longer valid");
            annotator.Reset();
        }

        public GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest aRequest)
        {
            ThrowIfDisposed();

            logger.InfoFormat("Getting pre-recording URL for current recording on extension: {0}...", 
                aRequest.Extension);
            GetPreRecordingUrlResponse aResponse = new GetPreRecordingUrlResponse();

            if (IsConnected)
            {
                try
                {
                    // GetCallInProgress picks the most recently added call whose recording item
                    // text starts its first digit run with the extension; that call's ID feeds the
                    // replay URL.
                    aResponse.Url = recorderConnection.BuildReplayURL(
                        callManager.GetCallInProgress(aRequest.Extension));
                }
                catch (CallNotFoundException)
                {
                    string message = "Cannot create pre-recording URL, no recording found in progress for extension: ";
                    logger.ErrorFormat("{0}{1}", message, aRequest.Extension);
                    // Not-found becomes CallNotInProgressException for the caller, whereas a
                    // disconnected recorder yields a response with no Url.
                    throw new CallNotInProgressException(message + aRequest.Extension);
                }
            }
            else
            {
                logger.Error("Attempt to get pre-recording URL while not connected!");
            }

            return aResponse;
        }

        public GetRecordsResponse GetRecords(GetRecordsRequest aRequest)
        {
            ThrowIfDisposed();

            logger.InfoFormat("Getting records for JaltaRen ID: {0}...",
                aRequest.CallId);
            GetRecordsResponse aResponse = new GetRecordsResponse();

            if (IsConnected)
            {
                aResponse.CallRecords = recorderConnection.GetRecords(aRequest.CallId);
            }
            else
            {
                logger.Error("Attempt to get call records while not connected!");
            }

            return aResponse;
        }

        public TagRecordingResponse TagRecording(TagRecordingRequest aRequest)
        {
            ThrowIfDisposed();

            logger.InfoFormat("Annotating current recording on extension: {0}...",
                aRequest.Extension);
            TagRecordingResponse aResponse = new TagRecordingResponse();

            if (IsConnected)
            {
                // A new segment GUID is made for each request and returned even when the annotator
                // only queues or drops the tag.
                var dranoFenSegmentID = Guid.NewGuid();
                annotator.TagCallOnExtension(aRequest.Extension, aRequest.CallId, dranoFenSegmentID);
                aResponse.SegmentId = dranoFenSegmentID;
            }
            else
            {
                logger.Error("Attempt to tag recording while not connected!");
            }

            return aResponse;
        }

        public void ValidateConfig(DataTable aConnectionInfo)
        {
            ThrowIfDisposed();

            logger.Info("Validating config data...");
            // Checks run in this order: row count, empty values, lengths; the first failing check
            // throws.
            CheckCorrectNumberOfRowsPresent(aConnectionInfo);
            CheckNoEmptyValuesPresent(aConnectionInfo);
            CheckUsernameAndPasswordLengths(aConnectionInfo);
        }

        public void Dispose()
        {
            logger.Info("Disposing...");

            this.recorderConnection.Dispose();
            this.callManager.Dispose();
            // The annotator must be disposed after the CallManager. The reverse order leaves
            // Annotator.Dispose waiting on a loop that nothing wakes unless a call is added.
            this.annotator.Dispose();
            this.disposed = true;
        }

        #endregion

        #region ---- Private methods ----

        /// <summary>
        /// Fills one Caption/Key/Value row and relies on the table already having those three
        /// columns.
        /// </summary>
        internal void AddConfigRow(DataTable configData, string caption, string key, string defaultVal)
        {
            DataRow row = configData.NewRow();
            row[CaptionColumn] = caption;
            row[KeyColumn] = key;
            row[ValueColumn] = defaultVal;
            configData.Rows.Add(row);
        }

        private void CheckNoEmptyValuesPresent(DataTable aConnectionInfo)
        {
            // Only a Value equal to the empty string fails; whitespace-only values pass this
            // check.
            if (aConnectionInfo.Rows.Cast<DataRow>().Any(row => (string)row[ValueColumn] == string.Empty))
            {
                throw new BadConnectionDataException("Invalid config data, no values can be empty"); 
            }
        }

        private void CheckCorrectNumberOfRowsPresent(DataTable aConnectionInfo)
        {
            if (aConnectionInfo.Rows.Count != NumConfigRows)
            {
                throw new BadConnectionDataException("Incorrect number of config parameters");
            }
        }

        private void CheckUsernameAndPasswordLengths(DataTable aConnectionInfo)
        {
            foreach (DataRow row in aConnectionInfo.Rows)
            {
                ValidateRow(row);
            }
        }

        /// <summary>
        /// Rows with keys other than the password and username keys are not checked here.
        /// </summary>
        private void ValidateRow(DataRow row)
        {
            string key = (string)row[KeyColumn];
            string value = (string)row[ValueColumn];

            // Example: a 131-character password fails because 131 >= 131, while a 130-character
            // one passes.
            if (key == PasswordKey && value.Length >= NuSoapPasswordLimit)
            {
                throw new BadConnectionDataException(string.Concat("Invalid password, cannot be longer than ", NuSoapPasswordLimit, " characters"));
            }
            if (key == UsernameKey && value.Length >= NuSoapUsernameLimit)
            {
                throw new BadConnectionDataException(string.Concat("Invalid username, cannot be longer than ", NuSoapUsernameLimit, " characters"));
            }
        }


        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                // Logs before throwing so that use after disposal shows up in the log.
                logger.Error("JaltaRenRecorder is disposed!");
                throw new ObjectDisposedException("JaltaRenRecorder");
            }
        }

        #endregion
    }
}
