/*
 * Builds a per-employee view of one agent group: it picks the group members whose agents belong to
 * the employee, splits them by media channel, and exposes one skill level and one presence value
 * per channel. The constructor does all the selection and reads each channel's presence from the
 * first member of that channel's list through GetPresence. After that, setting SkillLevel or a
 * channel presence writes the value back into the matching AgentGroupMember objects, and every
 * setter raises PropertyChanged. BucketListForEmployee is a separate holder of per-channel counts.
 */
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    [DataContract]
    public class AgentEmployeeBridge : INotifyPropertyChanged
    {
        [DataMember]
        public AgentGroup CurrentAgentGroup { get; set; }

        [DataMember]
        public Employee CurrentEmployee { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Reporting { get; set; }

        [DataMember]
        public List<AgentGroupMember> EmployeeAgentGroupMemberListAll { get; set; }

        [DataMember]
        public List<AgentGroupMember> EmployeeAgentGroupMemberListVoice { get; set; }

        [DataMember]
        public List<AgentGroupMember> EmployeeAgentGroupMemberListChat { get; set; }

        [DataMember]
        public List<AgentGroupMember> EmployeeAgentGroupMemberListEmail { get; set; }

        [DataMember]
        public List<AgentGroupMember> EmployeeAgentGroupMemberListFax { get; set; }

        [DataMember]
        public List<AgentGroupMember> EmployeeAgentGroupMemberListSMS { get; set; }

        [DataMember]
        public Guid AgentGroupID { get; set; }

        /// <summary>
        /// Identity comes from the employee, not the agent group; AgentGroupID holds the group
        /// separately.
        /// </summary>
        public Guid ID => CurrentEmployee.ID;

        private int mSkillLevel;
        /// <summary>
        /// The setter copies the value onto every member in EmployeeAgentGroupMemberListAll, so the
        /// bridge and its members stay aligned. With a null or empty list it only stores the value.
        /// PropertyChanged fires even when the value is unchanged.
        /// </summary>
        [DataMember]
        public int SkillLevel { get => mSkillLevel; set { mSkillLevel = value;
                    if (EmployeeAgentGroupMemberListAll != null && EmployeeAgentGroupMemberListAll.Count > 0)
                    {
                        foreach (AgentGroupMember agm in EmployeeAgentGroupMemberListAll)
                        {
                            agm.SkillLevel = mSkillLevel;
                        }
                    }
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("SkillLevel"));
                    }
                }
        }

        private EnumAgentPresence mVoicePresence;
        /// <summary>
        /// Absent is stored and announced but never pushed to members, so setting Absent leaves
        /// each member's own presence as it was. Other values reach the voice members only when
        /// CurrentEmployee is set and the voice list exists. The voice list stays null when the
        /// group has no media server and no voice server qualifies.
        /// </summary>
        [DataMember]
        public EnumAgentPresence VoicePresence { get => mVoicePresence; set { mVoicePresence = value;
                if(mVoicePresence != EnumAgentPresence.Absent)
                { 
                    if (CurrentEmployee != null && EmployeeAgentGroupMemberListVoice != null)
                    {
                        foreach(AgentGroupMember agm in EmployeeAgentGroupMemberListVoice)
                        {
                            agm.Presence = mVoicePresence;
                        }
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("VoicePresence"));
                }
            }
        }

        private EnumAgentPresence mChatPresence;
        /// <summary>
        /// Same rule as voice: Absent stays local, and any other value is copied to every chat
        /// member.
        /// </summary>
        [DataMember]
        public EnumAgentPresence ChatPresence { get => mChatPresence; set { mChatPresence = value; 
                if (mChatPresence != EnumAgentPresence.Absent)
                {
                    if (CurrentEmployee != null && EmployeeAgentGroupMemberListChat != null)
                    {
                        foreach (AgentGroupMember agm in EmployeeAgentGroupMemberListChat)
                        {
                            agm.Presence = mChatPresence;
                        }
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ChatPresence"));
                }
            }
        }

        private EnumAgentPresence mEmailPresence;
        [DataMember]
        public EnumAgentPresence EmailPresence { get => mEmailPresence; set { mEmailPresence = value;
                if (mEmailPresence != EnumAgentPresence.Absent)
                {
                    if (CurrentEmployee != null && EmployeeAgentGroupMemberListEmail != null)
                    {
                        foreach (AgentGroupMember agm in EmployeeAgentGroupMemberListEmail)
                        {
                            agm.Presence = mEmailPresence;
                        }
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EmailPresence"));
                }
            }
        }

        private EnumAgentPresence mFaxPresence;
        [DataMember]
        public EnumAgentPresence FaxPresence { get => mFaxPresence; set { mFaxPresence = value;
                if (mFaxPresence != EnumAgentPresence.Absent)
                {
                    if (CurrentEmployee != null && EmployeeAgentGroupMemberListFax != null)
                    {
                        foreach (AgentGroupMember agm in EmployeeAgentGroupMemberListFax)
                        {
                            agm.Presence = mFaxPresence;
                        }
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FaxPresence"));
                }
            }
        }

        private EnumAgentPresence mSmsPresence;
        [DataMember]
        public EnumAgentPresence SMSPresence { get => mSmsPresence; set { mSmsPresence = value;
                if (mSmsPresence != EnumAgentPresence.Absent)
                {
                    if (CurrentEmployee != null && EmployeeAgentGroupMemberListSMS != null)
                    {
                        foreach (AgentGroupMember agm in EmployeeAgentGroupMemberListSMS)
                        {
                            agm.Presence = mSmsPresence;
                        }
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SMSPresence"));
                }
            }
         
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Order matters here: the member lists must be built before the presence and skill setters
        /// run, because those setters push values into whichever list is already assigned.
        /// </summary>
        public AgentEmployeeBridge(Employee employee, AgentGroup agentGroup, IReadOnlyDictionary<Guid, Agent> allAgentsMap)
        {
            CurrentEmployee = employee;
            Name = employee.Name;
            CurrentAgentGroup = agentGroup;
            AgentGroupID = agentGroup.ID;
            // The voice list may never be assigned below, so voice starts as Absent. No members
            // exist yet, so nothing is pushed.
            VoicePresence = EnumAgentPresence.Absent;
            // Keeps only this employee's agents, keyed by agent ID. The dictionary is used only
            // for its keys.
            var agentMap = allAgentsMap.Where(pair => pair.Value.EmployeeRefId == employee.ID).ToDictionary(pair => pair.Key);
            // Example: the employee owns agents A and B, and the group has members for A and C, so
            // the list holds only A's member.
            EmployeeAgentGroupMemberListAll = CurrentAgentGroup.Members.Cast<AgentGroupMember>()
                .Where(agm => agentMap.ContainsKey(agm.AgentRefID))
                .ToList();
            // Going through the SkillLevel property copies the first member's skill onto all of
            // the employee's members. Members that had different levels end up aligned to the
            // first one.
            var firstAgentGroupMember = EmployeeAgentGroupMemberListAll.FirstOrDefault();
            if (firstAgentGroupMember != null)
            {
                SkillLevel = firstAgentGroupMember.SkillLevel;
            }
            // A group tied to a media server counts as voice only for members on that same server.
            if (CurrentAgentGroup.MediaServerRefId != Guid.Empty)
            {
                EmployeeAgentGroupMemberListVoice = EmployeeAgentGroupMemberListAll.Where(agentGroupMember => CurrentAgentGroup.MediaServerRefId == agentGroupMember.MediaServerRefId).ToList();
                VoicePresence = GetPresence(EmployeeAgentGroupMemberListVoice, allAgentsMap);
            }
            else if (CurrentAgentGroup.MediaServerRefId == Guid.Empty && agentGroup.IsEnabledForVoice)
            {
                // A voice-enabled group without a server gets a voice list only if some voice
                // media server is non-historical and offboard-ACD capable. In that case the list
                // takes members of the two CCX connector node types.
                MediaServerCollection allValidVoiceMediaServers = LookUpManager.MediaServerVoiceOnly;
                if (allValidVoiceMediaServers.Any(ms => !ms.IsHistorical && ms.IsOffboardAcdCapable))
                {
                    EmployeeAgentGroupMemberListVoice = EmployeeAgentGroupMemberListAll
                    .Where(agentGroupMember => agentGroupMember.NodeType == NodeTypes.ElderixCCXConnector ||
                                               agentGroupMember.NodeType == NodeTypes.CiscoUnifiedCCXConnector)
                    .ToList();
                    VoicePresence = GetPresence(EmployeeAgentGroupMemberListVoice, allAgentsMap);
                }
            }

            // The chat, email, fax and SMS lists are always assigned, possibly empty, so their
            // setters never see null. Each presence assignment also copies the first member's
            // presence onto the rest of that channel, unless the result is Absent.
            EmployeeAgentGroupMemberListChat = FilterByType(EmployeeAgentGroupMemberListAll, NodeTypes.eChatCCConnector);
            ChatPresence = GetPresence(EmployeeAgentGroupMemberListChat, allAgentsMap);

            EmployeeAgentGroupMemberListEmail = FilterByType(EmployeeAgentGroupMemberListAll, NodeTypes.eMailCCConnector);
            EmailPresence = GetPresence(EmployeeAgentGroupMemberListEmail, allAgentsMap);

            EmployeeAgentGroupMemberListFax = FilterByType(EmployeeAgentGroupMemberListAll, NodeTypes.FaxCCConnector);
            FaxPresence = GetPresence(EmployeeAgentGroupMemberListFax, allAgentsMap);

            EmployeeAgentGroupMemberListSMS = FilterByType(EmployeeAgentGroupMemberListAll, NodeTypes.SMSCCConnector);
            SMSPresence = GetPresence(EmployeeAgentGroupMemberListSMS, allAgentsMap);
        }

        /// <summary>
        /// Returns a new list and leaves the input unchanged. Members are matched on NodeType
        /// alone.
        /// </summary>
        private static List<AgentGroupMember> FilterByType(IEnumerable<AgentGroupMember> agentGroupMembers, NodeTypes type)
        {
            return agentGroupMembers
                .Where(agentGroupMember => agentGroupMember.NodeType == type)
                .ToList();
        }

        /// <summary>
        /// Only the first member decides the result; later members are ignored. An empty sequence
        /// gives Absent.
        /// </summary>
        private static EnumAgentPresence GetPresence(IEnumerable<AgentGroupMember> employeeAgentGroupMembers, IReadOnlyDictionary<Guid, Agent> allAgentsMap)
        {
            var firstAgentGroupMember = employeeAgentGroupMembers.FirstOrDefault();
            if(firstAgentGroupMember == null)
            {
                return EnumAgentPresence.Absent;
            }

            // The indexer needs AgentRefID to be in the map. The constructor's lists guarantee
            // this, because they were filtered by keys taken from this same map.
            var agent = allAgentsMap[firstAgentGroupMember.AgentRefID];

            // An inactive or non-real-time agent reports Absent whatever presence the member
            // stores.
            if (!agent.IsActive || !agent.IsRealTime)
            {
                return EnumAgentPresence.Absent;
            }

            return firstAgentGroupMember.Presence;
        }
    }

    /// <summary>
    /// Plain per-channel counters with no logic or validation of their own.
    /// </summary>
    public class BucketListForEmployee
    {
        public int CurrentNumberOfVoice { get; set; }
        public int CurrentNumberOfOutgoing { get; set; }
        public int CurrentNumberOfChat { get; set; }
        public int CurrentNumberOfEmail { get; set; }
        public int CurrentNumberOfOpenMedia { get; set; }
        public int CurrentNumberOfSMS { get; set; }
    }
}
