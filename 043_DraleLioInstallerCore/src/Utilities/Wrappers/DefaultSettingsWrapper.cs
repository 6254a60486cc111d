/*
 * Exposes installer settings so tests can swap them out. Each property reads from the static
 * override dictionary when one is set, and otherwise from the application's Settings.Default. The
 * switch covers the whole dictionary: once an override is set, every key read must be present in
 * it, because there is no per-key fallback.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System;
using DraleLio.Installer.Core.Properties;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  // Allows for injection of settings 
  // when working with settings directly is awkward
  public static class DefaultSettingsWrapper
  {
    /// <summary>
    /// Shared by all callers for the life of the process; set it to null to restore the real
    /// settings.
    /// </summary>
    private static Dictionary<string, object> mSettingsOverride = null;
    public static void SetOverride(Dictionary<string, object> aSettingsOverride) {
      mSettingsOverride = aSettingsOverride;
    }

    public static bool ForceDeployAllFiles
    {
      // Convert.ToBoolean accepts either a bool or a string such as "True"/"false" in the
      // override.
      get => mSettingsOverride != null
        ? Convert.ToBoolean(mSettingsOverride["ForceDeployAllFiles"])
        : DraleLio.Installer.Core.Properties.Settings.Default.ForceDeployAllFiles;
    }

    public static string DatabaseName
    {
      get => mSettingsOverride != null
        ? mSettingsOverride["DatabaseName"].ToString()
        : DraleLio.Installer.Core.Properties.Settings.Default.DatabaseName;
    }

    public static bool ForceVerifyDeploymentOfFiles
    {
      get => mSettingsOverride != null
        ? Convert.ToBoolean(mSettingsOverride["ForceVerifyDeploymentOfFiles"])
        : DraleLio.Installer.Core.Properties.Settings.Default.ForceVerifyDeploymentOfFiles;
    }
    public static StringCollection SetupFileNames
    {
      // A direct cast, so the override value must already be a StringCollection.
      get => mSettingsOverride != null
        ? (StringCollection)mSettingsOverride["SetupFileNames"]
        : DraleLio.Installer.Core.Properties.Settings.Default.SetupFileNames;
    }
    public static StringCollection SetupFolderNames
    {
      get => mSettingsOverride != null
        ? (StringCollection)mSettingsOverride["SetupFolderNames"]
        : DraleLio.Installer.Core.Properties.Settings.Default.SetupFolderNames;
    }
    public static SevenZip.CompressionLevel CompressionLevel
    {
      // The override value must be a boxed CompressionLevel from the SevenZip library.
      get => mSettingsOverride != null
        ? (SevenZip.CompressionLevel)mSettingsOverride["CompressionLevel"]
        : DraleLio.Installer.Core.Properties.Settings.Default.CompressionLevel;
    }

    public static bool UseTransactionForSQLScript
    {
      // Unlike the other flags, this is a direct unboxing cast, so a string such as "true" in the
      // override throws InvalidCastException.
      get => mSettingsOverride != null
        ? (bool)mSettingsOverride["UseTransactionForSQLScript"]
        : DraleLio.Installer.Core.Properties.Settings.Default.UseTransactionForSQLScript;
    }

    public static bool ForceRepackageRedistributables
    {
      get => mSettingsOverride != null
        ? Convert.ToBoolean(mSettingsOverride["ForceRepackageRedistributables"])
        : DraleLio.Installer.Core.Properties.Settings.Default.ForceRepackageRedistributables;
    }
  }
}
