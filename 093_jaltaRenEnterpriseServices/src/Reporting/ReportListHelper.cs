/*
 * Converts rows of a reporting query into display rows of DSClientReportDisplay, filling in
 * localized report names and status texts. Each display row copies plain columns, turns "1" text
 * flags into booleans, and picks the report name from one of three sources depending on whether
 * the report is flexible and whether its key is numeric. Only for reports named through the RDL
 * name lookup is the data file name prefixed with the rendered report location, fetched from the
 * reporting service held in a lazily created static field.
 */
using System;
using System.Data;
using jaltaRen.EnterpriseServices.Reporting.Types;
using jaltaRen.Framework.Common.Exceptions;

namespace jaltaRen.EnterpriseServices.Reporting
{
    internal class ReportListHelper
    {
        /// <summary>
        /// Shared by every caller in the process; created on first use by ReportingSvc and reused
        /// afterwards.
        /// </summary>
        static IEnterpriseReportingService m_reportingSvc;

        public static IEnterpriseReportingService ReportingSvc
        {
            get
            {
                if (m_reportingSvc == null)
                {
                    m_reportingSvc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
                }
                return m_reportingSvc;
            }
        }
        /// <summary>
        /// Walks the input rows in order and appends one display row per input row; an empty table
        /// yields an empty display set. The casts of FKNodeFamily and FKState need boxed int
        /// values, so any other column type or DBNull throws InvalidCastException.
        /// </summary>
        public static DSClientReportDisplay FillDisplayDataSetForReportsDataSet(DataTable ds, Lookup.Languages eLanguage)
        {
            DSClientReportDisplay dsDisplay = new DSClientReportDisplay();

            foreach (DataRow row in ds.Rows)
            {
                DSClientReportDisplay.ClientReportListRow newRow = dsDisplay.ClientReportList.NewClientReportListRow();

                newRow.Reporting = row["Reporting"].ToString();
                newRow.DataSetFileName = row["DataSetFileName"].ToString();
                newRow.DeviceName = row["DeviceName"].ToString();
                newRow.FKNodeFamilyKey = (int)row["FKNodeFamily"];
                newRow.FKState = (int)row["FKState"];


                // A flag counts as true only when its text is exactly "1"; "True", "0" or DBNull
                // (empty text) all give false.
                if (row["IsAutoDistribution"].ToString() == "1")
                    newRow.IsAutoDistribution = true;
                else
                    newRow.IsAutoDistribution = false;

                if (row["IsFlexibleReport"].ToString() == "1")
                    newRow.IsFlexibleReport = true;
                else
                    newRow.IsFlexibleReport = false;

                newRow.MediaServerName = row["MediaServerName"].ToString();

                // lookup report name
                if (row["IsFlexibleReport"].ToString() == "1")
                {
                    // Flexible reports keep the raw report key text as their name, with no
                    // translation.
                    newRow.ReportName = row["FkReport"].ToString();
                }
                else
                {
                    int intReport = -1;
                    // TryParse sets intReport to 0 when the text is not an integer, so a GUID key
                    // falls to the RDL branch below, while "42" is looked up as report 42 in the
                    // standard name table.
                    int.TryParse(row["FkReport"].ToString(), out intReport);

                    if (intReport > 0)
                    {
                        Lookup.Translation.ReportNames reportName = new jaltaRen.Lookup.Translation.ReportNames(eLanguage);
                        newRow.ReportName = reportName.getSingleStringValueForKey(intReport);
                    }
                    else
                    {

                        Lookup.Translation.RDLReportNames reportName = new Lookup.Translation.RDLReportNames(eLanguage);
                        newRow.ReportName = reportName.getSingleStringValueForKey(row["FKReport"].ToString());

                        // The data file name is prefixed only when present, costing one service
                        // call per such row; when the location lookup fails it returns an empty
                        // string and the name is left as it was.
                        if (row["DataSetFileName"] != System.DBNull.Value && !string.IsNullOrEmpty(row["DataSetFileName"].ToString()))
                        {
                            // Get report settings location
                            string strLocation = GetReportLocation();
                            newRow.DataSetFileName = strLocation + row["DataSetFileName"];
                        }


                    }
                }
                // The status text comes from the state key copied above, translated into the
                // requested language.
                Lookup.Translation.States states = new jaltaRen.Lookup.Translation.States(eLanguage);
                newRow.Status = states.getSingleStringValueForKey(newRow.FKState);
                newRow.ReportUniqueID = row["ReportUniqueID"].ToString();
                dsDisplay.ClientReportList.Rows.Add(newRow);
            }
            return dsDisplay;
        }

        /// <summary>
        /// Asks the reporting service for the rendered report location and ensures a trailing
        /// backslash, so "Reports" becomes "Reports\" and a file name can be appended directly. A
        /// response with errors gives an empty string.
        /// </summary>
        private static string GetReportLocation()
        {
            Messages.GetRenderedReportLocationRequest request = new jaltaRen.EnterpriseServices.Reporting.Messages.GetRenderedReportLocationRequest();
            request.RenderType = 1;

            Messages.GetRenderedReportLocationResponse response = ReportingSvc.GetRenderedReportLocation(request);

            if (response.HasErrors == false)
            {
                if (!response.Destination.EndsWith("\\"))
                {
                    response.Destination = response.Destination + "\\";
                }
                return response.Destination;
            }
            return string.Empty;
        }


    }
}
