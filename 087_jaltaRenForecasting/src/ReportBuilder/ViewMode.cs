namespace jaltaRen.Forecasting.ReportBuilder
{
    /// <summary>
    /// Written from its callers (ExcelReportBuilder, ExportForecasting): whether Excel is shown
    /// while the report is built, once it is built, or not at all.
    /// </summary>
    public enum ViewMode
    {
        NotInteractive,
        Interactive,
        InteractiveOnceReportIsBuilt
    }
}
