/*
 * Represents an extension row from tblConfig_Extension in its role as a member of a hunt group.
 * The group reference and the priority come from the join table tblConfig_HuntGroupMembers, linked
 * by FKExtension to the extension Pkey. The static constructor registers the property metadata,
 * sets the table name and adds a converter that stores ExtensionType as an int. Equality combines
 * the entity ID with HuntGroupRefID, so the same extension in two groups gives two distinct
 * members. Members sort by Priority. The nested Properties class holds the registered PropertyInfo
 * objects and lazily builds a lookup of them by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using static jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupMember.Properties;
using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class HuntGroupMember : Entity<HuntGroupMember>, IComparable<HuntGroupMember>
    {
        #region Constructors

        static HuntGroupMember()
        {
            // Touching Properties runs its static constructor first, so every property is
            // registered before Initialize copies field names onto the base Entity properties.
            Properties.Initialize();
            SetTableName("tblConfig_Extension");

            // The converter stores ExtensionType as an int and casts it back when read.
            PropertyConverter.GetInstance()
                        .Register<ExtensionType, int>(Properties.ExtType,
                                                            (ExtensionType aType) => { return (int) aType; },
                                                            (int aInt) => { return (ExtensionType) aInt; });
        }

        /// <summary>
        /// Used by Properties.Local to create an instance whose FieldManager lists the registered
        /// properties.
        /// </summary>
        private HuntGroupMember()
        {
        }

        public HuntGroupMember(Guid id) : base(id)
        {
        }

        public HuntGroupMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        #endregion

        #region Properties 

        /// <summary>
        /// LinkPropertyMetadata reads FKHuntGroup from the join table, matched FKExtension to Pkey,
        /// rather than from the extension row.
        /// </summary>
        [PropertyMetadata("FKHuntGroup")]
        [LinkPropertyMetadata("FKHuntGroup", cJoinTableName, "FKExtension", "Pkey")]
        public Guid HuntGroupRefID
        {
            get { return m_huntGroupRefID; }
            set
            {
                // Unchanged values return early, so PropertyHasChanged fires only on a real
                // change.
                if (m_huntGroupRefID.Equals(value))
                    return;
                m_huntGroupRefID = value;
                PropertyHasChanged();
            }
        }

        /// <summary>
        /// Stored as the int column FKExtensionType and converted by the converter registered in
        /// the static constructor.
        /// </summary>
        [PropertyMetadata("FKExtensionType", DefaultValue = "ExtensionType.Voice", FieldType = typeof(int))]
        public ExtensionType ExtType { get; set; }

        public Guid ExtensionRefID
        {
            // The member is the extension row itself, so its extension reference is simply the
            // entity ID.
            get { return ID; }
        }

        [PropertyMetadata("FKComputer")]
        public Guid ComputerRefID { get; set; }

        [PropertyMetadata("Reporting")]
        public string Reporting { get; set; }

        /// <summary>
        /// Like HuntGroupRefID, Priority lives in the join table, so it describes this extension's
        /// position within one group.
        /// </summary>
        [PropertyMetadata("Priority")]
        [LinkPropertyMetadata("Priority", cJoinTableName, "FKExtension", "Pkey")]
        public int Priority
        {
            get { return m_priority; }
            set
            {
                if (m_priority.Equals(value))
                    return;
                m_priority = value;

                PropertyHasChanged();
            }
        }

        [PropertyMetadata("FKNode")]
        public Guid MediaServerRefId
        {
            get { return m_mediaServerRefId; }
            set
            {
                if (m_mediaServerRefId != value)
                {
                    m_mediaServerRefId = value;
                    // After marking the change, the setter also runs validation.
                    PropertyHasChanged();
                    Validate();
                }
            }
        }

        [PropertyMetadata("FKNodeType", FieldType = typeof(int))]
        [LinkPropertyMetadata("FKNodeType", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
        public NodeTypes NodeType => LookupManagerEx.GetMediaServerBaseLookupList()
            .Where(m => m.ID.Equals(MediaServerRefId)).Select(m => m.MediaServerType).FirstOrDefault();

        [PropertyMetadata("IsRealTime")]
        public bool IsRealTime { get; private set; }

        #endregion

        #region Method Overrides
        public void SetPriority(int i)
        {
            // Unlike the Priority setter, this writes the backing field directly, without the
            // equality check or PropertyHasChanged.
            m_priority = i;
        }

        public int CompareTo(HuntGroupMember aMember)
        {
            // Ascending by priority. For example, a member with priority 1 sorts before one with
            // priority 3.
            return this.Priority.CompareTo(aMember.Priority);
        }

        public override bool Equals(object other)
        {
            var otherMember = other as HuntGroupMember;
            // Two objects are equal only if base equality holds and both belong to the same hunt
            // group.
            return base.Equals(otherMember) && this.HuntGroupRefID == otherMember.HuntGroupRefID;
        }

        public override int GetHashCode()
        {
            // XORs the base hash with the group ID hash, so objects that are equal under Equals
            // get the same hash.
            return base.GetHashCode() ^ this.HuntGroupRefID.GetHashCode();
        }

        protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
        {
            // Sends the group reference, the extension ID under "FKExtension", the priority and
            // the media server to insert and update, then adds the base redundant parameters.
            AddParamTo(aParams, Properties.HuntGroupRefID, this.HuntGroupRefID);
            AddParamTo(aParams, "FKExtension", this.ID);
            AddParamTo(aParams, Properties.Priority, Priority);
            AddParamTo(aParams, Properties.MediaServerRefId, MediaServerRefId);
            AddRedundantParams(aParams);
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
	        // Loading writes the backing fields directly, so the setters' change tracking and
	        // Validate do not run while data is read.
	        m_huntGroupRefID = aQueryResult.GetField<System.Guid>(Properties.HuntGroupRefID);
            m_priority = aQueryResult.GetField<System.Int32>(Properties.Priority);
			this.m_mediaServerRefId = aQueryResult.GetField<System.Guid>(Properties.MediaServerRefId);
            ComputerRefID = aQueryResult.GetField<Guid>(Properties.ComputerRefID);
            Reporting = aQueryResult.GetField<string>(Properties.Reporting);
            // GetField reads ExtType as ExtensionType, presumably through the registered int
            // converter.
            ExtType = aQueryResult.GetField<ExtensionType>(Properties.ExtType);
            IsRealTime = aQueryResult.GetField<bool>(Properties.IsRealTime);
        }

        protected override string[] ConstraintValues()
        {
            // This entity supplies no constraint values.
            return new string[] 
            {
            };
        }

        protected override void InsertUpdateQueryPreOp(System.Data.IDbCommand aCommand, System.Data.IDbConnection aConnection)
        {
        }

        /// <summary>
        /// Specify additional validation rules that this object supports.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Both rules use EmptyGuidValdation with priority 2. A member needs a non-empty group
            // reference and a non-empty extension ID, each reported with its own resource message.
            ValidationRules.AddRule<HuntGroupMember, RuleArgs>(EmptyGuidValdation, new RuleArgs(Properties.HuntGroupRefID){Description = Resources.ErrorHuntGroupRefId}, 2);
            ValidationRules.AddRule<HuntGroupMember, RuleArgs>(EmptyGuidValdation, new RuleArgs(Properties.ID){Description = Resources.ErrorExtensionRefId}, 2);
        }

        #endregion

        /// <summary>
        /// Holds the registered PropertyInfo for each member property, including the join-table
        /// links used in queries.
        /// </summary>
        public static class Properties
        {
            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// A lazily created instance, used only to read the registered property list.
            /// </summary>
            private static HuntGroupMember local;
            private static HuntGroupMember Local{
                get
                    {
                        if (null == local)
                            lock (sync)
                            {
                                local=new HuntGroupMember();
                            }
                        return local;

                }
            }
            static Properties()
            {
                // Properties with a LinkedProperty name a SecondaryTableName and join fields, so
                // queries can read their columns from the join table or the node table. SiteRefId
                // is registered with an empty FieldName.
                HuntGroupRefID = RegisterProperty<System.Guid>(typeof(HuntGroupMember), new PropertyInfo<System.Guid>("HuntGroupRefID", "HuntGroupRefID", default(System.Guid), RelationshipTypes.Child) { FieldName = "FKHuntGroup" , FieldType = typeof(System.Guid), LinkedProperty = new PropertyInfo<System.Guid>("FKHuntGroup", "HuntGroupRefID", RelationshipTypes.Child) { FieldName = "FKHuntGroup" , FieldType = typeof(System.Guid), SecondaryTableName =  cJoinTableName , PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKExtension" } });
                ExtType = RegisterProperty<ExtensionType>(typeof(HuntGroupMember), new PropertyInfo<ExtensionType>("ExtType", "ExtType", ExtensionType.Voice, RelationshipTypes.Child) { FieldName = "FKExtensionType" , FieldType = typeof(int) });
                ComputerRefID = RegisterProperty<System.Guid>(typeof(HuntGroupMember), new PropertyInfo<System.Guid>("ComputerRefID", "ComputerRefID", default(System.Guid), RelationshipTypes.Child) { FieldName = "FKComputer" , FieldType = typeof(System.Guid) });
                Reporting = RegisterProperty<string>(typeof(HuntGroupMember), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.Child) { FieldName = "Reporting" , FieldType = typeof(System.String) });
                Priority = RegisterProperty<int>(typeof(HuntGroupMember), new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.Child) { FieldName = "Priority" , FieldType = typeof(int), LinkedProperty = new PropertyInfo<int>("Priority", "Priority", RelationshipTypes.Child) { FieldName = "Priority" , FieldType = typeof(int), SecondaryTableName =  cJoinTableName , PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKExtension" } });
                MediaServerRefId = RegisterProperty<System.Guid>(typeof(HuntGroupMember), new PropertyInfo<System.Guid>("MediaServerRefId", "MediaServerRefId", default(System.Guid), RelationshipTypes.Child) { FieldName = "FKNode" , FieldType = typeof(System.Guid) });
                NodeType = RegisterProperty<NodeTypes>(typeof(HuntGroupMember), new PropertyInfo<NodeTypes>("NodeType", "NodeType", default(NodeTypes), RelationshipTypes.Child) { FieldName = "FKNodeType" , FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "NodeType", RelationshipTypes.Child) { FieldName = "FKNodeType" , FieldType = typeof(jaltaRen.Lookup.NodeTypes), SecondaryTableName =  "tblEnterpriseConfig_Node" , PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
                IsRealTime = RegisterProperty<bool>(typeof(HuntGroupMember), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.Child) { FieldName = "IsRealTime" , FieldType = typeof(System.Boolean) });
                ID = RegisterProperty<System.Guid>(typeof(HuntGroupMember), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid), RelationshipTypes.Child) { FieldName = "Pkey" , FieldType = typeof(System.Guid) });
                Name = RegisterProperty<System.String>(typeof(HuntGroupMember), new PropertyInfo<System.String>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name" , FieldType = typeof(System.String) });
                Created = RegisterProperty<System.DateTime>(typeof(HuntGroupMember), new PropertyInfo<System.DateTime>("Created", Resources.Created, default(System.DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn" , FieldType = typeof(System.DateTime) });
                LastModified = RegisterProperty<System.DateTime>(typeof(HuntGroupMember), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, default(System.DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn" , FieldType = typeof(System.DateTime) });
                CreatedBy = RegisterProperty<System.String>(typeof(HuntGroupMember), new PropertyInfo<System.String>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy" , FieldType = typeof(System.String) });
                LastModifiedBy = RegisterProperty<System.String>(typeof(HuntGroupMember), new PropertyInfo<System.String>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy" , FieldType = typeof(System.String) });
                SiteRefId = RegisterProperty<System.Guid>(typeof(HuntGroupMember), new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, default(System.Guid), RelationshipTypes.Child) { FieldName = "" , FieldType = typeof(System.Guid) });
            }

	        /// <summary>
	        /// Points the base Entity Name and ID properties at this type's columns, Name and Pkey.
	        /// </summary>
	        internal static void Initialize()
	        {
		        Entity<HuntGroupMember>.Properties.Name.FieldName = Name.FieldName;
		        Entity<HuntGroupMember>.Properties.ID.FieldName = ID.FieldName;
            }

            public static Csla.Core.IPropertyInfo GetBy(String propertyName)
            {
                // The Dictionary indexer throws KeyNotFoundException for an unregistered name.
                return GetAll()[propertyName];
            }

            public static System.Collections.Generic.IDictionary<String, Csla.Core.IPropertyInfo> GetAll()
            {
                // The lookup is built once under lLookupSync and keyed by property Name. A later
                // property with the same name overwrites an earlier one.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
                                                                                 {
                                                                                     mPropInfoLookup[aInfo.Name] =
                                                                                         aInfo;
                                                                                 });
                    }
                }
                return mPropInfoLookup;
            }

            private static IDictionary<String, IPropertyInfo> mPropInfoLookup;
            public static PropertyInfo<System.Guid> HuntGroupRefID;
            public static PropertyInfo<ExtensionType> ExtType;
            public static PropertyInfo<System.Guid> ComputerRefID;
            public static PropertyInfo<System.String> Reporting;
            public static PropertyInfo<System.Int32> Priority;
            public static PropertyInfo<System.Guid> MediaServerRefId;
            public static PropertyInfo<NodeTypes> NodeType;
            public static PropertyInfo<System.Boolean> IsRealTime;
            public static PropertyInfo<System.Guid> ID;
            public static PropertyInfo<System.String> Name;
            public static PropertyInfo<System.DateTime> Created;
            public static PropertyInfo<System.DateTime> LastModified;
            public static PropertyInfo<System.String> CreatedBy;
            public static PropertyInfo<System.String> LastModifiedBy;
            public static PropertyInfo<System.Guid> SiteRefId;
        }

        /// <summary>
        /// The join table that holds group membership and priority for each extension.
        /// </summary>
        private const string cJoinTableName = "tblConfig_HuntGroupMembers";

        
        private System.Guid m_huntGroupRefID;
        private int m_priority;
        private System.Guid m_mediaServerRefId;
    }
}
