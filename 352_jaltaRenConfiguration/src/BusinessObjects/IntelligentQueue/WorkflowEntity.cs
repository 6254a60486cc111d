/*
 * Keeps each workflow's XAML definition as files in a per-entity compiled folder and keeps the
 * matching database row in step with them. CreateWorkflow copies a default template into a new
 * folder, names and types the entity, and saves it. LoadFields reads the newest non-empty .xaml
 * from that folder into WorkflowData, and with the SQL provider it corrects ExistsOnDisk. On save,
 * the pre-op step picks a new timestamped file name. The post-op step, when the XAML changed,
 * records prompts, subroutine links and condition branches, writes grammar files, and then writes
 * the XAML under a lock with retries. Delete removes the row first, then the XAML and the compiled
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Util.Workflow;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System.Xml.Linq;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using Csla.Core;
using Csla;
using jaltaRen.Lookup;
using System.Data.Common;
using Csla.Validation;
using System.Activities.Validation;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using Elderix.PlatformGateway.Freeswitch;
using jaltaRen.Framework.IO;
using jaltaRen.Common;
using System.Threading;
using Csla.Data;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// The self-referencing T lets Save return the concrete subclass, and it gives each closed type
    /// (for example Callflow or Subroutine) its own static state: the file lock, the static
    /// constructor and the nested Properties class.
    /// </summary>
    [Serializable]
    public abstract class WorkflowEntity<T> : Entity<T>, IWorkflowEntity where T : WorkflowEntity<T>
    {
        #region Constants

        /// <summary>
        /// CleanWorkflowFolder deletes compiled DLLs beyond this many, keeping the newest ones by
        /// last write time.
        /// </summary>
        private const int cNumDllsToKeep = 2;
        /// <summary>
        /// Pause after each failed XAML write in InsertUpdateQueryPostOp before the next attempt.
        /// </summary>
        private const int cWaitTimeForXomlSaveMilliseconds = 250;
        /// <summary>
        /// The retry loop runs while attemptCount &lt;= 12, and attemptCount is raised before each
        /// write, so a file that never opens gets 13 attempts and 13 sleeps of 250 ms, about 3.25
        /// seconds in all.
        /// </summary>
        private const int cMaxAttemptsForXomlSave = 12;
        /// <summary>
        /// One of the root canvas element names whose children
        /// SaveConditionListAssociatedToCallflow searches for reportable branches.
        /// </summary>
        public const string mInQueueWorkflowCanvasXamlElementName = "InqueueWorkflowCanvas";
        #endregion
        #region Static

        #region Create

        /// <summary>
        /// K only picks the concrete class: Callflow gives a Callflow, and any other K gives a
        /// Subroutine. The entity is named from the default type, gets its template XAML copied
        /// into its compiled folder, may be renamed from localized resources, and is saved before
        /// it is returned.
        /// </summary>
        public static IWorkflowEntity
            CreateWorkflow<K>(DefaultWorkflowProvider.DefaultWorkflow defaultWorkflowType,
                    WorkflowType wfType, Guid siteRefID, System.Globalization.CultureInfo culture = null)
            where K : WorkflowEntity<T>, IWorkflowEntity
        {
            IWorkflowEntity aEntity;

            // Source template path for the chosen default workflow; only its file name is reused
            // for the destination.
            var xamlPath = DefaultWorkflowProvider.GetXamlPath(defaultWorkflowType);

            if (typeof(K) == typeof(Callflow))
            {
                aEntity = Callflow.New();
            }
            else
            {
                aEntity = Subroutine.New();
            }

            // Provider default name; the culture block below can replace it with a localized one.
            aEntity.Name = DefaultWorkflowProvider.GetWorkflowName(defaultWorkflowType);
            aEntity.Type = wfType;


            string compiledPath;

            // In tenant mode the folder is nested as WorkflowCompiledDir/siteRefID/entityID.
            // SiteRefId is set here so that GetCompiledDirectory later resolves the same nested
            // folder.
            if (DefaultWorkflowProvider.IsTennantMode())
            {
                compiledPath = Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, siteRefID.ToString()),
                                            aEntity.ID.ToString());
                aEntity.SiteRefId = siteRefID;
            }
            else
            {
                compiledPath = Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, aEntity.ID.ToString());
            }

            // The template is copied only when the folder is missing or holds at most one .xaml
            // file. A folder that already has two or more XAML files keeps its contents.
            if (!Directory.Exists(compiledPath) || Directory.GetFiles(compiledPath, "*.xaml").Length <= 1)
            {
                if (!Directory.Exists(compiledPath))
                {
                    Directory.CreateDirectory(compiledPath);
                }

                var workflowPath = Path.Combine(compiledPath, new FileInfo(xamlPath).Name);

                // An existing file with the template's name is never overwritten, so a second call
                // for the same folder leaves earlier edits in place.
                if (!File.Exists(workflowPath))
                {
                    CopyWorkflowFile(xamlPath, workflowPath);

                    // For the outbound callback template the site id is written into the
                    // GetCallbackRequestActivity element's SiteRefIDVariable attribute and saved
                    // back to the copied file. The canvas's ContinuouslyExecute attribute is then
                    // copied onto the entity.
                    if (defaultWorkflowType == DefaultWorkflowProvider.DefaultWorkflow.Callbackoutbound)
                    {
                        var element = XElement.Load(workflowPath);
                        element.Descendants().Where(
                            c => c.Name.LocalName.Contains("GetCallbackRequestActivity")).FirstOrDefault().
                            SetAttributeValue("SiteRefIDVariable", siteRefID);
                        element.Save(workflowPath);

                        var canvasISubroutines = element.Descendants().Where(c =>
                            c.Name.LocalName.Contains("OutboundWorkflowCanvas"));
                        if (canvasISubroutines != null)
                        {
                            var canvas = canvasISubroutines.FirstOrDefault();
                            aEntity.ContinuouslyExecute = Convert.ToBoolean(canvas.Attribute("ContinuouslyExecute").Value);
                        }
                    }
                }
            }

            // the upgrader sets up its own workflows for multimedia, do not trash these by applying the default types.
            if (WorkflowTypeHelper.IsMultimediaType(wfType))
            {
                // For multimedia types validation is turned on only for the inbound SMS voice
                // callback subroutine, and off for every other default.
                if (defaultWorkflowType == DefaultWorkflowProvider.DefaultWorkflow.SubroutineDefaultInboundSMSVoiceCallback)
                {
                    aEntity.EnableValidationRule = true;
                    Logger.Log(Level.Info, "Setting EnableValidationRule for Default Inbound SMS Voice Callback Subroutine to: {0}", new object[] { aEntity.EnableValidationRule });
                }
                else
                {
                    aEntity.EnableValidationRule = false;
                }
            }


            if (culture != null)
            {
                // The resource key is the enum name itself; a missing key returns null and the
                // provider name is kept.
                var name = jaltaRen.Configuration.Properties.Resources.ResourceManager.GetString(defaultWorkflowType.ToString(), culture);
                // An extra if statemant is needed here because the 'Inqueue' workflow was created long before 'UPiQInqueue'.
                // Meaning we cannot just change the name of 'UPiQInqueue' to match 'Inqueue'
                // and simply pull the resource value from Properties.Resources.ResourceManager.
                if (defaultWorkflowType.ToString().Equals("UPiQInQueue"))
                {
                    name = jaltaRen.Configuration.Properties.Resources.ResourceManager.GetString("Inqueue", culture);
                }
                if (name != null)
                {
                    aEntity.Name = name;
                }
            }



            ((K)aEntity).Save();
            // Returns the same instance that Save was called on.
            return aEntity;
        }

        #endregion

        /// <summary>
        /// File.Copy does not overwrite, and the fallback opens the destination with
        /// FileMode.CreateNew, so both attempts fail when the destination already exists. The
        /// shared flags on the source let it be read while another handle has it open for writing
        /// or deletion.
        /// </summary>
        public static void CopyWorkflowFile(string sourceWorkflowFullPath, string destWorkflowFilePath)
        {
            // Falls back to a shared-read copy when Copy fails, so the template stays at its
            // source path. If both fail, this only logs and the caller continues.
            try
            {
                File.Copy(sourceWorkflowFullPath, destWorkflowFilePath);
            }
            catch (Exception)
            {
                Logger.Log(Level.Warning, "Could not copy file from {0} to {1}, going to try a shared read copy",
                           sourceWorkflowFullPath, destWorkflowFilePath);

                try
                {
                    using (var sourceStream = new FileStream(sourceWorkflowFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (var destStream = new FileStream(destWorkflowFilePath, FileMode.CreateNew, FileAccess.Write))
                    {
                        sourceStream.CopyTo(destStream);
                    }
                }
                catch (Exception)
                {
                    Logger.Log(Level.Warning, "Could not copy file with shared read from {0} to {1}", sourceWorkflowFullPath,
                               destWorkflowFilePath);
                }
            }
        }


        #endregion
        #region Variables

        /// <summary>
        /// Static in a generic class, so each closed type has its own lock: Callflow writes and
        /// Subroutine writes do not block each other.
        /// </summary>
        private static readonly object mSyncFile = new object();
        /// <summary>
        /// Not carried through serialization; after deserialization this field does not hold the
        /// initializer's list.
        /// </summary>
        [NonSerialized]
        private List<ValidationError> m_activityBrokenRules = new List<ValidationError>();
        private bool m_visible = true;
        private bool m_enableValidationRule = true;
        private WorkflowType m_workflowType;
        private bool mReadOnly;
        /// <summary>
        /// Counts calls to GetSubroutineLinks on this instance. Once the count reaches 50, that
        /// call returns its direct links without descending further.
        /// </summary>
        protected int mRecursiveCount = 0;
        private string m_nameSpace = "jaltaRen";
        /// <summary>
        /// Cache for XamlFileName; an empty value means it has not been resolved yet.
        /// </summary>
        private string m_XamlFileName = string.Empty;

        /// <summary>
        /// Keys are lowercased activity element local names. SaveConditionListAssociatedToCallflow
        /// looks up the lowercased name of a branch's owning activity; names not listed stay
        /// ConditionType.Unknown. Both routeactivity and transferactivity map to Transfer.
        /// </summary>
        private readonly Dictionary<string, ConditionType> mConditionEnumMap = new Dictionary<string, ConditionType>
        {
            { "anidigitpatterncompare", ConditionType.Ani },
            { "collectdigitsactivity", ConditionType.CollectedDigit},
            { "queryactivity", ConditionType.DBQuery },
            { "dnisdigitpatterncompare", ConditionType.Dnis },
            { "huntgroupdigitpatterncompare", ConditionType.HuntGroup },
            { "menuactivity", ConditionType.Menu },
            { "queueactivity", ConditionType.Queue },
            { "redirectdigitpatterncompare", ConditionType.Redirect },
            { "scheduleactivity", ConditionType.Schedule },
            { "transferactivity", ConditionType.Transfer },
            { "rulesactivity", ConditionType.Rule},
            { "modeofoperationactivity", ConditionType.ModeOfOperation},
            { "variablecompareactivity", ConditionType.VariableCompare},
            { "askactivity", ConditionType.Ask},
            { "toactivity", ConditionType.To},
            { "fromactivity", ConditionType.From},
            { "makecallactivity", ConditionType.MakeCall},
            { "conferenceactivity", ConditionType.Conference},
            { "recordactivity", ConditionType.Record},
            { "setdevicemodeofoperationactivity", ConditionType.SetDeviceModeOfOperation},
            { "setsystemmodeofoperationactivity", ConditionType.SetSystemModeOfOperation},
            { "executeactivity", ConditionType.Execute},
            { "offertoagentactivity", ConditionType.OfferToAgent},
            { "offertopreferredagentactivity", ConditionType.OfferToPreferredAgent},
            { "offertoagentgroupactivity", ConditionType.OfferToAgentGroup},
            { "routeactivity", ConditionType.Transfer},
            { "connecttocalleractivity", ConditionType.ConnectToCaller},
            { "savecallbackrequestactivity", ConditionType.SaveCallbackRequest},
            { "getcallbackrequestactivity", ConditionType.GetCallbackRequest},
        };

        /// <summary>
        /// Left out of undo; filled lazily by GetPromptWorkflowMemberCollection and then reused.
        /// </summary>
        [NotUndoable]
        PromptWorkflowMemberCollection m_promptWorkflowCollection;
        /// <summary>
        /// Bare file name of the latest XAML, persisted through AdditionalParams.
        /// </summary>
        private string m_latestFilename = string.Empty;
        /// <summary>
        /// Full path chosen in InsertUpdateQueryPreOpPostMarkModified and written to in
        /// InsertUpdateQueryPostOp during the same save; it is not persisted.
        /// </summary>
        private string m_latestFilenamePath = string.Empty;
        /// <summary>
        /// The XAML text of the workflow, read from disk on load and written out on save.
        /// </summary>
        private string m_workflowData;
        protected int m_simultaneousCalls = 1;
        protected bool m_continuouslyExecute;
        /// <summary>
        /// Uploaded grammar files waiting to be written by SaveGrammarFiles; OnAfterSave clears
        /// them through ResetState.
        /// </summary>
        private readonly List<Tuple<Guid, Guid, string, byte[]>> m_GrammarFiles = new List<Tuple<Guid, Guid, string, byte[]>>();        //ActivityId, ObjectId, FileName, FileData
        /// <summary>
        /// Runtime-only warning flags. In AddBusinessRules each is checked with TrueValueValidation
        /// and reported as a warning.
        /// </summary>
        [NonSerialized] private bool mInqueueWorkflowNoUpiqPortsWarning = false;
        private bool mHPiQWorkflowNoHPiQPortsWarning = false;

        #endregion variables
        #region Constructors


        #region Client-side only
        protected WorkflowEntity()
        { }

        internal WorkflowEntity(Guid id)
            : base(id)
        { }
        #endregion
        protected WorkflowEntity(IQueryResult aResult, bool isChild)
            : base(aResult, isChild)
        { }

        #endregion
        #region Properties

        /// <summary>
        /// A new entity counts as on disk before its first save. DoesFileExist reads this value for
        /// its warning rule.
        /// </summary>
        public bool IsFileOnHardDrive
        {
            get { return IsNew || ExistsOnDisk; }
        }
        #region Workflow Properties
        /// <summary>
        /// Persisted flag. SaveFileState corrects it on load when it disagrees with whether the
        /// newest XAML file exists, and OnBeforeSave sets it for new entities.
        /// </summary>
        [PropertyMetadata("ExistsOnDisk")]
        public bool ExistsOnDisk
        {
            get;
            set;
        }

        [PropertyMetadata("Visible")]
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                if (m_visible != value)
                {
                    m_visible = value;
                    PropertyHasChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// When false, the IsWorkflowValidationEnabled rule reports a warning. CreateWorkflow
        /// clears it for most multimedia defaults.
        /// </summary>
        [PropertyMetadata("EnableValidationRule")]
        public bool EnableValidationRule
        {
            get { return m_enableValidationRule; }
            set
            {
                if (m_enableValidationRule != value)
                {
                    m_enableValidationRule = value;
                    PropertyHasChanged("EnableValidationRule");
                }
            }
        }

        /// <summary>
        /// The setter only stores the value and raises no change notification.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata(@"")]
        // This property is not found in the UI. This is a warning for runtime only.
        public bool InqueueWorkflowNoUpiqPortsWarning
        {
            get { return mInqueueWorkflowNoUpiqPortsWarning; }
            set
            {
                if (!mInqueueWorkflowNoUpiqPortsWarning.Equals(value))
                {
                    mInqueueWorkflowNoUpiqPortsWarning = value;
                }
            }
        }

        [Browsable(false)]
        [PropertyMetadata(@"")]
        // This property is not found in the UI. This is a warning for runtime only.
        public bool HPiQWorkflowNoHPiQPortsWarning
        {
            get { return mHPiQWorkflowNoHPiQPortsWarning; }
            set
            {
                if (!mHPiQWorkflowNoHPiQPortsWarning.Equals(value))
                {
                    mHPiQWorkflowNoHPiQPortsWarning = value;
                }
            }
        }

        /// <summary>
        /// Stored in the database as an int; the static constructor registers the int conversion.
        /// AddCanWriteRules denies writes to this property, while CreateWorkflow and LoadFields
        /// assign it through the setter.
        /// </summary>
        [PropertyMetadata("Type", DefaultValue = "WorkflowType.Voice", FieldType = typeof(int))]
        public WorkflowType Type
        {
            get { return m_workflowType; }
            set
            {
                if (m_workflowType != value)
                {
                    m_workflowType = value;
                    PropertyHasChanged("Type");
                }
            }
        }
        [PropertyMetadata("ReadOnly")]
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                if (mReadOnly != value)
                {
                    mReadOnly = value;
                    PropertyHasChanged("ReadOnly");
                }
            }
        }
        /// <summary>
        /// For the outbound callback default, CreateWorkflow copies this from the template canvas
        /// attribute. It is sent to the database in AdditionalParams.
        /// </summary>
        [PropertyMetadata("ContinuouslyExecute")]
        public bool ContinuouslyExecute
        {
            get { return m_continuouslyExecute; }
            set
            {
                if (m_continuouslyExecute != value)
                {
                    m_continuouslyExecute = value;
                    PropertyHasChanged("ContinuouslyExecute");
                }
            }
        }

        /// <summary>
        /// Starts at 1 for new instances and is sent to the database in AdditionalParams.
        /// </summary>
        [PropertyMetadata("SimultaneousCalls")]
        public int SimultaneousCalls
        {
            get { return m_simultaneousCalls; }
            set
            {
                if (m_simultaneousCalls != value)
                {
                    m_simultaneousCalls = value;
                    PropertyHasChanged("SimultaneousCalls");
                }
            }
        }

        [Browsable(false)]
        public List<ValidationError> ActivityBrokenRules
        {
            get { return m_activityBrokenRules; }
            set { m_activityBrokenRules = value; }
        }

        /// <summary>
        /// InsertUpdateQueryPreOpPostMarkModified sets this to the name of the new timestamped XAML
        /// file on every insert or update.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("LatestFilename")]
        public string LatestFilename
        {
            get { return m_latestFilename; }
            set
            {
                m_latestFilename = value;
                PropertyHasChanged(Properties.LatestFilename);
            }
        }
        [Browsable(false)]
        public string NameSpace
        {
            get { return m_nameSpace; }
            set { m_nameSpace = value; }
        }

        /// <summary>
        /// Raw XAML text. Methods that parse it return empty results or skip work when it is null
        /// or empty.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public string WorkflowData
        {
            get { return m_workflowData; }
            set
            {
                m_workflowData = value;
                PropertyHasChanged(Properties.WorkflowData);
            }
        }

        /// <summary>
        /// An empty result from GetXamlFile is not cached, so the folder is searched again on every
        /// get until a file appears.
        /// </summary>
        public string XamlFileName
        {
            get
            {
                if (string.IsNullOrEmpty(m_XamlFileName))
                {
                    m_XamlFileName = GetXamlFile();
                }
                return m_XamlFileName;
            }
            set { m_XamlFileName = value; }
        }

        #endregion
        #region Properties Override

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get
            {
                return base.SiteRefId;
            }
            set
            {
                base.SiteRefId = value;
            }
        }

        #endregion
        #endregion
        #region Control Methods
        /// <summary>
        /// Drops the staged grammar uploads so the next save does not write them again.
        /// </summary>
        public void ResetState()
        {
            if (m_GrammarFiles != null && m_GrammarFiles.Count > 0)
            {
                m_GrammarFiles.Clear();
            }
        }

        /// <summary>
        /// With clear set, every entry for the activity is removed, whatever its objectId.
        /// Otherwise the entry matching both ids is replaced. An empty fileName only removes it, so
        /// ManageGrammarFiles(a, o, null, null) deletes the (a, o) upload without adding a new one.
        /// </summary>
        public void ManageGrammarFiles(Guid activityId, Guid objectId, string fileName, byte[] fileData, bool clear = false)
        {
            if (clear)
            {
                m_GrammarFiles.RemoveAll(p => p.Item1 == activityId);
                return;
            }

            var file = m_GrammarFiles.FirstOrDefault(p => p.Item1 == activityId && p.Item2 == objectId);
            if (file != null)
            {
                m_GrammarFiles.Remove(file);
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                m_GrammarFiles.Add(new Tuple<Guid, Guid, string, byte[]>(activityId, objectId, fileName, fileData));
            }
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            var criteria = base.GetDeleteCriteria();
            // Don't all deletes to rely on batch deletes.
            criteria.SupportsBatchDelete = false;

            return criteria;
        }

        /// <summary>
        /// Returns this instance as T rather than whatever the base call returns.
        /// </summary>
        public override T Save()
        {
            base.Save();

            return this as T;
        }
        public void FirePropertyChanged(string PropertyName)
        {
            PropertyHasChanged(PropertyName);
        }
        /// <summary>
        /// Full path of the newest non-empty .xaml in the compiled directory, or an empty string
        /// when there is none.
        /// </summary>
        public string GetXamlFile()
        {
            return FindLatestFile("*.xaml");
        }

        /// <summary>
        /// Relative folder: "siteId/id" in tenant mode with a site set, otherwise just "id".
        /// GetCompiledDirectory builds the absolute form from the same rule.
        /// </summary>
        public string GetFolderPath()
        {
            if (DefaultWorkflowProvider.IsTennantMode())
            {
                return SiteRefId != Guid.Empty ? Path.Combine(SiteRefId.ToString(), ID.ToString()) : ID.ToString();
            }
            return ID.ToString();
        }

        /// <summary>
        /// Grammar files go into a per-site subfolder of the speech path only in tenant mode with a
        /// non-empty site.
        /// </summary>
        private string GetGrammarFolderPath()
        {
            if (DefaultWorkflowProvider.IsTennantMode())
            {
                return SiteRefId != Guid.Empty
                           ? Path.Combine(SpeechHelper.GetFullPath(), SiteRefId.ToString())
                           : SpeechHelper.GetFullPath();
            }
            return SpeechHelper.GetFullPath();
        }
        #endregion

        #region Data Access

        /// <summary>
        /// The clone gets a new id, is marked new and has its name suffixed with the localized copy
        /// word. The callflow assignment lists are emptied so the copy is not bound to the source's
        /// hunt groups, media servers, ports or queues.
        /// </summary>
        public override IEntity Copy()
        {
            var aCopy = (WorkflowEntity<T>)Clone();

            aCopy.Name += " " + Resources.Copy;
            aCopy.SetId(Guid.NewGuid());
            aCopy.MarkNew();

            var aLogin = ClientContext.AuditingName;

            aCopy.LastModifiedBy = aLogin;
            aCopy.LastModified = DateTime.UtcNow;

            // created times/logins are the same since this new copy isn't actually created yet
            aCopy.CreatedBy = LastModifiedBy;
            aCopy.Created = LastModified;

            var aCopyThis = aCopy as Callflow;

            if (aCopyThis != null)
            {
                aCopyThis.AssignedHuntGroups.Clear();
                aCopyThis.AssignedMediaServers.Clear();
                aCopyThis.AssignedPorts.Clear();
                aCopyThis.AssignedQueues.Clear();
            }

            return aCopy;
        }

        #endregion

        #region Methods

        public string GetCompiledDirectory()
        {
            if (DefaultWorkflowProvider.IsTennantMode() && SiteRefId != Guid.Empty)
            {
                return Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, Path.Combine(SiteRefId.ToString(), ID.ToString()));
            }
            return Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, ID.ToString());
        }

        public TelephonyServiceType GetTelephonyServiceType()
        {
            return GetTelephonyServiceType(ID);
        }

        /// <summary>
        /// "C" followed by the 32 hex digits of the id with its hyphens removed, which gives a name
        /// that starts with a letter.
        /// </summary>
        public static string CompiledClassName(Guid id)
        {
            return "C" + StripHypens(id);
        }

        /// <summary>
        /// Only the two fixed ids in TelephonyHelper map to special service types; every other id
        /// gets fullService.
        /// </summary>
        public static TelephonyServiceType GetTelephonyServiceType(Guid id)
        {
            TelephonyServiceType type;
            if (id == TelephonyHelper.cUpiqCallflowId)
            {
                type = TelephonyServiceType.UPiQ;
            }
            else if (id == TelephonyHelper.cOutboundCallbackId)
            {
                type = TelephonyServiceType.Callback;
            }
            else
            {
                type = TelephonyServiceType.fullService;
            }

            return type;
        }
        #endregion Methods
        #region Family


        /// <summary>
        /// Loaded once, filtered to this workflow and ordered by name, then cached. Later changes
        /// are not reloaded on this instance.
        /// </summary>
        public PromptWorkflowMemberCollection GetPromptWorkflowMemberCollection()
        {
            return m_promptWorkflowCollection ??
                   (m_promptWorkflowCollection =
                    new PromptWorkflowMemberCollection().Where(this, false).OrderBy(
                        PromptWorkflowMember.Properties.Name).Load());
        }

        public override void OnAfterSave(T updatedItem)
        {
            base.OnAfterSave(updatedItem);
            ResetState();
        }

        /// <summary>
        /// Set before the base save so a new row is inserted with ExistsOnDisk true.
        /// </summary>
        public override void OnBeforeSave()
        {
            if (IsNew)
            {
                ExistsOnDisk = true;
            }

            base.OnBeforeSave();
        }

        /// <summary>
        /// Full path in the compiled directory built from the formatted name plus a timestamp
        /// suffix and ".xaml". A save with a different LastModified therefore writes a new file.
        /// </summary>
        private string GetNewXamlFile(DateTime lastmodified)
        {
            return WorkflowCompilerHelper.GetOutputFilename(GetCompiledDirectory(), GetWorkflowFilename(lastmodified), ".xaml");
        }

        /// <summary>
        /// Clears old build output from the compiled folder while leaving the XAML definitions in
        /// place.
        /// </summary>
        public void CleanWorkflowFolder()
        {
            var workflowDir = new DirectoryInfo(GetCompiledDirectory());

            // dir may not exist yet if we havent save it
            if (workflowDir.Exists)
            {
                var files = workflowDir.GetFiles();
                // Compiled DLLs are files whose name contains the workflow prefix and whose
                // extension contains "dll", sorted oldest write first so the deletion loop below
                // keeps the tail.
                var workFlowFiles = files.Where(aFile => aFile.Name.Contains("jaltaRen.Workflow.") && aFile.Extension.ToLower().Contains("dll")).OrderBy(aFile => aFile.LastWriteTimeUtc).ToList();

                // Deletes every file that is not a compiled workflow DLL, except the XAML
                // definitions that GetXamlFile reads.
                files.Where(aFile => !workFlowFiles.Contains(aFile) && !aFile.Extension.Equals(".xaml", StringComparison.OrdinalIgnoreCase)).ForEach(aFile => aFile.Delete());

                // Keeps only the newest 2 compiled workflow DLLs. The list is sorted oldest first,
                // so with 5 DLLs, indexes 0 to 2 are deleted. Every other file in the folder,
                // except XAML, has already been removed by the line before.
                if (workFlowFiles.Count > cNumDllsToKeep)
                {
                    for (var i = 0; i < workFlowFiles.Count - cNumDllsToKeep; ++i)
                    {
                        workFlowFiles[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Reads AnsweringAgentGroup from each OfferToAgentGroupActivity below the root's
        /// grandchildren, in document order. An empty WorkflowData gives an empty list.
        /// </summary>
        public List<Guid> GetAgentGroupMembersOrder()
        {
            if (!string.IsNullOrEmpty(WorkflowData))
            {
                return XElement.Load(new XmlTextReader(new StringReader(WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit }).Elements().Elements().Descendants()
                                                                                                     .Where(element => element.Name.LocalName == "OfferToAgentGroupActivity")
                                                                                                     .Select(agentGroupElement => new Guid(agentGroupElement.Attribute("AnsweringAgentGroup").Value)).ToList();
            }

            else
            {
                return new List<Guid>();
            }
        }

        public int GetNumberOfConnectToCallerActivities()
        {
            int count = 0;
            if (!string.IsNullOrEmpty(WorkflowData))
            {
                // Only elements below the root's grandchildren are counted, so the root and its
                // direct children never count.
                count = XElement.Load(new XmlTextReader(new StringReader(WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit }).Elements().Elements().Descendants()
                                                                       .Where(element => element.Name.LocalName == "ConnectToCallerActivity")
                                                                       .Count();
            }

            return count;
        }

        /// <summary>
        /// Same element selection and order as GetAgentGroupMembersOrder, so index i here is the
        /// OverflowTime of the group at index i there. For example "00:00:30" parses to 30 seconds.
        /// </summary>
        public List<TimeSpan> GetAgentGroupIntervalTime()
        {
            var list = new List<TimeSpan>();
            if (!string.IsNullOrEmpty(WorkflowData))
            {
                list = XElement.Load(new XmlTextReader(new StringReader(WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit }).Elements().Elements().Descendants()
                                                                       .Where(element => element.Name.LocalName == "OfferToAgentGroupActivity")
                                                                       .Select(agentGroupElement => TimeSpan.Parse(agentGroupElement.Attribute("OverflowTime").Value)).ToList();
            }

            return list;
        }

        /// <summary>
        /// Example: baseName "Main" and type Voice give "Main Voice " followed by the current local
        /// time in the current culture's format.
        /// </summary>
        public static string CreateDefaultWorkflowName(WorkflowType type, string baseName)
        {
            return string.Format("{0} {1} {2}", baseName, type, DateTime.Now);
        }
        /// <summary>
        /// Deletes this workflow's existing generated grammar files, then writes one SRGS file per
        /// recognition-enabled MenuActivity and per confirm-enabled CollectDigitsActivity. Each
        /// file is named from the workflow id and the activity id.
        /// </summary>
        private void GenerateGrammarFilesForActivities()
        {
            string activityId = string.Empty;

            SpeechHelper.CleanWorkflowGrammarFiles(GetGrammarFolderPath(), ID.ToString());

            // Convert the Xaml into XML
            if (!string.IsNullOrEmpty(WorkflowData))
            {
                using (StringReader sr = new StringReader(WorkflowData))
                {
                    IEnumerable<XElement> elementXml = XElement.Load(new XmlTextReader(sr) { DtdProcessing = DtdProcessing.Prohibit }).Elements();
                    // Do the Menu Activity Grammars
                    // Linq select all elements with Name Attribute RecognitionEnabled
                    Func<XAttribute, bool> RecognitionEnabledFunction = a => (a.Name == "RecognitionEnabled" && a.Value.ToUpperInvariant() == "TRUE");
                    // Then select all MenuActivities with the RecognitionEnabled Attribute
                    foreach (XElement element in elementXml.Elements().Descendants().Where(c => c.Name.LocalName == "MenuActivity" && c.Attributes().Any(RecognitionEnabledFunction)))
                    {
                        // Get the Id of the Activity
                        activityId = element.Attributes().First(a => a.Name.LocalName == "ID").Value;
                        // Get the Language
                        Languages language;
                        // If the attribute does not parse, language keeps the enum's default value
                        // and the grammar is generated for that language.
                        Enum.TryParse(element.Attributes().First(a => a.Name.LocalName == "RecognitionLanguage").Value, out language);
                        string lang = language.GetStringValue();
                        // Get the String Elements out
                        string[] patterns = element.Elements().Where(e => e.Name.LocalName == "MenuActivity.ChildBranches").Descendants()
                            .Where(e => e.Name.LocalName == "String" && e.Parent.Name.LocalName == "List" &&
                                        e.Parent.Parent.Name.LocalName == "ConditionDigitPattern.Patterns" &&
                                        e.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Name.LocalName == "MenuActivity" &&
                                        e.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Attributes().First(a => a.Name.LocalName == "ID").Value == activityId)
                            .Select(e => e.Value.Trim()).ToArray();
                        string grammarContent = SpeechHelper.GenerateSimpleSRGS(lang, "voice", "MenuActivity", patterns);
                        string filename = SpeechHelper.FormatGrammarFileName(ID.ToString(), activityId);
                        string path = Path.Combine(GetGrammarFolderPath(), filename);
                        // A write failure is logged and the loop goes on to the next activity.
                        try
                        {
                            EnsureDirectoryExists(path);
                            using (StreamWriter writer = new StreamWriter(path))
                            {
                                writer.Write(grammarContent);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, string.Format("Erorr saving grammar file for Menu Activity: {0} ", ex));
                        }
                    }
                    // Linq select all elements with Name Attribute ConfirmRecognitionEnabled
                    Func<XAttribute, bool> ConfirmRecognitionEnabledFunction = a => (a.Name == "ConfirmRecognitionEnabled" && a.Value.ToUpperInvariant() == "TRUE");
                    foreach (XElement element in elementXml.Elements().Descendants().Where(c => c.Name.LocalName == "CollectDigitsActivity" && c.Attributes().Any(ConfirmRecognitionEnabledFunction)))
                    {
                        activityId = element.Attributes().First(a => a.Name.LocalName == "ID").Value;
                        // Get the Language
                        Languages language;
                        Enum.TryParse(element.Attributes().First(a => a.Name.LocalName == "ConfirmRecognitionLanguage").Value, out language);
                        string lang = language.GetStringValue();
                        // Get the String Elements out
                        string[] patterns = element.Descendants()
                            .Where(e => e.Name.LocalName == "String" && e.Parent.Name.LocalName == "List" &&
                                        e.Parent.Parent.Name.LocalName == "CollectDigitsActivity.ConfirmSpeech" &&
                                        e.Parent.Parent.Parent.Name.LocalName == "CollectDigitsActivity" &&
                                        e.Parent.Parent.Parent.Attributes().First(a => a.Name.LocalName == "ID").Value == activityId)
                            .Select(e => e.Value.Trim()).ToArray();
                        string grammarContent = SpeechHelper.GenerateSimpleSRGS(lang, "voice", "CollectedDigitsActivity", patterns);
                        string filename = SpeechHelper.FormatGrammarFileName(ID.ToString(), activityId);
                        string path = Path.Combine(GetGrammarFolderPath(), filename);
                        try
                        {
                            EnsureDirectoryExists(path);
                            using (StreamWriter writer = new StreamWriter(path))
                            {
                                writer.Write(grammarContent);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, string.Format("Erorr saving grammar file for CollectedDigits Activity: {0} ", ex));
                        }
                    }
                }
            }
        }
        private void SaveGrammarFiles()
        {
            // First Save the Grammar Files Uploaded in the Designer for Manual Recog of DataDigit.
            if (m_GrammarFiles != null)
            {
                foreach (Tuple<Guid, Guid, string, byte[]> file in m_GrammarFiles)
                {
                    // The path is resolved for each file from the current site and tenant
                    // settings.
                    string grammarFolder = GetGrammarFolderPath();
                    string path = Path.Combine(grammarFolder, file.Item3);
                    // A stored name such as "..\other.grxml" resolves outside the grammar folder
                    // and is skipped with a warning.
                    if (!IsPathInsideFolder(grammarFolder, path))
                    {
                        Logger.Log(Level.Warning, "Grammar file name {0} does not resolve to a location inside the grammar folder and was not saved", file.Item3);
                        continue;
                    }
                    EnsureDirectoryExists(path);
                    byte[] data = file.Item4;
                    // Entries with no data are skipped; their directory may already have been
                    // created.
                    if (data != null)
                    {
                        byte[] content;
                        try
                        {
                            // Our data may or may not be compressed
                            content = Compressor.Decompress(data);
                        }
                        catch (Exception)
                        {
                            content = data;
                        }
                        Utils.CreateFile(content, path);
                    }
                }
            }
        }

        /// <summary>
        /// A trailing separator is added so that folder C:\g does not match C:\gx\file. An empty
        /// folder means the current directory, and the comparison ignores case.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Creates the parent directory of a file path when it is missing.
        /// </summary>
        private static void EnsureDirectoryExists(string path)
        {
            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        /// <summary>
        /// Writes one row per reportable branch through the stored procedure and collects the keys
        /// it returns. If every insert succeeded, it then deletes this workflow's branch rows whose
        /// keys were not returned. Branches are descendants of the canvas roots' children that
        /// carry both IsReportable and DisplayName.
        /// </summary>
        public void SaveConditionListAssociatedToCallflow(IDbConnection aConnection, XElement source)
        {
            List<Guid> activityIdList = new List<Guid>();
            Func<XAttribute, bool> isReportableFunction = (XAttribute a) => a.Name == "IsReportable";
            Func<XAttribute, bool> displayNameFunction = (XAttribute a) => a.Name == "DisplayName";
            var FilteredItemList =
                source.Elements()
                           .Where(
                               n =>
                               n.Name.LocalName == "WorkflowCanvas" ||
                               n.Name.LocalName == "OutboundWorkflowCanvas" ||
                               n.Name.LocalName == "VoiceInqueueWorkflowCanvas" ||
                               n.Name.LocalName == "WorkflowCanvasBase" ||
                               n.Name.LocalName == mInQueueWorkflowCanvasXamlElementName)
                           .Elements()
                           .Descendants()
                           .Where(c => c.Attributes().Any(isReportableFunction))
                           .Where(c => c.Attributes().Any(displayNameFunction));

            DateTime now = DateTime.UtcNow;
            bool insertFailed = false;
            foreach (var element in FilteredItemList)
            {
                try
                {
                    ConditionType conditionType = ConditionType.Unknown;
                    XElement firstNode;

                    // The owning activity is three levels up when the branch sits in an
                    // ActivityAction or List wrapper, otherwise two levels up.
                    if (element.Parent.Name.LocalName == "ActivityAction" || element.Parent.Name.LocalName == "List")
                    {
                        firstNode = element.Parent.Parent.Parent;
                    }
                    else
                    {
                        firstNode = element.Parent.Parent;
                    }

                    // Branches whose owner has no DisplayName are skipped without a row and
                    // without a failure.
                    if (firstNode.Attribute("DisplayName") != null)
                    {

                        if (mConditionEnumMap.ContainsKey(firstNode.Name.LocalName.ToLower()))
                        {
                            conditionType = mConditionEnumMap[firstNode.Name.LocalName.ToLower()];
                        }

                        using (IDbCommand command = aConnection.CreateCommand())
                        {
                            command.CommandText = "proc_InsertUpdate_ConditionsInCallflowsAndSubroutines";
                            command.CommandType = CommandType.StoredProcedure;

                            mDbWrapper.AddParamWithValue(command, "@ConditionFriendlyName", firstNode.Attribute("DisplayName").Value);

                            // Without a SystemName on the owner, the value is read from the
                            // owner's second child node. Any failure there leaves an empty string.
                            if (firstNode.Attribute("SystemName") == null)
                            {
                                string systemName = string.Empty;
                                try
                                {
                                    systemName = ((XElement)firstNode.FirstNode.NextNode).Attribute("SystemName").Value;
                                }
                                catch
                                {
                                }
                                mDbWrapper.AddParamWithValue(command, "@ConditionSystemName",
                                                  systemName);
                            }
                            else
                            {
                                mDbWrapper.AddParamWithValue(command, "@ConditionSystemName",
                                                  firstNode.Attribute("SystemName").Value);
                            }

                            mDbWrapper.AddParamWithValue(command, "@ConditionType", conditionType);
                            mDbWrapper.AddParamWithValue(command, "@BranchFriendlyName", element.Attribute("DisplayName").Value);
                            mDbWrapper.AddParamWithValue(command, "@BranchSystemName", element.Attribute("SystemName").Value);
                            // Only one of the two foreign keys is set, depending on the concrete
                            // type; the other is DBNull.
                            mDbWrapper.AddParamWithValue(command, "@FKCallFlow", this is Callflow ? (object)ID : DBNull.Value);
                            mDbWrapper.AddParamWithValue(command, "@FKSubroutine", this is Subroutine ? (object)ID : DBNull.Value);

                            // Reportable stuff is taken care of in the stored prod
                            // all we need is the time so if it isnt reportable, no big deal

                            mDbWrapper.AddParamWithValue(command, "@CreatedOn", DateTime.UtcNow);
                            mDbWrapper.AddParamWithValue(command, "@CreatedBy", CreatedBy);
                            mDbWrapper.AddParamWithValue(command, "@ModifiedOn", now);
                            mDbWrapper.AddParamWithValue(command, "@ModifiedBy", LastModifiedBy);

                            // Each returned key is a branch to keep. A failed insert is
                            // logged and the cleanup below is then skipped, so no existing row
                            // is deleted.
                            IDataReader reader = command.ExecuteReader();
                            // Only the first column of the first row is read as the kept branch
                            // key.
                            if (reader.Read())
                            {
                                activityIdList.Add(reader.GetGuid(0));
                            }
                            reader.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    insertFailed = true;
                    Logger.Log(Level.Error, string.Format("Erorr trying to insert record into proc_Insert_ConditionsInCallflowsAndSubroutines: {0} ", ex));
                }
            }

            // Do Delete cleanup
            if (!insertFailed)
            using (IDbCommand command = aConnection.CreateCommand())
            {
                // Keys are passed as parameters @Branch0..@BranchN. With three keys the filter
                // becomes " and Pkey not in(@Branch0,@Branch1,@Branch2)". With none there is no
                // filter, and every matching row for the workflow is deleted.
                var branchParams = new List<string>();
                for (int i = 0; i < activityIdList.Count; i++)
                {
                    string paramName = "@Branch" + i;
                    mDbWrapper.AddParamWithValue(command, paramName, activityIdList[i]);
                    branchParams.Add(paramName);
                }
                string idListCommandPiece = string.Empty;
                if (branchParams.Count > 0)
                {
                    idListCommandPiece = string.Format(" and Pkey not in({0})", string.Join(",", branchParams));
                }

                mDbWrapper.AddParamWithValue(command, "@WorkflowID", ID);
                if (this is Callflow)
                {
                    command.CommandText = "delete from tblConfig_VWM_ConditionBranches where (FKCallflow = @WorkflowID or FKSubroutine = null)" + idListCommandPiece;
                }
                else if (this is Subroutine)
                {
                    command.CommandText = "delete from tblConfig_VWM_ConditionBranches where (FKCallflow = null or FKSubroutine = @WorkflowID)" + idListCommandPiece;
                }
                command.CommandType = CommandType.Text;
                command.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Sends all prompt references in one call as a comma-joined list of "promptId~displayName"
        /// entries, for example "p1~Greeting,p2~Menu". Any exception is logged and not rethrown.
        /// </summary>
        private void SavePromptsListAssociatedToCallflow(IDbConnection aConnection, XElement source)
        {
            try
            {
                Func<XAttribute, bool> predicate = a => a.Name == "GreetingPromptRefID" ||
                                                        a.Name == "InstructionPromptRefID" ||
                                                        a.Name == "ConfirmInputPrompt" ||
                                                        a.Name == "WaitingForExecutionPromptRefID";

                // First(predicate) takes only the first matching attribute, so an element with
                // several prompt attributes contributes one entry. The display name falls back to
                // the great-grandparent's when the element has none.
                List<string> promptList = (from item in source.Elements().Descendants()
                                           where item.Attributes().Any(predicate)
                                           let attrID = item.Attributes().First(predicate)
                                           let displayName = item.Attribute("DisplayName") == null
                                                                 ? item.Parent.Parent.Parent.Attribute("DisplayName").Value
                                                                 : item.Attribute("DisplayName").Value
                                           select attrID.Value + "~" + displayName).ToList();

                using (IDbCommand command = aConnection.CreateCommand())
                {
                    command.CommandText = "proc_Insert_PromptsInCallflowsAndSubroutines";
                    command.CommandType = CommandType.StoredProcedure;

                    mDbWrapper.AddParamWithValue(command, "@" + PromptMember.Properties.PromptRefID.FieldName, string.Join(",", promptList.ToArray()));
                    mDbWrapper.AddParamWithValue(command, "@FKCallFlow", this is Callflow ? (object)ID : DBNull.Value);
                    mDbWrapper.AddParamWithValue(command, "@FKSubroutine", this is Subroutine ? (object)ID : DBNull.Value);
                    // The entry count is passed alongside the joined list.
                    mDbWrapper.AddParamWithValue(command, "@FKPromtCount", promptList.Count);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message);
            }
        }
        #endregion

        #region Family
        #region Get/Insert/Update

        protected override void AddCanWriteRules()
        {
            // Added before the base rules.
            AddCanWriteRule(Properties.Type.Name, CommonRules.Deny);

            base.AddCanWriteRules();
        }

        protected override void AddBusinessRules()
        {
            // All of these rules are warnings. The last argument is the rule priority: 3 for the
            // flag, file and name checks, 2 for the port warnings.
            ValidationRules.AddRule(IsWorkflowValidationEnabled, new RuleArgs(Properties.EnableValidationRule, RuleSeverity.Warning) { Description = Resources.WorkflowValidationNotEnabled }, 3);
            ValidationRules.AddRule(DoesFileExist, new RuleArgs(Properties.ExistsOnDisk, RuleSeverity.Warning) { Description = Resources.NoFileOnHardDrive }, 3);
            // This is for Inqueue only
            ValidationRules.AddRule(CommonRules.TrueValueValidation, new RuleArgs(Properties.InqueueWorkflowNoUpiqPortsWarning.Name, RuleSeverity.Warning, Resources.InqueueWorkflowNoUpiqPortsWarning), 2);
            // This is for HPiQ only
            ValidationRules.AddRule(CommonRules.TrueValueValidation, new RuleArgs(Properties.HPiQWorkflowNoHPiQPortsWarning.Name, RuleSeverity.Warning, Resources.HPiQWorkflowNoHPiQPortsWarning), 2);

            // Quotes each invalid symbol for the message, so symbols a and b appear as "'a', 'b'".
            var invalidNameSymbols = "'" + string.Join("', '", WorkflowCompilerHelper.invalidSymbols.ToArray()) + "'";
            var description = string.Format(Resources.WorkflowNameInvalid, invalidNameSymbols);

            ValidationRules.AddRule(IsWorkflowNameValid, new RuleArgs(Properties.Name, RuleSeverity.Warning) { Description = description }, 3);
        }

        protected override string[] ConstraintValues()
        {
            // Table name and workflow name are the constraint values.
            return new[] {
                            TableName,
                             Name
                        };
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Fields are assigned directly, except Type, ExistsOnDisk and SiteRefId, which go
            // through their setters. LoadXamlData runs last because it needs the id and site to
            // find the folder.
            m_visible = aQueryResult.GetField<bool>(Properties.Visible);
            m_enableValidationRule = aQueryResult.GetField<bool>(Properties.EnableValidationRule);
            ExistsOnDisk = aQueryResult.GetField<bool>(Properties.ExistsOnDisk);
            Type = aQueryResult.GetField<WorkflowType>(Properties.Type);
            mReadOnly = aQueryResult.GetField<bool>(Properties.ReadOnly);
            m_latestFilename = aQueryResult.GetField<string>(Properties.LatestFilename);
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);

            LoadXamlData();
        }

        /// <summary>
        /// Only under the SQL data provider does this read the newest XAML into m_workflowData and
        /// resync ExistsOnDisk. A read error is logged and leaves WorkflowData unchanged.
        /// </summary>
        private void LoadXamlData()
        {
            try
            {
                if (DataProviderManager.GetProvider() is SqlDataProvider)
                {
                    string xamlFile = GetXamlFile();
                    if (!String.IsNullOrWhiteSpace(xamlFile))
                    {
                        var xamlFileInfo = new FileInfo(xamlFile);

                        if (xamlFileInfo.Exists)
                        {
                            m_workflowData = File.ReadAllText(xamlFileInfo.FullName);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Warning, "Error reading Xoml file from disk for work flow {0}:  {1}", ID, error);
            }

            if (DataProviderManager.GetProvider() is SqlDataProvider)
            {
                SaveFileState();
            }
        }

        /// <summary>
        /// Saves only when the flag disagrees with the file, for example when the flag is true and
        /// the file was deleted, which saves false. This means a load can trigger a save. Save
        /// errors are logged.
        /// </summary>
        private void SaveFileState()
        {
            bool fileExists = File.Exists(GetXamlFile());
            if ((ExistsOnDisk && !fileExists) || (!ExistsOnDisk && fileExists))
            {
                ExistsOnDisk = fileExists;
                try
                {
                    Save();
                }
                catch (Exception error)
                {
                    Logger.Log(this, Level.Error, "Failed to save file state {0}", error.Message);
                }
            }
        }

        private string FindLatestFile(string aFileFilter)
        {
            return GetLatestFileName(GetCompiledDirectory(), aFileFilter);
        }

        /// <summary>
        /// Zero-length files are dropped, and the rest are ordered newest write first. A missing
        /// directory gives an empty list.
        /// </summary>
        public static IEnumerable<FileInfo> GetFiles(string aDirectory, string aFileFilter)
        {
            if (Directory.Exists(aDirectory))
            {
                var directoryInfo = new DirectoryInfo(aDirectory);
                return directoryInfo.GetFiles(aFileFilter)
                                    .Where(aFile => aFile.Length > 0)
                                    .OrderByDescending(aFile => aFile.LastWriteTimeUtc)
                                    .ToList();
            }
            return new List<FileInfo>();
        }

        private string GetLatestFileName(string aDirectory, string aFileFilter)
        {
            var latestFile = GetFiles(aDirectory, aFileFilter).FirstOrDefault();
            if (latestFile != null)
            {
                Logger.Log(this, Level.Verbose, "The latest xaml file is {0} and Last Write Time is {1} UTC", latestFile.FullName, latestFile.LastWriteTimeUtc);
                return latestFile.FullName;
            }
            return string.Empty;
        }

        /// <summary>
        /// SimultaneousCalls and ContinuouslyExecute are sent here along with the fields that
        /// LoadFields reads.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Visible, Visible);
            AddParamTo(aParams, Properties.EnableValidationRule, EnableValidationRule);
            AddParamTo(aParams, Properties.ExistsOnDisk, ExistsOnDisk);
            AddParamTo(aParams, Properties.Type, Type);
            AddParamTo(aParams, Properties.ReadOnly, ReadOnly);
            AddParamTo(aParams, Properties.LatestFilename, LatestFilename);
            AddParamTo(aParams, Properties.ContinuouslyExecute, ContinuouslyExecute);
            AddParamTo(aParams, Properties.SimultaneousCalls, SimultaneousCalls);

            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
        }

        protected override void InsertUpdateQueryPreOpPostMarkModified(IDbCommand command, IDbConnection connection)
        {
            // Runs after the entity is marked modified, so LastModified gives the new timestamp.
            // The file name is then written into the command's parameter before the row is stored.
            m_latestFilenamePath = GetNewXamlFile(LastModified);
            LatestFilename = new FileInfo(m_latestFilenamePath).Name;
            mDbWrapper.SetParamValue(command, Properties.LatestFilename, LatestFilename);

            base.InsertUpdateQueryPreOpPostMarkModified(command, connection);
        }

        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            if (!string.IsNullOrEmpty(WorkflowData))
            {
                // Simplified optimization to prevent this code from running, each time you save any change, even a name change, and writing out the xaml again (and incrementing timestamp in the designer)
                // This also can cause the designer to appear to be hung if off-boarding is running before the execute cache is clered and its a critical piece of the callflow that has to be
                // edited to turn it off and back on again (i.e. top level callflow, or a master callflow it depends on
                if (!File.Exists(m_latestFilenamePath) || WorkflowCompilerHelper.IsWorkflowDefinitionDifferent(WorkflowData, File.ReadAllText(m_latestFilenamePath)))
                {
                    // Database records and grammar files are written before the XAML file.
                    var xmlDoc = XElement.Load(new XmlTextReader(new StringReader(WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit });

                    SavePromptsListAssociatedToCallflow(aConnection, xmlDoc);
                    SaveSubroutineHierarchy(aConnection, xmlDoc);
                    SaveConditionListAssociatedToCallflow(aConnection, xmlDoc);
                    SaveGrammarFiles();
                    GenerateGrammarFilesForActivities();
                    // Save the Xaml Data to a file, locking to prevent multiple threads in the stream from trying
                    // to GET or SAVE the XAML.
                    lock (mSyncFile)
                    {
                        bool hasSucceeded = false;
                        int attemptCount = 0;
                        // Uses m_workflowData, the same text compared above. The loop stops at the
                        // first success or after the attempt limit; a final failure is only
                        // logged.
                        do
                        {
                            try
                            {
                                ++attemptCount;
                                File.WriteAllText(m_latestFilenamePath, m_workflowData);
                                hasSucceeded = true;
                            }
                            catch (Exception error)
                            {
                                Logger.Log(Level.Error, "Error tring to save xoml {0}", error);
                                Thread.Sleep(cWaitTimeForXomlSaveMilliseconds);
                            }
                        }
                        while (!hasSucceeded && attemptCount <= cMaxAttemptsForXomlSave);
                    }
                }
            }

            // Outside tenant mode the sync notice carries an empty site id.
            var siteId = Guid.Empty;
            if (DefaultWorkflowProvider.IsTennantMode())
            {
                siteId = SiteRefId;
            }

            // Sent on every insert or update, whether or not a new XAML file was written.
            Helper.FireRemoteFileSyncStatus(ID, Name, string.Empty,
                                            DownloadContentType.WorflowFile, siteId);
        }

        /// <summary>
        /// The row goes first. The files are then removed, and any hunt groups and ports assigned
        /// to a deleted callflow are announced as edited.
        /// </summary>
        protected override void DataPortal_Delete(object criteria)
        {
            base.DataPortal_Delete(criteria);
            DeleteFromHardDisk(criteria);

            var callflow = ((EntityCriteria)criteria).Entity as Callflow;
            if (callflow != null)
            {
                foreach (HuntGroup huntGroup in callflow.AssignedHuntGroups.Cast<HuntGroup>())
                {
                    Enterprise.NotifyEntityChanged(huntGroup, EntityDataChangeType.Edit);
                }

                foreach (Extension extension in callflow.AssignedPorts.Cast<Extension>())
                {
                    Enterprise.NotifyEntityChanged(extension, EntityDataChangeType.Edit);
                }
            }
        }

        /// <summary>
        /// Formatted name plus a timestamp suffix, without a directory or extension.
        /// </summary>
        public string GetWorkflowFilename(DateTime lastmodified)
        {
            return string.Format(
                                    "{0}{1}",
                                WorkflowCompilerHelper.FormatWorkflowNameToFilename(
                                        Name),
                                WorkflowCompilerHelper.FormatDateTimeToFilenameSuffix(
                                       lastmodified));
        }

        /// <summary>
        /// The XAML file and the compiled folder are removed separately, so a failure in one is
        /// logged and does not stop the other.
        /// </summary>
        protected void DeleteFromHardDisk(object criteria)
        {
            var entityCriteria = (EntityCriteria)criteria;
            // The compiled folder path comes from the entity when it is available, so in tenant
            // mode the site-nested folder is targeted.
            var xamlPath = Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowDir, entityCriteria.ID + ".xaml");
            var workflowEntity = entityCriteria.Entity as WorkflowEntity<T>;
            var workflowPath = workflowEntity != null
                                   ? workflowEntity.GetCompiledDirectory()
                                   : Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, entityCriteria.ID.ToString());

            try
            {
                File.Delete(xamlPath);
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Error, "DeleteFromHardDisk -  Error delete xaml: {0} -- Stack Trace {1}", xamlPath, error);
            }

            try
            {
                // Attributes are set to Normal before the recursive delete.
                var dirInfo = new DirectoryInfo(workflowPath) { Attributes = FileAttributes.Normal };
                dirInfo.Delete(true);
            }
            catch (Exception error)
            {
                Logger.Log(this, Level.Error, "DeleteFromHardDisk - Error delete compiled folder: {0} -- Stack Trace {1}", workflowPath, error);
            }
        }

        /// <summary>
        /// Keeps elements whose attribute value is neither this workflow's id nor subActId, so self
        /// references and back references to the parent subroutine are dropped. Results are
        /// deduplicated by that attribute value.
        /// </summary>
        private List<XElement> GetElementsByAttributeName(XElement doc, Guid subActId, string attributeName)
        {
            // Distinct by key is declared both in CollectionUtil and in the Freeswitch utilities.
            return
                    CollectionUtil.Distinct(doc.Descendants().Where((XElement c) =>
                                                {
                                                    if (c.Attribute(attributeName) != null)
                                                    {
                                                        return
                                                            (c.Attribute(attributeName).Value != ID.ToString()) &&
                                                            (subActId.ToString() != c.Attribute(attributeName).Value);
                                                    }
                                                    else
                                                    {
                                                        return false;
                                                    }
                                                }),
                        s => s.Attribute(attributeName).Value).ToList();
        }

        /// <summary>
        /// Prefers SubroutineId and falls back to SubroutineRefID; an element with neither throws.
        /// </summary>
        private string GetIdFromElement(XElement item)
        {
            return item.Attribute("SubroutineId") == null ? item.Attribute("SubroutineRefID").Value : item.Attribute("SubroutineId").Value;
        }

        /// <summary>
        /// Collects direct subroutine link elements and, when recursive, appends the links found
        /// inside each linked subroutine's XAML. currentSubroutines records which subroutines have
        /// already been opened. Load or parse failures are logged, and that subroutine's links are
        /// left out.
        /// </summary>
        protected IEnumerable<XElement> GetSubroutineLinks(XElement doc, bool recursively, List<Guid> currentSubroutines = null, Guid subActId = default(Guid))
        {
            mRecursiveCount++;
            var list = GetElementsByAttributeName(doc, subActId, "SubroutineId");
            list.AddRange(GetElementsByAttributeName(doc, subActId, "SubroutineRefID"));

            if (recursively && list.Any())
            {
                // The counter is per instance and counts every call, so this guard fires on the
                // call that makes the count exactly 50.
                if (mRecursiveCount == 50)
                {
                    Logger.Log(Level.Error, "Avoiding an infinite loop existing function GetSubroutineLinks");
                    return list;
                }

                if (currentSubroutines == null)
                {
                    currentSubroutines = new List<Guid>();
                }

                foreach (XElement item in list.ToList())
                {
                    var subroutineId = new Guid(GetIdFromElement(item));

                    // After a subroutine that was already opened is seen again, recursively stays
                    // false for it and for the rest of this loop. Those subroutines then add only
                    // their direct links.
                    if (currentSubroutines.Any() && currentSubroutines.Any(oldsubAct => subroutineId == oldsubAct))
                    {
                        recursively = false;
                    }

                    var subroutine = Subroutine.GetByID(subroutineId);

                    if (subroutine != null && !string.IsNullOrEmpty(subroutine.WorkflowData))
                    {
                        try
                        {
                            using (var reader = new XmlTextReader(new StringReader(subroutine.WorkflowData)) { DtdProcessing = DtdProcessing.Prohibit })
                            {
                                XElement subroutinedoc = XElement.Load(reader);
                                currentSubroutines.AddUnique(subroutineId);
                                list.AddRange(GetSubroutineLinks(subroutinedoc, recursively, currentSubroutines, subroutineId));
                            }
                        }
                        catch (Exception)
                        {
                            Logger.Log(Level.Error, "Could not open {0}-{1} subroutine: subroutineId {2}", subroutine.Name, subroutine.ID, subroutineId);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns each link's subroutine id as a string, skipping the empty Guid. Duplicates are
        /// kept.
        /// </summary>
        protected List<string> GetSubroutineList(IEnumerable<XElement> subroutines)
        {
            return subroutines
                .Select(item => new { item, fksubroutine = GetIdFromElement(item) })
                .Where(a => a.fksubroutine != Guid.Empty.ToString())// dont save empty subroutines
                .Select(a => (a.fksubroutine)).ToList(); // a.fksub is the subroutine guid you have been working on all this time
        }
        #region Overrides to initialize prompts

        /// <summary>
        /// Called in InsertUpdateQueryPostOp between the prompt and condition steps; it does
        /// nothing unless a subclass overrides it.
        /// </summary>
        protected virtual void SaveSubroutineHierarchy(IDbConnection aConnection, XElement doc)
        {
        }

        protected override IDbCommand GetDeleteCommand(IDbConnection aConnection, EntityCriteria criteria)
        {
            // The command is chosen by the runtime type of the entity in the criteria, so a
            // Callflow or Subroutine gets its own delete command.
            if (criteria != null)
            {
                return mDbWrapper.CommandFrom(aConnection, criteria.Entity.GetType(), CommandTypes.Delete);
            }
            return mDbWrapper.CommandFrom(aConnection, GetType(), CommandTypes.Delete);
        }

        #endregion
        #endregion
        #endregion
        #region ConditionMethods

        /// <summary>
        /// Fills the {0} placeholder in the rule description with the Subroutine label for
        /// subroutines and the Callflow label for every other type, but only when the file is
        /// missing.
        /// </summary>
        private static bool DoesFileExist(object target, RuleArgs e)
        {
            var aResult = ((WorkflowEntity<T>)target).IsFileOnHardDrive;

            if (target is Callflow && !aResult)
            {
                e.Description = string.Format(e.Description, Resources.Callflow);
            }
            else if (target is Subroutine && !aResult)
            {
                e.Description = string.Format(e.Description, Resources.Subroutine);
            }
            else if (!aResult)
            {
                e.Description = string.Format(e.Description, Resources.Callflow);
            }

            return aResult;
        }

        private static bool IsWorkflowValidationEnabled(object target, RuleArgs e)
        {
            var aResult = ((WorkflowEntity<T>)target).EnableValidationRule;
            return aResult;
        }

        /// <summary>
        /// Fails for a null name or one containing any character from
        /// WorkflowCompilerHelper.invalidSymbols.
        /// </summary>
        private static bool IsWorkflowNameValid(object target, RuleArgs e)
        {
            var anEntity = target as WorkflowEntity<T>;

            return anEntity.Name != null && !anEntity.Name.Intersect(WorkflowCompilerHelper.invalidSymbols).Any();
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Runs once per closed type T. Initialize makes the Properties static fields initialize
        /// before the Type converter is registered, and the converter maps WorkflowType to and from
        /// its int value.
        /// </summary>
        static WorkflowEntity()
        {
            // Initialize properties.
            Properties.Initialize();

            // Register converter for this entity.
            PropertyConverter.GetInstance().Register(WorkflowEntity<T>.Properties.Type, new Func<WorkflowType, int>(aType => (int)aType), new Func<int, WorkflowType>(aInt => (WorkflowType)aInt));
        }

        private static string StripHypens(Guid guid)
        {
            return guid.ToString().Replace("-", string.Empty);
        }

        #endregion

        #region Properties
        /// <summary>
        /// One copy per closed type T; its static fields register the property metadata that
        /// AdditionalParams, LoadFields and the rules use.
        /// </summary>
        public new static class Properties
        {
            private static WorkflowEntity<T> local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();
            /// <summary>
            /// Built from the Empty instance on first use. The null check happens before the lock
            /// is taken.
            /// </summary>
            private static WorkflowEntity<T> Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                        {
                            local = (WorkflowEntity<T>)Empty;
                        }
                    return local;
                }
            }
            public static PropertyInfo<bool> ExistsOnDisk = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("ExistsOnDisk", "ExistsOnDisk", false) { FieldName = "ExistsOnDisk", FieldType = typeof(bool) });
            public static PropertyInfo<bool> Visible = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("Visible", "Visible", false) { FieldName = "Visible", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableValidationRule = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("EnableValidationRule", "EnableValidationRule", false) { FieldName = "EnableValidationRule", FieldType = typeof(bool) });
            /// <summary>
            /// An empty FieldName marks this property as not stored in any column; WorkflowData
            /// below is marked the same way.
            /// </summary>
            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", Resources.InqueueWorkflowNoUpiqPortsWarning, false)
            {
                FieldName = "",
                FieldType = typeof(bool)
            });
            public static PropertyInfo<bool> HPiQWorkflowNoHPiQPortsWarning = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("HPiQWorkflowNoHPiQPortsWarning", Resources.HPiQWorkflowNoHPiQPortsWarning, false)
            {
                FieldName = "",
                FieldType = typeof(bool)
            });
            public static PropertyInfo<WorkflowType> Type = RegisterProperty<WorkflowType>(typeof(WorkflowEntity<T>), new PropertyInfo<WorkflowType>("Type", "Type", WorkflowType.Voice) { FieldName = "Type", FieldType = typeof(int) });
            public static PropertyInfo<bool> ReadOnly = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("ReadOnly", "ReadOnly", false) { FieldName = "ReadOnly", FieldType = typeof(bool) });
            public static PropertyInfo<bool> ContinuouslyExecute = RegisterProperty<bool>(typeof(WorkflowEntity<T>), new PropertyInfo<bool>("ContinuouslyExecute", "ContinuouslyExecute", false) { FieldName = "ContinuouslyExecute", FieldType = typeof(bool) });
            public static PropertyInfo<int> SimultaneousCalls = RegisterProperty<int>(typeof(WorkflowEntity<T>), new PropertyInfo<int>("SimultaneousCalls", "SimultaneousCalls", 0) { FieldName = "SimultaneousCalls", FieldType = typeof(int) });
            public static PropertyInfo<string> LatestFilename = RegisterProperty<string>(typeof(WorkflowEntity<T>), new PropertyInfo<string>("LatestFilename", "LatestFilename", string.Empty) { FieldName = "LatestFilename", FieldType = typeof(string) });
            public static PropertyInfo<string> WorkflowData = RegisterProperty<string>(typeof(WorkflowEntity<T>), new PropertyInfo<string>("WorkflowData", "", string.Empty) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(WorkflowEntity<T>), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });

            #region Entity properties

            /// <summary>
            /// Maps ID to the Pkey column, the column the branch cleanup filters on.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(WorkflowEntity<T>), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(WorkflowEntity<T>), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(WorkflowEntity<T>), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(WorkflowEntity<T>), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(WorkflowEntity<T>), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(WorkflowEntity<T>), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            #endregion
            #region Meta Methods

            #region Initialize

            /// <summary>
            /// The self-assignments touch Name and ID, which forces every static field of this
            /// class to be initialized at this point.
            /// </summary>
            internal static void Initialize()
            {
                Name.FieldName = Name.FieldName;
                ID.FieldName = ID.FieldName;
            }

            #endregion
            #region GetBy

            /// <summary>
            /// Uses the dictionary indexer, so an unknown name throws KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Built once under the lock from the registered properties of the Local instance and
            /// keyed by property name, with later entries replacing earlier ones of the same name.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

            #endregion
            #endregion
        }

        #endregion
    }
}
