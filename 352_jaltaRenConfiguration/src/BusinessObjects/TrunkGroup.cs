/*
 * Models a trunk group as a membership entity whose members are Trunk objects. Each membership is
 * a row in a link table that holds a group key and a trunk key. The group itself stores reporting
 * text, two call-costing flags, and Guid references to an outbound carrier plan and a media
 * server. Getters turn those Guids into cached objects on demand, and display names are resolved
 * from lookup lists. Persistence runs through overridden base hooks: LoadFields reads columns,
 * AdditionalParams writes them, and the Setup*Command methods fill link-row parameters. The nested
 * Properties class maps property names to column names. The file also defines a collection type, a
 * unique-constraint exception and validation event arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using Csla.Validation;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    #region business object

    /// <summary>
    /// A membership entity whose members are Trunk objects. The base class is told how to reach the
    /// link table through MembersTableName, ChildIdField and ParentIdField.
    /// </summary>
    [Serializable]
    public class TrunkGroup : EntityMembership<TrunkGroup, Trunk, TrunkCollection>
    {
        #region static fields
        private const string TrunkGroupFKField = "FKTrunkGroup";
        private const string TrunkFKField = "FKTrunk";

        /// <summary>
        /// Name of the link table. It is internal so other code in the assembly can reach it, and
        /// MembersTableName returns it.
        /// </summary>
        internal const string membersTableName = "tblConfig_TrunkGroupMembers";
        #endregion

        /// <summary>
        /// Runs once, before the type is first used. It sets the table name and device type, then
        /// calls Properties.Initialize. That call copies the Name and ID column names ("Name" and
        /// "Pkey") into the generic entity metadata, so base-class queries use this table's
        /// columns.
        /// </summary>
        static TrunkGroup()
        {
            SetTableName("tblConfig_TrunkGroup");
            mDeviceType = DeviceTypes.TrunkGroup;
            Properties.Initialize();
        }

        #region business methods

        /// <summary>
        /// Starts as an empty string, and the setter maps null to empty, so this field is never
        /// null and the Equals call in the setter cannot throw.
        /// </summary>
        private string m_reporting = string.Empty;
        private bool m_doNotCostCalls;
        private bool m_isIntraSwitch;
        /// <summary>
        /// Guid.Empty means no media server is assigned. GetMediaServer checks the cached
        /// m_mediaServer against this id.
        /// </summary>
        private Guid m_mediaServerRefId;
        /// <summary>
        /// Guid.Empty means no outbound carrier plan is assigned. GetOutboundCarrierPlan checks the
        /// cached plan against this id.
        /// </summary>
        private Guid m_outBoundCarrierPlanRefId;

        /// <summary>
        /// Kept out of CSLA undo snapshots. After an undo the id may change, and the getter reloads
        /// the plan when the cached ID no longer matches.
        /// </summary>
        [NotUndoable]
        private CarrierPlan m_outboundCarrierPlan;
        [NotUndoable]
        private IMediaServer m_mediaServer;

        [PropertyMetadata("Reporting")]
        public string Reporting { 
            get { return m_reporting; } 
            // Null is treated as empty before the comparison. Setting null on an already empty
            // value therefore raises no change notification.
            set 
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                if (!m_reporting.Equals(value))
                {
                    m_reporting = value;
                    PropertyHasChanged(nameof(Reporting));
                }
            } 
        }

        [PropertyMetadata("CallCosting_DoNotCostCalls")]
        public bool DoNotCostCalls { 
                get { return m_doNotCostCalls; } 
                set { 
                        // Raises a change only when the value really differs. Reassigning the same
                        // flag leaves the object's dirty state as it was.
                        if (!m_doNotCostCalls.Equals(value))
                        {
                            m_doNotCostCalls = value;
                            PropertyHasChanged(nameof(DoNotCostCalls));
                        }
                } 
        }

        [PropertyMetadata("CallCosting_IsIntraSwitch")]
        public bool IsIntraSwitch { 
                get { return m_isIntraSwitch; } 
                set { 
                        // Same compare-then-notify pattern as DoNotCostCalls.
                        if (!m_isIntraSwitch.Equals(value)) {
                                m_isIntraSwitch = value;
                                PropertyHasChanged(nameof(IsIntraSwitch));
                        } 
                } 
        }

        [PropertyMetadata("CallCosting_OutboundCarrierPlan")]
        public Guid OutBoundCarrierPlanRefId
        {
            get { return m_outBoundCarrierPlanRefId; }
            set 
            {
                // Two notifications are raised because CarrierPlanName is computed from this id.
                // Bound grids then refresh the displayed plan name as well.
                if (!m_outBoundCarrierPlanRefId.Equals(value))
                {
                    m_outBoundCarrierPlanRefId = value;
                    PropertyHasChanged(nameof(OutBoundCarrierPlanRefId));
                    PropertyHasChanged(nameof(CarrierPlanName));
                } 
            }
        }

        /// <summary>
        /// This is a one way binded property to MediaServerName, and is reflected
        /// when MediaServerRefId changes.
        /// <para>No restrictions.</para>
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("MediaServerName")]
        [LinkPropertyMetadata("Name", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
        public string MediaServerName
        {
            // Nothing is stored here. Each read looks up MediaServerRefId in the media-server
            // lookup list, so the name follows the id right away.
            get
            {
                return 
                LookupManagerExtensions.FindNameByID(
                    LookupManagerEx.GetLookupValueList<MediaServerCollection>(), MediaServerRefId);
            }
        }

        [PropertyMetadata("FKNode")]
        public Guid MediaServerRefId
        {
            get
            {
                return m_mediaServerRefId;
            }
            set
            {
                // Also raises MediaServerName, because that name is derived from this id on every
                // read.
                if (!m_mediaServerRefId.Equals(value))
                {
                    m_mediaServerRefId = value;
                    PropertyHasChanged(nameof(MediaServerRefId));
                    PropertyHasChanged(nameof(MediaServerName));
                }
            }
        }

        /// <summary>
        /// Returns the plan for the current id and caches it. An empty id clears the cache and
        /// returns null. A missing cache, or a cached plan whose ID differs, causes a fresh load.
        /// Otherwise the cached object is returned. For example, after OutBoundCarrierPlanRefId is
        /// set to a different plan's id, the next call loads that plan.
        /// </summary>
        public CarrierPlan GetOutboundCarrierPlan()
        {
            if (m_outBoundCarrierPlanRefId == Guid.Empty)
            {
                m_outboundCarrierPlan = null;
            }
            else if(
                (m_outboundCarrierPlan == null) ||
                (m_outboundCarrierPlan.ID != m_outBoundCarrierPlanRefId )
            )
            {
                // Only reached with a non-empty id.
                m_outboundCarrierPlan = CarrierPlan.GetByID(m_outBoundCarrierPlanRefId);
                // Marks the loaded plan as a child object, the same way GetMediaServer marks its
                // media server.
                m_outboundCarrierPlan.MarkAsChild();
            }
            return m_outboundCarrierPlan;
        }

        /// <summary>
        /// Compares references, then routes the id through the property setter so change
        /// notifications fire. Passing null stores Guid.Empty. A later GetOutboundCarrierPlan call
        /// returns this same instance, because its ID matches the stored id.
        /// </summary>
        public void SetOutboundCarrierPlan(CarrierPlan value)
        {
            if (m_outboundCarrierPlan != value)
            {
                m_outboundCarrierPlan = value;
                OutBoundCarrierPlanRefId = m_outboundCarrierPlan == null ? Guid.Empty : m_outboundCarrierPlan.ID;
            }
        }

        /// <summary>
        /// For Grid display only.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public string CarrierPlanName
        {
            // Resolved from the carrier-plan lookup list on every read. It never comes from a
            // loaded column.
            get
            {
                return
                    LookupManagerExtensions.FindNameByID(
                        LookupManagerEx.GetLookupValueList<CarrierPlanCollection>(), OutBoundCarrierPlanRefId);
            }
        }

        /// <summary>
        /// Same cache-or-load pattern as GetOutboundCarrierPlan. The result is cast to IEntity
        /// before MarkAsChild is called.
        /// </summary>
        public IMediaServer GetMediaServer()
        {
            if (m_mediaServerRefId == Guid.Empty)
            {
                m_mediaServer = null;
            }
            else if (m_mediaServer == null || m_mediaServer.ID != m_mediaServerRefId)
            {
                m_mediaServer = MediaServerBase.GetByID(m_mediaServerRefId);
                ((IEntity)m_mediaServer).MarkAsChild();
            }
            return m_mediaServer;
        }

        /// <summary>
        /// Mirrors SetOutboundCarrierPlan. A null server clears MediaServerRefId to Guid.Empty
        /// through its setter.
        /// </summary>
        public void SetMediaServer(IMediaServer value)
        {
            if (m_mediaServer != value)
            {
                m_mediaServer = value;
                MediaServerRefId = m_mediaServer == null ? Guid.Empty : m_mediaServer.ID;
            }
        }
        #endregion

        #region persistence

        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // Sets up the Members query ordered by name and filtered with this group and false,
            // before the base class loads the requested page.
            Members.OrderBy(TrunkGroup.Properties.Name).Where( this, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            // Counterpart of LoadMembers. It passes true to the same Where call and fills
            // NonMembers.
            NonMembers.OrderBy(TrunkGroup.Properties.Name).Where( this, true);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        public override void OnAfterSave(TrunkGroup updatedItem)
        {
            // Reapplies the member ordering and filter before the base class handles the saved
            // item, so member reloads after a save keep the same query shape.
            Members.OrderBy(TrunkGroup.Properties.Name).Where( this, false);
            base.OnAfterSave(updatedItem);
        }

        #region overides

        /// <summary>
        /// Gets the selected member table name.
        /// </summary>
        /// <value>The name of the member table.</value>
        protected override string MembersTableName
        {
            get
            {
                // Returned to the base class so its member queries and commands target the link
                // table.
                return membersTableName;
            }
        }

        protected override string ChildIdField
        {
            get
            {
                // The member (trunk) side of the link row.
                return TrunkFKField;
            }
        }

        protected override string ParentIdField
        {
            get
            {
                // The owning (group) side of the link row.
                return TrunkGroupFKField;
            }
        }

        /// <summary>
        /// Registers two StringRequired rules with priority 1, one on Name and one on Reporting.
        /// Each has Error severity and a message built from the empty-field resource format.
        /// Because of these rules, an empty Reporting makes the group invalid, even though the
        /// backing field defaults to empty.
        /// </summary>
        protected override void AddBusinessRules()
        {
            RuleArgs mPopulatedNameRuleArgs = 
                new RuleArgs("Name", RuleSeverity.Error)
                {  
                Description = string.Format(Resources.Invalid_EmptyField, Resources.Name)
                };

            ValidationRules.AddRule(Util.CommonRules.StringRequired, 
                mPopulatedNameRuleArgs,
                1);

            RuleArgs mPopulatedNameRuleReporting = 
                new RuleArgs("Reporting", 
                        RuleSeverity.Error)
                {  
                    Description = 
                        string.Format(Resources.Invalid_EmptyField, 
                        Resources.Reporting)
                };

            ValidationRules.AddRule(Util.CommonRules.StringRequired, 
                mPopulatedNameRuleReporting,
                1);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Each value is keyed by its registered property info, which carries the column name
            // (for example, MediaServerRefId maps to FKNode).
            AddParamTo(aParams, Properties.Reporting, Reporting);
            AddParamTo(aParams, Properties.DoNotCostCalls,DoNotCostCalls );
            AddParamTo(aParams, Properties.IsIntraSwitch, IsIntraSwitch );
            AddParamTo(aParams, Properties.OutBoundCarrierPlanRefId, OutBoundCarrierPlanRefId );
            AddParamTo(aParams, Properties.MediaServerRefId, MediaServerRefId );

            // Runs after this group's own values have been added.
            AddRedundantParams(aParams);
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Runs first so the base entity's shared fields are loaded before this type's own
            // columns.
            base.LoadFields(aQueryResult);
            // Assigns the backing fields directly, so loading raises no change notifications. The
            // cached plan and server objects are not touched here; their getters reload when the
            // ids no longer match.
            m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
            m_doNotCostCalls = aQueryResult.GetField<bool>(Properties.DoNotCostCalls);
            m_isIntraSwitch = aQueryResult.GetField<bool>(Properties.IsIntraSwitch);
            m_outBoundCarrierPlanRefId = aQueryResult.GetField<Guid>(Properties.OutBoundCarrierPlanRefId);
            m_mediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
        }

        /// <summary>
        /// Returns the table name and a composite key made of the media server id and the reporting
        /// text joined by "|". For Reporting "R1", the second value is the Guid in its default
        /// hyphenated form followed by "|R1".
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[]
            {
                TableName,
                MediaServerRefId.ToString() + "|" + this.Reporting
            };
        }

        protected override void AdditionalConstraintValues(IDictionary constraints)
        {
            // Finds the media server by id in the base lookup list. An id that is not in the list
            // gives null.
            var mediaServer = LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(ms => ms.ID.Equals(MediaServerRefId));
            // Keyed by the FKNode column name. It holds the server's display name, or an empty
            // string when no server matches.
            constraints[Properties.MediaServerRefId.FieldName] = mediaServer == null ? string.Empty : mediaServer.Name;
        }
        protected override void SetupDeleteItemCommand(IDbCommand aCommand, Trunk aDeletedItem)
        {
            // Both keys identify the link row to remove: this group's ID and the deleted trunk's
            // ID.
            mDbWrapper.SetParamValue(aCommand, "@" + TrunkGroupFKField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + TrunkFKField, aDeletedItem.ID);
        }

        protected override void SetupAddedMemberCommand(IDbCommand aCommand, Trunk aMember)
        {
            // The link row joins this group to the added trunk.
            mDbWrapper.SetParamValue(aCommand, "@" + TrunkGroupFKField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + TrunkFKField, aMember.ID);
            // The audit values come from this group, not from the trunk. The new link row
            // therefore carries the group's created and modified stamps.
            mDbWrapper.SetParamValue<DateTime>(aCommand, Properties.Created, Created);
            mDbWrapper.SetParamValue<string>(aCommand, Properties.CreatedBy, CreatedBy);
            mDbWrapper.SetParamValue<DateTime>(aCommand, Properties.LastModified, LastModified);
            mDbWrapper.SetParamValue<string>(aCommand, Properties.LastModifiedBy, LastModifiedBy);
        }

        #endregion

        protected override Type GetMemberType()
        {
            // Returns the empty TrunkGroupMembers type defined below.
            return typeof(TrunkGroupMembers);
        }

        #endregion

        #region internal constructors

        /// <summary>
        /// Used by Properties.Local to get an instance whose FieldManager lists the registered
        /// properties.
        /// </summary>
        private TrunkGroup() { }

        /// <summary>
        /// Builds a group with a known id through the base constructor.
        /// </summary>
        internal TrunkGroup(Guid id) : base(id) { }

        /// <summary>
        /// Builds the group from a query result. aIsChild is passed on to the base class.
        /// </summary>
        public TrunkGroup(IQueryResult aResult, bool aIsChild) : 
            base(aResult, aIsChild) { }

        #endregion

        #region properties

        /// <summary>
        /// Static metadata for every mapped property. Each PropertyInfo pairs a property name with
        /// its column. Several of them differ: DoNotCostCalls maps to CallCosting_DoNotCostCalls,
        /// MediaServerRefId to FKNode, ID to Pkey, Created to CreatedOn and LastModified to
        /// ModifiedOn.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily created instance, used only to read the registered properties.
            /// </summary>
            private static TrunkGroup local;
            /// <summary>
            /// Built once by GetAll and then shared by all callers.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            public static PropertyInfo<string> Reporting =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(TrunkGroup),
                    new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "Reporting",
                        FieldType = typeof(string)
                    });

            public static PropertyInfo<bool> DoNotCostCalls =
                Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(TrunkGroup),
                    new PropertyInfo<bool>("DoNotCostCalls", "DoNotCostCalls", false, RelationshipTypes.Child)
                    {
                        FieldName = "CallCosting_DoNotCostCalls",
                        FieldType = typeof(bool)
                    });

            public static PropertyInfo<bool> IsIntraSwitch =
                Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(TrunkGroup),
                    new PropertyInfo<bool>("IsIntraSwitch", "IsIntraSwitch", false, RelationshipTypes.Child)
                    {
                        FieldName = "CallCosting_IsIntraSwitch",
                        FieldType = typeof(bool)
                    });

            public static PropertyInfo<Guid> OutBoundCarrierPlanRefId =
                Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(TrunkGroup),
                    new PropertyInfo<Guid>("OutBoundCarrierPlanRefId", "OutBoundCarrierPlanRefId", Guid.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "CallCosting_OutboundCarrierPlan",
                        FieldType = typeof(Guid)
                    });

            /// <summary>
            /// Has a linked property that joins tblEnterpriseConfig_Node on FKNode = Pkey to fetch
            /// the node's Name.
            /// </summary>
            public static PropertyInfo<string> MediaServerName =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(TrunkGroup),
                    new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "MediaServerName",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.Child)
                        {
                            FieldName = "Name",
                            FieldType = typeof(string),
                            SecondaryTableName = "tblEnterpriseConfig_Node",
                            PrimaryJoinFieldName = "FKNode",
                            SecondaryJoinFieldName = "Pkey"
                        }
                    });

            public static PropertyInfo<Guid> MediaServerRefId =
                Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(TrunkGroup),
                    new PropertyInfo<Guid>("MediaServerRefId", "MediaServerRefId", Guid.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "FKNode",
                        FieldType = typeof(Guid)
                    });

            /// <summary>
            /// Registered with an empty column name. At run time its value comes only from the
            /// lookup in the CarrierPlanName getter.
            /// </summary>
            public static PropertyInfo<string> CarrierPlanName =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(TrunkGroup),
                    new PropertyInfo<string>("CarrierPlanName", "", string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "",
                        FieldType = typeof(string)
                    });

            /// <summary>
            /// Maps to the FKSite column. This class has no instance property with this name.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId =
                Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(TrunkGroup),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "FKSite",
                        FieldType = typeof(Guid)
                    });

            public static PropertyInfo<Guid> ID =
                Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(TrunkGroup),
                    new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "Pkey",
                        FieldType = typeof(Guid)
                    });

            public static PropertyInfo<string> Name =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(TrunkGroup),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "Name",
                        FieldType = typeof(string)
                    });

            public static PropertyInfo<DateTime> Created =
                Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(TrunkGroup),
                    new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child)
                    {
                        FieldName = "CreatedOn",
                        FieldType = typeof(DateTime)
                    });

            public static PropertyInfo<DateTime> LastModified =
                Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(TrunkGroup),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child)
                    {
                        FieldName = "ModifiedOn",
                        FieldType = typeof(DateTime)
                    });

            public static PropertyInfo<string> CreatedBy =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(TrunkGroup),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "CreatedBy",
                        FieldType = typeof(string)
                    });

            public static PropertyInfo<string> LastModifiedBy =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(TrunkGroup),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child)
                    {
                        FieldName = "ModifiedBy",
                        FieldType = typeof(string)
                    });

            /// <summary>
            /// Creates the private-constructor instance on first access. After that, the same
            /// object is returned.
            /// </summary>
            private static TrunkGroup Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new TrunkGroup();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                // Copies this type's column names into the base entity metadata. The static
                // constructor calls it.
                Entity<TrunkGroup>.Properties.Name.FieldName = Name.FieldName;
                Entity<TrunkGroup>.Properties.ID.FieldName = ID.FieldName;
            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
                // instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-info dictionary once, under lLookupSync, from the FieldManager's
            /// registered properties. If two entries share a name, the later one overwrites the
            /// earlier.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Empty type, returned by TrunkGroup.GetMemberType as the membership's member type.
    /// </summary>
    internal class TrunkGroupMembers
    {
        public TrunkGroupMembers()
        {

        }
    }

    #region list of TrunkGroup

    /// <summary>
    /// Collection of TrunkGroup objects.
    /// </summary>
    [Serializable]
    public class TrunkGroupCollection : EntityCollection<TrunkGroupCollection, TrunkGroup>
    {
        #region constructors

        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public TrunkGroupCollection() { }

        /// <summary>
        /// Fills the collection from an open data reader. It is reached only through Get.
        /// </summary>
        private TrunkGroupCollection(IDataReader aDataReader) :
            base(aDataReader) { }
        #endregion

        #region factory methods

        /// <summary>
        /// Factory method. Loads a <see cref="TrunkGroupCollection"/> object.
        /// </summary>
        /// <param name="aDataReader">A DataReader.</param>
        internal static TrunkGroupCollection Get(IDataReader aDataReader)
        {
             // The factory for loading from a reader.
             return new TrunkGroupCollection(aDataReader);
        }
        
        public TrunkGroupCollection WhereIsNotAssignedToCarrierPlan()
        {
            // Filters to groups whose CallCosting_OutboundCarrierPlan column is null.
            return this.WhereIsNull<Guid>(TrunkGroup.Properties.OutBoundCarrierPlanRefId);
        }

        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // The "as" cast gives null when qsInfo is not a QuickSetupInfoTrunkGroup, and that
            // null is what the command receives. The command runs through the CSLA DataPortal, and
            // its Result is returned.
            return DataPortal.Execute(new QuickSetupTrunkGroupCommand(qsInfo as QuickSetupInfoTrunkGroup)).Result;
        }
        #endregion

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            List<IPropertyInfo> mandatoryFields = base.GetMandatoryCSVFields();
            // Adds Reporting to the base list of mandatory CSV fields, which matches the Reporting
            // validation rule on TrunkGroup.
            mandatoryFields.Add(TrunkGroup.Properties.Reporting);
            return mandatoryFields;
        }

        /// <summary>
        /// Reads the table name that TrunkGroup's static constructor set.
        /// </summary>
        protected override string TableName => TrunkGroup.TableName;

        protected override TrunkGroupCollection WhereAssociatedToSite()
        {
            // Builds the site filter with the shared helper used for standard site association.
            return Helper.WhereStandardAssociatedToSiteClause<TrunkGroupCollection, TrunkGroup>(this);
        }
    }
    #endregion

    #region UniqueConstraintException

    /// <summary>
    /// Run-time exception for UniqueConstraintExceptions, thrown when a unique key constraint fails. Wrapper for SqlExceptions.
    /// </summary>
    [Serializable]
    public class UniqueConstraintException : ConfigException
    {
        /// <summary>
        /// Holds the constraint details. Only the parameterless and Hashtable constructors set it;
        /// the others leave it null.
        /// </summary>
        private Hashtable m_constraints;
        /// <summary>
        /// Serialized together with the constraints so it survives crossing a boundary.
        /// </summary>
        private bool mUseFriendlyErrorMessageOverride;

        /// <summary>
        /// In the case that this exception is throw at a higher level,
        /// and the specific field that caused the constraint error may not
        /// be accessed, set this value to true to prompt a generic error
        /// message
        /// </summary>
        public bool UseFriendlyErrorMessageOverride
        {
            get => this.mUseFriendlyErrorMessageOverride;
            set => this.mUseFriendlyErrorMessageOverride = value;
        }

        /// <summary>
        /// Collection of constraints, index on constraint name, value is a manually created string.
        /// </summary>
        public Hashtable Constraints
        {
            get
            {
                return m_constraints;
            }
            set
            {
                m_constraints = value;
            }
        }

        public UniqueConstraintException() : base()
        {
            // Starts with an empty table so callers can add entries right away.
            m_constraints = new Hashtable();
        }

        public UniqueConstraintException(string message) : base(message)
        {
        }

        public UniqueConstraintException(Hashtable constraints) : base()
        {
            // Stores the caller's table as given, so later changes to it show through Constraints.
            m_constraints = constraints;
        }

        public UniqueConstraintException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public UniqueConstraintException(string message, Exception innerException, IEntity entity) :
            base(message, innerException, entity)
        {
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
            SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
            SerializationFormatter = true)]
        public override void GetObjectData(
                System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
        {
            // The base class writes its data first. The two keys added next must match the names
            // the serialization constructor reads back.
            base.GetObjectData(info, context);

            info.AddValue("m_constraints", m_constraints);
            info.AddValue("mUseFriendlyErrorMessageOverride", 
                this.mUseFriendlyErrorMessageOverride);
        }

        /// <summary>
        /// Restores the state that GetObjectData wrote. If a null table was stored, the "as" cast
        /// leaves m_constraints null.
        /// </summary>
        protected UniqueConstraintException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            m_constraints = info.GetValue("m_constraints",
                typeof(Hashtable)) as Hashtable;
            this.UseFriendlyErrorMessageOverride =
                info.GetBoolean("mUseFriendlyErrorMessageOverride");
        }
    }

    #endregion

    /// <summary>
    /// Event arguments that carry the entity and the broken rule involved in a validation error.
    /// </summary>
    public class ValidationErrorEventArgs : EventArgs
    {
        IEntity m_sender;
        BrokenRule m_rule;

        public ValidationErrorEventArgs() { }

        /// <summary>
        /// Both values are stored as given, and the setters below can replace them later.
        /// </summary>
        public ValidationErrorEventArgs(
            IEntity sender, BrokenRule rule)
        {
            m_sender = sender;
            m_rule = rule;
        }

        public IEntity Sender
        {
            get { return m_sender; }
            set { m_sender = value; }
        }

        public BrokenRule Rule
        {
            get { return m_rule; }
            set { m_rule = value; }
        }

        /// <summary>
        /// "new" hides EventArgs.Empty so that the shared empty value has this type. Its Sender and
        /// Rule are both null.
        /// </summary>
        public static readonly new ValidationErrorEventArgs Empty =
            new ValidationErrorEventArgs();
    }
}
