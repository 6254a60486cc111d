/*
 * Describes a media server device whose principal id is its DeviceId and whose names come from
 * Name.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace CloudLinkProxy.Models
{
    public class MediaServerModel : DeviceModel
    {
        public string AutoResponseUserName { get; set; }

        public int SessionIdleTimeout { get; set; }
        public bool UseAgentNickname { get; set; }

        public override string GetPrincipalId()
        {
            return DeviceId.ToString();
        }

        public override string GetDeviceType()
        {
            return "MediaServer";
        }

        public override string GetDeviceName()
        {
            return Name;
        }

        public override string GetDisplayName()
        {
            // Only a null AutoResponseUserName falls back to Name; an empty one is returned as is.
            return AutoResponseUserName ?? Name;
        }
    }
}
