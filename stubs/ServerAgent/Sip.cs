// Stand-in for the Lync/OCS Server Application API (Microsoft.Rtc.Sip). The SIP message model is
// real: requests, responses, headers with their parameters, transactions. The front-end server
// that hands messages to a ServerAgent is a communications server that is not rebuilt: a plain
// stand-in, so creating a ServerAgent fails as it does where no front end runs, and the program's
// replay path (messages read from files) is what runs here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Xml;

namespace Microsoft.Rtc.Sip
{
    public class Header
    {
        public enum StandardHeaderType
        {
            Unknown, Accept, AcceptContact, AcceptEncoding, AcceptLanguage, AcceptResourcePriority, AccessNetworkInfo,
            AlertInfo, Allow, AllowEvents, AnswerMode, ApplicationVia, AssertedIdentity, AssociatedUri, AuthenticationInfo,
            Authorization, CallId, CallInfo, CalledPartyId, ChargingVector, Contact, ContentDisposition, ContentEncoding,
            ContentLanguage, ContentLength, ContentType, CSeq, Date, ErrorInfo, Event, Expires, From, Geolocation, Identity,
            IdentityInfo, InReplyTo, Join, MaxBreadth, MaxForwards, MimeVersion, MinExpires, MinSE, MsConversationId,
            MsDiagnostics, MsEdgeProxyMessageTrust, MsEndpointLocationData, MsKeepAlive, MsSplitDomainInfo, MsSubnet,
            Organization, Path, PreferredIdentity, Priority, PrivAnswerMode, Privacy, ProxyAuthenticate, ProxyAuthorization,
            ProxyRequire, RAck, RSeq, Reason, RecordRoute, ReferSub, ReferTo, ReferredBy, RejectContact, Replaces, ReplyTo,
            RequestDisposition, Require, ResourcePriority, RetryAfter, Route, SecurityClient, SecurityServer, SecurityVerify,
            Server, ServiceRoute, SessionExpires, SipETag, SipIfMatch, Subject, SubscriptionState, Supported, SuppressIfMatch,
            TargetDialog, Timestamp, To, Unsupported, UserAgent, Via, VisitedNetworkId, Warning, WwwAuthenticate
        }

        static readonly Dictionary<StandardHeaderType, string> names = new Dictionary<StandardHeaderType, string>
        {
            { StandardHeaderType.CallId, "Call-ID" }, { StandardHeaderType.CSeq, "CSeq" }, { StandardHeaderType.MaxForwards, "Max-Forwards" },
            { StandardHeaderType.ContentType, "Content-Type" }, { StandardHeaderType.ContentLength, "Content-Length" },
            { StandardHeaderType.AssertedIdentity, "P-Asserted-Identity" }, { StandardHeaderType.PreferredIdentity, "P-Preferred-Identity" },
            { StandardHeaderType.ApplicationVia, "ms-application-via" }, { StandardHeaderType.ReferTo, "Refer-To" },
            { StandardHeaderType.ReferredBy, "Referred-By" }, { StandardHeaderType.RecordRoute, "Record-Route" },
            { StandardHeaderType.UserAgent, "User-Agent" }, { StandardHeaderType.WwwAuthenticate, "WWW-Authenticate" },
            { StandardHeaderType.MsConversationId, "Ms-Conversation-ID" }, { StandardHeaderType.MsDiagnostics, "ms-diagnostics" },
            { StandardHeaderType.SessionExpires, "Session-Expires" }, { StandardHeaderType.SubscriptionState, "Subscription-State" },
            { StandardHeaderType.AllowEvents, "Allow-Events" }, { StandardHeaderType.ContentDisposition, "Content-Disposition" }
        };

        public Header(string type, string value)
        {
            Type = type;
            Value = value ?? string.Empty;
            StandardType = names.Where(n => string.Equals(n.Value, type, StringComparison.OrdinalIgnoreCase)).Select(n => n.Key)
                .DefaultIfEmpty(Enum.TryParse(type.Replace("-", ""), true, out StandardHeaderType t) ? t : StandardHeaderType.Unknown).First();
        }

        public Header(StandardHeaderType type, string value) : this(NameOf(type), value) { }

        public static string NameOf(StandardHeaderType type)
        {
            string n;
            return names.TryGetValue(type, out n) ? n : type.ToString();
        }

        public string Type { get; private set; }
        public string Value { get; set; }
        public StandardHeaderType StandardType { get; private set; }
        public bool IsReadOnly { get; internal set; }

        /// <summary>The value up to its first ';' outside a &lt;...&gt; address.</summary>
        public string ValueNoParameters { get { int i = ParameterStart(); return i < 0 ? Value : Value.Substring(0, i).Trim(); } }

        public NameValueCollection Parameters
        {
            get
            {
                var p = new NameValueCollection();
                int i = ParameterStart();
                if (i < 0) return p;
                foreach (string part in Value.Substring(i + 1).Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (part.Trim().Length == 0) continue;
                    if (eq < 0) p.Add(part.Trim(), string.Empty);
                    else p.Add(part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim().Trim('"'));
                }
                return p;
            }
        }

        int ParameterStart()
        {
            int close = Value.LastIndexOf('>');
            return Value.IndexOf(';', close < 0 ? 0 : close);
        }

        public override string ToString() { return Type + ": " + Value; }
    }

    public class HeaderCollection : IEnumerable
    {
        readonly List<Header> headers = new List<Header>();

        public int Count { get { return headers.Count; } }

        public void Add(Header header) { headers.Add(header); }

        public Header FindFirst(string type)
        {
            return headers.FirstOrDefault(h => string.Equals(h.Type, type, StringComparison.OrdinalIgnoreCase));
        }

        public Header FindFirst(Header.StandardHeaderType type)
        {
            return headers.FirstOrDefault(h => h.StandardType == type);
        }

        public IEnumerator GetEnumerator() { return headers.GetEnumerator(); }
    }

    public enum MessageOrigin { Unknown, Network, ApplicationCreated }

    public class AuthenticationInfo
    {
        public string User { get; set; }
        public string Protocol { get; set; }
        public MessageOrigin Origin { get; set; }
        public bool ReceivedFromInternalServer { get; set; }
        public string TlsPeer { get; set; }
        public override string ToString() { return Protocol + ":" + User; }
    }

    public class AppViaStamp
    {
        public AppViaStamp(string value) { Value = value; }
        public string Value { get; private set; }
        public override string ToString() { return Value; }
    }

    public abstract class Message
    {
        protected Message()
        {
            AllHeaders = new HeaderCollection();
            Content = string.Empty;
            TimeReceived = DateTime.UtcNow;
        }

        public HeaderCollection AllHeaders { get; private set; }
        public string Content { get; set; }
        public bool Received { get; set; }
        public DateTime TimeReceived { get; set; }
        public string Stamp { get; set; }
        public string StampPool { get; set; }
        public AuthenticationInfo AuthenticationInfo { get; set; }
        public IEnumerable AllStamps { get; set; }
    }

    public class Request : Message
    {
        public enum StandardMethodType { Unknown, Invite, Ack, Bye, Cancel, Options, Register, Info, Message, Notify, Prack, Refer, Subscribe, Update, Service, Benotify, Negotiate }

        public Request(string method, string requestUri)
        {
            Method = method;
            RequestUri = requestUri;
        }

        public string Method { get; private set; }
        public string RequestUri { get; set; }
        public bool SimpleProxy { get; set; }
        public StandardMethodType StandardMethod { get { return GetStandardMethod(Method); } }

        public static StandardMethodType GetStandardMethod(string method)
        {
            StandardMethodType t;
            return Enum.TryParse(method, true, out t) ? t : StandardMethodType.Unknown;
        }
    }

    public class Response : Message
    {
        public Response(int statusCode, string reasonPhrase, Request originalRequest)
        {
            StatusCode = statusCode; ReasonPhrase = reasonPhrase; OriginalRequest = originalRequest;
        }

        public int StatusCode { get; set; }
        /// <summary>The hundreds digit of the status code (1 provisional ... 6 global failure).</summary>
        public int StatusClass { get { return StatusCode / 100; } }
        public string ReasonPhrase { get; set; }
        public Request OriginalRequest { get; private set; }
    }

    /// <summary>What server and client transactions share.</summary>
    public abstract class Transaction { }

    public class ServerTransaction : Transaction
    {
        public bool EnableForking { get; set; }
        public ClientTransaction CreateBranch() { return new ClientTransaction(this); }
        public void SendResponse(Response response) { throw ServerAgent.NoFrontEnd(); }
    }

    public class ClientTransaction : Transaction
    {
        internal ClientTransaction(ServerTransaction serverTransaction) { ServerTransaction = serverTransaction; }
        public ServerTransaction ServerTransaction { get; private set; }
        public Request Request { get; private set; }
        public void SendRequest(Request request) { Request = request; throw ServerAgent.NoFrontEnd(); }
    }

    public class RequestReceivedEventArgs : EventArgs
    {
        public RequestReceivedEventArgs(Request request, ServerTransaction transaction) { Request = request; ServerTransaction = transaction; }
        public Request Request { get; private set; }
        public ServerTransaction ServerTransaction { get; private set; }
    }

    public class ResponseReceivedEventArgs : EventArgs
    {
        public ResponseReceivedEventArgs(Response response, ClientTransaction transaction) { Response = response; ClientTransaction = transaction; }
        public Response Response { get; private set; }
        public ClientTransaction ClientTransaction { get; private set; }
    }

    public enum ConnectionDroppedReason { ConnectionLost, ConnectionReset, TimedOut, ApplicationNotRegistered, ServerShutdown }

    public class ConnectionDroppedEventArgs : EventArgs
    {
        public ConnectionDroppedEventArgs(ConnectionDroppedReason reason) { Reason = reason; }
        public ConnectionDroppedReason Reason { get; private set; }
    }

    public class AuthorizedHostOperationCompletedEventArgs : EventArgs
    {
        public AuthorizedHostOperationCompletedEventArgs(string instance) { Instance = instance; }
        public string Instance { get; private set; }
    }

    public delegate bool UnhandledExceptionHandler(object sender, Exception ex);

    public class ApplicationManifest
    {
        ApplicationManifest(XmlDocument document) { Document = document; }

        public XmlDocument Document { get; private set; }
        public bool IsCompiled { get; private set; }

        public static ApplicationManifest CreateFromString(string manifest)
        {
            var doc = new XmlDocument();
            doc.LoadXml(manifest);
            return new ApplicationManifest(doc);
        }

        public static ApplicationManifest CreateFromFile(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            return new ApplicationManifest(doc);
        }

        public void Compile() { IsCompiled = true; }
    }

    public class ServerNotFoundException : Exception
    {
        public ServerNotFoundException(string message) : base(message) { }
    }

    public class ServerAgent : IDisposable
    {
        public event EventHandler<ConnectionDroppedEventArgs> ConnectionDropped;
        public event EventHandler<AuthorizedHostOperationCompletedEventArgs> AuthorizedHostOperationCompleted;
        public event UnhandledExceptionHandler UnhandledException;

        /// <summary>Connecting needs a Lync/OCS front end on this machine, which this host lacks.</summary>
        public ServerAgent(object application, ApplicationManifest manifest)
        {
            throw NoFrontEnd();
        }

        public WaitHandle WaitHandle { get { return new ManualResetEvent(false); } }
        public string Role { get { return string.Empty; } }
        public void ProcessEvent(object state) { }
        public void Dispose() { }

        internal static ServerNotFoundException NoFrontEnd()
        {
            return new ServerNotFoundException("No Lync/OCS front-end server runs on this host.");
        }
    }
}

namespace Microsoft.Rtc.Sip
{
    /// <summary>The front end refused to register the application for this account.</summary>
    public class UnauthorizedException : Exception
    {
        public UnauthorizedException(string message) : base(message) { }
    }

    /// <summary>The application manifest did not compile.</summary>
    public class CompilerErrorException : Exception
    {
        public CompilerErrorException(string message) : base(message) { }
    }

    public class ApplicationConfigChangedEventArgs : EventArgs
    {
        public bool InitialNotification { get; set; }
    }

    /// <summary>
    /// The server application settings kept by the front end, and their change notifications:
    /// with no front end on this host, reading them fails as ServerAgent does.
    /// </summary>
    public class ApplicationConfigHelper
    {
        public void GetApplicationConfiguration(string applicationName)
        {
            throw ServerAgent.NoFrontEnd();
        }

        public void RegisterChangeNotification(string applicationName, EventHandler<ApplicationConfigChangedEventArgs> handler)
        {
            throw ServerAgent.NoFrontEnd();
        }

        public void DeRegisterChangeNotification(string applicationUri)
        {
        }
    }
}
