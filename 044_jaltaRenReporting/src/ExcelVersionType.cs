namespace jaltaRen.Reporting
{
    /// <summary>
    /// The values of the service's ExcelVersion setting (default 0): the Excel format a report
    /// rendered as Excel is saved in, .xls for 2000 and 2003, .xlsx for 2007.
    /// </summary>
    public enum ExcelVersionType
    {
        Excel2000 = 0,
        Excel2003 = 1,
        Excel2007 = 2,
    }
}
