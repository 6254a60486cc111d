/*
 * Supplies resource strings, either from the compiled Resources or, when an override dictionary
 * has been set, from that dictionary.
 */
using System.Collections.Generic;
using DraleLio.Installer.Core.Properties;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  public static class DefaultResourcesWrapper
  {
    /// <summary>
    /// Static, so one override affects every caller in the process until it is replaced.
    /// </summary>
    private static Dictionary<string, object> mResourcesOverride = null;
    /// <summary>
    /// Passing null switches all properties back to the compiled resources.
    /// </summary>
    public static void SetOverride(Dictionary<string, object> resourcesOverride)
    {
      mResourcesOverride = resourcesOverride;
    }

    public static string InstallerFolderName
    {
      // With an override in place, a missing key throws KeyNotFoundException and a null value
      // throws on ToString; nothing falls back to Resources.
      get => mResourcesOverride != null
        ? mResourcesOverride["InstallerFolderName"].ToString()
        : DraleLio.Installer.Core.Properties.Resources.InstallerFolderName;
    }

    public static string CCPDeployFileNameWithExtension
    {
      get => mResourcesOverride != null
        ? mResourcesOverride["CCPDeployFileNameWithExtension"].ToString()
        : DraleLio.Installer.Core.Properties.Resources.CCPDeployFileNameWithExtension;
    }

    public static string RSPDeployFileNameWithExtension
    {
      get => mResourcesOverride != null
        ? mResourcesOverride["RSPDeployFileNameWithExtension"].ToString()
        : DraleLio.Installer.Core.Properties.Resources.RSPDeployFileNameWithExtension;
    }

  }
}
