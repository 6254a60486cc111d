/*
 * Replaces report titles with names translated for a culture, looked up by each report's numeric
 * id through ReportNames. The inbox variant leaves any report that has a flexible name unchanged,
 * while the report-type variant renames every entry.
 */
namespace jaltaRen.ZenvafenWebControllers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using jaltaRen.Configuration.BusinessObjects.Reporting;
    using jaltaRen.Reporting.Translation;
    using jaltaRen.Lookup.Translation;

    /// <summary>
    /// Use this class to help facilitate the use of multiple language support in the Ui
    /// </summary>
    public class TranslationController
    {
        public IEnumerable<Report> TranslateInboxReportTitles(IEnumerable<Report> reports, CultureInfo aCulture)
        {
            ReportNames tNames = new ReportNames();

            // A List passed in is reused as it is, so its objects are renamed in place. Any other
            // sequence is materialised once, so the returned items are the same objects that were
            // renamed.
            List<Report> daList = reports as List<Report> ?? reports.ToList();

            foreach (Report r in daList)
            {
                // A report with its own flexible name keeps its Name untouched.
                if (string.IsNullOrEmpty(r.FlexibleReportName))
                {
                    r.Name = tNames.GetTranslatedReportName(Convert.ToInt32(r.ReportID), aCulture);
                }
            }

            return daList;
        }

        public IEnumerable<ReportType> TranslateReportTitles(IEnumerable<ReportType> reports, CultureInfo aCulture)
        {
            ReportNames tNames = new ReportNames();

            List<ReportType> daList = reports as List<ReportType> ?? reports.ToList();

            foreach (ReportType r in daList)
            {
                // Every report type is renamed, with ReportId converted to an int for the lookup.
                r.Name = tNames.GetTranslatedReportName(Convert.ToInt32(r.ReportId), aCulture);
            }

            return daList;
        }
    }
}
