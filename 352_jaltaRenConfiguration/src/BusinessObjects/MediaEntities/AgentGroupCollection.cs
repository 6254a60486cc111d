/*
 * Holds agent groups and supports filtering them, running quick setup for them and importing them
 * from CSV. The filters keep groups whose IsRealTime or IsActive flag is true, or groups that are
 * or are not linked to a given team, queue or agent. During CSV import, MapPropertyValue
 * intercepts the employee reporting column and the media enable columns. It records the employees
 * on each group and turns media server values into enable flags. After import, OnAfterCSVImport
 * uses those employees and the per-family server ids from GetEnabledMediaServers to create the
 * missing agent group members, then saves them with a single Save call.
 */
using System;
using System.Collections.Generic;
using Csla;

using System.Linq;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Framework.Common.Logging;
using Logging = jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable]
    public class AgentGroupCollection : EntityCollection<AgentGroupCollection, AgentGroup>
    {
        public AgentGroupCollection() { }
        /// <summary>
        /// Builds the collection from an open data reader through the base class; being internal,
        /// it can only be called from within this assembly.
        /// </summary>
        internal AgentGroupCollection(IDataReader aDataReader) : base(aDataReader) { }

        /// <summary>
        /// Keeps only the groups whose IsRealTime property equals true, using the base class's
        /// generic property filter.
        /// </summary>
        public AgentGroupCollection WhereIsRealTime()
        {
            return this.Where<bool>(AgentGroup.Properties.IsRealTime, true);
        }
        public AgentGroupCollection WhereIsActive()
        {
            return this.Where<bool>(AgentGroup.Properties.IsActive, true);
        }
        /// <summary>
        /// qsInfo is converted with "as", so info of any type other than QuickSetupInfoAgentGroup
        /// reaches the command as null; the command runs through the CSLA data portal and its
        /// Result is returned.
        /// </summary>
        public static QuickSetUpResponse QuickSetUp(jaltaRen.Configuration.BusinessObjects.QuickSetup.IQuickSetupInfo qsInfo)
        {
            return DataPortal.Execute(new QuickSetupAgentGroupCommand(qsInfo as QuickSetupInfoAgentGroup)).Result;
        }

        /// <summary>
        /// Starts from the base class's mandatory CSV columns and adds Reporting, so an import also
        /// needs each group's Reporting value.
        /// </summary>
        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            List<Csla.Core.IPropertyInfo> list = base.GetMandatoryCSVFields();
            list.Add(AgentGroup.Properties.Reporting);
            return list;
        }

        /// <summary>
        /// Return a list of matching agentgroups in this collection based on whether a given team is enabled in it.
        /// </summary>
        /// <param name="aGroup"></param>
        /// <param name="aReturnNonMembers">Return non members too</param>
        /// <returns></returns>
        public AgentGroupCollection Where(Team aGroup, bool aReturnNonMembers)
        {
            return this.WhereMembership(aGroup, aReturnNonMembers);
        }

        /// <summary>
        /// Return a list of matching agentgroups in this collection based on whether a given queue is enabled in it.
        /// </summary>
        /// <param name="aGroup"></param>
        /// <param name="aReturnNonMembers">Return non members too</param>
        /// <returns></returns>
        public AgentGroupCollection Where(VoiceQueue aGroup, bool aReturnNonMembers)
        {
            return this.WhereMembership(aGroup, aReturnNonMembers);
        }

        /// <summary>
        /// Return a list of matching agentgroups in this collection based on whether a given agent is a member of it.
        /// </summary>
        /// <param name="aAgent"></param>
        /// <param name="aReturnNonMembers">Return non members too</param>
        /// <returns></returns>
        public AgentGroupCollection Where(Agent aAgent, bool aReturnNonMembers)
        {
            // Unlike the team and queue overloads, this one filters member rows whose AgentRefID
            // equals the agent's ID and maps each row to its AgentGroupRefID to decide which
            // groups match, so aAgent must not be null.
            return this.WhereMembership<AgentGroupMemberCollection, AgentGroupMember>(AgentGroupMember.Properties.AgentRefID, aAgent.ID, aReturnNonMembers, aMember => aMember.AgentGroupRefID);
        }
        protected override string TableName
        {
            get
            {
                // Uses the table name defined on the AgentGroup entity, so the collection and its
                // entities share one table.
                return Entity<AgentGroup>.TableName;
            }
        }

        /// <summary>
        /// Property names are compared in upper case, so CSV headers match regardless of case; any
        /// column that is neither the employee reporting column nor a media enable column goes
        /// straight to the base mapping.
        /// </summary>
        protected override void MapPropertyValue(AgentGroup target, string propertyName, object value)
        {
            if (propertyName.ToUpper().Equals("EMPLOYEEREPORTING"))
            {
                Employee employee = null;
                // When the ImportCSVSuspendMemberCollectionToPostSave setting is on, no employee
                // lookup is done here and only the raw reporting text is stored on the group.
                if (!Properties.Settings.Default.ImportCSVSuspendMemberCollectionToPostSave)
                    employee = FindEmployee(value);
                target.AddCSVEmployee(employee, value.ToString());
            }
            else if ((propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForVoice.Name.ToUpper()))
                || (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForChat.Name.ToUpper()))
                || (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForEmail.Name.ToUpper()))
                || (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForSMS.Name.ToUpper()))
                || (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForOpenMedia.Name.ToUpper())))
            {
                // search for one
                MediaServerBase mserver = null;
                // if they say true, then find and set it
                if (value.ToString().ToUpper() == "TRUE")
                {
                    // A value of TRUE picks a server whose family matches the column, for example
                    // a chat-only server for the IsEnabledForChat column.
                    if (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForVoice.Name.ToUpper()))
                    {
                        MediaServerCollection voiceServices = new MediaServerCollection().WhereIsVoiceOnly().Load();
                        // Two or more voice-only servers make the choice ambiguous, so the error
                        // is logged and an ArgumentOutOfRangeException stops the mapping; the
                        // other families just take the first server found.
                        if (voiceServices.Count > 1)
                        {
                            Logging.Logger.Log(Level.Error, string.Format("CSV Import: {0}", Properties.Resources.ImportMediaServerExceptionMsg));
                            throw new ArgumentOutOfRangeException(Properties.Resources.ImportMediaServerExceptionMsg);
                        }
                        mserver = voiceServices.FirstOrDefault();
                    }
                    else if (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForChat.Name.ToUpper()))
                    {
                        mserver = new MediaServerCollection().WhereIsChatOnly().Load().FirstOrDefault();
                    }
                    else if (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForEmail.Name.ToUpper()))
                    {
                        mserver = new MediaServerCollection().WhereIsEmailOnly().Load().FirstOrDefault();
                    }
                    else if (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForSMS.Name.ToUpper()))
                    {
                        mserver = new MediaServerCollection().WhereIsSmsOnly().Load().FirstOrDefault();
                    }
                    else if (propertyName.ToUpper().Equals(AgentGroup.Properties.IsEnabledForOpenMedia.Name.ToUpper()))
                    {
                        mserver = new MediaServerCollection().WhereIsOpenMediaOnly().Load().FirstOrDefault();
                    }
                }
                // if they say false, then don't do anything
                else if (value.ToString().ToUpper() != "FALSE")
                {
                    // if they say anything other then true, false, assume its a media server name
                    Guid tempGuid;
                    // Any value other than TRUE or FALSE is read as a server id if it parses as a
                    // GUID, otherwise as a server name matched case-insensitively across all
                    // loaded servers; FALSE leaves mserver null and changes nothing.
                    if (!Guid.TryParse(value.ToString(), out tempGuid))
                        mserver = new MediaServerCollection().Load().Where(entity => entity.Name.ToUpper() == value.ToString().ToUpper()).FirstOrDefault();
                    else
                        mserver = MediaServerBase.GetByID(tempGuid);
                }
                // The flag that gets set follows the server's own family, not the column, so a
                // chat server's name in the IsEnabledForVoice column enables chat. Nothing is set
                // if no server was found or its site fails IsValidMultitenantSite.
                if (mserver!=null && IsValidMultitenantSite(mserver.SiteRefId))
                {
                    switch (mserver.MediaServerFamilyType)
                    {
                        case Lookup.NodeFamilies.Voice:
                            base.MapPropertyValue(target, AgentGroup.Properties.IsEnabledForVoice.Name, true);
                            // The chosen voice server's id is stored on the group only when the
                            // license reports IsLicensedForElderixCC as true; other families never
                            // store a server id.
                            if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForElderixCC==true)
                            {
                                base.MapPropertyValue(target, AgentGroup.Properties.MediaServerRefId.Name, mserver.ID);
                            }
                            break;
                        case Lookup.NodeFamilies.SMS:
                            base.MapPropertyValue(target, AgentGroup.Properties.IsEnabledForSMS.Name, true);
                            break;
                        case Lookup.NodeFamilies.Chat:
                            base.MapPropertyValue(target, AgentGroup.Properties.IsEnabledForChat.Name, true);
                            break;
                        case Lookup.NodeFamilies.Email:
                            base.MapPropertyValue(target, AgentGroup.Properties.IsEnabledForEmail.Name, true);
                            break;
                        case Lookup.NodeFamilies.OpenMedia:
                            base.MapPropertyValue(target, AgentGroup.Properties.IsEnabledForOpenMedia.Name, true);
                            break;
                    }
                }
            }
            else
                base.MapPropertyValue(target, propertyName, value);
        }

        /// <summary>
        /// Runs after the rows are mapped and uses the employees recorded by MapPropertyValue. For
        /// each group, employee and enabled media family, it adds a member for the employee's agent
        /// on that family's server.
        /// </summary>
        public override void OnAfterCSVImport()
        {
            AgentGroupMemberCollection aAgentGroupMemberCollection = new AgentGroupMemberCollection();

            foreach (AgentGroup agrp in this)
            {
                EmployeeCollection employees = agrp.CSVEmployeeMembers;
                Dictionary<Lookup.NodeFamilies, Guid> supportedMediaServers = GetEnabledMediaServers(agrp);

                // The group's existing members are loaded so that agents already in the group are
                // not added again.
                agrp.LoadAllMembers();
                AgentGroupMemberCollection agrpMemebers = agrp.Members;

                foreach (Employee emp in employees)
                {
                    AgentCollection agts = emp.LoadAssignedAgents();

                    foreach (var supportedMS in supportedMediaServers)
                    {
                        // Only the employee's first assigned agent whose MediaServerRefId equals
                        // the family's server id is used.
                        Agent agt = agts.FirstOrDefault(a => a.MediaServerRefId.Equals(supportedMS.Value));
                        if (agt != null)
                        {
                            AgentGroupMember m = AgentGroupMember.New();
                            m.AgentGroupRefID = agrp.ID;
                            m.AgentRefID = agt.ID;
                            // The new member is built first but queued only if the loaded members
                            // have no row with the same group and agent ids.
                            if (!agrpMemebers.Any(member => member.AgentGroupRefID == agrp.ID && member.AgentRefID == agt.ID))
                            {
                                aAgentGroupMemberCollection.Add(m);
                            }
                        }
                        else
                        {
                            // No agent on that server means the employee lacks that media type, so
                            // a warning is logged and this family is skipped for the employee.
                            Logging.Logger.Log(this, Level.Warning, "CSV Import: Agent group member for employee {0} and Media Server Type {1}, The employee did not have the media type enabled"
                                                    , emp.Name, supportedMS.Key);
                        }
                    }

                }
            }
            // All members queued for every group are saved together in one call after the loops
            // finish.
            aAgentGroupMemberCollection.Save();
        }

        /// <summary>
        /// Returns one server id per media family enabled on the group. For email, chat, SMS and
        /// open media this is the first non-historical server of that family in the lookup list.
        /// Because the keys are families, each family appears at most once.
        /// </summary>
        private Dictionary<Lookup.NodeFamilies, Guid> GetEnabledMediaServers(AgentGroup agrp)
        {
            Dictionary<Lookup.NodeFamilies, Guid> supportedMediaServers = new Dictionary<Lookup.NodeFamilies, Guid>();
            if (agrp.IsEnabledForEmail)
            {
                Guid mediaServerId = LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsEmailOnly()).FirstOrDefault(ms => !ms.IsHistorical).ID;
                supportedMediaServers.Add(Lookup.NodeFamilies.Email, mediaServerId);

            }
            if (agrp.IsEnabledForChat)
            {
                Guid mediaServerId = LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsChatOnly()).FirstOrDefault(ms => !ms.IsHistorical).ID;
                supportedMediaServers.Add(Lookup.NodeFamilies.Chat, mediaServerId);
            }
            if (agrp.IsEnabledForSMS)
            {
                Guid mediaServerId = LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsSmsOnly()).FirstOrDefault(ms => !ms.IsHistorical).ID;
                supportedMediaServers.Add(Lookup.NodeFamilies.SMS, mediaServerId);
            }
            if (agrp.IsEnabledForOpenMedia)
            {
                Guid mediaServerId = LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsOpenMediaOnly()).FirstOrDefault(ms => !ms.IsHistorical).ID;
                supportedMediaServers.Add(Lookup.NodeFamilies.OpenMedia, mediaServerId);
            }
            if (agrp.IsEnabledForVoice)
            {
                // A group with an empty MediaServerRefId falls back to the first voice-only server
                // loaded; otherwise the id comes from the lookup entry that matches the group's
                // stored server. For example, a group linked during import to a voice server keeps
                // that server's id here.
                Guid mediaServerId = (agrp.MediaServerRefId.Equals(Guid.Empty)) ? new MediaServerCollection().WhereIsVoiceOnly().Load().FirstOrDefault().ID : LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(ms => ms.ID.Equals(agrp.MediaServerRefId)).ID;
                supportedMediaServers.Add(Lookup.NodeFamilies.Voice, mediaServerId);
            }
            return supportedMediaServers;
        }

        private Employee FindEmployee(object reporting)
        {
            // Matches the CSV value as text against the Reporting property of all employees and
            // returns the first match, or null if none matches.
            return LookUpManager.EmployeeAll.Where(Employee.Properties.Reporting, reporting.ToString()).Load().FirstOrDefault();
        }

        protected override AgentGroupCollection WhereAssociatedToSite()
        {
            // Site filtering is delegated to the shared helper's standard site clause for this
            // collection and entity type.
            return jaltaRen.Configuration.BusinessObjects.Util.Helper.WhereStandardAssociatedToSiteClause<AgentGroupCollection, AgentGroup>(this);
        }
    }
}
