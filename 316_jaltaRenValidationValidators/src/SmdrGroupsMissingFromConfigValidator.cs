using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    /// <summary>
    /// One agent and the groups its AGP records named that have no configuration link.
    /// </summary>
    internal class AgentAndGroups
    {
        public string Agent
        {
            get;
            set;
        }

        public List<string> Groups
        {
            get;
            set;
        }

        public bool ActivitySeen
        {
            get;
            set;
        }

        /// <summary>
        /// The <see cref="AcdRecord"/> associated with this agent's discrepancies.
        /// </summary>
        public AcdRecord Record
        {
            get;
            set;
        }

        public AgentAndGroups(string agentName, string groupName, AcdRecord record)
        {
            Agent = agentName;
            Groups = new List<string>() { groupName };
            Record = record;
            ActivitySeen = false;
        }

        /// <summary>
        /// The given list is stored directly, not copied, so the new object and the caller share
        /// it.
        /// </summary>
        public AgentAndGroups(string agentName, List<string> groupList, bool act, AcdRecord record)
        {
            Agent = agentName;
            Groups = new List<string>();
            Groups = groupList;
            Record = record;
            ActivitySeen = act;
        }

        /// <summary>
        /// Sorts Groups in place, and reads Groups[0], so the list must not be empty when this is
        /// called.
        /// </summary>
        public override string ToString()
        {
            Groups.Sort();
            string message = "Agent " + Agent + " has no config relationship in these groups, despite an AGP record showing otherwise: " + Groups[0];

            for (int i = 1; i < Groups.Count; i++)
            {
                message = message + ", " + Groups[i];
            }

            if (!ActivitySeen)
            {
                message += "; However, this agent has shown no activity today. It may be an unmarked historical agent.";
            }

            return message;
        }
    }

    /// <summary>
    /// List of Agents and Groups for each media server
    /// </summary>
    class Media
    {
        /// <summary>
        /// All collections start empty; Id, FKNode and the hot-desking flag are left at their
        /// defaults for the caller to set.
        /// </summary>
        public Media()
        {
            AgentsGroupDiscrepancies = new List<AgentAndGroups>();
            AgentsShowingActivity = new List<string>();
            AgentLoggedIn = new Dictionary<string, string>();
        }

        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Set to True if HUB or Hotdesking are enabled in the configuration
        /// "Logs in" shown by ACD is based on association between extension and agent and OGNO tag.
        /// Numbers between the OGNOs/log in tags are not agent records, but extensions.
        /// If this configuration option is set to True, then the agent records displayed on ACDs indicate an hot desking situation, and not a wrong log in.
        /// Therefore, a false positive will be displayed.
        /// Good practice is to skip the Agent Group checks if this is set to True.
        /// </summary>
        public bool IsConfiguredAsHotdesking
        {
            get;
            set;
        }

        /// <summary>
        /// List of Agents who logged in and the Agent Groups they logged into
        /// </summary>
        public List<AgentAndGroups> AgentsGroupDiscrepancies
        {
            get;
            set;
        }

        /// <summary>
        /// List of agents who logged in and the last GroupName they logged into today
        /// </summary>
        public Dictionary<string, string> AgentLoggedIn
        {
            get;
            set;
        }

        /// <summary>
        /// List of agents we saw SMDR activity for.
        /// </summary>
        public List<string> AgentsShowingActivity
        {
            get;
            set;
        }

        public Guid FKNode
        {
            get;
            set;
        }

        /// <summary>
        /// Add as discrepancy in Agent/Group combinations.
        /// </summary>
        /// <param name="agentName"></param>
        /// <param name="groupName"></param>
        /// <param name="record"></param>
        public void AddAgentGroupDiscrepancy(string agentName, string groupName, AcdRecord record)
        {
            // Entries are unique per agent: an existing agent gets the group added and the method
            // returns, and its first record is kept.
            foreach (AgentAndGroups ag in AgentsGroupDiscrepancies.Where(agentGroups => agentGroups.Agent == agentName))
            {
                if (!ag.Groups.Contains(groupName))
                {
                    ag.Groups.Add(groupName);
                }
                return;
            }

            // was not found. so add it
            AgentAndGroups temp = new AgentAndGroups(agentName, groupName, record);
            AgentsGroupDiscrepancies.Add(temp);
        }

        /// <summary>
        /// Remove the Agent from Group relationship from the list.
        /// This indicates that we've found an AGP record in the log
        /// for an agent-group discrepancy from this media server and now
        /// assume that this is a false positive
        /// </summary>
        /// <param name="agentName"></param>
        /// <param name="groupName"></param>
        public void RemoveAgentGroupDiscrepancy(string agentName, string groupName)
        {
            // Only the first entry for the agent is touched, which is enough because adding keeps
            // one entry per agent.
            for (int i = 0; i < AgentsGroupDiscrepancies.Count; i++)
            {
                if (AgentsGroupDiscrepancies[i].Agent == agentName)
                {
                    if (AgentsGroupDiscrepancies[i].Groups.Contains(groupName))
                    {
                        AgentsGroupDiscrepancies[i].Groups.Remove(groupName);
                    }

                    // all groups have been checked out
                    if (AgentsGroupDiscrepancies[i].Groups.Count <= 0)
                    {
                        AgentsGroupDiscrepancies.RemoveAt(i);
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Sort Agents by name and sort the discrepant Groups
        /// </summary>
        public void SortAgentGroupDiscrepancies()
        {
            // Rebuilds the list in agent-name order; the same lists and records are reused, not
            // copied.
            List<string> sortedAgents = AgentsGroupDiscrepancies.Select(angentAndGroup => angentAndGroup.Agent).ToList();
            sortedAgents.Sort();

            List<AgentAndGroups> sortedList = new List<AgentAndGroups>();

            foreach (string agent in sortedAgents)
            {
                List<string> groups = AgentsGroupDiscrepancies.FirstOrDefault(a => a.Agent.Equals(agent)).Groups;
                bool act = AgentsGroupDiscrepancies.FirstOrDefault(a => a.Agent.Equals(agent)).ActivitySeen;
                AcdRecord record = AgentsGroupDiscrepancies.FirstOrDefault(a => a.Agent.Equals(agent)).Record;
                AgentAndGroups temp = new AgentAndGroups(agent, groups, act, record);
                sortedList.Add(temp);
            }

            AgentsGroupDiscrepancies = sortedList;
        }
    }
}
