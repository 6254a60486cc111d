/*
 * Builds filtered views of extension records by chaining query conditions onto an entity
 * collection, which the base collection then fetches. Filters combine simple flag checks (costed,
 * real time, active), grouped OR lists of extension types that count as ports, and membership
 * tests against subscriber and employee link collections. Each link row is mapped to its extension
 * id. Static clause builders return WhereInfo lists wrapped in begin and end group markers, so
 * callers can splice them into other queries. Quick setup goes to a data portal command, and CSV
 * import adds reporting and media server to the base mandatory fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class ExtensionCollection : EntityCollection<ExtensionCollection, Extension>
    {
        /// <summary>
        /// Internal factory that wraps the private reader constructor, so outside code cannot build
        /// a collection from a raw reader.
        /// </summary>
        internal static ExtensionCollection Get(IDataReader aDataReader)
        {
            return new ExtensionCollection(aDataReader);
        }

        public ExtensionCollection() { }

        private ExtensionCollection(IDataReader aDataReader) : base(aDataReader) { }

        public List<Extension> SelectedRecords { get; set; }

        /// <summary>
        /// Adds an IsCosted equals true condition and returns an ExtensionCollection, so further
        /// conditions can be chained before fetching.
        /// </summary>
        public ExtensionCollection WhereIsCosted()
        {
            return this.Where(Extension.Properties.IsCosted, true);
        }

        public ExtensionCollection WhereIsRealTime()
        {
            return this.Where(Extension.Properties.IsRealTime, true);
        }

        public ExtensionCollection WhereIsActive()
        {
            return this.Where(Extension.Properties.IsActive, true);
        }

        /// <summary>
        /// Keeps extensions with no callflow whose type matches the workflow, then adds the
        /// real-time port clause in its own group. Example: WorkflowType.Outbound maps to
        /// VwmOutbound, giving unassigned VwmOutbound extensions that are also real-time ports.
        /// </summary>
        public ExtensionCollection WhereIsNotAssignedToCallflow(WorkflowType type)
        {
            ExtensionType extType = this.ConvertWorkflowTypeToExtType(type);
            return this.WhereIsNull(Extension.Properties.CallflowRefId)
                .Where(Extension.Properties.ExtType, extType)
                .BeginWhereGroup()
                    .Where(ExtensionCollection.RealTimePortOnlyClause())
                .EndWhereGroup();
        }

        /// <summary>
        /// Rad, Outbound and HPiQ map to their matching extension types; every other workflow type,
        /// including any added later, falls back to VwmMessaging.
        /// </summary>
        private ExtensionType ConvertWorkflowTypeToExtType(WorkflowType type)
        {
            // This starting value is overwritten by every switch branch, including default.
            ExtensionType ext = ExtensionType.VwmMessaging;
            switch (type)
            {
                case WorkflowType.Rad:
                    ext = ExtensionType.VwmRad;
                    break;
                case WorkflowType.Outbound:
                    ext = ExtensionType.VwmOutbound;
                    break;
				case WorkflowType.HPiQ:
					ext = ExtensionType.VwmHPiQ;
					break;
                default:
                    ext = ExtensionType.VwmMessaging;
                    break;
            }
            return ext;
        }

        /// <summary>
        /// Delegates to the base membership filter; passing true for aReturnNonMembers selects
        /// extensions outside the group instead of inside it.
        /// </summary>
        public ExtensionCollection Where(ExtensionGroup aGroup, bool aReturnNonMembers)
        {
            return this.WhereMembership(aGroup, aReturnNonMembers);
        }

        /// <summary>
        /// The as cast turns an info object of any other type into null, and that null is handed to
        /// the command. The command runs through the CSLA data portal and its Result is returned.
        /// </summary>
        public static jaltaRen.Configuration.BusinessObjects.Messages.QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            var qsInfoVM = qsInfo as QuickSetupInfoExtension;
            return Csla.DataPortal.Execute<QuickSetupExtensionCommand>(new QuickSetupExtensionCommand(qsInfoVM)).Result;
        }

        /// <summary>
        /// Exposes the base Fetch internally, so other classes can fill this collection from a
        /// query result they already hold.
        /// </summary>
        internal void FetchCollectionFromResults(IQueryResult aQueryResult, EntityCollectionCriteria aCriteria)
        {
            this.Fetch(aQueryResult, aCriteria);
        }

        /// <summary>
        /// Link rows whose SubscriberRefId equals aId are mapped to their ExtensionRefId, and only
        /// those extensions are kept. The result is ordered by name.
        /// </summary>
        public ExtensionCollection WhereIsAssignedToSubscriber(Guid aId)
        {
            return this.WhereMembership<SubscriberExtensionMemberCollection, SubscriberExtensionMember>(SubscriberExtensionMember.Properties.SubscriberRefId, aId, false, (aMember) =>
            {
                return aMember.ExtensionRefId;
            }).OrderBy(Extension.Properties.Name);
        }

        /// <summary>
        /// No id is given, so exclusion is against every link row. It keeps costed extensions that
        /// appear in no subscriber link and in no employee link, sorted by name.
        /// </summary>
        public ExtensionCollection WhereIsNotAssignedToSubscriber()
        {
            return this.WhereNotMemberOfAny<SubscriberExtensionMemberCollection, SubscriberExtensionMember>((aMember) =>
            {
                return aMember.ExtensionRefId;
            })
                .Where(Extension.Properties.IsCosted, true)
                .WhereNotMemberOfAny<EmployeeExtensionMemberCollection, EmployeeExtensionMember>((aMember) =>
            {
                return aMember.ExtensionRefId;
            }).OrderBy(Extension.Properties.Name);
        }

        public ExtensionCollection WhereIsAssignedToEmployee(Guid aId)
        {
            return this.WhereEmployeeMembership(aId, false);
        }

        /// <summary>
        /// Takes extensions outside this employee's links, then also drops any extension linked to
        /// any subscriber.
        /// </summary>
        public ExtensionCollection WhereIsNotAssignedToEmployee(Guid ID)
        {
            return this.WhereEmployeeMembership(ID, true)
                .WhereNotMemberOfAny<SubscriberExtensionMemberCollection, SubscriberExtensionMember>((aMember) =>
                {
                    return aMember.ExtensionRefId;
                });
        }

        /// <summary>
        /// Uses only the employee's ID, so a null employee throws before any filter is built.
        /// </summary>
        public ExtensionCollection Where(Employee aEmployee, bool aReturnNonMembers)
        {
            return this.WhereEmployeeMembership(aEmployee.ID, aReturnNonMembers);
        }

        /// <summary>
        /// Same port group as the parameterless PortOnlyClause, but it opens with the given
        /// combination operator and leaves out PreAnnounce. The type conditions use Or, so the
        /// group matches any one listed type.
        /// </summary>
        public static List<WhereInfo> PortOnlyClause(CombinationOperator opt)
        {            
            return new List<WhereInfo>
            {
                WhereInfo.BeginGroup(opt),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmMessaging, CombinationOperator.Or),                
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmRad, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmUpiq, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmOutbound, CombinationOperator.Or),
				new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmHPiQ, CombinationOperator.Or),
                WhereInfo.EndGroup()
            };
        }

        /// <summary>
        /// Uses the parameterless clause, so PreAnnounce extensions count as ports here.
        /// </summary>
        public ExtensionCollection WhereIsPort()
        {
            return this.Where(ExtensionCollection.PortOnlyClause());
        }

        /// <summary>
        /// Keeps real-time port types that have a callflow assigned; it is the assigned counterpart
        /// of the filter inside WhereIsNotAssignedToCallflow.
        /// </summary>
        public ExtensionCollection WhereIsPortAndAssignedToCallflow()
        {
				return this.Where(ExtensionCollection.RealTimePortOnlyClause())
					.WhereIsNotNull(Extension.Properties.CallflowRefId);
		}

        /// <summary>
        /// Starts from the base mandatory CSV fields and appends Reporting and MediaServerRefId.
        /// </summary>
        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            List<Csla.Core.IPropertyInfo> fields = base.GetMandatoryCSVFields();

            fields.Add(Extension.Properties.Reporting);
            fields.Add(Extension.Properties.MediaServerRefId);
            return fields;
        }


        /// <summary>
        /// The table name is taken from Extension, so the collection and the entity always query
        /// the same table.
        /// </summary>
        protected override string TableName
        {
            get { return Extension.TableName; }
        }

        /// <summary>
        /// Returns a single Or-combined ExtType condition, for callers that assemble their own type
        /// lists.
        /// </summary>
        public static WhereInfo VoiceOnlyClause()
        {
            return new WhereInfo(Extension.Properties.ExtType, ExtensionType.Voice, CombinationOperator.Or);
        }

        public static WhereInfo RadOnlyClause()
        {
            return new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmRad, CombinationOperator.Or);
        }

        /// <summary>
        /// ORs seven extension types inside a group with the default begin-group operator.
        /// PreAnnounce is included here but not in the overload that takes an operator.
        /// </summary>
        public static List<WhereInfo> PortOnlyClause()
        {            
            return new List<WhereInfo>
            {
                WhereInfo.BeginGroup(),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmMessaging, CombinationOperator.Or),                
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmRad, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmUpiq, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmOutbound, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.PreAnnounce, CombinationOperator.Or),
				new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmHPiQ, CombinationOperator.Or),
				WhereInfo.EndGroup()
            };
        }

        /// <summary>
        /// Appends IsRealTime = true with And after the group closes, giving (any port type) AND
        /// real-time. PortOnlyClause builds a new list on each call, so the append never changes
        /// another caller's list.
        /// </summary>
        public static List<WhereInfo> RealTimePortOnlyClause()
        {
            List<WhereInfo> clause = PortOnlyClause();
            clause.Add(new WhereInfo(Extension.Properties.IsRealTime, true, CombinationOperator.And));
            return clause;
        }


        /// <summary>
        /// Uses an IN test against whatever type list Extension.VWMExtensionType returns, rather
        /// than an OR group.
        /// </summary>
        public ExtensionCollection WhereIsVwmExtensionTypes()
        {
            return this.WhereIn(Extension.Properties.ExtType, Extension.VWMExtensionType());
        }

        /// <summary>
        /// Widest port group: it adds AppServerPort and PreAnnounce to the types and opens with the
        /// given operator.
        /// </summary>
        public static List<WhereInfo> AllPortsClause(CombinationOperator opt)
        {
            return new List<WhereInfo>
            {
                WhereInfo.BeginGroup(opt),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmMessaging, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmRad, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmUpiq, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmOutbound, CombinationOperator.Or),
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.AppServerPort, CombinationOperator.Or),		
                new WhereInfo(Extension.Properties.ExtType, ExtensionType.PreAnnounce, CombinationOperator.Or),
				new WhereInfo(Extension.Properties.ExtType, ExtensionType.VwmHPiQ, CombinationOperator.Or),
				WhereInfo.EndGroup()
            };
        }

        /// <summary>
        /// Site restriction here goes through the media-entity-node helper, not the standard helper
        /// that ExtensionDivisionCollection uses.
        /// </summary>
        protected override ExtensionCollection WhereAssociatedToSite()
        {
            return Util.Helper.WhereMediaEntityNodeAssociatedToSiteClause<ExtensionCollection, Extension>(this);
        }

        /// <summary>
        /// Shared by the employee filters. Link rows with this employee id map to extension ids,
        /// aReturnNonMembers true flips the result to extensions outside that set, and the output
        /// is ordered by name.
        /// </summary>
        private ExtensionCollection WhereEmployeeMembership(Guid aEmployeeId, bool aReturnNonMembers)
        {
            return this.WhereMembership<EmployeeExtensionMemberCollection, EmployeeExtensionMember>(EmployeeExtensionMember.Properties.EmployeeRefId, aEmployeeId, aReturnNonMembers, (aMember) =>
            {
                return aMember.ExtensionRefId;
            }).OrderBy(Extension.Properties.Name);
        }
    }
}
