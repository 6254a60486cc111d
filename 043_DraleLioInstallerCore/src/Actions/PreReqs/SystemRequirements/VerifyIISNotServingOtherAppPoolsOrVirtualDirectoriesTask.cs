/*
 * Warns when IIS 7 or later hosts a site missing from the configured DefaultWebSites list, or an
 * app pool that matches neither a default keyword nor an acceptable pool name. The check is
 * skipped in uninstall mode, or when the InetStp MajorVersion registry value is below 7 or
 * unreadable. IIS and registry access go through injected wrappers; the default constructor
 * supplies concrete ones. A finding only sets a flag, and the single misconfiguration message is
 * added in finally.
 */
using Microsoft.Win32;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;
using System.Linq;

namespace DraleLio.Installer.Core.Actions.PreReqs.SystemRequirements
{
  /// <summary>
  /// Verifies that only the default web sites and the default or acceptable application pools are present in IIS
  /// </summary>
  public class VerifyIISNotServingOtherAppPoolsOrVirtualDirectoriesTask : BaseActionTask
  {
    private readonly IServerManagerWrapper mServerManager;
    private readonly IRegistryManager mRegistryManager;

    public VerifyIISNotServingOtherAppPoolsOrVirtualDirectoriesTask(IServerManagerWrapper serverManager, IRegistryManager registryManager)
    {
      mServerManager = serverManager;
      mRegistryManager = registryManager;
    }

    public VerifyIISNotServingOtherAppPoolsOrVirtualDirectoriesTask() : this(new ServerManagerWrapper(), new RegistryManager())
    {
    }

    public override void Process()
    {
      // no need to verify IIS in case of an uninstall task
      if (GlobalData.ConfigurationData.UninstallMode || !IsIIS7OrHigherInstalled())
      {
        Logger.Log(Level.Verbose,"Skipping checking for non-default IIS websites and app pools because either this is an uninstall or IIS 7 or higher is not installed.");
        return;
      }

      ClearErrorDetail();
      // Set inside the loops and read in finally, so the message appears once however many
      // offending sites or pools exist.
      bool isIisMisconfigured = false;
      try
      {
        String[] siteNames = mServerManager.GetSiteNames().ToArray();

        foreach (string site in siteNames)
        {
          if (IsNotADefaultWebSite(site))
          {
            Logger.Log(Level.Warning, "The following IIS Web Site was discovered: '{0}'. This is not a default IIS web site, the system may not perform in an optimal state.", site);
            isIisMisconfigured = true;
            // Leaves the site loop at the first non-default site, so no further sites or pools are
            // examined.
            break;
          }

          String[] appPoolNames = mServerManager.GetApplicationPoolNames(site).ToArray();

          foreach (string appPool in appPoolNames)
          {
            if (IsNotDefaultOrAcceptableApplicationPool(appPool))
            {
              Logger.Log(Level.Warning, "The following IIS Web Site '{0}' contains an application pool '{1}' which is not a default application pool. The system may not perform in an optimal state.", site, appPool);
              isIisMisconfigured = true;
              // Leaves only the app-pool loop; the outer loop continues with the next site.
              break;
            }
          }
        }
      }
      catch (Exception e)
      {
        Logger.Log(Level.Warning, "Exception occurred while checking if this system contains non-default IIS Sites, Application Pools. Exception: {0}", e);
        mErrors.AppendLine("An unknown error occurred while checking for non-default IIS websites and application pools. For optimal performance it is recommended to only host the default IIS websites and application pools.");
      }
      finally
      {
        // Checked in finally, so if an exception follows a finding, both the exception message and
        // the misconfiguration message are added.
        if (isIisMisconfigured)
        {
          mErrors.AppendLine(
            "The installation has found non-default IIS Web Sites or Application Pools. For optimal performance it is recommended to only host the default IIS websites and application pools.");
        }
        ConfigureErrorDetail(ErrorSeverity.Warning, null);
      }
    }

    private bool IsIIS7OrHigherInstalled()
    {
      try
      {
        // Reads the integer MajorVersion under HKLM\SOFTWARE\Microsoft\InetStp; a value of 10
        // returns true and 6 returns false.
        int version = mRegistryManager.GetKeyValueGeneric<int>(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\InetStp\", "MajorVersion");
        return version >= 7;
      }
      catch (Exception e)
      {
        Logger.Log(Level.Warning, "Exception occurred while attempting to read registry key {0} for value {1} . Exception: {2}", @"HKLM\SOFTWARE\Microsoft\InetStp\", "MajorVersion", e);
        // Any read failure is treated as IIS not being installed, which skips the whole check.
        return false;
      }
    }

    /// <summary>
    /// A pool counts as default if its lowercased name contains any keyword as a substring, or
    /// equals an acceptable pool case-insensitively. If the keywords included "default", a pool
    /// named "MyDefaultPool" would pass.
    /// </summary>
    private static bool IsNotDefaultOrAcceptableApplicationPool(string appPool)
    {
      string appPoolLowercase = appPool.ToLower();
      return
        !Settings.Default.DefaultApplicationPoolKeywords.Cast<string>()
            .Any(defaultAppPoolKeyword => appPoolLowercase.Contains(defaultAppPoolKeyword.ToLower())) &&
        !Settings.Default.AcceptableApplicationPools.Cast<string>()
            .Any(acceptableAppPool => appPoolLowercase.Equals(acceptableAppPool.ToLower()));
    }

    private static bool IsNotADefaultWebSite(string site)
    {
      // Requires an exact, case-insensitive match using the current culture.
      return !Settings.Default.DefaultWebSites.Cast<string>().Contains(site, StringComparer.CurrentCultureIgnoreCase);
    }
  }
}
