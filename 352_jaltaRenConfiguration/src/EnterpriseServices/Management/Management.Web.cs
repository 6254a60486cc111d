/*
 * Exposes the process-controller operations as a SOAP web service and reads the list of licensed
 * extensions from a SQL database. Each web method passes its request unchanged to a service object
 * from ServiceFactory and returns its response. GetInstalledExtensions first checks the registry
 * key, then takes its connection string from ConnectionStringOverride or the key's
 * ConnectionString value. It then runs a stored procedure and maps each row to a
 * ProfessionalServicesExtension.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;

using jaltaRen.Framework.Common.Collections;

using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;

using jaltaRen.Framework.Common.Registry;

using Microsoft.Win32;
using System.Data.SqlClient;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// Messages use these document namespaces, and the WSE 3 PolicyAttribute applies the policy
    /// named "pfSecurity" to calls on this class.
    /// </summary>
    [WebService(Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [WebServiceBinding(Name = "ProcessControllerService", Namespace = "http://www.jaltaren.com/es/2005/07/management/")]
    [PolicyAttribute("pfSecurity")]
    public class ProcessControllerWebService : WebService, IProcessControllerService
    {
        /// <summary>
        /// Every web method delegates to this object, so its behaviour, errors included, is what
        /// SOAP callers see.
        /// </summary>
        private IProcessControllerService m_svc;

        public ProcessControllerWebService()
        {
            // ASP.NET creates a new web service instance for each request, so each request also
            // gets its own service from the factory.
            m_svc = ServiceFactory.Management.CreateProcessControllerService();
        }

        [WebMethod]
        [return: XmlElement("StartResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public StartResponse Start([XmlElement("StartRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] StartRequest request)
        {
            return m_svc.Start(request);
        }

        [WebMethod]
        [return: XmlElement("StopResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public StopResponse Stop([XmlElement("StopRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] StopRequest request)
        {
            return m_svc.Stop(request);
        }

        [SoapDocumentMethod(ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: XmlElement("RestartResponse", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")]
        [WebMethod]
        public RestartResponse Restart([XmlElement("RestartRequest", Namespace="http://www.jaltaren.com/es/2005/07/management/messages/")] RestartRequest request)
        {
            return m_svc.Restart(request);
        }

        [SoapDocumentMethod(ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: XmlElement("GetProcessesResponse", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")]
        [WebMethod]
        public GetProcessesResponse GetProcesses([XmlElement("GetProcessesRequest", Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/")] GetProcessesRequest request)
        {
            return m_svc.GetProcesses(request);
        }
    }

	/// <summary>
	/// Reports whether extensions are registered and loads their details from the database named by
	/// the registry or the override.
	/// </summary>
	public static class ProfessionalServicesInfo
	{
        /// <summary>
        /// When non-empty, GetInstalledExtensions uses this connection string instead of the
        /// registry value. It is static, so setting it affects every later call in the process.
        /// </summary>
        public static string ConnectionStringOverride
        {
            get { return ProfessionalServicesInfo.m_ConnStringOverride; }
            set { ProfessionalServicesInfo.m_ConnStringOverride = value; }
        }


		private const string REGISTRY_ROOT = @"SOFTWARE\jaltaRen Software Inc\Extensions";
        private static string m_ConnStringOverride = string.Empty;

		/// <summary>
		/// Counts as installed only when the key exists and holds at least one value. A key with
		/// only subkeys gives false.
		/// </summary>
		public static bool IsProfessionalServicesWorkInstalled
		{
			get 
			{
				using (RegistryKey lKey = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, REGISTRY_ROOT))
				return (lKey != null && lKey.ValueCount > 0);
			}
		}

		/// <summary>
		/// Returns an empty list, never null, both when nothing is installed and when any step
		/// fails.
		/// </summary>
		public static List<ProfessionalServicesExtension> GetInstalledExtensions()
		{
			List<ProfessionalServicesExtension> lExtensions = new List<ProfessionalServicesExtension>();
			// This check runs before the override is looked at, so an override alone does not lead
			// to a query when the registry key is missing or empty.
			if ( !IsProfessionalServicesWorkInstalled )
				return lExtensions;
			try
			{
				using (RegistryKey lKey = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, REGISTRY_ROOT))
				if (lKey != null && lKey.ValueCount > 0 || !String.IsNullOrEmpty(ProfessionalServicesInfo.ConnectionStringOverride))
				{
                    // A non-empty override wins. Otherwise the key's ConnectionString value is
                    // used, and a missing value gives an empty string.
                    string lNewConnString = ProfessionalServicesInfo.ConnectionStringOverride == String.Empty ? lKey.GetValue("ConnectionString", String.Empty).ToString() : ProfessionalServicesInfo.ConnectionStringOverride;
                    // No connection string means no database call and an empty result.
                    if (!String.IsNullOrEmpty(lNewConnString))
					{
                        using (SqlConnection lConnection = new SqlConnection(lNewConnString))
                        {
                            lConnection.Open();
                            using (SqlCommand lCommand = lConnection.CreateCommand())
                            {
						        lCommand.CommandType = System.Data.CommandType.StoredProcedure;
								lCommand.CommandText = "pfp_Select_ZENVAFEN_Licensed_Extensions";
                                using (SqlDataReader lReader = lCommand.ExecuteReader())
								{
									while (lReader.Read())
									{
										ProfessionalServicesExtension lExtension = new ProfessionalServicesExtension();
										// ExtensionKey must convert to a GUID string. If it
										// doesn't, the exception reaches the catch below and all
										// rows read so far are dropped.
										lExtension.ExtensionKey = new Guid(System.Convert.ToString(lReader["ExtensionKey"]));
										lExtension.ExtensionName = System.Convert.ToString(lReader["ExtensionName"]);
										lExtension.ExtensionDescription = System.Convert.ToString(lReader["ExtensionDescription"]);
										// For example, "Ext" and "Connector.dll" combine to
										// "Ext\Connector.dll". A rooted second part replaces the
										// first.
										lExtension.ExtensionLocation = Path.Combine(System.Convert.ToString(lReader["ExtensionSubDirectory"]), System.Convert.ToString(lReader["AssemblyConnector"]));
										// Convert.ToBoolean accepts only "True" or "False" in any
										// case. A bit column prints that way, but a DBNull prints
										// as "" and throws.
										lExtension.IsScreenPop = System.Convert.ToBoolean(lReader["ExtensionScreenPop"].ToString());
										lExtension.IsOutBound = System.Convert.ToBoolean(lReader["ExtensionOutBound"].ToString());
										lExtension.IsWorkForce = System.Convert.ToBoolean(lReader["ExtensionWorkForce"].ToString());

										lExtensions.Add(lExtension);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				Logger.Log(Level.Critical, "ProfessionalServicesInfo - GetInstalledExtensions {0}", e );
				// The result is all or nothing: a failure on any row clears the rows already
				// added.
				lExtensions.Clear();
			}
			return lExtensions;
		}
	}
}
