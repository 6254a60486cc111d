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
    }
}
