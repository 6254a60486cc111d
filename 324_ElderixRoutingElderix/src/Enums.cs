/*
 * Defines the string constants for the driver and auditor names used by the routing code.
 */
namespace Elderix.Routing.Elderix
{
    class Enums
    {
        public const string c_DRIVER_MIAUDIO = "MIAUDIO_DRIVER";
        public const string c_DRIVER_MITAI_PROXY = "MITAI_PROXY_DRIVER";
        public const string c_AUDITOR = "ELDERIX_AUDITOR";
    }
}
