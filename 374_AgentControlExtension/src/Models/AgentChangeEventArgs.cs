/*
 * An event payload pairing an AgentChangeType with an untyped Data object that handlers cast
 * according to Type.
 */
using System;

namespace AgentControlExtension.Models
{
    public class AgentChangeEventArgs : EventArgs
    {
        public object Data { get; private set; }

        public AgentChangeType Type { get; private set; }

        public AgentChangeEventArgs(AgentChangeType type, object data)
        {
            Type = type;
            Data = data;
        }
    }

    /// <summary>
    /// Tells handlers how to interpret Data.
    /// </summary>
    public enum AgentChangeType
    {
        AgentState,
        AgentShift,
        AgentPresence
    }
}
