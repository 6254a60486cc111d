/*
 * A filterable collection of queue entities that builds query clauses, loads lookup values, maps
 * CSV import columns onto queues and turns data rows into typed queue objects. Most filters return
 * the result of a base Where call, so calls can be chained; the three workflow filters instead add
 * grouped clauses to this instance and return it. During CSV import each column is passed through
 * MapPropertyValue, which resolves agent groups, business schedules and media servers from text or
 * GUIDs. A mapped media server also sets QueueType, and CreateEntity later uses that stored
 * QueueType to choose the concrete queue class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Elderix.Configuration.DataProviders;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    /// <summary>
    /// Collection of QueueBase entities whose filter methods combine clauses on media server type,
    /// flags, memberships and workflow keys before loading.
    /// </summary>
    [Serializable]
    public class QueueCollection : EntityCollection<QueueCollection, QueueBase>
    {
        public QueueCollection() { }

        private QueueCollection(IDataReader aDataReader) : base(aDataReader) { }

        /// <summary>
        /// Factory used when rows are already available from a data reader; the private constructor
        /// passes the reader to the base collection.
        /// </summary>
        internal static QueueCollection Get(IDataReader aDataReader)
        {
            return new QueueCollection(aDataReader);
        }

        #region Public

        /// <summary>
        /// Passes false for aReturnNonMembers, so only queues that have a membership row for the
        /// playlist are kept.
        /// </summary>
        public QueueCollection WhereIsAssignedToMusicOnHold(Guid aId)
        {
            return WhereMusicOnHoldMembership(aId, false);
        }

        /// <summary>
        /// Passes true for aReturnNonMembers, so the result is the queues that have no membership
        /// row for the playlist.
        /// </summary>
        public QueueCollection WhereIsNotAssignedToMusicOnHold(Guid ID)
        {
            return WhereMusicOnHoldMembership(ID, true);
        }

        public QueueCollection WhereIsRealTime()
        {
            return this.Where(QueueBase.Properties.IsRealTime, true);
        }

        public QueueCollection WhereIsActive()
        {
            return this.Where(QueueBase.Properties.IsActive, true);
        }

        public QueueCollection Where(QueueGroup aGroup, bool aReturnNonMembers)
        {
            return WhereMembership(aGroup, aReturnNonMembers);
        }

		/// <summary>
		/// Builds a single clause whose value list holds every given node type, combined with Or,
		/// so a queue matches when its MediaServerType equals any one of them.
		/// </summary>
		public QueueCollection Where(IEnumerable<NodeTypes> mediaServerTypes)
		{
			return base.Where(new[] { new WhereInfo(QueueBase.Properties.MediaServerType, mediaServerTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or) });
		}

		public QueueCollection WhereVoiceQueuesOnly()
        {
			return base.Where(new[] { VoiceOnlyClause() });
        }

		public QueueCollection WhereVoicePathsOnly()
        {
			// Voice media servers can also host other queue types, so this keeps only rows whose
			// QueueType is Path.
			return base.Where(new[] { VoiceOnlyClause() }).Where(QueueBase.Properties.QueueType, QueueType.Path);
		}

		public QueueCollection WhereSIPQueuesOnly()
		{
			return base.Where(new[] { SIPOnlyClause() });
		}

		public QueueCollection WhereChatQueuesOnly()
        {
			return base.Where(new[] { ChatOnlyClause() });
        }

		public QueueCollection WhereEmailQueuesOnly()
        {
			return base.Where(new[] { EmailOnlyClause() });
        }

		public QueueCollection WhereOpenMediaQueuesOnly()
		{
			return base.Where(new[] { OpenMediaOnlyClause() });
		}

		public QueueCollection WhereSmsQueuesOnly()
        {
			return base.Where(new[] { SmsOnlyClause() });
        }

		/// <summary>
		/// Filters on the web callback flag rather than on media server type, so it can return
		/// queues of any media type.
		/// </summary>
		public QueueCollection WhereWebCallbackQueuesOnly()
        {
            return this.Where(QueueBase.Properties.EnableQueueForWebCallbacks, true);
        }

        public QueueCollection WhereAllMccQueuesOnly()
        {
			return base.Where(new[] { AllMccOnlyClause() });
        }

        /// <summary>
        /// A queue counts as unassigned when its in-queue workflow key is either Guid.Empty or
        /// null; the two Or clauses sit between BeginWhereGroup and EndWhereGroup so they form one
        /// group. The method returns this instance so further filters can follow.
        /// </summary>
        public QueueCollection WhereNotAssignedToAnotherCallflow()
        {
            BeginWhereGroup();
            Where(QueueBase.Properties.FKInQueueRoutingWorkflow, Guid.Empty, CriteriaOperator.Equals,CombinationOperator.Or);
            WhereIsNull(QueueBase.Properties.FKInQueueRoutingWorkflow, CombinationOperator.Or);
            EndWhereGroup();

            return this;
        }

        /// <summary>
        /// Same grouped Empty-or-null test as the in-queue workflow filter, applied to the agent
        /// workflow key.
        /// </summary>
        public QueueCollection WhereNotAssignedToAnotherAgentCallflow()
        {
            BeginWhereGroup();
            Where(QueueBase.Properties.FKAgentWorkflow, Guid.Empty, CriteriaOperator.Equals,CombinationOperator.Or);
            WhereIsNull(QueueBase.Properties.FKAgentWorkflow, CombinationOperator.Or);
            EndWhereGroup();

            return this;
        }
        /// <summary>
        /// Same grouped Empty-or-null test, applied to the media workflow key.
        /// </summary>
        public QueueCollection WhereNotAssignedToAnotherMediaCallflow()
        {
            BeginWhereGroup();
            Where(QueueBase.Properties.FKMediaWorkflow, Guid.Empty, CriteriaOperator.Equals, CombinationOperator.Or);
            WhereIsNull(QueueBase.Properties.FKMediaWorkflow, CombinationOperator.Or);
            EndWhereGroup();

            return this;
        }

        /// <summary>
        /// Each static clause lists one MediaServerCollection node-type set with Or, so a queue
        /// matches if its media server type is any member of that set. The clauses are public so
        /// other queries can combine them.
        /// </summary>
        public static WhereInfo AllMccOnlyClause()
        {
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.MCCNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		public static WhereInfo VoiceOnlyClause()
		{
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.VoiceNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		public static WhereInfo SIPOnlyClause()
		{
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.SIPNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		public static WhereInfo ChatOnlyClause()
		{
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.ChatNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		public static WhereInfo EmailOnlyClause()
		{
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.EmailNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		public static WhereInfo OpenMediaOnlyClause()
		{
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.OpenMediaNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		public static WhereInfo SmsOnlyClause()
		{
			return new WhereInfo(QueueBase.Properties.MediaServerType, MediaServerCollection.SMSNodeTypes.Cast<object>().ToList(), CriteriaOperator.Equals, CombinationOperator.Or);
		}

		#endregion Public

		#region Protected

        /// <summary>
        /// Ordering by Name is added before the criteria is built, so GetOrderBy includes it. The
        /// criteria carries the table name, ordering and current where clauses to
        /// QueueBaseLookupValueCommand, which runs through the data portal.
        /// </summary>
        public IList<QueueBaseLookupValue> LoadQueueBaseLookupValuesList()
        {
            OrderBy(QueueBase.Properties.Name);
            IList<QueueBaseLookupValue> aResult;
            EntityCollectionCriteria aCriteria = new EntityCollectionCriteria(typeof(QueueCollection), QueueBase.Properties.GetAll())
            {
                TableName = TableName,
                OrderByInfos = GetOrderBy(),
                WhereInfos = GetWhereInfos(),
            };

            try
            {
                // The command's Result holds the lookup values produced by the data portal
                // execution.
                aResult = DataPortal.Execute<QueueBaseLookupValueCommand>(new QueueBaseLookupValueCommand(aCriteria)).Result;
            }
            catch (DataPortalException ex)
            {
                // When the underlying cause is a ConfigException it is thrown directly, so callers
                // see the configuration error instead of the portal wrapper; any other portal
                // failure is rethrown unchanged.
                if (ex.GetBaseException() is ConfigException)
                    throw ex.GetBaseException();
                else
                    throw;
            }

            return aResult;
        }

        /// <summary>
        /// Besides the base fields, CSV rows for queues must supply Reporting, MediaServerRefId,
        /// Dialable and BusinessHoursRefId.
        /// </summary>
        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            var mandatoryFields = base.GetMandatoryCSVFields();
            mandatoryFields.Add(QueueBase.Properties.Reporting);
            mandatoryFields.Add(QueueBase.Properties.MediaServerRefId);
            mandatoryFields.Add(QueueBase.Properties.Dialable);
            mandatoryFields.Add(QueueBase.Properties.BusinessHoursRefId);

            return mandatoryFields;
        }

        /// <summary>
        /// The literal NONE returns null. A GUID value is looked up by ID. Any other text is tried
        /// against Reporting, then Name, then Dialable, and the first group found wins. For
        /// example, "Sales" is first searched as a Reporting value and only then as a name.
        /// </summary>
        private AgentGroup FindAgentGroup(object reporting)
        {
            if (reporting.Equals("NONE"))
                return null;

            Guid gID = Guid.Empty;
            AgentGroup group = null;

            if (Guid.TryParse(reporting.ToString(), out gID))
                group = AgentGroup.GetByID(gID);
            else
            {
            group = new AgentGroupCollection().Where(AgentGroup.Properties.Reporting, reporting.ToString()).Load().FirstOrDefault();

                if (group == null)
                    group = new AgentGroupCollection().Where(AgentGroup.Properties.Name, reporting.ToString()).Load().FirstOrDefault();

                if (group == null)
                    group = new AgentGroupCollection().Where(AgentGroup.Properties.Dialable, reporting.ToString()).Load().FirstOrDefault();

            }

            return group;
        }

        /// <summary>
        /// Compares against the upper-case, space-free forms AGENTGROUPMEMBER1 to
        /// AGENTGROUPMEMBER3. For example, AGENTGROUPMEMBER2 returns 2, and every other name
        /// returns 4.
        /// </summary>
        private int GetPositionByPropertyName(string propName)
        {
            if (propName == "Agent Group Member 1".Replace(" ", "").ToUpper())
                return 1;
            if (propName == "Agent Group Member 2".Replace(" ", "").ToUpper())
                return 2;
            if (propName == "Agent Group Member 3".Replace(" ", "").ToUpper())
                return 3;
            return 4;
        }

        /// <summary>
        /// A GUID string is returned as parsed. Otherwise the first business schedule whose name
        /// matches ignoring case supplies the ID, and when nothing matches Guid.Empty is returned.
        /// </summary>
        private Guid MapBusinessHourRefId(string value)
        {
            var valueString = value;
            var id = Guid.Empty;
            if (!Guid.TryParse(valueString, out id))
            {
                var schedule = BusinessScheduleCollection.GetAll().FirstOrDefault(hours => hours.Name.ToUpper() == valueString.ToUpper());

                if (schedule != null)
                    id = schedule.ID;
            }
            return id;
        }

        /// <summary>
        /// Routes one CSV cell by column name. Member columns attach agent groups, the business
        /// hours column becomes a schedule ID, the media server column resolves a server and also
        /// sets QueueType, and every other column goes to the base mapping unchanged. The value
        /// must not be null, because ToString is called on it first.
        /// </summary>
        protected override void MapPropertyValue(QueueBase target, string propertyName, object value)
        {
            var valueString = value.ToString().ToUpper();
            // Any column whose name contains MEMBER is treated as an agent group member column.
            if (propertyName.ToUpper().Contains("MEMBER"))
            {
                var group = FindAgentGroup(value);
                var member_pos = GetPositionByPropertyName(propertyName.ToUpper());
                if (group != null)
                {
                    // Positions are 1-based and the member list is 0-based; for example, position
                    // 4 is inserted at index 3.
                    target.AddCSVMemberAt(member_pos - 1, group);
                }
                else
                {
                    // A member cell that resolves to no group stops the row's import with
                    // KeyNotFoundException.
                    throw new KeyNotFoundException(String.Format("Agent member [{0}] can not be found in the agent collection. Please ensure all required agents are created before importing queues.", value));
                }
            }
            else if (propertyName.ToUpper() == QueueBase.Properties.BusinessHoursRefId.Name.ToUpper())
            {
                // The cell text is replaced by the resolved schedule ID, or Guid.Empty when no
                // schedule matches.
                var barid = MapBusinessHourRefId(value.ToString());
                base.MapPropertyValue(target, propertyName, barid);
            }
            else
            {
                if (propertyName.ToUpper().Equals(QueueBase.Properties.MediaServerRefId.Name.ToUpper()))
                {
                    MediaServerBase ms = null;

                    // TRUE selects the first voice-only media server. FALSE leaves ms null, so the
                    // warning branch below runs and the column is not set.
                    if (valueString == "TRUE")
                        ms = new MediaServerCollection().WhereIsVoiceOnly().Load().FirstOrDefault();
					else if (valueString != "FALSE")
                    {
                        var exists = false;
                        var lguid = Guid.Empty;

                        // A GUID is looked up by ID. Other text is compared with each server name
                        // after trimming and upper-casing, because valueString is already
                        // upper-case.
                        exists = Guid.TryParse(valueString, out lguid);
						ms = exists
							? MediaServerBase.GetByID(lguid)
							: new MediaServerCollection().Load().FirstOrDefault(entity => entity.Name.Trim().ToUpper() == valueString);

						// Logs every existing server name at DEBUG so a failed name match can be
						// compared against the available servers.
						if ( ms == null )
						{
							var msNames = from item in new MediaServerCollection().Load() select item.Name;
							Logger.Log( Level.DEBUG, $"CSV Import: Seaching for media server with name [{valueString}]. Current media servers are [{ string.Join( "|", msNames.ToList() ) }]" );
						}
					}

					if (ms != null)
                    {
                        // Only a server on a valid multitenant site is stored, along with the
                        // QueueType derived from it. With site-based security the import is
                        // aborted; without it, neither property is set and mapping continues.
                        if (IsValidMultitenantSite(ms.SiteRefId))
                        {
                            base.MapPropertyValue(target, propertyName, ms.ID);
							base.MapPropertyValue(target, QueueBase.Properties.QueueType.Name, DetermineQueueType(ms));
                        }
                        else
                            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
                            {
                                var message = $"CSV Import: Import is unable to find a matching media server. This is a multitenant site, the requested media server may not be available to the current user.";
                                Logger.Log(Level.WARN, message);
                                throw new ImportException(message);
                            }
                    }
					else
					{
						// With no matching server the method returns without setting the column,
						// so the rest of the row still imports.
						Logger.Log( Level.WARN, $"CSV Import: Import is unable to find a matching media server. Specified value = [{valueString}]" );
						return;
					}
                }
                else
                    base.MapPropertyValue(target, propertyName, value);
            }
        }

        /// <summary>
        /// Queues are tied to a site through their media server reference rather than through a
        /// site column of their own.
        /// </summary>
        protected override QueueCollection WhereAssociatedToSite()
        {
            return Helper.WhereAssociatedToSiteThroughMediaServer(this, QueueBase.Properties.MediaServerRefId);
        }

        /// <summary>
        /// Starts from Voice, which is kept for a null server and for the MCC, ATTENDANT and MTCP
        /// families. The SIP family gives SIP only when the server type is SIP_MEDIA_SERVER; any
        /// other SIP type stays Voice. Path is never produced here.
        /// </summary>
        private QueueType DetermineQueueType(MediaServerBase ms)
        {
            var type = QueueType.Voice;
			if (ms == null)
				return type;

			switch (ms.MediaServerFamilyType)
			{
				case NodeFamilies.MCC:
				case NodeFamilies.ATTENDANT:
				case NodeFamilies.MTCP:
					break;
				case NodeFamilies.EMAIL:
					type = QueueType.Email;
					break;
				case NodeFamilies.CHAT:
					type = QueueType.Chat;
					break;
				case NodeFamilies.SMS:
					type = QueueType.Sms;
					break;
				case NodeFamilies.OPENMEDIA:
					type = QueueType.OpenMedia;
					break;
				case NodeFamilies.SIP:
					type = ms.MediaServerType == NodeTypes.SIP_MEDIA_SERVER ? QueueType.SIP : QueueType.Voice;
					break;
				default:
					break;
			}
			return type;
        }
        #endregion Protected

        #region Properties
        /// <summary>
        /// Returns the QueueBase entity table, which LoadQueueBaseLookupValuesList also passes into
        /// its criteria.
        /// </summary>
        protected override string TableName
        {
        	get
        	{
				return Entity<QueueBase>.TableName;
        	}
        }

        /// <summary>
        /// Produces one clause per listed type joined by " | ", e.g. [DeviceType] = "QueueBase" |
        /// [DeviceType] = "MultimediaQueueBase" and so on for all nine types, so changes to any
        /// queue subtype match the filter.
        /// </summary>
        protected override string EntityDataChangedExpressionFilter
        {
            get
            {
                return string.Join(" | ", new Type[]{
                                    typeof(QueueBase),
                                    typeof(MultimediaQueueBase),
                                    typeof(VoiceQueue),
                                    typeof(OpenMediaQueue),
                                    typeof(ChatQueue),
                                    typeof(RingGroup),
                                    typeof(EmailQueue),
                                    typeof(SMSQueue),
                                    typeof(SIPQueue)
                            }.Select(type => string.Format("[DeviceType] = \"{0}\"", type.Name)));
            }
        }

        #endregion Properties

        #region Types

        #endregion Types

        /// <summary>
        /// When the row includes the media server reference column, the stored QueueType picks the
        /// concrete class. Voice and Path both become VoiceQueue, and an unknown type throws
        /// NotSupportedException. Without that column a plain QueueBase is built.
        /// </summary>
        protected override QueueBase CreateEntity(Reusable.IQueryResult aQueryResult)
        {
            QueueBase lQueue;
            if (aQueryResult.GetReader().FieldExists(QueueBase.Properties.MediaServerRefId.FieldName))
            {
				var lMediaServerId = aQueryResult.GetField<Guid>(QueueBase.Properties.MediaServerRefId.FieldName);
				// The cached lookup list is tried first, and the database is read only when the ID
				// is missing from it.
				IMediaServer lNodeType = LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(ms => ms.ID.Equals(lMediaServerId));
                if (lNodeType == null)
                {
					Logger.Log(Level.WARN, "QueueCollection - CreateEntity - Lookup manager returning null for media server id {0}.  We have to fetch it from db.", lMediaServerId);
					lNodeType = MediaServerBase.GetByID(lMediaServerId);
				}
                // A media server that cannot be found is only logged; construction of the queue
                // still continues.
                if (lNodeType == null)
                {
                    Logger.Log(Level.ERROR, "QueueCollection - CreateEntity - Media server is null.");
                }
                switch (aQueryResult.GetField<QueueType>(QueueBase.Properties.QueueType.FieldName))
                {
                    case QueueType.Voice:
					case QueueType.Path:
						lQueue = (new VoiceQueue(aQueryResult, true));
                        break;
                    case QueueType.RingGroup:
                        lQueue = new RingGroup(aQueryResult, true);
                        break;
                    case QueueType.Email:
                        lQueue = new EmailQueue(aQueryResult, true);
                        break;
                    case QueueType.OpenMedia:
                        lQueue = new OpenMediaQueue(aQueryResult, true);
                        break;
                    case QueueType.Chat:
                        lQueue = new ChatQueue(aQueryResult, true);
                        break;
                    case QueueType.Sms:
                        lQueue = new SMSQueue(aQueryResult, true);
                        break;
                    case QueueType.SIP:
                        lQueue = new SIPQueue(aQueryResult, true);
                        break;
                    default:
                        throw new NotSupportedException(string.Format("Queue type {0} is not supported", aQueryResult.GetField<QueueType>(QueueBase.Properties.QueueType.FieldName)));
                }
            }
            else
				lQueue = new QueueBase(aQueryResult, true);

            // Extended attributes are loaded for each created queue, whichever branch built it.
            lQueue.LoadExtendedAttributes();

            return lQueue;
        }

        /// <summary>
        /// Membership is decided through PlaylistQueueMembership rows keyed by playlist ID, with
        /// each row mapped to its QueueRefId; the result is ordered by queue name.
        /// </summary>
        private QueueCollection WhereMusicOnHoldMembership(Guid aPlaylistId, bool aReturnNonMembers)
        {
            return WhereMembership<PlaylistQueueMembershipCollection, PlaylistQueueMembership>(PlaylistQueueMembership.Properties.PlayListRefId, aPlaylistId, aReturnNonMembers, aMember => aMember.QueueRefId).OrderBy(QueueBase.Properties.Name);
        }
    }
}
