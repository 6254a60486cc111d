/*
 * Represents one prompt member row: a language-specific, prioritized entry that belongs to a
 * prompt through FKPrompt and carries a typed Value object chosen by PromptType. The static
 * constructor registers Csla property metadata and enum-to-int converters before any instance is
 * used. LoadFields reads a query row, builds Value through PopulateValue, and for static prompt
 * types on the SQL provider checks the media directory, saving at once when ExistsOnDisk disagrees
 * with the file system. Setting Priority swaps priorities with a sibling of the same prompt and
 * language in the parent PromptMemberCollection. Validation rules require a non-zero language and
 * warn when a file-backed member has no file on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using system = jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    [Serializable]
    public class PromptMember : Entity<PromptMember>, IComparable<PromptMember>, IFileCheck
    {
        #region Constructors
        /// <summary>
        /// Parameterless instance used by Properties.Local only to read the registered property
        /// list.
        /// </summary>
        private PromptMember()
            : base()
        {
        }

        /// <summary>
        /// Calling Properties.Initialize first runs the Properties static constructor, so the
        /// PropertyInfo fields exist before their column names are copied; the converters then let
        /// the two enum properties be stored in int columns.
        /// </summary>
        static PromptMember()
        {
            // set custom table name
            SetTableName("tblConfig_VWM_PromptMembers");
            
            Properties.Initialize();


            // Languages is written as its int value and read back by casting the int to the enum.
            PropertyConverter.GetInstance().Register<jaltaRen.Lookup.Languages, int>(PromptMember.Properties.Langauge, aLanguage =>
                {
                    return (int)aLanguage;
                }

            , (aInt) => { return (jaltaRen.Lookup.Languages)aInt; });

            PropertyConverter.GetInstance().Register<global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes, int>(PromptMember.Properties.PromptType, aPromptType =>
            {
                return (int)aPromptType;
            }

            , (aInt) => { return (global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes)aInt; });
        }

        internal PromptMember(Guid id)
            : base(id)
        { 
        }

        public PromptMember(IQueryResult aResult, bool aIsChild): base(aResult, aIsChild)
        {
        }
        #endregion

        #region Validation Support

        /// <summary>
        /// The rule fails only when the language's underlying value is 0.
        /// </summary>
        static bool ValidateLangauge(PromptMember aObj, Csla.Validation.RuleArgs aArgs)
        {
            return (int)aObj.Langauge != 0;
        }

      // associate the fields and this entity
      private void PopulateValue(IQueryResult aResult, bool aIsChild)
      {
         // Reads the raw int PromptType column of the row to pick the concrete IPromptMember
         // implementation for Value.
         global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes lPromptType = (global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes)aResult.GetField<int>("PromptType");

         switch (lPromptType)
         {
            case global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.QueueStat:
               Value = new PromptQueue(aResult, aIsChild);
               break;
            case global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Recording:
               // Unlike the other cases, the child flag is always true here, whatever aIsChild is.
               Value = new PromptRecording(aResult, true); // Instantiate the ID to the guid
               break;
            case global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Variable:
               Value = new PromptVariable(aResult, aIsChild);
               break;
            case global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Animation:
            case global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Unknown: // Intentionally using the default value
            // Animation, Unknown and every other type, such as Custom or Text, get a
            // PromptRecording built from the ValueMember, LanguageType, PromptType and SiteRefID
            // columns rather than from the whole row.
            default:
               Value = new PromptRecording(aResult.GetField<string>("ValueMember"),
                    (jaltaRen.Lookup.Languages)aResult.GetField<int>("LanguageType"),
                    lPromptType,
                    aResult.GetField<Guid>("SiteRefID"));
               break;
         }
      }
      #endregion

        #region Factory Methods
        /// <summary>
        /// Goes through the Csla data portal create path with id as the criteria.
        /// </summary>
        public static PromptMember New(Guid id)
        {
            return Csla.DataPortal.Create<PromptMember>(id);
        }
        #endregion

        #region Properties

        [PropertyMetadata("Priority")]
        public int Priority
        {
            // A negative stored priority reads as int.MaxValue, so CompareTo places such members
            // after all others; e.g. m_priority -1 reads as 2147483647.
            get { return m_priority < 0 ? int.MaxValue : m_priority ; }
            set
            {
                if (!m_priority.Equals(value))
                {
                  // Siblings are collected before m_priority changes: members of the parent with
                  // the same language and PromptRefID. A non-null Parent must be a
                  // PromptMemberCollection or the cast throws.
                  List<PromptMember> lCollection = new List<PromptMember>();
                  if (Parent != null)
                  {
                     lCollection = ((PromptMemberCollection)Parent).FilterOnLanguage(Langauge).Where(aMember => PromptRefID == aMember.PromptRefID).ToList();
                  }
                  int lastValue = m_priority;
                    m_priority = value;
                    PropertyHasChanged("Priority");

                    // switch priorities with the one that has the same priority
                    if (Parent is PromptMemberCollection)
                    {
                        // Swap: the sibling now holding the new value takes the old one. E.g. A=1,
                        // B=2; setting A to 2 finds B and sets B to 1, and B's own setter then
                        // finds no other member at 1, so the recursion stops.
                        PromptMember match = lCollection.Find(aMember => aMember != this && aMember.Priority.Equals(value));

                        if (match != null)
                            match.Priority = lastValue;
                    }
                }
            }
        }

        /// <summary>
        /// Not a registered column; PopulateValue fills it during loading, and Name, Length and
        /// ValueField delegate to it.
        /// </summary>
        public global::Elderix.Routing.Workflow.Common.Prompt.IPromptMember Value { get; set; }

        [PropertyMetadata("LanguageType", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.Languages.English_UnitedStates")]
        public jaltaRen.Lookup.Languages Langauge { get; set; }

        [PropertyMetadata("ValueMember")]
        public string ValueMember { get; set; }

        [PropertyMetadata("PromptType", FieldType = typeof(int))]
        public global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes PromptType { get; set; }

        /// <summary>
        /// Sets the name if the prompt registered value contains a name.
        /// </summary>
        public override string Name
        {
            // With a Value, the name goes to Value and a change is raised even if unchanged;
            // without one, base.Name is written and the change raised only when the name differs.
            set
            {
                if (Value != null) 
                {
                    Value.Name = value;
                    PropertyHasChanged("Name");
                }
                else
                {
                    if (Name != value)
                    {
                        base.Name = value;
                        PropertyHasChanged("Name");
                    }
                }
            }
            get
            {
                if (Value == null)
                    return base.Name;

                return Value.Name;
            }
        }
        /// <summary>
        /// Returns true unconditionally, independent of the rules added in AddBusinessRules.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The setter only stores the new reference; unlike Priority it raises no property change.
        /// </summary>
        [PropertyMetadata("FKPrompt")]
        public Guid PromptRefID
        {
            get
            {
                return m_PromptRefID;
            }
            set
            {
                if (!m_PromptRefID.Equals(value))
                {
                    m_PromptRefID = value;
                }
            }
        }

        /// <summary>
        /// Only a Value implementing the recording interface has a length; anything else, including
        /// null, yields the NotApplicable resource text.
        /// </summary>
        public string Length
        { 
            get 
            {
                if (Value is global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording)
                    return ((global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording) Value).Length;

                return system.Resources.NotApplicable;
            }
        }

        public string ValueField
        {
            get 
            {
                // For QueueStat, PopulateValue created a PromptQueue, so the cast holds for loaded
                // members; other types read an empty string and the setter ignores them.
                if (PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.QueueStat)
                {
                    return ((PromptQueue)Value).QueueOrQueueGroupName;

                }
                
                return string.Empty;
            }
            set 
            {
                if (PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.QueueStat)
                {
                    ((PromptQueue)Value).QueueOrQueueGroupName = value;
                }
                
            }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Raises a Name change notification without altering any value.
        /// </summary>
        public void FirePropertyChange()
        {
            PropertyHasChanged("Name");
        }


        /// <summary>
        /// Writes the field directly: no sibling swap and no change notification, and negative
        /// levels read back as int.MaxValue.
        /// </summary>
        public void SetPriority(int level)
        {
            m_priority = level;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares through the Priority getter, so negative priorities sort last; a null aMember
        /// throws.
        /// </summary>
        public int CompareTo(PromptMember aMember)
        {
            return Priority.CompareTo(aMember.Priority);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Csla PropertyInfo registrations that map each property to its database column
        /// (FieldName) and storage type.
        /// </summary>
        public static class Properties
        {
            private static PromptMember local;
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// Lazily created prototype whose FieldManager supplies the registered properties for
            /// GetAll.
            /// </summary>
            private static PromptMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PromptMember();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies the Name and Pkey column names onto the base Entity property infos so the
            /// base class uses this table's columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<PromptMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<PromptMember>.Properties.ID.FieldName = ID.FieldName;
            }

            static Properties()
            {
                // Each registration gives property name, display name, default, column name and
                // column type; the enum properties are stored as int, matching the converters.
                Priority = RegisterProperty<int>(typeof(PromptMember), new Csla.PropertyInfo<int>("Priority", "Priority", 0) { FieldName = "Priority", FieldType = typeof(int) });
                Langauge = RegisterProperty<jaltaRen.Lookup.Languages>(typeof(PromptMember), new Csla.PropertyInfo<jaltaRen.Lookup.Languages>("Langauge", "Langauge", jaltaRen.Lookup.Languages.English_UnitedStates) { FieldName = "LanguageType", FieldType = typeof(int) });
                ValueMember = RegisterProperty<string>(typeof(PromptMember), new Csla.PropertyInfo<string>("ValueMember", "ValueMember", string.Empty) { FieldName = "ValueMember", FieldType = typeof(string) });
                PromptType = RegisterProperty<global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes>(typeof(PromptMember), new Csla.PropertyInfo<global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes>("PromptType", "PromptType", global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Unknown) { FieldName = "PromptType", FieldType = typeof(int) });
                Name = RegisterProperty<string>(typeof(PromptMember), new Csla.PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
                PromptRefID = RegisterProperty<System.Guid>(typeof(PromptMember), new Csla.PropertyInfo<System.Guid>("PromptRefID", "PromptRefID", default(System.Guid)) { FieldName = "FKPrompt", FieldType = typeof(System.Guid) });

                ExistsOnDisk = RegisterProperty<bool>(typeof(PromptMember), new Csla.PropertyInfo<bool>("ExistsOnDisk", "ExistsOnDisk", false) { FieldName = "ExistsOnDisk", FieldType = typeof(bool) });

                // Entity Properties
                ID = RegisterProperty<System.Guid>(typeof(PromptMember), new Csla.PropertyInfo<System.Guid>("ID", "ID", default(System.Guid)) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
                // Audit fields map to CreatedOn, ModifiedOn, CreatedBy and ModifiedBy.
                Created = RegisterProperty<DateTime>(typeof(PromptMember), new Csla.PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime)) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(PromptMember), new Csla.PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(PromptMember), new Csla.PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(PromptMember), new Csla.PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                
                SiteRefId = RegisterProperty<System.Guid>(typeof(PromptMember), new Csla.PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid)) { FieldName = "", FieldType = typeof(System.Guid) });
            }

            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-keyed lookup once under a lock and returns the same shared
            /// dictionary afterwards; a repeated name keeps the last registration.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();

                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo =>
                            {
                                mPropInfoLookup[aInfo.Name] = aInfo;
                            });
                    }
                }

                return mPropInfoLookup;
            }

            public static Csla.PropertyInfo<int> Priority;
            public static Csla.PropertyInfo<jaltaRen.Lookup.Languages> Langauge;
            public static Csla.PropertyInfo<string> ValueMember;
            public static Csla.PropertyInfo<global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes> PromptType;
            public static Csla.PropertyInfo<string> Name;
            public static Csla.PropertyInfo<System.Guid> PromptRefID;

            public static Csla.PropertyInfo<bool> ExistsOnDisk;
            // Entity Stuff
            public static Csla.PropertyInfo<System.Guid> ID;
            public static Csla.PropertyInfo<DateTime> Created;
            public static Csla.PropertyInfo<DateTime> LastModified;
            public static Csla.PropertyInfo<string> CreatedBy;
            public static Csla.PropertyInfo<string> LastModifiedBy;
            public static Csla.PropertyInfo<System.Guid> SiteRefId;
        }

        #endregion

        #region Members

        /// <summary>
        /// LoadFields writes these fields directly, so loading bypasses the Priority setter and its
        /// sibling swap.
        /// </summary>
        private Guid m_PromptRefID;
        private int m_priority;

        #endregion

        /// <summary>
        /// Csla rule delegate; on failure it fills the description's format placeholder with the
        /// SelectedMember resource, so the description must contain one.
        /// </summary>
        public static bool IsFileExist(object target, Csla.Validation.RuleArgs e)
        {
            bool lIsValid = true;

            if (!((PromptMember)target).IsFileOnHardDrive)
            {
                lIsValid = false;
                e.Description = string.Format(e.Description, jaltaRen.Configuration.BusinessObjects.Properties.Resources.SelectedMember);
            }

            return lIsValid;
        }


        /// <summary>
        /// Language is checked as an error with priority 2; the file check is a warning bound to
        /// ExistsOnDisk with priority 1.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<PromptMember, Csla.Validation.RuleArgs>(ValidateLangauge, new Csla.Validation.RuleArgs("Langauge", Csla.Validation.RuleSeverity.Error, system.Resources.ErrorLanguage), 2);

            Csla.Validation.RuleArgs lArgs = new Csla.Validation.RuleArgs(Properties.ExistsOnDisk, Csla.Validation.RuleSeverity.Warning)
            {
                Description = system.Resources.NoFilesOnHardDrive
            };

            ValidationRules.AddRule(IsFileExist, lArgs, 1);
        }

        /// <summary>
        /// Supplies the member-specific column values, keyed by their PropertyInfo, to the
        /// parameters used when saving.
        /// </summary>
        protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.PromptRefID, PromptRefID);
            AddParamTo(aParams, Properties.ValueMember, ValueMember);
            AddParamTo(aParams, Properties.Langauge, Langauge);
            AddParamTo(aParams, Properties.PromptType, PromptType);
            AddParamTo(aParams, Properties.Priority, Priority);

            AddParamTo(aParams, Properties.ExistsOnDisk, ExistsOnDisk);
        }

        /// <summary>
        /// Loads columns in order, builds Value, then reconciles ExistsOnDisk with the media
        /// directory.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_PromptRefID = aQueryResult.GetField<System.Guid>(Properties.PromptRefID);
            m_priority = aQueryResult.GetField<int>(Properties.Priority);

            Langauge = aQueryResult.GetField<jaltaRen.Lookup.Languages>(Properties.Langauge);
            ValueMember = aQueryResult.GetField<string>(Properties.ValueMember);
            PromptType = aQueryResult.GetField<global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes>(Properties.PromptType);

            ExistsOnDisk = aQueryResult.GetField<bool>(Properties.ExistsOnDisk);

            // Value is built only once, so a reload keeps the existing Value object.
            if (Value == null)
                PopulateValue(aQueryResult, true);

           // The disk check runs only on the SQL provider and for static types, i.e. not
           // QueueStat, Recording, Variable or Animation.
           if (DataProviders.DataProviderManager.GetProvider() is DataProviders.SqlDataProvider && IsPromptTypeStatic(PromptType))
            {
               string directory = null;
               bool PromptMemberFileExists;

               // Site-based path: MediaDir/PromptType/site id/language string/Name. If the owning
               // Prompt is not found, Guid.Empty is used as the site segment; Unknown always takes
               // the path without a site.
               if (LookUpManager.Enterprise.UseSiteBasedSecurity && PromptType != global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Unknown)
               {
                  Prompt Prompt = EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(PromptRefID);

                  directory = System.IO.Path.Combine(BAL.Settings.Common.MediaDir, System.IO.Path.Combine(PromptType.ToString(),
                     System.IO.Path.Combine(Prompt == null ? Guid.Empty.ToString() : Prompt.SiteRefId.ToString(),
                     StringEnum.GetStringValue(Langauge))));

                  directory = System.IO.Path.Combine(directory, Name);
               }
               else
               {
                  directory = System.IO.Path.Combine(BAL.Settings.Common.MediaDir, System.IO.Path.Combine(PromptType.ToString(), StringEnum.GetStringValue(Langauge)));

                  directory = System.IO.Path.Combine(directory, Name);
               }

               // File.Exists returns false for a missing file and also when the path cannot be
               // checked.
               PromptMemberFileExists = System.IO.File.Exists(directory);

               // Only a mismatch triggers work: the flag takes the file system's answer and Save
               // writes it back during loading.
               if ((ExistsOnDisk && !PromptMemberFileExists) ||
                  (!ExistsOnDisk && PromptMemberFileExists))
               {
                  ExistsOnDisk = PromptMemberFileExists;
                  Save(); // manually save to the database
               }
            }
        }

        /// <summary>
        /// E.g. Custom or Text returns true, while Recording returns false.
        /// </summary>
        public static bool IsPromptTypeStatic(global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes promptType)
        {
            return  promptType != global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.QueueStat &&
                    promptType != global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Recording &&
                    promptType != global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Variable &&
                    promptType != global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Animation;
        }

        /// <summary>
        /// No constraint values are supplied for this entity.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        /// <summary>
        /// No extra command setup before insert or update.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
        }

        /// <summary>
        /// With no Value the check passes. Custom, Text, QueueStat and Unknown pass only when
        /// ExistsOnDisk is true, and any other type always passes; e.g. Custom with ExistsOnDisk
        /// false fails and shows the warning.
        /// </summary>
        public bool IsFileOnHardDrive
        {
            get
            {
                if (Value == null)
                    return true; // don't report any validation broken rules when the Value is null, the database doesn't know about this

                return
                    !(PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Custom ||
                       PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Text ||
                       PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.QueueStat ||
                       PromptType == global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.Unknown) || ExistsOnDisk;
            }
        }

        /// <summary>
        /// Stored in the ExistsOnDisk column and refreshed against the disk in LoadFields.
        /// </summary>
        [PropertyMetadata("ExistsOnDisk")]
        public bool ExistsOnDisk { set; get; }
    }
}
