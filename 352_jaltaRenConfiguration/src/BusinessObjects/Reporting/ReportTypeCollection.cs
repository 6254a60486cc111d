using System;
using System.Collections.Generic;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// The report types of tblLookup_ReportType, filtered and loaded as any entity collection.
    /// </summary>
    [Serializable]
    public class ReportTypeCollection : EntityCollection<ReportTypeCollection, ReportType>
    {
        protected override string TableName
        {
            get { return Entity<ReportType>.TableName; }
        }

        /// <summary>
        /// Narrows the collection to the report types that the installed license's edition offers.
        /// </summary>
        public ReportTypeCollection GetAllLicensedReports()
        {
            LicenseInformation license = LicenseTracker.Get().GetLicenseInformation();

            if (license.IsBusinessReporter)
                Where(ReportType.Properties.IsBusinessReporterEdition, true);
            if (license.IsCallAccountingOnly)
                Where(ReportType.Properties.IsCallAccountingSupported, true);
            if (license.IsWorkgroupEdition)
                Where(ReportType.Properties.IsWorkgroupEdition, true);

            return this;
        }

        /// <summary>
        /// Narrows the collection to the report types of one group classifier and media server
        /// family that the installed license offers; with no license held it loads none.
        /// </summary>
        public ReportTypeCollection LoadLicensedReports(ReportGroupClassifier aReportGroupClassifier, NodeFamilies aMediaServerFamily)
        {
            LicenseInformation license = LicenseTracker.Get().GetLicenseInformation();

            if (license == null || !license.IsLicensed)
                return WhereIn(ReportType.Properties.ReportId, new List<ReportIndentifiers>());

            GetAllLicensedReports();
            Where(ReportType.Properties.ReportGroupClassifier, aReportGroupClassifier);
            return Where(ReportType.Properties.NodeFamily, aMediaServerFamily);
        }
    }
}
