namespace jaltaRen.Forecasting.Properties
{
    /// <summary>
    /// The part's strings (the history dialog's filter names, column headers and the unassigned
    /// media server text), read from the embedded jaltaRen.Forecasting.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("jaltaRen.Forecasting.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string FilterByVoice => ResourceManager.GetString("FilterByVoice", Culture);
        internal static string FilterByEmail => ResourceManager.GetString("FilterByEmail", Culture);
        internal static string FilterByChat => ResourceManager.GetString("FilterByChat", Culture);
        internal static string FilterBySMS => ResourceManager.GetString("FilterBySMS", Culture);
        internal static string FilterByOpenMedia => ResourceManager.GetString("FilterByOpenMedia", Culture);
        internal static string FilterByReporting => ResourceManager.GetString("FilterByReporting", Culture);
        internal static string FilterByIsUnified => ResourceManager.GetString("FilterByIsUnified", Culture);
        internal static string FilterByVirtual => ResourceManager.GetString("FilterByVirtual", Culture);
        internal static string NotAssigned => ResourceManager.GetString("NotAssigned", Culture);
    }
}
