namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// Where FreeswitchPlatform.Startup connects: a FreeSWITCH server's event socket (host, port, password).
    /// </summary>
    public class FreeswitchPlatformSettings : PlatformSettings
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Password { get; set; }
    }
}
