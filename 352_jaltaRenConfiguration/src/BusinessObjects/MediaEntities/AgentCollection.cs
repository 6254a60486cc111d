/*
 * Builds filtered, ordered views over agent records and holds the rules for importing them.
 * Instance filters such as real-time, active, group membership and employee assignment are added
 * as clauses through the EntityCollection base and chained, while static methods return
 * stand-alone media-type clauses. Quick setup goes through a data portal command. The list of
 * mandatory CSV import columns depends on the current licence. The base class gets its table name
 * and site filter from the overrides at the end.
 */
using Csla;
using Csla.Core;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable()]
    public class AgentCollection :EntityCollection<AgentCollection, Agent>
    {
        #region "Constructors"
        public AgentCollection()
            : base()
        {
        }

        /// <summary>
        /// Fills the collection from an already opened reader, and is open only to code in this
        /// assembly.
        /// </summary>
        internal AgentCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }
        #endregion

        #region "Business Methods"
        public AgentCollection WhereIsRealTime()
        {
            return Where<Boolean>(Agent.Properties.IsRealTime, true);
        }
        public AgentCollection WhereIsActive()
        {
            return Where<Boolean>(Agent.Properties.IsActive, true);
        }
        /// <summary>
        /// When aReturnNonMembers is true, this passes that choice on to WhereMembership, which
        /// picks the agents that are not in aGroup.
        /// </summary>
        public AgentCollection Where(AgentGroup aGroup, Boolean aReturnNonMembers)
        {
            return WhereMembership(aGroup, aReturnNonMembers);
        }
        /// <summary>
        /// The as cast gives null when qsinfo is not a QuickSetupInfoAgent, and the command is then
        /// built with null. The command runs through the data portal, and its Result is returned.
        /// </summary>
        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsinfo)
        {
            return DataPortal.Execute<QuickSetupAgentCommand>(new QuickSetupAgentCommand(qsinfo as QuickSetupInfoAgent)).Result;
        }
        /// <summary>
        /// Each of these media-type clauses is joined to the others with And, so two of them
        /// together would need an agent to have two server types.
        /// </summary>
        public static WhereInfo SmsOnlyClause()
        {
            return new WhereInfo(Agent.Properties.MediaServerType, NodeTypes.SMS, CombinationOperator.And);
        }
        public static WhereInfo ChatOnlyClause()
        {
            return new WhereInfo(Agent.Properties.MediaServerType, NodeTypes.Chat, CombinationOperator.And);
        }
        public static WhereInfo EmailOnlyClause()
        {
            return new WhereInfo(Agent.Properties.MediaServerType, NodeTypes.Email, CombinationOperator.And);
        }

        public static WhereInfo OpenMediaOnlyClause()
        {
            return new WhereInfo(Agent.Properties.MediaServerType, NodeTypes.OpenMedia, CombinationOperator.And);
        }
        /// <summary>
        /// Voice has two node types, so this clause uses an In test over both of them and not a
        /// single equality test.
        /// </summary>
        public static WhereInfo VoiceOnlyClause()
        {
            var voiceOnly = new List<object>() { NodeTypes.Automatic, NodeTypes.Manual };
            return new WhereInfo(Agent.Properties.MediaServerType, voiceOnly, CriteriaOperator.In, CombinationOperator.And);
        }
        /// <summary>
        /// Returns this same instance. The clause is added inside an Or group, and the result of
        /// the Where call is not used.
        /// </summary>
        public AgentCollection GetEmployeeAgents(Guid ID)
        {
            this.BeginWhereGroup(CombinationOperator.Or);
            this.Where<Guid>(Agent.Properties.EmployeeRefId, ID);
            this.EndWhereGroup();
            return this;
        }
        public AgentCollection GetEmployeeNonAgents()
        {
            this.BeginWhereGroup(CombinationOperator.Or);
            this.WhereIsNull<Guid>(Agent.Properties.EmployeeRefId);
            this.EndWhereGroup();
            return this;
        }
        public AgentCollection WhereIsAssignedToEmployee(Guid ID)
        {
            // The query is deferred. It is only read when WhereNotIn uses it, so it sees the media
            // servers that are loaded at that time.
            var mediaServers = from ms in LookUpManager.MediaServersAll where !ms.IsHistorical select ms.ID;

            // Keeps the agents of this employee whose media server is not among the non-historical
            // servers, and sorts them by last name.
            return this.Where<Guid>(Agent.Properties.EmployeeRefId, ID).WhereNotIn<Guid>(Agent.Properties.MediaServerRefId, mediaServers).OrderBy(Agent.Properties.LastName);
        }
        public AgentCollection WhereIsNotAssignedToEmployee()
        {
            var mediaServers = from ms in LookUpManager.MediaServersAll where !ms.IsHistorical select ms.ID;

            return this.WhereIsNull<Guid>(Agent.Properties.EmployeeRefId).WhereNotIn<Guid>(Agent.Properties.MediaServerRefId, mediaServers).OrderBy(Agent.Properties.LastName);
        }
        public AgentCollection WhereIsNotRealTime()
        {
            return Where<Boolean>(Agent.Properties.IsRealTime, false);
        }
        #endregion

        #region  Mandatory Import Fields

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            // The licence is checked on every call. A SIPCC licence needs EmployeeRefId and drops
            // CosRefID and CorRefID, giving six fields instead of seven.
            if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForSIPCC)
                return new List<IPropertyInfo>
                {
                    Agent.Properties.FirstName,
                    Agent.Properties.LastName,
                    Agent.Properties.Reporting,
                    Agent.Properties.EmployeeRefId,
                    Agent.Properties.MediaServerRefId,
                    Agent.Properties.IsRealTime
                };
            return new List<IPropertyInfo>
            {
                Agent.Properties.FirstName,
                Agent.Properties.LastName,
                Agent.Properties.Reporting,
                Agent.Properties.MediaServerRefId,
                Agent.Properties.IsRealTime,
                Agent.Properties.CosRefID,
                Agent.Properties.CorRefID
            };       
        }
        #endregion

        #region "Framework Methods"
        /// <summary>
        /// Gives the base collection the table behind Agent, so its queries use the same table as
        /// the entity.
        /// </summary>
        protected override string TableName
        {
            get { return Agent.TableName; }
        }

        /// <summary>
        /// Hands the site check to the shared media-entity helper, which applies it to this
        /// collection.
        /// </summary>
        protected override AgentCollection WhereAssociatedToSite()
        {
            return Helper.WhereMediaEntityNodeAssociatedToSiteClause< AgentCollection, Agent> (this);
        }
        #endregion
    }
}
