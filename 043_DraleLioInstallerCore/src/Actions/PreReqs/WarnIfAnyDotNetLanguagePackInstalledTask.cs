/*
 * Scans the Uninstall key under HKLM for any subkey name, value name or value data that contains
 * both ".NET Framework" phrases case-insensitively. It searches with the 32-bit registry calls
 * first and, on a 64-bit OS only, with the default calls. The first match adds one warning and
 * returns from Process; the finally block still calls ConfigureErrorDetail, so the warning is
 * reported. Failures on a single key or value are logged and skipped. Only a failure outside those
 * per-item handlers adds the generic error message.
 */
using Microsoft.Win32;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
  /// <summary>
  /// Checks if any of the .Net language packs are installed on this system. .NET language packs inferere with general
  /// operation of the installed software. Since language packs are unnecessary for the application to run,
  /// the user is alereted that the language packs are installed but are not required to run the installed software.
  /// </summary>
  public class WarnIfAnyDotNetLanguagePackInstalledTask : BaseActionTask
  {
    private readonly IRegistryManager mRegistryManager;

    private const string mUninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
    /// <summary>
    /// Both keywords must appear: "Microsoft .NET Framework 4.5 Language Pack" matches, while
    /// "Microsoft .NET Framework 4.5" alone does not.
    /// </summary>
    private static readonly IEnumerable<string> LanguagePackKeywords = new[]  {"Microsoft .NET Framework", "Language Pack"};

    public WarnIfAnyDotNetLanguagePackInstalledTask(IRegistryManager registryManager)
    {
      mRegistryManager = registryManager;
    }

    public WarnIfAnyDotNetLanguagePackInstalledTask() : this(new RegistryManager())
    {
    }

    public override void Process()
    {
      if (GlobalData.ConfigurationData.UninstallMode)
      {
        return;
      }

      ClearErrorDetail();
      try
      {
        // First pass uses the manager's 32-bit variants; the same relative path is used for both
        // passes.
        string[] array = mRegistryManager.Get32BitSubKeyNames(RegistryHive.LocalMachine, mUninstallKey);
        foreach (var key in array)
        {
          try
          {
            // Returning from inside try still runs finally, so the warning added by the match is
            // reported.
            if(CheckForDotNETLanguagePack(key))
              return;

            var values = mRegistryManager.Get32BitValueNames(RegistryHive.LocalMachine, mUninstallKey + "\\" + key);
            foreach (var val in values)
            {
              if(CheckForDotNETLanguagePack(val))
                return;
              // Value data is read as a string; null data is skipped by the check below.
              string value = mRegistryManager.GetKeyValue32Bit(RegistryHive.LocalMachine, mUninstallKey + "\\" + key, val);

              try
              {
                // This inner try covers only the keyword check; failures reading names or values
                // fall through to the per-key catch, which moves on to the next key.
                if (value != null && CheckForDotNETLanguagePack(value))
                  return;
              }
              catch (Exception e)
              {
                Logger.Log(Level.Warning, "Warning, could not access registry value {0}. Exception: {1}", val, e);
              }
            }
          }
          catch (Exception e)
          {
            Logger.Log(Level.Warning, "Warning, could not access registry key {0}. Exception: {1}", key, e);
          }
        }

        // Reached only if the first pass found nothing; on a 32-bit OS the first pass is the only
        // pass.
        if (Environment.Is64BitOperatingSystem)
        {
          string[] array2 = mRegistryManager.GetSubKeyNames(RegistryHive.LocalMachine, mUninstallKey);
          foreach (var key in array2)
          {
            try
            {
              if (CheckForDotNETLanguagePack(key))
                return;

              var values = mRegistryManager.GetValueNames(RegistryHive.LocalMachine, mUninstallKey + "\\" + key);
              foreach (var val in values)
              {
                if (CheckForDotNETLanguagePack(val))
                  return;

                string value = mRegistryManager.GetKeyValue(RegistryHive.LocalMachine, mUninstallKey + "\\" + key, val);
                try
                {
                  if (value != null && CheckForDotNETLanguagePack(value))
                    return;
                }
                catch (Exception e)
                {
                  Logger.Log(Level.Warning, "Warning, could not access registry value {0}. Exception: {1}", val, e);
                }
              }
            }
            catch (Exception e)
            {
              Logger.Log(Level.Warning, "Warning, could not access registry key {0}. Exception: {1}", key, e);
            }
          }
        }
      }
      catch (Exception exception)
      {
        // Covers failures outside the per-key handlers, such as listing the Uninstall subkeys, and
        // turns them into a user-facing message.
        Logger.Log(Level.Error, "Error occurred while checking the registry for antivirus installations. Exception: {0}", exception);
        mErrors.AppendLine(
          "An unknown error has occurred while checking for a Microsoft .NET Framework Language Pack on this system. Some language packs may interfere with the installed applications, for optimal performance it is recommended to uninstall any language packs.");
      }
      finally
      {
        ConfigureErrorDetail(ErrorSeverity.Warning, null);
      }
    }

    /// <summary>
    /// Lowercases both the input and each keyword on every call, making the test case-insensitive;
    /// every keyword must be a substring.
    /// </summary>
    private bool CheckForDotNETLanguagePack(string subkeyName)
    {
      if (LanguagePackKeywords.All(keyword => subkeyName.ToLower().Contains(keyword.ToLower())))
      {
        // Records the message before returning true; since callers return on the first true, at
        // most one warning is added per run.
        AddError(subkeyName);
        return true;
      }
      return false;
    }

    private void AddError(string name)
    {
      // The matching name goes only to the log; the user-facing text is the same for every pack.
      Logger.Log(Level.Warning, "A .NET Language pack {0} was found on this sytem. Warning user to turn it off.", name);
      mErrors.AppendLine(
        "A Microsoft .NET Framework Language Pack has been detected on the system. Some language packs may interfere with the installed applications, for optimal performance it is recommended to uninstall any language packs.");
    }
  }
}
