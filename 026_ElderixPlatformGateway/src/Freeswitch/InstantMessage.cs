/*
 * Carries one instant message as plain settable strings: sender, recipient, their user parts,
 * type, Uuid and message text.
 */
namespace Elderix.PlatformGateway.Freeswitch
{
    public class InstantMessage
    {
        public string From { get; set; }
        public string FromUser { get; set; }
        public string To { get; set; }
        public string ToUser { get; set; }
        public string Type { get; set; }
        public string Uuid { get; set; }
        public string Message { get; set; }
    }
}
