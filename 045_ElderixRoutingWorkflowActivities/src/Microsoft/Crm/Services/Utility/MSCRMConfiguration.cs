/*
 * Holds the connection settings for a CRM service and derives the discovery address and the
 * credentials to use from them. `MSCRMVersion` selects the mode: `CrmOnline` uses `MSCRMServer` as
 * the discovery URI, sends username and password credentials, and loads or registers device
 * credentials. Any other version sends Windows credentials built from the user name, password and
 * domain, and has no discovery URI or device credentials. Each derived property is recomputed on
 * every read from the current settings.
 */
namespace Microsoft.Crm.Services.Utility
{
    using System;
    using System.ServiceModel.Description;
    using System.Net;

    /// <summary>
    /// Configure
    /// </summary>
    public class MSCRMConfiguration
    {
        private string m_MSCRMDomain;
        private string m_MSCRMUserName;
        private string m_MSCRMPassword;
        private string m_MSCRMSDKService;

        public MSCRMConfiguration()
        {
        }

        public string MSCRMServer { get; set; }

        public MSCRMVersion MSCRMVersion { get; set; }

        public string MSCRMDomain
        {
            get
            {
                return m_MSCRMDomain;
            }
            set
            {
                m_MSCRMDomain = value;
            }
        }

        public string MSCRMUserName
        {
            get
            {
                return m_MSCRMUserName;
            }
            set
            {
                m_MSCRMUserName = value;
            }
        }

        public string MSCRMPassword
        {
            get
            {
                return m_MSCRMPassword;
            }
            set
            {
                m_MSCRMPassword = value;
            }
        }

        /// <summary>
        /// The web service address is kept in `m_MSCRMSDKService`, not in a field named after this
        /// property.
        /// </summary>
        public string MSCRMWebService
        {
            get
            {
                return m_MSCRMSDKService;
            }
            set
            {
                m_MSCRMSDKService = value;
            }
        }

        public Uri MSCRMDiscoveryService
        {
            get
            {
                Uri lo_Uri = null;

                // The URI exists only for `CrmOnline`; every other version returns null. Building
                // it throws if `MSCRMServer` is null or not a valid absolute URI.
                if (this.MSCRMVersion == MSCRMVersion.CrmOnline)
                {
                    lo_Uri = new Uri(MSCRMServer);
                }

                return lo_Uri;
            }
        }
		
		///This helper method returns the appropriate ClientCredential object depending on the version of XRM.
        public ClientCredentials ClientCredentials
        {
            get
            {
                // Each read returns a new object, so changing the settings afterwards does not
                // alter credentials already handed out.
                ClientCredentials lo_Credentials = new ClientCredentials();

                if (this.MSCRMVersion == MSCRMVersion.CrmOnline)
                {
                    // For Microsoft CRM Online
                    lo_Credentials.UserName.UserName = MSCRMUserName;
                    lo_Credentials.UserName.Password = MSCRMPassword;
                }
                else
                {
                    // For On-Premise IFD
                    lo_Credentials.Windows.ClientCredential = new NetworkCredential(MSCRMUserName, MSCRMPassword, MSCRMDomain);
                }

                return lo_Credentials;
            }
        }
        //This helper method returns the appropriate device ClientCredential object for devices which must be registered. 
        public ClientCredentials DeviceCredentials
        {
            get
            {
                ClientCredentials lo_DeviceCredentials = new ClientCredentials();

                // Only `CrmOnline` calls `DeviceIdManager.LoadOrRegisterDevice`, which can
                // register a device on first use. Other versions return null instead of the empty
                // object created above.
                if (this.MSCRMVersion == MSCRMVersion.CrmOnline)
                {
                    // For Microsoft CRM Online
                    lo_DeviceCredentials = new ClientCredentials();
                    lo_DeviceCredentials = DeviceIdManager.LoadOrRegisterDevice();
                }
                else
                {
                    // For On-Premise IFD
                    lo_DeviceCredentials = null;
                }

                return lo_DeviceCredentials;
            }
        }     
    }
}
