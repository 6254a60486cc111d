/*
 * Holds media-server configuration rows read from tblEnterpriseConfig_Node as a typed collection,
 * together with static groupings of NodeTypes used to filter them. Each filter method adds
 * criteria to this same instance and returns it, so calls chain: for example,
 * collection.WhereIsNotHistorical().WhereIsElderix(). The three lookup loaders copy the
 * collection's current ordering and filters into an EntityCollectionCriteria and run a command
 * through the CSLA DataPortal, so filters must be added before a loader is called. When rows are
 * materialized as entities, CreateEntity picks the concrete media-server subclass from each row's
 * FKNodeType and then loads its extended attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.SIP;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable()]
    public class MediaServerCollection : EntityCollection<MediaServerCollection, MediaServerBase>
    {
        #region MediaServerBase Node Edit Type

        /// <summary>
        /// Holds the same members as All3300MediaServerTypes plus SX200Types combined. Each list in
        /// this region is written out on its own, and only InqueueNodeTypes is derived from others,
        /// so adding a node type to one list does not add it to any other.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> ElderixNodeTypes = new List<NodeTypes>(){NodeTypes.ICP3300Integrated,
                                                                                                                                NodeTypes.ICP3300Integrated2,
                                                                                                                                NodeTypes.SX200Base,
                                                                                                                                NodeTypes.SX200LX,
                                                                                                                                NodeTypes.SX200ICP,
                                                                                                                                NodeTypes.Max32,
                                                                                                                                NodeTypes.Max60
                                                                                                                    };

        /// <summary>
        /// Same as ElderixNodeTypes plus Callator5000.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> ElderixCallatorNodeTypes = new List<NodeTypes>() {NodeTypes.ICP3300Integrated,
                                                                                                                                        NodeTypes.ICP3300Integrated2,
                                                                                                                                        NodeTypes.SX200Base,
                                                                                                                                        NodeTypes.SX200LX,
                                                                                                                                        NodeTypes.SX200ICP,
                                                                                                                                        NodeTypes.Max32,
                                                                                                                                        NodeTypes.Max60,
                                                                                                                                        NodeTypes.Callator5000};

        public static readonly IEnumerable<NodeTypes> All3300MediaServerTypes = new List<NodeTypes>() { NodeTypes.ICP3300Integrated,
                                                                                                                                        NodeTypes.ICP3300Integrated2,
                                                                                                                                    };
        /// <summary>
        /// These five types all materialize as SX200MediaServer in CreateEntity.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> SX200Types = new List<NodeTypes>() {NodeTypes.SX200Base,
                                                                                                                NodeTypes.SX200LX,
                                                                                                                NodeTypes.SX200ICP,
                                                                                                                NodeTypes.Max32,
                                                                                                                NodeTypes.Max60 };

        /// <summary>
        /// Holds OnboardVoiceNodeTypes plus SIP, which is on-board voice plus off-board voice.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> VoiceNodeTypes = new List<NodeTypes>(){NodeTypes.ICP3300Integrated,
                                                                                                                            NodeTypes.ICP3300Integrated2,
                                                                                                                            NodeTypes.SX200Base,
                                                                                                                            NodeTypes.SX200LX,
                                                                                                                            NodeTypes.SX200ICP,
                                                                                                                            NodeTypes.Max32,
                                                                                                                            NodeTypes.Max60,
                                                                                                                            NodeTypes.Callator5000,
                                                                                                                            NodeTypes.SIP
                                                                                                            };

        /// <summary>
        /// Holds the same members as ElderixCallatorNodeTypes. It is kept as a separate list, so
        /// the two must be edited together to stay equal.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> OnboardVoiceNodeTypes = new List<NodeTypes>(){NodeTypes.ICP3300Integrated,
                                                                                                                                    NodeTypes.ICP3300Integrated2,
                                                                                                                                    NodeTypes.SX200Base,
                                                                                                                                    NodeTypes.SX200LX,
                                                                                                                                    NodeTypes.SX200ICP,
                                                                                                                                    NodeTypes.Max32,
                                                                                                                                    NodeTypes.Max60,
                                                                                                                                    NodeTypes.Callator5000};

        public static readonly IEnumerable<NodeTypes> OffboardVoiceNodeTypes = new List<NodeTypes>() { NodeTypes.SIP };

        /// <summary>Lync front ends (the UCMA platform's media servers).</summary>
        public static readonly IEnumerable<NodeTypes> LyncNodeTypes = new List<NodeTypes>() { NodeTypes.Lync, NodeTypes.LyncNode };

        /// <summary>
        /// Chat, Email, OpenMedia and SMS each map to their own subclass in CreateEntity.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> MCCNodeTypes = new List<NodeTypes>(){NodeTypes.Chat,
                                                                                                                    NodeTypes.Email,
                                                                                                                    NodeTypes.OpenMedia,
                                                                                                                    NodeTypes.SMS,
                                                                                                                };

        /// <summary>
        /// Static field initializers run in declaration order. This line must stay below
        /// OffboardVoiceNodeTypes and MCCNodeTypes, otherwise Concat receives null and type
        /// initialization fails. ToList materializes the result once, giving SIP, Chat, Email,
        /// OpenMedia, SMS.
        /// </summary>
        public static readonly IEnumerable<NodeTypes> InqueueNodeTypes = OffboardVoiceNodeTypes.Concat(MCCNodeTypes).ToList();

        public static readonly IEnumerable<NodeTypes> OpenMediaNodeTypes = new List<NodeTypes>(){NodeTypes.OpenMedia};

        public static readonly IEnumerable<NodeTypes> EmailNodeTypes = new List<NodeTypes>(){NodeTypes.Email};

        public static readonly IEnumerable<NodeTypes> OpenMediaEmailNodeTypes = new List<NodeTypes>(){NodeTypes.OpenMedia,
                                                                                                                                                NodeTypes.Email};
        public static readonly IEnumerable<NodeTypes> ChatNodeTypes = new List<NodeTypes>() { NodeTypes.Chat };

        public static readonly IEnumerable<NodeTypes> SMSNodeTypes = new List<NodeTypes>() { NodeTypes.SMS };

        public static readonly IEnumerable<NodeTypes> SIPNodeTypes = new List<NodeTypes>() { NodeTypes.SIP };

        #endregion

        public MediaServerCollection() { }
 
        #region use for only restricted list

        private MediaServerCollection(IDataReader aDataReader)
			: base(aDataReader)
		{ }

        /// <summary>
        /// Internal factory that builds a collection straight from an open data reader through the
        /// private constructor; the base class consumes the reader.
        /// </summary>
        internal static MediaServerCollection Get(IDataReader aDataReader)
        {
            return new MediaServerCollection(aDataReader);
        }
        #endregion

        #region Extended where claues

        /// <summary>
        /// Wraps the single type in an array so it goes through the same grouped OR logic;
        /// Where(NodeTypes.SIP) yields a group holding one condition.
        /// </summary>
        public MediaServerCollection Where(NodeTypes nodeType)
        {
            return Where(new NodeTypes[] { nodeType });
        }

        /// <summary>
        /// Adds one equality condition per type, joined by OR inside a group, so Where(new[]{
        /// Email, OpenMedia }) produces (MediaServerType = Email OR MediaServerType = OpenMedia).
        /// An empty sequence opens and closes a group with no conditions in it. The group itself is
        /// combined with filters added earlier or later by the base class.
        /// </summary>
        public MediaServerCollection Where(IEnumerable<NodeTypes> nodeTypes)
        {
            // The begin/end pair keeps the ORed conditions together, so they do not mix with
            // criteria added before or after this call.
            BeginWhereGroup();
            foreach (NodeTypes nodeType in nodeTypes)
            {
                Where(MediaServerBase.Properties.MediaServerType, nodeType, CriteriaOperator.Equals, CombinationOperator.Or);
            }
            EndWhereGroup();

            return this;
        }

        /// <summary>
        /// Same grouped OR pattern over primary keys; three IDs give (ID = a OR ID = b OR ID = c).
        /// </summary>
        public MediaServerCollection WhereByIDs(List <Guid> IDs)
        {
            BeginWhereGroup();
            foreach (Guid ID in IDs)
            {
                Where(MediaServerBase.Properties.ID, ID, CriteriaOperator.Equals, CombinationOperator.Or);
            }
            EndWhereGroup();

            return this;
        }

        /// <summary>
        /// Every node type except AnalogStation passes, including Lync nodes and types found in no
        /// list above.
        /// </summary>
        public MediaServerCollection WhereIsProgrammable()
        {
            return this.WhereNotIn(MediaServerBase.Properties.MediaServerType, new NodeTypes[] { NodeTypes.AnalogStation });
        }

        /// <summary>
        /// Uses the same filter as WhereIsDeviceMediaOnly: the eight on-board voice types plus SIP.
        /// </summary>
        public MediaServerCollection WhereIsVoiceOnly()
        {
            return this.Where(VoiceNodeTypes);
        }

        /// <summary>
        /// Media servers whose media are devices (the voice nodes).
        /// </summary>
        public MediaServerCollection WhereIsDeviceMediaOnly()
        {
            return this.Where(VoiceNodeTypes);
        }

        /// <summary>
        /// Media servers of the multimedia kinds (chat, email, open media, SMS).
        /// </summary>
        public MediaServerCollection WhereIsMultiMediaOnly()
        {
            return this.Where(MCCNodeTypes);
        }

        /// <summary>
        /// Uses the same filter as WhereIsSyncable; SIP is left out.
        /// </summary>
        public MediaServerCollection WhereIsOnBoardVoiceOnly()
        {
            return this.Where(OnboardVoiceNodeTypes);
        }

        /// <summary>
        /// Media servers whose PBX configuration the sync reads (ExecuteSync, the on-board voice nodes).
        /// </summary>
        public MediaServerCollection WhereIsSyncable()
        {
            return this.Where(OnboardVoiceNodeTypes);
        }

        public MediaServerCollection WhereIsElderix()
        {
            return this.Where(ElderixNodeTypes);
        }

        /// <summary>
        /// Uses the same filter as WhereIsOffBoardVoiceOnly, because SIP is the only off-board
        /// voice type.
        /// </summary>
        public MediaServerCollection WhereIsSIPOnly()
        {
            return Where(NodeTypes.SIP);
        }

        public MediaServerCollection WhereIsCallator5000Only()
        {
            return Where(NodeTypes.Callator5000);
        }

        public MediaServerCollection WhereIsOffBoardVoiceOnly()
        {
            return Where(NodeTypes.SIP);
        }
        
        public MediaServerCollection WhereIsChatOnly()
        {
            return this.Where(NodeTypes.Chat);
        }

        public MediaServerCollection WhereIsEmailOnly()
        {
            return this.Where(NodeTypes.Email);
        }

        public MediaServerCollection WhereIsOpenMediaOnly()
        {
            return this.Where(NodeTypes.OpenMedia);
        }

        public MediaServerCollection WhereIsSmsOnly()
        {
            return this.Where(NodeTypes.SMS);
        }

        public MediaServerCollection WhereIsEmailOrOpenMediaOnly()
        {
            return this.Where(new NodeTypes[] { NodeTypes.Email, NodeTypes.OpenMedia });
        }

        /// <summary>
        /// The site filter is delegated to the shared helper used by other entity collections, so
        /// it matches their site-association rule.
        /// </summary>
        protected override MediaServerCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<MediaServerCollection, MediaServerBase>(this);
        }

        /// <summary>
        /// Matches rows whose CarrierPlanRefID column is null; a row with any non-null reference is
        /// excluded.
        /// </summary>
        public MediaServerCollection WhereIsNotAssignedToCarrierPlan()
        {
            return this.WhereIsNull(MediaServerBase.Properties.CarrierPlanRefID);
        }

        /// <summary>
        /// Same filter as WhereIsCallator5000Only, written as a direct property comparison instead
        /// of through the OR group.
        /// </summary>
        public MediaServerCollection WhereIsCallatorOnly()
        {
            return Where(MediaServerBase.Properties.MediaServerType, NodeTypes.Callator5000);
        }

        /// <summary>
        /// Compares IsHistorical to false directly instead of going through a grouped OR.
        /// </summary>
        public MediaServerCollection WhereIsNotHistorical()
        {
            return Where(MediaServerBase.Properties.IsHistorical, false);
        }
        #endregion

        #region Lookup method
        /// <summary>
        /// Builds the query from this collection's own state, then runs it remotely through a
        /// command object. The criteria take every MediaServerBase property, this collection's
        /// table, and the orderings and filters accumulated so far, and the command returns light
        /// MediaServerBaseLookupValue rows instead of full entities.
        /// </summary>
        public IList<MediaServerBaseLookupValue> LoadMediaServerBaseLookupValuesList()
        {
            // This ordering is applied to the collection itself before GetOrderBy is read, so it
            // ends up in the criteria.
            OrderBy(MediaServerBase.Properties.Name);

            IList<MediaServerBaseLookupValue> lookupValueList;
            EntityCollectionCriteria criteria = new EntityCollectionCriteria(typeof(MediaServerCollection), MediaServerBase.Properties.GetAll());
            criteria.TableName = this.TableName;
            criteria.OrderByInfos = GetOrderBy();
            criteria.WhereInfos = GetWhereInfos();

            try
            {
                MediaServerBaseLookupValueCommand cmd = new MediaServerBaseLookupValueCommand(criteria);
                // DataPortal.Execute returns the executed command, so Result is read from the
                // returned instance rather than from the one that was constructed.
                cmd = DataPortal.Execute(cmd);
                lookupValueList = cmd.Result;
            }
            catch (DataPortalException ex)
            {
                // When the innermost cause is a ConfigException, that exception is thrown on its
                // own instead of wrapped. Callers can then catch ConfigException directly, though
                // its stack trace restarts here.
                if (ex.GetBaseException() is ConfigException)
                {
                    throw ex.GetBaseException();
                }
                else
                {
                    // Any other failure rethrows the original DataPortalException with its stack
                    // intact.
                    throw;
                }
            }

            return lookupValueList;
        }

        /// <summary>
        /// Follows the same flow as LoadMediaServerBaseLookupValuesList, but reads the ICP3300
        /// property set and its own view.
        /// </summary>
        public IList<ICP3300MediaServerLookupValue> LoadICP3300MediaServerLookupValuesList()
        {
            OrderBy(MediaServerBase.Properties.Name);

            IList<ICP3300MediaServerLookupValue> lookupValueList;
            EntityCollectionCriteria criteria = new EntityCollectionCriteria(typeof(MediaServerCollection), ICP3300MediaServer.Properties.GetAll());
            // The criteria still name MediaServerCollection, but the query reads this view.
            // Filters added through this collection are sent unchanged, so they must refer to
            // columns the view also exposes.
            criteria.TableName = "vw_ICP3300MediaServer";  //hack to use different view
            criteria.OrderByInfos = GetOrderBy();
            criteria.WhereInfos = GetWhereInfos();

            try
            {
                Icp3300MediaServerLookupValueCommand cmd = new Icp3300MediaServerLookupValueCommand(criteria);
                cmd = DataPortal.Execute(cmd);
                lookupValueList = cmd.Result;
            }
            catch (DataPortalException ex)
            {
                if (ex.GetBaseException() is ConfigException)
                {
                    throw ex.GetBaseException();
                }
                else
                {
                    throw;
                }
            }

            return lookupValueList;
        }

        /// <summary>
        /// Same pattern, reading the Callator5000 view and its property set.
        /// </summary>
        public IList<Callator5000MediaServerLookupValue> LoadCallator5000MediaServerLookupValuesList()
        {
            OrderBy(MediaServerBase.Properties.Name);

            IList<Callator5000MediaServerLookupValue> lookupValueList;
            // The property set comes from Callator5000MediaServer, while the ordering still uses
            // the base Name property.
            EntityCollectionCriteria criteria = new EntityCollectionCriteria(typeof(MediaServerCollection), Callator5000MediaServer.Properties.GetAll());
            criteria.TableName = "vw_Callator5000MediaServer";  //hack to use different view
            criteria.OrderByInfos = GetOrderBy();
            criteria.WhereInfos = GetWhereInfos();

            try
            {
                Callator5000MediaServerLookupValueCommand cmd = new Callator5000MediaServerLookupValueCommand(criteria);
                cmd = DataPortal.Execute(cmd);
                lookupValueList = cmd.Result;
            }
            catch (DataPortalException ex)
            {
                if (ex.GetBaseException() is ConfigException)
                {
                    throw ex.GetBaseException();
                }
                else
                {
                    throw;
                }
            }

            return lookupValueList;
        }
        #endregion

        #region Entity Operations

        /// <summary>
        /// The base table used by default queries and by LoadMediaServerBaseLookupValuesList; the
        /// ICP3300 and Callator5000 loaders replace it with their views.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "tblEnterpriseConfig_Node";
            }
        }

        /// <summary>
        /// Builds an OR expression that matches data-change notifications for any listed
        /// media-server type. A media-server type left out of this array is not matched by the
        /// filter.
        /// </summary>
        protected override string EntityDataChangedExpressionFilter
        {
            get
            {
                var entities = new Type[] {
                    typeof(MediaServerBase),
                    typeof(ICP3300MediaServer),
                    typeof(Callator5000MediaServer),
                    typeof(MCCMediaServer),
                    typeof(VoiceMediaServerBase),
                    typeof(EmailMediaServer),
                    typeof(ChatMediaServer),
                    typeof(OpenMediaMediaServer),
                    typeof(SmsMediaServer),
                    typeof(SX200MediaServer),
                    typeof(SIPMediaServer)
                };

                // Produces text such as [DeviceType] = "MediaServerBase" | [DeviceType] =
                // "ICP3300MediaServer" | ..., quoting each short type name.
                var result = string.Join(" | ", entities.Select(type => $"[DeviceType] = \"{type.Name}\""));
                return result;
            }
        }

        /// <summary>
        /// Called per result row. It chooses the concrete subclass from the stored node type, so
        /// the same collection can hold mixed media-server kinds.
        /// </summary>
        protected override MediaServerBase CreateEntity(IQueryResult aQueryResult)
        {
            MediaServerBase mediaServer;

            // The stored integer is cast without a range check; a value that no case names, such
            // as AnalogStation or an unknown number, falls through to default.
            switch ((NodeTypes)aQueryResult.GetField<int>("FKNodeType"))
            {
                case NodeTypes.ICP3300Integrated:
                    mediaServer = new ICP3300MediaServer(aQueryResult, true);
                    break;
                case NodeTypes.ICP3300Integrated2:
                    mediaServer = new ICP3300MediaServer(aQueryResult, true);
                    break;
                case NodeTypes.Email:
                    mediaServer = new EmailMediaServer(aQueryResult, true);
                    break;
                case NodeTypes.OpenMedia:
                    mediaServer = new OpenMediaMediaServer(aQueryResult, true);
                    break;
                case NodeTypes.Chat:
                    mediaServer = new ChatMediaServer(aQueryResult, true);
                    break;
                case NodeTypes.SMS:
                    mediaServer = new SmsMediaServer(aQueryResult, true);
                    break;
                case NodeTypes.Callator5000:
                    mediaServer = new Callator5000MediaServer(aQueryResult, true);
                    break;
                case NodeTypes.SX200Base:
                case NodeTypes.SX200LX:
                case NodeTypes.SX200ICP:
                case NodeTypes.Max32:
                case NodeTypes.Max60:
                    // Max32 and Max60 share the SX200 class, like the three SX200 variants.
                    mediaServer = new SX200MediaServer(aQueryResult, true);
                    break;
                case NodeTypes.SIP:
                    mediaServer = new SIPMediaServer(aQueryResult, true);
                    break;
                case NodeTypes.Lync:
                case NodeTypes.LyncNode:
                    // Both Lync node types become the front-end class from the OCS namespace.
                    mediaServer = new OCS.FrontEndMediaServer(aQueryResult, true);
                    break;
                default:
                    // Unmatched types still load, as plain MediaServerBase without
                    // subclass-specific fields.
                    mediaServer = new MediaServerBase(aQueryResult, true);
                    break;
            }
            // Runs for every row after construction, whichever subclass was chosen.
            mediaServer.LoadExtendedAttributes();
            return mediaServer;
        }

        /// <summary>
        /// Deletes from this collection go through the media-server-specific delete command, which
        /// receives the entity criteria, the entities and the current filters.
        /// </summary>
        internal override DeleteCommand<MediaServerCollection, MediaServerBase> GetDeleteCommand(IEnumerable<Entity<MediaServerBase>.EntityCriteria> aCriteria, IEnumerable<MediaServerBase> aEntities, IEnumerable<WhereInfo> aWhereInfos)
        {
            return new MediaServerDeleteCommand(aCriteria, aEntities, aWhereInfos);
        }
        #endregion
    }
}
