using System;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using jaltaRen.CallRecording.MIR.Properties;
using jaltaRen.Framework.Common.Logging;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace jaltaRen.CallRecording.MIR
{
    /// <summary>
    /// Connection Information wrapper for ASC REST API calls
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// This is the default logging token. It should be updated in classes that need their own log token.
        /// It is used extensively.
        /// </summary>
        readonly Token LoggingToken = new Token("jaltaRen.CallRecording.MIR");
        /// <summary>
        /// Held as an empty string and never read by the shown members; the PBX identifier sent to
        /// the server comes from the PbxName key instead.
        /// </summary>
        private string mPbxID = string.Empty;
        /// <summary>
        /// a boolean value for whether supports recording or not
        /// </summary>
        private bool mSupportsRecording = true;
        /// <summary>
        /// Default upper bound for PostCommand calls; PostCommand copies it onto the shared client
        /// before each post.
        /// </summary>
        private System.TimeSpan mHttpTimeOut = System.TimeSpan.FromSeconds(100);
        /// <summary>
        /// A single client is shared by every PostCommand call on this instance; TestConnectionAPI
        /// builds its own short-lived client instead.
        /// </summary>
        private HttpClient mHttpClient = new HttpClient();
        /// <summary>
        /// These key names identify the rows in the connection table; GetKeyValue looks values up
        /// by them, so renaming one breaks tables that were saved earlier.
        /// </summary>
        private const string mRecorderServerKey = "RecorderServer";
        private const string mUserNameKey       = "UserName";
        private const string mPasswordKey       = "Password";
        private const string mPbxNameKey        = "PbxName";
        private const string mRecorderApiUrlKey = "TracerWebServicesUrl";
        
        /// <summary>
        /// Determines if this version of the ASC connection information supports recording. 
        /// </summary>
        public bool SupportsRecording
        {
            get { return mSupportsRecording; }
        }
        
        /// <summary>
        /// Builds the template once per process; CreateTemplate hands out copies, so callers can
        /// never change the shared table.
        /// </summary>
        static ConnectionInfo()
        {
            mTemplateTable = ConnectionUtil.CreateTemplate("MIR Call Recording Connection Data");            
            mTemplateTable.Rows.Add(Properties.Resources.RecorderServer, mRecorderServerKey, "127.0.0.1");            
            mTemplateTable.Rows.Add(Properties.Resources.UserName, mUserNameKey, "user");            
            mTemplateTable.Rows.Add(Properties.Resources.Password, mPasswordKey, "password");
            // The PBX row's default value is the key name itself, so an unedited template sends
            // that literal text as the PBX identifier.
            mTemplateTable.Rows.Add(Properties.Resources.PBXID, mPbxNameKey, mPbxNameKey);
            mTemplateTable.Rows.Add(Properties.Resources.TracerWebServicesUrl, mRecorderApiUrlKey, string.Format("http://127.0.0.1{0}", mRootApi));
        }

        /// <summary>
        /// This value is used for the HttpClient call to the ASC's API.
        /// It is the upper limit on the amount of time the Http call to ASC's Api can
        /// be outstanding before it times out.
        /// </summary>
        public System.TimeSpan HttpClientPostCommandTimeOut
        {
            get
            {
                return mHttpTimeOut;
            }
            set
            {
                mHttpTimeOut = value;
            }
        }

        /// <summary>
        /// The address of the recorder server.
        /// </summary>
        public string RecorderServer
        {
            get { return GetKeyValue(mRecorderServerKey); }
        }

        /// <summary>
        /// The user name for the recorder server.
        /// </summary>
        public string UserName
        {
            get { return GetKeyValue(mUserNameKey); }
        }

        /// <summary>
        /// The password for the recorder server.
        /// </summary>
        public string Password
        {
            get { return GetKeyValue(mPasswordKey); }
        }

        /// <summary>
        /// The PBX identifier.
        /// </summary>
        public string PbxName
        {
            get { return GetKeyValue(mPbxNameKey); }
        }

        /// <summary>
        /// The base url of the recorder's web services.
        /// </summary>
        public string TracerWebServicesUrl
        {
            get
            {
                // A stored URL that contains the literal text "RecorderServer" is cleared here and
                // rebuilt from the server address below; any other non-empty URL is kept.
                string url = GetKeyValue(mRecorderApiUrlKey);
                if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(mRecorderServerKey) && url.Contains(mRecorderServerKey))
                {
                    url = string.Empty;
                }
                if (string.IsNullOrEmpty(url))
                {
                    // Rebuilding from the server address: an empty server falls back to the key
                    // name, but the StartsWith checks still run on the raw server value.
                    string server = GetKeyValue(mRecorderServerKey);
                    url = string.IsNullOrEmpty(server) ? mRecorderServerKey : server;
                    if (!server.StartsWith("http://") && !server.StartsWith("https://"))
                    {
                        url = string.Format("http://{0}{1}", server, mRootApi);
                    }
                    if (!url.Contains(mRootApi))
                    {
                        url = string.Format("{0}{1}", server, mRootApi);
                    }
                }
                return url;
            }
        }

        /// <summary>
        /// The url of the recorder's test API.
        /// </summary>
        public string TestRecorderApi
        {
            get
            {
                string baseUrl = RecorderServer;
                if (!RecorderServer.StartsWith("http://") && !RecorderServer.StartsWith("https://"))
                {
                    baseUrl = string.Format("http://{0}", RecorderServer);
                }
                if (!baseUrl.Contains(mRootApi))
                {
                    baseUrl = string.Format("{0}{1}", baseUrl, mRootApi);
                }
                return string.Format("{0}{1}", baseUrl, mTestApi);
            }
        }

        /// <summary>
        /// The url of the recorder's recording control API.
        /// </summary>
        public string RecordingControlApi
        {
            get
            {
                // A base URL that already ends in the control path is returned unchanged, so the
                // path is never doubled.
                if (TracerWebServicesUrl.Contains(mRecordingControl))
                {
                    return TracerWebServicesUrl;
                }
                return string.Format("{0}{1}", TracerWebServicesUrl, mRecordingControl);
            }
        }

        #region Static Factory Methods
        /// <summary>
        /// Create a new, empty connection info with all necessary connection fields defined.
        /// </summary>
        public static DataTable CreateTemplate()
        {
            // Returns a copy, so callers can fill it in without changing the static template.
            return mTemplateTable.Copy();
        }

        /// <summary>
        /// Create the connection info, optionally from an existing table of data.
        /// </summary>
        public static ConnectionInfo CreateFrom(DataTable dataTable)
        {
            // Checks the table's shape against the template before any value is read; a table in
            // the wrong format is rejected here.
            ConnectionUtil.AssertCorrectFormat(dataTable, mTemplateTable);
            return new ConnectionInfo(dataTable);
        }

        /// <summary>
        /// Create from the four distinct items we need.
        /// </summary>
        public static ConnectionInfo CreateFrom(String server, String user, String password, String pbxname)
        {
            DataTable connectionTable = ConnectionUtil.CreateTemplate("MIR Call Recording Connection Data");
            connectionTable.Rows.Add(Properties.Resources.RecorderServer, mRecorderServerKey, server);
            connectionTable.Rows.Add(Properties.Resources.UserName, mUserNameKey, user);
            connectionTable.Rows.Add(Properties.Resources.Password, mPasswordKey, password);
            connectionTable.Rows.Add(Properties.Resources.PBXID, mPbxNameKey, pbxname);
            // The web services URL is always built with http, even when the server value already
            // carries a scheme.
            connectionTable.Rows.Add(Properties.Resources.TracerWebServicesUrl, mRecorderApiUrlKey, string.Format("http://{0}{1}", server, mRootApi));

            return new ConnectionInfo(connectionTable);
        }
        #endregion

        #region Private Fields and Methods
        private readonly DataTable mDataTable;
        private ConnectionInfo(DataTable dataTable)
        {
            // Keeps a private copy, so later edits to the caller's table do not change this
            // instance.
            mDataTable = dataTable.Copy();
        }

        private string GetKeyValue(string keyName)
        {
            return ConnectionUtil.GetValueFor(mDataTable, keyName);
        }
        
        /// <summary>
        /// Returns true if a config is valid.
        /// </summary>
        public bool IsValid()
        {
            // Validity means the test endpoint answers with a success status; a network failure
            // makes this return false rather than throw.
            return TestConnectionAPI();
        }
        /// <summary>
        /// Format the record or stop recording control body and uri given device extension
        /// </summary>
        /// <param name="extension">Extension for the device we wish to query</param>
        /// <param name="apiEvent">Stop recording or start recording</param>
        public string FormatRecordingControlBody(string extension,string apiEvent)
        {
            // The credentials go in the JSON body of every control request, not in an HTTP header.
            RecordControlRequest recordingBody = new RecordControlRequest()
            {
                user = UserName,
                password = Password,
                deviceExtension = extension,
                recordingEvent = apiEvent,
                pbxID = PbxName
            };
            if (Framework.Common.Logging.Logger.ShouldLog(Framework.Common.Logging.Level.debug))
            {
                Framework.Common.Logging.Logger.Log(Level.debug, LoggingToken, "FormatRecordingControlBody Getting MIR Recording state for device [{0}] from [{1}]", extension, RecorderServer);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(recordingBody);
        }
        /// <summary>
        /// Test the RecorderServer for the Test API.
        /// </summary>
        public bool TestConnectionAPI()
        {
            bool success = false;
            try
            {
                // Uses its own client with a fixed 20 second timeout, independent of
                // HttpClientPostCommandTimeOut.
                using (var client = new HttpClient(new HttpClientHandler()))
                {
                    // Create the authorization.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes($"{UserName}:{Password}")));

                    // Accept required headers.
                    string mediaType = "application/json";
                    // Adds an Accept header for JSON. PostCommand, however, reads every reply as
                    // XML.
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(mediaType));

                    // Call the test API.
                    client.Timeout = System.TimeSpan.FromMilliseconds(20000);
                    client.BaseAddress = new Uri(TestRecorderApi);
                    //This is a syncronous call so the return is what we see in the caller.
                    success = client.GetAsync(TestRecorderApi).Result.EnsureSuccessStatusCode().IsSuccessStatusCode;
                }

            }
            catch (Exception e)
            {
                // Every failure is logged and the method returns false: a non-success status, a
                // timeout or a malformed URL.
                Logger.Log(Level.error, LoggingToken, "TestConnectionAPI Call to [{0}] has thrown an exception. Exception : [{1}]", TestRecorderApi, e.ToString());
            }
            return success;
        }
        /// <summary>
        /// Issue a command to a recording control server via HttpClient
        /// </summary>
        public RecordControlResponse PostCommand(string uri, string body)
        {
            // Starts with WasSuccessful false and no device state; the steps below fill these in.
            RecordControlResponse httpResponse = new RecordControlResponse();

            try
            {
                var content = new StringContent(body, Encoding.UTF8, "application/json");
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // The timeout is applied only when it differs from the current value. HttpClient
                // throws if Timeout changes after the client has sent its first request, so a
                // new shared client is created with the changed value.
                if (mHttpClient.Timeout != mHttpTimeOut)
                {
                    mHttpClient = new HttpClient() { Timeout = mHttpTimeOut };
                }
                
                // Blocks on the task. Failures arrive wrapped in an AggregateException, which is
                // why the handler below looks at InnerException.
                var task = mHttpClient.PostAsync(uri, content).Result;
                httpResponse.WasSuccessful = task.IsSuccessStatusCode;

                // If the response wasn't successful, We're dead. 
                if (task.IsSuccessStatusCode)
                {
                    // Read the data content asynchronously
                    var resultStr = task.Content.ReadAsStringAsync().Result;
                    // Logs the whole reply body at info level; the body may include call details.
                    Logger.Log(Level.info, LoggingToken, "API result: [{0}]", resultStr);

                    // Create a Live Call object from the response for conversion to a MIlCC state
                    var contentStream = task.Content.ReadAsStreamAsync();
                    // The body was already read as a string above. Reading it again as a stream
                    // works because the content is buffered.
                    if (contentStream.Result != null)
                    {
                        try
                        {
                            var ser = new XmlSerializer(typeof(LiveCall));
                            // The reply is XML even though the request body is JSON. A reply that
                            // does not match the PhoneApp root is caught below, and
                            // CurrentDeviceState stays null.
                            httpResponse.CurrentDeviceState = ser.Deserialize(contentStream.Result) as LiveCall;

                            // Only logs a warning; no recovery step follows from here.
                            if (CheckForMissingAudioChannel(httpResponse.CurrentDeviceState))
                            {
                                Logger.Log(Level.warning, LoggingToken, "CheckForMissingAudioChannel Potential missed audio channel. If media server is A5000, per ASC there may be a missing audio channel API response = [{0}]", resultStr);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.info, LoggingToken, "PostCommand - HttpClient call was successful but the LiveCall can not be deserialized. {0}", e.ToString());
                            // A successful status with an unreadable body leaves WasSuccessful
                            // true, so callers must also check CurrentDeviceState.
                            httpResponse.ErrorMessage = string.Format("HttpClient can not deserialize the return.");
                        }
                    }
                    else
                    {
                        httpResponse.ErrorMessage = string.Format("HttpClient call failed to return a live call.");
                    }
                }
                else // The result was not successful.
                {                    
                    // With a non-success status, CurrentDeviceState stays null.
                    httpResponse.ErrorMessage = task.ReasonPhrase;
                    if (Logger.ShouldLog(Level.debug))
                    {
                        Logger.Log(Level.debug, LoggingToken, "PostCommand - Response.WasSuccessful == false Reason phrase [{0}] Reason message [{1}]", task.ReasonPhrase, task.RequestMessage);
                    }
                }
            }
            catch (Exception e)
            {
                // A timeout shows up as a TaskCanceledException inside the AggregateException.
                if ((e.InnerException != null) && (e.InnerException is System.Threading.Tasks.TaskCanceledException))
                {
                    Logger.Log(Level.error, LoggingToken, "PostCommand - The HttpClient call to the MIR Api timed out. Current timeout value = [{0}]",mHttpTimeOut);
                }
                else
                {
                    Logger.Log(Level.error, LoggingToken, "PostCommand - Error encounterd executing [{0}]. Exception [{1}]", TracerWebServicesUrl, e);
                }
                // Rethrows after logging. Callers get the exception, not a response object.
                throw e;
            }
            
            return httpResponse;
        }
        /// <summary>
        /// Get the current state of the recorder.
        /// </summary>
        public RecordControlResponse GetLiveCall(string uri, string body)
        {
            // Another name for PostCommand; the body's recordingEvent decides what the server
            // does.
            return PostCommand(uri, body);
        }
        
        /// <summary>
        /// When the ASC server cannot allocate an audio channel from the Media Server, then it will return 
        /// all call data in-tact but the "hasRecording" flag will be set to FALSE and limit the permitted subsequent 
        /// events to only "GETSTATE" and "STOP" EVEN when the CallId is NOT IN "INITIALIZED" ("ONHOLD") STATE 
        /// … So, if the CallerId is in the "RECORDING" state (or "ONHOLD" state) and AND we can find no 
        /// audio channels listed, then (and only in this unusual circumstance) we should issue a "STOP", 
        /// wait for the call to go back to NO AUDIO CHANNELS yet remain "RECORDING", and issue “START”. 
        /// This should render 2 new audio channels, one for the Agent and the other for the Customer 
        /// rendering capture state just as expected. 
        /// Assume this affects all ASC 7.5 and Newer enterprises regardless of the media server. 
        /// </summary>
        private bool CheckForMissingAudioChannel(LiveCall currentCall)
        {
            // Returns true when there is a call but no recording and START is not permitted. A
            // reply without permittedSubsequentEvent elements leaves that list null, and this line
            // would then throw.
            if (currentCall.hasCall && (!currentCall.hasRecording && !currentCall.permittedSubsequentEvent.Contains("START")))
            {
                return true;
            }
            return false;
        }


        //Root Url /ASCWebService/rest/
        private const string mRootApi = "/ASCWebService/rest/";
        private const string mTestApi = "test";
        private const string mRecordingControl = "recordingControl";

        private static readonly DataTable mTemplateTable;

        #endregion
    }
}
