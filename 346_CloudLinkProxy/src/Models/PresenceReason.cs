/*
 * Six presence reason strings whose values match their field names. Business hours and limit each
 * come as a within and an outside pair.
 */
namespace CloudLinkProxy.Models
{
    public static class PresenceReason
    {
        public const string New = "New";
        public const string WithinBusinessHours = "WithinBusinessHours";
        public const string OutsideBusinessHours = "OutsideBusinessHours";
        public const string WithinLimit = "WithinLimit";
        public const string OutsideLimit = "OutsideLimit";
        public const string Offline = "Offline";
    }
}
