/*
 * Represents one prompt audio file as a CSLA entity and keeps the file on disk in step with the
 * database rows that refer to it. Factories and constructors fill in the name, language, prompt
 * type and site, and Load derives the name from a file path. Saving writes the decompressed
 * FileData to the media path built by TelephonyHelper, carries out a pending rename, and then
 * raises either a sync status or a download notice. Deleting first refuses when prompt members
 * still refer to the recording, then removes its rows through a stored procedure and its file from
 * disk. The nested Properties class registers the column mappings once per type and keeps a cached
 * lookup of them by name.
 */
using System;
using Csla;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Csla.Core;
using Csla.Validation;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Two recordings are equal when their FullPath values match, so a path loaded through Load
    /// identifies the recording rather than its generated ID.
    /// </summary>
    [Serializable]
    public class PromptRecording : Entity<PromptRecording>, IPromptMemberRecording, IPromptMember, IAudioFile
    {
        public PromptRecording(IQueryResult aResult, Boolean aIsChild) : base(aResult, aIsChild) { }
        public PromptRecording(Guid aId) : base(aId) { }
        internal PromptRecording() { }

        static PromptRecording()
        {
            // Reading Properties here runs its static constructor first, so Name and ID are
            // already registered before Initialize reads their FieldName values.
            Properties.Initialize();
        }

        public static class Properties
        {
            /// <summary>
            /// A lazily created throwaway instance whose FieldManager is used to list the
            /// properties registered for this type.
            /// </summary>
            private static PromptRecording Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PromptRecording();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                // Copies the column names of this type onto the base entity's shared Name and ID
                // properties, so base queries use "Name" and "Pkey".
                Entity<PromptRecording>.Properties.Name.FieldName = Name.FieldName;
                Entity<PromptRecording>.Properties.ID.FieldName = ID.FieldName;
            }

            static Properties()
            {
                // Each registration maps a property to its database column: for example ID to
                // "Pkey", Created to "CreatedOn" and LastModified to "ModifiedOn".
                Filename = RegisterProperty<string>(typeof(PromptRecording), new PropertyInfo<string>("Filename", "Filename", string.Empty, RelationshipTypes.PrivateField) { FieldName = "FileName", FieldType = typeof(string) });
                Language = RegisterProperty<Languages>(typeof(PromptRecording), new PropertyInfo<Languages>("Language", "Language", Languages.English_UnitedStates, RelationshipTypes.PrivateField) { FieldName = "Language", FieldType = typeof(Languages) });
                SubDirectory = RegisterProperty<string>(typeof(PromptRecording), new PropertyInfo<string>("SubDirectory", "SubDirectory", string.Empty, RelationshipTypes.PrivateField) { FieldName = "SubDirectory", FieldType = typeof(string) });

                //Inherited properties from BaseEntity
                ID = RegisterProperty<Guid>(typeof(PromptRecording), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(typeof(PromptRecording), new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<DateTime>(typeof(PromptRecording), new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(PromptRecording), new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(PromptRecording), new PropertyInfo<String>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(String) });
                LastModifiedBy = RegisterProperty<string>(typeof(PromptRecording), new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                SiteRefId = RegisterProperty<Guid>(typeof(PromptRecording), new PropertyInfo<Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
            }

            /// <summary>
            /// Retrieve the associated property from a string that represents its property name
            /// </summary>
            public static IPropertyInfo GetBy(String propertyName)
            {
                // Uses the dictionary indexer, so an unknown property name throws
                // KeyNotFoundException instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// This method returns all properties for the object. The information returned
            /// is in the form of a lookup and is cached for quick subsequent retrieval.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lock ensures the dictionary is built only once; later calls return the same
                // cached instance.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Keys are property names, and a repeated name keeps the last registration
                        // seen.
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; }
                        );
                    }
                }

                return mPropInfoLookup;
            }

            private static PromptRecording local = null;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            private static Object sync = new Object();
            private static Object lLookupSync = new Object();



            public static PropertyInfo<string> Filename;
            public static PropertyInfo<Languages> Language;
            public static PropertyInfo<string> SubDirectory;


            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> SiteRefId;

        }
        #region Constructors

        /// <summary>
        /// Placeholders in order: {0} is "s" or empty for https/http, {1} is the server IP, {2} is
        /// the escaped name, {3} is the language string, {4} is the prompt type and {5} is the site
        /// ID.
        /// </summary>
        public static string URL = "http{0}://{1}/ZENVAFENWeb/media.ashx?names={2}&language={3}&folderName={4}&siteRefId={5}";


        /// <summary>
        /// Passes no prompt type and no site, so Load stores PromptTypes.Unknown and Guid.Empty.
        /// </summary>
        public PromptRecording(string fileName, Languages lang, bool isChild)
        {
            Load(fileName, lang, isChild);
        }

        public PromptRecording(string fileName, Languages lang, bool isChild, PromptTypes pType, Guid siteRefID)
        {
            Load(fileName, lang, pType, isChild, siteRefID);
        }
        /// <summary>
        /// Prompttypes where already an overload so had to go with siteref don't like it as it clutters but no choice
        /// </summary>
        public PromptRecording(string name, Languages lang, PromptTypes type, Guid siteRefID)
        {
           
           // Builds the media path from the bare name first; Load then takes the file name back
           // out of it and keeps the whole path in FullPath.
           Load(TelephonyHelper.GetMediaFullPath(lang, name, type, siteRefID), lang, type, true, siteRefID);
        }

        public static PromptRecording New(string filename)
        {
            // Fills in the defaults step by step: English_UnitedStates, then SystemPrompt,
            // unmasked, with Guid.Empty as the site.
            return New(filename, Languages.English_UnitedStates);
        }

        public static PromptRecording New(string filename, Languages language)
        {
            return New(filename, language, PromptTypes.SystemPrompt);
        }

        public static PromptRecording New(string filename, Languages language, PromptTypes type, Guid siteRefId = default(Guid))
        {
            return New(filename, language, type, false, siteRefId);
        }

        public static PromptRecording New(string filename, Languages language, PromptTypes type,bool isDataMasked, Guid siteRefId = default(Guid))
        {
            // Gets a fresh generated ID; both Filename and Name are set to the same given value.
            PromptRecording recording = Entity<PromptRecording>.New(Guid.NewGuid());

            recording.Filename = filename;
            recording.Name = filename;
            recording.Language = language;
            recording.PromptType = type;
            recording.IsMasked = isDataMasked;
            recording.SiteRefId = siteRefId;
            // Clearing the new flag makes a later save go through DataPortal_Update rather than
            // DataPortal_Insert.
            recording.MarkOld();
            return recording;
        }

        /// <summary>
        /// Creates an in memory prompt recording - data must be set in advance (sound buffer etc)
        /// </summary>
        public static PromptRecording NewInMemory(string filename, Languages language)
        {
            // In-memory recordings default to the Interaction prompt type and always use
            // Guid.Empty as the site.
            return NewInMemory(filename, language, PromptTypes.Interaction);
        }

        /// <summary>
        /// Creates an in memory prompt recording - data must be set in advance (sound buffer etc)
        /// </summary>
        public static PromptRecording NewInMemory(string filename, Languages language, PromptTypes promptType)
        {
            return New(filename, language, promptType, Guid.Empty);
        }

        #endregion

        #region Properties

        #region Filename

        [PropertyMetadata("FileName")]
        public string Filename
        {
            get
            {
                return mFileName;
            }
            set
            {
                // Raises the change notification only when the value differs, so assigning the
                // same name again leaves the object's dirty state unchanged.
                if (!mFileName.Equals(value))
                {
                    mFileName = value;
                    PropertyHasChanged("FileName");
                }
            }
        }
        #endregion

        /// <summary>
        /// When it is non-null, ToString reports the recording as a buffer rather than a file.
        /// </summary>
        public byte[] SoundBuffer
        {
            get { return mBufferWave; }
            set { mBufferWave = value; }
        }

        public bool IsMasked { get; set; }

        /// <summary>
        /// Returns the compressed contents of the file at the given path, without reference to this
        /// recording's own fields.
        /// </summary>
        public byte[] CompressWavFileData(string filename)
        {
            return Compressor.StreamFileCompressed(filename);
        }

        public string ExcludeComputerName
        {
            get { return mExclueComputerName; }
            set { mExclueComputerName = value; }
        }

        /// <summary>
        /// Load sets this to the file's last write time, or to the current time for scheduler
        /// events that have no file.
        /// </summary>
        public DateTime LastWriteAccess
        {
            get { return mLastWriteAccess; }
            set
            {
                if (mLastWriteAccess != value)
                {
                    mLastWriteAccess = value;
                    PropertyHasChanged("LastWriteAccess");
                }
            }
        }

        /// <summary>
        /// Explicit interface members forward to the entity's own ID and Name, so renaming through
        /// IPromptMember also affects the rename logic in SaveFile.
        /// </summary>
        Guid IPromptMember.ID
        {
            get { return ID; }
        }

        string IPromptMember.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// Gets the compressed wave file data as stored on our SQLServer according to the language specified
        /// </summary>
        public byte[] FileData { get; set; }

        /// <summary>
        /// Set by Load to the path it was given; Equals and GetHashCode depend on it.
        /// </summary>
        public string FullPath { get; set;}

        [DefaultValue(true)]
        public bool FireEntityDataChangeOnSave { get; set; } = true;


        #endregion

        /// <summary>
        /// Unlike the other overload, this one locates the file from Name, the given language and
        /// type, and this recording's SiteRefId.
        /// </summary>
        public byte[] CompressWavFileData(Languages language, PromptTypes type)
        {
            return Compressor.StreamFileCompressed(TelephonyHelper.GetMediaFullPath(language, Name, type, SiteRefId));
        }


        public static string GetRelativeFullPath(Languages language, string name)
        {
            const string PROMPT_DIR = "...\\";
            // The folder name is the language enum's string value, placed between the fixed prefix
            // and the name.
            string folder = StringEnum.GetStringValue(language);

            return PROMPT_DIR + folder + "\\" + name;
        }

        public static string GetFullPath(Languages language, string name, PromptTypes type, Guid siteRefID)
        {
            
            return TelephonyHelper.GetMediaFullPath(language, name, type, siteRefID);
        }

        public override string ToString()
        {
            // A masked recording hides its name, for example "Static[* (File)]" instead of
            // "Static[hello.wav (File)]".
            var name = IsMasked ? "*" : Name;
           string msg = "Static[" + name;
            if (SoundBuffer != null)
                msg += " (Buffer)]";
            else
                msg += " (File)]";
            return msg;
        }

        public override void OnAfterSave(PromptRecording updatedItem)
        {
            base.OnAfterSave(updatedItem);
            // Recording the saved name as the original stops the next save from treating it as a
            // rename again.
            mOrignalName = updatedItem.Name;
        }

        public static bool IsTenantMode()
        {
            // On a client the enterprise setting decides; on a server the site-based security
            // feature flag decides.
            if(!jaltaRen.BAL.Settings.Common.IsServer)
            return Enterprise.Get().UseSiteBasedSecurity;
            else
            return jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.SiteBasedSecurity];
        }

        /// <summary>
        /// Exposes the base class's protected MarkNew so outside code can force the next save to
        /// insert.
        /// </summary>
        public void MarkNew()
        {
            base.MarkNew();
        }

        public static string GetASCIIFilename(string filename)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            // Encoding.Convert replaces each character that has no ASCII equivalent with '?', so
            // "café.wav" becomes "caf?.wav".
            byte[] utf8Bytes = Encoding.UTF8.GetBytes(filename);
            byte[] asciiBytes = Encoding.Convert(Encoding.UTF8, Encoding.ASCII, utf8Bytes);
            string asciiString = ascii.GetString(asciiBytes);

            // Every character that is invalid in a file name on the current platform becomes '_';
            // on Windows that includes the '?' added above, giving "caf_.wav".
            Path.GetInvalidFileNameChars().ToList().ForEach(
                invalidChar => { asciiString = asciiString.Replace(invalidChar, '_'); }
            );

            return asciiString;
        }

        #region Location

        /// <summary>
        /// Gets the remote location (used to download this prompt)
        /// </summary>
        public string Location
        {
            get
            {
                string languageId = StringEnum.GetStringValue(this.Language);
                string serverIp = Authentication.Instance.ServerIPAddress;
                bool useSSL = LookUpManager.Enterprise.ServerIsUsingSSL;
                // With SSL on, the format string produces "https"; otherwise it produces "http".
                string sslChar = useSSL ? "s" : string.Empty;

                // The site comes from the client context rather than from this entity's SiteRefId,
                // and it is Guid.Empty when site-based security is off.
                Guid siteRefId = LookUpManager.Enterprise.UseSiteBasedSecurity ?  ClientContext.AssociatedSite : Guid.Empty;
                // The name is escaped for a query string, so "my prompt.wav" is sent as
                // "my%20prompt.wav".
                return string.Format(URL, sslChar, serverIp, Uri.EscapeDataString(Name), languageId, PromptType, siteRefId);
            }
            set { }
        }

        public string Extension { get; set; }
        [Browsable(false)]
        public string Length
        {
            get
            {
                // The file is checked only until the flag is set, and the flag is set only for an
                // existing file that does not end in ".ssml"; until then m_Length keeps its "not
                // applicable" default.
                if (!m_retrievedLengthOnce)
                {
                    string filePath = GetFullPath();

                    if (File.Exists(filePath) && !filePath.ToLowerInvariant().EndsWith(".ssml"))
                    {

                        m_retrievedLengthOnce = true;
                    }
                }
                return m_Length;
            }
         }
        [Browsable(false)]
        public void SetLength(string length)
        {
            // Setting the flag here stops the getter from checking the disk at all.
            m_Length = length;
            m_retrievedLengthOnce = true;
        }


        #endregion

        [PropertyMetadata("Language", DefaultValue = "jaltaRen.Lookup.Languages.English_UnitedStates")]
        public Languages Language { get; set; }

        [PropertyMetadata("SubDirectory")]
        public string SubDirectory { get; set; }
        
        
        /// <summary>
        /// Depends on Name rather than Filename, so it points at the file that SaveFile writes.
        /// </summary>
        public string GetFullPath()
        {
            return TelephonyHelper.GetMediaFullPath(this.Language,Name,PromptType, SiteRefId);
        }

        public string GetFolderPath()
        {
            
            // Only system, retry-adjust and scheduler-event prompts get a site folder; other types
            // with a site fall through to the path without one.
            if (SiteRefId != Guid.Empty)
            {
                // Example: SystemPrompt with site G, language string L and an empty SubDirectory
                // gives "SystemPrompt\G\L", because combining with an empty string leaves the
                // first part unchanged.
                if (PromptType == PromptTypes.SystemPrompt || PromptType == PromptTypes.UserErrorAdjustRetryPrompt || PromptType == PromptTypes.SchedulerTreeEvent)
                    return Path.Combine(PromptType.ToString(), Path.Combine(SiteRefId.ToString(),
                            Path.Combine(StringEnum.GetStringValue(Language),
                                SubDirectory)));
            }
            return Path.Combine(PromptType.ToString(),
                Path.Combine(StringEnum.GetStringValue(Language),
                    SubDirectory));
           
            
        }


        public static string GetIvrMediaFilePath(Languages language, string name, PromptTypes type)
        {

            string folder = StringEnum.GetStringValue(language);

            // Produces MediaDir\type\language folder\name and ignores any site.
            return Path.Combine(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, type.ToString()), folder),name);
            
        }

        /// <summary>
        /// Makes a copy of the current prompt member
        /// </summary>
        public void CopyTo(ref IPromptMember promptCopy)
        {
            throw new NotImplementedException("Can't copy prompt member now.");
            
        }

        #region RemoveItem method

        #region RemoveMemberValueMemberRedundanciesAsync

        public override Entity<PromptRecording>.EntityCriteria GetDeleteCriteria()
        {
            EntityCriteria criteria = base.GetDeleteCriteria();

            // Batch deletes are turned off on the criteria returned by the base class.
            criteria.SupportsBatchDelete = false; //must explicity delete,otherwise I will have to allow the sql statement on PromptMember table to include references in wildcards

            return criteria;
        }

        #endregion

        #endregion  

        #region Validation Rules

        private static bool ValidateLanguage(PromptRecording aObj, RuleArgs aArgs)
        {
            // Only Languages.None fails; any other language passes.
            return aObj.Language != Languages.None;
        }

        protected override void AddBusinessRules()
        {
            // Priority 1 checks that Name is not empty, and priority 2 checks the language.
            ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Name", RuleSeverity.Error, string.Format(BusinessObjects.Properties.Resources.Invalid_EmptyField, BusinessObjects.Properties.Resources.Name)), 1);
            ValidationRules.AddRule<PromptRecording, RuleArgs> (ValidateLanguage, new RuleArgs("Language", RuleSeverity.Error, BusinessObjects.Properties.Resources.ErrorLanguage), 2);
        }

        #endregion

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            throw new NotImplementedException();
        }
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            throw new NotImplementedException();
        }
        protected override string[] ConstraintValues()
        {
            throw new NotImplementedException();
        }

        #region Private methods
      
        #region Load

        private void Load(string fileName, Languages langauge, bool isChild)
        {
            // Recordings loaded without a type get PromptTypes.Unknown and no site.
            Load(fileName, langauge, PromptTypes.Unknown, isChild, Guid.Empty);    
        }

        protected virtual void Load(string fileName, Languages langauge, PromptTypes promptType, bool isChild, Guid siteRefID)
        {
            // A scheduler event that is not SSML keeps the given text as its name and does no file
            // lookup, so LastWriteAccess becomes the current time.
            if (promptType == PromptTypes.SchedulerTreeEvent && !fileName.ToLowerInvariant().EndsWith("ssml"))
            {
                Name = fileName;
                fileName = Name;
                LastWriteAccess = DateTime.Now;
            }
            else
            {
                // For "C:\media\hello.wav" both Name and Filename become "hello.wav", and
                // LastWriteAccess comes from the file system.
                var fi = new FileInfo(fileName);
                Name = Path.GetFileName(fi.FullName);
                Filename = fi.Name;
                LastWriteAccess = fi.LastWriteTime;
            }
            // The name is stored as original here, so SaveFile later sees a rename only if Name
            // changes after loading.
            mOrignalName = Name;
            Language = langauge;
           
            PromptType = promptType;

            FullPath = fileName;

            SiteRefId = siteRefID;

            SubDirectory = "";

            // Each load produces a new ID, so loading the same file twice gives two entities that
            // are still equal through FullPath.
            SetId(Guid.NewGuid());

            // Children are saved through their parent rather than on their own.
            if (isChild)
                MarkAsChild();
        }

        #endregion

        #region Save/Delete



        protected override void DataPortal_Insert()
        {
            // The file is written before any notification. SaveFile logs its own errors instead of
            // throwing, so the notifications still go out after a failed write.
            SaveFile();
            Guid siteRefId = Guid.Empty;
            // The site is passed on only under site-based security; otherwise receivers get
            // Guid.Empty.
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                siteRefId = SiteRefId;
            }
            if (FireEntityDataChangeOnSave)
            {
                Helper.FireRemoteFileSyncStatus(ID, Name, ExcludeComputerName, DownloadContentType.PromptFile,siteRefId);
                Enterprise.NotifyEntityChanged(this, EntityDataChangeType.Add);
            }
            else
            {
                // SubDirectory is cleared first, so the folder sent with the download notice is
                // just type, optional site and language.
                SubDirectory = string.Empty;
                Helper.FireRemoteFileDownload(ID, Name,GetFolderPath());
            }
            

        }

        protected override void DataPortal_Update()
        {
            // Same sequence as insert, except the change is reported as an Edit.
            SaveFile();
            Guid siteRefId = Guid.Empty;
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                siteRefId = SiteRefId;
            }
            if (FireEntityDataChangeOnSave)
            {
                Helper.FireRemoteFileSyncStatus(ID, Name,ExcludeComputerName, DownloadContentType.PromptFile, siteRefId);
                Enterprise.NotifyEntityChanged(this, EntityDataChangeType.Edit);
            }
            else
            {
                SubDirectory = string.Empty;
                Helper.FireRemoteFileDownload(ID, Name,GetFolderPath());
            }
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            
           
        }


        protected override void DataPortal_Delete(object criteria)
        {
            // UserErrorAdjustRetryPrompt recordings skip the reference check, the stored procedure
            // and the change notice; only the disk delete is done for them.
            if (((EntityCriteria)criteria).Entity.PromptType != PromptTypes.UserErrorAdjustRetryPrompt)
            {
                using (IDbConnection cn = mDbWrapper.CreateConnection())
                {
                    cn.Open();

                    using (IDbCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandType = CommandType.Text;
                        // In tenant mode the reference count is joined to prompts and limited to
                        // the recording's site.
                        if (IsTenantMode())
                        {
                            cmd.CommandText =
                                "select count(*) from tblConfig_VWM_PromptMembers inner join tblConfig_VWM_Prompts on tblConfig_VWM_PromptMembers.FKPrompt = tblConfig_VWM_Prompts.Pkey where tblConfig_VWM_PromptMembers.Name = @Name AND ValueMember = @Name AND tblConfig_VWM_Prompts.FKSite = @SiteRefId";

                            IDbDataParameter siteParam = cmd.CreateParameter();
                            siteParam.ParameterName = "@SiteRefId";
                            siteParam.Value = ((EntityCriteria)criteria).Entity.SiteRefId;
                            cmd.Parameters.Add(siteParam);
                        }
                        else
                        {
                            // Counts prompt members whose name and value member both equal the
                            // recording name.
                            cmd.CommandText =
                                string.Format("select count(*) from {0} where {1} = @Name AND {2} = @Name",
                                    "tblConfig_VWM_PromptMembers", PromptMember.Properties.Name.FieldName,
                                    PromptMember.Properties.ValueMember.FieldName);
                        }

                        IDbDataParameter nameParam = cmd.CreateParameter();
                        nameParam.ParameterName = "@Name";
                        // A null name is sent as an empty string, so the query still runs.
                        nameParam.Value = ((EntityCriteria)criteria).Entity.Name ?? string.Empty;
                        cmd.Parameters.Add(nameParam);

                        // Any count above zero converts to true and throws, so the rows and the
                        // file stay in place while the recording is still in use.
                        if (Convert.ToBoolean(cmd.ExecuteScalar()))
                            throw new ConfigException(BusinessObjects.Properties.Resources.ErrorDeletingFile_Text,
                                this);
                    }

                    using (IDbCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "proc_DeleteWaveFilePromptMember";
                        // The name is sent under the Filename column's parameter, together with
                        // the language.
                        mDbWrapper.AddParamWithValue(cmd, PromptRecording.Properties.Filename, ((EntityCriteria)criteria).Entity.Name);
                        mDbWrapper.AddParamWithValue(cmd, PromptRecording.Properties.Language, ((EntityCriteria)criteria).Entity.Language);
                        cmd.ExecuteNonQuery();
                    }
                }
                Enterprise.NotifyEntityChanged(((EntityCriteria)criteria).Entity, EntityDataChangeType.Delete);
            }

            // Runs for every prompt type once the reference check has passed.
            DeleteFromHardDisk(criteria);
        }

        protected void DeleteFromHardDisk(object criteria)
        {
            EntityCriteria tCriteria = (EntityCriteria)criteria;

            // Rejecting names that contain separators, or are "." or "..", keeps the delete inside
            // the media folder built from the name.
            if (!IsPlainFileName(tCriteria.Entity.Name))
            {
                Logger.Log(Level.Warning, $"{this} - The prompt name is not a valid file name. Cannot be deleted.");
                return;
            }

            string path = TelephonyHelper.GetMediaFullPath(tCriteria.Entity.Language, tCriteria.Entity.Name, tCriteria.Entity.PromptType, tCriteria.Entity.SiteRefId);

            // Files under the speech or system media folder for that language are never deleted
            // here, and only a warning is logged.
            if (path.Contains(jaltaRen.BAL.Settings.Common.GetSpeechMediaDir(tCriteria.Entity.Language)) || path.Contains(jaltaRen.BAL.Settings.Common.GetSystemMediaDir(tCriteria.Entity.Language)))
            {
                Logger.Log(Level.Warning, $"{this} - This appears to be a system or speech-related file. Cannot be deleted.");
                return;
            }

            try
            {
                // Any failure to delete is ignored without logging, so the delete operation still
                // completes.
                File.Delete(path);
            }
            catch
            {
            }

        }

        #endregion

        #endregion


        private void SaveFile()
        {
            string fullFilePath =string.Empty;
            try
            {
                // Both names must be plain, because the extension comes from Filename while the
                // data is written under Name.
                if (!IsPlainFileName(Filename) || !IsPlainFileName(Name))
                {
                    Logger.Log(Level.Error, "Could not save file name {0} because it is not a valid file name", Filename);
                    return;
                }

                FileInfo fi = new FileInfo(TelephonyHelper.GetMediaFullPath(Language, Filename, PromptType, SiteRefId));
                Logger.Log(Level.Debug, "Path = {0}", fi);
                // Makes sure a folder exists for every supported language under the base path for
                // this prompt type before writing.
                Helper.CreateDirectoryWithAllSupportedLanguagues(TelephonyHelper.GetBasePath(PromptType), typeof(Languages));
                
                fullFilePath = fi.FullName;

                Logger.Log(Level.Debug, "Full Path = {0}", fullFilePath);
                if (FileData != null)
                {
                    // MP3 data is written exactly as stored; everything else is first
                    // decompressed, since FileData holds compressed data.
                    if (Common.Utils.CreateFile(
                            Path.GetExtension(fullFilePath).ToLower().EndsWith(".mp3") ? FileData : Compressor.Decompress(FileData),
                            TelephonyHelper.GetMediaFullPath(Language, Name, PromptType,SiteRefId)))
                    {
                        // On a rename the old file is copied to the new name only if nothing exists
                        // there yet, and is then deleted. If no old file exists, only the newly written file is left.
                        if (mOrignalName != Name && mOrignalName != string.Empty && IsPlainFileName(mOrignalName))
                        {
                            string oldPath = TelephonyHelper.GetMediaFullPath(Language, mOrignalName, PromptType,SiteRefId),
                                   newPath = TelephonyHelper.GetMediaFullPath(Language, Name, PromptType,SiteRefId);

                            Logger.Log(Level.Debug, "old = {0} new = {1}", oldPath, newPath);

                            if (File.Exists(oldPath))
                            {
                                // The new path normally holds the data just written, so the
                                // old file is only copied when nothing exists there yet.
                                if (!File.Exists(newPath))
                                    File.Copy(oldPath, newPath);
                                File.Delete(oldPath);
                            }
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Debug, "PromptRecording.FileData is NULL");
                }
               
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Could not save file name {0} for the following reason ex {1}", fullFilePath, ex.ToString());
            }
        }


        private static bool IsPlainFileName(string name)
        {
            // Null, empty, names containing any invalid file-name character, and the "." and ".."
            // names are all rejected.
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != "..";
        }

        public override bool Equals(object other)
        {

            PromptRecording pr = other as PromptRecording;
            if ((object)pr == null)
                return false;

            // Only when both paths are null does the base entity comparison decide. When just one
            // is null they are unequal, since null never equals a string.
            if (this.FullPath == null && pr.FullPath == null)
                return base.Equals(pr);

            return (this.FullPath == pr.FullPath);
        }

        /// <summary>
        /// The hash comes from FullPath when it is set, matching equality; otherwise it comes
        /// from the base entity.
        /// </summary>
        public override int GetHashCode() { return FullPath != null ? FullPath.GetHashCode() : base.GetHashCode();}

        #region Private Fields
        private byte[] mBufferWave;
        /// <summary>
        /// Starts empty rather than null so the Filename setter can call Equals on it.
        /// </summary>
        private string mFileName = string.Empty;
        /// <summary>
        /// Holds the name as of the last load or save; SaveFile compares it with Name to spot a
        /// rename.
        /// </summary>
        private string mOrignalName = string.Empty;
        private bool m_retrievedLengthOnce;
        /// <summary>
        /// Stays at the "not applicable" resource text until SetLength supplies a value.
        /// </summary>
        private string m_Length = BusinessObjects.Properties.Resources.NotApplicable;
        private string mExclueComputerName=String.Empty;
      
        private DateTime mLastWriteAccess = DateTime.MinValue;
        #endregion

        /// <summary>
        /// Together with language, name and site, this selects the media folder in every path
        /// helper above.
        /// </summary>
        public global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes PromptType { get; set; }
    }
}
