/*
 * Serves reply templates to agents from two sources: per-employee files on disk (.txt for chat and
 * SMS, .msg email messages for email) and global templates returned by a search query. Template
 * locations come from the media server for the employee's site: personal files sit under a
 * PersonalReplyTemplates folder in that location, in a subfolder named after the employee. File
 * reads and writes run inside named mutexes derived from the sanitized file path, so callers
 * touching the same file wait on the same lock up to EmailMutexTimeout. For email,
 * GetPersonalReplyTemplate copies a template's embedded resources into an InProgress message,
 * which SavePersonalReplyTemplate later loads so the saved .msg keeps those resources. Global
 * templates are grouped into a folder tree from pipe-separated tag paths, one level per call.
 */
using Csla;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.Routing.Workflow.Common.Variable;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Validation;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.AccessControl;
using System.Security.Authentication;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using DbEntity = System.Data.Entity.EntityState;
using File = System.IO.File;

namespace Elderix.RenvoVik.Services
{
    public class ReplyTemplateService : IReplyTemplateService
    {
        /// <summary>
        /// The in-progress file that has changes made to the file while it was open. Only the directory of the
        /// reply template is needed. Plugin will grab a reply template of a directory so if we have files
        /// with the same extension in the same directory, it will grab the wrong file. Need to leave the file
        /// named PersonalReplyTemplateInProgress due to the plugin trying to load the .msg file of the same name
        /// </summary>
        public static string PersonalReplyTemplateInProgress = @"InProgress";

        /// <summary>
        /// Dependencies passed in by the constructor; they are shared by every method and handed to
        /// each RebexEmail this service creates.
        /// </summary>
        protected readonly IConfiguration mConfiguration;
        protected readonly IObservableEntityCache mEntityCache;
        protected readonly IMessageIndexController mMessageIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// The folder name is used two ways: GetPersonalReplyTemplateFolderDirectory creates it
        /// directly under the template location, while the listing methods search for folders with
        /// this name at any depth below that location.
        /// </summary>
        private readonly string mPersonalReplyTemplateFolder = "PersonalReplyTemplates";
        /// <summary>
        /// Maps lowercased model property names to the search field used for sorting, so
        /// GetSortList can take either casing. Fields take the enum names, not the model names: a
        /// sort on "createdon" becomes a sort on DateCreated, and "modifiedon" becomes
        /// DateModified. Names missing from this map are dropped from the sort.
        /// </summary>
        private readonly Dictionary<string, ReplyTemplatePropertyName> mReplyTemplatePropertyNameDictionary = new Dictionary<string, ReplyTemplatePropertyName>
        {
            { GetPropertyName((GlobalReplyTemplateModel m) => m.Id).ToLower(), ReplyTemplatePropertyName.Id },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.CustomerText).ToLower(), ReplyTemplatePropertyName.CustomerText },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.Template).ToLower(), ReplyTemplatePropertyName.Template },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.TemplateText).ToLower(), ReplyTemplatePropertyName.TemplateText },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.Media).ToLower(), ReplyTemplatePropertyName.Media },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.Tags).ToLower(), ReplyTemplatePropertyName.Tags },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.CreatedOn).ToLower(), ReplyTemplatePropertyName.DateCreated },
            { GetPropertyName((GlobalReplyTemplateModel m) => m.ModifiedOn).ToLower(), ReplyTemplatePropertyName.DateModified }
        };

        /// <summary>
        /// Only stores the four dependencies; it does no checks and does no I/O.
        /// </summary>
        public ReplyTemplateService(IConfiguration configuration,
                        IObservableEntityCache entityCache,
                        IMessageIndexController messageIndexController,
                        ISearch search)
        {
            mConfiguration = configuration;
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
            mSearch = search;
        }

        /// <summary>
        /// Creates the directory if it is missing and then lists its files. Returns true only when
        /// both steps succeed, so calling this has the side effect of creating the folder. Null or
        /// empty input, and any exception (permissions, bad path), give false.
        /// </summary>
        public bool CanReadTemplateDirectory(string fileDirectory)
        {
            bool ret = false;

            if (String.IsNullOrEmpty(fileDirectory) == false)
            {
                try
                {
                    // Try to create it if it doesn't exist to see if the directory can perms have been changed
                    if (!Directory.Exists(fileDirectory))
                    {
                        Directory.CreateDirectory(fileDirectory);
                    }
                    Directory.GetFiles(fileDirectory);
                    ret = true;
                }
                catch { }
            }

            return ret;
        }

        /// <summary>
        /// Checks readability by opening the file and reading one character; any exception,
        /// including a missing file, gives false, as does a null or empty path.
        /// </summary>
        public bool CanReadTemplateFile(string filePath)
        {
            bool ret = false;

            if (String.IsNullOrEmpty(filePath) == false)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        sr.Read();
                        sr.Close();
                        ret = true;
                    }
                }
                catch { }
            }

            return ret;
        }

        /// <summary>
        /// Deletes one personal template by file name. GetPersonalReplyTemplateFolderDirectory
        /// returns true when it had to create a folder in this call; that means nothing existed
        /// before, so the method throws instead of looking for the file.
        /// </summary>
        public void DeletePersonalReplyTemplate(String employeeId, String fileName, ReplyTemplateMediaType type)
        {
            string employeeDir;
            if (GetPersonalReplyTemplateFolderDirectory(employeeId, out employeeDir, type))
            {
                throw new FileNotFoundException("Personal reply template directory doesn't exist");
            }

            // Combine directory and file
            var employeeFile = Path.Combine(employeeDir, fileName);

            // The containment check stops names such as "..\\other.txt" from reaching files
            // outside the employee folder; both that case and a missing file throw
            // FileNotFoundException.
            if (!IsPathWithinDirectory(employeeFile, employeeDir) || File.Exists(employeeFile) == false)
            {
                throw new FileNotFoundException("Employee personal reply template {0} doesn't exist", fileName);
            }
            else
            {
                File.Delete(employeeFile);
            }
        }

        /// <summary>
        /// Returns the body of one personal template. For .msg files it also refreshes the
        /// employee's InProgress message with the template's embedded resources, for
        /// SavePersonalReplyTemplate to pick up later. .txt files are read as plain text. Other
        /// extensions, missing files and paths outside the folder throw FileNotFoundException.
        /// </summary>
        public String GetPersonalReplyTemplate(string employeeId, string fileName, ReplyTemplateMediaType type)
        {
            RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

            // Go to the employee directory
            string employeeDir;
            // A true result means the employee folder was just created and so cannot hold the
            // requested file.
            if (GetPersonalReplyTemplateFolderDirectory(employeeId, out employeeDir, type))
            {
                throw new FileNotFoundException("Personal reply template directory doesn't exist");
            }

            // Combine directory and file
            var employeeFile = Path.Combine(employeeDir, fileName);

            if (IsPathWithinDirectory(employeeFile, employeeDir) && File.Exists(employeeFile))
            {
                if (employeeFile.EndsWith(".msg", StringComparison.OrdinalIgnoreCase))
                {
                    // The InProgress file has no extension, so the .msg and .txt listings in this
                    // class never show it as a template.
                    string inProgressFile = Path.Combine(employeeDir, PersonalReplyTemplateInProgress);
                    bool inProgressFileExists = File.Exists(inProgressFile);
                    RebexEmail inProgressRebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
                    // An empty message is written first, because the Load below needs a file to
                    // exist.
                    if (!inProgressFileExists)
                    {
                        inProgressRebexEmail.Save(inProgressFile);
                    }
                    // The mutex name comes from the sanitized path, so SavePersonalReplyTemplate
                    // locks on the same name when it reads the InProgress file.
                    var encodedInProgressFileName = EmailUtilities.SanitizeFilePath(inProgressFile);
                    // Inside the lock the in-progress message's resources are cleared and replaced
                    // by the template's, then saved. Clearing first stops images from piling up
                    // when the same or another template is opened more than once.
                    if (MutexUtil.AcquireAndAct(encodedInProgressFileName, () =>
                    {
                        inProgressRebexEmail.Load(inProgressFile, false);
                        rebexEmail.Load(employeeFile, true);

                        // --Don't load/interpret embedded images--
                        // Remove the previous resources on the in progress file to ensure there are no duplicate embedded images on it already
                        if (inProgressRebexEmail.MailMessage.Resources.Count > 0)
                        {
                            while (inProgressRebexEmail.MailMessage.Resources.Count > 0)
                            {
                                inProgressRebexEmail.MailMessage.Resources.RemoveAt(0);
                            }
                        }

                        inProgressRebexEmail.MailMessage.Resources.AddRange(rebexEmail.MailMessage.Resources);
                        inProgressRebexEmail.Save(inProgressFile);
                    }, Settings.Default.EmailMutexTimeout) == false)
                    {
                        // If the lock is not acquired within EmailMutexTimeout, the failure is
                        // logged and an exception is thrown, so no body is returned.
                        Logger.Log(this, Level.Warning, "ReplyTemplateService: Unable to aquire access to {0} for GetPersonalReplyTemplate", encodedInProgressFileName);
                        throw (new Exception(string.Format("Unable to acquire mutex lock {0}", encodedInProgressFileName)));
                    }

                    // Return body in any format (HTML preferred)
                    if (string.IsNullOrEmpty(rebexEmail.BodyHtml) == false)
                    {
                        return rebexEmail.BodyHtml;
                    }
                    else
                    {
                        return rebexEmail.BodyText;
                    }
                }
                else if (employeeFile.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                {
                    // The read happens inside the lambda, so retvalText keeps its empty initial
                    // value only if the lock body never runs; a failed lock throws instead.
                    string retvalText = "";
                    var encodedEmployeeFile = EmailUtilities.SanitizeFilePath(employeeFile);
                    if (MutexUtil.AcquireAndAct(encodedEmployeeFile, () =>
                    {
                        retvalText = File.ReadAllText(employeeFile);
                    }, Settings.Default.EmailMutexTimeout) == false)
                    {
                        Logger.Log(this, Level.Warning, "ReplyTemplateService: Unable to aquire access to {0} for GetReplyTemplate", encodedEmployeeFile);
                        throw (new Exception(string.Format("Unable to acquire mutex lock {0}", encodedEmployeeFile)));
                    }
                    return retvalText;
                }
            }

            // Reached for a missing file, a path outside the folder, or an extension that is
            // neither .msg nor .txt.
            throw new FileNotFoundException("Personal reply template doesn't exist");
        }

        /// <summary>
        /// Lists personal template file names for the employee, searching subfolders as well.
        /// Labels hold only the text after the last backslash, so the same name in two subfolders
        /// gives two identical labels. A folder created in this call gives an empty list, as does a
        /// folder with no matching files.
        /// </summary>
        public List<ReplyTemplateFolderModel> GetPersonalReplyTemplateList(string employeeId, ReplyTemplateMediaType type)
        {
            // Go to the employee directory
            string employeeDir;
            if (GetPersonalReplyTemplateFolderDirectory(employeeId, out employeeDir, type))
            {
                return new List<ReplyTemplateFolderModel>();
            }

            if (type == ReplyTemplateMediaType.Email)
            {
                // For email, a blank InProgress message is saved on every listing, overwriting any
                // resources a previous GetPersonalReplyTemplate copied in.
                string inProgressFile = Path.Combine(employeeDir, PersonalReplyTemplateInProgress);
                RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache); ;
                rebexEmail.Save(inProgressFile);

                // Email lists only .msg files; chat, SMS and unspecified types list only .txt
                // files.
                if (Directory.EnumerateFiles(employeeDir, "*.*", SearchOption.AllDirectories).Any(fname => fname.EndsWith(".msg", StringComparison.OrdinalIgnoreCase)))
                {
                    return Directory.EnumerateFiles(employeeDir, "*.*", SearchOption.AllDirectories).Where(fname => fname.EndsWith(".msg", StringComparison.OrdinalIgnoreCase))
                        .Select(fi => new ReplyTemplateFolderModel() { Label = fi.Substring(fi.LastIndexOf('\\') + 1) }).ToList();
                }
            }
            else
            {
                if (Directory.EnumerateFiles(employeeDir, "*.*", SearchOption.AllDirectories).Any(fname => fname.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)))
                {
                    return Directory.EnumerateFiles(employeeDir, "*.*", SearchOption.AllDirectories).Where(fname => fname.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                        .Select(fi => new ReplyTemplateFolderModel() { Label = fi.Substring(fi.LastIndexOf('\\') + 1) }).ToList();
                }
            }

            return new List<ReplyTemplateFolderModel>();
        }

        /// <summary>
        /// Loads one template by full path for the given employee and media type. Returns null when
        /// the path is outside the media server's template location, when the file is too long, or
        /// when a .msg fails to load. Throws FileNotFoundException when the file is missing, and
        /// throws if the mutex for a .txt file cannot be acquired.
        /// </summary>
        public ReplyTemplateModel GetReplyTemplate(string employeeId, string filePath, ReplyTemplateMediaType type)
        {
            ReplyTemplateModel ret = null;  

            #region Check file path is within allowed directory; prevent access to disallowed path
            // GetTemplateDir gives an empty string when no media server matches, so with no
            // configured location every path is refused.
            string templateDir = GetTemplateDir(employeeId, type);
            if (string.IsNullOrWhiteSpace(templateDir) || !IsPathWithinDirectory(filePath, templateDir))
                return null;
            #endregion

            RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            bool fileExists = File.Exists(filePath);
            // 100000 characters is the fallback when reading the setting throws; the failure is
            // logged at Info level.
            int maxReplyTemplateLength = 100000;
            try
            {
                maxReplyTemplateLength = Elderix.RenvoVik.Properties.Settings.Default.EmailMaxReplyTemplateLength;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Info, "Invalid MaxReplyTemplateLength value: {0}", e);
            }

            if (fileExists)
            {
                if (filePath.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                {
                    var encodedFilePath = EmailUtilities.SanitizeFilePath(filePath);
                    // The length check is strict: with a limit of 100000, a 99999-character file
                    // is accepted and a 100000-character file is refused and logged. For email,
                    // text is HTML-encoded first and its newlines then turned into HTML, which
                    // needs HttpContext.Current; chat and SMS get the raw text.
                    if (MutexUtil.AcquireAndAct(encodedFilePath, () =>
                   {
                       string fileContent = File.ReadAllText(filePath);
                       if (maxReplyTemplateLength > fileContent.Length)
                       {
                           ret = new ReplyTemplateModel()
                           {
                               Path = filePath,
                               Template = type == ReplyTemplateMediaType.Email ? EmailUtilities.ParseNewLinesToHtml(HttpContext.Current.Server.HtmlEncode(fileContent)) : fileContent
                           };
                       }
                       else
                       {
                           Logger.Log(this, Level.Info, "Reply template text file length ({0}) is too large (max {1}) from path {2} based on your EmailMaxReplyTemplateLength, not adding to list", fileContent.Length, maxReplyTemplateLength, filePath);
                       }
                   }, Settings.Default.EmailMutexTimeout) == false)
                    {
                        Logger.Log(this, Level.Warning, "ReplyTemplateService: Unable to aquire access to {0} for GetReplyTemplate", encodedFilePath);
                        throw (new Exception(string.Format("Unable to acquire mutex lock {0}", encodedFilePath)));
                    }
                }
                else if (filePath.EndsWith(".msg", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        // For .msg files the limit is checked against the plain text body, but the
                        // HTML body is returned when present. Load and length errors are logged
                        // and give null rather than throwing.
                        rebexEmail.Load(filePath, true);

                        if (maxReplyTemplateLength > rebexEmail.BodyText.Length)
                        {
                            ret = new ReplyTemplateModel()
                            {
                                Path = filePath,
                                Template = string.IsNullOrEmpty(rebexEmail.BodyHtml) ? rebexEmail.BodyText : rebexEmail.BodyHtml
                            };
                        }
                        else
                        {
                            Logger.Log(this, Level.Info, "Reply template message body text file length ({0}) is too large (max {1}) from path {2} based on your EmailMaxReplyTemplateLength, not adding to list", rebexEmail.BodyText.Length, maxReplyTemplateLength, filePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Info, "Unable to get .msg reply template {0}: {1}", filePath, ex);
                    }
                }
            }
            else
            {
                throw new FileNotFoundException("Reply template doesn't exist");
            }

            return ret;
        }

        /// <summary>
        /// Builds the personal template tree for the folder view. It looks for
        /// PersonalReplyTemplates folders at any depth under the template location and returns the
        /// first one whose tree has matching files and gives at least one child. Chat accepts only
        /// .txt; email, SMS and unspecified accept .txt and .msg. No location, no such folder, no
        /// match, or any exception gives null.
        /// </summary>
        public ReplyTemplateFolderModel GetPersonalReplyTemplateFolders(String employeeId, ReplyTemplateMediaType type)
        {
            try
            {
                var templateDir = GetTemplateDir(employeeId, type);

                if (string.IsNullOrWhiteSpace(templateDir) || !Directory.Exists(templateDir))
                    return null;

                // The folder name is passed as the search pattern, so only directories named
                // exactly PersonalReplyTemplates match, at any depth.
                string[] replyTemplateFolders = Directory.GetDirectories(templateDir, mPersonalReplyTemplateFolder, SearchOption.AllDirectories);
                if (replyTemplateFolders.Count() == 0)
                {
                    return null;
                }

                foreach (String replyTemplatesDir in replyTemplateFolders)
                {
                    DirectoryInfo directory = new DirectoryInfo(replyTemplatesDir);
                    if (directory.EnumerateFiles("*.*", SearchOption.AllDirectories).Where(fileInfo => type == ReplyTemplateMediaType.Chat ? fileInfo.Extension.Equals(".txt", StringComparison.OrdinalIgnoreCase) : fileInfo.Extension.Equals(".txt", StringComparison.OrdinalIgnoreCase) || fileInfo.Extension.Equals(".msg", StringComparison.OrdinalIgnoreCase)).Any())
                    {
                        // Build reply directories
                        ReplyTemplateFolderModel ret = new ReplyTemplateFolderModel()
                        {
                            Label = Properties.Resources.PersonalReplyTemplates,
                            Data = new ReplyTemplateFolderModelData()
                            {
                                Path = replyTemplatesDir
                            },
                            NoLeaf = true,
                            Children = new List<ReplyTemplateFolderModel>()
                        };


                        GetPersonalReplyTemplateSubfolders(ret, type);

                        // Return response object
                        if (ret.Children.Count > 0)
                        {
                            return ret;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Info, "Unable to get reply template folders: {0}", ex);
            }

            return null;
        }

        /// <summary>
        /// Returns a root node for one level of the global template tree. Templates tagged exactly
        /// parentTags (or untagged when parentTags is empty) are fetched with an empty site key, up
        /// to 9999 results sorted by CustomerText ascending and a 20000 ms timeout; queueConditions
        /// go to the search as OR conditions. aggregatedTags supplies the tag paths used to build
        /// subfolders. Any exception is logged and gives null.
        /// </summary>
        public async Task<ReplyTemplateFolderModel> GetGlobalReplyTemplateFolderAsync(string employeeId, ReplyTemplateMediaType replyTemplateMediaType, IEnumerable<AggregationResultModel> aggregatedTags, int level, string parentTags, List<KeyValuePair<string, string>> queueConditions)
        {
            try
            {
                // ReplyTemplatePropertyName.CustomerText + " asc" becomes "CustomerText asc",
                // which GetSortList lowercases to the dictionary key "customertext" and turns into
                // an ascending sort.
                var globalReplyTemplates = await GetGlobalReplyTemplatesAsync(GetGlobalReplyTemplatesSearchTerm(replyTemplateMediaType, parentTags), Guid.Empty, 0, 9999, ReplyTemplatePropertyName.CustomerText + " asc", 20000, queueConditions);

                // The root has an empty label and no data; the visible folders hang under it as
                // Children.
                var ret = new ReplyTemplateFolderModel()
                {
                    Label = string.Empty,
                    Data = null,
                    NoLeaf = true
                };

                BuildGlobalReplyTemplateFolder(ret, replyTemplateMediaType, aggregatedTags, globalReplyTemplates, level, parentTags, queueConditions);

                return ret;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Info, "Unable to get the Global Reply Template folder: {0}", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a raw query string after the "#RAW" prefix. Templates with no media field always
        /// match, in addition to the requested media; Unspecified accepts email, chat or SMS.
        /// Example for Chat with tags "A|B": #RAW((!_exists_:media) OR (media:chat)) AND
        /// (tags.raw:"A|B"). With no tags only untagged templates match, so each call returns the
        /// templates of exactly one folder.
        /// </summary>
        private string GetGlobalReplyTemplatesSearchTerm(ReplyTemplateMediaType replyTemplateMediaType, string tags)
        {
            StringBuilder searchClause = new StringBuilder();

            searchClause.Append("#RAW");

            if (replyTemplateMediaType == ReplyTemplateMediaType.Unspecified)
            {
                searchClause.AppendFormat("((!_exists_:{0})", ReplyTemplatePropertyName.Media.ToString().ToLower());
                searchClause.AppendFormat(" OR (media:{0})", ReplyTemplateMediaType.Email.ToString().ToLower());
                searchClause.AppendFormat(" OR (media:{0})", ReplyTemplateMediaType.Chat.ToString().ToLower());
                searchClause.AppendFormat(" OR (media:{0}))", ReplyTemplateMediaType.Sms.ToString().ToLower());
            }
            else
            {
                searchClause.AppendFormat("((!_exists_:{0})", ReplyTemplatePropertyName.Media.ToString().ToLower());
                searchClause.AppendFormat(" OR (media:{0}))", replyTemplateMediaType.ToString().ToLower());
            }

            if (string.IsNullOrEmpty(tags))
            {
                searchClause.AppendFormat(" AND (!_exists_:{0})", ReplyTemplatePropertyName.Tags.ToString().ToLower());
            }
            else
            {
                // tags is placed inside the quoted phrase as given; RemoveEscapeCharacters
                // elsewhere suggests callers may pass an escaped form, and this method applies no
                // escaping of its own.
                searchClause.AppendFormat(" AND ({0}.raw:\"{1}\")", ReplyTemplatePropertyName.Tags.ToString().ToLower(), tags);
            }

            return searchClause.ToString();
        }

        /// <summary>
        /// Cuts a pipe-separated tag path to its first level segments. Example: "A|B|C" with level
        /// 2 gives "A|B"; level 5 gives "A|B|C" because of Math.Min; level 0, or a tag without "|",
        /// is returned as is.
        /// </summary>
        private string GetFolderTagByLevel(string folderTag, int level)
        {
            if (level > 0 && folderTag.Contains("|"))
            {
                var split = folderTag.Split('|');
                return string.Join("|", split, 0, Math.Min(level, split.Length));
            }

            return folderTag;
        }

        /// <summary>
        /// Fills one level of the global tree. When both inputs are empty it returns before
        /// Children is assigned. Aggregated tags are narrowed to paths whose first level segments
        /// equal parentTags, ignoring case. At level 0 an extra "Global reply templates" folder is
        /// inserted and everything goes inside it; deeper levels add straight to the given node.
        /// Subfolders are added before templates, so folders list first.
        /// </summary>
        private void BuildGlobalReplyTemplateFolder(ReplyTemplateFolderModel replyTemplateFolderModel, ReplyTemplateMediaType replyTemplateMediaType, IEnumerable<AggregationResultModel> aggregatedTags, IEnumerable<GlobalReplyTemplateModel> globalReplyTemplates, int level, string parentTags, List<KeyValuePair<string, string>> queueConditions)
        {
            if (!aggregatedTags.Any() && !globalReplyTemplates.Any())
            {
                return;
            }

            var currentLevelAggregatedTags = aggregatedTags.ToList();
            if (!String.IsNullOrEmpty(parentTags))
            {
                // Example: parentTags "A|B" at level 2 keeps "A|B|C" and "A|B" (both cut to "A|B")
                // and drops "A|X|C". With no parentTags every aggregated tag is kept.
                currentLevelAggregatedTags = aggregatedTags.Where(a => GetFolderTagByLevel(a.Key, level).Equals(parentTags, StringComparison.InvariantCultureIgnoreCase)).ToList();
            }
            var currentLevelGlobalReplyTemplates = globalReplyTemplates.ToList();
            // Children is replaced here, so anything already on the node is discarded.
            replyTemplateFolderModel.Children = new List<ReplyTemplateFolderModel>();

            // add the root directory, which contains sub folders and reply templates, if this is the top level
            var topLevelReplyTemplateFolderModel = level == 0 ? AddGlobalReplyTemplateFirstFolder(replyTemplateFolderModel) : replyTemplateFolderModel;

            if (currentLevelAggregatedTags.Count > 0)
            {
                AddGlobalReplyTemplateSubfoldersToFolder(topLevelReplyTemplateFolderModel, currentLevelAggregatedTags, level, parentTags);
            }

            if (currentLevelGlobalReplyTemplates.Count > 0)
            {
                AddGlobalReplyTemplatesToFolder(topLevelReplyTemplateFolderModel, currentLevelGlobalReplyTemplates, parentTags);
            }
        }

        /// <summary>
        /// Level 0 in the data lets the client request the next level as 1; Path and Tags stay
        /// unset.
        /// </summary>
        private ReplyTemplateFolderModel AddGlobalReplyTemplateFirstFolder(ReplyTemplateFolderModel replyTemplateFolderModel)
        {
            var topLevelReplyTemplateFolderModel = new ReplyTemplateFolderModel()
            {
                Label = Properties.Resources.GlobalReplyTemplates,
                Data = new ReplyTemplateFolderModelData()
                {
                    Level = 0
                },
                NoLeaf = true,
                Children = new List<ReplyTemplateFolderModel>()
            };
            replyTemplateFolderModel.Children.Add(topLevelReplyTemplateFolderModel);

            return topLevelReplyTemplateFolderModel;
        }

        /// <summary>
        /// Undoes backslash escaping of "/", "\\" and '"'. Example: a\/b\\c becomes a/b\c. Null or
        /// empty input gives an empty string.
        /// </summary>
        private string RemoveEscapeCharacters(string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return string.Empty;
            }

            return tag.Replace(@"\/", "/").Replace(@"\\", @"\").Replace("\\\"", "\"");
        }

        /// <summary>
        /// Makes one subfolder per distinct next segment under parentTags. Example: parentTags "A"
        /// at level 1 with keys "A", "A|B", "A|C|D" skips "A" (same length as the parent), adds "B"
        /// with Tags "A|B" and "C" with Tags "A|C", each at Level 2. With no parentTags at level 0,
        /// "A|B" adds "A" with Tags "A".
        /// </summary>
        private void AddGlobalReplyTemplateSubfoldersToFolder(ReplyTemplateFolderModel replyTemplateFolderModel, List<AggregationResultModel> aggregatedTags, int level, string parentTags)
        {
            List<ReplyTemplateFolderModel> subfolders = new List<ReplyTemplateFolderModel>();
            foreach (AggregationResultModel tag in aggregatedTags)
            {
                // The StartsWith test is case-sensitive and uses the unescaped parent, while the
                // caller's level filter ignores case; split[level] relies on each key that passes
                // having at least level + 1 segments.
                if (string.IsNullOrEmpty(parentTags) || (tag.Key.Length != RemoveEscapeCharacters(parentTags).Length && tag.Key.StartsWith(RemoveEscapeCharacters(parentTags))))
                {
                    var split = tag.Key.Split('|');
                    var subfolderLabel = split[level];
                    var folderTags = string.Join("|", split, 0, level + 1);
                    // add all subfolders that don't exist
                    if (!string.IsNullOrEmpty(subfolderLabel) && !subfolders.Any(m => m.Label.Equals(subfolderLabel, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        subfolders.Add(new ReplyTemplateFolderModel()
                        {
                            Label = subfolderLabel,
                            Data = new ReplyTemplateFolderModelData()
                            {
                                Level = level + 1,
                                Tags = folderTags
                            },
                            NoLeaf = true,
                            Children = new List<ReplyTemplateFolderModel>()
                        });
                    }
                }
            }

            // Subfolders are sorted with the model's default comparison before being appended
            // after any existing children.
            subfolders.Sort();
            foreach (ReplyTemplateFolderModel subfolder in subfolders)
            {
                replyTemplateFolderModel.Children.Add(subfolder);
            }
        }

        /// <summary>
        /// Adds each template as a leaf (NoLeaf left unset) labelled by its CustomerText, with the
        /// template id and the unescaped parent tags so the client can find it again.
        /// </summary>
        private void AddGlobalReplyTemplatesToFolder(ReplyTemplateFolderModel replyTemplateFolderModel, List<GlobalReplyTemplateModel> globalReplyTemplates, string parentTags)
        {
            foreach (GlobalReplyTemplateModel globalReplyTemplate in globalReplyTemplates)
            {
                replyTemplateFolderModel.Children.Add(new ReplyTemplateFolderModel()
                {
                    Label = globalReplyTemplate.CustomerText,
                    Data = new ReplyTemplateFolderModelData()
                    {
                        TemplateId = globalReplyTemplate.Id,
                        Tags = RemoveEscapeCharacters(parentTags)
                    }
                });
            }
        }

        /// <summary>
        /// Returns the personal templates, with content, from the first PersonalReplyTemplates
        /// folder under the template location that has matching files. Chat accepts only .txt;
        /// other types accept .txt and .msg, searching subfolders too. Returns null when there is
        /// no location or folder, when no folder has files, or when every folder with files throws.
        /// </summary>
        public List<ReplyTemplateModel> GetPersonalReplyTemplates(String employeeId, ReplyTemplateMediaType type)
        {
            // One RebexEmail is reused for every .msg file in the loop; each Load replaces what
            // the previous file put in it.
            RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);

            var templateDir = GetTemplateDir(employeeId, type);

            if (string.IsNullOrWhiteSpace(templateDir) || !Directory.Exists(templateDir))
                return null;

            string[] replyTemplateFolders = Directory.GetDirectories(templateDir, mPersonalReplyTemplateFolder, SearchOption.AllDirectories);
            if (replyTemplateFolders.Count() == 0)
            {
                return null;
            }

            bool anyFilesFound = false;
            // Retrieve each email that should be in a sub directory with date and contact
            foreach (String replyTemplatesDir in replyTemplateFolders)
            {
                DirectoryInfo directory = new DirectoryInfo(replyTemplatesDir);
                var files = directory.EnumerateFiles("*.*", SearchOption.AllDirectories).Where(fileInfo => type == ReplyTemplateMediaType.Chat ? fileInfo.Extension.Equals(".txt", StringComparison.OrdinalIgnoreCase) : fileInfo.Extension.Equals(".txt", StringComparison.OrdinalIgnoreCase) || fileInfo.Extension.Equals(".msg", StringComparison.OrdinalIgnoreCase));
                if (files.Any())
                {   
                    List<FileInfo> replyTemplateFiles = files.ToList();
                    try
                    {
                        // Too-long files are skipped and logged, so a folder whose files are all
                        // too long returns an empty list, not null.
                        int maxReplyTemplateLength = 100000;
                        try
                        {
                            maxReplyTemplateLength = Elderix.RenvoVik.Properties.Settings.Default.EmailMaxReplyTemplateLength;
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Info, "Invalid MaxReplyTemplateLength value: {0}", e);
                        }

                        List<ReplyTemplateModel> replyTemplates = new List<ReplyTemplateModel>();
                        foreach (FileInfo personalReplyTemplatesFile in replyTemplateFiles)
                        {
                            // With the name-only setting no file is opened and Template is empty;
                            // the client is expected to fetch content later by Path.
                            if (Settings.Default.WebIgniteReplyTemplatesLoadNameOnly == true)
                            {
                                replyTemplates.Add(new ReplyTemplateModel
                                {
                                    Path = personalReplyTemplatesFile.FullName,
                                    Template = string.Empty,
                                    TemplateName = Path.GetFileNameWithoutExtension(personalReplyTemplatesFile.Name)
                                });
                            }
                            else if (personalReplyTemplatesFile.Extension.Equals(".txt", StringComparison.OrdinalIgnoreCase))
                            {
                                var encodedPersonalReplyTemplatesFile = EmailUtilities.SanitizeFilePath(personalReplyTemplatesFile.FullName);
                                // Same conversion as GetReplyTemplate: for email the text is
                                // HTML-encoded and its newlines converted, for chat and SMS it is
                                // kept raw. A failed lock throws, which the outer catch turns into
                                // a skip to the next folder.
                                if (MutexUtil.AcquireAndAct(encodedPersonalReplyTemplatesFile, () =>
                                {
                                    string fileContent = File.ReadAllText(personalReplyTemplatesFile.FullName);
                                    if (maxReplyTemplateLength > fileContent.Length)
                                    {
                                        replyTemplates.Add(new ReplyTemplateModel
                                        {
                                            Path = personalReplyTemplatesFile.FullName,
                                            Template = type == ReplyTemplateMediaType.Email ? EmailUtilities.ParseNewLinesToHtml(HttpContext.Current.Server.HtmlEncode(fileContent)) : fileContent,
                                            TemplateName = Path.GetFileNameWithoutExtension(personalReplyTemplatesFile.Name)
                                        });
                                    }
                                    else
                                    {
                                        Logger.Log(this, Level.Info, "Personal Reply template text file length ({0}) is too large (max {1}) from path {2} based on your EmailMaxReplyTemplateLength, not adding to list", fileContent.Length, maxReplyTemplateLength, personalReplyTemplatesFile.FullName);
                                    }
                                }, Settings.Default.EmailMutexTimeout) == false)
                                {
                                    Logger.Log(this, Level.Warning, "ReplyTemplateService: Unable to aquire access to {0} for GetReplyTemplates", encodedPersonalReplyTemplatesFile);
                                    throw (new Exception(string.Format("Unable to acquire mutex lock {0}", encodedPersonalReplyTemplatesFile)));
                                }
                            }
                            else if(personalReplyTemplatesFile.Extension.Equals(".msg", StringComparison.OrdinalIgnoreCase))
                            {
                                try
                                {
                                    rebexEmail.Load(personalReplyTemplatesFile.FullName, true);

                                    // The limit is checked on the plain text body even though the
                                    // HTML body is returned when present; a load failure skips
                                    // only this file.
                                    if(maxReplyTemplateLength > rebexEmail.BodyText.Length)
                                    {
                                        replyTemplates.Add(new ReplyTemplateModel()
                                        {
                                            Path = personalReplyTemplatesFile.FullName,
                                            Template = string.IsNullOrEmpty(rebexEmail.BodyHtml) ? rebexEmail.BodyText : rebexEmail.BodyHtml,
                                            TemplateName = Path.GetFileNameWithoutExtension(personalReplyTemplatesFile.Name)
                                        });
                                    }
                                    else
                                    {
                                        Logger.Log(this, Level.Info, "Personal Reply Template message body text file length ({0}) is too large (max {1}) from path {2} based on your EmailMaxReplyTemplateLength, not adding to list", rebexEmail.BodyText.Length, maxReplyTemplateLength, personalReplyTemplatesFile.FullName);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(this, Level.Info, "Unable to get .msg reply template {0}: {1}", personalReplyTemplatesFile.FullName, ex);
                                }
                            }
                        }
                        // Returns after the first folder with matching files, so templates in
                        // later PersonalReplyTemplates folders are not included.
                        return replyTemplates;
                    }

                    catch (Exception ex)
                    {
                        // Marking anyFilesFound here keeps the "No Personal Reply Templates found"
                        // error for the case where no folder had any matching files.
                        Logger.Log(this, Level.Info, "Unable to get Personal Reply Templates: {0}", ex);
                        anyFilesFound = true;
                        continue;
                    }
                }
            }
            if (!anyFilesFound)
            {
                Logger.Log(this, Level.Error, "No Personal Reply Templates found under {0}", templateDir);
            }

            return null;
        }

        /// <summary>
        /// Resolves the template location from the media server of the employee's site. Email and
        /// Chat pick their own server type; any other type, including Unspecified, uses the SMS
        /// server. Returns an empty string when no server matches; Guid.Parse throws
        /// FormatException for a malformed employee id.
        /// </summary>
        public string GetTemplateDir(string employeeId, ReplyTemplateMediaType type)
        {
            var employeeGuid = Guid.Parse(employeeId);
            var siteId = GetSiteKeyFromEmployeeId(employeeGuid);

            MediaServerBase mediaServer = null;
            if (type == ReplyTemplateMediaType.Email)
            {
                mediaServer = GetEmailMediaServer(siteId);
            }
            else if (type == ReplyTemplateMediaType.Chat)
            {
                mediaServer = GetChatMediaServer(siteId);
            }
            else
            {
                mediaServer = GetSmsMediaServer(siteId);
            }

            if (mediaServer == null)
                return string.Empty;

            return mediaServer.GetCurrentReplyTemplateLocation();
        }

        /// <summary>
        /// Writes a personal template, adding ".msg" for email and ".txt" for chat or SMS unless
        /// the name already ends with it; the check is case-sensitive, so "a.MSG" becomes
        /// "a.MSG.msg". Unspecified keeps the name as given. Example: "Thanks" for Email is saved
        /// as "Thanks.msg". Existing files are overwritten after an Error-level log entry.
        /// </summary>
        public void SavePersonalReplyTemplate(String employeeId, String fileName, String content, ReplyTemplateMediaType type)
        {
            RebexEmail rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
            var fileNew = fileName;
            if (type == ReplyTemplateMediaType.Email && fileNew.EndsWith(".msg") == false)
            {
                fileNew = fileName + ".msg";
            }
            else if (type == ReplyTemplateMediaType.Chat || type == ReplyTemplateMediaType.Sms)
            {
                if (fileNew.EndsWith(".txt") == false)
                {
                    fileNew = fileName + ".txt";
                }
            }
            // Go to the employee directory
            string employeeDir;
            // The folder helper creates missing folders, so this throws only if the folder it
            // reports as new is absent again.
            if (GetPersonalReplyTemplateFolderDirectory(employeeId, out employeeDir, type) && !Directory.Exists(employeeDir))
            {
                throw new FileNotFoundException("Personal reply template directory doesn't exist");
            }

            var employeeFile = Path.Combine(employeeDir, fileNew);

            // Rejects names that resolve outside the employee folder, such as ones containing
            // "..", before anything is written.
            if (!IsPathWithinDirectory(employeeFile, employeeDir))
            {
                throw new ArgumentException("Invalid personal reply template file name", "fileName");
            }

            if (File.Exists(employeeFile))
            {
                Logger.Log(this, Level.Error, "File {0} already exists, overwriting it.", fileNew);
            }

            if (type == ReplyTemplateMediaType.Email)
            {
                // HTML-encode the content on save if this is a personal reply template and the starting ite html tag isn't found
                if(!content.StartsWith("<div><span id=\"ite\" style=\"height:100%\">&nbsp;</span></div>"))
                {
                    content = HttpUtility.HtmlEncode(content);
                } else
                {
                    content = content.Replace("<div><span id=\"ite\" style=\"height:100%\">&nbsp;</span></div>", "");
                }

                // Remove embedded content on save if present
                string inProgressFile = Path.Combine(employeeDir, PersonalReplyTemplateInProgress);
                // When an InProgress message exists, it is loaded under the same lock
                // GetPersonalReplyTemplate uses and given the new body; RemoveOldEmbeddedFiles
                // runs before saving, and the result is saved under the template's name, so
                // embedded resources come from the in-progress message.
                if (File.Exists(inProgressFile))
                {
                    var encodedInProgressFile = EmailUtilities.SanitizeFilePath(inProgressFile);
                    if (MutexUtil.AcquireAndAct(encodedInProgressFile, () =>
                    {
                        rebexEmail.Load(inProgressFile, false);
                        rebexEmail.BodyHtml = content;
                        rebexEmail.RemoveOldEmbeddedFiles();
                        rebexEmail.Save(employeeFile);
                    }, Settings.Default.EmailMutexTimeout) == false)
                    {
                        Logger.Log(this, Level.Warning, "ReplyTemplateService: Unable to aquire access to {0} for SavePersonalReplyTemplate", encodedInProgressFile);
                        throw (new Exception(string.Format("Unable to acquire mutex lock {0}", encodedInProgressFile)));
                    }
                }
                else
                {
                    // With no InProgress message a new, empty message gets the body and no
                    // embedded resources.
                    rebexEmail.BodyHtml = content;
                    rebexEmail.Save(employeeFile);
                }
            }
            else
            {
                // Chat and SMS text is written under a lock named after the target file, the same
                // lock the .txt readers take.
                var encodedEmployeeFile = EmailUtilities.SanitizeFilePath(employeeFile);
                if (MutexUtil.AcquireAndAct(encodedEmployeeFile, () =>
                    {
                        File.WriteAllText(employeeFile, content);
                    }, Settings.Default.EmailMutexTimeout) == false)
                {
                    Logger.Log(this, Level.Warning, "ReplyTemplateService: Unable to aquire access to {0} for SavePersonalReplyTemplate", encodedEmployeeFile);
                    throw (new Exception(string.Format("Unable to acquire mutex lock {0}", encodedEmployeeFile)));
                }
            }
            
        }

        #region Protected Helpers

        /// <summary>
        /// Recursively fills a node from the folder at topDir.Data.Path. Each subfolder that has a
        /// matching file anywhere beneath it becomes a child node, filled before it is attached;
        /// then the files directly in this folder are added as leaves with their full path.
        /// Children is created only when something is added, so an empty folder leaves it null.
        /// Chat matches .txt only; other types match .txt and .msg.
        /// </summary>
        static private void GetPersonalReplyTemplateSubfolders(ReplyTemplateFolderModel topDir, ReplyTemplateMediaType type)
        {
            foreach (String dir in Directory.GetDirectories(topDir.Data.Path))
            {
                if (Directory.EnumerateFiles(dir, "*.*", SearchOption.AllDirectories).Where(fname => type == ReplyTemplateMediaType.Chat ? fname.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) : fname.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) || fname.EndsWith(".msg", StringComparison.OrdinalIgnoreCase)).Any())
                {
                    ReplyTemplateFolderModel folderModel = new ReplyTemplateFolderModel()
                    {
                        Label = dir.Substring(dir.LastIndexOf('\\') + 1),
                        Data = new ReplyTemplateFolderModelData()
                        {
                            Path = dir
                        },
                        NoLeaf = true
                    };

                    GetPersonalReplyTemplateSubfolders(folderModel, type);
                    if (topDir.Children == null)
                    {
                        topDir.Children = new List<ReplyTemplateFolderModel>();
                    }
                    topDir.Children.Add(folderModel);
                }
            }

            IEnumerable<String> templateFiles = Directory.GetFiles(topDir.Data.Path, "*.*", SearchOption.TopDirectoryOnly)
                .Where(fname => type == ReplyTemplateMediaType.Chat ? fname.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) : fname.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) || fname.EndsWith(".msg", StringComparison.OrdinalIgnoreCase));
            if (templateFiles.Count() > 0)
            {
                if (topDir.Children == null)
                {
                    topDir.Children = new List<ReplyTemplateFolderModel>();
                }

                foreach (string templateFile in templateFiles)
                {
                    topDir.Children.Add(new ReplyTemplateFolderModel()
                    {
                        Label = templateFile.Substring(templateFile.LastIndexOf('\\') + 1),
                        Data = new ReplyTemplateFolderModelData()
                        {
                            Path = templateFile
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Returns the site of the employee, or Guid.Empty for the workflow employee, an unknown
        /// employee, or a lookup that throws (the exception is logged). With site-based security,
        /// Guid.Empty then matches only media servers whose site id is empty.
        /// </summary>
        protected Guid GetSiteKeyFromEmployeeId(Guid employeeId)
        {
            if (employeeId != SystemVariableConstants.WorkflowEmployeeId)
            {
                try
                {
                    var employee = mConfiguration.GetEmployee(employeeId); // Get the employee's site ID
                    if (employee != null)
                    {
                        return employee.SiteRefId;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Finds or creates the employee's personal folder "&lt;template
        /// location&gt;\PersonalReplyTemplates\First.Last.Reporting" and returns it in employeeDir.
        /// The result is true when this call created the PersonalReplyTemplates folder or the
        /// employee folder, and false when both already existed. Callers read true as "no templates
        /// can exist yet". An empty template location throws FileNotFoundException.
        /// </summary>
        public bool GetPersonalReplyTemplateFolderDirectory(string employeeId, out string employeeDir, ReplyTemplateMediaType type)
        {
            Employee employee = mConfiguration.GetEmployee(Guid.Parse(employeeId));
            // The employee's culture is set before any localized resource strings are read, such
            // as the message of the access error below.
            mConfiguration.SetCulture(employee);

            bool fileCreated = false;

            // Go to the employee directory
            string emailTemplateDir = GetTemplateDir(employeeId, type);
            if (string.IsNullOrWhiteSpace(emailTemplateDir))
            {
                throw new FileNotFoundException("Reply template directory doesn't exist!");
            }

            string personalReplyTemplateDir = Path.Combine(emailTemplateDir, mPersonalReplyTemplateFolder);

            if (!Directory.Exists(personalReplyTemplateDir))
            {
                try
                {
                    Directory.CreateDirectory(personalReplyTemplateDir);
                }
                catch (UnauthorizedAccessException ex)
                {
                    // A permission failure is logged and rethrown with a localized notification
                    // message; other creation errors propagate unchanged.
                    Logger.Log(this, Level.Info, "Error creating personal reply template folder directory: {0}", ex);
                    throw new UnauthorizedAccessException(ConfigurationService.GetNotificationString(Properties.Resources.UnableToAccessTheReplyTemplateLocation));
                }

                fileCreated = true;
            }

            // The folder name comes straight from the employee record, so two employees with the
            // same first name, last name and Reporting value share one folder.
            employeeDir = Path.Combine(personalReplyTemplateDir, string.Format("{0}.{1}.{2}", employee.FirstName, employee.LastName, employee.Reporting));

            if (!Directory.Exists(employeeDir))
            {
                Directory.CreateDirectory(employeeDir);
                fileCreated = true;
            }

            return fileCreated;
        }
        #endregion

        #region Global Reply Template Service
        /// <summary>
        /// Runs the global template search and maps the results to models. A faulted search is
        /// logged and gives an empty list instead of a faulted task. Items whose Template equals
        /// MoreItemsString are removed before mapping. The Select is lazy, so ToModel runs each
        /// time the returned sequence is enumerated.
        /// </summary>
        public Task<IEnumerable<GlobalReplyTemplateModel>> GetGlobalReplyTemplatesAsync(string searchClause, Guid siteKey, int skip, int top, string sort, int timeoutInMilliseconds, List<KeyValuePair<string, string>> orConditions)
        {

            return mSearch.SearchReplyTemplateQueryAsync(searchClause, siteKey, skip, top, timeoutInMilliseconds, GetSortList(sort), orConditions)
                .ContinueWith((task) =>
                {
                    if (task.Exception != null)
                    {
                        Logger.Log(this, Level.Info, "An error was encountered when searching for global reply templates in the system...");
                        return new List<GlobalReplyTemplateModel>();
                    }

                    List<ReplyTemplateSearchResultItem> resultSearch = (task.Result as IList<ReplyTemplateSearchResultItem> ?? task.Result.ToList()).Where(r => r.Template != ReplyTemplateSearchResultItem.MoreItemsString).ToList();

                    var models = resultSearch.Select(c => c.ToModel(mEntityCache));

                    return models;
                });
        }

        /// <summary>
        /// Turns a comma-separated list of "name direction" pairs into search sorts. Example:
        /// "CustomerText asc, ModifiedOn" gives CustomerText ascending and DateModified descending.
        /// Any direction not containing "asc" sorts descending, unknown names are skipped, and null
        /// or blank input gives an empty list.
        /// </summary>
        private List<Nest.ISort> GetSortList(string sort)
        {
            List<Nest.ISort> sortList = new List<Nest.ISort>();
            if (!string.IsNullOrWhiteSpace(sort))
            {
                string[] split = sort.Split(',');
                foreach (string s in split)
                {
                    // Entries are split on single spaces without trimming, so the leading space in
                    // " ModifiedOn" leaves an empty first part that the dictionary does not
                    // contain, and that entry is skipped.
                    string[] split1 = s.Split(' ');
                    if (split1.Length > 0)
                    {
                        if (mReplyTemplatePropertyNameDictionary.ContainsKey(split1[0].ToLower()))
                        {
                            var order = Nest.SortOrder.Descending;
                            if (split1.Length > 1 && split1[1].ToLower().Contains("asc"))
                            {
                                order = Nest.SortOrder.Ascending;
                            }
                            sortList.Add(new Nest.FieldSort()
                            {
                                Field = mReplyTemplatePropertyNameDictionary[split1[0].ToLower()].ToString(),
                                Order = order
                            });
                        }
                    }
                }
            }

            return sortList;
        }
        #endregion

        #region MediaServers
        /// <summary>
        /// With site-based security the first email media server on the employee's site is used;
        /// otherwise the first email media server found anywhere. Null when none matches.
        /// </summary>
        private EmailMediaServer GetEmailMediaServer(Guid siteKey)
        {
            if (mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is EmailMediaServer) as EmailMediaServer;
            }
            return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is EmailMediaServer) as EmailMediaServer;
        }

        /// <summary>
        /// Same rule as the email lookup, for chat media servers.
        /// </summary>
        private ChatMediaServer GetChatMediaServer(Guid siteKey)
        {
            if (mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is ChatMediaServer) as ChatMediaServer;
            }

            return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is ChatMediaServer) as ChatMediaServer;
        }

        /// <summary>
        /// Same rule as the email lookup, for SMS media servers; GetTemplateDir also uses it for
        /// any type other than Email and Chat.
        /// </summary>
        private SmsMediaServer GetSmsMediaServer(Guid siteKey)
        {
            if (mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity)
            {
                return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(e => e.SiteRefId == siteKey && e is SmsMediaServer) as SmsMediaServer;
            }

            return mEntityCache.GetDevices<MediaServerBase>().FirstOrDefault(s => s is SmsMediaServer) as SmsMediaServer;
        }
        #endregion
        #region Helpers

        /// <summary>
        /// Reads the member name from a lambda such as m =&gt; m.Id; the cast works only when the
        /// body is a direct member access.
        /// </summary>
        private static string GetPropertyName<TModel, TProperty>(Expression<Func<TModel, TProperty>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }

        /// <summary>
        /// Compares full, normalised paths ignoring case. The directory gets exactly one trailing
        /// separator, so "C:\\T" accepts "C:\\T\\a.txt" but not "C:\\T2\\a.txt", and
        /// "C:\\T\\..\\x.txt" resolves to "C:\\x.txt" and is refused.
        /// </summary>
        private static bool IsPathWithinDirectory(string path, string directory)
        {
            var fullDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullDirectory, StringComparison.OrdinalIgnoreCase);
        }
        #endregion    
    }
}
