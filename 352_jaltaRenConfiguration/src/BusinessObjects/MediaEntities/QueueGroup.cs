/*
 * Represents a group of queues that is stored in its own table and linked to its member queues
 * through a separate membership table. Each group carries a reporting number and two flags,
 * IsVirtual and IsUnified, and the flags decide which queues may be added as members. LoadMembers
 * and LoadNonMembers set up name-ordered membership criteria and then let the base class load a
 * page. LoadAllMediaTypeMembers and LoadAllMediaTypeNonMembers then sort those loaded lists into
 * per-media collections for display. Saving a unified group saves its member queues first, and
 * validation checks the name, the reporting number and the rules for virtual groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Csla;
using Csla.Core;
using Csla.Validation;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

using Res = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    /// <summary>
    /// Membership entity whose parent is the group and whose children are QueueBase items held in a
    /// QueueCollection; it also implements IReportingEntity through the Reporting property.
    /// </summary>
    [Serializable]
    public class QueueGroup : EntityMembership<QueueGroup, QueueBase, QueueCollection>, IReportingEntity
    {
        #region Static

        /// <summary>
        /// Each read builds a new unsaved instance through the private constructor, so two reads
        /// never return the same object.
        /// </summary>
        public static QueueGroup EmptyQueueGroup
        {
            get
            {
                return new QueueGroup();
            }
        }

        /// <summary>
        /// Creates a new instance of <see>QueueGroup</see> given an id
        /// </summary>
        /// <param name="id">Existing ID</param>
        /// <returns>Instance of <see>QueueGroup</see></returns>
        public static QueueGroup New(Guid id)
        {
            // Goes through the internal constructor, which hands the given id to the base class
            // instead of generating one.
            return new QueueGroup(id);
        }

        /// <summary>
        /// Runs once, before any instance or static member is used, so the table name and device
        /// type are set before any load or save. Properties.Initialize copies the Name and ID
        /// column names onto the generic Entity&lt;QueueGroup&gt; metadata.
        /// </summary>
        static QueueGroup()
        {
            SetTableName("tblConfig_QueueGroup");
            mDeviceType = DeviceTypes.QueueGroup;
            Properties.Initialize();
        }

        #endregion Static

        #region Construction/Destruction

        private QueueGroup()
            : base()
        {
            //NOOP
        }

        internal QueueGroup(Guid id)
            : base(id)
        {
            //NOOP
        }

        public QueueGroup(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
            //NOOP
        }

        #endregion Construction/Destruction

        #region Constants

        /// <summary>
        /// Column names in the membership table; ParentIdField and ChildIdField return them, and
        /// the member insert and delete commands use parameters with the same names.
        /// </summary>
        private const string QueueGroupFKField = "FKQueueGroup";
        private const string QueueFKField = "FKQueue";

        #endregion Constants

        #region Member Vars and Props

        private string mReporting;

        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return mReporting; }
            // Goes through SetPropertyValue with the registered metadata. LoadFields, by contrast,
            // writes mReporting directly when reading from the database.
            set { SetPropertyValue(ref mReporting, value, Properties.Reporting); }
        }

        private bool mIsVirtual;

        [PropertyMetadata("IsVirtual")]
        public bool IsVirtual
        {
            get { return mIsVirtual; }
            set { SetPropertyValue(ref mIsVirtual, value, Properties.IsVirtual); }
        }

        private bool mIsUnified;

        [PropertyMetadata("IsUnified")]
        public bool IsUnified
        {
            get { return mIsUnified; }
            set { SetPropertyValue(ref mIsUnified, value, Properties.IsUnified); }
        }

        //For the view
        [PropertyMetadata("")]
        public QueueCollection MemberQueuesVoice { get; set; }

        /// <summary>
        /// These media-split collections stay null until LoadAllMediaTypeMembers runs; they are not
        /// saved, and their registered metadata has an empty column name.
        /// </summary>
        [PropertyMetadata("")]
        public QueueCollection MemberQueuesChat { get; set; }

        [PropertyMetadata("")]
        public QueueCollection MemberQueuesEmail { get; set; }

        [PropertyMetadata("")]
        public QueueCollection MemberQueuesOpenMedia { get; set; }

        [PropertyMetadata("")]
        public QueueCollection MemberQueuesSMS { get; set; }

        /// <summary>
        /// Filled only by LoadAllMediaTypeNonMembers, from whatever NonMembers holds at that
        /// moment.
        /// </summary>
        [PropertyMetadata("")]
        public QueueCollection NonMemberQueuesVoice { get; set; }

        [PropertyMetadata("")]
        public QueueCollection NonMemberQueuesChat { get; set; }

        [PropertyMetadata("")]
        public QueueCollection NonMemberQueuesEmail { get; set; }

        [PropertyMetadata("")]
        public QueueCollection NonMemberQueuesOpenMedia { get; set; }

        [PropertyMetadata("")]
        public QueueCollection NonMemberQueuesSMS { get; set; }

        #endregion Member Vars and Props

        #region Management of Queues

        /// <summary>
        /// Orders by name and filters to current members (false) before the base class loads the
        /// requested page, so the criteria must be in place before the base call.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            Members.OrderBy(QueueGroup.Properties.Name).Where(this, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Picks the candidate filter from the flags, checking IsVirtual first, so a group with
        /// both flags set gets the virtual rule. For example, a virtual group is offered only
        /// queues of type Normal, while a unified one that is not virtual is offered everything
        /// except Unified queues.
        /// </summary>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            if (IsVirtual)//virtual / can't nest other queues not even unified ones
            {
                // Where(this, true) asks for queues that are not yet members, combined with the
                // Normal-type condition.
                NonMembers.OrderBy(QueueGroup.Properties.Name).Where(QueueBase.Properties.QueueType, QueueType.Normal, CriteriaOperator.Equals).Where(this, true);
            }
            else if (IsUnified)//unified / can't nest other unified queues
            {
                NonMembers.OrderBy(QueueGroup.Properties.Name).Where(QueueBase.Properties.QueueType, QueueType.Unified, CriteriaOperator.NotEquals).Where(this, true);
            }
            else //if none of the above load all the queues
            {
                // A plain group has no type filter, so every non-member queue is a candidate,
                // including unified ones.
                NonMembers.OrderBy(QueueGroup.Properties.Name).Where(this, true);
            }
            // The base call has to follow the criteria set above; it uses them to fetch the page.
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Splits the already loaded Members into five new collections by checking each queue's
        /// MediaServerType against the node-type sets in MediaServerCollection. Run LoadMembers
        /// first, because this only reads what Members already holds. A queue whose type is in none
        /// of the sets appears in no collection, and one whose type is in several sets appears in
        /// each of them. Each call replaces the earlier collections.
        /// </summary>
        public void LoadAllMediaTypeMembers()
        {
            MemberQueuesVoice = new QueueCollection();
            // ToList takes a snapshot of Members, so the filter runs over the items loaded at this
            // moment.
            MemberQueuesVoice.AddRange(Members.ToList().Where(q => MediaServerCollection.VoiceNodeTypes.Contains(q.MediaServerType)));


            MemberQueuesChat = new QueueCollection();
            MemberQueuesChat.AddRange(Members.ToList().Where(q => MediaServerCollection.ChatNodeTypes.Contains(q.MediaServerType)));


            MemberQueuesEmail = new QueueCollection();
            MemberQueuesEmail.AddRange(Members.ToList().Where(q => MediaServerCollection.EmailNodeTypes.Contains(q.MediaServerType)));

            MemberQueuesOpenMedia = new QueueCollection();
            MemberQueuesOpenMedia.AddRange(Members.ToList().Where(q => MediaServerCollection.OpenMediaNodeTypes.Contains(q.MediaServerType)));

            MemberQueuesSMS = new QueueCollection();
            MemberQueuesSMS.AddRange(Members.ToList().Where(q => MediaServerCollection.SMSNodeTypes.Contains(q.MediaServerType)));
        }

        /// <summary>
        /// Works like LoadAllMediaTypeMembers but reads NonMembers, so LoadNonMembers should run
        /// first to get the filtered, paged candidates.
        /// </summary>
        public void LoadAllMediaTypeNonMembers()
        {
            NonMemberQueuesVoice = new QueueCollection();
            NonMemberQueuesVoice.AddRange(NonMembers.ToList().Where(q => MediaServerCollection.VoiceNodeTypes.Contains(q.MediaServerType)));


            NonMemberQueuesChat = new QueueCollection();
            NonMemberQueuesChat.AddRange(NonMembers.ToList().Where(q => MediaServerCollection.ChatNodeTypes.Contains(q.MediaServerType)));


            NonMemberQueuesEmail = new QueueCollection();
            NonMemberQueuesEmail.AddRange(NonMembers.ToList().Where(q => MediaServerCollection.EmailNodeTypes.Contains(q.MediaServerType)));

            NonMemberQueuesOpenMedia = new QueueCollection();
            NonMemberQueuesOpenMedia.AddRange(NonMembers.ToList().Where(q => MediaServerCollection.OpenMediaNodeTypes.Contains(q.MediaServerType)));

            NonMemberQueuesSMS = new QueueCollection();
            NonMemberQueuesSMS.AddRange(NonMembers.ToList().Where(q => MediaServerCollection.SMSNodeTypes.Contains(q.MediaServerType)));
        }

        #endregion Management of Queues

        #region Overrides

        /// <summary>
        /// For a unified group only, saves every member that is a VoiceQueue or a
        /// MultimediaQueueBase before the group itself is saved. Members of other types are
        /// skipped, and a null or empty Members list skips the loop.
        /// </summary>
        public override void OnBeforeSave()
        {
            // The null and count checks come before the loop, so a group with no loaded members
            // goes straight to the base save.
            if (IsUnified && Members != null && Members.Count > 0)
            {
                foreach (IEntity member in Members)
                {
                    if (member is VoiceQueue)
                    {
                        (member as VoiceQueue).Save();
                    }
                    if (member is MultimediaQueueBase)
                    {
                        (member as MultimediaQueueBase).Save();
                    }
                }
            }

            base.OnBeforeSave();
        }

        /// <summary>
        /// Sets the same name-ordered member criteria that LoadMembers uses, then lets the base
        /// class process the updated item.
        /// </summary>
        public override void OnAfterSave(QueueGroup updatedItem)
        {
            Members.OrderBy(QueueGroup.Properties.Name).Where(this, false);
            base.OnAfterSave(updatedItem);
        }

        /// <summary>
        /// Raises a property-changed notification named "Member" from outside the class.
        /// </summary>
        public void SetMemberPropertyHasChanged()
        {
            PropertyHasChanged("Member");
        }

        /// <summary>
        /// Membership rows are written to this table, keyed by ParentIdField for the group and
        /// ChildIdField for the queue.
        /// </summary>
        protected override string MembersTableName
        {
            get { return "tblConfig_QueueGroupMembers"; }
        }

        protected override string ChildIdField
        {
            get { return QueueFKField; }
        }

        protected override string ParentIdField
        {
            get { return QueueGroupFKField; }
        }

        /// <summary>
        /// Adds four rules, numbered 1 to 4 in the order given: name required, reporting required,
        /// reporting digits only, and the virtual-group check. The first three have Error severity;
        /// the virtual check has Warning severity.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired,
                                        new RuleArgs("Name", RuleSeverity.Error)
                                        {
                                            Description = string.Format(Res.Invalid_EmptyField, Res.Name),
                                            ErrorMessageCode = "queue_group_name_required"
                                        }, 1);

            ValidationRules.AddRule(CommonRules.StringRequired,
                                        new RuleArgs("Reporting", RuleSeverity.Error)
                                        {
                                            Description = string.Format(Res.Invalid_EmptyField, Res.Reporting),
                                            ErrorMessageCode = "reporting_number_required"
                                        }, 2);

            // Uses the NumberOnly pattern on Reporting; for example "1200" matches and "12a" fails
            // with the digits-only message.
            ValidationRules.AddRule(CommonRules.RegExMatch,
                                    new CommonRules.RegExRuleArgs(Properties.Reporting.Name, CommonRules.RegExPatterns.NumberOnly)
                                    {
                                        Severity = RuleSeverity.Error,
                                        Description = Res.ErrorReportingNumberOnlyDigits,
                                        ErrorMessageCode = "reporting_number_can_only_contain_digits"
                                    }, 3);

            // Attached to MembersPropertyName, so a changed member list re-runs
            // CheckVirtualQueueRequirement; SuggestedValue is set to true on its arguments.
            ValidationRules.AddRule<QueueGroup, RuleArgs>(CheckVirtualQueueRequirement,
                new RuleArgs(MembersPropertyName, RuleSeverity.Warning) { SuggestedValue = true }, 4);
        }

        /// <summary>
        /// The base class reads its common fields first; this class then reads its own three
        /// columns straight into the backing fields.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            mReporting = aQueryResult.GetField(Properties.Reporting);
            mIsVirtual = aQueryResult.GetField(Properties.IsVirtual);
            mIsUnified = aQueryResult.GetField(Properties.IsUnified);
        }

        /// <summary>
        /// Returns the table name paired with the current reporting number.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Reporting };
        }

        /// <summary>
        /// Adds the redundant parameters first, then the reporting number and both flags, to the
        /// parameter set the base class sends on save.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddRedundantParams(aParams);

            AddParamTo(aParams, Properties.Reporting, Reporting);
            AddParamTo(aParams, Properties.IsVirtual, IsVirtual);
            AddParamTo(aParams, Properties.IsUnified, IsUnified);
        }

        /// <summary>
        /// Identifies the membership row to remove by the pair of group id and deleted queue id.
        /// </summary>
        protected override void SetupDeleteItemCommand(IDbCommand aCommand, QueueBase aDeletedItem)
        {
            mDbWrapper.SetParamValue(aCommand, "@FKQueueGroup", ID);
            mDbWrapper.SetParamValue(aCommand, "@FKQueue", aDeletedItem.ID);
        }

        /// <summary>
        /// Sets the same two parameters as the delete command, with this group's id and the new
        /// member's id.
        /// </summary>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, QueueBase aMember)
        {
            mDbWrapper.SetParamValue(aCommand, "@FKQueueGroup", ID);
            mDbWrapper.SetParamValue(aCommand, "@FKQueue", aMember.ID);
        }

        /// <summary>
        /// Membership rows are handled as QueueGroupMember objects.
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(QueueGroupMember);
        }
        /// <summary>
        /// Always passes for groups that are not virtual. For a virtual group, three checks run in
        /// order and the first one that fails sets the description and code and returns false. The
        /// group needs at least two members, all members need the first member's reporting number,
        /// and no two members may share a Dialable value. For example, members reporting "100",
        /// "100", "200" fail at index 2.
        /// </summary>
        private static bool CheckVirtualQueueRequirement(QueueGroup aEntity, Csla.Validation.RuleArgs aArgs)
        {
            if (aEntity.IsVirtual)
            {
                if (aEntity.Members.Count < 2)
                {
                    aArgs.Description = Res.WarningVirtualQueueGroupAtleastTwoMembers;
                    aArgs.ErrorMessageCode = "virtual_queue_requires_two_members_minimum";
                    return false;
                }

                // Member 0 is the reference reporting number; the loop starts at 1 and compares
                // each later member with it.
                var refNum = aEntity.Members[0].Reporting;
                for (var i = 1; i < aEntity.Members.Count; i++)
                {
                    if (!aEntity.Members[i].Reporting.Equals(refNum))
                    {
                        aArgs.Description = Res.WarningVirtualQueueGroupMemberDifferentReportingNumber;
                        aArgs.ErrorMessageCode = "virtual_queue_members_require_same_reporting_number";
                        return false;
                    }
                }

                // Compares every unordered pair once, with b starting at a+1. For four members
                // that means six comparisons.
                for (var a = 0; a < aEntity.Members.Count; a++)
                {
                    for (var b = a + 1; b < aEntity.Members.Count; b++)
                    {
                        if (aEntity.Members[a].Dialable.Equals(aEntity.Members[b].Dialable))
                        {
                            aArgs.Description = Res.WarningVirtualQueueGroupMemberSameDialable;
                            aArgs.ErrorMessageCode = "virtual_queue_members_require_different_dialable";
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        #endregion Overrides

        #region Properties metadata

        /// <summary>
        /// Technical class containing properties of <see>IQueueGroup</see>
        /// interface and factory properties for <see>QueueGroup</see>
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// A lazily created instance, used only so GetAll can read the registered properties
            /// from its FieldManager.
            /// </summary>
            private static QueueGroup local;

            private static QueueGroup Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new QueueGroup();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Called from the QueueGroup static constructor, so the generic Entity metadata uses
            /// the "Name" and "Pkey" column names set here.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueGroup>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueGroup>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// sync guards creation of Local, and lLookupSync guards building the property lookup.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// Maps to the "Reporting" column with an empty string as default. Res.Reporting is the
            /// display name used in validation messages.
            /// </summary>
            public static PropertyInfo<string> Reporting =
                RegisterProperty<string>(typeof(QueueGroup), new PropertyInfo<string>("Reporting", Res.Reporting, String.Empty) { FieldName = "Reporting", FieldType = typeof(string) });

            /// <summary>
            /// Both flags default to false and map to columns of the same name.
            /// </summary>
            public static PropertyInfo<bool> IsVirtual =
                RegisterProperty<bool>(typeof(QueueGroup), new PropertyInfo<bool>("IsVirtual", "IsVirtual", false) { FieldName = "IsVirtual", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsUnified =
                RegisterProperty<bool>(typeof(QueueGroup), new PropertyInfo<bool>("IsUnified", "IsUnified", false) { FieldName = "IsUnified", FieldType = typeof(bool) });

            /// <summary>
            /// The view collections are registered with an empty column name and a default empty
            /// QueueCollection. LoadFields and AdditionalParams never read or write them.
            /// </summary>
            public static PropertyInfo<QueueCollection> MemberQueuesVoice =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("MemberQueuesVoice", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> MemberQueuesChat =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("MemberQueuesChat", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> MemberQueuesEmail =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("MemberQueuesEmail", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> MemberQueuesOpenMedia =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("MemberQueuesOpenMedia", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> MemberQueuesSMS =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("MemberQueuesSMS", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> NonMemberQueuesVoice =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("NonMemberQueuesVoice", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> NonMemberQueuesChat =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("NonMemberQueuesChat", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> NonMemberQueuesEmail =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("NonMemberQueuesEmail", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> NonMemberQueuesOpenMedia =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("NonMemberQueuesOpenMedia", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            public static PropertyInfo<QueueCollection> NonMemberQueuesSMS =
                RegisterProperty<QueueCollection>(typeof(QueueGroup), new PropertyInfo<QueueCollection>("NonMemberQueuesSMS", "", new QueueCollection()) { FieldName = "", FieldType = typeof(QueueCollection) });

            // Inherited
            public static PropertyInfo<Guid> SiteRefId =
                RegisterProperty<Guid>(typeof(QueueGroup), new PropertyInfo<Guid>("SiteRefId", Res.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });

            /// <summary>
            /// The id maps to the "Pkey" column; Initialize copies this name onto the generic
            /// Entity&lt;QueueGroup&gt; metadata.
            /// </summary>
            public static PropertyInfo<Guid> ID =
               RegisterProperty<Guid>(typeof(QueueGroup), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<string> Name =
                RegisterProperty<string>(typeof(QueueGroup), new PropertyInfo<string>("Name", Res.Name, String.Empty) { FieldName = "Name", FieldType = typeof(string) });

            public static PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(typeof(QueueGroup), new PropertyInfo<DateTime>("Created", Res.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(typeof(QueueGroup), new PropertyInfo<DateTime>("LastModified", Res.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy =
                RegisterProperty<string>(typeof(QueueGroup), new PropertyInfo<string>("CreatedBy", Res.CreatedBy, String.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy =
                RegisterProperty<string>(typeof(QueueGroup), new PropertyInfo<string>("LastModifiedBy", Res.LastModifiedBy, String.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Gets the <see>Core.IPropertyInfo</see> object linked to <see>Local</see> instance. Packed in a Dictionary<string, Core.IPropertyInfo></string>
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws
                // KeyNotFoundException.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Cached map from property name to metadata, built on the first GetAll call and reused
            /// afterwards.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            /// <summary>
            /// Builds the map under lLookupSync on the first call, keyed by each registered
            /// property's Name; a repeated name keeps the last entry. Every caller gets the same
            /// shared dictionary instance.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo => mPropInfoLookup[aInfo.Name] = aInfo
                        );
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion
    }
}
