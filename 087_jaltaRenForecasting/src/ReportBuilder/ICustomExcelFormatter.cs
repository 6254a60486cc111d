namespace jaltaRen.Forecasting.ReportBuilder
{
    /// <summary>
    /// Written from its caller (ExcelReportBuilder.LoadCustomFormatter): the formatter that a
    /// rule file names by type; the builder hands itself over.
    /// </summary>
    public interface ICustomExcelFormatter
    {
        void SetReportBuilder(ExcelReportBuilder reportBuilder);
    }
}
