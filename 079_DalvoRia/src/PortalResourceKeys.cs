namespace DalvoRia
{
    /// <summary>
    /// The states of an employee portal event that the portal control's status check list offers,
    /// numbered as jaltaRen.CCS.Common.RequestState where the name matches (Trade 2, Rejected 4,
    /// Pending 5, Approved 6, Denied 7); Disabled (an empty bid) takes the next free number.
    /// </summary>
    public enum PortalEventStatuses
    {
        Traded = 2,
        Rejected = 4,
        Pending = 5,
        Approved = 6,
        Declined = 7,
        Disabled = 8,
    }

    /// <summary>
    /// Ids of the page-wide strings of the ZENVAFENWebstrings global resources
    /// (ResourceHelper.getResString); no file gives their numbers.
    /// </summary>
    public enum PageWideResourceKeysEnum
    {
        CustomValidationErrorsEncountered = 0,
    }

    /// <summary>
    /// Ids of the drop down header strings of the ZENVAFENWebstrings global resources.
    /// </summary>
    public enum DDLHeaderResourceTextEnum
    {
        INVALID_DURATION_ERROR = 0,
    }

    /// <summary>
    /// Ids of the report pages' titles that the page header reads from ?pageTitleKey=.
    /// </summary>
    public enum ReportPageResourceKeysEnum
    {
        ReportsMenuCreateReport = 0,
        ReportsMenuScheduleReport = 1,
    }

    /// <summary>
    /// Ids of the section titles that the page header reads from ?sectionTitleKey=.
    /// </summary>
    public enum SectionHeadingResourceKeysEnum
    {
        DrillDownReports = 0,
        ScheduledReports = 1,
    }
}
