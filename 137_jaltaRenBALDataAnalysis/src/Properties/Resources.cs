namespace jaltaRen.BAL.DataAnalysis.Properties
{
    /// <summary>
    /// The part's strings (the blocked-login details), read from the embedded
    /// jaltaRen.BAL.DataAnalysis.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("jaltaRen.BAL.DataAnalysis.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AdditionalDetails => ResourceManager.GetString("AdditionalDetails", Culture);
        internal static string NoMultimediaLicense => ResourceManager.GetString("NoMultimediaLicense", Culture);
        internal static string PartyConf => ResourceManager.GetString("PartyConf", Culture);
        internal static string NoVoiceLicense => ResourceManager.GetString("NoVoiceLicense", Culture);
    }
}
