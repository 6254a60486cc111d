using System.Resources;

namespace Elderix.DralelioConfig.Properties
{
    /// <summary>
    /// The site's strings, from the embedded Elderix.DralelioConfig.Properties.Resources (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("Elderix.DralelioConfig.Properties.Resources", typeof(Resources).Assembly);

        internal static string InsufficientPermissions => ResourceManager.GetString(nameof(InsufficientPermissions));
    }
}
