using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Lookup;
using Languages = jaltaRen.Lookup.Languages;
using States = jaltaRen.Lookup.States;

namespace jaltaRen.RDL.Render
{
    /// <summary>
    /// Hands the report generator the renderer of an RDL report's output format. The rendering
    /// engine itself (RDL to Excel, PDF or HTML) is held by no file of the program, so each format
    /// gets a plain stand-in: it renders nothing and answers as a renderer that failed does, one
    /// tblReportProcessing row in state Failed, which the generator then records for the report.
    /// </summary>
    public static class ServiceFactory
    {
        public static IRDLRender RDLRenderer(RenderType renderType)
        {
            return new UnavailableRenderer();
        }

        private class UnavailableRenderer : IRDLRender
        {
            public DataSet Render(object report, Languages lang, DataSet data)
            {
                DSReportProcessing ret = new DSReportProcessing();
                DSReportProcessing.tblReportProcessingRow row = ret.tblReportProcessing.NewtblReportProcessingRow();
                row.DataSetFileName = string.Empty;
                row.ReportState = (int)States.Failed;
                row.GenerationComplete = false;
                ret.tblReportProcessing.Rows.Add(row);
                return ret;
            }
        }
    }
}
