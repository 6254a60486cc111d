/*
 * Represents one member's placement in a queue as a persisted business object backed by the view
 * "vw_QueueMembers". Rows are read into the fields by LoadFields, and AdditionalParams writes them
 * back as parameters. The nested Properties class registers the metadata that maps each property
 * to its column. The static constructor must run Properties.Initialize and register the
 * DeviceTypes/int converter before any instance is loaded. Several getters normalize stored values
 * (non-positive answer positions, negative seconds), and setting QueueRefId refreshes
 * QueueMediaServerRefId, which IsRemote and NodeType compare or look up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Csla;
using Csla.Core;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

using Properties = jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    /// <summary>
    /// Marked Serializable, so every field added here must itself be serializable; equality is per
    /// member and queue, ordering is by AnswerByPosition.
    /// </summary>
    [Serializable]
    public class QueueMember : Entity<QueueMember>, IComparable<QueueMember>
    {
        #region Member Variables

        /// <summary>
        /// Media server of the member; IsRemote compares it with QueueMediaServerRefId, and
        /// AdditionalParams sends it under the FKNode column.
        /// </summary>
        private Guid mMemberMediaServerRefId;
        private bool mExistsOnMediaServer;
        private bool mExistsOnPBX;
        private string mReporting;
        /// <summary>
        /// Kept only in memory: neither LoadFields nor AdditionalParams touches this field.
        /// </summary>
        private TimeSpan mTimeToGroup = TimeSpan.Zero;
        private int mSkillPriority;
        private int mOverflowTimerSeconds;
        private int mPredictiveOverflowAverageCallSeconds;
        private Guid mQueueRefId, mMemberRefId;
        /// <summary>
        /// Starts at int.MaxValue so a new member with no position sorts after every positioned
        /// member under CompareTo.
        /// </summary>
        private int mAnswerByPosition = int.MaxValue;
        /// <summary>
        /// Starts as VoiceExtension, the same default registered for Properties.MemberType.
        /// </summary>
        private DeviceTypes mMemberType = DeviceTypes.VoiceExtension;

        #endregion

        #region Constructors

        /// <summary>
        /// Used by Properties.Local only to obtain a FieldManager for listing the registered
        /// properties.
        /// </summary>
        private QueueMember() { }

        /// <summary>
        /// The argument contains the QueueMember ID.
        /// </summary>
        /// <param name="id"></param>
        public QueueMember(Guid id) : base(id) { mMemberRefId = id; }

        /// <summary>
        /// The chained constructor makes the entity ID and MemberRefId the same Guid; QueueRefId is
        /// set on the field, bypassing its setter, so no queue lookup runs and
        /// QueueMediaServerRefId stays Guid.Empty.
        /// </summary>
        public QueueMember(Guid aMemberRefId, Guid aQueueRefId) : this(aMemberRefId) { mQueueRefId = aQueueRefId; }

        /// <summary>
        /// Builds the member from a query row; aIsChild is passed unchanged to the base.
        /// </summary>
        public QueueMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #endregion

        #region Properties

        /// <summary>
        /// The value changes without dirtying a clean object: if the object was clean and this
        /// assignment alone made it dirty, MarkClean reverts that; an already dirty object stays
        /// dirty.
        /// </summary>
        public TimeSpan TimeToGroup
        {
            get
            {
                return mTimeToGroup;
            }
            set
            {
                // Skips SetPropertyValue entirely when the value is unchanged, so no notification
                // is raised.
                if (!mTimeToGroup.Equals(value))
                {
                    bool wasDirty = IsDirty;
                    SetPropertyValue(ref mTimeToGroup, value, "TimeToGroup");
                    if (!wasDirty && IsDirty)
                    {
                        base.MarkClean();
                    }
                }
            }
        }

        [PropertyMetadata("FKMember")]
        public Guid MemberRefId
        {
            get
            {
                return mMemberRefId;
            }
            set
            {
                // No equality check here, so PropertyHasChanged is raised even when the same Guid
                // is assigned again.
                mMemberRefId = value;
                PropertyHasChanged("MemberRefId");
            }
        }

        [Browsable(false)]
        [PropertyMetadata("FKQueue")]
        public Guid QueueRefId
        {
            get { return mQueueRefId; }
            set
            {
                // The lookup and notification run only on a real change, so reassigning the same
                // queue leaves QueueMediaServerRefId as it was.
                if (!mQueueRefId.Equals(value))
                {
                    mQueueRefId = value;
                    // The field is updated before the lookup so the notification below reports the
                    // new queue together with its media server.
                    QueueBase queue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(mQueueRefId);
                    // An unknown queue ID yields Guid.Empty, which IsRemote and NodeType then
                    // compare against.
                    QueueMediaServerRefId = queue == null ? Guid.Empty : queue.MediaServerRefId;
                    PropertyHasChanged("QueueRefId");
                }
            }
        }

        [Browsable(false)]
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            // Overridden only to attach the FKSite column metadata and hide the property from
            // browsing; behavior stays that of the base.
            set { base.SiteRefId = value; }
        }

        [PropertyMetadata("QueueMediaServerRefId")]
        public Guid QueueMediaServerRefId { get; set; }

        [PropertyMetadata("QueueName")]
        public string QueueName { get; set; }

        /// <summary>
        /// Held as an enum here but stored as an int column; the converter registered in the static
        /// constructor handles both directions.
        /// </summary>
        [PropertyMetadata("MemberType", DefaultValue = "jaltaRen.Lookup.DeviceTypes.AgentGroup", FieldType = typeof(int))]
        public DeviceTypes MemberType
        {
            get { return mMemberType; }
            set
            {
                mMemberType = value;
                PropertyHasChanged("MemberType");
            }
        }

        [PropertyMetadata("QueueReporting")]
        public string QueueReporting { get; set; }

        [PropertyMetadata("AnswerByPosition")]
        public int AnswerByPosition
        {
            // Values below 1 read as int.MaxValue; for example a stored 0 or -3 reads as
            // int.MaxValue, so such members tie and sort last. The setter stores the raw value.
            get { return mAnswerByPosition < 1 ? int.MaxValue : mAnswerByPosition; }
            set
            {
                SetPropertyValue(ref mAnswerByPosition, value, Properties.AnswerByPosition);
            }
        }

        [PropertyMetadata("OverflowTimeSeconds")]
        public int OverflowTimerSeconds
        {
            // Negative stored seconds read as 0, e.g. -5 gives 0 and OverflowTime gives
            // TimeSpan.Zero; the setter keeps the raw value.
            get { return mOverflowTimerSeconds < 0 ? 0 : mOverflowTimerSeconds; }
            set
            {
                if (!mOverflowTimerSeconds.Equals(value))
                {
                    mOverflowTimerSeconds = value;
                    // Notifies with the registered property name "OverflowTimerSeconds", which
                    // differs from the column name "OverflowTimeSeconds".
                    PropertyHasChanged(Properties.OverflowTimerSeconds.Name);
                }
            }
        }

        public TimeSpan OverflowTime
        {
            get { return TimeSpan.FromSeconds(OverflowTimerSeconds); }
            // The cast drops fractional seconds: a TimeSpan of 90.7 seconds is stored as 90.
            set { OverflowTimerSeconds = ((int)value.TotalSeconds); }
        }

        [PropertyMetadata("PredictiveOverflowAverageCallSeconds")]
        public int PredictiveOverflowAverageCallSeconds
        {
            // Same clamping as OverflowTimerSeconds: a negative stored value reads as 0.
            get { return mPredictiveOverflowAverageCallSeconds < 0 ? 0 : mPredictiveOverflowAverageCallSeconds; }
            set
            {
                if (!mPredictiveOverflowAverageCallSeconds.Equals(value))
                {
                    mPredictiveOverflowAverageCallSeconds = value;
                    PropertyHasChanged("PredictiveOverflowAverageCallSeconds");
                }
            }
        }

        public TimeSpan PredictiveOverflowAverageCallTime
        {
            get { return TimeSpan.FromSeconds(PredictiveOverflowAverageCallSeconds); }
            // Fractional seconds are truncated by the cast, as with OverflowTime.
            set { PredictiveOverflowAverageCallSeconds = ((int)value.TotalSeconds); }
        }

        [PropertyMetadata("SkillPriority")]
        public int SkillPriority
        {
            get
            {
                return mSkillPriority;
            }
            set
            {
                if (!mSkillPriority.Equals(value))
                {
                    mSkillPriority = value;
                    PropertyHasChanged("SkillPriority");
                }
            }
        }

        [PropertyMetadata("ExistsOnMediaServer")]
        public bool ExistsOnMediaServer
        {
            get
            {
                return mExistsOnMediaServer;
            }
            set
            {
                if (!mExistsOnMediaServer.Equals(value))
                {
                    mExistsOnMediaServer = value;
                    PropertyHasChanged("ExistsOnMediaServer");
                }
            }
        }

        [PropertyMetadata("ExistsOnPBX")]
        public bool ExistsOnPBX
        {
            get
            {
                return mExistsOnPBX;
            }
            set
            {
                // ExistsOnPBX is read in LoadFields but is not among the parameters
                // AdditionalParams sends.
                if (!mExistsOnPBX.Equals(value))
                {
                    mExistsOnPBX = value;
                    PropertyHasChanged("ExistsOnPBX");
                }
            }
        }

        public bool IsRemote
        {
            // True whenever the two server IDs differ, including when only one is Guid.Empty; a
            // queue missing from the lookup therefore makes any member that has a server read as
            // remote.
            get { return QueueMediaServerRefId != mMemberMediaServerRefId; }
        }

        [PropertyMetadata("FKNode")]
        public Guid MemberMediaServerRefId
        {
            get { return mMemberMediaServerRefId; }
            set
            {
                // Goes through SetPropertyValue with the registered metadata rather than a name
                // string, unlike most setters here.
                SetPropertyValue(ref mMemberMediaServerRefId, value, Properties.MemberMediaServerRefId);
            }
        }

        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return mReporting; }
            set { SetPropertyValue(ref mReporting, value, Properties.Reporting); }
        }

        [PropertyMetadata("FKNodeType", FieldType = typeof(int))]
        public NodeTypes NodeType
        {
            get
            {
                // Recomputed on every read by scanning the media server lookup list for the
                // queue's server, not the member's; there is no setter.
                MediaServerBaseLookupValue mediaServer = LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(media => Equals(media.ID, QueueMediaServerRefId));

                // Returns NodeTypes.None when no server matches, including when
                // QueueMediaServerRefId is Guid.Empty and no entry has that ID.
                return mediaServer == null ? NodeTypes.None : mediaServer.MediaServerType;
            }
        }

        #endregion

        #region IComparable<QueueMember> Members

        /// <summary>
        /// Compares media entries using <see cref="Properties.AnswerByPosition"/>. 
        /// </summary>
        /// <param name="aMember"></param>
        public int CompareTo(QueueMember aMember)
        {
            // Uses the normalized getter, so unset and non-positive positions compare equal at
            // int.MaxValue; aMember is dereferenced, so it must not be null.
            return this.AnswerByPosition.CompareTo(aMember.AnswerByPosition);
        }

        #endregion IComparable<QueueMember> Members

        #region Member Methods

        public override bool Equals(object @object)
        {
            QueueMember aMember = @object as QueueMember;

            // The same member in two different queues compares unequal, because QueueRefId must
            // also match.
            return aMember != null && base.Equals(aMember) && QueueRefId == aMember.QueueRefId;
        }

        public override int GetHashCode()
        {
            // Combines the same two parts Equals checks, keeping equal objects' hash codes equal.
            return base.GetHashCode() ^ QueueRefId.GetHashCode();
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// Order matters: Initialize reads fields of the nested Properties class, which forces its
        /// RegisterProperty initializers to run before the converter below uses
        /// Properties.MemberType.
        /// </summary>
        static QueueMember()
        {
            SetTableName("vw_QueueMembers");

            // Register all properties
            Properties.Initialize();

            //============================== register transformations to handle database/app boundaries =============================// 
            PropertyConverter.GetInstance().Register<DeviceTypes, int>(Properties.MemberType, memberType => (int)memberType, memberType => (DeviceTypes)memberType);
        }

        /// <summary>
        /// Sends the getter values, so the normalized forms are what get stored; for example an
        /// AnswerByPosition held as 0 is written as int.MaxValue and negative seconds are written
        /// as 0. AddRedundantParams then receives the same dictionary.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, Object> aParams)
        {
            AddParamTo(aParams, Properties.QueueRefId, QueueRefId);
            AddParamTo(aParams, Properties.AnswerByPosition, AnswerByPosition);
            AddParamTo(aParams, Properties.OverflowTimerSeconds, OverflowTimerSeconds);
            AddParamTo(aParams, Properties.PredictiveOverflowAverageCallSeconds, PredictiveOverflowAverageCallSeconds);
            AddParamTo(aParams, Properties.SkillPriority, SkillPriority);
            AddParamTo(aParams, Properties.ExistsOnMediaServer, ExistsOnMediaServer);
            AddParamTo(aParams, Properties.QueueMediaServerRefId, QueueMediaServerRefId);
            AddParamTo(aParams, Properties.MemberMediaServerRefId, mMemberMediaServerRefId);

            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Assigns the backing fields directly, so no setter logic runs: no notifications, no queue
        /// lookup, and QueueMediaServerRefId comes from the row instead of being derived. Raw
        /// values are kept and are clamped only when read.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mReporting = aQueryResult.GetField<string>(Properties.Reporting);
            mQueueRefId = aQueryResult.GetField<Guid>(Properties.QueueRefId);
            mAnswerByPosition = aQueryResult.GetField<int>(Properties.AnswerByPosition);
            mOverflowTimerSeconds = aQueryResult.GetField<int>(Properties.OverflowTimerSeconds);
            mPredictiveOverflowAverageCallSeconds = aQueryResult.GetField<int>(Properties.PredictiveOverflowAverageCallSeconds);
            mSkillPriority = aQueryResult.GetField<int>(Properties.SkillPriority);
            mExistsOnMediaServer = aQueryResult.GetField<bool>(Properties.ExistsOnMediaServer);
            QueueMediaServerRefId = aQueryResult.GetField<Guid>(Properties.QueueMediaServerRefId);
            mMemberMediaServerRefId = aQueryResult.GetField<Guid>(Properties.MemberMediaServerRefId);
            QueueName = aQueryResult.GetField<string>(Properties.QueueName);
            QueueReporting = aQueryResult.GetField<string>(Properties.QueueReporting);
            mExistsOnPBX = aQueryResult.GetField<bool>(Properties.ExistsOnPBX);
            mMemberRefId = aQueryResult.GetField<Guid>(Properties.MemberRefId);
            mMemberType = aQueryResult.GetField<DeviceTypes>(Properties.MemberType);
            // SiteRefId is set through the property, which passes the value to the base
            // implementation.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
        }

        protected override string[] ConstraintValues()
        {
            // Supplies no constraint values for this entity.
            return new string[0];
        }

        /// <summary>
        /// No extra command setup is done before insert or update.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
        }

        #endregion

        #region Properties Class

        /// <summary>
        /// Holds one PropertyInfo registration per property, each naming its column (FieldName) and
        /// column type, plus a name lookup built on first use.
        /// </summary>
        public static class Properties
        {
            #region Local Class Members

            /// <summary>
            /// Instance created only so its FieldManager can list the registered properties.
            /// </summary>
            private static QueueMember local;
            /// <summary>
            /// Name-to-metadata cache filled once by GetAll and shared by every caller.
            /// </summary>
            private static IDictionary<String, IPropertyInfo> mPropInfoLookup;
            private static Object sync = new Object();
            private static Object lLookupSync = new Object();

            #endregion Local Class Members

            #region Primary Properties: Local Members

            /// <summary>
            /// Each registration gives property name, display name, default value and relationship
            /// type, and the initializer sets the column name and type; here the column is
            /// FKMember.
            /// </summary>
            public static PropertyInfo<Guid> MemberRefId = RegisterProperty<Guid>(typeof(QueueMember), new PropertyInfo<Guid>("MemberRefId", "MemberRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKMember", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> QueueRefId = RegisterProperty<Guid>(typeof(QueueMember), new PropertyInfo<Guid>("QueueRefId", "QueueRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKQueue", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(QueueMember), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKSite", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> QueueMediaServerRefId = RegisterProperty<Guid>(typeof(QueueMember), new PropertyInfo<Guid>("QueueMediaServerRefId", "QueueMediaServerRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "QueueMediaServerRefId", FieldType = typeof(Guid) });

            public static PropertyInfo<String> QueueName = RegisterProperty<String>(typeof(QueueMember), new PropertyInfo<String>("QueueName", "QueueName", String.Empty, RelationshipTypes.PrivateField) { FieldName = "QueueName", FieldType = typeof(String) });

            /// <summary>
            /// Registered with the enum type but an Int32 column type, which is why the static
            /// constructor adds a converter for this property.
            /// </summary>
            public static PropertyInfo<DeviceTypes> MemberType = RegisterProperty<DeviceTypes>(typeof(QueueMember), new PropertyInfo<DeviceTypes>("MemberType", "MemberType", DeviceTypes.VoiceExtension, RelationshipTypes.PrivateField) { FieldName = "MemberType", FieldType = typeof(Int32) });

            public static PropertyInfo<String> QueueReporting = RegisterProperty<String>(typeof(QueueMember), new PropertyInfo<String>("QueueReporting", "QueueReporting", String.Empty, RelationshipTypes.PrivateField) { FieldName = "QueueReporting", FieldType = typeof(String) });

            /// <summary>
            /// Registered default is 0, which the AnswerByPosition getter reports as int.MaxValue.
            /// </summary>
            public static PropertyInfo<Int32> AnswerByPosition = RegisterProperty<Int32>(typeof(QueueMember), new PropertyInfo<Int32>("AnswerByPosition", "AnswerByPosition", 0, RelationshipTypes.PrivateField) { FieldName = "AnswerByPosition", FieldType = typeof(int) });

            /// <summary>
            /// Column name is "OverflowTimeSeconds", unlike the property name.
            /// </summary>
            public static PropertyInfo<Int32> OverflowTimerSeconds = RegisterProperty<Int32>(typeof(QueueMember), new PropertyInfo<Int32>("OverflowTimerSeconds", "OverflowTimerSeconds", 0, RelationshipTypes.PrivateField) { FieldName = "OverflowTimeSeconds", FieldType = typeof(int) });

            public static PropertyInfo<Int32> PredictiveOverflowAverageCallSeconds = RegisterProperty<Int32>(typeof(QueueMember), new PropertyInfo<Int32>("PredictiveOverflowAverageCallSeconds", "PredictiveOverflowAverageCallSeconds", 0, RelationshipTypes.PrivateField) { FieldName = "PredictiveOverflowAverageCallSeconds", FieldType = typeof(int) });

            public static PropertyInfo<Int32> SkillPriority = RegisterProperty<Int32>(typeof(QueueMember), new PropertyInfo<Int32>("SkillPriority", "SkillPriority", 0, RelationshipTypes.PrivateField) { FieldName = "SkillPriority", FieldType = typeof(int) });

            public static PropertyInfo<Boolean> ExistsOnMediaServer = RegisterProperty<Boolean>(typeof(QueueMember), new PropertyInfo<Boolean>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.PrivateField) { FieldName = "ExistsOnMediaServer", FieldType = typeof(bool) });

            public static PropertyInfo<Boolean> ExistsOnPBX = RegisterProperty<Boolean>(typeof(QueueMember), new PropertyInfo<Boolean>("ExistsOnPBX", "ExistsOnPBX", false, RelationshipTypes.PrivateField) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });

            public static PropertyInfo<Guid> MemberMediaServerRefId = RegisterProperty<Guid>(typeof(QueueMember), new PropertyInfo<Guid>("MemberMediaServerRefId", "MemberMediaServerRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKNode", FieldType = typeof(Guid) });

            public static PropertyInfo<String> Reporting = RegisterProperty<String>(typeof(QueueMember), new PropertyInfo<String>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, String.Empty, RelationshipTypes.PrivateField) { FieldName = "Reporting", FieldType = typeof(String) });

            public static PropertyInfo<NodeTypes> NodeType = RegisterProperty<NodeTypes>(typeof(QueueMember), new PropertyInfo<NodeTypes>("NodeType", "NodeType", NodeTypes.None, RelationshipTypes.PrivateField) { FieldName = "FKNodeType", FieldType = typeof(Int32) });

            #endregion

            #region RO Properties

            /// <summary>
            /// ID maps to the Pkey column; Initialize copies this and Name's column name onto the
            /// base entity's shared definitions.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(QueueMember), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(QueueMember), new PropertyInfo<String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, String.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(String) });

            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(QueueMember), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(QueueMember), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(QueueMember), new PropertyInfo<String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(String) });

            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(QueueMember), new PropertyInfo<String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(String) });

            #endregion RO Properties

            #region Data Operations

            private static QueueMember Local
            {
                get
                {
                    // Created on first access and then reused.
                    if (QueueMember.Properties.local == null)
                    {
                        lock (sync)
                        {
                            QueueMember.Properties.local = new QueueMember();
                        }
                    }

                    return QueueMember.Properties.local;
                }
            }

            /// <summary>
            /// Called from QueueMember's static constructor; it rewrites the column names on
            /// Entity&lt;QueueMember&gt;.Properties so the base ID and Name map to this type's Pkey
            /// and Name columns.
            /// </summary>
            internal static void Initialize()
            {
                // overrides the defaults shared by all properties
                Entity<QueueMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueMember>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion Data Operations

            #region Utility Operations

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Looks the name up in the dictionary's indexer, so names are matched exactly and
                // an unknown name throws KeyNotFoundException.
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The cache is built and checked under lLookupSync, so concurrent first calls fill
                // it only once.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Enumerates everything registered for QueueMember; a later entry with the
                        // same name overwrites an earlier one.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                // Returns the shared cache itself, so a caller that changes the dictionary changes
                // it for everyone.
                return mPropInfoLookup;
            }

            #endregion Utility Operations
        }

        #endregion
    }
}
