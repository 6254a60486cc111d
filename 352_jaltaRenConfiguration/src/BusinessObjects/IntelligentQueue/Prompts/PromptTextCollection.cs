/*
 * Loads prompt recordings from .ssml files on disk rather than from a table, which is why
 * TableName is empty. DataPortal_Fetch reads the UserMessage folder under the shared network media
 * path after creating language folders there, and on any exception asks LoadPromptTextCommand to
 * run the same load on the server, then copies its results in. Each file's language comes from its
 * folder's name and its site from the parent folder's name. A static counter keeps the size from
 * the last load, which GetTotalRecordCount reports.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Csla;
using Elderix.Routing.Workflow.Common.Prompt;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    [Serializable]
    public class PromptTextCollection : EntityCollection<PromptTextCollection, PromptRecording>
    {
        /// <summary>
        /// Shared by every instance, so it reflects whichever collection loaded last, not
        /// necessarily this one.
        /// </summary>
        static int mTotalCustomRecords = 0;

        /// <summary>
        /// With an associated site in the client context, only that site's recordings in the
        /// language are returned; when it is Guid.Empty, recordings of every site in that language
        /// are.
        /// </summary>
        public List<PromptRecording> FilterOnLanguage(jaltaRen.Lookup.Languages langauge)
        {

            Guid siteRefId = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;

            if (siteRefId != Guid.Empty)
            {
                return this.FindAll(c => c.Language == langauge && c.SiteRefId == siteRefId);
            }
            else
            {
                return this.FindAll(c => c.Language == langauge);
            }
        }

        public override int GetTotalRecordCount()
        {
            return mTotalCustomRecords;
        }
        /// <summary>
        /// A missing directory only logs, leaving both collection and counter unchanged. Files that
        /// yield no recording are skipped, and the counter then takes the collection's whole count,
        /// including items it held before the call.
        /// </summary>
        public static void LoadRecordings(string directory, PromptTextCollection collection)
        {
            if (System.IO.Directory.Exists(directory))
            {
                Framework.Common.Utils.Helper.GetAllFiles(new System.IO.DirectoryInfo(directory), "*.ssml").ToList().ForEach(r =>
                {
                    PromptRecording recording = CreatePromptRecording(r);
                    if (recording != null)
                    {
                        collection.Add(recording);
                    }
                });
                mTotalCustomRecords = collection.Count();
            }
            else
            {
                Logger.Log(Level.Information, "Directory {0} could not be found which means no recordings will be created", directory);
            }
        }

        /// <summary>
        /// Expects a path of the form {site id}/{language}/{name}.ssml. A parent folder name that
        /// is not a Guid leaves siteId as Guid.Empty; an unparsable language folder logs an error
        /// and returns null. The recording is marked clean and old so it counts as an existing,
        /// unchanged object rather than a new one to insert. Any exception is logged and also
        /// yields null.
        /// </summary>
        internal static PromptRecording CreatePromptRecording(FileInfo fileInfo)
        {
            try
            {
                //extract site and language from the path
               
                Guid siteId;
                Guid.TryParse(fileInfo.Directory.Parent.Name, out siteId);
               
                Languages language;
                object tmpLanguage = Framework.Common.StringEnum.Parse(typeof(Languages), fileInfo.Directory.Name);
                if (tmpLanguage == null)
                {
                    Logger.Log(Level.Error, "Failed to parse language [{0}] of prompt [{1}]", fileInfo.Directory.Name, fileInfo.Name);
                    return null;
                }
                else
                {
                    language = (Languages)tmpLanguage;
                }
                PromptRecording prompt = new PromptRecording(fileInfo.Name, language, PromptTypes.UserMessage, siteId);
                prompt.MarkClean();
                prompt.MarkOld();
                return prompt;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, e);
                return null;
            }
        }
       /// <summary>
       /// The server fallback runs only when building the path, creating folders or loading throws;
       /// recordings added before the exception stay, and the server's results are appended after
       /// them.
       /// </summary>
       protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                string directory = Path.Combine(jaltaRen.BAL.Settings.Common.MediaNetworkShared, PromptTypes.UserMessage.ToString());
                Helper.CreateDirectoryWithAllSupportedLanguagues(directory, typeof(Languages));
                LoadRecordings(directory, this);
            }
            catch
            {
                Logger.Log(Level.Information, "Error occurred while trying to load recordings, will try on server");
                PromptTextCollection results = DataPortal.Execute<LoadPromptTextCommand>(new LoadPromptTextCommand()).Collection;
                if (results != null)
                {
                    foreach (PromptRecording item in results.Cast<PromptRecording>())
                    {
                        this.Add(item);
                    }
                }
            }
        }

        protected override string TableName
        {
            get { return string.Empty; }
        }
    }
}
