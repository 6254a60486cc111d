/*
 * Represents one agent's membership in an agent group. The primary row comes from tblConfig_Agent,
 * while the group, skill level, presence and audit columns come from tblConfig_AgentGroupMembers,
 * joined where its FKAgent equals the agent Pkey. Gateway, IP address and node type come from
 * media-server lookup lists at read time, or from node tables joined through FKNode when queries
 * are built. The nested Properties class registers the column and join description for each
 * property. LoadFields fills the fields from a query row, and AdditionalParams turns them back
 * into command parameters. Validation fails while either the group or the agent reference is
 * Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Serializable so instances can be copied or sent across boundaries as whole objects, as
    /// CSLA-style business objects usually are.
    /// </summary>
    [Serializable()]
    public class AgentGroupMember : Entity<AgentGroupMember>
    {
        /// <summary>
        /// Secondary table that holds the per-membership columns; the Properties metadata uses it
        /// as the SecondaryTableName for each of those columns.
        /// </summary>
        private const String cJoinTableName = "tblConfig_AgentGroupMembers";

        /// <summary>
        /// Starts empty, and the Reporting setter turns null into empty before storing it.
        /// </summary>
        private String m_reporting = String.Empty;
        private Guid m_AgentGroupRefID;
        /// <summary>
        /// May hold a negative value when loaded straight from a row; the SkillLevel getter reads
        /// such a value as 0.
        /// </summary>
        private Int32 m_skillLevel;
        /// <summary>
        /// Defaults to Present, the same default the Presence metadata declares and the value
        /// passed to the converter in the static constructor.
        /// </summary>
        private EnumAgentPresence mPresence = EnumAgentPresence.Present;
        /// <summary>
        /// Read from FKNode on the primary table itself, not through the join table; see
        /// Properties.MediaServerRefId, which has no LinkedProperty.
        /// </summary>
        private Guid m_mediaServerRefId;
        private Guid mAgentRefID;
        private Guid mEmployeeRefID;

        #region Constructors

        /// <summary>
        /// Runs once per type, before the first instance or static member is used, so the metadata,
        /// table name and converter are in place before any query or load.
        /// </summary>
        static AgentGroupMember()
        {
            // Touching Properties forces its static PropertyInfo fields to register. It also
            // copies this class's Name and ID column names into the base Entity metadata.
            Properties.Initialize();
            PropertyConverter lPropertyConverter=PropertyConverter.GetInstance();

            // Makes tblConfig_Agent the primary table; every LinkPropertyMetadata joins other
            // tables against its Pkey or FKNode.
            SetTableName("tblConfig_Agent");

            // Presence is stored as an int. Writing casts the enum; reading goes through
            // EnumUtil.EnumFrom with the integer of Present passed as the second argument.
            lPropertyConverter.Register<EnumAgentPresence, int>(Properties.Presence,
                aType => (int)aType,
                aInt => EnumUtil.EnumFrom<EnumAgentPresence>(aInt, (int)EnumAgentPresence.Present));
        }

        /// <summary>
        /// Private and parameterless; Properties.Local uses it to get an instance whose
        /// FieldManager lists the registered properties.
        /// </summary>
        private AgentGroupMember() : base()
        {
        }

        public AgentGroupMember(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds a member from a query result row; the row's values arrive through the LoadFields
        /// override below.
        /// </summary>
        public AgentGroupMember(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Extension object that is not stored in the Entity table.
        /// </summary>
        [PropertyMetadata("Name")]
        [LinkPropertyMetadata("FirstName,LastName", "tblConfig_Agent", "Pkey", "Pkey")]
        public override String Name                // Can only override properties that are defined with override virtual!
        {
            get { return base.Name; }               // Can just defer back to parent.
            set { base.Name = value; }              // In most cases this will be the correct implementation.
        }

        /// <summary>
        /// Extension object that is not stored in the Entity table.
        /// </summary>
        [PropertyMetadata("Reporting")]
        public String Reporting
        {
            get { return m_reporting; }
            set
            {
                // Normalising null to empty keeps the field non-null for the Equals call below. It
                // also means assigning null to an empty value raises no change.
                if (value == null)
                {
                    value = String.Empty;
                }

                // Change notification fires only on a real change, so assigning the current value
                // leaves the object unmarked.
                if (!m_reporting.Equals(value))
                {
                    m_reporting = value;
                    PropertyHasChanged("Reporting");
                }
            }
        }

        /// <summary>
        /// Foreign Key in Database 
        /// </summary>
        [PropertyMetadata("FKAgentGroup")]
        [LinkPropertyMetadata("FKAgentGroup", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public Guid AgentGroupRefID
        {
            get { return m_AgentGroupRefID; }
            set
            {
                // Same guard as Reporting: assigning an equal Guid raises no PropertyHasChanged
                // and does not dirty the object.
                if (!m_AgentGroupRefID.Equals(value))
                {
                    m_AgentGroupRefID = value;
                    PropertyHasChanged("AgentGroupRefID");
                }
            }
        }

        /// <summary>
        /// Foreign Key in Database 
        /// </summary>
        [PropertyMetadata("FKAgent")]
        [LinkPropertyMetadata("FKAgent", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public Guid AgentRefID
        {
            get { return mAgentRefID; }
            // Uses the base SetPropertyValue helper, passing the property name to notify, rather
            // than the hand-written compare-and-notify used by AgentGroupRefID.
            set { SetPropertyValue(ref mAgentRefID, value, new String[] { "AgentRefID" }); }
        }

        /// <summary>
        /// Foreign Key in Database
        /// Employee reference taken from employee group setup screen
        /// </summary>
        [PropertyMetadata("FKEmployee")]
        [LinkPropertyMetadata("FKEmployee", "tblConfig_Agent", "Pkey", "Pkey")]
        public Guid EmployeeRefID
        {
            get { return mEmployeeRefID; }
            set { SetPropertyValue(ref mEmployeeRefID, value, new String[] { "EmployeeRefID" }); }
        }
        
        [PropertyMetadata("SkillLevel")]
        [LinkPropertyMetadata("SkillLevel", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public Int32 SkillLevel
        {
            // A negative stored value, which can only come from LoadFields, reads as 0. For
            // example, a loaded -2 is reported, and later saved through AdditionalParams, as 0.
            get { return m_skillLevel < 0 ? 0 : m_skillLevel; }
            set
            {
                // Negative values are dropped silently, with no error or notification. Setting -3
                // leaves the old level; setting 5 over 3 stores 5 and notifies.
                if (!m_skillLevel.Equals(value) && value >= 0)
                {
                    m_skillLevel = value;
                    PropertyHasChanged("SkillLevel");
                }
            }
        }

        [PropertyMetadata("Presence", FieldType = typeof(int), DefaultValue = "jaltaRen.Common.EnumAgentPresence.Present")]
        [LinkPropertyMetadata("Presence", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public EnumAgentPresence Presence
        {
            get { return mPresence; }
            // Passes the registered PropertyInfo rather than a name array, so the change is
            // reported through Properties.Presence.
            set { SetPropertyValue(ref mPresence, value, Properties.Presence); }
        }

        [PropertyMetadata("FKNode")]
        public Guid MediaServerRefId
        {
            get { return m_mediaServerRefId; }
            set
            {
                // Validate runs only when the value actually changes, so the group and agent rules
                // are re-checked after each new server assignment.
                if (m_mediaServerRefId != value)
                {
                    m_mediaServerRefId = value;
                    PropertyHasChanged("MediaServerRefId");
                    Validate();
                }
            }
        }

        [PropertyMetadata("GateWayID")]
        [LinkPropertyMetadata("Pkey", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
        [LinkPropertyMetadata("GateWayID", "tblEnterpriseConfig_Node_Attributes_Callator5000", "FKNode", "Pkey")]
        public String MediaServerGateWayId
        {
            get
            {
                // Computed on every read by a linear search of the lookup list; nothing is cached
                // in the object.
                Callator5000MediaServerLookupValue lMediaServer =
                    LookupManagerEx.GetCallator5000MediaServerLookupList().FirstOrDefault(ms => ms.ID.Equals(MediaServerRefId));

                // Returns null when no server in the list has MediaServerRefId, including when the
                // reference is still Guid.Empty. The metadata default is String.Empty, so this
                // null differs from it.
                return lMediaServer == null ? null : lMediaServer.GatewayID;
            }
        }

        [PropertyMetadata("IPAddress")]
        [LinkPropertyMetadata("IPAddress", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
        public String MediaServerIpAddress
        {
            get
            {
                // Searches the base media-server lookup list rather than the Callator5000-specific
                // one, so any server type listed there can supply an IP address.
                MediaServerBaseLookupValue lMediaServer =
                    LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(m => m.ID.Equals(MediaServerRefId));

                return lMediaServer == null ? null : lMediaServer.IPAddress;
            }
        }

        [PropertyMetadata("FKNodeType", FieldType = typeof(Int32))]
        [LinkPropertyMetadata("FKNodeType", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
        public NodeTypes NodeType
        {
            get
            {
                // Reads LookUpManager.MediaServersAll rather than the lookup-value lists used by
                // the two properties above.
                MediaServerBase lMediaServer = LookUpManager.MediaServersAll.FirstOrDefault(m => m.ID.Equals(MediaServerRefId));

                // Falls back to NodeTypes.None when the server is unknown, matching the metadata
                // default.
                return lMediaServer == null ? NodeTypes.None : lMediaServer.MediaServerType;
            }
        }

        [PropertyMetadata("CreatedOn")]
        [LinkPropertyMetadata("CreatedOn", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public override DateTime Created
        {
            // The audit overrides add no behaviour. They exist only to attach metadata that maps
            // the audit columns to tblConfig_AgentGroupMembers rather than the agent table.
            get { return base.Created; }
            set { base.Created = value; }
        }

        [PropertyMetadata("ModifiedOn")]
        [LinkPropertyMetadata("ModifiedOn", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public override DateTime LastModified
        {
            get { return base.LastModified; }
            set { base.LastModified = value; }
        }

        [PropertyMetadata("CreatedBy")]
        [LinkPropertyMetadata("CreatedBy", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]

        public override String CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }

        [PropertyMetadata("ModifiedBy")]
        [LinkPropertyMetadata("ModifiedBy", "tblConfig_AgentGroupMembers", "FKAgent", "Pkey")]
        public override String LastModifiedBy
        {
            get { return base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
        }

        #endregion // Properties

        #region Methods

        public override Boolean Equals(Object @object)
        {
            // A non-AgentGroupMember argument, or null, yields false through the as-cast.
            AgentGroupMember lMemberObject = @object as AgentGroupMember;

            // Because the primary key is the agent's Pkey, two members that are equal for the base
            // class are distinct when they belong to different groups.
            return lMemberObject != null && base.Equals(lMemberObject)
                && AgentGroupRefID == lMemberObject.AgentGroupRefID;
        }

        public override Int32 GetHashCode()
        {
            // XORs in the group id so that objects equal under Equals, which requires the same
            // group, also hash alike.
            return base.GetHashCode() ^ AgentGroupRefID.GetHashCode();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Supplies the member-specific values as command parameters. AddRedundantParams then lets
        /// the base add its own.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, Object> aParams)
        {

            // The AgentGroupRefID, AgentRefID and MediaServerRefId entries go out as-is, including
            // Guid.Empty; the business rules are the only check against empty references.
            AddParamTo(aParams, Properties.AgentGroupRefID, this.AgentGroupRefID);
            AddParamTo(aParams, Properties.AgentRefID, AgentRefID);
            // Uses the getter, so a negative loaded skill level is written back as 0.
            AddParamTo(aParams, Properties.SkillLevel, SkillLevel);
            AddParamTo(aParams, Properties.Reporting, this.Reporting);
            AddParamTo(aParams, Properties.MediaServerRefId, MediaServerRefId);
            // Presence goes out as the enum; the converter registered in the static constructor
            // maps it to an int.
            AddParamTo(aParams, Properties.Presence, Presence);

            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Writes the backing fields directly, skipping the setters. Loading therefore raises no
        /// change notifications, does not run the negative-skill guard, and does not turn a null
        /// Reporting into empty.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_AgentGroupRefID = aQueryResult.GetField<Guid>(Properties.AgentGroupRefID);
            mAgentRefID = aQueryResult.GetField<Guid>(Properties.AgentRefID);
            m_skillLevel = aQueryResult.GetField<Int32>(Properties.SkillLevel);
            // Reporting is taken as GetField returns it, without the null-to-empty normalisation
            // the setter applies.
            m_reporting = aQueryResult.GetField<String>(Properties.Reporting);
            
            // Must be assigned before the lookup below, which reads it through the
            // MediaServerRefId property.
            m_mediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
            // The null check that follows means an id missing from MediaServersAll is handled
            // here, not treated as an error.
            MediaServerBase lMediaServer = LookUpManager.MediaServersAll[MediaServerRefId];

            // SiteRefId is taken from the media server, or DummySiteId when the server is not
            // found; no column is read for it.
            SiteRefId = lMediaServer == null ? DummySiteId : lMediaServer.SiteRefId;

            mEmployeeRefID = aQueryResult.GetField<Guid>(Properties.EmployeeRefID);
            // The stored int becomes the enum through the converter registered for Presence.
            mPresence = aQueryResult.GetField<EnumAgentPresence>(Properties.Presence);
        }

        #endregion

        #region Queries

        protected override String[] ConstraintValues()
        {
            // Returns an empty array, so this entity adds no constraint values of its own.
            return new String[] { };
        }

        /// <summary>
        /// Left empty, so nothing runs on the command or connection before an insert or update.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
        }

        protected override void AddBusinessRules()
        {
            // Both rules are errors with messages from Resources, attached to the AgentGroupRefID
            // and AgentRefID property names.
            ValidationRules.AddRule<AgentGroupMember, RuleArgs>(ValidateAgentGroupRefID,
                new RuleArgs(Properties.AgentGroupRefID.Name, RuleSeverity.Error, Resources.ErrorAgentGroupRefId), 2
                );

            ValidationRules.AddRule<AgentGroupMember, RuleArgs>(ValidateAgentRefID,
                new RuleArgs(Properties.AgentRefID.Name, RuleSeverity.Error, Resources.ErrorAgentRefId), 2
                );
        }

        private static Boolean ValidateAgentGroupRefID(AgentGroupMember aObj, RuleArgs aArgs)
        {
            // A rule passes when it returns true, so a member fails validation until it has a
            // group.
            return aObj.AgentGroupRefID != Guid.Empty;
        }

        private static Boolean ValidateAgentRefID(AgentGroupMember aObj, RuleArgs aArgs)
        {
           // Likewise, a member fails validation until it references an agent.
           return aObj.AgentRefID != Guid.Empty;
        }

        #endregion

        /// <summary>
        /// Holds the PropertyInfo registry that maps each property to its column, type, default and
        /// join chain, plus a name-keyed lookup built from it.
        /// </summary>
        public static class Properties
        {
            #region Accessor class

            /// <summary>
            /// Built once in GetAll and shared by every caller afterwards.
            /// </summary>
            private static IDictionary<String, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Returns one shared instance, created on first use through the private constructor;
            /// GetAll uses it only to reach FieldManager.
            /// </summary>
            private static AgentGroupMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new AgentGroupMember();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// &lt;b&gt;Do Not Remove Initialize method.&lt;/b&gt;&lt;p&gt;
            /// In the static constructor(s) these classes, this method is called to assure the static constructors
            /// be explicitly called, thus the fields get initialized when they are first needed.&lt;/p&gt;&lt;p&gt;
            /// Should this method remain empty, the system will likely hault due to exceptions generated
            /// during the init field events.&lt;/p&gt;
            /// </summary>
            internal static void Initialize()
            {
                // Copies the Name and Pkey column names into the base Entity metadata, so
                // base-level queries use this type's columns.
                Entity<AgentGroupMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<AgentGroupMember>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion

            #region Fields

            /// <summary>
            /// Lock taken while Local creates its instance.
            /// </summary>
            private static readonly Object sync = new Object();
            /// <summary>
            /// Separate lock guarding the first build of mPropInfoLookup.
            /// </summary>
            private static readonly Object lLookupSync = new Object();

            #region Public Fields

            /// <summary>
            /// The name is read through a linked property on tblConfig_Agent joined Pkey to Pkey,
            /// with the field given as the list "FirstName,LastName".
            /// </summary>
            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(AgentGroupMember),
            new PropertyInfo<String>("Name", Resources.Name, String.Empty, RelationshipTypes.PrivateField)
                {
                    FieldName = "Name",
                    FieldType = typeof(String),
                    LinkedProperty = new PropertyInfo<String>("FirstName,LastName", Resources.Name, RelationshipTypes.PrivateField)
                    {
                        FieldName = "FirstName,LastName",
                        FieldType = typeof(String),
                        SecondaryTableName = "tblConfig_Agent",
                        PrimaryJoinFieldName = "Pkey",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });

            public static PropertyInfo<String> Reporting = RegisterProperty<String>(typeof(AgentGroupMember),
                new PropertyInfo<String>("Reporting", Resources.Reporting, String.Empty, RelationshipTypes.PrivateField)
                {
                    FieldName = "Reporting",
                    FieldType = typeof(String),
                });

            /// <summary>
            /// Maps to FKAgentGroup in the join table. The join matches the agent table's Pkey to
            /// the join table's FKAgent.
            /// </summary>
            public static PropertyInfo<Guid> AgentGroupRefID = RegisterProperty<Guid>(typeof(AgentGroupMember),
                new PropertyInfo<Guid>("AgentGroupRefID", "AgentGroupRefID", default(Guid), RelationshipTypes.PrivateField)
                {
                    FieldName = "FKAgentGroup",
                    FieldType = typeof(Guid),
                    LinkedProperty = new PropertyInfo<Guid>("FKAgentGroup", "AgentGroupRefID", RelationshipTypes.PrivateField)
                    {
                        FieldName = "FKAgentGroup",
                        FieldType = typeof(Guid),
                        SecondaryTableName = cJoinTableName,
                        PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKAgent"
                    }
                });

            /// <summary>
            /// FKAgent is read from the join table under the same Pkey to FKAgent join, not from
            /// the agent table.
            /// </summary>
            public static PropertyInfo<Guid> AgentRefID = RegisterProperty<Guid>(typeof(AgentGroupMember),
                new PropertyInfo<Guid>("AgentRefID", "AgentRefID", default(Guid), RelationshipTypes.PrivateField)
                {
                    FieldName = "FKAgent",
                    FieldType = typeof(Guid),
                    LinkedProperty = new PropertyInfo<Guid>("FKAgent", "AgentRefID", RelationshipTypes.PrivateField)
                    {
                        FieldName = "FKAgent",
                        FieldType = typeof(Guid),
                        SecondaryTableName = cJoinTableName,
                        PrimaryJoinFieldName = "Pkey",
                        SecondaryJoinFieldName = "FKAgent"
                    }
                });

            /// <summary>
            /// Unlike the other references, FKEmployee links back to tblConfig_Agent itself, joined
            /// Pkey to Pkey.
            /// </summary>
            public static PropertyInfo<Guid> EmployeeRefID = RegisterProperty<Guid>(typeof(AgentGroupMember),
                new PropertyInfo<Guid>("EmployeeRefID", "EmployeeRefID", default(Guid), RelationshipTypes.PrivateField)
                {
                    FieldName = "FKEmployee",
                    FieldType = typeof(Guid),
                    LinkedProperty = new PropertyInfo<Guid>("FKEmployee", "EmployeeRefID", RelationshipTypes.PrivateField)
                    {
                        FieldName = "FKEmployee",
                        FieldType = typeof(Guid),
                        SecondaryTableName = "tblConfig_Agent",
                        PrimaryJoinFieldName = "Pkey",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });

            /// <summary>
            /// Defaults to 0, the value the getter also reports for a negative level.
            /// </summary>
            public static PropertyInfo<Int32> SkillLevel = RegisterProperty<Int32>(typeof(AgentGroupMember),
                new PropertyInfo<Int32>("SkillLevel", "SkillLevel", 0, RelationshipTypes.PrivateField)
                {
                    FieldName = "SkillLevel",
                    FieldType = typeof(Int32),
                    LinkedProperty = new PropertyInfo<Int32>("SkillLevel", "SkillLevel", RelationshipTypes.PrivateField)
                    {
                        FieldName = "SkillLevel",
                        FieldType = typeof(Int32),
                        SecondaryTableName = cJoinTableName,
                        PrimaryJoinFieldName = "Pkey",
                        SecondaryJoinFieldName = "FKAgent"
                    }
                });

            /// <summary>
            /// The outer FieldType is Int32 while the linked one is the enum; the registered
            /// converter bridges the two.
            /// </summary>
            public static PropertyInfo<EnumAgentPresence> Presence = RegisterProperty<EnumAgentPresence>(typeof(AgentGroupMember),
                new PropertyInfo<EnumAgentPresence>("Presence", "Presence", EnumAgentPresence.Present, RelationshipTypes.PrivateField)
                {
                    FieldName = "Presence",
                    FieldType = typeof(Int32),
                    LinkedProperty = new PropertyInfo<EnumAgentPresence>("Presence", "Presence", RelationshipTypes.PrivateField)
                    {
                        FieldName = "Presence",
                        FieldType = typeof(EnumAgentPresence),
                        SecondaryTableName = cJoinTableName,
                        PrimaryJoinFieldName = "Pkey",
                        SecondaryJoinFieldName = "FKAgent"
                    }
                });

            /// <summary>
            /// No LinkedProperty, so FKNode is read from the primary table.
            /// </summary>
            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(AgentGroupMember),
                new PropertyInfo<Guid>("MediaServerRefId", "MediaServerRefId", default(Guid), RelationshipTypes.PrivateField)
                {
                    FieldName = "FKNode",
                    FieldType = typeof(Guid)
                });

            /// <summary>
            /// Two-step join: the agent's FKNode is matched to the node table's Pkey, then that
            /// Pkey to FKNode in the Callator5000 attributes table, where GateWayID lives.
            /// </summary>
            public static PropertyInfo<String> MediaServerGateWayId = RegisterProperty<String>(typeof(AgentGroupMember),
                new PropertyInfo<String>("MediaServerGateWayId", "MediaServerGateWayId", String.Empty, RelationshipTypes.PrivateField)
                {
                    FieldName = "GateWayID",
                    FieldType = typeof(String),
                    LinkedProperty = new PropertyInfo<String>("Pkey", "MediaServerGateWayId", RelationshipTypes.PrivateField)
                    {
                        FieldName = "Pkey",
                        FieldType = typeof(String),
                        SecondaryTableName = "tblEnterpriseConfig_Node",
                        PrimaryJoinFieldName = "FKNode",
                        SecondaryJoinFieldName = "Pkey",
                        LinkedProperty = new PropertyInfo<String>("GateWayID", "MediaServerGateWayId", RelationshipTypes.PrivateField)
                        {
                            FieldName = "GateWayID",
                            FieldType = typeof(String),
                            SecondaryTableName = "tblEnterpriseConfig_Node_Attributes_Callator5000",
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode"
                        }
                    }
                });
            
            /// <summary>
            /// One join: the agent's FKNode to the node table's Pkey, reading IPAddress.
            /// AgentGroupMemberCollection.Where filters on this to restrict agents to one server
            /// address.
            /// </summary>
            public static PropertyInfo<String> MediaServerIpAddress = RegisterProperty<String>(typeof(AgentGroupMember),
                new PropertyInfo<String>("MediaServerIpAddress", "MediaServerIpAddress", String.Empty, RelationshipTypes.PrivateField)
                {
                    FieldName = "IPAddress",
                    FieldType = typeof(String),
                    LinkedProperty = new PropertyInfo<String>("IPAddress", "MediaServerIpAddress", RelationshipTypes.PrivateField)
                    {
                        FieldName = "IPAddress",
                        FieldType = typeof(String),
                        SecondaryTableName = "tblEnterpriseConfig_Node",
                        PrimaryJoinFieldName = "FKNode",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });
            
            /// <summary>
            /// Node type as an Int32 column, FKNodeType, on the node table, joined the same way as
            /// the IP address.
            /// </summary>
            public static PropertyInfo<NodeTypes> NodeType = RegisterProperty<NodeTypes>(typeof(AgentGroupMember),
                new PropertyInfo<NodeTypes>("NodeType", "NodeType", NodeTypes.None, RelationshipTypes.PrivateField)
                {
                    FieldName = "FKNodeType",
                    FieldType = typeof(Int32),
                    LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "NodeType", RelationshipTypes.PrivateField)
                    {
                        FieldName = "FKNodeType",
                        FieldType = typeof(NodeTypes),
                        SecondaryTableName = "tblEnterpriseConfig_Node",
                        PrimaryJoinFieldName = "FKNode",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });


            /// <summary>
            /// Property meta data for occurance of Created.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(AgentGroupMember),
            new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField)
            {
                FieldName = "CreatedOn",
                FieldType = typeof(DateTime),
                LinkedProperty = new PropertyInfo<DateTime>("CreatedOn", Resources.Created, RelationshipTypes.PrivateField)
                {
                    FieldName = "CreatedOn",
                    FieldType = typeof(DateTime),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKAgent"
                }

            });
            /// <summary>
            /// Property meta data for occurance of LastModified.
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(AgentGroupMember),
        new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField)
        {
            FieldName = "ModifiedOn",
            FieldType = typeof(DateTime),
            LinkedProperty = new PropertyInfo<DateTime>("ModifiedOn", Resources.LastModified, RelationshipTypes.PrivateField)
            {
                FieldName = "ModifiedOn",
                FieldType = typeof(DateTime),
                SecondaryTableName = cJoinTableName,
                PrimaryJoinFieldName = "Pkey",
                SecondaryJoinFieldName = "FKAgent"
            }
        });
            /// <summary>
            /// Property meta data for occurance of CreatedBy.
            /// </summary>
            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(AgentGroupMember),
          new PropertyInfo<String>("CreatedBy", Resources.CreatedBy, String.Empty, RelationshipTypes.PrivateField)
          {
              FieldName = "CreatedBy",
              FieldType = typeof(string),
              LinkedProperty = new PropertyInfo<String>("CreatedBy", Resources.CreatedBy, RelationshipTypes.PrivateField)
              {
                  FieldName = "CreatedBy",
                  FieldType = typeof(String),
                  SecondaryTableName = cJoinTableName,
                  PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKAgent"
              }
          });
            /// <summary>
            /// Property meta data for occurance of LastModifiedBy.
            /// </summary>
            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(AgentGroupMember),
          new PropertyInfo<String>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, RelationshipTypes.PrivateField)
          {
              FieldName = "ModifiedBy",
              FieldType = typeof(string),
              LinkedProperty = new PropertyInfo<String>("ModifiedBy", Resources.LastModifiedBy, RelationshipTypes.PrivateField)
              {
                  FieldName = "ModifiedBy",
                  FieldType = typeof(String),
                  SecondaryTableName = cJoinTableName,
                  PrimaryJoinFieldName = "Pkey",
                  SecondaryJoinFieldName = "FKAgent"
              }

          });

            /// <summary>
            /// The entity key is the agent table's Pkey; Initialize copies this column name into
            /// the base metadata.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(AgentGroupMember),
                new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.PrivateField)
                {
                    FieldName = "Pkey",
                    FieldType = typeof(Guid)
                });

            /// <summary>
            /// Not loaded from any column; LoadFields derives it from the media server.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(AgentGroupMember), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.PrivateField)
                {
                    FieldName = "",
                    FieldType = typeof(Guid)
                });
            
            #endregion

            /// <summary>
            /// Backing field for Local.
            /// </summary>
            private static AgentGroupMember local;

            /// <summary>
            /// Looks the name up with the dictionary indexer, which throws KeyNotFoundException for
            /// an unregistered name.
            /// </summary>
            public static IPropertyInfo GetBy(String propertyName)
            {
                return Properties.GetAll()[propertyName];
            }

            public static IDictionary<String, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Filled once under the lock. Later calls return the same dictionary without
                    // rebuilding it.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        // Keys the lookup by each registered PropertyInfo's Name. A later
                        // registration with the same name overwrites an earlier one.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => Properties.mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Returns the shared dictionary itself, not a copy.
                return mPropInfoLookup;
            }

            #endregion
        }
    }
}
