/*
 * Implements the recorder against the Tracer web services REST API, sending JSON over
 * HttpWebRequest. Login posts credentials to api/sessions and keeps the returned session id.
 * Requests made while the id is set carry it in the TwsSessionId header, and IsConnected reports
 * its presence; Logout deletes it. A 60-second timer posts keep-alives while a session exists and
 * logs in again when one fails. The timer handler and Disconnect both hold _sessionLock. Call
 * operations first resolve the active call at an extension to a call id through api/livecalls,
 * then read or write that call's data fields, extra info or recording state.
 */
using System;
using System.Data;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Timers;
using System.Web;
using System.Collections.Generic;
using jaltaRen.CallRecording.Requests;
using jaltaRen.CallRecording.Responses;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CallRecording.Calvonia.TracerWebServices
{
    using jaltaRen.CallRecording.Calvonia.Properties;
	#region NIY: Real Baseline not to be mixed with mods
	internal class TracerWebServicesRecorder : IManualControlRecorder
	{
		#region "required Uris"
		/// <summary>
		/// Each entry has the form "template~METHOD", the same form IsAvailable builds from the
		/// api/info reply. The comparison there ignores case, so "liveCalls" matches "livecalls".
		/// </summary>
		private static readonly string[] mRequiredUris = new string[]
		{
			"api/sessions~POST",
			"api/sessions~DELETE",
			"api/liveCalls/{callId}/callDataFields/{id}~GET",
			"api/liveCalls/{callId}/extraCallInfo/{id}~PUT",
			"api/liveCalls~POST",
			"api/liveCalls/{callId}/recording~PUT"
		};
		#endregion

		private ConnectionInfo _cnxInfo;
		private string _sessionId;
		/// <summary>
		/// Started by a successful Login; stopped by Logout, Disconnect and a failed Login.
		/// </summary>
		private readonly System.Timers.Timer _keepAliveTimer;
		/// <summary>
		/// Held by Disconnect and the keep-alive handler so that a tick cannot ping or log in again
		/// while a session is being torn down.
		/// </summary>
		private readonly object _sessionLock = new object();

		#region ICallRecorder.<public methods>

		public TracerWebServicesRecorder()
		{
			// With no SynchronizingObject set, Elapsed is raised on a thread-pool thread, which is
			// why the handler locks.
			_keepAliveTimer = new System.Timers.Timer(60000);	// 60 second interval
			_keepAliveTimer.Elapsed += new ElapsedEventHandler(_keepAliveTimer_Elapsed);
		}

		/// <summary>
		/// Verifies that the Tracer WebServices are running at the specified URL, and collects information about capabilities
		/// </summary>
		public static bool IsAvailable(ConnectionInfo connectionInfo)
		{
			try
			{
				var info = GetWebResponseData<SystemInfo>(CreateWebRequest(connectionInfo.TracerWebServicesUrl, "api/info", "GET", null, null));
				if (info == null || info.SupportedRestUris == null) throw new Exception(Resources.ErrorFailedToDiscoverTracerWebServicesCapabilitties);
				var knownUris = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
				foreach(var uri in info.SupportedRestUris) knownUris.Add($"{uri.UriTemplate}~{uri.Method}");
				foreach (var requiredUri in mRequiredUris)
					if (!knownUris.Contains(requiredUri))
						throw new Exception(String.Format(Resources.ErrorTracerWebServicesCapabilityXNotSupported, requiredUri));
				return true;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Info, new Token(typeof(TracerWebServicesRecorder)), "Tracer web services are not available:  {0}`", e);
				return false;
			}
		}

		public void Dispose()
		{
			// Disconnecting first sends the logout and stops the timer before the timer is
			// disposed.
			Disconnect();
			_keepAliveTimer.Dispose();
		}

		public Boolean IsConnected
		{
			get { return !String.IsNullOrEmpty(_sessionId); }
		}

		public DataTable DefaultConnectionData()
		{
			throw new NotImplementedException();
		}

		public void ValidateConfig(DataTable aConnectionInfo)
		{
			ConnectionInfo.CreateFrom(aConnectionInfo); //can be used for validation
		}

		public void Connect(ConnectRequest connectRequest)
		{
			// Disconnect logs out any previous session. A Login failure then leaves the recorder
			// disconnected and propagates to the caller.
			Disconnect();
			_cnxInfo = ConnectionInfo.CreateFrom(connectRequest.ConnectionInfo);
			Login();
		}

		public void Disconnect()
		{
			// Logout errors are only logged. The session id is cleared and the timer stopped in
			// every case, and with no session Logout just stops the timer.
			lock (_sessionLock)
			{
			try { Logout(); }
			catch (Exception e)
			{
				Logger.Log(this, e);
			}
			_sessionId = null;
			_keepAliveTimer.Stop();
			}
		}

		public TagRecordingResponse TagRecording(TagRecordingRequest aRequest)
		{
			// Attaches the caller's CallId, then a fresh SegmentId, to the call found at the
			// extension. Unlike the other operations, every failure here is logged as a warning
			// and null is returned instead of an exception.
			try
			{
				Ping();
				var callId = LookupCall(aRequest.Extension);
				SetExtraCallInfo(callId, "CallId", aRequest.CallId.ToString());
				var segmentId = CalvoniaUtil.GenerateId();
				SetExtraCallInfo(callId, "SegmentId", segmentId.ToString());
				return new TagRecordingResponse(segmentId);
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.Warning, "Call recording error while Tag Recording {0}", e);
				return null;
			}
		}

		public GetRecordsResponse GetRecords(GetRecordsRequest aRequest)
		{
			Ping();
			// Makes no call lookup; the URL is built locally from the CallId and the connection
			// info.
			return new GetRecordsResponse(new CallRecordCollection(new[] { new CallRecord(aRequest.CallId, CalvoniaUtil.ConstructUrl("CallId", aRequest.CallId, _cnxInfo)) }));
		}

		public GetPreRecordingUrlResponse GetPreRecordingUrl(GetPreRecordingUrlRequest aRequest)
		{
			Ping();
			// The Ref_ID value is inserted by String.Format, so a null value becomes an empty
			// string in the URL.
			object refId = GetCallDataField(LookupCall(aRequest.Extension), "Ref_ID");
			return new GetPreRecordingUrlResponse(String.Format("http://{0}/WebReplay?.RowGUID={1}&.AutoPlay=1", _cnxInfo.RecorderServer, refId));
		}

		#endregion ICallRecorder.<public methods>

		#region IManualControlRecorder.<public methods>

		public void StartRecording(StartRecordingRequest aRequest)
		{
			Ping();
			RecordStartStop(LookupCall(aRequest.Extension), true);
		}

		public void StopRecording(StopRecordingRequest aRequest)
		{
			Ping();
			RecordStartStop(LookupCall(aRequest.Extension), false);
		}

		#endregion

		/// <summary>
		/// Sends a keepalive and if failed, attempts to log back in
		/// </summary>
		private void _keepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// If the keep-alive fails, the session is replaced by a new Login. If that also fails,
			// Login clears the session id and stops the timer, so ticks stop until Connect is
			// called again.
			lock (_sessionLock)
			{
			if (!IsConnected) return;
			// send a keepalive ping to the tracer web services.
			try { Ping(); }
			catch (Exception iE)
			{
				Logger.Log(this, iE);
				try { Login(); }
				catch (Exception iE2)
				{
					Logger.Log(this, iE2);
				}
			}
			}
		}

		#region REST communication

		private HttpWebRequest CreateWebRequest(string relativeUri, string method, object data)
		{
			// Combines the configured root URL with the current session id; Login called from the
			// timer therefore still sends the old id in the header.
			return CreateWebRequest(_cnxInfo.TracerWebServicesUrl, relativeUri, method, _sessionId, data);
		}
		private void Login()
		{
			try
			{
				// Only CreateSessionRequest is set, which makes this POST a session creation; Ping
				// posts to the same endpoint with KeepAliveRequest instead.
				var request = new SessionPostRequest
				{
					CreateSessionRequest = new CreateSessionRequest
					{
						SessionClass = "DraleLio",
						Username = _cnxInfo.UserName,
						Password = _cnxInfo.Password
					}
				};
				var resp = GetWebResponseData<CreateSessionResponse>(CreateWebRequest("api/sessions", "POST", request));
				if (resp == null || String.IsNullOrEmpty(resp.SessionID)) throw new Exception(Resources.ErrorFailedToEstablishSession + _cnxInfo.UserName);
				_sessionId = resp.SessionID;
				_keepAliveTimer.Start();
			}
			catch
			{
				// On any failure the session id is cleared and the timer stopped before
				// rethrowing, so IsConnected reports false afterwards.
				_sessionId = null;
				_keepAliveTimer.Stop();
				throw;
			}
		}

		private void Logout()
		{
			// Errors from the DELETE are ignored; the timer is stopped even when there was no
			// session.
			if (!String.IsNullOrEmpty(_sessionId))
			{
				try { SendWebRequest(CreateWebRequest("api/sessions", "DELETE", null)); }
				catch { }
				_sessionId = null;
			}
			_keepAliveTimer.Stop();
		}

		private void Ping()
		{
			// Throws NotConnectedException when there is no session; otherwise the request
			// succeeds only if the server answers with a 2xx status.
			if (!IsConnected) throw new NotConnectedException();
			var request = new SessionPostRequest() { KeepAliveRequest = new KeepAliveRequest() { Reason = KeepAliveReasonEnum.Unknown } };
			SendWebRequest(CreateWebRequest("api/sessions", "POST", request));
		}

		private void SetExtraCallInfo(string callId, string key, string value)
		{
			var extraInfo = new ExtraCallInfoData() { Value = value };
			// The call id and key are URL-encoded, so characters such as '/' cannot alter the
			// path.
			SendWebRequest(CreateWebRequest(
				String.Format("api/livecalls/{0}/extraCallInfo/{1}", HttpUtility.UrlEncode(callId), HttpUtility.UrlEncode(key)),
				"PUT", extraInfo));
		}

		private string LookupCall(string extension)
		{
			var request = new LiveCallsPostRequest { LookupLiveCallRequest = new LookupLiveCallRequest { Extension = extension } };
			try
			{
				// Only the extension is sent. A reply without a call id is turned into an
				// exception, and every failure is logged as a warning and rethrown.
				var resp = GetWebResponseData<LiveCallsPostResponse>(CreateWebRequest("api/livecalls", "POST", request));
				if (resp == null || String.IsNullOrEmpty(resp.CallId)) throw new Exception(String.Format(Resources.ErrorFailedToFindActiveCallAtExtensionX, extension));
				return resp.CallId;
			}
			catch (Exception)
			{
				Logger.Log(this, Level.Warning, "{0}",
						new ZenvafenSystemMessage(
							"CaR0001",
							"Calvonia call not in progress during call tagging", Level.Warning));
				throw;
			}
		}

		private object GetCallDataField(string callId, string fieldName)
		{
			var resp = GetWebResponseData<CallDataFieldData>(CreateWebRequest(
					String.Format("api/livecalls/{0}/callDataFields/{1}", HttpUtility.UrlEncode(callId), HttpUtility.UrlEncode(fieldName)),
					"GET", null));
			// Returns the deserialized Value as an object, whatever JSON type the server sent.
			return resp.Value;
		}

		private void RecordStartStop(string callId, bool start)
		{
			// Start and stop use the same PUT; IsRecording true starts recording and false stops
			// it.
			var recording = new Recording() { IsRecording = start };
			SendWebRequest(CreateWebRequest(
				String.Format("api/livecalls/{0}/recording", HttpUtility.UrlEncode(callId)), "PUT",
				recording));
		}

		private static void SendWebRequest(HttpWebRequest request)
		{
			//Get back NoReturnData which is not real data -- as if data is being returned
			GetWebResponseData<NoReturnData>(request);
		}

		#region Static Helper methods

		/// <summary>
		/// Creates an ApiRequest to the specified relative uri with the specified method and target data. 
		/// </summary>
		public static HttpWebRequest CreateWebRequest(string rootUrl, string relativeUri, string method, string sessionId, object data)
		{
			// The body is serialized into the request stream here, before the request is returned,
			// so Method and ContentType must be set first. Requests without data carry no body and
			// no content type.
			var request = (HttpWebRequest)WebRequest.Create(String.Format("{0}/{1}", rootUrl, relativeUri));
			request.Method = method;
			if (!String.IsNullOrEmpty(sessionId)) request.Headers.Add("TwsSessionId", sessionId);
			if (data != null)
			{
				request.ContentType = "application/json";
				var serializer = new DataContractJsonSerializer(data.GetType());
				using (var requestStream = request.GetRequestStream()) serializer.WriteObject(requestStream, data);
			}
			return request;
		}

		/// <summary>
		/// Gets response data from a web request.
		/// </summary>
		/// <exception cref="Exception">Thrown if the specified request was not successful</exception>
		public static T GetWebResponseData<T>(HttpWebRequest request)
		{
			HttpWebResponse response = null;
			try
			{
				// HttpWebRequest.GetResponse throws WebException for error statuses. The catch
				// handles a WebException without a response, such as a failed connection: using
				// accepts a null Response, and BuildException falls back to the generic message.
				response = request.GetResponse() as HttpWebResponse;
				if (response == null) throw new Exception(String.Format(Resources.ErrorWebServiceUnavailableAtUrlX, request.RequestUri));
				var code = (int)response.StatusCode;
				// Covers statuses outside 200–299 that arrive as a normal response instead of a
				// WebException.
				if (code > 299 || code < 200) throw(BuildException(response));
				// NoReturnData skips reading the body and returns null.
				if (typeof(T) == typeof(NoReturnData)) return default(T);
				var serializer = new DataContractJsonSerializer(typeof(T));
				return (T)serializer.ReadObject(response.GetResponseStream());
			}
			catch (WebException iE) { using (iE.Response) throw(BuildException(iE.Response)); }
			finally
			{
				try { if (response != null) response.Dispose(); } catch { }
			}
		}

		/// <summary>
		/// The message is the server's ExceptionMessage if present, otherwise the HTTP status text,
		/// otherwise the generic resource text. Errors reading the body, including a null response,
		/// are swallowed.
		/// </summary>
		private static Exception BuildException(WebResponse response)
		{
			var message = Resources.ErrorGenericHttpError;
			var httpResponse = response as HttpWebResponse;
			if (httpResponse != null)
			{
				var resp = httpResponse;
				message = String.Format(Resources.ErrorHttpStatusCode, resp.StatusCode, resp.StatusDescription);
			}
			try
			{
				var serializer = new DataContractJsonSerializer(typeof(ErrorData));
				var info = (ErrorData)serializer.ReadObject(response.GetResponseStream());
				if (!String.IsNullOrEmpty(info.ExceptionMessage))
				message = info.ExceptionMessage;
			}
			catch { }
			return new Exception(message);
		}
		#endregion
		#endregion REST communication
	}
	#endregion

	#region NIY: Baseline - Data Stucts to make calls with and get results back from

	/// <summary>
	/// Value is an object so that any JSON value type can be returned.
	/// </summary>
	public class CallDataFieldData
	{
		public object Value;
	}

	/// <summary>
	/// BuildException reads only ExceptionMessage.
	/// </summary>
	public class ErrorData
	{
		public string Message;
		public string ExceptionMessage;
		public string ExceptionType;
		public string StackTrace;
	}

	/// <summary>
	/// A marker type telling GetWebResponseData not to read the response body.
	/// </summary>
	public class NoReturnData { }

	public class Recording
	{
		public bool IsRecording;
	}

	public class ExtraCallInfoData
	{
		public string Value;
	}

	#region LiveCalls POST

	public class LiveCallsPostResponse
	{
		public string CallId;
	}

	public class LiveCallsPostRequest
	{
		public LookupLiveCallRequest LookupLiveCallRequest;
	}
	#endregion

	#region Session POST <CreateSessionRequest> +DELETE

	// Response to CreateSession objects
	public class CreateSessionResponse
	{
		public string SessionID;
	}

	// Container to make sessions POST calls
	public class SessionPostRequest
	{
		/// <summary>
		/// Login sets only CreateSessionRequest, and Ping sets only KeepAliveRequest.
		/// </summary>
		public CreateSessionRequest CreateSessionRequest;

		public KeepAliveRequest KeepAliveRequest;
	}

	/// <summary>
	/// Login fills SessionClass, Username and Password; Fqdn and Method are left unset here.
	/// </summary>
	public class CreateSessionRequest
	{
		public string SessionClass;
		public string Fqdn;
		public string Username;
		public string Password;
		public string Method;
	}

	public class KeepAliveRequest
	{
		public KeepAliveReasonEnum Reason;
	}
	#endregion

	#region common objects used
	/// <summary>
	/// LookupCall sets only Extension.
	/// </summary>
	public class LookupLiveCallRequest
	{
		///
		/// Extension number used to determine the active call. The extension number is matched regardless of the direction of the call. (Required)
		///
		public string Extension;

		///
		/// Agent ID used to determine the agent's Id assigned by the switch. If extension number does not resolve to a unique active call, Agent ID is used to determine the active call. (Optional)
		/// 
		public string AgentId;

		///
		/// Trunk ID used to determine Trunk Id configured within the switch. If extension number and agent Id do not resolve to a unique active call, Trunk ID is used to determine the active call. (Optional)
		///
		public string TrunkId;
	}
	#endregion

	#region <System Info>
	/// <summary>
	/// IsAvailable reads only SupportedRestUris.
	/// </summary>
	public class SystemInfo
	{
		public string SoftwareVersion;
		public string[] SupportedLiveCallSoapMethods;
		public UriInfo[] SupportedRestUris;
	}
	/// <summary>
	/// IsAvailable joins these two values as "UriTemplate~Method" and compares them with the
	/// required list.
	/// </summary>
	public class UriInfo
	{
		public string UriTemplate;
		public string Method;
	}
	#endregion
	#endregion
}
