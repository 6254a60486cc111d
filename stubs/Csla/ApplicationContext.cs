// Stand-in for CSLA .NET: Csla.ApplicationContext, the settings and context dictionaries that go
// with data portal calls. Settings come from appSettings (CslaDataPortalProxy, CslaDataPortalUrl,
// CslaAuthentication) and can be changed at run time.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Security.Principal;
using System.Threading;

namespace Csla
{
    public static class ApplicationContext
    {
        public enum ExecutionLocations { Client, Server }

        private static readonly HybridDictionary _clientContext = new HybridDictionary();
        private static HybridDictionary _globalContext = new HybridDictionary();
        [ThreadStatic] private static HybridDictionary _serverClientContext;
        [ThreadStatic] private static HybridDictionary _serverGlobalContext;
        [ThreadStatic] private static bool _onServer;
        private static string _dataPortalProxy;
        private static Uri _dataPortalUrl;
        private static string _authenticationType;

        /// <summary>Values the client sends to the server with each call.</summary>
        public static HybridDictionary ClientContext => _serverClientContext ?? _clientContext;

        /// <summary>Values that go to the server and come back.</summary>
        public static HybridDictionary GlobalContext => _serverGlobalContext ?? _globalContext;

        internal static void SetGlobalContext(HybridDictionary context) => _globalContext = context;

        /// <summary>The proxy type name; "Local" runs the data portal in this process.</summary>
        public static string DataPortalProxy
        {
            get { return _dataPortalProxy ?? ConfigurationManager.AppSettings["CslaDataPortalProxy"] ?? "Local"; }
            set
            {
                _dataPortalProxy = value;
                DataPortal.ResetProxyType();
            }
        }

        public static Uri DataPortalUrl
        {
            get
            {
                if (_dataPortalUrl == null)
                {
                    var url = ConfigurationManager.AppSettings["CslaDataPortalUrl"];
                    if (!string.IsNullOrEmpty(url)) _dataPortalUrl = new Uri(url);
                }
                return _dataPortalUrl;
            }
            set { _dataPortalUrl = value; }
        }

        public static string AuthenticationType
        {
            get { return _authenticationType ?? ConfigurationManager.AppSettings["CslaAuthentication"] ?? "Csla"; }
            set { _authenticationType = value; }
        }

        /// <summary>While true, fetches (and commands) run in this process and other calls go to the configured proxy.</summary>
        public static bool ForceLocalOnFetchOnly { get; set; }

        public static IPrincipal User
        {
            get { return Thread.CurrentPrincipal; }
            set { Thread.CurrentPrincipal = value; }
        }

        public static ExecutionLocations ExecutionLocation => _onServer ? ExecutionLocations.Server : ExecutionLocations.Client;

        /// <summary>Takes on the client's context for a call that came from another process.</summary>
        internal static IDisposable EnterServerContext(Server.DataPortalContext context)
        {
            var previous = new Restore(_serverClientContext, _serverGlobalContext, _onServer,
                                       Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            _serverClientContext = context.ClientContext ?? new HybridDictionary();
            _serverGlobalContext = context.GlobalContext ?? new HybridDictionary();
            _onServer = true;
            if (!string.IsNullOrEmpty(context.ClientCulture)) Thread.CurrentThread.CurrentCulture = new CultureInfo(context.ClientCulture);
            if (!string.IsNullOrEmpty(context.ClientUICulture)) Thread.CurrentThread.CurrentUICulture = new CultureInfo(context.ClientUICulture);
            return previous;
        }

        private sealed class Restore : IDisposable
        {
            private readonly HybridDictionary _client, _global;
            private readonly bool _onServerBefore;
            private readonly CultureInfo _culture, _uiCulture;

            public Restore(HybridDictionary client, HybridDictionary global, bool onServer, CultureInfo culture, CultureInfo uiCulture)
            {
                _client = client; _global = global; _onServerBefore = onServer; _culture = culture; _uiCulture = uiCulture;
            }

            public void Dispose()
            {
                _serverClientContext = _client;
                _serverGlobalContext = _global;
                _onServer = _onServerBefore;
                Thread.CurrentThread.CurrentCulture = _culture;
                Thread.CurrentThread.CurrentUICulture = _uiCulture;
            }
        }
    }
}
