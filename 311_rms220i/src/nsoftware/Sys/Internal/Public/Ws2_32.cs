namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    internal sealed class Ws2_32
    {
        public static string GetAliases(servent sv) { return rms220i.Ijo.T(sv); }
        /// <summary>
        /// Returns a servent; pass it to GetAliases to get its alias names as a string.
        /// </summary>
        public static servent GetServiceByName(string name, string protocol) { return rms220i.Ijo.U(name, protocol); }
        public static servent GetServiceByPort(int port, string protocol) { return rms220i.Ijo.a(port, protocol); }
    }
}
