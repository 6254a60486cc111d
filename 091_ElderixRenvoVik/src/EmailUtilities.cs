using System;
using System.Globalization;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;

namespace Elderix.RenvoVik
{
    /// <summary>
    /// E-mail address helpers of the site's controllers and services.
    /// </summary>
    public static class EmailUtilities
    {
        /// <summary>
        /// True when the text is one well-formed e-mail address.
        /// </summary>
        public static bool CheckValidEmail(string email) => new RegexUtility().IsValidEmail(email);

        /// <summary>
        /// The first moment (UTC) of the month a conversation's MonthYearCreated names ("MMyyyy", as the models write it:
        /// "032017" gives 2017-03-01); null when the text is empty or not in that form, so the search walks every roll.
        /// </summary>
        public static DateTime? GetDateCreatedFromMonthYearString(string monthYear)
        {
            if (DateTime.TryParseExact(monthYear, "MMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime date))
            {
                return DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
            return null;
        }
    }
}
