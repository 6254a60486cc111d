/*
 * Brings the database schema up to date during installation by running versioned SQL change
 * scripts. It then advances the stored product versions and, in distributed deployments after a
 * computer-name change, runs an embedded cleanup script. Process reads the stored schema version,
 * and RunChangeScripts runs the scripts in the change-scripts folder in version order, updating
 * the stored schema version after each one. A backup can be taken before scripts at or above the
 * transition version, and any backup path still recorded after the scripts leads to a restore.
 * File, configuration-service and SQL access go through injected wrappers, while settings and
 * version state are shared through static wrappers and GlobalData.
 */
using jaltaRen.BAL.Settings;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using Level = jaltaRen.Framework.Common.Logging.Level;
using System;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Reflection;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Wrappers;
using System.Collections.Generic;
using System.Xml.Serialization;
using TransactionManager = System.Transactions.TransactionManager;
using Collections = jaltaRen.Framework.Common.Collections;
using Settings = DraleLio.Installer.Core.Properties.Settings;

namespace DraleLio.Installer.Core.Actions.SqlTasks
{
  public class ExecuteSqlTask : BaseActionTask
  {
    static readonly Version mTransitionVersion = new Version(5, 6, 0, 0);
    public const string cChangescripts = "Change Scripts";
    public const string cEnableQueuingUpCleanupRequests = "EnableQueuingUpCleanupRequests.sql";
    public const string cCreatescripts = "Create Scripts";
    private readonly IFileAndDirectoryManager mFileAndDirectoryManager;
    private readonly IEnterpriseConfigServiceWrapper mEnterpriseConfigServiceWrapper;
    private readonly ISqlExecutionWrapper mSqlExecutionWrapper;

    /// <summary>
    /// When null, FileToRestore falls back to the backup path held in server settings.
    /// </summary>
    private FileInfo mFileToRestore;
    public static string ServerName { get; set; }

    /// <summary>
    /// Initialize overwrites this from the IncludeBackup task parameter whenever that parameter is
    /// present.
    /// </summary>
    public bool IncludeBackup { get; set; }


    /// <summary>
    /// Builds the concrete file, enterprise-config and SQL wrappers; the other constructor accepts
    /// any implementations.
    /// </summary>
    public ExecuteSqlTask()
      : this(new FileAndDirectoryManager(), new EnterpriseConfigServiceWrapper(), new SqlExecutionWrapper())
    {
    }

    public ExecuteSqlTask(IFileAndDirectoryManager aFileAndDirectoryManager, IEnterpriseConfigServiceWrapper aEnterpriseConfigServiceWrapper, ISqlExecutionWrapper aSqlExecutionWrapper)
    {
      mFileAndDirectoryManager = aFileAndDirectoryManager;
      mEnterpriseConfigServiceWrapper = aEnterpriseConfigServiceWrapper;
      mSqlExecutionWrapper = aSqlExecutionWrapper;
    }

    [XmlIgnore]
    public FileInfo FileToRestore
    {
      // The settings path is read on every access, so clearing BackupFilePath changes the result
      // unless a file was set explicitly.
      get { return mFileToRestore ?? new FileInfo(SettingsServerWrapper.BackupFilePath); }
      set { mFileToRestore = value; }
    }

    /// <summary>
    /// Returns at once in uninstall mode. A failure in either the change-script stage or the
    /// cleanup stage adds a user-facing message to mErrors, is logged as fatal and is rethrown.
    /// </summary>
    public override void Process()
    {
      Logger.Log(this, Level.Info, "Started Execute Sql Task");
      ClearErrorDetail();
      if (GlobalData.ConfigurationData.UninstallMode)
      {
        Logger.Log(this, Level.Info, "This task will not be performed during uninstall.");
        return;
      }

      Logger.Log(this, Level.Info, "Executing sql change scripts");
      Initialize();
      // Path.Combine over a one-element array returns that element, so this is simply SqlDir
      // joined with the change-scripts folder.
      string path = Path.Combine(new[] { Path.Combine(SettingsServerWrapper.SqlDir, cChangescripts) });
      // Used when no schema version is stored, in which case scripts numbered below 5.0 are
      // skipped.
      Version schemaVersion = new Version(5, 0);
      try
      {
        schemaVersion = VersionWrapper.GetCurrentSchemaVersion();
      }
      catch (ArgumentException)
      {
        Logger.Log(Level.Error, "No version set in the registry");
      }

      try
      {
        // The schema version is turned into a four-part string, which RunChangeScripts parses back
        // into a Version to compare against script file names.
        RunChangeScripts(path, VersionUtil.ConvertSchemaVersionToMajorMinorSPRev(schemaVersion).ToString(), IncludeBackup);
      }
      catch (Exception ex)
      {
        mErrors.AppendLine("Exception caught while attempting to run change scripts. Please click Retry, and if the problem persists check the log for more details.");
        Logger.Log(Level.Fatal, string.Format("Exception caught while attempting to run change scripts: {0}", ex));
        throw;
      }
      finally
      {
        // Runs whether or not the scripts fail.
        ConfigureErrorDetail(ErrorSeverity.Error, null);
      }

      // Only a newer configured version moves the stored versions, so a rerun at the same version
      // keeps PreviousVersion. The old ProductVersion is copied to PreviousVersion before being
      // overwritten: going from 5.10 to 5.11 stores 5.10 as previous.
      if (new Version(GlobalData.ConfigurationData.Version) > new Version(SettingsCommonWrapper.ProductVersion))
      {
        Logger.Log(Level.Info, "Changing Previous Version from {0} to {1}", SettingsCommonWrapper.PreviousVersion, SettingsCommonWrapper.ProductVersion);
        SettingsCommonWrapper.PreviousVersion = SettingsCommonWrapper.ProductVersion;
        Logger.Log(Level.Info, "Changing Product Version from {0} to {1}", SettingsCommonWrapper.ProductVersion, GlobalData.ConfigurationData.Version);
        SettingsCommonWrapper.ProductVersion = GlobalData.ConfigurationData.Version;
        SettingsServerWrapper.MCCConnectionString = SettingsServerWrapper.MCCConnectionString;
      }

      Logger.Log(this, Level.Info, "Completed executing sql change scripts");

      try
      {
        // The cleanup script comes from a resource embedded in this assembly. The flag is reset
        // only after the script succeeds, so a failure leaves it set for the next attempt.
        if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Distributed && GlobalData.ConfigurationData.IsComputerNameChanged)
        {
          NotifyTaskProgressStatus(String.Format("{0} ({1})", Name, "Clean msmq subscriptions"));
          string stubler;
          using (StreamReader reader = new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DraleLio.Installer.Core.Supplemental.CleanMsmqSubscriptions.sql")))
          {
            stubler = reader.ReadToEnd();
          }
          string query = string.Format(stubler);
          mSqlExecutionWrapper.ExecuteScript(query, SettingsServerWrapper.ConnectionString);
          GlobalData.ConfigurationData.IsComputerNameChanged = false;
        }
      }
      catch (Exception ex)
      {
        mErrors.AppendLine("Exception caught while attempting to clean msmq subscriptions. Please click Retry, and if the problem persists check the log for more details.");
        Logger.Log(Level.Fatal, string.Format("Exception caught while attempting to clean msmq subscriptions: {0}", ex));
        throw;
      }

      Logger.Log(this, Level.Info, "Completed executing sql scripts for cleaning msmq subscriptions");
    }

    /// <summary>
    /// Does nothing when there are no parameters. Each matching parameter goes through bool.Parse,
    /// so the last one wins, and any text other than true or false (in any case) throws
    /// FormatException.
    /// </summary>
    private void Initialize()
    {
      if (Parameters == null)
      {
        return;
      }

      foreach (TaskParameter param in Parameters.Where(param => param.Key == "IncludeBackup"))
      {
        IncludeBackup = bool.Parse(param.Value);
      }
    }


    /// <summary>
    /// aFirstScript is the last applied schema version. Scripts below it are skipped, but a script
    /// equal to it runs again because the check is strictly less-than. If the folder is missing, no
    /// script runs and no restore happens.
    /// </summary>
    private void RunChangeScripts(string aPath, string aFirstScript, bool includeBackup)
    {
      Version lastScript = new Version(aFirstScript);
      Logger.Log(Level.Info, "includeBackup: " + includeBackup);
      if (mFileAndDirectoryManager.DirectoryExists(aPath))
      {
        Logger.Log(Level.Info, "{0} is the last script which was run.", lastScript.ToString());
        // File names must parse as versions, such as 5.7.0.0.sql; sorting by version puts 5.10
        // after 5.9.
        List<string> changeScripts = SortList(mFileAndDirectoryManager.GetFiles(aPath, "*.sql", SearchOption.TopDirectoryOnly).ToList());
        // Any file whose name ends with 5.12.0.0.sql is left out of the run.
        global::jaltaRen.Framework.Common.Collections.CollectionUtil.RemoveWhere(changeScripts, x => x.EndsWith("5.12.0.0.sql"));
        Version lastScriptTransition = (mTransitionVersion > lastScript) ? mTransitionVersion : lastScript;
        foreach (string script in changeScripts)
        {
          // A file name that is not a valid version makes the Version constructor throw, which
          // stops the whole run.
          Version scriptVersion = new Version(mFileAndDirectoryManager.GetFilenameWithoutExtension(script));
          if (scriptVersion < lastScript)
          {
            Logger.Log(Level.Info, "{0} already run.  skipping...", script);
            continue;
          }

          Logger.Log(Level.Info, "Processing " + scriptVersion);

          // Backup only certain transitions
          if (scriptVersion >= mTransitionVersion & includeBackup && (string.IsNullOrEmpty(SettingsServerWrapper.BackupFilePath) || !mFileAndDirectoryManager.FileExists(SettingsServerWrapper.BackupFilePath)))
          {
            // Reached for scripts at or above the transition version when backups are included and
            // no backup path is recorded or its file is absent. Once a path is stored and its file
            // exists, later scripts skip this step.
            NotifyTaskProgressStatus(String.Format("{0} ({1})", Name, "Backing up database"));
            SettingsServerWrapper.BackupFilePath = mEnterpriseConfigServiceWrapper.BackupDB("InstallBackup", lastScriptTransition).FullName;
          }

          // Clears attributes such as read-only on the script file before it is executed.
          mFileAndDirectoryManager.SetAttributes(script, FileAttributes.Normal);
          NotifyTaskProgressStatus(String.Format("{0} ({1})", Name, scriptVersion));
          Logger.Log(Level.Info, "Running change script {0} against connection {1}", scriptVersion, VersionUtil.ExtractDataSourceFromConnectionString(SettingsServerWrapper.ConnectionString));

          if (!DefaultSettingsWrapper.UseTransactionForSQLScript)
          {
            Logger.Log(Level.Info, "Script will be run with transaction OFF");
            mSqlExecutionWrapper.ExecuteScriptFile(script, SettingsServerWrapper.ConnectionString);
          }
          else
          {
            try
            {
              // TransactionScope caps its timeout at TransactionManager.MaximumTimeout, so that
              // maximum is raised to the configured value first, and the scope then uses the
              // raised maximum.
              ConfigureTransactionTimeout(Settings.Default.SqlChangeScriptTransactionalTimeout);
              var timeout = TransactionManager.MaximumTimeout;
              TransactionOptions transactionOptions = new TransactionOptions() { IsolationLevel = IsolationLevel.Serializable, Timeout = timeout };
              using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions, EnterpriseServicesInteropOption.Automatic))
              {
                Logger.Log(Level.Info, "Script will be run with transaction ON and a transaction timeout of {0}", timeout);
                mSqlExecutionWrapper.ExecuteScriptFile(script, SettingsServerWrapper.ConnectionString);
                // Complete is reached only when the script succeeds; leaving the scope without it
                // rolls back work enlisted in the scope.
                scope.Complete();
              }
            }
            catch (TransactionException ex)
            {
              Logger.Log(Level.Info, "Error occured during Transaction scope of change script {0} -> {1}", scriptVersion, ex.ToString());
              throw;
            }
          }
          // The stored schema version advances after every successful script, so a rerun after a
          // failure resumes at the failing script. lastScriptTransition follows along, so a later
          // backup is labelled with the last applied version.
          VersionWrapper.UpdateCurrentSchemaVersion(scriptVersion);
          lastScriptTransition = scriptVersion;
        }

        // A recorded backup path means a restore is due once the scripts finish. A missing file is
        // fatal and leaves the path recorded, while a finished restore clears the path so it is
        // not restored again.
        if (!string.IsNullOrEmpty(SettingsServerWrapper.BackupFilePath))
        {
          if (!mFileAndDirectoryManager.FileExists(SettingsServerWrapper.BackupFilePath))
          {
            Logger.Log(Level.Fatal, "Could not find {0}! Please provide this backup package, or delete the reference from the registry.", SettingsServerWrapper.BackupFilePath);
            throw new FileNotFoundException("Could not find the backup package.", SettingsServerWrapper.BackupFilePath);
          }

          NotifyTaskProgressStatus(String.Format("{0} ({1})", Name, "Restoring data"));
          // The second argument is true for an applied configuration or an upgrade.
          mEnterpriseConfigServiceWrapper.RestoreDB(FileToRestore, GlobalData.ConfigurationData.IsApplied || GlobalData.ConfigurationData.IsUpgrade);
          SettingsServerWrapper.BackupFilePath = String.Empty;
        }
      }
      else
      {
        Logger.Log(Level.Info, "There are no change scripts to run, database is up to date");
      }
    }

    /// <summary>
    /// The fields written here are static, so the raised maximum applies to the whole process and
    /// stays for later transactions.
    /// </summary>
    private void ConfigureTransactionTimeout(TimeSpan value)
    {
      //RetrieveFieldValueFromTransactionManager
      var originalMaxTimeout = TransactionManager.MaximumTimeout;

      //OverwriteMaxTimeoutInTransactionManager
      var cachedMaxTimeout = TransactionManager.MaximumTimeout;
      //Reflection is needed to set this private field which cache's if the maximum timeout was used. Only after this is true will the set maximum timeout field be used
      SetTransactionManagerField("_cachedMaxTimeout", true);
      SetTransactionManagerField("_maximumTimeout", value);
    }

    /// <summary>
    /// A field name not found on the running TransactionManager is ignored without error, and the
    /// maximum then stays as it was.
    /// </summary>
    private void SetTransactionManagerField(string fieldName, object value)
    {
      FieldInfo fi = typeof(TransactionManager).GetField(fieldName,
        BindingFlags.NonPublic | BindingFlags.Static);
      if (fi != null)
      {
        fi.SetValue(null, value);
      }
    }

      private List<string> SortList(List<string> changeScripts)
    {
      var changeScriptDictionary = new Dictionary<string, string>();
      foreach (var script in changeScripts)
      {
        var scriptName = Path.GetFileNameWithoutExtension(script);
        if (scriptName != null)
        {
          var nameParts = scriptName.Split('.');
          if (nameParts != null && nameParts.Length > 0)
          {
            nameParts[0] = int.Parse(nameParts[0]).ToString("00");
            changeScriptDictionary.Add(script, nameParts.Aggregate("", (current, next) => current + next));
          }
        }
      }

      return (from x in changeScriptDictionary orderby new Version(Path.GetFileNameWithoutExtension(x.Key)) select x.Key).ToList();
    }
  }
}
