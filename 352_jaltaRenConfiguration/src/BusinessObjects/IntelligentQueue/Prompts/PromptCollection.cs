#region
using System.Collections.Generic;
using System.Linq;
using Csla.Core;
using Csla.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;

using jaltaRen.BAL.Settings;
using System.IO;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects.Util;
#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
	/// <summary>
	/// Business class representing a collection of prompts.
	/// </summary>
	[Serializable]
	public class PromptCollection : EntityCollection<PromptCollection, Prompt>
	{
		#region Static Methods

		internal static PromptCollection Get(IDataReader aDataReader)
		{
			return new PromptCollection(aDataReader);
		}

		#endregion

		#region Constructors

		public PromptCollection() { }

		private PromptCollection(IDataReader aDataReader)
			: base(aDataReader) { }


    public static PromptCollection GetAllUniqueCategories()
    {
      // Each prompt is first grouped under itself, so the keys are the prompts themselves and the
      // actual narrowing to one prompt per category comes from Distinct with the comparer below.
      var prompts = LookUpManager.PromptAll;

      var comparer = new CategoryComparer();
      // The result is one representative prompt per case-insensitive category, ordered by that
      // category's original casing.
      var lstUnique =
          prompts.GroupBy<Prompt, Prompt, string>(prompt => prompt, prompt => prompt.Category
              ).Select(myGroup => myGroup.Key).Distinct(comparer).OrderBy(d => d.Category).ToList();

      var promptCollection = new PromptCollection();

      promptCollection.AddRange(lstUnique);

      return promptCollection;

    }


		#endregion

		public PromptCollection Where(Prompt aGroup, bool aReturnNonMembers)
		{
			return WhereMembership((IEntityMembership)aGroup, aReturnNonMembers);
		}

		#region Overrides


		protected override string TableName
		{
			get { return Entity<Prompt>.TableName; }
		}

		protected override PromptCollection WhereAssociatedToSite()
		{
			return Util.Helper.WhereStandardAssociatedToSiteClause<PromptCollection, Prompt>(this);
		}

		#endregion


        static public QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            return Csla.DataPortal.Execute< QuickSetupPromptCommand >
                (new QuickSetupPromptCommand(qsInfo as QuickSetupInfoPrompt)).Result;
        }

     }

    /// <summary>
    /// class which get unique catgeory for all prompts
    /// </summary>
    internal class CategoryComparer : IEqualityComparer<Prompt>
    {
        public bool Equals(Prompt x, Prompt y)
        {
            // A prompt with no category counts as equal to any other prompt, and its hash is -1.
            // Null categories therefore only collapse together when their hashes meet.
            if (x.Category == null)
                return true;
           else
                return x.Category.ToLower() == y.Category.ToLower() ? true : false;

        }

        public int GetHashCode(Prompt obj)
        {
            if (obj.Category == null)
                return -1;
            return obj.Category.ToLower().GetHashCode();

        }
    }


  /// <summary>
  /// Represents a collection of Prompt recordings for base prompts which are to be exported.
  /// </summary>
  [Serializable]
  public class PromptCustomRecordingCollection : EntityCollection<PromptCustomRecordingCollection, PromptRecording>
  {

    /// <summary>
    /// Filters this Collection the specifed language.
    /// </summary>
    /// <param name="langauge">The langauge.</param>
    /// <returns>A List of PromptRecordings</returns>
    public List<PromptRecording> FilterOnLanguage(Languages langauge)
    {
      // When the client context has a site, only recordings for that site are returned. Otherwise
      // recordings for all sites are returned, including site-less ones.
      var siteID = ClientContext.AssociatedSite;
      if (siteID != Guid.Empty)
        return FindAll(c => c.Language == langauge &&
                            c.SiteRefId == siteID);

      return FindAll(c => c.Language == langauge);
    }



    /// <summary>
    /// Filters the on language and type.
    /// </summary>
    /// <param name="langauge">The langauge.</param>
    /// <param name="promptType">Type of the prompt.</param>
    /// <returns>List of <see cref="PromptRecording"/></returns>
    public List<PromptRecording> FilterOnLanguageAndType(Languages langauge, PromptTypes promptType)
    {
      var siteID = ClientContext.AssociatedSite;
      if (siteID != Guid.Empty)
        return FindAll(c => c.Language == langauge &&
                            c.PromptType == promptType &&
                            c.SiteRefId == siteID);

      return FindAll(c => c.Language == langauge && c.PromptType == promptType);
    }
    /// <summary>
    /// The count is static, so it is shared by every instance and holds the size of whichever
    /// collection last loaded. It is updated when the directory exists or after the server load.
    /// </summary>
    private static int mTotalCustomRecords;
    // Override GetTotalRecordCount
    /// <summary>
    /// Gets the total record count.
    /// </summary>
    /// <returns>Total number of records</returns>
    public override int GetTotalRecordCount()
    {
      return mTotalCustomRecords;
    }

    /// <summary>
    /// Loads the recording.
    /// </summary>
    /// <param name="directory">The directory.</param>
    /// <param name="promptType">Type of the prompt.</param>
    /// <param name="collection">The collection.</param>
    public static void LoadRecording(string directory, PromptTypes promptType, PromptCustomRecordingCollection collection)
    {
      // The result of this call is discarded. It runs before any file is read.
      LicenseTracker.Get().GetLicenseInformation();
      if (Directory.Exists(directory))
      {
        // Files are found with the pattern "*.wav", and any file that cannot be turned into a
        // recording is skipped.
        jaltaRen.Framework.Common.Utils.Helper.GetAllFiles(new DirectoryInfo(directory), "*" + ".wav").ToList().ForEach(r =>
        {
          var item = CreatePromptRecording(r, promptType);
          if (item != null)
            collection.Add(item);
        }

        );

        mTotalCustomRecords = collection.Count<PromptRecording>();
      }
      else
        Logger.Log(Level.Warning, "Directory {0} could not be found which means no recordings will be created", directory);
    }

    /// <summary>
    /// Creates the type of the prompt recording.
    /// </summary>
    /// <param name="fileInfo">The file info.</param>
    /// <param name="promptType">Type of the prompt.</param>
    /// <returns>New  <see cref="PromptRecording"/></returns>
    internal static PromptRecording CreatePromptRecording(FileInfo fileInfo, PromptTypes promptType)
    {
      try
      {
        Logger.Log(Level.Debug, "CreatePromptRecording - Creating entity... Full Name: [{0}] - Prompt Type: [{1}]", fileInfo.FullName, promptType);
        // The path is expected to contain "\<promptType>\". Without it, index [1] throws, the
        // catch below runs, and null is returned. For example, "...\Recording\<siteGuid>\en\x.wav"
        // gives ["<siteGuid>", "en", "x.wav"].
        var directories = fileInfo.FullName.Split(new[] { string.Format("\\{0}\\", promptType) }, StringSplitOptions.None)[1].Split('\\');
        var firstFolderName = directories[0];
        Guid siteID;
        // The first folder under the type is either a site Guid, with the language folder after
        // it, or directly the language folder for a site-less recording.
        bool isSiteIDFolder = Guid.TryParse(firstFolderName, out siteID);
        string language;
        object languageParsed;
        if (!isSiteIDFolder)
        {
          language = firstFolderName;
          languageParsed = StringEnum.Parse(typeof(Languages), language);
          if (languageParsed == null)
          {
            Logger.Log(Level.Error, "CreatePromptRecording - Cannot parse [{0}] as a site ID or language for prompt [{1}]", firstFolderName, fileInfo.FullName);
            return null;
          }
          siteID = Guid.Empty;
        }
        else
        {
          language = directories[1];
          languageParsed = StringEnum.Parse(typeof(Languages), language);
          if (languageParsed == null)
          {
            Logger.Log(Level.Error, "CreatePromptRecording - Failed to parse language [{0}] for prompt [{1}]", language, fileInfo.FullName);
            return null;
          }
        }

        var record = new PromptRecording(fileInfo.Name, (Languages)languageParsed, promptType, siteID);
        // The subdirectory is whatever lies between "\<language>\" and the file's folder. A file
        // directly in the language folder gets an empty SubDirectory.
        var subdirectories = fileInfo.DirectoryName.Split(new[] { string.Format("\\{0}\\", language) }, StringSplitOptions.None);
        record.SubDirectory = subdirectories.Length > 1 ? subdirectories[1] : string.Empty;

        Logger.Log(Level.Debug, "CreatePromptRecording - Created entity. Full Name: [{0}] - Prompt Type: [{1}] - Language: [{2}] - Subdirectory: [{3}] - Site ID: [{4}]",
        fileInfo.FullName, promptType, record.Language, record.SubDirectory, record.SiteRefId);

        // The record is marked clean and old so that it is treated as existing data, not as a new
        // or changed object to insert.
        record.MarkClean();
        record.MarkOld();

        return record;
      }
      catch (Exception ex)
      {
        // Any failure here is logged at Info level and skipped, so a single bad path does not stop
        // the load.
        Logger.Log(Level.Info, ex);
        return null;
      }
    }


    #region DataAccess
    protected override void DataPortal_Fetch(object criteria)
    {
      try
      {
        // Every supported language folder is created before loading, so a missing shared folder is
        // made rather than only reported.
        var directory = Path.Combine(jaltaRen.BAL.Settings.Common.MediaNetworkShared, PromptTypes.Recording.ToString());
        Util.Helper.CreateDirectoryWithAllSupportedLanguagues(directory, typeof(Languages));
        LoadRecording(directory, PromptTypes.Recording, this);
      }
      catch
      {
        // If the shared media folder cannot be used from here, the server loads the recordings
        // from its own media directory instead. That load also includes text-to-speech recordings,
        // which the direct path above does not.
        Logger.Log(Level.Warning, "Error occurred while trying to load recordings, will try on server");
        var collection = Csla.DataPortal.Execute<LoadPromptsCommand>(new LoadPromptsCommand()).Collection;
        if (collection != null)
        {
          foreach (var recording in collection)
          {
            Add(recording);
          }
        }
        mTotalCustomRecords = Count;
      }
    }

    protected override string TableName
    {
      get
      {
        // This collection comes from the file system, not a table, so it has no table name.
        return string.Empty;
      }
    }
    #endregion
  }

  /// <summary>
  /// Command for retreiving all prompts
  /// </summary>
  [Serializable]
  public class LoadPromptsCommand : Csla.CommandBase
  {
    /// <summary>
    /// Gets or sets the custom directory.
    /// </summary>
    /// <value>The custom directory.</value>
    public string CustomDirectory { get; set; }

    /// <summary>
    /// Gets or sets the collection.
    /// </summary>
    /// <value>The collection.</value>
    public PromptCustomRecordingCollection Collection { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="LoadPromptsCommand"/> class.
    /// </summary>
    public LoadPromptsCommand()
    {
      Collection = new PromptCustomRecordingCollection();
    }


    /// <summary>
    /// Perfoms the actual work of the command, ie loads the recordings from the media directory.
    /// </summary>
    [Csla.ForceRunServerAttribute]
    protected override void DataPortal_Execute()
    {
      // This runs on the server, where Common.MediaDir names the local media root. It loads
      // recordings first and text-to-speech second into the same collection.
      CustomDirectory = jaltaRen.BAL.Settings.Common.MediaDir;
      Logger.Log(Level.Info, "Using {0} on server to retrieve recordings", CustomDirectory);
      PromptCustomRecordingCollection.LoadRecording(Path.Combine(CustomDirectory, PromptTypes.Recording.ToString()), PromptTypes.Recording, Collection);
      PromptCustomRecordingCollection.LoadRecording(Path.Combine(CustomDirectory, PromptTypes.TextToSpeech.ToString()), PromptTypes.TextToSpeech, Collection);
    }
  }

}
