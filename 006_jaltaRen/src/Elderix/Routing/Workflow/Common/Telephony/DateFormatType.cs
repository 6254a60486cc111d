namespace Elderix.Routing.Workflow.Common.Telephony
{
    /// <summary>
    /// No explicit values, so DollarsOnly is 0.
    /// </summary>
    public enum CurrencyFormatType
    {
        DollarsOnly,
        DollarsAndCents,
        CurrencyAndCents = 2,
        CurrencyOnly = 3,
        Decimal = 4,
        Dollar = 5,
        Euro = 6,
        Regular = 7,
        ShowWithDecimalPoints = 8,
    }

    /// <summary>
    /// Formats in which a date can be presented.
    /// </summary>
    public enum DateFormatType
    {
        /// <summary>
        /// No format for date.
        /// </summary>
        None = -1,

        /// <summary>
        /// DD-MM
        /// </summary>
        DDMM = 0,

        /// <summary>
        /// MM-DD
        /// </summary>
        MMDD,

        /// <summary>
        /// DD-MM-YY
        /// </summary>
        DDMMYY,

        /// <summary>
        /// MM-DD-YY
        /// </summary>
        MMDDYY,

        /// <summary>
        /// MMDD No year
        /// </summary>
        MMDDNoYear,

        /// <summary>
        /// DDMM No year
        /// </summary>
        DDMMNoYear,
        CustomDateFormat = 6,
        Date = 7,
        YYMMDD = 8,
        ISO8601 = 9,
        DDMMYYYY = 10,
        MMDDYYYY = 11,
    }
}
