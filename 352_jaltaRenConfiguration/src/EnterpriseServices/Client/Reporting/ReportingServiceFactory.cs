/*
 * Singleton factory for reporting proxies. Each Create method returns a cached proxy for the
 * requested transport, or for the current one by default, using
 * ProxyHelper.LockGetUpdateProxyCache and a static cache for each proxy type. Enterprise reporting
 * proxies also have their template and rule-file base addresses set on every call.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Client.Reporting
{
	using System;
	using System.Collections.Generic;
	using System.Security.Principal;
    using jaltaRen.Configuration.EnterpriseServices.Communications;
    using jaltaRen.Configuration.EnterpriseServices.Reporting;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.EnterpriseServices.Client.Communications;


    public class ReportingServiceFactory
	{
		#region Singleton

		private static volatile ReportingServiceFactory instance;
		private static object syncObject = new object();

		internal static ReportingServiceFactory Instance
		{
			get
			{
				// Double-checked locking: the volatile field keeps the second null check from
				// seeing a partly published instance.
				if (instance == null)
				{
					lock (syncObject)
					{
						if (instance == null)
							instance = new ReportingServiceFactory();
					}
				}
				return instance;
			}
		}
		#endregion

        public EnterpriseReportingService CreateEnterpriseReportingService ()
		{
			return CreateEnterpriseReportingService(ProxyHelper.GetCurrentTransport());
		}

		private static Dictionary<string, EnterpriseReportingService> mEnterpriseReportingServiceCache =
            new Dictionary<string, EnterpriseReportingService>();
        public EnterpriseReportingService CreateEnterpriseReportingService(ProxyTransport transport)
		{
			EnterpriseReportingService service = ProxyHelper.LockGetUpdateProxyCache<IEnterpriseReportingService, EnterpriseReportingService>(transport, ref mEnterpriseReportingServiceCache);

			Uri enterpriseServicePath = new Uri(Common.EnterpriseServicesUrl);
			// GetLeftPart(UriPartial.Authority) keeps the scheme, host and port of
			// EnterpriseServicesUrl and drops its path, so both directories sit under that
			// server's root.
			string zenvafenExcelTemplatesBaseDirectory = enterpriseServicePath.GetLeftPart(UriPartial.Authority) + @"/ZENVAFENWeb/applications/ReportTemplates/";
			string zenvafenRuleFilesDirectory = enterpriseServicePath.GetLeftPart(UriPartial.Authority) + @"/ZENVAFENWeb/applications/ReportRuleFiles/";

			// These are set on each call, so a cached proxy is also updated to the current
			// address.
			service.ZENVAFENExcelTemplatesBaseDirectory = zenvafenExcelTemplatesBaseDirectory;
			service.ZENVAFENRuleFilesBaseDirectory = zenvafenRuleFilesDirectory;

			return service;
		}

        /// <summary>
        /// Shared by all calls and passed by reference so that ProxyHelper can read and update it.
        /// </summary>
        private static Dictionary<string, DataService> mDataServiceCache =
            new Dictionary<string, DataService>();

		public DataService CreateDataService()
		{
			return CreateDataService(ProxyHelper.GetCurrentTransport());
		}

		public DataService CreateDataService(ProxyTransport transport)
		{
            return ProxyHelper.LockGetUpdateProxyCache<jaltaRen.Configuration.EnterpriseServices.Reporting.Data.IDataService, DataService>(transport, ref mDataServiceCache);
		}
	}
}
