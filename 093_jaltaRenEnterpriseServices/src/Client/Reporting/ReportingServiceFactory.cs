using System;
using jaltaRen.EnterpriseServices.Client.Reporting.Proxies;
using jaltaRen.EnterpriseServices.Client;
using System.Collections.Generic;
using jaltaRen.EnterpriseServices.Client.Reporting.Data;
using jaltaRen.EnterpriseServices.Reporting;
using jaltaRen.EnterpriseServices.Reporting.Data;

namespace jaltaRen.EnterpriseServices.Client.Reporting
{
    /// <summary>
    /// This class provides services that serves as proxies for the enterprise reporting service.
    /// </summary>
    public class ReportingServiceFactory
    {
        /// <summary>
        /// provides a singleton instance
        /// </summary>
        static volatile ReportingServiceFactory instance;

        /// <summary>
        /// A lock for a class level reference
        /// </summary>
        private static object syncObject = new object();

        /// <summary>
        /// works with the ProxyHelper.LockGetUpdateProxyCache to hold all references to any defined ReportingServices
        /// </summary>
        static Dictionary<string, EnterpriseReportingService> mEnterpriseReportingServiceCache = new Dictionary<string, EnterpriseReportingService>();

        /// <summary>
        /// works with the ProxyHelper.LockGetUpdateProxyCache to hold all references to any defined DataServices
        /// </summary>
        static Dictionary<string, jaltaRen.EnterpriseServices.Client.Reporting.Data.DataService> mDataServiceCache = new Dictionary<string, jaltaRen.EnterpriseServices.Client.Reporting.Data.DataService>();

        /// <summary>
        /// Create a singleton for the ReportingServices
        /// </summary>
        internal static ReportingServiceFactory Instance
        {

            // Double-checked locking: the volatile field lets the unlocked first read skip the
            // lock once the instance exists, and the second check inside the lock stops two
            // threads that both saw null from each building one.
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new ReportingServiceFactory();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Create the service for the reporting which resides in the jaltaRen.BEM.ES project
        /// </summary>
        public EnterpriseReportingService CreateEnterpriseReportingService()
        {
            // Uses whatever transport is current at call time, so a transport change affects later
            // calls without any reset.
            return CreateEnterpriseReportingService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// Create the service for the reporting which resides in the jaltaRen.BEM.ES project
        /// </summary>
        public EnterpriseReportingService CreateEnterpriseReportingService(ProxyTransport transport)
        {
            // The proxy comes from a shared cache keyed by string, so every caller asking for the
            // same key gets the same instance and sees the directory values set below.
            EnterpriseReportingService enterpriseReportService =
                ProxyHelper.LockGetUpdateProxyCache<IEnterpriseReportingService, EnterpriseReportingService>(transport,
                                                                                                             ref
                                                                                                             mEnterpriseReportingServiceCache);

            // Joined after the scheme, host and port, so it must start and end with a slash.
            const string cPathToProject = "/ZENVAFENWeb/applications/";

            try
            {
                // Throws if the configured services URL is null or not an absolute URI; the catch
                // below rethrows it unchanged to the caller.
                Uri serverUri = new Uri(jaltaRen.BAL.Settings.Common.EnterpriseServicesUrl);

                string excelTemplatesBaseDir = serverUri.GetLeftPart(UriPartial.Authority).ToString() + cPathToProject + "ReportTemplates/";
                string ruleFilesBaseDir = serverUri.GetLeftPart(UriPartial.Authority).ToString() + cPathToProject + "ReportRuleFiles/";

                // Assigned on every call, including cache hits, so a changed services URL reaches
                // proxies that were already cached.
                enterpriseReportService.ZENVAFENExcelTemplatesBaseDirectory = excelTemplatesBaseDir;
                enterpriseReportService.ZENVAFENRuleFilesBaseDirectory = ruleFilesBaseDir;
            }
            catch (Exception)
            {

                throw;
            }
            
            

            return enterpriseReportService; 
        }

        /// <summary>
        /// Creates a data service which resides in the jaltaRen.BEM.ES project
        /// </summary>
        public DataService CreateDataService()
        {
            return CreateDataService(ProxyHelper.GetCurrentTransport());
        }

        /// <summary>
        /// Creates a data service which resides in the jaltaRen.BEM.ES project
        /// </summary>
        public DataService CreateDataService(ProxyTransport transport)
        {
            // Unlike the reporting service, no template or rule-file folders are set on the cached
            // data service.
            return
                ProxyHelper.LockGetUpdateProxyCache<jaltaRen.EnterpriseServices.Reporting.Data.IDataService, DataService>(transport, ref mDataServiceCache);
        }

    }
}
