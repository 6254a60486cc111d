/*
 * Runs a local HTTP endpoint that a browser page calls, and relays those calls to a CTI adapter
 * through AdapterLink. Each request arrives asynchronously in ProcessRequest. Its parameters come
 * from the URL query of a GET or from a form-encoded POST body. A request is valid only if it
 * comes from loopback and carries a sid that a SOAP call has accepted; valid requests are then
 * routed by path or by query key. Several timers share the session state (mSessionId,
 * mIsConnectedWithAdapterDll, mValidSids), and ExitAdapter resets all of it. Call Start after
 * construction to begin accepting requests; Dispose stops the timers, the notification sender and
 * the listener.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Timers;
using System.Web;
using System.Web.Services.Protocols;

using Timer = System.Timers.Timer;

using CTIAdapterSharpLib;

using jaltaRen.Framework.Common.Logging;
using BrowserConnector.SFDCServiceReference;
using BrowserConnector.AdapterConnector;
using BrowserConnector.WebConnector;
using BrowserConnector.Properties;
using System.Threading;
using System.Net;

using Utils = BrowserConnector.Utils;

namespace BrowserConnector.ConnectionListener {
   /// <summary>
   /// Pairs one HttpListener with one UpdateNotificationSender for the object's whole lifetime; the
   /// SalesforeConnectWaitTimerExpiredEvent is its only outward signal besides adapter commands.
   /// </summary>
   public class BrowserHttpListener : IDisposable {
      private System.Net.HttpListener mHttpListener;
      private UpdateNotificationSender mUpdateNotificationSender;
      private AsyncCallback mProcessRequestCallback;

      /// <summary>
      /// One-shot timer armed by /EXITADAPTER and stopped by /KEEPALIVE, so the adapter exits only
      /// if no keepalive arrives within AdapterExitWaitTime.
      /// </summary>
      private Timer mAdapterExitTimer;
      /// <summary>
      /// Repeating timer with the same interval, started when an IE client loads the connector
      /// page; each tick exits the adapter once no matching IE instance remains.
      /// </summary>
      private Timer mIEinstanceMonitorTimer;
      /// <summary>
      /// Set by Connect and cleared by ExitAdapter; it decides whether getXML reads real XML and
      /// whether a CONNECT is sent.
      /// </summary>
      private bool mIsConnectedWithAdapterDll = false;
      private MelvefenService mMelveFenBinding;
      /// <summary>
      /// Caches sids that the server has already accepted, so later requests skip the SOAP round
      /// trip; ExitAdapter clears it.
      /// </summary>
      private HashSet<string> mValidSids;
      /// <summary>
      /// Static, so every instance shares it; it serializes the session ping handler with Dispose.
      /// </summary>
      private static readonly object mSyncLocker = new object(); // Make sure the notification from current page is not overlapped with next page

      /// <summary>
      /// Empty means no session yet; the first non-empty sessionId seen in UpdateSid starts the
      /// message pump thread.
      /// </summary>
      private string mSessionId = string.Empty;
      /// <summary>
      /// In milliseconds: the default 3 * 60 * 1000 = 180000 (three minutes) is replaced by the
      /// SFConnectWaitTime app setting when that setting is present.
      /// </summary>
      private int ConnectWaitTimerInterval { get; set; }
      private Timer mSessionPingTimer;
      private Timer mSalesforceConnectWaitTimer;
      public event EventHandler<SalesforeConnectWaitTimerExpiredEventArgs> SalesforeConnectWaitTimerExpiredEvent;
      /// <summary>
      /// Static flag copied from AdapterLink.IsError after each forwarded command, then read and
      /// cleared by the next KEEPALIVE.
      /// </summary>
      public static bool IsError = false;
      private bool mIsDisposed = false; // To detect redundant calls
      /// <summary>
      /// Sent in reply to /EXITADAPTER so the browser window that asked closes itself.
      /// </summary>
      private const string mExitAdapterPageHtml = "<script>self.close();</script>";

      /// <summary>
      /// Throws NotSupportedException where HttpListener is unavailable; builds the timers and
      /// prefixes but does not listen until Start, although the connect-wait timer begins counting
      /// here.
      /// </summary>
      public BrowserHttpListener() {
         if (!System.Net.HttpListener.IsSupported) {
            throw new NotSupportedException("Windows XP SP2 or Server 2003 is required to use the HttpListener class.");
         }
         mHttpListener = new HttpListener();
         mUpdateNotificationSender = new UpdateNotificationSender();
         mMelveFenBinding = new MelvefenService();
         // 60 * 1000 = 60000 ms, a one-minute limit on each SOAP call.
         mMelveFenBinding.Timeout = 60 * 1000;
         mValidSids = new System.Collections.Generic.HashSet<string>();
         mAdapterExitTimer = new Timer(Settings.Default.AdapterExitWaitTime);
         mAdapterExitTimer.Elapsed += AdapterExitTimerElaspedEventHandler;
         // AutoReset false makes the exit timer fire once per Start instead of repeating.
         mAdapterExitTimer.AutoReset = false;
         mIEinstanceMonitorTimer = new Timer(Settings.Default.AdapterExitWaitTime);
         mIEinstanceMonitorTimer.Elapsed += IEmonitorTimerElaspedEventHandler;
         mIEinstanceMonitorTimer.AutoReset = true;
         string timeInterval = ConfigurationManager.AppSettings["SFConnectWaitTime"];
         ConnectWaitTimerInterval = 3 * 60 * 1000;
         if (!string.IsNullOrEmpty(timeInterval)) {
            // The configured value is taken as milliseconds, e.g. "60000" gives one minute.
            ConnectWaitTimerInterval = CTIUtils.ToInt32(timeInterval);
         }
         mSalesforceConnectWaitTimer = new Timer(ConnectWaitTimerInterval);
         mSalesforceConnectWaitTimer.Elapsed += SFConnectWaitTimerElaspedEventHandler;
         mSalesforceConnectWaitTimer.AutoReset = false;
         // One delegate is reused for every BeginGetContext call, including the one re-armed after
         // each request.
         mProcessRequestCallback = new AsyncCallback(ProcessRequest);

         string AdapterUrl = Settings.Default.AdapterUrl;
         // Every prefix derived from AdapterUrl must be registered before HttpListener.Start.
         List<string> validPrefixes = Utils.MakeValidUriPrefixes(AdapterUrl);
         foreach (string prefix in validPrefixes) {
            mHttpListener.Prefixes.Add(prefix);
         }

         // Counts from construction; only the first valid request stops it, otherwise its handler
         // raises the wait-expired event.
         mSalesforceConnectWaitTimer.Start();
      }
      /// <summary>
      /// Finalizer path: Dispose(false) only marks the object disposed and touches no managed
      /// objects.
      /// </summary>
      ~BrowserHttpListener() {
         Dispose(false);
      }

      /// <summary>
      /// Does nothing if already listening; it queues the first BeginGetContext, and ProcessRequest
      /// queues each later one. Start errors are logged, not thrown.
      /// </summary>
      public void Start() {
         try {
            if (!mHttpListener.IsListening) {
               mHttpListener.Start();
               mHttpListener.BeginGetContext(mProcessRequestCallback, null);
               Logger.Log(Level.INFO, new Token("BrowserConnector"), "BrowserHttpListener.Start(): BrowserHttpListener has started listening.");
            }
         } catch (HttpListenerException ex) {
            Logger.Log(Level.INFO, new Token("BrowserConnector"), "BrowserHttpListener.Start: Cannot start due to error " + ex.ErrorCode.ToString(), ex);
         }
         catch (InvalidOperationException ex) {
            Logger.Log(Level.INFO, new Token("BrowserConnector"), "BrowserHttpListener.Start: This mHttpListener has not been started or is currently stopped.", ex);
         }
      }

      public void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Handles one accepted request: resolves it, checks it, routes it, then re-arms the accept
      /// in finally. The early return when the listener is null or stopped, which is what happens
      /// after Dispose, comes before the try, so no new accept is queued.
      /// </summary>
      private void ProcessRequest(IAsyncResult result) {
         if (mHttpListener == null || !mHttpListener.IsListening) {
            return;
         }
         bool logMsgsToBrowser = false;
         // LogMsgsToBrowser is read on each request; when true, every non-keepalive request has
         // its parameters logged with secrets masked.
         string tmp = ConfigurationManager.AppSettings["LogMsgsToBrowser"];
         if (!string.IsNullOrEmpty(tmp)) {
            logMsgsToBrowser = CTIUtils.ToBoolean(tmp.Trim().ToLower());
         }

         HttpListenerContext context = null;
         HttpListenerRequest request = null;
         HttpListenerResponse response = null;
         try {
            context = mHttpListener.EndGetContext(result);
            request = context.Request;
            response = context.Response;

            X509Certificate2 cert = request.GetClientCertificate();

            NameValueCollection queryString = GetQueryStringFromRequest(request);
            string rawUrl = request.RawUrl.ToString();
            string userAgent = request.UserAgent;
            bool isClientIe = userAgent != null && userAgent.Contains("MSIE");
            // The shared sender's IE flag is overwritten on each request, so the most recent
            // client decides it.
            mUpdateNotificationSender.IsClientIe = isClientIe;
            // Until a session exists, each request with sfdcFrameOrigin points the SOAP binding at
            // that origin plus a fixed service path; if the result is not an absolute URI, the
            // endpoint stays as it was.
            if (CTIUtils.StringIsEqual(mSessionId, string.Empty) && (queryString.Get("sfdcFrameOrigin") != null)) {
               string sSalesforceURL = queryString.Get("sfdcFrameOrigin") + "/services/Soap/u/23.0";
               var validUrl = Uri.TryCreate(sSalesforceURL, UriKind.Absolute, out _);
               if (validUrl) {
                  mMelveFenBinding.Url = sSalesforceURL;
                  Logger.Log(Level.DEBUG, new Token("BrowserConnector"), GetDiagnostic(request, true));
               }
            }
            // The sid is removed after validation so it is neither logged nor forwarded to the
            // adapter. The first valid request also stops the connect-wait timer.
            if (IsValidRequest(request, queryString)) {
               queryString.Remove("sid");
               if (mSalesforceConnectWaitTimer.Enabled) {
                  mSalesforceConnectWaitTimer.Stop();
               }
            } else {
               // Requests without a valid sid may reach only four fixed paths: /diagnostic,
               // /printlocalstorage, /Warning.png and /EXITADAPTER. Any other path gets a 400
               // "Invalid Request".
               if (rawUrl.StartsWith("/diagnostic")) {
                  response.ContentType = "text/plain";
                  Utils.DoResponse(response, GetDiagnostic(request, false), 0);
                  return;
               } else if (rawUrl.StartsWith("/printlocalstorage")) {
                  response.ContentType = "text/html";
                  Utils.DoResponse(response, PrintLocalStorage(), 0);
                  return;
               } else if (rawUrl.Equals("/Warning.png")) {
                  //send warning image from windows resources
                  try {
                     response.ContentType = "image/png";
                     response.Headers.Add("Last-Modified: " + DateTime.Now.ToUniversalTime().ToString() + " GMT");
                     // max-age 2592000 seconds = 30 * 24 * 3600, i.e. thirty days of client
                     // caching.
                     response.Headers.Add("Cache-Control: max-age=2592000");
                     Bitmap bitmap = Properties.Resources.Warning;
                     MemoryStream stream = new MemoryStream();
                     bitmap.Save(stream, ImageFormat.Png);
                     stream.WriteTo(response.OutputStream);
                     // The image path writes to and closes the response itself instead of going
                     // through Utils.DoResponse.
                     response.Close();
                     bitmap.Dispose();
                  } catch (Exception ex) {
                     // On failure an empty response is still sent, so the client is not left
                     // waiting.
                     Utils.DoResponse(response, string.Empty, 0);
                     Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "Error loading warning image" + "\n" + ex.Message);
                  }
                  return;
               } else if (rawUrl.Equals("/EXITADAPTER")) {
                  // Exit is deferred: a KEEPALIVE arriving within AdapterExitWaitTime stops this
                  // timer before it fires.
                  mAdapterExitTimer.Start();
                  Utils.DoResponse(response, mExitAdapterPageHtml, 0);
                  return;
               }
               Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "BrowserHttpListener.ProcessRequest: Ignore an invalid request from " + request.RemoteEndPoint?.ToString());
               Utils.DoResponse(response, string.Empty, HttpStatusCode.BadRequest, "Invalid Request", 0);
               return;
            }

            if (logMsgsToBrowser && (!rawUrl.StartsWith("/KEEPALIVE"))) {
               StringBuilder logMsg = new StringBuilder();
               logMsg.AppendLine("BrowserHttpListener.ProcessRequest(..)");
               logMsg.AppendLine(string.Format("Request.HttpMethod: '{1}' RawUrl: '{0}'", rawUrl, request.HttpMethod));
               foreach (string key in queryString.AllKeys) {
                  string value = HttpUtility.UrlDecode(queryString[key]);
                  if (key != null && (key.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0 || key.Equals("sessionId", StringComparison.OrdinalIgnoreCase))) {
                     value = "********";
                  }
                  logMsg.AppendLine(string.Format("QueryString[{0}] = '{1}'", HttpUtility.UrlDecode(key), value));
               }
               Logger.Log(Level.INFO, new Token("BrowserConnector"), logMsg.ToString().Replace("PASSWORD", "P@SSWORD"));
            }

            // A KEEPALIVE gets no reply here; its context goes to
            // UpdateNotificationSender.UpdateTargetContext, which is left to answer it.
            if (rawUrl.StartsWith("/KEEPALIVE")) {
               mAdapterExitTimer.Stop();
               mUpdateNotificationSender.UpdateTargetContext(context);
               // After a failed command this sleeps 10000 ms (ten seconds) on the callback thread,
               // and since the finally block re-arms only afterwards, no new request is accepted
               // during that time.
               if (IsError) {
                  IsError = false;
                  Thread.Sleep(10000);
               }
            } else if (rawUrl.StartsWith("/getCallCenterSettings")) {
               // Sends CONNECT at most once per connection (see Connect) and answers with an empty
               // body.
               Connect(queryString);
               Utils.DoResponse(response, string.Empty, 0);
            } else if (rawUrl.StartsWith("/TESTEXITADAPTER")) {
               // Unlike /EXITADAPTER, this exits at once without waiting for the timer.
               ExitAdapter();
               Utils.DoResponse(response, string.Empty, 0);
            } else {
               string respString = string.Empty;
               // The first matching key wins, in this order: sfdcFrameOrigin, sessionId,
               // isCtiWidgetMode, getXML; otherwise the URL path is sent as a command.
               if (queryString.Get("sfdcFrameOrigin") != null) {
                  respString = WebConnectorProvider.GetWebConnectorPage();
                  if (isClientIe) {
                     mIEinstanceMonitorTimer.Start();
                  }
               } else if (queryString.Get("sessionId") != null) {
                  respString = UpdateSid(queryString);
               } else if (queryString.Get("isCtiWidgetMode") != null) {
                  // Any value other than Key.TRUE selects app mode.
                  if (CTIUtils.StringIsEqual(queryString.Get("isCtiWidgetMode"), Key.TRUE)) {
                     AdapterLink.SendCommand("SetCtiWidgetMode");
                  } else {
                     AdapterLink.SendCommand("SetCtiAppMode");
                  }
               } else if (queryString.Get("getXML") != null) {
                  if (mIsConnectedWithAdapterDll) {
                     AdapterLink.SendCommand("UPDATE_XML");
                     respString = AdapterLink.GetXML();
                     mUpdateNotificationSender.LastMessage = respString;
                  } else {
                     // Before CONNECT, the page gets the literal "getCallCenterSettings" as its
                     // cue to connect first.
                     respString = "getCallCenterSettings";//Start with Connect to Adapter not from here
                  }
               } else {
                  SendCommand(request, queryString);
               }
               Utils.DoResponse(response, respString, 0);
            }
         } catch (Exception ex) {
            // Errors are logged at DEBUG and swallowed; a response not yet written stays unsent.
            Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "BrowserHttpListener.ProcessRequest: ", ex);
         } finally {
            try {
               // Because the early returns inside try also pass through finally, every resolved
               // request re-arms the accept, so one failure does not stop the listener.
               mHttpListener.BeginGetContext(mProcessRequestCallback, null);
            } catch (Exception e) {
               Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "BrowserHttpListener.ProcessRequest(..) exception trying to BeginGetContext: ", e);
            }
         }
      }

      /// <summary>
      /// GET requests take the URL query; POST requests are parsed only when they have a
      /// form-urlencoded body. Any other method or content type yields an empty collection.
      /// </summary>
      private NameValueCollection GetQueryStringFromRequest(HttpListenerRequest request) {
         NameValueCollection queryString = new NameValueCollection();
         if (CTIUtils.StringIsEqual(request.HttpMethod, Key.GET)) {
            //for a GET request query string from url
            queryString = HttpUtility.ParseQueryString(request.Url.Query);
         } else if (CTIUtils.StringIsEqual(request.HttpMethod, Key.POST) && request.HasEntityBody &&
                      (request.ContentType.IndexOf("application/x-www-form-urlencoded") != -1)) {
            //get body for the POST request so obtain and add to the query string
            Stream body = request.InputStream;
            Encoding encoding = request.ContentEncoding;
            StreamReader reader = new StreamReader(body, encoding);
            string bodyString = reader.ReadToEnd();
            // The body is decoded with the request's own content encoding, so non-ASCII form
            // values keep their characters.
            queryString = HttpUtility.ParseQueryString(bodyString, encoding);
            reader.Close();
            body.Close();
         }
         return queryString;
      }

      private bool IsValidRequest(HttpListenerRequest request, NameValueCollection queryString) {
         if (!request.RemoteEndPoint.Address.ToString().StartsWith("127.0.0.1") && !request.RemoteEndPoint.Address.ToString().StartsWith("::1"))
            return false;

         string sid = queryString.Get("sid");
         if (sid == null) {
            return false;
         }

         if (mValidSids.Contains(sid)) {
            return true;
         }

         // set session on the melvefen binding
         mMelveFenBinding.SessionHeaderValue = new SessionHeader();
         mMelveFenBinding.SessionHeaderValue.sessionId = sid;
         mMelveFenBinding.CallOptionsValue = new CallOptions();
         // The client key goes in the call options of each verification call.
         mMelveFenBinding.CallOptionsValue.client = CTIConstants.BROWSER_CONNECTOR_CTI_CLIENT_KEY;
         GetServerTimestampResult result = null;
         try {
            // A successful getServerTimestamp with this sid as the session header is what proves
            // the sid; the result value itself is not read.
            result = mMelveFenBinding.getServerTimestamp();
         } catch (SoapException e) {
            Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "BrowserHttpListener.IsValidRequest: API call failed due to " +
               e.Code?.ToString(), e);
            Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "BrowserHttpListener.IsValidRequest: API call failed while using this service binding URL: " +
               mMelveFenBinding.Url);
            return false;
         }

         // Reached only after a successful call; from here on the sid is accepted without any
         // network call until ExitAdapter clears the set.
         mValidSids.Add(sid);

         return true;
      }

      /// <summary>
      /// The command name is the URL path without its leading slash, e.g. "/ANSWER?line=1" gives
      /// "ANSWER" with {line: "1"}. Adapter errors are moved into the static IsError and reset on
      /// AdapterLink.
      /// </summary>
      private void SendCommand(HttpListenerRequest request, NameValueCollection queryString) {
         Dictionary<string, string> mapQueryString = new Dictionary<string, string>();
         foreach (string key in queryString.AllKeys) {
            mapQueryString.Add(key, queryString.Get(key));
         }
         AdapterLink.SendCommand(request.Url.AbsolutePath.Substring(1), mapQueryString);
         IsError = AdapterLink.IsError;
         AdapterLink.IsError = false;
      }

      /// <summary>
      /// Returns an empty string and does nothing when the sessionId is unchanged. The first
      /// session starts the pump thread and answers "getCallCenterSettings"; any later change sends
      /// UPDATE_SID directly.
      /// </summary>
      private string UpdateSid(NameValueCollection queryString) {
         string respString = string.Empty;
         string lastSessionId = queryString.Get("sessionId");
         Dictionary<string, string> mapQueryString = new Dictionary<string, string>();
         if (!CTIUtils.StringIsEqual(mSessionId, lastSessionId)) {
            bool isFirstTime = CTIUtils.StringIsEqual(mSessionId, string.Empty);
            mSessionId = lastSessionId;
            mapQueryString.Add("SID", mSessionId);
            mapQueryString.Add("INSTANCE", queryString.Get("instance"));
            if (isFirstTime) {
               // Initialize sends UPDATE_SID and then runs MessageDispatcher.MessagePump on this
               // named thread, not on the listener callback.
               Thread messagePumpThread = new Thread(new ParameterizedThreadStart(Initialize));
               messagePumpThread.Name = "SFDC_messagePumpThread";
               messagePumpThread.Start(mapQueryString);
               respString = "getCallCenterSettings";
               if (Settings.Default.PingSessionForLogout) {
                  // The ping timer exists only when PingSessionForLogout is enabled, and it
                  // repeats every PingSessionTime.
                  mSessionPingTimer = new Timer(Settings.Default.PingSessionTime);
                  mSessionPingTimer.Elapsed += SessionPingTimerElapsedEventHandler;
                  mSessionPingTimer.AutoReset = true;
                  mSessionPingTimer.Start();
               }
            } else {
               AdapterLink.SendCommand("UPDATE_SID", mapQueryString);
            }
         }
         return respString;
      }

      /// <summary>
      /// UPDATE_SID is sent before the pump starts, so the adapter has the session when message
      /// handling begins.
      /// </summary>
      private void Initialize(object mapQueryString) {
         AdapterLink.SendCommand("UPDATE_SID", (Dictionary<string, string>) mapQueryString);
         MessageDispatcher.MessagePump();
      }

      /// <summary>
      /// Stops every timer except the connect-wait one and resets the session, connection flag and
      /// sid cache, so the next sessionId counts as a first time. It then tells the adapter to
      /// exit, clears the tray menu, resets the link and stops the pump.
      /// </summary>
      private void ExitAdapter() {
         if (mAdapterExitTimer != null) {
            mAdapterExitTimer.Stop();
         }
         if (mIEinstanceMonitorTimer != null) {
            mIEinstanceMonitorTimer.Stop();
         }
         if (mSessionPingTimer != null) {
            mSessionPingTimer.Stop();
         }
         mSessionId = string.Empty;
         mIsConnectedWithAdapterDll = false;
         mValidSids.Clear();
         AdapterLink.SendCommand("EXIT");
         AdapterLink.UpdateTrayMenu(this, string.Empty);
         AdapterLink.SetAdapterLink();
         MessageDispatcher.StopMessagePumpThread();
      }

      void AdapterExitTimerElaspedEventHandler(object source, ElapsedEventArgs e) {
         ExitAdapter();
         // After exiting, the page is sent "initialize" through the notification sender.
         mUpdateNotificationSender.SendUpdatedXML("initialize");
      }

      void IEmonitorTimerElaspedEventHandler(object source, ElapsedEventArgs e) {
         // Does nothing while there is no session or while Utils.ValidSfdcIeInstanceExists reports
         // an instance; the adapter exits only after the last one is gone.
         if (string.IsNullOrEmpty(mSessionId) || Utils.ValidSfdcIeInstanceExists()) {
            return;
         }
         ExitAdapter();
         mUpdateNotificationSender.SendUpdatedXML("initialize");
      }

      /// <summary>
      /// Keys and values are URL-decoded before CONNECT, unlike SendCommand, which passes them as
      /// parsed. Repeated calls are ignored until ExitAdapter clears the flag.
      /// </summary>
      private void Connect(NameValueCollection queryString) {
         if (!mIsConnectedWithAdapterDll) {
            Dictionary<string, string> mapQuerString = new Dictionary<string, string>();
            foreach (string key in queryString.AllKeys) {
               mapQuerString.Add(HttpUtility.UrlDecode(key), HttpUtility.UrlDecode(queryString.Get(key)));
            }
            AdapterLink.SendCommand("CONNECT", mapQuerString);
            mIsConnectedWithAdapterDll = true;
         }
      }

      /// <summary>
      /// With systemInfoOnly true (the endpoint-change log) only environment and adapter facts are
      /// written; /diagnostic passes false to add the latest XML and the connector page. The org
      /// URL here comes from the URL query, not from a POST body.
      /// </summary>
      private string GetDiagnostic(HttpListenerRequest request, bool systemInfoOnly) {
         StringBuilder diagnostic = new StringBuilder();
         diagnostic.AppendLine("\n=====Adapter System Information Starts=====");
         diagnostic.AppendLine("Operating System / Platform: " + Environment.OSVersion?.ToString() + " / " + Environment.OSVersion.Platform.ToString());
         diagnostic.AppendLine(".Net CLR Version: " + Environment.Version?.ToString());
         diagnostic.AppendLine("User Agent: " + request.UserAgent);
         string orgInstanceUrl;
         if ((orgInstanceUrl = request.QueryString.Get("sfdcFrameOrigin")) != null) {
            diagnostic.AppendLine("Org Instance URL: " + orgInstanceUrl);
         }
         diagnostic.AppendLine("Adapter URL: " + Settings.Default.AdapterUrl);
         diagnostic.AppendLine("API Service Binding URL: " + mMelveFenBinding.Url);
         diagnostic.AppendLine("Message Queue Size: " + mUpdateNotificationSender.GetMessageQueueSize().ToString());
         diagnostic.AppendLine("CTI Adapter Name: " + AdapterLink.AdapterName);
         diagnostic.AppendLine("CTI Adapter Version: " + AdapterLink.AdapterVersion);
         diagnostic.AppendLine("=====Adapter System Information Ends=====");
         if (!systemInfoOnly) {
            diagnostic.AppendLine("Latest XML: ");
            diagnostic.AppendLine(AdapterLink.GetXML());
            diagnostic.AppendLine("ConnectorPage: ");
            diagnostic.AppendLine(WebConnectorProvider.GetWebConnectorPage());
         }
         return diagnostic.ToString();
      }

      /// <summary>
      /// Runs under the shared lock and skips when there is no session. A SoapException whose code
      /// text contains INVALID_SESSION_ID ends the session and exits the adapter; other SOAP faults
      /// leave the session in place.
      /// </summary>
      private void SessionPingTimerElapsedEventHandler(object source, ElapsedEventArgs e) {
         lock (mSyncLocker) {
            if (CTIUtils.StringIsEqual(mSessionId, string.Empty)) {
               return;
            }
            try {
               // set session on the melvefen binding
               mMelveFenBinding.SessionHeaderValue = new SessionHeader();
               mMelveFenBinding.SessionHeaderValue.sessionId = mSessionId;
               mMelveFenBinding.getServerTimestamp();
            } catch (SoapException ex) {
               if (ex.Code.ToString().Contains(StatusCode.INVALID_SESSION_ID.ToString())) {
                  Logger.Log(Level.DEBUG, new Token("BrowserConnector"), "BrowserHttpListener: SessionPingTimerElapsedEventHandler: session no longer valid.", ex);
                  mSessionId = string.Empty;
                  mValidSids.Remove(mSessionId);
                  ExitAdapter();
               }
            }
         }
      }
      
      //Notification need to be send to users 
      //If login else where before launching the adapter 
      void SFConnectWaitTimerElaspedEventHandler(object source, System.Timers.ElapsedEventArgs e) {
         mSalesforceConnectWaitTimer.Stop();
         // For example, the default 180000 ms gives 3.0 minutes, which is formatted into the
         // resource message along with the adapter's major version.
         double minutes = TimeSpan.FromMilliseconds(ConnectWaitTimerInterval).TotalMinutes;
         StringBuilder chatterMsg = new StringBuilder();
         chatterMsg.AppendLine(string.Format(Properties.Resources.MsgSFconnectTimerExpired, minutes, AdapterLink.AdapterMajorVersion));
         Logger.Log(Level.DEBUG, new Token("BrowserConnector"), chatterMsg.ToString());
         OnSalesforeConnectWaitTimerExpiredEvent(chatterMsg.ToString());
      }

      private void OnSalesforeConnectWaitTimerExpiredEvent(string message) {
         SalesforeConnectWaitTimerExpiredEventArgs eventArgs = new SalesforeConnectWaitTimerExpiredEventArgs(message);
         // Copying the delegate to a local first means an unsubscribe between the null check and
         // the call cannot cause a null invoke.
         EventHandler<SalesforeConnectWaitTimerExpiredEventArgs> handler = SalesforeConnectWaitTimerExpiredEvent;
         handler?.Invoke(this, eventArgs);

      }

      /// <summary>
      /// Locked and run once. With disposing true it tells the page the adapter is unavailable,
      /// stops the sender thread and pump, unhooks and disposes each timer, and closes the
      /// listener. With false it only sets the flag.
      /// </summary>
      private void Dispose(bool disposing) {
         lock (mSyncLocker) {
            if (!mIsDisposed) {
               if (disposing) {
                  mUpdateNotificationSender.SendAdapterNotAvailable();
                  mUpdateNotificationSender.CancelMsgSenderThread();
                  MessageDispatcher.StopMessagePumpThread();
                  if (mAdapterExitTimer != null) {
                     mAdapterExitTimer.Stop();
                     mAdapterExitTimer.Elapsed -= AdapterExitTimerElaspedEventHandler;
                     mAdapterExitTimer.Dispose();
                     mAdapterExitTimer = null;
                  }
                  if (mSalesforceConnectWaitTimer != null) {
                     mSalesforceConnectWaitTimer.Stop();
                     mSalesforceConnectWaitTimer.Elapsed -= SFConnectWaitTimerElaspedEventHandler;
                     mSalesforceConnectWaitTimer.Dispose();
                     mSalesforceConnectWaitTimer = null;
                  }
                  if (mIEinstanceMonitorTimer != null) {
                     mIEinstanceMonitorTimer.Stop();
                     mIEinstanceMonitorTimer.Elapsed -= IEmonitorTimerElaspedEventHandler;
                     mIEinstanceMonitorTimer.Dispose();
                     mIEinstanceMonitorTimer = null;
                  }
                  if (mSessionPingTimer != null) {
                     mSessionPingTimer.Stop();
                     mSessionPingTimer.Elapsed -= SessionPingTimerElapsedEventHandler;
                     mSessionPingTimer.Dispose();
                     mSessionPingTimer = null;
                  }
                  if (mHttpListener != null) {
                     if (mHttpListener.IsListening) {
                        mHttpListener.Close();
                     }
                     // A null listener makes any pending ProcessRequest callback return at its
                     // first check.
                     mHttpListener = null;
                  }
               }
               // Note disposing has been done.
               mIsDisposed = true;
            }
         }
      }

      /// <summary>
      /// Builds a page whose script lists each localStorage key of the listener's own origin as
      /// "key =&gt; escaped value" on separate lines; it is served without a sid.
      /// </summary>
      private string PrintLocalStorage() {
         StringBuilder result = new StringBuilder();
         result.AppendLine("<script type=\"text/javascript\">");
         result.AppendLine("if (localStorage) {");
         result.AppendLine("var key;");
         result.AppendLine("var value;");
         result.AppendLine("var result = '';");
         result.AppendLine("for (var i = 0; i < localStorage.length; i++) {");
         result.AppendLine("key = localStorage.key(i);");
         result.AppendLine("value = localStorage.getItem(key);");
         result.AppendLine("result += key + ' => ' + escape(value) + '<br />';");
         result.AppendLine("}");
         result.AppendLine("document.write(result);");
         result.AppendLine("}");
         result.AppendLine("</script>");
         return result.ToString();
      }
   }
}
