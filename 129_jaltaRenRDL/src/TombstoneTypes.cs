namespace jaltaRen.RDL
{
    /// <summary>
    /// Title slots backed by int, numbered 0 to 6 from DateRangeTitle_value to FilterTitle_Value.
    /// </summary>
    public enum TombstoneTypes : int
    {
        DateRangeTitle_value = 0,
        CreatedByTitle_value,
        CreateDateTitle_value,
        SiteTitle_value,
        DeviceTitle_value,
        ReportTitle_value,
        FilterTitle_Value,
    }
}
