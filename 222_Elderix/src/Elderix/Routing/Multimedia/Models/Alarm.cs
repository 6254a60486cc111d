/*
 * Plain data holder pairing an alarm identifier with free-text details.
 */
namespace Elderix.Routing.Multimedia.Models
{
    public class Alarm
    {
        public string Identifier { get; set; }
        public string AdditionalInformation { get; set; }
    }
}
