/*
 * Lists the custom report types flagged visible, sorted by name, and offers a variant whose titles
 * are translated. The translated list is built by loading the untranslated list first and passing
 * it to a TranslationController.
 */
using System.ComponentModel;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reporting;

namespace jaltaRen.ZenvafenWebControllers {
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.Reporting;

	public class HelpAboutController {
		#region Methods


		public IEnumerable<ReportType> GetCustomReports() {
			// Get the translation controller
			TranslationController lController = new TranslationController();

			//Get the reports normally
			var lReports = GetLicensedCustomReports();

			// The culture comes from the calling thread, so the same data can give different
			// titles on different threads.
			return lController.TranslateReportTitles(lReports, System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		public IEnumerable<ReportType> GetLicensedCustomReports() {

			// Only rows with CustomReportIsVisible equal to true are loaded, ordered by Name
			// ascending.
			return new ReportTypeCollection()
				.Where(ReportType.Properties.CustomReportIsVisible, true)
				.OrderBy(ReportType.Properties.Name,ListSortDirection.Ascending)
				.Load();

		}
		#endregion
	}
}
