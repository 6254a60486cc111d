namespace jaltaRen.MCC.Server.Common.Properties
{
    /// <summary>
    /// The part's strings (search aliases, system notes, errors), read from the embedded
    /// jaltaRen.MCC.Server.Common.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("jaltaRen.MCC.Server.Common.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string agent => ResourceManager.GetString("agent", Culture);
        internal static string bcc => ResourceManager.GetString("bcc", Culture);
        internal static string Body => ResourceManager.GetString("Body", Culture);
        internal static string cc => ResourceManager.GetString("cc", Culture);
        internal static string date => ResourceManager.GetString("date", Culture);
        internal static string deleted => ResourceManager.GetString("deleted", Culture);
        internal static string failed => ResourceManager.GetString("failed", Culture);
        internal static string failures => ResourceManager.GetString("failures", Culture);
        internal static string from => ResourceManager.GetString("from", Culture);
        internal static string InProgress => ResourceManager.GetString("InProgress", Culture);
        internal static string MailDoesNotExist => ResourceManager.GetString("MailDoesNotExist", Culture);
        internal static string nickname => ResourceManager.GetString("nickname", Culture);
        internal static string Pending => ResourceManager.GetString("Pending", Culture);
        internal static string queue => ResourceManager.GetString("queue", Culture);
        internal static string QueueDoesNotExist => ResourceManager.GetString("QueueDoesNotExist", Culture);
        internal static string Subject => ResourceManager.GetString("Subject", Culture);
        internal static string System => ResourceManager.GetString("System", Culture);
        internal static string TheSystemChangedTheStateOfTheCaseTo => ResourceManager.GetString("TheSystemChangedTheStateOfTheCaseTo", Culture);
        internal static string TheSystemClosedTheCaseAfterXDays => ResourceManager.GetString("TheSystemClosedTheCaseAfterXDays", Culture);
        internal static string TheSystemCouldntSend => ResourceManager.GetString("TheSystemCouldntSend", Culture);
        internal static string TheSystemCreatedTheCaseWithAPendingState => ResourceManager.GetString("TheSystemCreatedTheCaseWithAPendingState", Culture);
        internal static string TheSystemRemovedTheFollowingRejectedEmailAddresses => ResourceManager.GetString("TheSystemRemovedTheFollowingRejectedEmailAddresses", Culture);
        internal static string TheSystemResolvedTheCaseAfterXDays => ResourceManager.GetString("TheSystemResolvedTheCaseAfterXDays", Culture);
        internal static string to => ResourceManager.GetString("to", Culture);
        internal static string WaitingForCustomer => ResourceManager.GetString("WaitingForCustomer", Culture);
    }
}
