/*
 * Media server kinds; Unknown is zero, so unset values read Unknown.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum MediaServerType
    {
        Unknown = 0, Mcd, Sip, Email, Chat, Sms, OpenMedia
    }
}
