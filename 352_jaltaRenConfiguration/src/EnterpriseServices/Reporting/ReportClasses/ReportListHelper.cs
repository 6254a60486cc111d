/*
 * Turns raw report rows into DSClientReportDisplay rows, translating state and report names into
 * the requested language. A report's name comes from one of three sources, depending on the row.
 * For RDL-style reports, the data-set file name is prefixed with the rendered-report folder
 * returned by the reporting service. That service proxy is created on first use and then kept in a
 * static field for all later calls.
 */
using System;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;

using Languages = jaltaRen.Lookup.Languages;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses
{
	internal class ReportListHelper
	{
		static IEnterpriseReportingService m_reportingSvc;
		public ReportListHelper()
		{
		}

		public static IEnterpriseReportingService ReportingSvc
		{
			get
			{
				if (m_reportingSvc==null)
				{
					m_reportingSvc = ServiceFactory.Reporting.CreateEnterpriseReportingService();
				}
				return m_reportingSvc;
			}
		}


		public static DSClientReportDisplay FillDisplayDataSetForReportsDataSet (DataTable ds, Languages eLanguage)
		{
			DSClientReportDisplay dsReports = new DSClientReportDisplay();
			foreach (DataRow row in ds.Rows)
			{
				DSClientReportDisplay.ClientReportListRow displayRow = dsReports.ClientReportList.NewClientReportListRow();
				displayRow.Reporting = row["Reporting"].ToString();
				displayRow.DataSetFileName = row["DataSetFileName"].ToString();
				displayRow.DeviceName = row["DeviceName"].ToString();
				// These direct int casts require the columns to hold non-null integers; a DBNull
				// value throws InvalidCastException.
				displayRow.FKNodeFamilyKey = (int)row["FKNodeFamily"];
				displayRow.FKState = (int)row["FKState"];
				
				// A flag counts as true only when its text is exactly "1"; any other value,
				// including DBNull, gives false.
				if (row["IsAutoDistribution"].ToString() == "1")
					displayRow.IsAutoDistribution = true;
				else
					displayRow.IsAutoDistribution = false;

				if (row["IsFlexibleReport"].ToString() == "1")
					displayRow.IsFlexibleReport = true;
				else
					displayRow.IsFlexibleReport = false;
				
				displayRow.MediaServerName = row["MediaServerName"].ToString();

				// Flexible reports and classifier 9 rows show FkReport as it is. Otherwise a
				// positive numeric key is looked up in ReportNames, and anything else, such as a
				// non-numeric key that TryParse leaves at 0, goes through RDLReportNames.
				if (row["IsFlexibleReport"].ToString() == "1" || row["ReportGroupClassifier"].ToString() == "9")
				{
					displayRow.ReportName = row["FkReport"].ToString();
				}
				else
				{
					int iReportkey = -1;
					int.TryParse (row["FkReport"].ToString(), out iReportkey);
					if(iReportkey > 0)
					{
						ReportNames names = new jaltaRen.Lookup.Translation.ReportNames(eLanguage);
						displayRow.ReportName = names.getSingleStringValueForKey(iReportkey);
					}
					else
					{
						RDLReportNames names = new jaltaRen.Lookup.Translation.RDLReportNames(eLanguage);
						
						displayRow.ReportName = names.getSingleStringValueForKey(row["FKReport"].ToString());
						// Only a non-empty file name gets the folder prefix; for example, folder
						// C:\Out with a.xml gives C:\Out\a.xml.
						if ((row["DataSetFileName"] != System.DBNull.Value) && ! (string.IsNullOrEmpty(row["DataSetFileName"].ToString())))
						{
							string sPath = GetReportLocation();
							displayRow.DataSetFileName = sPath + row["DataSetFileName"]?.ToString();
						}
					}
				}
				jaltaRen.Lookup.Translation.States state = new jaltaRen.Lookup.Translation.States(eLanguage);
				displayRow.Status = state.getSingleStringValueForKey(displayRow.FKState);
				displayRow.ReportUniqueID = row["ReportUniqueID"].ToString();
				dsReports.ClientReportList.Rows.Add(displayRow);
			}
			return dsReports;
		}

		static private string GetReportLocation()
		{
			GetRenderedReportLocationRequest request = new GetRenderedReportLocationRequest();
			request.RenderType = 1;
			GetRenderedReportLocationResponse response = ReportingSvc.GetRenderedReportLocation(request);
			// On an error response an empty string is returned, so the file name keeps no prefix.
			// A missing trailing backslash is added so that plain concatenation forms a path.
			if (!response.HasErrors)
			{
				if (!response.Destination.EndsWith(@"\"))
					response.Destination = response.Destination + @"\";
				return response.Destination;
			}
			return string.Empty;
		}

	}
}
