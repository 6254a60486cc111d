/*
 * Loads the report types whose CustomReportIsVisible property is true, ordered by Name ascending,
 * and runs them through TranslationControllerVB.TranslateReportTitles with the current thread's UI
 * culture. GetCustomReports gets the list from GetLicensedCustomReports and returns the
 * translation result cast back to a ReportType sequence.
 */
using System.Collections.Generic;

namespace DalvoRia
{
    public class HelpAboutControllerVB
    {
        public IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> GetCustomReports()
        {
            IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> argResult1;
            var translationController = new global::TranslationControllerVB();
            IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> result, result1;
            result1 = GetLicensedCustomReports();
            // The culture is read from the calling thread, so the result follows whatever UI
            // culture is set for the current request.
            IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.Report> result2 = translationController.TranslateReportTitles((IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.Report>)result1, System.Threading.Thread.CurrentThread.CurrentUICulture);
            result = (IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType>)result2;
            argResult1 = result;
            return argResult1;
        }

        public IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> GetLicensedCustomReports()
        {
            IEnumerable<jaltaRen.Configuration.BusinessObjects.Reporting.ReportType> argResult;
            // Filter and sort are set on the collection before Load runs, and the loaded
            // collection is returned as is.
            var reportTypes = new jaltaRen.Configuration.BusinessObjects.Reporting.ReportTypeCollection().Where(jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.Properties.CustomReportIsVisible, true).OrderBy((Csla.Core.IPropertyInfo)jaltaRen.Configuration.BusinessObjects.Reporting.ReportType.Properties.Name, System.ComponentModel.ListSortDirection.Ascending).Load();
            argResult = reportTypes;
            return argResult;
        }
    }
}
