#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;

#endregion

namespace jaltaRen.Configuration.BusinessObjects
{
    ///<summary>
    /// Purpose   : Represents entities that are put on the Client Context
    ///</summary>
    public static class ClientContext
    {
        #region DataSet Dictionary
        /// <summary>
        /// Settable by callers; nothing in this class reads it.
        /// </summary>
        public static System.Threading.SynchronizationContext Context { get; set; }
        /// <summary>
        /// Stands in for the session when there is no HttpContext. It is static and shared by every
        /// thread in the process and is accessed under a lock.
        /// </summary>
        private static readonly IDictionary<string, object> mSessionVariables = new Dictionary<string, object>();
        #endregion

        #region ProcessRelated
        /* Uses the Csla.ApplicationContext.ClientContext to identify today is being sent to the enterprise service */
        public static string ProcessName
        {
            get
            {
                // The value lives in CSLA's ClientContext, so it travels with data portal calls.
                // When unset, the current OS process name is used.
                string lProcName = ((HybridDictionary) ApplicationContext.ClientContext)["ProcessName"] as string;

                if (string.IsNullOrEmpty(lProcName))
                    lProcName = Process.GetCurrentProcess().ProcessName;

                return lProcName;
            }
            set { ((HybridDictionary) ApplicationContext.ClientContext)["ProcessName"] = value; }
        }

        public static int ProcessID
        {
            // When the value is unset, the current process ID is returned. A stored value that is
            // not an int throws on the cast.
            get { return (int)(((HybridDictionary) ApplicationContext.ClientContext)["ProcessID"] ?? Process.GetCurrentProcess().Id); }
            set { ((HybridDictionary) ApplicationContext.ClientContext)["ProcessID"] = value; }
        }
        #endregion

        #region Enterprise Related

        public static Guid AssociatedSite
        {
            // Kept in the ASP.NET session when there is one, otherwise in the process-wide
            // dictionary; unset gives Guid.Empty.
            get { return GetClientSideItem<Guid>("AssociatedSiteId"); }
            set { SetClientSideItem("AssociatedSiteId", value); }
        }
        public static bool UsingSiteBasedSecurity()
        {
            return AssociatedSite != Guid.Empty;
        }

        public static string DataPortalUrl
        {
            get
            {
                string lUrl = GetClientSideItem<string>("DataPortalUrl");
                // Falls back to CSLA's own URL only when the CslaDataPortalUrl app setting is
                // present, so the URL is null if neither is set.
                if (string.IsNullOrEmpty(lUrl) && !String.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["CslaDataPortalUrl"]))
                {
                    lUrl = Csla.ApplicationContext.DataPortalUrl.ToString();
                }
                return lUrl;
            }
            set { SetClientSideItem("DataPortalUrl", value); }
        }

        public static string AuditingName
        {
            get
            {
                string cName = ((HybridDictionary) ApplicationContext.ClientContext)["AuditingName"] as string;

                if (string.IsNullOrEmpty(cName))
                {
                    // Fallback order: entry assembly with machine name, then the identity's
                    // auditing name, then "Unknown". Under ASP.NET the entry assembly is usually
                    // null.
                    Assembly lEntryAssembly = Assembly.GetEntryAssembly();
                    if (lEntryAssembly != null)
                    {
                        cName = String.Format("{0} ({1})", lEntryAssembly.GetName().Name, Environment.MachineName);
                    }
                    else if (Authentication.Instance.CurrentIdentity != null)
                    {
                        cName = Authentication.Instance.CurrentIdentity.AuditingName;
                    }
                    else
                    {
                        cName = "Unknown";
                    }
                }

                return cName;
            }
            set { ((HybridDictionary) ApplicationContext.ClientContext)["AuditingName"] = value; }
        }

        public static string DatabaseConnectionString
        {
            get { return ((HybridDictionary) ApplicationContext.ClientContext)["DatabaseConnectionString"] as string; }
            set { ((HybridDictionary) ApplicationContext.ClientContext)["DatabaseConnectionString"] = value; }
        }

        public static bool AuthorizedForEnterpriseWriteback
        {
            // A missing entry counts as not authorized.
            get { return (bool) (((HybridDictionary) ApplicationContext.ClientContext)["AuthorizedForEnterpriseWriteback"] ?? false); }
            set { ((HybridDictionary) ApplicationContext.ClientContext)["AuthorizedForEnterpriseWriteback"] = value; }
        }

        public static bool AuthorizedForDeviceWriteback
        {
            get { return (bool) (((HybridDictionary) ApplicationContext.ClientContext)["AuthorizedForDeviceWriteback"] ?? false); }
            set { ((HybridDictionary) ApplicationContext.ClientContext)["AuthorizedForDeviceWriteback"] = value; }
        }

        /// <summary>
        /// Checks to see if the ClientContext is using the specified enterprise address.
        /// </summary>
        /// <param name="enterpriseAddress">address to check</param>
        /// <returns>A boolean indicating if elements related to the enterprise address were configured</returns>
        public static bool IsConfiguredFor(string enterpriseAddress)
        {
            // A substring test, so an address that is part of a longer host name also matches.
            return !string.IsNullOrWhiteSpace(DataPortalUrl) && DataPortalUrl.Contains(enterpriseAddress);
        }

        #endregion

        ///<summary>
        /// Purpose   : Configures the client based on the type of ProxyTransport used.  Using this method will take into account using the Proxy Transport Configuration and Configures the ClientContext and DataPortalUrl
        /// Exceptions: Thrown if the ProxyTransport is not supported on a client
        ///</summary>
        ///<param name="enterpriseAddress">Enterprise address to use to populate the ClientContext and set the DataPortalUrl with</param>
        ///<param name="userIdentity">Optional identity to configure the client with; defaults to the current identity</param>
        public static void Configure(string enterpriseAddress, UserIdentity userIdentity = null)
        {
            //reset csla proxy type with each configure just in cases..
            Csla.DataPortal.ResetProxyType();

            // Sets a default URL first; every case that doesn't throw overwrites it.
            ProxyTransport lTransport = ProxyHelper.GetCurrentTransport();
            DataPortalUrl = "http://localhost/enterpriseservicesweb/configuration/configservice.asmx";

            switch (lTransport)
            {
                case ProxyTransport.None:
                    throw new InvalidOperationException("Proxy transport setting of None is not valid on a client");
                case ProxyTransport.Remoting: 
                    throw new InvalidOperationException("Remoting is no longer supported");
                // Named pipes only work on the same machine, so enterpriseAddress is ignored for
                // this transport.
                case ProxyTransport.WCFNamedPipe:

                    DataPortalUrl = @"net.pipe://localhost/ConfigService";
                    break;
                case ProxyTransport.WCFTcp:
                    DataPortalUrl = @"net.tcp://localhost:7001/ConfigService";
                    break;
                case ProxyTransport.Webservice:
                case ProxyTransport.WCFDualHttp:
                    DataPortalUrl = @"http://localhost/enterpriseservicesweb/Configuration/ConfigService.svc";
                    break;
                default:
                    throw new ArgumentException("Unknown value for ProxyTransport");
            }

            if (lTransport != ProxyTransport.WCFNamedPipe)
            {
                string lNewUrl = DataPortalUrl.ToLower().Replace("localhost", enterpriseAddress);

                // Assigns only when the host actually changed, ignoring case.
                if (!String.Equals(DataPortalUrl, lNewUrl, StringComparison.InvariantCultureIgnoreCase))
                {
                    DataPortalUrl = lNewUrl;
                }
            }

            //check to see if the passed in userIndentity is null, if so see if the Authentication's current identity is UserIdentity
            UserIdentity clientIdentity = userIdentity ?? (Authentication.Instance.CurrentIdentity as UserIdentity);
            if (clientIdentity != null)
            {
                AuditingName = clientIdentity.AuditingName;
                DatabaseConnectionString = clientIdentity.DBConnectionString;
                // Assumes CurrentPrincipal isn't null whenever an identity is found.
                ExtendedPrincipal lPrincipal = Authentication.Instance.CurrentPrincipal;

                AuthorizedForEnterpriseWriteback = (lPrincipal.GetYseEnterprisePermission() == Lookup.SecurityPermission.ReadWrite);
                AuthorizedForDeviceWriteback = (lPrincipal.GetYseDevicePermission() == Lookup.SecurityPermission.ReadWrite);
                // Site-based security switches on only when the enterprise enables it; otherwise
                // the site stays Guid.Empty.
                AssociatedSite = clientIdentity.GetAssociatedSiteId();
            }


            // Always runs, with or without an identity, so process details stay current after
            // every Configure.
            Process lProc = Process.GetCurrentProcess();
            ProcessName = lProc.ProcessName;
            ProcessID = lProc.Id;

            Logger.Log(Level.Debug, new Token(typeof(ClientContext)), "ClientContext configured with address {0}", enterpriseAddress);
        }

        ///<summary>
        /// Purpose   : Force the BusinessObjects to acts as if they are local.  Requriring the application to manage any other settings necessary for running local such as DataSet Providers
        ///</summary>
        public static void ForceLocal()
        {
            // Makes every data portal call run in process instead of going to DataPortalUrl.
            Csla.ApplicationContext.DataPortalProxy = "Local";
        }
		///<summary>
        /// Purpose   : allows != storebasedsecurity to bypass issues with Siteids
        ///</summary>
		public static void ForceLocalOnFetchOnly(bool value = true)
        {
            Csla.ApplicationContext.ForceLocalOnFetchOnly = value;
        }

        ///<summary>
        /// Purpose   : Forces the BusinessObjects to be in local mode, using the provided DataSets as their data sources
        ///</summary>
        public static void ForceLocalToDataSets(params DataSet[] datasets)
        {
            // Local mode here applies to fetches only; other operations keep the configured proxy.
            ForceLocalOnFetchOnly();
            DataProviderManager.SetCurrentProvider(new DataSetDataProvider(datasets));
        }

        ///<summary>
        /// Purpose   : Forces the BusinessObjects to be in local mode to the processed DSYourSite service method
        ///</summary>
        public static void ForceLocalToYourSite()
        {
            ForceLocalToYourSite(ServiceFactory.Configuration.CreateEnterpriseConfigService());
        }

        ///<summary>
        /// Purpose   : Forces the BusinessObjects to be in local mode to the processed DSYourSite service method using the provided client
        ///</summary>
        public static void ForceLocalToYourSite(IEnterpriseConfigServiceClient enterpriseConfigService)
        {
            // Makes a synchronous service call; its returned data becomes the local data source.
            DataSet lDataset = enterpriseConfigService.SyncYourSite().Data;
            ForceLocalToDataSets(lDataset);
        }

        /// <summary>
        /// Forces the local to cached your site.
        /// </summary>
        public static void ForceLocalToCachedYourSite()
        {
            DSYourSite dsYourSite = new DSYourSite();
            DataSet lDataSet = DataSetCache.GetInstance().GetDataSet(dsYourSite.DataSetName);

            // Uses the cached copy when there is one, otherwise an empty DSYourSite, so later
            // fetches find no rows rather than failing.
            ForceLocalToDataSets(lDataSet ?? dsYourSite);
        }

        private static Guid GetAssociatedSiteId(this UserIdentity clientIdentity)
        {
            // Reads the cached Enterprise first; Enterprise.Get() runs only when nothing is
            // cached.
            if (!(LookUpManager.Enterprise ?? Enterprise.Get()).UseSiteBasedSecurity)
                return Guid.Empty;
            return clientIdentity.RealTimeSite;
        }

        private static T GetClientSideItem<T>(string name)
        {
            HttpSessionState lSession = GetSessionState();
            object lValue = TypeUtil.Default(typeof(T));

            // When a session exists, it is the only place read; the static dictionary is used only
            // without one.
            lock (mSessionVariables)
            {
                lValue = lSession == null ? (mSessionVariables.TryGetValue(name, out object lTemp) ? lTemp : lValue) : lSession[name];
            }

            if (lValue == null)
            {
                lValue = TypeUtil.Default(typeof(T));
            }

            // The stored value's type must match T, or the cast throws InvalidCastException.
            return (T) lValue;
        }

        private static void SetClientSideItem<T>(string name, T value)
        {
            HttpSessionState lSession = GetSessionState();

            if (lSession == null)
            {
                lock (mSessionVariables)
                {
                    mSessionVariables[name] = value;
                }
            }
            else
            {
                lSession[name] = value;
            }

        }

        private static HttpSessionState GetSessionState()
        {
            HttpContext lContext = HttpContext.Current;
            // Outside an ASP.NET request there is no context; the caller then uses the static
            // dictionary.
            if (lContext == null) return null;

            // May still be null, for example when the handler has no session access, and that also
            // falls back to the dictionary.
            return lContext.Session;
        }
    }
}
