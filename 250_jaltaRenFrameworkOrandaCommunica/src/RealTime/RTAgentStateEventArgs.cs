/*
 * Carries an agent's state string, the time the state event was received, the group GUIDs the
 * agent is in and a string-to-string bag of extra state data, and converts them to and from a
 * pipe-delimited line. After a header of type, state and time, groups appear as bare GUIDs and
 * state data as key#value items. Deserialize tells these two kinds apart only by the presence of
 * '#'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace jaltaRen.Framework.Oranda.Communications.RealTime
{
    [Serializable]
    public class RTAgentStateEventArgs : RTBaseEventArgs, IRealTimeEventArgs
    {
        public RTAgentStateEventArgs()
        {
        }

        /// <summary>
        /// The caller's list reference is kept, not copied, so later changes to that list show up
        /// here. Serialize enumerates the list and throws if it is null.
        /// </summary>
        public RTAgentStateEventArgs(Guid agentId, string state, List<Guid> groupsAgentPresentIn, DateTime eventLastReceivedAt)
        {
            AgentId = agentId;
            State = state;
            GroupsAgentPresentIn = groupsAgentPresentIn;
            StateEventLastReceived = eventLastReceivedAt;
        }

        public Guid AgentId { get; private set; }

        public string State { get; private set; }

        Dictionary<string, string> _stateData = new Dictionary<string, string>();
        public Dictionary<string, string> AgentStateData
        {
            get { return _stateData; }
        }

        public DateTime StateEventLastReceived { get; private set; }

        public List<Guid> GroupsAgentPresentIn { get; private set; }

        public const string AGENT_IN_SYSTEM_IDLE = "9a76ba1d-d92e-4a5b-9a48-777d4e9d61db";

        public const string AGENT_CALLERNUMBER = "CallerNumber";
        public const string AGENT_DNIS = "DNIS";

        public void AddStateData(string key, string value)
        {
            // Indexer assignment, so a repeated key overwrites the earlier value instead of
            // throwing.
            _stateData[key] = value;
        }

        public string GetStateData(string key)
        {
            if (!_stateData.ContainsKey(key))
            {
                // A missing key returns an empty string, which looks the same as a key stored with
                // an empty value.
                return "";
            }

            return _stateData[key];
        }

        public string Serialize()
        {
            StringBuilder SerializedEvent = new StringBuilder();
            // Type
            SerializedEvent.AppendFormat("{0}|", EventType.AgentState.ToString());

            // State
            SerializedEvent.AppendFormat("{0}|", State.ToString());

            // State Changed Date/Time
            SerializedEvent.AppendFormat("{0}|", StateEventLastReceived.ToString());

            // GroupsAgentPresentIn
            foreach (var item in GroupsAgentPresentIn)
            {
                SerializedEvent.AppendFormat("{0}|", item.ToString());
            }

            // AgentStates
            foreach (var item in _stateData)
            {
                // verify that the agentData Key doesn't contain the '#' character since we will use this are a delimiter for serialization
                if (item.Key.Contains('#') || item.Value.Contains('#'))
                {
                    // Rejected because Deserialize splits each item on '#' and needs exactly two
                    // parts; a value such as a#b would come back as three parts.
                    throw new Exception("Invalid key/value for RTAgentStateEventArgs Agent State Data.  Cannot contain # character");
                }

                var agentData = string.Format("{0}#{1}", item.Key, item.Value);
                SerializedEvent.AppendFormat("{0}|", agentData); ;
            }

            return SerializedEvent.ToString();
        }


        public void Deserialize(string SerializedInput)
        {
            // The Event Type
            List<string> SplitInputTotal = SerializedInput.Split('|').ToList();

            // ensure we have the correct event
            if (SplitInputTotal.First() != EventType.AgentState.ToString())
            {
                throw new Exception("Attemting to deserialize RTAgentStateEventArgs object, but unexpected event type");
            }

            // Each RemoveAt(0) drops the header field just read, so First() sees the next one. If
            // the line holds only the type, reading State throws InvalidOperationException.
            SplitInputTotal.RemoveAt(0);

            // State
            State = SplitInputTotal.First().ToString();
            SplitInputTotal.RemoveAt(0);

            // State Changed Date/Time
            StateEventLastReceived = Convert.ToDateTime(SplitInputTotal.First());
            SplitInputTotal.RemoveAt(0);

            // Both collections are rebuilt, so calling Deserialize again on an instance discards
            // the groups and state data it held before.
            GroupsAgentPresentIn = new List<Guid>();
            _stateData = new Dictionary<string, string>();

            // deserialize remaing pipe-delimited items that are left in the collection
            foreach (var item in SplitInputTotal)
            {
                // Deseriailze our Groups List and State Data Dictionary
                if (item.Contains("#"))
                {
                    var stateData = item.Split('#').ToList();

                    // CallerNumber#123 splits into two parts and is stored, while x#y#z gives
                    // three parts and throws.
                    if (stateData.Count != 2)
                    {
                        throw new Exception("Attempting to deserialize RTAgentStateEventArgs object, unexpected data");
                    }

                    // Add, not the indexer, so a key that appears twice in the input throws
                    // ArgumentException.
                    _stateData.Add(stateData[0], stateData[1]);
                }
                else if (!string.IsNullOrEmpty(item))
                {
                    // The empty element after the trailing '|' is skipped by the check above. Any
                    // other item without '#' must parse as a GUID, or the Guid constructor throws
                    // FormatException.
                    GroupsAgentPresentIn.Add(new System.Guid(item));
                }
            }
        }
    }
}
