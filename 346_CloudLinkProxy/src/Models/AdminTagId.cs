/*
 * Admin tag identifier strings, as constants inlined into calling code at compile time.
 */
namespace CloudLinkProxy.Models
{
    public static class AdminTagId
    {
        public const string DralelioUser = "DraleLioBusiness";
        public const string DralelioProductVersion = "MiCCBProductVersion";
        public const string DralelioServerVersion = "MiCCBServerVersion";
    }
}
