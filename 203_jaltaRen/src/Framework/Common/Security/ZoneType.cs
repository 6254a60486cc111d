/*
 * Security zone numbers 0 to 4, matching the zones MapUrlToZone returns.
 */
namespace jaltaRen.Framework.Common.Security
{
    public enum ZoneType
    {
        LocalMachine        = 0,
        Intranet            = 1,
        Trusted             = 2,
        Internet            = 3,
        Untrusted           = 4
    }
}
