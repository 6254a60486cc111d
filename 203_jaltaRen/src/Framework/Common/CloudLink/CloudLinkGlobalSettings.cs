namespace jaltaRen.Framework.Common.CloudLink
{
    using System;

    /// <summary>
    /// CloudLink settings shared by the programs that talk to CloudLink. CloudLinkCloud names the
    /// cloud (empty, or "public", for the public cloud; any other name is a dev cloud).
    /// </summary>
    public static class CloudLinkGlobalSettings
    {
        /// <summary>
        /// Stand-in: the id under which this product is registered with CloudLink's sign-in service.
        /// That registration is the vendor's and is not on this machine, so the id is empty.
        /// </summary>
        public const string CloudLinkAuthenticationClientId = "";

        /// <summary>
        /// Stand-in: the ids of the DraleLio and daemon applications registered with CloudLink (the
        /// CloudLink proxy creates its clients under them). Those registrations are the vendor's, so empty.
        /// </summary>
        public const string DralelioAppId = "";

        public const string DaemonAppId = "";

        /// <summary>
        /// Where CloudLink's sign-in sends the code: the login's own listener on this machine, at the
        /// port ({0}) of the program that asks.
        /// </summary>
        public const string CloudLinkGateway_Redirect_Uri = "http://localhost:{0}";

        public static string CloudLinkCloud
        {
            get { return Properties.Settings.Default.CloudLinkCloud; }
        }

        public static bool IsDevCloud
        {
            get { return !string.IsNullOrEmpty(CloudLinkCloud) && !string.Equals(CloudLinkCloud, "public", StringComparison.OrdinalIgnoreCase); }
        }
    }
}
