namespace jaltaRen.MaintenanceAlarmDispatcher.Properties
{
    /// <summary>
    /// The dispatcher's strings (alarm feed and email texts), read from the embedded
    /// jaltaRen.MaintenanceAlarmDispatcher.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("jaltaRen.MaintenanceAlarmDispatcher.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ActiveZENVAFENAlarms => ResourceManager.GetString("ActiveZENVAFENAlarms", Culture);
        internal static string Active => ResourceManager.GetString("Active", Culture);
        internal static string ActiveAlarms => ResourceManager.GetString("ActiveAlarms", Culture);
        internal static string ActiveDescription => ResourceManager.GetString("ActiveDescription", Culture);
        internal static string AlarmsChanged => ResourceManager.GetString("AlarmsChanged", Culture);
        internal static string AllAlarmsCleared => ResourceManager.GetString("AllAlarmsCleared", Culture);
        internal static string Category => ResourceManager.GetString("Category", Culture);
        internal static string ChangedAlarms => ResourceManager.GetString("ChangedAlarms", Culture);
        internal static string ChangedDescription => ResourceManager.GetString("ChangedDescription", Culture);
        internal static string Classifier => ResourceManager.GetString("Classifier", Culture);
        internal static string Cleared => ResourceManager.GetString("Cleared", Culture);
        internal static string Critical => ResourceManager.GetString("Critical", Culture);
        internal static string EnterpriseStatus => ResourceManager.GetString("EnterpriseStatus", Culture);
        internal static string Fired => ResourceManager.GetString("Fired", Culture);
        internal static string KnowledgebaseLinkDescription => ResourceManager.GetString("KnowledgebaseLinkDescription", Culture);
        internal static string Major => ResourceManager.GetString("Major", Culture);
        internal static string Minor => ResourceManager.GetString("Minor", Culture);
        internal static string Name => ResourceManager.GetString("Name", Culture);
        internal static string NotesHeader => ResourceManager.GetString("NotesHeader", Culture);
        internal static string ReceivingNotificationReason => ResourceManager.GetString("ReceivingNotificationReason", Culture);
        internal static string Severity => ResourceManager.GetString("Severity", Culture);
        internal static string ShowInTimeZoneHeader => ResourceManager.GetString("ShowInTimeZoneHeader", Culture);
        internal static string Triggered => ResourceManager.GetString("Triggered", Culture);
        internal static string Value => ResourceManager.GetString("Value", Culture);
    }
}
