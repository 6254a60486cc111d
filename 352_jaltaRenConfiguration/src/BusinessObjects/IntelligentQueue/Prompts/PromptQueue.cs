/*
 * Represents an intelligent-queue wait prompt as a CSLA-based entity that links a prompt to a
 * queue, queue group or call variable through a Guid stored in a string column. The static
 * constructor registers the property metadata in the nested Properties class, adds the Guid/string
 * and Language/int converters, and builds the enum converter that Name uses. LoadFields fills
 * QueueRefID, QueueStatsType and Language from a query row, and it parses the statistic type from
 * the Name column. GetQueue and GetQueueOrQueueGroup cache the entity they look up and reload it
 * only when QueueRefID no longer matches the cached ID. QueueOrQueueGroupName resolves a display
 * name from lookup lists rather than from those caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using System.ComponentModel;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using Elderix.Routing.Workflow.Common;
using System.Reflection;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    /// <summary>
    /// Fills the IPromptMemberQueueStats role, and its PromptType is fixed to IntelligentQueueWait.
    /// </summary>
    [Serializable]
    public class PromptQueue : Entity<PromptQueue>, IPromptMemberQueueStats
    {
        #region prop

        /// <summary>
        /// Language this application supports.
        /// </summary>
        [PropertyMetadata(FieldName = "LanguageType", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.Languages.English_UnitedStates")]
        public jaltaRen.Lookup.Languages Language { get; set; }

        /// <summary>
        /// Holds reference Id for each type of queue
        /// </summary>
        [PropertyMetadata(FieldName = Constants.SqlFieldNames.ValueMember, FieldType = typeof(string))]
        public Guid QueueRefID
        {
            get { return m_queueRefID; }

            set
            {
                // Only a different Guid is stored and reported through PropertyHasChanged, so
                // assigning the current value again raises no change notice.
                if (!m_queueRefID.Equals(value))

                {
                    m_queueRefID = value;

                    PropertyHasChanged("QueueRefID");
                }
            }
        }

        /// <summary>
        /// Each reference Id can have one of these types which are the Statistic types for the queue
        /// </summary>
        public eQueueStatType QueueStatsType
        {
            get { return m_queueStatType; }

            set
            {
                // As with QueueRefID, an equal value is ignored and no notice is raised.
                if (!m_queueStatType.Equals(value)) 
                {
                    m_queueStatType = value;

                    // The change notice is raised under the property name QueueStatsType.
                    PropertyHasChanged("QueueStatsType");
                }
            }
        }
        #endregion

        #region DAO overrides

        #region QueueDefinition

        /// <summary>
        /// Cache for GetQueue, checked against m_queueRefID on every call.
        /// </summary>
        private QueueBase m_queue;

        /// <summary>
        /// An empty reference clears the cache and returns null. Otherwise the queue is fetched
        /// only when nothing is cached or the cached ID differs, so a change of QueueRefID from A
        /// to B causes one reload of B on the next call.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase GetQueue()
        {
            if (m_queueRefID == Guid.Empty)
            {
                m_queue = null;
            }

            else if (m_queue == null || m_queue.ID != m_queueRefID)
            {
                m_queue = (jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)EntityMembership<QueueBase, jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember, QueueMemberCollection>.GetByID(m_queueRefID);
            }

            return m_queue;

        }

        /// <summary>
        /// Compares by reference, and passing null stores Guid.Empty as the reference.
        /// </summary>
        public void SetQueue(jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase value)
        {
            if (m_queue != value)
            {
                m_queue = value;
                // The ID is written through the QueueRefID property, so PropertyHasChanged is
                // raised for QueueRefID when the queue is set this way.
                QueueRefID = (m_queue == null ? Guid.Empty : m_queue.ID);
            }
        }

        #endregion

        /// <summary>
        /// Shared by all instances, assigned once in the static constructor and read by the Name
        /// getter.
        /// </summary>
        private static jaltaRen.Common.ResourceEnumConverter recQueueStatType;

        /// <summary>
        /// Holds Prompt Name 
        /// The saved name, QueueStatType is converted to the appropriate value in a case where it does not contain a valid value 
        /// </summary>
        public override string Name
        {
            get
            {
                eQueueStatType QueueStatType;

                // Enum.TryParse accepts a member name or a numeric string, so a stored "Voice" or
                // a digit string both take the localized branch.
                if (Enum.TryParse(base.Name, out QueueStatType))
                {
                    // Returns the resource text for the parsed value in the current thread's UI
                    // culture instead of the stored text.
                    return recQueueStatType.ConvertTo(null, System.Threading.Thread.CurrentThread.CurrentUICulture, QueueStatType, typeof(string)).ToString();
                }
                else
                {
                    // Names that are not statistic types are returned unchanged.
                    return base.Name;
                }
            }

            set
            {
                // Stores the raw value, so the getter may return different text than was set.
                base.Name = value;
            }
        }

        #endregion

        #region Queue Or QueueGroup
        /// <summary>
        /// Holds Queue Or QueueGroup Name
        /// </summary>
        private string m_queueGroupOrQueueName = string.Empty;

        /// <summary>
        ///  Holds the statistic type of the queue
        /// </summary>
        private eQueueStatType m_queueStatType = eQueueStatType.Voice;

        /// <summary>
        /// Holds the GUID of the QueueBase or QueueGroup
        /// </summary>
        private System.Guid m_queueRefID = Guid.Empty;

        /// <summary>
        /// Cache for GetQueueOrQueueGroup, invalidated the same way as m_queue.
        /// </summary>
        private IEntity m_queueOrqueueGroup;

        /// <summary>
        /// Property to get queue or queue group name based. First it will 
        /// get queue name and if it is not found then it will get queue group name
        /// </summary>
        public string QueueOrQueueGroupName
        {
            get
            {
                // Any prompt type other than IntelligentQueueWait yields an empty name.
                if (PromptType != PromptTypes.IntelligentQueueWait) return string.Empty;

                // checking QueueId is Guid.Empty otherwise In case of Queue/Queue group not selected
                // and opened earlier created prompts, exception was occurring.
                if (QueueRefID == Guid.Empty) return jaltaRen.Configuration.BusinessObjects.Properties.Resources.NotAssigned;


                // Sources are searched in a fixed order (voice-only queues, then queue groups,
                // then all call variables), and the first match wins.
                var queueBaseFound = LookUpManager.QueueVoiceOnly.Find(c => c.ID == QueueRefID);

                if (queueBaseFound != null)
                {
                    m_queueGroupOrQueueName = queueBaseFound.Name;
                }
                else
                {
                    var queueGroupFound = LookUpManager.QueueGroup.Find(c => c.ID == QueueRefID);

                    if (queueGroupFound != null)
                    {
                        m_queueGroupOrQueueName = queueGroupFound.Name;
                    }
                    else
                    {
                        var callVariableFound = LookUpManager.CallVariableAll.Find(c => c.ID == QueueRefID);

                        // When no source matches, the field keeps whatever name was resolved or
                        // set before, so a stale name can be returned.
                        if (callVariableFound != null)
                        {
                            m_queueGroupOrQueueName = callVariableFound.Name;
                        }
                    }
                }

                return m_queueGroupOrQueueName;
            }

            set
            {
                // The setter only records the text, and the next get overwrites it whenever a
                // lookup succeeds.
                if (m_queueGroupOrQueueName != value)
                {
                    m_queueGroupOrQueueName = value;
                    PropertyHasChanged("QueueOrQueueGroupName");
                }

            }
        }

        /// <summary>
        /// Tries the QueueBase membership first and falls back to QueueGroup when that lookup
        /// returns null, caching the result like GetQueue.
        /// </summary>
        private IEntity GetQueueOrQueueGroup()
        {
            if (m_queueRefID == Guid.Empty)
            {
                m_queueOrqueueGroup = null;
            }
            else if (m_queueOrqueueGroup == null || m_queueOrqueueGroup.ID != m_queueRefID)
            {
                m_queueOrqueueGroup = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(m_queueRefID);

                if (m_queueOrqueueGroup == null)
                {
                    m_queueOrqueueGroup = EntityMembership<QueueGroup, QueueBase, QueueCollection>.GetByID(m_queueRefID);
                }
            }

            return m_queueOrqueueGroup;
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Builds the entity from a query row, with the flag telling the base whether it is a child
        /// object.
        /// </summary>
        public PromptQueue(IQueryResult aResult, Boolean aIsChild) : base(aResult, aIsChild) { }

        public PromptQueue(Guid aId) : base(aId) { }

        /// <summary>
        /// The parameterless form is also what Properties.Local uses to reach the field manager.
        /// </summary>
        public PromptQueue() { }

        #endregion

        #region DAO overrides

        /// <summary>
        /// Registry of PromptQueue property metadata, mapping each property name to its SQL column
        /// and column type.
        /// </summary>
        public static class Properties
        {
            #region property init

            /// <summary>
            /// Lazily creates a single PromptQueue instance whose FieldManager supplies the
            /// registered property list.
            /// </summary>
            private static PromptQueue Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PromptQueue();
                        }
                    }
                    return local;
                }
            }

            private static PromptQueue local = null;

            #region GetBy / GetAll

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            private static Object sync = new object();

            private static Object lLookupSync = new object();

            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(String propertyName) { return GetAll()[propertyName]; }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // The lookup is filled once under lLookupSync, and properties registered after
                    // that first call are not added.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Entries are keyed by name, so a duplicate name keeps the last registered
                        // info.
                        Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }

            #endregion

            #endregion

            #region prop-registry InitPropertyInfo

            /// <summary>
            /// The enum is stored in the LanguageType column as an int, using the converter
            /// registered in the static constructor.
            /// </summary>
            public static PropertyInfo<Lookup.Languages> Language = RegisterProperty<Lookup.Languages>(typeof(PromptQueue), new PropertyInfo<Lookup.Languages>("Language", "Language", Lookup.Languages.English_UnitedStates) { FieldName = "LanguageType", FieldType = typeof(int) });

            /// <summary>
            /// The Guid is kept in the ValueMember column as text and converted by the Guid/string
            /// pair registered below.
            /// </summary>
            public static PropertyInfo<System.Guid> QueueRefID = RegisterProperty<System.Guid>(typeof(PromptQueue), new PropertyInfo<System.Guid>("QueueRefID", "QueueRefID", default(System.Guid)) { FieldName = jaltaRen.Configuration.BusinessObjects.Constants.SqlFieldNames.ValueMember, FieldType = typeof(System.String) });

            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(PromptQueue), new PropertyInfo<String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, String.Empty) { FieldName = "Name", FieldType = typeof(String) });

            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(PromptQueue), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid)) { FieldName = "Pkey", FieldType = typeof(System.Guid) });

            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(PromptQueue), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime)) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(PromptQueue), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });

            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(PromptQueue), new PropertyInfo<String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty) { FieldName = "CreatedBy", FieldType = typeof(String) });

            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(PromptQueue), new PropertyInfo<String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty) { FieldName = "ModifiedBy", FieldType = typeof(String) });

            /// <summary>
            /// SiteRefId has an empty column name.
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(PromptQueue), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid)) { FieldName = String.Empty, FieldType = typeof(System.Guid) });

            #endregion

            /// <summary>
            /// Not registered in prop because these are not properties.
            /// </summary>
            internal static void Initialize()
            {
                // Copies these column names onto the base Entity's Name and ID infos so that base
                // code reads "Name" and "Pkey".
                Entity<PromptQueue>.Properties.Name.FieldName = PromptQueue.Properties.Name.FieldName;

                Entity<PromptQueue>.Properties.ID.FieldName = PromptQueue.Properties.ID.FieldName;
            }
        }

        /// <summary>
        /// Properties.Initialize must run before the converters are registered, because referencing
        /// Properties runs its field initializers, which create the PropertyInfo objects being
        /// registered.
        /// </summary>
        static PromptQueue()
        {
            //register all propertyinfo.
            Properties.Initialize();

            //register property converters for guid.
            var lConverter = PropertyConverter.GetInstance();

            // The reverse conversion uses new Guid(string), which throws on text that is not a
            // valid Guid.
            lConverter.Register(Properties.QueueRefID,
                                aGuid => aGuid.ToString(),
                                aString => new Guid(aString));

            // Language converts with plain int casts in both directions.
            lConverter.Register(Properties.Language, 
                                aLanguage => (int)aLanguage, 
                                aInt => (Lookup.Languages)aInt);

            // Localized names for eQueueStatType are resolved through the Framework.Common
            // resource manager.
            recQueueStatType = new ResourceEnumConverter(typeof(eQueueStatType), Framework.Common.Properties.Resources.ResourceManager);
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Assigning through the property setters raises PropertyHasChanged whenever the loaded
            // value differs from the current one.
            QueueRefID = aQueryResult.GetField<System.Guid>(Properties.QueueRefID);

            // The Name column must hold a number: "1" becomes (eQueueStatType)1, a null value
            // gives 0, and non-numeric text such as "Voice" throws FormatException.
            QueueStatsType = (eQueueStatType)Convert.ToInt16(aQueryResult.GetField<string>(Properties.Name.FieldName));

            this.Language = aQueryResult.GetField<Lookup.Languages>(Properties.Language);
        }

        /// <summary>
        /// From interface.  Constraint name is "Name".
        /// </summary>
        /// <returns>list of table-name, constraint-value</returns>
        protected override string[] ConstraintValues()
        {
            // Uses this.Name, so the constraint carries the localized text when the stored name
            // parses as a statistic type.
            return new string[] { TableName, this.Name };
        }

        /// <summary>
        /// From interface IDataDAO
        /// </summary>
        /// <param name="aParams">additional values</param>
        protected override void AdditionalParams(IDictionary<String, object> aParams)
        {
            //already present by default. so, nothing to do.
        }
        #endregion

        #region IPromptMember-Member

        public ITextToSpeechProvider TextToSpeechProvider { get; set; }

        /// <summary>
        /// Holds Queue Definition Id actually saved in schedule reference table.
        /// </summary>
        public QueueBase QueueDefinition
        {
            // Both accessors go through GetQueue and SetQueue, so the cache and QueueRefID stay in
            // step.
            get { return GetQueue(); }
            set { SetQueue(value); }
        }

        /// <summary>
        /// Holds Type of Prompt
        /// </summary>
        /// <remarks>Need PromptTypes. This class is only for QueueStats.</remarks>
        public PromptTypes PromptType
        {
            // Always reports IntelligentQueueWait, and the setter discards whatever is assigned.
            get { return PromptTypes.IntelligentQueueWait; }
            set { }
        }

        public void CopyTo(ref IPromptMember promptCopy)
        {
            // Every call throws, so callers that copy prompt members cannot use this type.
            throw new NotImplementedException("Can't copy prompt member now.");
        }

        #endregion
    }
}
