/*
 * Runs as a single-instance console tool that migrates stored messages or reply templates into
 * Elasticsearch and reports the outcome as an integer exit code. Main takes a named mutex, sets up
 * logging and logs the process in to the enterprise service. It then resolves the storage path and
 * site key from the database, and the test fields can stand in for both. The first argument picks
 * a migrator: root, archive, an untagged directory with address filters, a mapping update, or
 * global reply templates. Main runs Migrate once and maps its result and any exception to the
 * codes listed above Main.
 */
#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Collections.Generic;

using jaltaRen.BAL;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;

using jaltaRen.Storage.Common.Models;

using jaltaRen.Lookup;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using Settings = jaltaRen.BAL.Settings;
using Csla;

using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;

using StorageService.ElasticsearchMigration.Migrator;
using StorageService.ElasticsearchMigration.Reader;
#endregion

namespace StorageService.ElasticsearchMigration
{
  public static class ElasticsearchMigrator
  {
    #region Fields

    #region Command-line Options

    /// <summary>
    /// Each option is compared to the arguments by exact, case-sensitive string equality. The first
    /// argument must be one of the mode options: /r, /a, /d, /m or /g. The options /t, /f, /c, /b
    /// and /e are valid only after "/d &lt;directory&gt;".
    /// </summary>
    internal const string RootOption = "/r";
    internal const string ArchiveOption = "/a";
    internal const string DirectoryOption = "/d";
    internal const string ToOption = "/t";
    internal const string FromOption = "/f";
    internal const string CcOption = "/c";
    internal const string BccOption = "/b";
    internal const string FolderOption = "/e";
    //For Migration from 10.0.1.* to 10.1.0.0++
    internal const string MappingOption = "/m";
    internal const string GlobalReplyTemplatesOption = "/g";
    #endregion

    #region Fields for Testing
    /// <summary>
    /// Tests set these before calling Main. Setting both TestStoragePath and TestSiteKey skips the
    /// enterprise login. A TestStoragePath also makes each message index controller use its
    /// parameterless constructor instead of a real Elasticsearch client.
    /// </summary>
    internal static Guid? TestSiteKey = null;
    internal static string TestStoragePath = null;
    internal static string TestReplyTemplatesPath = null;
    #endregion

    /// <summary>
    /// Holds the migrator of the current run so that Main can read HasFailedWithException after
    /// Migrate returns. The mapping mode returns before assigning this field.
    /// </summary>
    internal static IMigrator Migrator = null;

    //This mutex will ensure that only one instance of Elasticsearch Migrator can run at a given time
    //Multiple instances would just clutter the log messages
    private static readonly Mutex mMutex = new Mutex(true, "{393bc808-df3a-4036-812d-09fedf234555}");
    #endregion

    #region Public Methods

    //Return values:
    // 0 to Migrate
    //-1 to Migration Failure
    //-2 to Configuration failure
    //-3 to Argument failure
    //-4 to SiteKey failure
    //-5 to Storage Path failure
    //-6 to Invalid Argument
    //-7 to Data Access Initialization Failure
    //-8 to Unexpected Exception
    //-9 to Another instance of this app is already running
    //-10 to Invalid Email Addresses
    //-11 to Invalid Directory Provided for /d
    //-12 to Empty From
    //-13 to Empty To
    //-14 to Empty Cc
    //-15 to Empty Bcc
    //-16 to Empty Folder
    //-17 to Invalid Folder Name
    //-18 to Migration performed with errors
    [STAThread]
    public static int Main(string[] args)
    {
      //Check to see if this app is already running, exit if so
      if (!mMutex.WaitOne(TimeSpan.Zero, true))
      {
        // WaitOne with a zero timeout checks without blocking. The process that created the mutex
        // with initial ownership already owns it and gets true. A second process finds the mutex
        // already owned and gets false.
        Logger.Log(Level.DataMining, "An instance of Elasticsearch Migrator is already running");
        return -9;
      }

      try
      {
        // Registered inside the try so that the finally, which flushes the log queue, also covers
        // exceptions thrown during setup.
        AppDomain.CurrentDomain.UnhandledException += AppDomain_UnhandledException;

        if (!ConfigureLogging())
          return -2;

        // Twelve is the longest valid command: "/d <directory>" followed by five option-value
        // pairs (/t, /f, /c, /b, /e) is 2 + 10 arguments.
        if (args == null || args.Length == 0 || args.Length > 12)
        {
          Logger.Log(Level.Error, "Invalid arguments: Either arguments are not provided or too many arguments are provided");
          return -3;
        }

        // The login is skipped only when both test values are present, because GetStoragePath and
        // GetSiteKey read the database.
        if (String.IsNullOrEmpty(TestStoragePath) || !TestSiteKey.HasValue)
          if (!InitializeDataAccess())
            return -7;

        //Search for Storage Path in DB unless a Test StoragePath is provided
        var storagePath = String.IsNullOrEmpty(TestStoragePath) ? GetStoragePath() : TestStoragePath;
        // GetStoragePath returns an empty string on failure. Directory.Exists("") is false, so
        // that failure also ends here with -5.
        if (!Directory.Exists(storagePath))
        {
          Logger.Log(Level.Error, "Invalid storage path {0}", storagePath);
          return -5;
        }

        //Search for SiteKey Path in DB unless a Test SiteKey is provided
        var siteKey = TestSiteKey.HasValue ? TestSiteKey.Value : GetSiteKey();
        // GetSiteKey returns Guid.Empty both when no site is found and when the lookup throws.
        // Both cases end here with -4.
        if (siteKey == Guid.Empty)
        {
          Logger.Log(Level.Error, "Invalid sitekey");
          return -4;
        }

        var option = args[0];
        IMigrator migrator;

        switch (option)
        {
          case RootOption:
            // Root and archive modes take no further arguments, so "/r x" returns -3.
            if (args.Length > 1) return -3;
            migrator = new RootMigrator(storagePath, siteKey, GetMessageIndexController());
            break;

          case ArchiveOption:
            if (args.Length > 1) return -3;
            migrator = new ArchiveMigrator(storagePath, siteKey, GetMessageIndexController());
            break;
            
          case DirectoryOption:
            string directoryToMigrate = string.Empty;

            try
            {
              // When no directory follows /d, args[1] throws IndexOutOfRangeException, and the
              // catch turns it into -3.
              directoryToMigrate = args[1];
            }
            catch
            {
              return -3;
            }

            if (!Directory.Exists(directoryToMigrate))
              return -11;

            // Maps each option key to its value. A key is added with an empty value when the
            // option is seen, and the value is filled in by the argument that follows it.
            var emailFilter = new Dictionary<string, string>();
            var regexUtility = new RegexUtility();

            for (var i = 2; i < args.Length; i++)
            {
              // A repeated option, such as "/f" given twice, makes Dictionary.Add throw
              // ArgumentException. The outer catch turns that into -8.
              if (args[i].Equals(ToOption) || args[i].Equals(FromOption) || args[i].Equals(CcOption) || args[i].Equals(BccOption) || args[i].Equals(FolderOption))
                emailFilter.Add(args[i], string.Empty);
              else
              {
                if (args[i - 1].Equals(FolderOption) && emailFilter.ContainsKey(FolderOption))
                {
                  FolderNames folderName;

                  // The parse ignores case and the canonical enum name is stored, so "/e inbox"
                  // becomes "Inbox".
                  if (Enum.TryParse(args[i], true, out folderName))
                  {
                    emailFilter[FolderOption] = folderName.ToString();
                    continue;
                  }
                  return -17;
                }

                if (regexUtility.IsValidEmail(args[i]) && emailFilter.ContainsKey(args[i - 1]))
                  emailFilter[args[i - 1]] = args[i];//update email address
                else
                  return -10;//invalid arguments
              }
            }

            // The From option is required, together with at least one of To, Cc or Bcc. Otherwise
            // Main returns -3.
            if (!emailFilter.ContainsKey(FromOption) || (!emailFilter.ContainsKey(ToOption) && !emailFilter.ContainsKey(CcOption) && !emailFilter.ContainsKey(BccOption)))
              return -3;
            // An option given as the last argument, with no value after it, still holds its
            // placeholder empty string and is caught by these checks.
            if (emailFilter[FromOption] == string.Empty)
              return -12;//empty from
            if (emailFilter.ContainsKey(ToOption) && emailFilter[ToOption] == string.Empty)
              return -13;//empty to
            if (emailFilter.ContainsKey(CcOption) && emailFilter[CcOption] == string.Empty)
              return -14;//empty cc
            if (emailFilter.ContainsKey(BccOption) && emailFilter[BccOption] == string.Empty)
              return -15;//empty bcc
            if (emailFilter.ContainsKey(FolderOption) && emailFilter[FolderOption] == string.Empty)
              return -16;//empty folder

            // Options that were not given become empty strings, except Folder, which defaults to
            // Inbox.
            migrator = new UntaggedMsgMigrator(storagePath, siteKey, GetMessageIndexController(), directoryToMigrate)
            {
              From = emailFilter[FromOption],
              To = (emailFilter.ContainsKey(ToOption) ? emailFilter[ToOption] : string.Empty),
              Cc = (emailFilter.ContainsKey(CcOption) ? emailFilter[CcOption] : string.Empty),
              Bcc = (emailFilter.ContainsKey(BccOption) ? emailFilter[BccOption] : string.Empty),
              Folder = (emailFilter.ContainsKey(FolderOption) ? emailFilter[FolderOption] : FolderNames.Inbox.ToString())
            };
            break;

          case MappingOption:
            //Migration from 10.0.1.* to 10.1.0.0++
            var mappingMigrator = new MappingMigrator();
            // Returns 0 after UpdateMappings without running Migrate or setting the Migrator
            // field. An exception thrown here still reaches the catch and yields -8.
            mappingMigrator.UpdateMappings();
            return 0;

          case GlobalReplyTemplatesOption:
            // With a test reply-templates path, the login is skipped and each of the three path
            // lists below becomes that single path.
            if (args.Length > 1) return -3;

            //Attempt to initialize Data access only if a Test Reply Templates path was not provided
            if (String.IsNullOrEmpty(TestReplyTemplatesPath) && !InitializeDataAccess())
              return -7;

            //Retrieve Reply Template Paths of all the Email Media Servers
            var emailReplyTemplatesPaths = (!String.IsNullOrEmpty(TestReplyTemplatesPath)) ? new List<string> { TestReplyTemplatesPath } : GetReplyTemplatesPaths(NodeTypes.Email);

            //Retrieve Reply Template Paths of all the Chat Media Servers
            var chatReplyTemplatesPaths = (!String.IsNullOrEmpty(TestReplyTemplatesPath)) ? new List<string> { TestReplyTemplatesPath } : GetReplyTemplatesPaths(NodeTypes.Chat);

            //Retrieve Reply Template Paths of all the SMS Media Servers
            var smsReplyTemplatesPaths = (!String.IsNullOrEmpty(TestReplyTemplatesPath)) ? new List<string> { TestReplyTemplatesPath } : GetReplyTemplatesPaths(NodeTypes.Sms);

            IDralelioElasticClient elasticClient;
            ReplyTemplateIndexController replyTemplateIndexController;
            ISearch elasticsearchProxy;

            // Only a real run builds an Elasticsearch client. Both the controller and the proxy
            // share that one client.
            if (String.IsNullOrEmpty(TestReplyTemplatesPath))
            {
              elasticClient = Util.CreateElasticsearchClient();
              replyTemplateIndexController = new ReplyTemplateIndexController(elasticClient);
              elasticsearchProxy = new ElasticsearchProxy(elasticClient);
            }
            else
            {
              replyTemplateIndexController = new ReplyTemplateIndexController();
              elasticsearchProxy = new ElasticsearchProxy();
            }

            // The source folder comes from GetReplyTemplatesToMigratePath, which returns an empty
            // string if building the path throws.
            migrator = new GlobalReplyTemplateMigrator(GetReplyTemplatesToMigratePath(), emailReplyTemplatesPaths, chatReplyTemplatesPaths, smsReplyTemplatesPaths, replyTemplateIndexController, elasticsearchProxy);
            break;

          default:
            Logger.Log(Level.Error, "Invalid argument ({0}).", args[0]);
            return -6;
        }

        Migrator = migrator;
        // Migrate returning true gives 0. A false result gives -18 when the migrator recorded no
        // exception, and -1 when it did.
        return migrator.Migrate() ? 0 : (Migrator != null && !Migrator.HasFailedWithException) ? -18 : -1;
      }
      catch (Exception exception)
      {
        // Exceptions from argument parsing and from migrator construction or Migrate all arrive
        // here as -8.
        Logger.Log(exception);
        return -8;
      }
      finally
      {
        //So that before exiting, all background queue write is complete
        Logger.Detailed.WaitUntilFinishedProcessing();
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Logs to the configured logs directory at Diagnostic level. Any failure makes Main return -2.
    /// </summary>
    private static bool ConfigureLogging()
    {
      try
      {
        Logger.Detailed.SetupStandardLogging(Settings.Common.LogsDir, Level.Diagnostic);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <returns>true if Data Access is loggged in, otherwise false</returns>
    private static bool InitializeDataAccess()
    {
      try
      {
        var ipAddress = Settings.Common.EnterpriseIPAddress;

        Logger.Log(Level.Diagnostic, "Logging Process to ZENVAFEN Enterprise Service...");
        // The second argument passed to LoginProcess is false. Any status other than Success is
        // thrown and logged below as a failed login.
        var status = Authentication.Instance.LoginProcess(ipAddress, false);

        if (status != jaltaRen.Configuration.EnterpriseServices.
                         Management.Types.LoginStatus.Success)
          throw new Exception("Could not login to the ZENVAFEN Enterprise Service.");
        else
          Logger.Log(Level.Diagnostic, "Process logged in!");

        return true;
      }
      catch (Exception exception)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message));
      }

      return false;
    }

    /// <summary>
    /// Builds a list of distinct, existing reply-template directories for one media type. Any type
    /// other than Chat or Email is treated as Sms.
    /// </summary>
    private static List<string> GetReplyTemplatesPaths(NodeTypes nodeType)
    {
      var replyTemplatesPaths = new List<string>();

      try
      {
        var mediaString = nodeType == NodeTypes.Chat ? "Chat" : nodeType == NodeTypes.Email ? "Email" : "Sms";
        Logger.Log(Level.DataMining, "Retrieving {0} reply templates path(s)...", mediaString);

        MediaServerCollection collection;
        switch (nodeType)
        {
          case NodeTypes.Chat:
            collection = new MediaServerCollection().WhereIsChatOnly().WhereIsNotHistorical().Load();
            break;

          case NodeTypes.Email:
            collection = new MediaServerCollection().WhereIsEmailOnly().WhereIsNotHistorical().Load();
            break;

          default:
            collection = new MediaServerCollection().WhereIsSmsOnly().WhereIsNotHistorical().Load();
            break;
        }

        if (!collection.Any())
          Logger.Log(Level.DataMining, "Found no {0} media servers...", mediaString);
        else
        {
          var mediaServers = collection.OfType<MediaServerBase>().ToList();

          Logger.Log(Level.DataMining, "Found {0} {1} media server{2}, retrieving reply templates path{2} now...", mediaServers.Count, mediaString, (mediaServers.Count > 1 ? "s" : string.Empty));

          mediaServers.ForEach(mediaServerBase =>
          {
            // Skips blank locations and locations already collected, so two servers sharing one
            // folder yield a single entry. Folders that do not exist are also left out.
            if (!String.IsNullOrWhiteSpace(mediaServerBase.ReplyTemplateLocation) && !replyTemplatesPaths.Contains(mediaServerBase.ReplyTemplateLocation))
            {
              try
              {
                if (Directory.Exists(mediaServerBase.ReplyTemplateLocation))
                  replyTemplatesPaths.Add(mediaServerBase.ReplyTemplateLocation);
              }
              catch (IOException ioException)
              {
                Logger.Log(ioException);
              }
            }
          });
        }

        // When no server supplies a usable directory, the install directory's
        // Templates\ReplyTemplates folder is used, but only if it exists. The list may therefore
        // come back empty.
        if (!replyTemplatesPaths.Any())
        {
          try
          {
            //Last option: Default ReplyTemplates directory
            var defaultReplyTemplatesDir = Path.Combine(Settings.Server.InstallDir, @"Templates\ReplyTemplates");

            if (Directory.Exists(defaultReplyTemplatesDir))
              replyTemplatesPaths.Add(defaultReplyTemplatesDir);
          }
          catch (IOException ioException)
          {
            Logger.Log(ioException);
          }
        }

        Logger.Log(Level.DataMining, "Retrieved {0} reply templates path{1}: {2}", mediaString, replyTemplatesPaths.Count > 1 ? "s" : string.Empty, string.Join(", ", replyTemplatesPaths.Select(path => "'" + path + "'")));
      }
      catch (Exception exception)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message));
      }

      // When an exception occurs, the paths collected before it are still returned.
      return replyTemplatesPaths;
    }

    private static string GetReplyTemplatesToMigratePath()
    {
      try
      {
        // In tests the suffix is appended to the test path itself. For example, "C:\t\RT" becomes
        // "C:\t\RTToMigrate".
        var globalReplyTemplatesPath = String.IsNullOrEmpty(TestReplyTemplatesPath) ? Path.Combine(Settings.Server.InstallDir, @"Templates\ReplyTemplatesToMigrate") : TestReplyTemplatesPath + "ToMigrate";
        return globalReplyTemplatesPath;
      }
      catch (Exception exception)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message));
        return string.Empty;
      }
    }

    private static string GetStoragePath()
    {
      try
      {
        // An empty setting falls back to the install directory's DataDirectory\SearchStorage
        // folder.
        var storagePath = Settings.Common.MultimediaStoragePath;

        //If no SearchStorage Path then set to default path and return that
        if (String.IsNullOrEmpty(storagePath))
        {
          storagePath = Path.Combine(Settings.Server.InstallDir, @"DataDirectory\SearchStorage");
          Logger.Log(Level.Warning, "Multimedia Storage Path is Empty or Null in database, setting default storage path to {0}. Please set the storage path in YourSite Explorer (Enterprise record)", storagePath);
        }

        //create storage location if it doesn't already exist
        try
        {
          // The directory is created when missing, so Main's Directory.Exists check fails only if
          // the creation did not succeed.
          if (!Directory.Exists(storagePath))
            Directory.CreateDirectory(storagePath);
        }
        catch (IOException ioException)
        {
          Logger.Log(ioException);
          // Returning an empty string makes Main report a storage path failure (-5).
          return string.Empty;
        }

        return storagePath;
      }
      catch (Exception exception)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message));
      }

      return string.Empty;
    }

    private static Guid GetSiteKey()
    {
      Guid siteKey;

      try
      {
        // The first non-historical email-only media server supplies the site key. When there is
        // none, the key comes from the first site loaded.
        var mediaServersCollection = new MediaServerCollection().WhereIsEmailOnly().WhereIsNotHistorical().Load();

        if (mediaServersCollection.Any())
          siteKey = mediaServersCollection.First().SiteRefId;
        else
        {
          var sitesObj = new SiteCollection().Load().FirstOrDefault();
          siteKey = sitesObj != null ? sitesObj.ID : Guid.Empty;
        }

        Logger.Log(Level.DataMining, new Token(typeof(ElasticsearchMigrator)), "SiteKey is {0}", siteKey.ToString());
      }
      catch (Exception exception)
      {
        Logger.Log(Level.Error, new Token(typeof(ElasticsearchMigrator)), string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message));
        siteKey = Guid.Empty;
      }

      return siteKey;
    }

    /// <summary>
    /// ExceptionObject is not guaranteed to be an Exception, so the cast can yield null, which is
    /// handled below.
    /// </summary>
    private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      var exception = e.ExceptionObject as Exception;

      // The error report is awaited for at most 8000 ms. Failures while reporting are swallowed so
      // that the critical log entry below is still written.
      try
      {
        //Send error report
        if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled())
          ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(exception, string.Empty).Wait(8000);
      }
      catch
      {
      }

      if (exception != null)
        Logger.Log(Level.Critical, "UNHANDLED EXCEPTION {0}", exception);
      else
        Logger.Log(Level.Critical, "UNHANDLED EXCEPTION - Unexpected ExceptionObject type");
    }

    private static MessageIndexController GetMessageIndexController()
    {
      // With a test storage path, the controller is built without an Elasticsearch client.
      return string.IsNullOrEmpty(TestStoragePath) ? new MessageIndexController(Util.CreateElasticsearchClient()) : new MessageIndexController();
    }
    #endregion
  }
}
