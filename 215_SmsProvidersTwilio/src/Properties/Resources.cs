namespace Sms.Providers.Twilio.Properties
{
    /// <summary>
    /// The provider's setting captions and validation messages, read from the embedded
    /// Sms.Providers.Twilio.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Sms.Providers.Twilio.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string PhoneNumber => ResourceManager.GetString("PhoneNumber", Culture);
        internal static string ProcessIncoming => ResourceManager.GetString("ProcessIncoming", Culture);
        internal static string AccountSid => ResourceManager.GetString("AccountSid", Culture);
        internal static string AuthToken => ResourceManager.GetString("AuthToken", Culture);
        internal static string DaysToSearch => ResourceManager.GetString("DaysToSearch", Culture);
        internal static string MessagesPerPage => ResourceManager.GetString("MessagesPerPage", Culture);
        internal static string AccountSidCannotBeBlank => ResourceManager.GetString("AccountSidCannotBeBlank", Culture);
        internal static string AuthTokenCannotBeBlank => ResourceManager.GetString("AuthTokenCannotBeBlank", Culture);
        internal static string DaysToSearchContainsInvalidNumberValidNumberMustBe1OrHigher => ResourceManager.GetString("DaysToSearchContainsInvalidNumberValidNumberMustBe1OrHigher", Culture);
        internal static string MessagesPerPageContainsInvalidNumberValidNumberMustBe1OrHigher => ResourceManager.GetString("MessagesPerPageContainsInvalidNumberValidNumberMustBe1OrHigher", Culture);
    }
}
