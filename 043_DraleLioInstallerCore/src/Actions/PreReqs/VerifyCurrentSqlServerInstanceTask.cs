using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Text.RegularExpressions;

namespace DraleLio.Installer.Core.Actions.PreReqs
{
  /// <summary>
  /// Validates the current Sql Server Instance to confirm the connection, and verify the collation
  /// is cs_as.
  /// </summary>
  public class VerifyCurrentSqlServerInstanceTask : BaseActionTask
  {
    public const string cStatisticalDbName = "ZENVAFENStatisticalData";
    public const string cRoutingDbName = "ZENVAFENRouting";
    public const string cRuntimeServicesDbName = "ZENVAFENRuntimeServices";
    public const string cZENVAFENWaDbName = "ZENVAFENWa";

    /// <summary>
    /// Default minimum, replaceable through the "minimumversion" task parameter in Initialize.
    /// </summary>
    private System.Version mMinSqlServerVersion = new System.Version("12.0");
    private const string cMasterdb="master";

    private readonly ISqlExecutionWrapper mSqlExecutionWrapper;

    public VerifyCurrentSqlServerInstanceTask(ISqlExecutionWrapper aSqlExecutionWrapper)
    {
      mSqlExecutionWrapper = aSqlExecutionWrapper;
    }

    public VerifyCurrentSqlServerInstanceTask() : this(new SqlExecutionWrapper())
    {
    }

    public override void Process()
    {
      // this doesn't need to be run on uninstall
      if (GlobalData.ConfigurationData.UninstallMode)
      {
        Logger.Log(Level.Verbose, "This task will not be performed during uninstall.");
        return;
      }

      try
      {
        ClearErrorDetail();
        Initialize();

        // no need to run if there is no sql server selected
        string sqlConnectionString = Regex.Replace(SettingsServerWrapper.ConnectionString, Properties.Resources.ZENVAFENDataDatabaseName, cMasterdb, RegexOptions.IgnoreCase);
        // An empty configured connection string stays empty after the replace, so this test still
        // detects "no server selected".
        if (string.IsNullOrEmpty(sqlConnectionString))
        {
          Logger.Log(Level.Verbose, "No sql connection string found. Skipping minimum version and collation testing of database.");
          return;
        }

        //verify minimum sql server configuration
        if (mSqlExecutionWrapper.CheckSQLMinimumVersion(sqlConnectionString, mMinSqlServerVersion))
        {
          Logger.Log(Level.Verbose, "The detected version of sql meets the minimum requirement.");

          //Basic CS_AS collation checks for master and ccmdata databases.
          PerformCollationTesting(sqlConnectionString);

          //discover the server connection string for the local MCC instance (if it exists) and perform the checks on this as well.
          string mccServerConnectionString = SettingsServerWrapper.MCCConnectionString;
          // The local instance is checked only when it is configured and differs from the main
          // connection, so the same server is not tested or reported twice.
          if (!String.IsNullOrEmpty(mccServerConnectionString) && sqlConnectionString != mccServerConnectionString)
          {
            PerformCollationTestingForLocalInstance(mccServerConnectionString);
          }

          // add the kb article reference when errors were found
          if (mErrors.Length > 0)
          {
            mErrors.AppendLine(Properties.Resources.CollationKbArticleReference);
          }

          // check database versions
          Logger.Log(Level.Info, "Verifying valid database versions and credentials.");
          // Receives the local instance string even when it is null or empty, and an empty result
          // means no problem was found.
          string versionCheckMessage = mSqlExecutionWrapper.CheckIfValidDBVersionAndHaveOwnershipOrCreationRights(sqlConnectionString, mccServerConnectionString);
          if (!String.IsNullOrEmpty(versionCheckMessage))
          {
            mErrors.AppendLine(versionCheckMessage);
          }
        }
        else
        {
          // This message is fixed text, while the version it checks against comes from
          // mMinSqlServerVersion and can be overridden.
          mErrors.AppendLine(Properties.Resources.SqlVersionMustBe2014OrLater);
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, "Exception caught while checking Sql Server Prereq: {0}", ex);
        mErrors.AppendLine("Exception caught while attempting to verify current SQL Server instance. Please click Retry, and if the problem persists check the log for more details.");
      }
      finally
      {
        ConfigureErrorDetail(ErrorSeverity.Warning, null);
      }
    }

    /// <summary>
    /// Test the current Sql Server Instance for collation issues.  These should
    /// primarily be looking at the Master, ZENVAFENStatisticalData, and ZENVAFENData databases
    /// </summary>
    /// <param name="sqlConnectionString">The current sql connection string from the settings service.</param>
    private void PerformCollationTesting(string sqlConnectionString)
    {
      Logger.Log(Level.Verbose, "Testing for SQL Collation issues.");

      // test each entity for being cs_as

      //Server
      string tempCollation = mSqlExecutionWrapper.GetCollationForServer(sqlConnectionString);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        // The server is named by its data source so the message identifies which instance failed.
        RegisterCollationErrorForComponent(VersionUtil.ExtractDataSourceFromConnectionString(sqlConnectionString), tempCollation);
      }

      //Master db
      tempCollation = mSqlExecutionWrapper.GetCollationForDatabase(sqlConnectionString, cMasterdb);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(cMasterdb, tempCollation);
      }

      //ZENVAFEN Data db
      tempCollation = mSqlExecutionWrapper.GetCollationForDatabase(sqlConnectionString, DefaultSettingsWrapper.DatabaseName);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(DefaultSettingsWrapper.DatabaseName, tempCollation);
      }

      //Statistical db
      tempCollation = mSqlExecutionWrapper.GetCollationForDatabase(sqlConnectionString, cStatisticalDbName);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(cStatisticalDbName, tempCollation);
      }
    }

    /// <summary>
    /// Test the MCC Local Instance Sql Server Instance for collation issues.  These should
    /// primarily be looking at the server, ZENVAFENRouting, ZENVAFENRuntimeServices, and CCMWA databases.
    /// </summary>
    /// <param name="sqlConnectionString">The MCC Local instance connection string from the settings service.</param>
    private void PerformCollationTestingForLocalInstance(string sqlConnectionString)
    {
      Logger.Log(Level.Verbose, "Testing for SQL Collation issues for the local instance.");

      // test each entity for being cs_as

      //Server
      string tempCollation = mSqlExecutionWrapper.GetCollationForServer(sqlConnectionString);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(VersionUtil.ExtractDataSourceFromConnectionString(sqlConnectionString), tempCollation);
      }

      //MCC Routing db
      tempCollation = mSqlExecutionWrapper.GetCollationForDatabase(sqlConnectionString, cRoutingDbName);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(cRoutingDbName, tempCollation);
      }

      //MCC Runtime Services db
      tempCollation = mSqlExecutionWrapper.GetCollationForDatabase(sqlConnectionString, cRuntimeServicesDbName);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(cRuntimeServicesDbName, tempCollation);
      }

      //MCC WA db
      tempCollation = mSqlExecutionWrapper.GetCollationForDatabase(sqlConnectionString, cZENVAFENWaDbName);
      if (!mSqlExecutionWrapper.IsCollationSupported(tempCollation))
      {
        RegisterCollationErrorForComponent(cZENVAFENWaDbName, tempCollation);
      }
    }

    /// <summary>
    /// Initializes the Action Task by setting the required values, if any, defined in the
    /// configuration file.
    /// </summary>
    private void Initialize()
    {
      // Initialize is called inside Process after the error detail is cleared, so this clears and
      // configures the same error state a second time.
      ClearErrorDetail();

      // check for the parameter overrides
      foreach (jaltaRen.Configuration.TaskManagement.TaskParameter par in Parameters)
      {
        try
        {
          if (par.Key.ToLower().Equals("minimumversion"))
          {
            mMinSqlServerVersion = new System.Version(par.Value);
          }

        }
        catch (Exception ex)
        {
          Logger.Log(Level.Error, "Exception caught while initializing CheckForValidSqlServerInstanceTask task: {0}", ex);
          mErrors.AppendLine("Couldn't initialize VerifyCurrentSqlServerInstanceTask task.  See log for details.");
        }
      }

      ConfigureErrorDetail(ErrorSeverity.Warning, null);
    }

    private void RegisterCollationErrorForComponent(string componentName, string collation)
    {
      // Every failing component adds its own line, so several failures produce several lines.
      mErrors.AppendLine(string.Format("{0} has an unsupported SQL Collation {1}.", componentName, collation));
    }
  }
}
