/*
 * An event payload for a configuration change, carrying a ConfigurationChangeType category, an
 * action string and untyped Data that handlers interpret according to Type and Action.
 */
using System;

namespace AgentControlExtension.Models
{
    public class ConfigurationChangeEventArgs : EventArgs
    {
        public string Action { get; private set; }

        public object Data { get; private set; }

        public ConfigurationChangeType Type { get; private set; }

        public ConfigurationChangeEventArgs(ConfigurationChangeType type, string action, object data)
        {
            Action = action;
            Type = type;
            Data = data;
        }
    }

    /// <summary>
    /// Tells handlers which kind of configuration object Data refers to.
    /// </summary>
    public enum ConfigurationChangeType
    {
        EmployeeChange,
        AgentChange,
        AgentGroupChange,
        AgentGroupMembershipChange,
        MakeBusyCodeChanged,
        DoNotDisturbCodeChanged
    }
}
