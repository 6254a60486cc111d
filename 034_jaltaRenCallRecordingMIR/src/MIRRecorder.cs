using System;
using System.ComponentModel;
using System.Data;
using jaltaRen.CallRecording.MIR.Properties;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;
using jaltaRen.Framework.Common.Logging;
using System.Xml.Serialization;

namespace jaltaRen.CallRecording.MIR
{
    /// <summary>
    /// Media In Real Time recording integration
    /// </summary>
    [DisplayName("MIR Recording")]
    public class MIRRecorder : IManualControlRecorder
    {
        #region IManualControlRecorder Members
        /// <summary>
        /// This is the default logging token. It should be updated in classes that need their own log token.
        /// It is used extensively.
        /// </summary>
        readonly Token LoggingToken = new Token("jaltaRen.CallRecording.MIR");
        /// <summary>
        /// Recording control commands
        /// </summary>
        private const string CMD_GETSTATE = "GETSTATE";
        /// <summary>
        /// Sent as recordingEvent in the request body, and compared against the server's
        /// permittedSubsequentEvent list.
        /// </summary>
        private const string CMD_START = "START";
        private const string CMD_STOP = "STOP";
        private const string CMD_MUTE = "MUTE";
        private const string CMD_UNMUTE = "UNMUTE";

        /// <summary>
        ///MIR Api Strings
        /// </summary>
        public const string STATE_ERROR = "ERROR";
        /// <summary>
        /// These must match the server's currentState text exactly.
        /// </summary>
        public const string STATE_HINT = "HINT";
        public const string STATE_IDLE = "IDLE";
        public const string STATE_INITIALIZED = "INITIALIZED";
        public const string STATE_RECORDING = "RECORDING";
        public const string STATE_WAITING = "WAITING";
        public const string STATE_UNKNOWN = "UNKNOWN";
        public const string STATE_NOCALL = "NO_CALL";

        /// <summary>
        /// Adding "ONHOLD" case - fixing an edge case of an agent rapidly toggling between stop and start
        /// when a call is on hold
        /// </summary>
        public const string STATE_HoldOrConsult = "ONHOLD";

        /// <summary>
        /// MIR Api error codes
        /// </summary>
        private const string ErrorCode_NoCall = "PA0002";
        /// <summary>
        /// Error codes the server sends in errorCode; GetState maps them to its own states.
        /// </summary>
        private const string ErrorCode_NoStartAllowed = "PA0053";
        private const string ErrorCode_UnsureRetry = "PA0001";

        /// <summary>
        /// Time out value used in calls
        /// </summary>
        private int mHttpTimeOut = 100;

        /// <summary>
        /// For backwards compatibility with plugins.
        /// </summary>
        public MIRRecorder()
        {
            
        }

        /// <summary>
        /// Use this for generic CallReporting and CjsIntegration
        /// </summary>
        public MIRRecorder(DataTable connectionTable)
        {
            // Rejects a table whose shape does not match the template.
            CnxInfo = ConnectionInfo.CreateFrom(connectionTable);
        }

        /// <summary>
        /// The timeout is given in seconds and applies to later PostCommand calls.
        /// </summary>
        public MIRRecorder(DataTable connectionTable, int httpTimeOut)
        {
            CnxInfo = ConnectionInfo.CreateFrom(connectionTable);
            // PerformCommand reapplies this same value.
            mHttpTimeOut = httpTimeOut;
            CnxInfo.HttpClientPostCommandTimeOut = System.TimeSpan.FromSeconds(httpTimeOut);
        }

        #region ASC Get Record State, Start and Stop Record
        /// <summary>
        /// Get ASC connection info (server, login, pass, port etc).  Needed for REST API calls
        /// </summary>
        public ConnectionInfo CnxInfo { get; set; }

        /// <summary>
        /// Connect to ASC are we connected?
        /// </summary>
        public bool IsConnected { get { return true; } }

        /// <summary>
        /// Connect to the Recording Server.
        /// </summary>
        public void Connect(ConnectRequest connectRequest)
        {
            if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
            {
                Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "Connect Calling the ASC/MIR server's test method");
            }
            // Connect to the database if we can.
            if (!CnxInfo.IsValid())
            {
                // Thrown whenever the test call fails, whatever the reason.
                throw new BadConnectionDataException(String.Format("jaltaRen.CallRecording.MIRRecorder Failed to connect to the server"),null,
                    Properties.Resources.InvalidConnectionInformation);
            }
        }
        /// <summary>
        /// Returns the password as it is.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string DecryptPassword(string input)
        {             
            // Returns its input unchanged.
            return input;
        }
        /// <summary>
        /// Get ASC Call state.  Use rest API to ask for status on a call living at phone # <Extension>
        /// </summary>
        public LiveCall GetState(string Extension)
        {
            if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
            {
                Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "GetState Request current state for device [{0}]", Extension);
            }
            string body = CnxInfo.FormatRecordingControlBody(Extension, CMD_GETSTATE);
            // Throws on timeout or transport failure. Returns null when the status was not
            // successful or the reply could not be parsed.
            LiveCall result = CnxInfo.GetLiveCall(CnxInfo.RecordingControlApi, body).CurrentDeviceState;

            if (result != null)
            {
                //Take the DraleLio state from the  MIR state and error codes.
                result.DraleLioState = result.currentState;
                if (result.errorCode == ErrorCode_NoCall)
                {
                    result.DraleLioState = STATE_NOCALL;
                }
                else if (result.errorCode == ErrorCode_NoStartAllowed)
                {
                    // A no-start-allowed error is treated as on hold or consult.
                    result.DraleLioState = STATE_HoldOrConsult;
                }
                else if (result.errorCode == ErrorCode_UnsureRetry)
                {
                    // The unsure-retry code is treated the same as no call.
                    result.DraleLioState = STATE_NOCALL;
                }

                if (!string.IsNullOrEmpty(result.errorCode))
                {
                    if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
                    {
                        Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "GetState Getting MIR state for device [{0}] response State [{1}] miccstate  [{2}] errorCode [{3}]", Extension, result.currentState, result.DraleLioState, result.errorCode);
                    }
                }
            }
            else if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
            {
                Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "GetState Getting MIR state for device [{0}] state undetermined", Extension);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Get the connection info parameters for the ASC telephone system.
        /// </summary>
        public DataTable DefaultConnectionData()
        {
            return ConnectionInfo.CreateTemplate();
        }

        /// <summary>
        /// No need to write this.  There is no disconnect and I believe garbage collection will get the http client.
        /// </summary>
        public void Disconnect()
        {
        }

        /// <summary>
        /// We have nothing to dispose or release.  We need this in teh IManualRecorder.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Get pre recording URL.
        /// NOT YET REQUIRED.
        /// </summary>
        public GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest aRequest)
        {
            return new GetPreRecordingUrlResponse();
        }

        /// <summary>
        /// Get records.
        /// NOT YET REQUIRED.
        /// </summary>
        public GetRecordsResponse GetRecords(GetRecordsRequest aRequest)
        {
            return new GetRecordsResponse();
        }

        /// <summary>
        /// performs the following commands "GETSTATE", "START", "STOP", "MUTE", "UNMUTE"
        /// </summary>
        /// <param name="currentCall"></param>
        /// <param name="command"></param>
        public LiveCall PerformCommand(LiveCall currentCall, string command)
        {
            // Needs CnxInfo to be set; the parameterless constructor leaves it null.
            string uri = CnxInfo.RecordingControlApi;
            string body = CnxInfo.FormatRecordingControlBody(currentCall.deviceExtension, command);
            // Applies this class's timeout: 100 seconds unless one was set through the
            // constructor.
            CnxInfo.HttpClientPostCommandTimeOut = System.TimeSpan.FromSeconds(mHttpTimeOut);
            return CnxInfo.PostCommand(uri, body).CurrentDeviceState;
        }

        /// <summary>
        /// Start recording depricated.
        /// </summary>
        public void StartRecording(StartRecordingRequest aRequest)
        {
            Start(aRequest);
        }

        /// <summary>
        /// Start recording. If start recording is called while the device is processing the previous start
        /// we will most like receive an empty response. Do nothing fnd return with the current
        /// state of the device.
        /// </summary>
        public StartRecordingResponse Start(StartRecordingRequest aRequest)
        {
            StartRecordingResponse response = new StartRecordingResponse()
            {
                Device = aRequest.Extension,                
            };

            LiveCall results = null;
            // GetState can return null; the request then ends with an error message.
            LiveCall currentState = GetState(aRequest.Extension);
            if (currentState == null)
            {
                response.ErrorMessage = String.Format("MIRRecorder.Start Could not read the current state for device [{0}]", aRequest.Extension);
                return response;
            }
            
            response.WasRecording = currentState.currentState == STATE_RECORDING;
                
            // Already recording: no START is sent, and the raw server state is reported.
            if (currentState.currentState == STATE_RECORDING)
            {
                //Already recording dont recall start.
                response.OriginalState = currentState.currentState;
            }
            else if (currentState.currentState != STATE_INITIALIZED)
            {
                response.OriginalState = currentState.DraleLioState;
            }
            // If the start recording call is not permited. Log it and return.
            // ASC documentation suggests that recording should not be attempted unless START or STOP are supported
            else if (!currentState.permittedSubsequentEvent.Contains(CMD_START))
            {
                // START not permitted: no request is sent, and the error text lists the events
                // that are allowed.
                response.ErrorMessage =  String.Format("MIRRecorder.StartRecordin Can not issue Start Record. It is not a support command. Supported commands [{0}]", string.Join(", ", currentState.permittedSubsequentEvent.ToArray()));                
            }
            else // START is a supported command so issue it. 
            {
                //Issue the start.
                if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
                {
                    Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "StartRecording Current Recording state of [{0}] is [{1}]. Issues start recording command.", currentState.deviceExtension, currentState.currentState);
                }
                // Start recording
                string body = CnxInfo.FormatRecordingControlBody(currentState.deviceExtension, CMD_START);
                // The reply's state, when there is one, replaces the earlier state in the results
                // below.
                RecordControlResponse response2 = CnxInfo.GetLiveCall(CnxInfo.RecordingControlApi, body);
                results = response2.CurrentDeviceState;
                if (!response2.WasSuccessful)
                {
                    response.ErrorMessage = string.Format("The HttpClient call did not return Success. Start Record for device [{0}] state [{1}] doesn't support starting to record", currentState.deviceExtension, currentState.currentState);
                }
                if (response2.CurrentDeviceState != null)
                {
                    Framework.Common.Logging.Logger.Log(Level.info, LoggingToken, "StartRecording Start Recording issued. Current state [{0}] Supported next events [{1}]", response2.CurrentDeviceState.currentState, string.Join(", ", response2.CurrentDeviceState.permittedSubsequentEvent.ToArray()));
                }
            }
           
            // Falls back to the state read before the command whenever no new state came back.
            response.CurrentState = (results == null) ? currentState.DraleLioState : (results.DraleLioState ?? results.currentState);
            response.IsRecording = (results == null) ? (currentState.currentState == STATE_RECORDING) : (results.currentState == STATE_RECORDING);
            response.SupportActions = (results == null) ? currentState.permittedSubsequentEvent : results.permittedSubsequentEvent;

            return response;
        }

        /// <summary>
        /// Stop recording VERSION 2
        /// </summary>
        public StopRecordingResponse Stop(StopRecordingRequest aRequest)
        {
            StopRecordingResponse response = new StopRecordingResponse();
            response.Device = aRequest.Extension;

            // A null state ends the request here.
            LiveCall currentState = GetState(aRequest.Extension);
            if (currentState == null)
            {
                Framework.Common.Logging.Logger.Log(Level.warning, LoggingToken, "StopRecord Could not read the current state for device [{0}]", aRequest.Extension);
                return response;
            }

            if (currentState.currentState == STATE_RECORDING)
            {
                // on a recording
                response.WasRecording = true;
                response.WasStopSupported = currentState.permittedSubsequentEvent.Contains(CMD_STOP);
            }
            else
            {
                // not on a recording
                response.WasRecording = false;
                response.WasStopSupported = false;
            }
            
            // On a recording and STOP is a supported event and we will make call to the server
            if (currentState.currentState == STATE_RECORDING && currentState.permittedSubsequentEvent.Contains(CMD_STOP))
            {
                // Issue the stop.
                if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
                {
                    Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "StopRecording Current Recording state of [{0}] is [{1}]. Issues stop recording command.", currentState.deviceExtension, currentState.currentState);
                }
                string body = CnxInfo.FormatRecordingControlBody(currentState.deviceExtension, CMD_STOP);
                RecordControlResponse response2 = CnxInfo.GetLiveCall(CnxInfo.RecordingControlApi, body);

                response.WasRecording = true;
                // Reported as stopped only when the post succeeded and the device no longer
                // reports recording.
                response.IsRecording = (response2.CurrentDeviceState != null && response2.CurrentDeviceState.currentState == STATE_RECORDING);
                response.RecordingStopped = response2.WasSuccessful && !response.IsRecording;
                
                if (response2.CurrentDeviceState != null && Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
                {
                    Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "StopRecord Stop Recording issued. Current state [{0}] Supported next events [{1}]", response2.CurrentDeviceState.currentState, string.Join(", ", response2.CurrentDeviceState.permittedSubsequentEvent.ToArray()));
                }
                
            }
            //we are not on a recording and STOP is not supported for this state, log it and do nothing. No call to the server.
            else if (!currentState.permittedSubsequentEvent.Contains(CMD_STOP))
            {
                if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.info))
                {
                    Framework.Common.Logging.Logger.Log(Level.info, LoggingToken, "StopRecord Can not issue Stop Record. It is not a support command. Supported Commands [{0}] ",string.Join(", ",currentState.permittedSubsequentEvent.ToArray()));
                }
            }
            return response;
        }

        /// <summary>
        /// Stop recording Version 1 for backwards compatibility.
        /// </summary>
        public void StopRecording(StopRecordingRequest aRequest)
        {
            // Version 1 gives the caller no result; the outcome only reaches the log.
            LiveCall liveCall = GetState(aRequest.Extension);
            if (liveCall == null)
            {
                Framework.Common.Logging.Logger.Log(Level.warning, LoggingToken, "StopRecording Could not read the current state for device [{0}]", aRequest.Extension);
                return;
            }

            if (liveCall.currentState == STATE_RECORDING && liveCall.permittedSubsequentEvent.Contains(CMD_STOP))
            {
                // Issue the stop.
                if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
                {
                    Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "StopRecording Current Recording state of [{0}] is [{1}]. Issues stop recording command.", liveCall.deviceExtension, liveCall.currentState);
                }
                string body = CnxInfo.FormatRecordingControlBody(liveCall.deviceExtension, CMD_STOP);
                RecordControlResponse restCallbResult = CnxInfo.GetLiveCall(CnxInfo.RecordingControlApi, body);
                if (restCallbResult.CurrentDeviceState != null)
                {
                    Framework.Common.Logging.Logger.Log(Level.info, LoggingToken, "StopRecord Stop Recording issued. Current state [{0}] Supported next events [{1}]", restCallbResult.CurrentDeviceState.currentState, string.Join(", ", restCallbResult.CurrentDeviceState.permittedSubsequentEvent.ToArray()));
                }
            }
            else
            {
                string logMessage = String.Empty;
                // An empty state usually means the server sent an error; its message is logged.
                if (String.IsNullOrEmpty(liveCall.currentState))
                {
                    logMessage = String.Format("StopRecording Ingoring request to stop recording for [{0}] : Reported Error [{1}] ",aRequest.Extension, liveCall.errorMessage);
                }
                else if (liveCall.currentState == STATE_ERROR)
                {
                    // The server reported an error state; its message is logged with the extension.
                    logMessage = String.Format("StopRecording Ingoring request to stop recording for [{0}] : Reported error message [{1}]", aRequest.Extension, liveCall.errorMessage);
                }
                else
                {
                    logMessage = String.Format("StopRecording Ingoring request to stop recording for [{0}] : Current State [{1}] Supported Events [{2}]", liveCall.deviceExtension, liveCall.currentState, string.Join(",", liveCall.permittedSubsequentEvent.ToArray()));
                }
                Framework.Common.Logging.Logger.Log(Level.warning, LoggingToken, logMessage);
            }
        }

        /// <summary>
        /// Tagging recording is not supported.
        /// </summary>
        public TagRecordingResponse TagRecording(TagRecordingRequest aRequest)
        {
            // Always throws; tagging cannot be used with this recorder.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Validate the configuration by creating the connection information from it.
        /// </summary>
        public void ValidateConfig(DataTable aConnectionInfo)
        {
           
            try
            {
                // Validation only checks the table's shape; nothing connects to the server here.
                // On success CnxInfo is replaced.
                CnxInfo = ConnectionInfo.CreateFrom(aConnectionInfo);
                return;
            }
            catch (Exception ex)
            {
                // Uses the previous CnxInfo, if any, for the URL in the message, since the new one
                // was not created.
                throw new Exception(String.Format("Failed to connect to the RestAPI [{0}] [{1}]", CnxInfo?.TestRecorderApi, ex.ToString()), ex);
            }
        }

        /// <summary>
        /// MIR connection data contains a password.
        /// </summary>
        /// <returns></returns>
        public bool ConnectionContainsPassword()
        {
            return true;
        }

        /// <summary>
        /// Check if we can conect.
        /// </summary>
        /// <returns></returns>
        private bool CanConnect()
        {
            return CnxInfo.IsValid();
        }
    }
    #endregion
}
