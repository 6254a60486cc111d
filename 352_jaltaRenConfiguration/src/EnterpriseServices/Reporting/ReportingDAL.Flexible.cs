namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    // Apart from ReportingDAL.cs because these read the report's RDL (129's RDLDocument).
    public partial class ReportingDAL
    {
        /// <summary>
        /// Runs a flexible report: the procedure its RDL's ReportData query names, with the query's
        /// parameters as the submitted execute string and date range set them (the dates as given).
        /// </summary>
        public static DataSet ExecuteFlexibleReport(string executeString, string rdlContent, DateTime StartDate, DateTime EndDate)
        {
            jaltaRen.RDL.RDLDocument rdl = new jaltaRen.RDL.RDLDocument();
            rdl.Load(rdlContent);
            rdl.UpdateQueryParameters(executeString, StartDate, EndDate);
            return ExecuteReportData(rdl, StartDate, EndDate);
        }

        /// <summary>
        /// Runs an RDL report as its document stands once the report has set its query parameters
        /// (dates, device, intervals, days).
        /// </summary>
        public static DataSet ExecuteRDLReport(jaltaRen.RDL.RDLDocument rdl)
        {
            return ExecuteReportData(rdl, rdl.StartDate, rdl.EndDate);
        }

        private static DataSet ExecuteReportData(jaltaRen.RDL.RDLDocument rdl, DateTime StartDate, DateTime EndDate)
        {
            jaltaRen.RDL.DataSets reportData = rdl.DataSetField.Find(delegate(jaltaRen.RDL.DataSets ds) { return ds.Name == "ReportData"; });
            List<object> parameters = new List<object>();
            foreach (jaltaRen.RDL.QueryParameters queryParameter in reportData.Query.QueryParameters)
            {
                string name = queryParameter.Name.TrimStart('@');
                object value;
                jaltaRen.RDL.ReportParameterTypes parameterType;
                if (name == jaltaRen.RDL.ReportParameterTypes.StartDate.ToString()) value = StartDate;
                else if (name == jaltaRen.RDL.ReportParameterTypes.EndDate.ToString()) value = EndDate;
                else if (Enum.TryParse(name, out parameterType)) value = rdl.GetQueryParameterValue(parameterType);
                else value = queryParameter.Value;
                parameters.Add("@" + name);
                parameters.Add(value as string == string.Empty ? null : value);
            }
            return ExecuteReportProcedure(rdl.GetCommandText(), parameters.ToArray());
        }
    }
}
