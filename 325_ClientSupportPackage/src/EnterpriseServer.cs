using System;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;


namespace ClientSupportPackage
{
    /// <summary>
    /// Enterprise server wrapper singleton class. This wrapper stores the IP address of the server
    /// and loads the license. The license is used to collect the company name.
    /// </summary>
    internal class EnterpriseServer
    {
        private static EnterpriseServer instance = null;
        private static readonly object padlock = new object();

        private string m_IPAddress = String.Empty;
        private string m_CompanyName = Properties.Resources.DefaultEnterpriseCustomerName;
        private GetLicenseInformationResponse m_LicenseResponse;

        /// <summary>
        /// Get/Create the instance
        /// </summary>
        /// <returns></returns>
        public static EnterpriseServer GetInstance()
        {
            // One instance per process, so login and license lookup happen only on the first call.
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new EnterpriseServer();
                }
                return instance;
            }
        }

        //**************************************************************
        // Procedure:  EnterpriseServer                         
        // Purpose:	private constructor so you can't create just any instance. You
        //          need to use the singleton pattern.
        // Arguments:
        // Returns:
        // Notes: 
        //************************************************************
        private EnterpriseServer()
        {
            // An empty address from the registry still goes to the login attempt below.
            m_IPAddress = CISCommonRegistry.GetInstance().EnterpriseIPAddress;

            // The license is only loaded after a successful login; otherwise the company name
            // keeps its default resource value.
            if (LoginToEnterpriseServices() == true)
            {
                LoadLicense();
            }
        }

        //**************************************************************
        // Procedure:  LoginToEnterpriseServices                         
        // Purpose:	Login to the enterprise services so that we can load the bits from there
        // Arguments:
        // Returns:
        // Notes: 
        //************************************************************
        private bool LoginToEnterpriseServices()
        {
            // Login using the EnterpriseServices
            LoginStatus result = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.LoginProcess(m_IPAddress);

            if (result != LoginStatus.Success)
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.ERROR, "Could not login to Enterprise Services");
            }
            else
            {
                Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Successful login to Enterprise Services");
            }

            return (result == LoginStatus.Success);
        }

        //**************************************************************
        // Procedure:  LoadLicense                         
        // Purpose:	Load the license data so we can get customer name and IP information
        // Arguments:
        // Returns:
        // Notes: 
        //************************************************************
        private void LoadLicense()
        {
            try
            {
                // create the license manager
                jaltaRen.Configuration.EnterpriseServices.Client.Management.LicensingService lm =
                    jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Management.CreateLicensingService();
                GetLicenseInformationRequest request = new GetLicenseInformationRequest();
                // Any exception from the service is caught below, leaving the default company
                // name.
                m_LicenseResponse = lm.GetLicenseInformation(request);

                if (m_LicenseResponse.HasErrors == false)
                {
                    // The name is taken only when the response reports no errors.
                    m_CompanyName = m_LicenseResponse.License.CompanyName;
                    Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.INFO, "Licensed company name on the Enterprise server is [" + m_CompanyName + "]");
                }
            }
            catch (Exception exe)
            {
                Logger.GetInstance().LogExceptionToFile("Could not create Enterprise Services license Manager", exe);
            }
        }

        //**************************************************************
        // Procedure:   Ping                        
        // Purpose:	Pings the Enterprise Server so we know if it is on the network
        // Arguments:
        // Returns:  true if successful false otherwise
        // Notes: 
        //************************************************************
        public bool Ping()
        {
            // An empty address means no registry value was found, so no ping is tried.
            if (m_IPAddress.Equals(String.Empty))
            {
                return false;  // don't ping if we don't know what the address is
            }

            return Utility.PingAddress(m_IPAddress);
        }

        /// <summary>
        /// Commpany name
        /// </summary>
        public string CommpanyName
        {
            get { return m_CompanyName; }
        }
    }


}
