/*
 * Supplies the restorer's settings, each read from an override dictionary when one is set and
 * otherwise from jaltaRen.BAL.Settings. SetOverride stores that dictionary in one static field
 * that every getter reads, so it must be called before the getters to change what they return.
 * Passing null to SetOverride switches them back to the normal settings.
 */
using System;
using System.Collections.Generic;

namespace BackupRestorer
{
  public static class SettingsWrapper
  {
    /// <summary>
    /// Null means no override; the getters then read the product settings.
    /// </summary>
    private static IDictionary<String, String> mSettingsOverride = null;

    public static void SetOverride(IDictionary<string, string> aSettingsOverride)
    {
      BackupRestorer.SettingsWrapper.mSettingsOverride = aSettingsOverride;
    }

    public static string GetInstallDir()
    {
      // There is no ContainsKey check here, so when an override is set it must hold an
      // "InstallDir" key or the dictionary indexer throws.
      if (SettingsWrapper.mSettingsOverride != null)
        return SettingsWrapper.mSettingsOverride["InstallDir"];
      else
        return jaltaRen.BAL.Settings.Server.InstallDir;
    }

    public static string GetEntrepriseIPAddress()
    {
      if (SettingsWrapper.mSettingsOverride != null)
        return SettingsWrapper.mSettingsOverride["EntrepriseIPAddress"];
      else
        return jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
    }

    public static string GetWorkflowDir()
    {
      // With an override set but no "WorkflowDir" key, this falls back to the product setting for
      // that key only.
      if (SettingsWrapper.mSettingsOverride != null && SettingsWrapper.mSettingsOverride.ContainsKey("WorkflowDir"))
        return SettingsWrapper.mSettingsOverride["WorkflowDir"];
      else
        return jaltaRen.BAL.Settings.Common.WorkflowDir;
    }

    public static string GetWorkflowCompiledDirr()
    {
      if (SettingsWrapper.mSettingsOverride != null && SettingsWrapper.mSettingsOverride.ContainsKey("WorkflowCompiledDir"))
        return SettingsWrapper.mSettingsOverride["WorkflowCompiledDir"];
      else
        return jaltaRen.BAL.Settings.Common.WorkflowCompiledDir;
    }

    public static bool GetSiteBasedSecurity()
    {
      // When any override is set this always returns false, whatever the dictionary holds.
      // Otherwise it returns the feature's flag, or false if the feature list lacks it.
      if ((SettingsWrapper.mSettingsOverride == null) && jaltaRen.BAL.Settings.Common.FeatureList.ContainsKey(jaltaRen.ZENVAFEN.DraleLioFeature.SiteBasedSecurity))
        return jaltaRen.BAL.Settings.Common.FeatureList[jaltaRen.ZENVAFEN.DraleLioFeature.SiteBasedSecurity];
      else
        return false;
    }

    public static string GetMigrateToMCCSimplifiedConfiguration()
    {
      if ((SettingsWrapper.mSettingsOverride != null && SettingsWrapper.mSettingsOverride.ContainsKey("MigrateToMCCSimplifiedConfiguration")))
        return SettingsWrapper.mSettingsOverride["MigrateToMCCSimplifiedConfiguration"];
      else
        return jaltaRen.BAL.Settings.Server.MigrateToMCCSimplifiedConfiguration;
    }

    public static string GetEnterpriseLanguageCode()
    {
      if ((SettingsWrapper.mSettingsOverride != null && SettingsWrapper.mSettingsOverride.ContainsKey("LanguageCode")))
        return SettingsWrapper.mSettingsOverride["LanguageCode"];
      else
        return jaltaRen.BAL.Settings.Server.LanguageCode;
    }
  }
}
