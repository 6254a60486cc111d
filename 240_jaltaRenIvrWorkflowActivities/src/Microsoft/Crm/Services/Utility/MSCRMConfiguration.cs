using System;
using System.ServiceModel.Description;
using System.Net;

namespace Microsoft.Crm.Services.Utility
{
	#region ISVConfig for MSCRM deployment configurations
	/// <summary>
	/// Connection settings for a CRM server. How credentials are built depends on MSCRMVersion.
	/// </summary>
	public class MSCRMConfiguration
	{
        private string m_MSCRMDomain;
        private string m_MSCRMUserName;
        private string m_MSCRMPassword;
        private string m_MSCRMSDKService;

        /// <summary>
        /// This class encapsulates the data needed for ISV Config.
        /// </summary>
        public MSCRMConfiguration() { }
        
		/// <summary>
		/// Server Name on which CRM is installed. 
		/// For example:crm2011.company.com
		/// Part of the URL which user opens to connect to CRM.
		/// Do not include any references to the protocols i.e. http
		/// or the CRMOrganizationWebProxyClient path or port numbers.
		/// </summary>
        public string MSCRMServer { get; set; }

		/// <summary>
		/// Version of the MSCRM server. This will help determine the type of 
		/// web service proxy to call.
		/// </summary>
        public MSCRMVersion MSCRMVersion { get; set; }

		/// <summary>
		/// Domain name of the user. 
		/// </summary>
		public string MSCRMDomain {
			get { return this.m_MSCRMDomain; }
			set { this.m_MSCRMDomain = value; }
		}

		/// <summary>
		/// User name of the user attempting to connect to CRM. 
		/// </summary>
        public string MSCRMUserName {
			get { return this.m_MSCRMUserName; }
			set { this.m_MSCRMUserName = value; }
		}

		/// <summary>
		/// Password of the user attempting to connect to CRM.
		/// </summary>
        public string MSCRMPassword {
			get { return this.m_MSCRMPassword; }
			set { this.m_MSCRMPassword = value; }
		}

		/// <summary>
		/// WebServices URL for Microsoft CRM WebService proxy. 
		/// Include the protocols i.e. http(s) and the path of the CRMOrganizationWebProxyClient in
		/// this URL. For example: 
		/// If server name is set to crm.company.com and organization name to Company, 
		/// then
		/// This URl would be: http://crm.company.com/Company/XRMServices/2011/Organization.svc
		/// </summary>
        public string MSCRMWebService {
			get { return this.m_MSCRMSDKService; }
			set { this.m_MSCRMSDKService = value; }
		}

        /// <summary>
        /// Discovery service to be used when connecting to MS CRM Online.
        /// </summary>
        public Uri MSCRMDiscoveryService
        {
            get
            {
                Uri discoveryUri = null;

                if (this.MSCRMVersion == MSCRMVersion.CrmOnline)
                {
                    discoveryUri = new Uri(MSCRMServer);
                }

                return discoveryUri;
            }
        }

        /// <summary>
        /// This class returns the Client Credentials for the Microsoft CRM Web Service config.
        /// </summary>
        public ClientCredentials ClientCredentials
        {
            get
            {
                ClientCredentials clientCredentials = new ClientCredentials();

                if (this.MSCRMVersion == MSCRMVersion.CrmOnline)
                {
                    clientCredentials.UserName.UserName = MSCRMUserName;
                    clientCredentials.UserName.Password = MSCRMPassword;
                }
                else
                {
                    clientCredentials.Windows.ClientCredential = new NetworkCredential(MSCRMUserName, MSCRMPassword, MSCRMDomain);
                }

                return clientCredentials;
            }
        }

        /// <summary>
        /// Only CrmOnline needs device credentials, loaded or registered on each read. Other
        /// versions get null.
        /// </summary>
        public ClientCredentials DeviceCredentials
        {
            get
            {
                ClientCredentials deviceCredentials = new ClientCredentials();

                if (this.MSCRMVersion == MSCRMVersion.CrmOnline)
                {
                    deviceCredentials = new ClientCredentials();
                    deviceCredentials = DeviceIdManager.LoadOrRegisterDevice();
                }
                else
                {
                    deviceCredentials = null;
                }

                return deviceCredentials;
            }
        }

	}

	#endregion

}
