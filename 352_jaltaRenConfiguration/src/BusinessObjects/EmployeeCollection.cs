/*
 * Manages a collection of Employee records: it offers filters for queries and imports employees
 * from CSV files. The Where-style filters add clauses to the collection and return the same
 * collection, so calls can be chained before a load. During a CSV import, MapPropertyValue turns
 * IsEnabledFor{media} columns into new Agent objects. SetupVoiceAgent and SetupMCCAgent queue
 * those agents in mCsvImportAgentEmployeeCollection, and OnAfterCSVImport saves each one and links
 * it to its employee. OnBeforeCSVImport must run first, because it creates that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Util;
using BOHelper = jaltaRen.Configuration.BusinessObjects.Util.Helper;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Collection of Employee entities built on EntityCollection, adding employee-specific filters,
    /// CSV import mapping and a custom delete command.
    /// </summary>
    [Serializable]
	public class EmployeeCollection : EntityCollection<EmployeeCollection, Employee>
	{
        #region CSV Import Fields

        /// <summary>
        /// Maps each agent built during the current CSV import to the employee row it came from. It
        /// is null until OnBeforeCSVImport creates it and is read by OnAfterCSVImport.
        /// </summary>
        private Dictionary<Agent, Employee> mCsvImportAgentEmployeeCollection;
		
		#endregion

        #region Collection Constructors

        public EmployeeCollection()
		{
			/* Intentionally left empty */
		}
		
		/// <summary>
		/// Reader-based construction is private; callers inside the assembly go through Get.
		/// </summary>
		private EmployeeCollection(IDataReader aDataReader)
			: base(aDataReader)
		{
			/* Intentionally left empty */
		}

		internal static EmployeeCollection Get(IDataReader aDataReader)
		{
			return new EmployeeCollection(aDataReader);	
		}
		
		#endregion

        #region Where Clause Filters
		
		/// <summary>
		/// Filters on IsActive equal to true.
		/// </summary>
		public EmployeeCollection WhereIsActive()
		{
			return Where(Employee.Properties.IsActive, true);
		}

        /// <summary>
        /// With aReturnNonMembers true, the filter selects the employees outside the group instead
        /// of its members.
        /// </summary>
        public EmployeeCollection Where(EmployeeGroup aGroup, bool aReturnNonMembers)
        {
            return WhereMembership(aGroup, aReturnNonMembers);
        }

        /// <summary>
        /// Membership is tested against the schedule's MemberIds list.
        /// </summary>
        public EmployeeCollection Where(ScheduleEmployeeMembership aSched, bool aReturnNonMembers)
        {
            return WhereMembership(aSched.MemberIds, aReturnNonMembers);
        }
        
        /// <summary>
        /// Wraps the single SubscriberPlanID equality in its own where group so it combines as one
        /// unit with other clauses. It returns this without loading.
        /// </summary>
        public EmployeeCollection GetSubscriberPlanEmployeeLoad(Guid ID)
        {
            BeginWhereGroup();
            Where(Employee.Properties.SubscriberPlanID, ID);
            EndWhereGroup();
            return this;
        }

        /// <summary>
        /// Matches employees whose SubscriberPlanID is null.
        /// </summary>
        public EmployeeCollection WhereIsNotAssignedToSubscriberPlan()
        {
            BeginWhereGroup();
            WhereIsNull(Employee.Properties.SubscriberPlanID);
            EndWhereGroup();
            return this;
        }

        /// <summary>
        /// Uses plan.ID, so a null plan throws before any clause is added.
        /// </summary>
        public EmployeeCollection WhereIsAssignedToSubscriberPlan(SubscriberPlan plan)
        {
            BeginWhereGroup();
            Where(Employee.Properties.SubscriberPlanID, plan.ID);
            EndWhereGroup();
            return this;
        }		
		
		/// <summary>
		/// Selects employees with a ContactGroupEmployeeMember row whose ContactGroupRefId equals
		/// aId; the false flag returns members, and the selector hands each member row's ID to the
		/// membership test.
		/// </summary>
		public EmployeeCollection WhereIsAssignedToContactGroup(Guid aId)
		{
			return WhereMembership<ContactGroupEmployeeMemberCollection, ContactGroupEmployeeMember>(ContactGroupEmployeeMember.Properties.ContactGroupRefId, aId, false,
				(ContactGroupEmployeeMember aMember) => aMember.ID);
		}

        /// <summary>
        /// Same membership query as WhereIsAssignedToContactGroup, but the true flag returns the
        /// employees without such a row.
        /// </summary>
        public EmployeeCollection WhereIsNotAssignedToContactGroup(Guid aId)
        {
            return WhereMembership<ContactGroupEmployeeMemberCollection, ContactGroupEmployeeMember>(ContactGroupEmployeeMember.Properties.ContactGroupRefId, aId, true,
                (ContactGroupEmployeeMember aMember) => aMember.ID);
        }

        /// <summary>
        /// The "as" cast gives null when info is not a QuickSetupInfoEmployee, and the command then
        /// runs with null. Execution goes through the CSLA DataPortal, and the command's Result is
        /// returned.
        /// </summary>
        public static QuickSetUpResponse QuickSetup(IQuickSetupInfo info)
        {
            var cmd = DataPortal.Execute(new QuickSetupEmployeeCommand(info as QuickSetupInfoEmployee));
            return cmd.Result;
        }

        /// <summary>
        /// Lists the seven Employee properties that a CSV file must supply for an import.
        /// </summary>
        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            return new List<IPropertyInfo>()
                       {
                           Employee.Properties.FirstName, Employee.Properties.LastName, Employee.Properties.Reporting,
                           Employee.Properties.Username, Employee.Properties.Password,Employee.Properties.SecurityRoleRefId,
                           Employee.Properties.SiteRefId
                        };
        }

        protected override EmployeeCollection WhereAssociatedToSite()
        {
            // Site scoping is delegated to the shared helper, keyed on SiteRefId.
            return Util.Helper.WhereAssociatedToSiteClause(this, Employee.Properties.SiteRefId);
        }

        public EmployeeCollection WhereIsSupervisor()
        {
            // A supervisor is any employee whose SupervisorLicense is anything other than None.
            return Where(Employee.Properties.SupervisorLicense, EmployeeSupervisorLicenseType.None, CriteriaOperator.NotEquals, default(CombinationOperator));
        }
		#endregion

        protected override string TableName
        {
            get
            {
                return Entity<Employee>.TableName;
            }
        }

        #region Import Implementations

        /// <summary>
        /// Sets the flag by property name through DataMapper.
        /// </summary>
        private static void EnableIsLicensedForVoice(Employee target, bool value)
        {
            DataMapper.SetPropertyValue(target, Employee.Properties.HasLicenseForVoice.Name, value);
        }

        private static void EnableIsLicensedForMcc(Employee target, bool value)
        {
            DataMapper.SetPropertyValue(target, Employee.Properties.HasLicenseForMCC.Name, value);
        }

        /// <summary>
        /// Chooses one of three mappings from the upper-cased header. A header containing
        /// ISENABLEDFOR creates agents; a header containing SITE resolves a site id; any other
        /// header is mapped directly. A header that contains both phrases takes the first branch.
        /// </summary>
        protected override void MapPropertyValue(Employee target, string propertyName, object value)
        {
            // Spacial handling for IsEnabledFor{Voice/Email/Chat/SMS/OpenMedia} boolean fields
            // enables the specific agent license type. In order for theses properties to be understood as
            // a valid import header they MUST contain the phrase "IsEnabledFor" and a media type.

            string TRUE = bool.TrueString.ToUpper();
            // Upper-cased literals make the true/false comparisons below case-insensitive.
            string FALSE = bool.FalseString.ToUpper();


            // Headers are matched in upper case, so "isEnabledForChat" and "ISENABLEDFORCHAT"
            // behave the same.
            string propertyNameUpper = propertyName.ToUpper();
            
            if (propertyNameUpper.Contains("ISENABLEDFOR"))
            {
                // Any value other than "false", in any case, goes on. This includes node ids and
                // server names, which act as lookup values.
                if (!value.ToString().ToUpper().Equals(FALSE)) // We only want to actually do things if the header inidcates true.
                {
                    // Drops the first 12 characters, the length of ISENABLEDFOR:
                    // "ISENABLEDFORCHAT" becomes "CHAT". Only a header that starts with the phrase
                    // leaves a media name; any other remainder matches no case, and the column is
                    // ignored.
                    string mediaType = propertyNameUpper.Remove(0, 12); // Handles mitigaiton of the length of the "IsEnabledFor" phrase
                    switch (mediaType)
                    {
                        case ("VOICE"):
                            {
                                // The voice agents require a special setup since there active media server are determied by the boolean value passed
                                // through isEnabledFor header.
                                SetupVoiceAgent(target, value.ToString().ToUpper());
                                // The voice license flag is set even when SetupVoiceAgent finds no
                                // server and queues no agent.
                                EnableIsLicensedForVoice(target, true);
                            }
                            break;

                        case ("EMAIL"):
                            {
                                SetupMCCAgent(target, NodeTypes.Email, value.ToString());
                                EnableIsLicensedForMcc(target, true);
                            }
                            break;
                        case ("CHAT"):
                            {
                                SetupMCCAgent(target, NodeTypes.Chat, value.ToString());
                                EnableIsLicensedForMcc(target, true);
                            }
                            break;

                        // SMS columns are resolved as Offboard nodes.
                        case ("SMS"):
                            {
                                SetupMCCAgent(target, NodeTypes.Offboard, value.ToString());
                                EnableIsLicensedForMcc(target, true);
                            }
                            break;

                        // OpenMedia columns are resolved as SocialMedia nodes.
                        case ("OPENMEDIA"):
                            {
                                SetupMCCAgent(target, NodeTypes.SocialMedia, value.ToString());
                                EnableIsLicensedForMcc(target, true);
                            }
                            break;
                    }
                }
            }

            else if (propertyNameUpper.Contains("SITE"))
            {
                // "TRUE" picks the first site, a GUID is used as it is, and any other text is
                // matched against site names.
                Guid tempSiteId;

                if (value.ToString().ToUpper().Equals(TRUE))
                {
                    tempSiteId = new SiteCollection().FirstOrDefault().ID;
                     
                }
                else if(!Guid.TryParse(value.ToString(), out tempSiteId))
                {
                    // The name must equal a Sites.Name value exactly; if nothing matches, the
                    // import is aborted by the ImportException below.
                    var matchingSiteByName = new SiteCollection().Where(Sites.Properties.Name, value.ToString()).Load().FirstOrDefault();
                    
                    if (matchingSiteByName != null)
                    {
                        tempSiteId = matchingSiteByName.ID;
                    }
                    else
                    {
                        string message = string.Format("CSV Import: Failed to a find a Site id match. Expected = {0}", value);

                        Logger.Log(Level.ERROR, message);
                        throw new ImportException(message);
                    }
                }

                // The resolved Guid replaces the raw text before the value is written under the
                // original header name.
                value = tempSiteId;
                DataMapper.SetPropertyValue(target, propertyName, value);
            }
            else
            {
                // CheckFKExists may turn the cell into a foreign-key Guid. Only a non-empty result
                // replaces the value; otherwise the raw cell is written.
                Guid? foreignKey = CheckFKExists(target, propertyName, value);
                if (foreignKey.HasValue && foreignKey.Value != Guid.Empty)
                    value = foreignKey.Value;

                DataMapper.SetPropertyValue(target, propertyName, value);
            }
        }
       
        protected override void OnBeforeCSVImport()
        {
            // A new dictionary for each import keeps agents from earlier imports from being saved
            // again.
            this.mCsvImportAgentEmployeeCollection = new Dictionary<Agent, Employee>();
        }

        public override void OnAfterCSVImport()
        {
            // Each queued agent is saved and then linked to its employee through AssignAgents.
            foreach (Agent agent in this.mCsvImportAgentEmployeeCollection.Keys)
            {
                try
                {
                    agent.Save();
                    this.mCsvImportAgentEmployeeCollection[agent].AssignAgents(agent);
                }
                catch (Exception ex)
                {
                    // Only unique-constraint, SQL and data-portal failures are recovered; any
                    // other exception is rethrown and ends the loop.
                    if ((ex is UniqueConstraintException) || (ex is SqlException) || (ex is DataPortalException))
                    {
                        // Check to see if agent exists 
                        AgentCollection existingAgents = AgentCollection.GetAll();
                        // Looks for existing agents with the same Reporting value across all
                        // agents.
                        var existingAgent = existingAgents.Where(ag => ag.Reporting == agent.Reporting);
                        bool alreadyExists = existingAgent.Any();

                        if (alreadyExists)
                        {
                            // If an existing agent sits on the same media server, it is reused in
                            // place of the new one.
                            var matchingAgentOnServer = existingAgent.FirstOrDefault(ag => ag.MediaServerRefId == agent.MediaServerRefId);

                            if (matchingAgentOnServer != null)
                            {
                                matchingAgentOnServer.FirstName = agent.FirstName;
                                matchingAgentOnServer.LastName = agent.LastName;
                                // An empty CoS on the new agent leaves the existing agent's CoS
                                // unchanged.
                                if (!agent.CosRefID.Equals(Guid.Empty))
                                {
                                    matchingAgentOnServer.CosRefID = agent.CosRefID;
                                }
                                matchingAgentOnServer.IsRealTime = true;
                                // The updated existing agent is handed to AssignAgents without a
                                // Save call here.
                                this.mCsvImportAgentEmployeeCollection[agent].AssignAgents(matchingAgentOnServer);
                            }
                            else
                            {
                                // The agent sits on a different server, so existing voice agents
                                // with the same Reporting lose real-time status and are saved
                                // first.
                                foreach (Agent agt in existingAgent.Where(
                                    agt => MediaServerCollection.VoiceNodeTypes.Contains(agt.MediaServerType)))
                                {
                                    agt.IsRealTime = false;
                                    agt.Save();
                                }
                                // The new agent takes the EmployeeRefId of the first match; First
                                // cannot fail here because alreadyExists is true.
                                agent.EmployeeRefId = existingAgent.First().EmployeeRefId;
                                // If this second save throws, the exception escapes the catch
                                // block and stops the rest of the queue.
                                agent.Save();
                                this.mCsvImportAgentEmployeeCollection[agent].AssignAgents(agent);
                            }
                        }
                        else
                            throw;
                        // Moves on to the next queued agent after a handled failure.
                        continue;
                    }
                    else
                        throw;
                }
            }
        }

        #endregion

        #region Recursive Property Mapping
        /// <summary>
        /// Builds an agent from the employee's ID, names and Reporting as they are when this column
        /// is mapped. It picks a voice-only media server from the lookup value and queues the agent
        /// only if a server is found on a valid multitenant site.
        /// </summary>
        private void SetupVoiceAgent(Employee employee, string lookupValue)
        {
            var newAgent = Entity<Agent>.New();
            newAgent.EmployeeRefId = employee.ID;
            newAgent.FirstName = employee.FirstName;
            newAgent.LastName = employee.LastName;
            newAgent.Reporting = employee.Reporting;

            MediaServerCollection availableMediaServers = (new MediaServerCollection().WhereIsVoiceOnly()).Load();

            MediaServerBase mediaServer = null;
            if (lookupValue.Equals(bool.TrueString.ToUpper()))
            {
                // "TRUE" is accepted only when at most one voice server exists. With two or more
                // the choice is ambiguous and the import fails; with none, no agent is queued.
                if (availableMediaServers.Count > 1)
                {
                    Logger.Log(Level.ERROR,
                        string.Format("CSV Import: {0}",
                            Resources.ImportMediaServerExceptionMsg));
                    throw new ArgumentOutOfRangeException(Resources.ImportMediaServerExceptionMsg);
                }
                else
                {
                    mediaServer = availableMediaServers.FirstOrDefault();
                }
            }
            else if (!lookupValue.Equals(bool.FalseString.ToUpper()))
            {
                int nodeId = 0;
                // A numeric value such as "5" is read as a NodeID.
                if (int.TryParse(lookupValue, out nodeId))
                {
                    mediaServer = availableMediaServers.Where(MediaServerBase.Properties.NodeID, nodeId).FirstOrDefault();
                }
                else
                {
                    // Any other text is compared to server names without regard to case.
                    mediaServer = availableMediaServers.WhereIsVoiceOnly().FirstOrDefault(ms => ms.Name.ToUpper().Equals(lookupValue.ToUpper()));
                }
            }

            if (mediaServer != null)
            {
                if (IsValidMultitenantSite(mediaServer.SiteRefId))
                {

                    // Offboard ACD servers get no CoR or CoS defaults.
                    if (!mediaServer.IsOffboardAcdCapable)
                    {
                        newAgent.CorRefID = GetDefaultCoR(mediaServer);
                        newAgent.CosRefID = GetDefaultCoS(mediaServer);
                    }

                    // Hot desking applies only to ICP3300 servers that have ACD hot desking
                    // enabled.
                    ICP3300MediaServer mediaServerAsICP3300 = mediaServer as ICP3300MediaServer;

                    if (mediaServerAsICP3300 != null && mediaServerAsICP3300.HasACDHotDesking)
                    {
                        newAgent.IsHotDesking = true;
                    }

                    newAgent.MediaServerRefId = mediaServer.ID;
                    newAgent.IsOffboardVoice = mediaServer.IsOffboardAcdCapable;

                    // Validation runs on a fresh copy loaded by ID, not on the instance found
                    // above.
                    MediaServerBase.GetByID(newAgent.MediaServerRefId).Validate();
                    mCsvImportAgentEmployeeCollection.Add(newAgent, employee);
                }
            }
        }

        /// <summary>
        /// Returns the ID of the CoR option marked Default. The direct cast throws for a
        /// non-ICP3300 server, so the null check only covers a null argument.
        /// </summary>
        private static Guid GetDefaultCoR(MediaServerBase mediaServer)
        {
            ICP3300MediaServer icpMediaServer = (ICP3300MediaServer)mediaServer;

            Guid defaultCoRId = Guid.Empty;

            if (icpMediaServer != null)
            {
                defaultCoRId =
                    (icpMediaServer.GetCorOptionsCollection().Where(COR.Properties.Default, true).FirstOrDefault()).ID;
            }
            return defaultCoRId;
        }

        /// <summary>
        /// Picks the CoS option whose DefaultType fits the server: Agent when hot desking is on,
        /// otherwise Extension.
        /// </summary>
        private static Guid GetDefaultCoS(MediaServerBase mediaServer)
        {
            ICP3300MediaServer icpMediaServer = (ICP3300MediaServer)mediaServer;

            Guid defaultCosId = Guid.Empty;

            if (icpMediaServer != null)
            {
                // Hot-desking servers default to the agent CoS; the others use the extension CoS.
                var cosDefaultType = icpMediaServer.HasACDHotDesking
                    ? CosDefaultType.Agent
                    : CosDefaultType.Extension;
                defaultCosId =
                    (icpMediaServer.GetCosOptionsCollection().Where(COS.Properties.DefaultType, cosDefaultType)
                        .FirstOrDefault()).ID;
            }

            return defaultCosId;
        }

        /// <summary>
        /// Resolves a media server for a non-voice agent. "FALSE" gives null, and "TRUE" gives the
        /// first non-historical server of that media kind. Other text is tried as a NodeID, then as
        /// a server GUID, then as a server name.
        /// </summary>
        private MediaServerBase FindMediaServer(NodeTypes nodeType, string lookup)
        {
            MediaServerBase mediaServer = null;
            if (!lookup.ToUpper().Equals(bool.FalseString.ToUpper()))
            {
                if (lookup.ToUpper().Equals(bool.TrueString.ToUpper()))
                {
                    switch (nodeType)
                    {
                        case NodeTypes.Email:
                            {
                                mediaServer =
                                    new MediaServerCollection().WhereIsEmailOnly().Where(
                                        MediaServerBase.Properties.IsHistorical, false).
                                    Load().FirstOrDefault();
                            }
                            break;
                        case NodeTypes.Chat:
                            {
                                mediaServer =
                                    new MediaServerCollection().WhereIsChatOnly().Where(
                                        MediaServerBase.Properties.IsHistorical, false).
                                    Load().FirstOrDefault();
                            }
                            break;
                        case NodeTypes.Offboard:
                            {
                                mediaServer =
                                    new MediaServerCollection().WhereIsSmsOnly().Where(
                                        MediaServerBase.Properties.IsHistorical, false).
                                    Load().FirstOrDefault();
                            }
                            break;
                        case NodeTypes.SocialMedia:
                            {
                                mediaServer =
                                    new MediaServerCollection().WhereIsOpenMediaOnly().Where(
                                        MediaServerBase.Properties.IsHistorical, false).
                                    Load().FirstOrDefault();
                            }
                            break;
                        case NodeTypes.VoiceOffboard:
                            {
                                // Unlike the other cases, First throws when no non-historical
                                // offboard voice server exists.
                                mediaServer =
                                    new MediaServerCollection().WhereIsOffBoardVoiceOnly().Where(
                                        ms => ms.IsHistorical == false).First();
                            }
                            break;
                    }
                }
                else
                {
                    int MediServerNodeId = -1;
                    Guid mediaServerId = System.Guid.Empty;
                    bool isId = int.TryParse(lookup, out MediServerNodeId);
                    bool isGuid = Guid.TryParse(lookup, out mediaServerId);

                    // NodeID parsing is tried before GUID parsing.
                    if (isId)
                    {
                        mediaServer = new MediaServerCollection().Where(MediaServerBase.Properties.NodeID, MediServerNodeId).Load().FirstOrDefault();
                    }
                    else if (isGuid)
                    {
                        mediaServer = MediaServerBase.GetByID(mediaServerId);
                    }
                    else
                    {
                        // Name matching ignores case and covers servers of every media kind, not
                        // only nodeType.
                        MediaServerCollection allMediaServers = new MediaServerCollection().Load().Load();
                        mediaServer = allMediaServers.Where(entity => entity.Name.ToUpper().Equals(lookup.ToUpper())).FirstOrDefault();
                    }
                }
            }

            return mediaServer;
        }

        /// <summary>
        /// Builds an agent the same way as SetupVoiceAgent, but without CoR, CoS or hot desking. It
        /// validates the found server instance directly before queuing the agent.
        /// </summary>
        private void SetupMCCAgent(Employee employee, NodeTypes nodeType, string lookup)
        {
            var newAgent = Entity<Agent>.New();
            newAgent.EmployeeRefId = employee.ID;
            newAgent.FirstName = employee.FirstName;
            newAgent.LastName = employee.LastName;
            newAgent.Reporting = employee.Reporting;

            MediaServerBase mediaServer = FindMediaServer(nodeType, lookup);
            
            if (mediaServer != null)
            {
                if (IsValidMultitenantSite(mediaServer.SiteRefId))
                {
                    newAgent.MediaServerRefId = mediaServer.ID;
                    newAgent.IsOffboardVoice = mediaServer.IsOffboardAcdCapable; 
                    
                    mediaServer.Validate();
                    mCsvImportAgentEmployeeCollection.Add(newAgent, employee);
                }
            }
        }

        #endregion

        #region Deletion Command Overrides

        /// <summary>
        /// Deletions of employees go through EmployeeDeleteCommand, which receives the criteria,
        /// entities and where clauses unchanged.
        /// </summary>
        internal override DeleteCommand<EmployeeCollection, Employee> GetDeleteCommand(IEnumerable<Entity<Employee>.EntityCriteria> aCriteria,
			IEnumerable<Employee> aEntities, IEnumerable<WhereInfo> aWhereInfos)
		{
			return new EmployeeDeleteCommand(aCriteria, aEntities, aWhereInfos);
		}

        #endregion
	}
}
