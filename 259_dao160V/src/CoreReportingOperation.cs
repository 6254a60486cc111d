/*
 * Holds the core reporting endpoint and the input descriptions for reporting queries, for
 * subclasses that build data requests from them.
 */
using dao160V;

namespace dao160V
{
  class CoreReportingOperation : AnalyticsJsonOperation
  {
    /// <summary>
    /// This is the base URL only; ReportDataOperation appends its query string after a '?'.
    /// </summary>
    public static string ReportingUrl = "https://www.googleapis.com/analytics/v3/data/ga";
    /// <summary>
    /// ReportDataOperation.w refuses to run without profileid, startdate, enddate or metrics.
    /// </summary>
    public static string ReportingInputs = "<input name=profileid          desc='The profile to retrieve data for.' />" +
                             "<input name=metrics            desc='A list of comma-separated metrics.' />" +
                             "<input name=startdate          desc='Start date for fetching Analytics data. Either a date string or a relative date (ex: today, yesterday, or #daysAgo).' />" +
                             "<input name=enddate            desc='End date for fetching Analytics data. Either a date string or a relative date (ex: today, yesterday, or #daysAgo).' />" +
                             "<input name=dimensions         desc='A list of comma-separated dimensions for your Analytics data.' />" +
                             "<input name=filter             desc='Dimension or metric filters that restrict the data returned for your request.' />" +
                             "<input name=samplinglevel      desc='The desired sampling level.' values='DEFAULT,FASTER,HIGHER_PRECISION' default='DEFAULT' />";
  }
}
