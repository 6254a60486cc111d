using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
namespace DalvoRia
{
    public class SubmitReportController
    {
        /// <summary>
        /// Returns a collection of reports filtered by ReportGroupClassifier, Security Role, and MediaServerFamily
        /// </summary>
        /// <param name="aReportGroupClassifier"></param>
        /// <param name="aMediaServerFamily"></param>
        /// <returns></returns>
        public IEnumerable<ReportType> GetReportsForDisplayByGroupClassifier(ReportGroupClassifier aReportGroupClassifier, NodeFamilies aMediaServerFamily)
        {
            //First, we get the list of reports to display based on the group classifier.  This
            //will eventually be translated and filtered.
            IEnumerable<ReportType> reports = new ReportTypeCollection()
                                               .Where(ReportType.Properties.ReportGroupClassifier, aReportGroupClassifier)
                                               .OrderBy(ReportType.Properties.Name, ListSortDirection.Ascending)
                                               .Load();

            // Filters by role before translating, so only permitted reports get materialized.
            reports = ApplySecurityRoleToReportsList(reports, aReportGroupClassifier, aMediaServerFamily);

            reports = TranslateReportTitles(reports);

            //NOTICE: This controller method returns IEnumerable even though that's a little confusing since we 
            //are automatically downloading and selecting (toList) and returning List explicitly. This is an optimization. In the calling
            //method we simply iterate over an enumerable so there is no reason to force the entire collection of objects to be
            //deserialized & created with us being the only client of them. There are two reasons for applying this optimization:
            //optimization 1.) to change the code in the view I would have to update the view and controller and possibly the
            //other code-side code that calls further downstream , I didn't have time.
            //optimization 2.) the controller is getting data from the central Business Objects model that is used through out the app
            //so what I saying above does not mean I don't want to abstract my self from the controller if I can.
            return reports;

        }

        /// <summary>
        /// Keeps only the reports the current security role is allowed to see
        /// </summary>
        private static IEnumerable<ReportType> ApplySecurityRoleToReportsList(IEnumerable<ReportType> reports, ReportGroupClassifier aClassifier, NodeFamilies mediaServerFamily)
        {
           var rs = new ReportingSecurityCS();
           // Reads the report IDs allowed for this classifier, the session's security role and the
           // media server family. Values that are not boxed ints, including DBNull, are dropped by
           // OfType.
           var dt = rs.GetRdlForGroupClassifierForRole(SiteConfigCS.GetConnectionStringFromRegistry(), 
                                                              aClassifier, 
                                                              SecurityHelperCS.GetSecurityRolePropertiesFromSession().Key,
                                                              mediaServerFamily
                                                              ).AsEnumerable().Select(dr=>dr["SecurityReportID"]).OfType<int>().ToList();

           // Lazy filter; the allowed-ID list was already built, so List.Contains runs once for
           // each report.
           var q = reports.Where(r => dt.Contains((int)r.ReportId));

            return q;
        }        

        /// <summary>
        /// Materializes the reports as a list
        /// </summary>
        private static IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> TranslateReportTitles(IEnumerable<ReportType> reports)
        {
            // The translator is constructed but never applied, so titles stay as loaded.
            var translator = new RDLReportNames(LocalizationUtility.GetLanguageEnumForSessionLangCode());

            // Reuses the sequence if it is already a List; otherwise this runs the lazy security
            // filter once.
            var result = (reports as List<ReportType>) ?? reports.ToList();
            return result;
        }
    }
}
