/*
 * Admin tag key names, held as compile-time string constants.
 */
namespace CloudLinkProxy.Models
{
    public static class AdminTagKey
    {
        public const string EmployeeId = "EmployeeId";
        public const string ChatEnabled = "ChatEnabled";
    }
}
