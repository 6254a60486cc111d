using System.Resources;

namespace jaltaRen.MCCWA.Resources
{
    /// <summary>
    /// The site's strings, from the embedded jaltaRen.MCCWA.Resources.Strings (Strings.resx).
    /// </summary>
    internal static class Strings
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("jaltaRen.MCCWA.Resources.Strings", typeof(Strings).Assembly);

        internal static string Standard403Title => ResourceManager.GetString(nameof(Standard403Title));
        internal static string Standard403Message => ResourceManager.GetString(nameof(Standard403Message));
        internal static string Standard404Title => ResourceManager.GetString(nameof(Standard404Title));
        internal static string Standard404Message => ResourceManager.GetString(nameof(Standard404Message));
        internal static string Standard450Title => ResourceManager.GetString(nameof(Standard450Title));
        internal static string Standard450Message => ResourceManager.GetString(nameof(Standard450Message));
        internal static string Standard500Title => ResourceManager.GetString(nameof(Standard500Title));
        internal static string Standard500Message => ResourceManager.GetString(nameof(Standard500Message));
        internal static string Standard501Title => ResourceManager.GetString(nameof(Standard501Title));
        internal static string Standard501Message => ResourceManager.GetString(nameof(Standard501Message));
        internal static string Standard507Title => ResourceManager.GetString(nameof(Standard507Title));
        internal static string Standard507Message => ResourceManager.GetString(nameof(Standard507Message));
        internal static string StatusDescription1 => ResourceManager.GetString(nameof(StatusDescription1));
        internal static string StatusDescription2 => ResourceManager.GetString(nameof(StatusDescription2));
        internal static string MaximumFileSizeExceeded => ResourceManager.GetString(nameof(MaximumFileSizeExceeded));
        internal static string NoEmailQueuesOrMailServers => ResourceManager.GetString(nameof(NoEmailQueuesOrMailServers));
        internal static string AgentNoLongerAnswersForQueue => ResourceManager.GetString(nameof(AgentNoLongerAnswersForQueue));
        internal static string NoEmailAgentAssociatedWithEmployee => ResourceManager.GetString(nameof(NoEmailAgentAssociatedWithEmployee));
        internal static string MessageSizeLimitExceededMegabytes => ResourceManager.GetString(nameof(MessageSizeLimitExceededMegabytes));
    }
}
