/*
 * Checks that SQL Server meets a minimum version built from task parameters, which defaults to
 * 11.0.0. With no configured connection string, it reads the InstalledInstances list from the
 * registry and finds each instance's CurrentVersion by a recursive key search. It warns if no
 * instance, or only some instances, meet the minimum. With a connection string, it asks the server
 * itself through SqlExecutionWrapper and reports an Error if the server is too old. Initialize
 * must run before either path, because both depend on mRequiredVersion.
 */
using Microsoft.Win32;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System;
using System.Collections.Generic;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.PreReqs
{

  public class SqlVersionCheckTask : BaseActionTask
  {
    internal const string GENERIC_WARN = "There was no SQL version detected on this system, be sure that if you have a remote server the SQL Server is above the supported version";
    /// <summary>
    /// The {0}.{1}.{2} messages are filled from the three version fields, while the others take
    /// mRequiredVersion.ToString().
    /// </summary>
    internal const string GENERIC_ERR_MSG_V = "The SQL version installed is not above the minimum supported version {0}.{1}.{2}";
    internal const string GENERIC_NOERR_MSG_V = "The SQL version installed is above the minimum supported version {0}.{1}.{2}";
    internal const string GENERIC_ERR_MSG = "There was an error when checking for your SQL version. Please be sure that you have SQL server {0} or higher in order for this software to function.";
    internal const string GENERIC_ERR_MSG_CLN = "At least one of your SQL server's version is above the minimum support version {0}, be sure that you pick that server for this software";
    internal const string GENERIC_ERR_MSG_NOT = "None of the SQL server's versions are above the minimum supported version {0}, create a server that is above or equal to the minimum version or have a remote SQL server that is above the minimum supported version.";
    internal const string GENERIC_FATAL_MSG = "Unknown error occured, please check the log files to see error trace.";

    /// <summary>
    /// Read under HKLM; its InstalledInstances value lists instance names, and the same path
    /// prefixes each instance key searched by FindVersion.
    /// </summary>
    internal const string SQL_REG_KEY = @"Software\Microsoft\Microsoft SQL Server";
    internal const string VERSION_REG_KEY = "CurrentVersion";

    internal RegistryManager regManager = new RegistryManager();
    /// <summary>
    /// Default major version; with no parameters the required version is 11.0.0.
    /// </summary>
    internal int mMajorVerion = 11;
    internal int mMinorVersion;
    internal int mBuildVersion;

    /// <summary>
    /// Built by Initialize from the three fields; it is null until Initialize has run.
    /// </summary>
    internal System.Version mRequiredVersion;

    public override void Process()
    {
      // Only the connection-string branch raises this to Error; the registry branch always ends at
      // Warning.
      ErrorSeverity errorLevel = ErrorSeverity.Warning;
      ClearErrorDetail();
      // Runs before the uninstall check, so parameters are parsed even when the task then returns
      // early without calling ConfigureErrorDetail.
      Initialize();

      // no need to run on uninstall
      if (GlobalData.ConfigurationData.UninstallMode)
        return;

      NotifyTaskProgressStatus("Beginning to check SQL versions installed", true);

      //look for installed instances of SQL Server
      if (string.IsNullOrEmpty(SettingsServerWrapper.ConnectionString))
      {
        // Holds one parsed version for each instance where FindVersion found a non-empty
        // CurrentVersion.
        List<System.Version> list = new List<System.Version>();

        using (RegistryKey sqlServerKey = regManager.OpenSubKey(RegistryHive.LocalMachine, SQL_REG_KEY))
        {
          // A null key means no SQL Server registry key exists, which leads to the GENERIC_WARN
          // message instead.
          if (sqlServerKey != null)
          {
            //Loop and retrieve installed versions
            String[] instanceNames = (String[])sqlServerKey.GetValue("InstalledInstances", new String[0]);
            foreach (String instanceName in instanceNames)
            {
              // Passes a full key path, not just the name; instance MSSQLSERVER becomes
              // Software\Microsoft\Microsoft SQL Server\MSSQLSERVER.
              String version = FindVersion("Software\\Microsoft\\Microsoft SQL Server\\" + instanceName);
              if (version != String.Empty)
                list.Add(new System.Version(version));
            }

            //compare the versions found
            int errCount = 0;
            foreach (System.Version version in list)
            {
              // System.Version comparison: with 11.0.0 required, 10.50.1600.1 counts as too old
              // and 12.0.2000.8 does not.
              if (version < mRequiredVersion)
                errCount++;
            }

            // True when every found version is too old, and also when the list is empty (0 >= 0),
            // so finding no versions produces the "none" message.
            if (errCount >= list.Count)
            {
              mErrors.AppendFormat(GENERIC_ERR_MSG_NOT, mRequiredVersion.ToString());
              errorLevel = ErrorSeverity.Warning;
            }
            else
            {
              // Some instances are too old but at least one qualifies, so the user is told to pick
              // that server; when all qualify, no message is added.
              if (errCount !=0)
                mErrors.AppendFormat(GENERIC_ERR_MSG_CLN, mRequiredVersion.ToString());
              errorLevel = ErrorSeverity.Warning;
            }

          }
          else
          {
            Logger.Log(Level.Info, GENERIC_WARN);
            mErrors.AppendLine(GENERIC_WARN);
          }
        }

        errorLevel = ErrorSeverity.Warning;
      }
      //use our MCC connection
      else
      {
        // An invalid connection string skips the version query, adds GENERIC_ERR_MSG and leaves
        // the severity at Warning.
        if (ConnectionUtilty.IsConnectionValid(SettingsServerWrapper.ConnectionString))
        {
          SqlExecutionWrapper executionWrapper = new SqlExecutionWrapper();

          try
          {
            if (executionWrapper.CheckSQLMinimumVersion(SettingsServerWrapper.ConnectionString, mRequiredVersion))
            {
              Logger.Log(Level.Info, GENERIC_NOERR_MSG_V, mMajorVerion, mMinorVersion, mBuildVersion);
            }
            else
            {
              mErrors.AppendFormat(GENERIC_ERR_MSG_V, mMajorVerion, mMinorVersion, mBuildVersion);
              errorLevel = ErrorSeverity.Error;
            }
          }
          catch (Exception e)
          {
            // Any failure during the server query is logged three ways and marked as Error.
            Logger.Log(Level.Fatal, GENERIC_FATAL_MSG);
            Logger.Log(Level.Fatal, e);
            Logger.Log(Level.Fatal, e.StackTrace);
            mErrors.AppendLine(GENERIC_FATAL_MSG);
            errorLevel = ErrorSeverity.Error;
          }
        }
        else
        {
          Logger.Log(Level.Info, String.Format(GENERIC_ERR_MSG, mRequiredVersion.ToString()));
          mErrors.AppendFormat(GENERIC_ERR_MSG, mRequiredVersion.ToString());
        }
      }

      ConfigureErrorDetail(errorLevel, null);
    }

    /// <summary>
    /// Depth-first search that returns the first non-empty CurrentVersion found on this key or its
    /// descendants, in GetSubKeyNames order. It returns an empty string when the key is missing or
    /// nothing is found. For example, an instance key without the value but with a child subkey
    /// holding it returns the child's value.
    /// </summary>
    internal string FindVersion(String instanceName)
    {
      String version = String.Empty;
      // A missing key returns null here, and the search then ends with no version.
      using (RegistryKey instanceKey = regManager.OpenSubKey(RegistryHive.LocalMachine, instanceName))
      {
        if (instanceKey == null) return version;

        try
        {
          // A missing value yields the String.Empty default; a non-string value makes the cast
          // throw InvalidCastException, which is logged, and the subkeys are then searched.
          version = (String)instanceKey.GetValue(VERSION_REG_KEY, String.Empty);
          if (version != String.Empty) return version;
        }
        catch (InvalidCastException invalidCastException)
        {
          Logger.Log(invalidCastException);
        }

        String[] subKeys = instanceKey.GetSubKeyNames();
        foreach (String subKey in subKeys)
        {
          version = FindVersion(instanceName + "\\" + subKey);
          // Stops at the first subkey subtree that yields a version.
          if (version != String.Empty) break;
        }
      }

      return version;
    }

    /// <summary>
    /// Matches parameter keys case-insensitively; absent keys leave the current field values. For
    /// example, majorVersion=12 with no other parameters gives a required version of 12.0.0.
    /// </summary>
    internal void Initialize()
    {
      foreach (var par in Parameters)
      {
        if (String.Equals(par.Key, "majorVersion", StringComparison.InvariantCultureIgnoreCase))
        {
          mMajorVerion = Convert.ToInt32(par.Value);
        }

        if (String.Equals(par.Key, "minorVersion", StringComparison.InvariantCultureIgnoreCase))
        {
          mMinorVersion = Convert.ToInt32(par.Value);
        }

        if (String.Equals(par.Key, "buildVersion", StringComparison.InvariantCultureIgnoreCase))
        {
          mBuildVersion = Convert.ToInt32(par.Value);
        }
      }

      //since we can assume these values since there are defaults, just make the new version
      mRequiredVersion = new System.Version(mMajorVerion, mMinorVersion, mBuildVersion);
    }
  }
}
