/*
 * Holds constant strings in one place: option and key names, column and table names, and icon file
 * names. Internal constants are visible only inside this assembly. The public icon names can be
 * used elsewhere, but their values are compiled into the code that uses them, so changing one
 * means rebuilding those callers as well.
 */
namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Summary description for Literals.
    /// </summary>
    public class Literals
    {
        // for use with multi-select treeview
        internal const string c_DEVICES = "Devices";
        /// <summary>
        /// Names for the kinds of device: agents, employees, extensions and queues.
        /// </summary>
        internal const string c_AGENTDEVICES = "Agents";
        internal const string c_EMPLOYEEDEVICES = "Employees";
        internal const string c_EXTENSIONDEVICES = "Extensions";
        internal const string c_QUEUEDEVICES = "Queues";
        /// <summary>
        /// These three and SingleSelect name options for showing groups, showing group members and
        /// allowing a single selection.
        /// </summary>
        internal const string c_SHOWGROUPS = "ShowGroups";
        internal const string c_SHOWGROUPMEMBERS = "ShowGroupMembers";
        internal const string c_SINGLESELECT = "SingleSelect";
        /// <summary>
        /// Name of the relation between groups and their members.
        /// </summary>
        internal const string c_GROUPMEMBERSREL = "RelationGroupMembers";
        /// <summary>
        /// Column names: Name, LastName, FirstName and PKey. Spelling must match the columns they
        /// are looked up by.
        /// </summary>
        internal const string c_COLUMN_NAME = "Name";
        internal const string c_COLUMN_LASTNAME = "LastName";
        internal const string c_COLUMN_FIRSTNAME = "FirstName";
        internal const string c_COLUMN_PKEY = "PKey";
        /// <summary>
        /// Table-name constants with the tblConfig_ prefix, plus one with the tblEnterpriseConfig_
        /// prefix for nodes.
        /// </summary>
        internal const string c_TABLE_AGENTGROUP = "tblConfig_AgentGroup";
        internal const string c_TABLE_EXTENSIONS = "tblConfig_Extension";
        internal const string c_TABLE_AGENTS = "tblConfig_Agent";
        internal const string c_TABLE_NODES = "tblEnterpriseConfig_Node";
        internal const string c_TABLE_QUEUES = "tblConfig_Queue";
        /// <summary>
        /// Key under which the monitor type is stored.
        /// </summary>
        internal const string c_MONITOR_TYPE = "MonitorType";
        /// <summary>
        /// Names the option that limits the list to voice-only devices.
        /// </summary>
        internal const string c_VOICE_ONLY = "VoiceOnlyDevices";
        /// <summary>
        /// Column name for the node type, spelled with the FK prefix as it stands.
        /// </summary>
        internal const string c_COLUMN_NODETYPE = "FKNodeType";
        /// <summary>
        /// Unlike the other values, this one is all lower case.
        /// </summary>
        internal const string c_APPLY_MY_FILTER = "applymyfilter";
        /// <summary>
        /// Option names for showing card design selection and for grouping agent availability by
        /// agent group.
        /// </summary>
        internal const string cShowSelectCardDesign = "ShowSelectCardDesign";
        internal const string cDisplayAgentAvailabilityByAgentGroup = "DisplayAgentAvailabilityByAgentGroup";
        // Dev Portal devices icon list
        public const string c_DND = "DND.ico";
        /// <summary>
        /// Icon file names for the Chat, Email, Fax and Voice channels. Each channel has one name
        /// per state, ending in .ico.
        /// </summary>
        public const string c_Chat_ACD = "Chat_ACD.ico";
        public const string c_Chat_Hold_ACD = "Chat_Hold_ACD.ico";
        public const string c_Chat_Idle = "Chat_Idle.ico";
        public const string c_Chat_Logout = "Chat_Logout.ico";
        public const string c_Chat_MKB = "Chat_MKB.ico";
        public const string c_Chat_Ringing = "Chat_Ringing.ico";
        public const string c_Chat_System_MKB = "Chat_System_MKB.ico";
        public const string c_Chat_Unknown = "Chat_Unknown.ico";
        public const string c_Email_ACD = "Email_ACD.ico";
        public const string c_Email_Hold_ACD = "Email_Hold_ACD.ico";
        public const string c_Email_Idle = "Email_Idle.ico";
        public const string c_Email_Logout = "Email_Logout.ico";
        public const string c_Email_MKB = "Email_MKB.ico";
        public const string c_Email_Ringing = "Email_Ringing.ico";
        public const string c_Email_System_MKB = "Email_System_MKB.ico";
        public const string c_Email_Unknown = "Email_Unknown.ico";
        public const string c_Fax_ACD = "Fax_ACD.ico";
        public const string c_Fax_Hold_ACD = "Fax_Hold_ACD.ico";
        public const string c_Fax_Idle = "Fax_Idle.ico";
        public const string c_Fax_Logout = "Fax_Logout.ico";
        public const string c_Fax_MKB = "Fax_MKB.ico";
        public const string c_Fax_Ringing = "Fax_Ringing.ico";
        public const string c_Fax_System_MKB = "Fax_System_MKB.ico";
        public const string c_Fax_Unknown = "Fax_Unknown.ico";
        /// <summary>
        /// Icon names with no channel prefix, used for states shared across channels.
        /// </summary>
        public const string c_Idle = "Idle.ico";
        public const string c_Logout = "Logout.ico";
        public const string c_MKB = "MKB.ico";
        public const string c_Non_ACD = "Non_ACD.ico";
        public const string c_Non_Hold_ACD = "Non_Hold_ACD.ico";
        /// <summary>
        /// Icon names for outbound calls, active and on hold.
        /// </summary>
        public const string c_OutboundCall = "OutboundCall.ico";
        public const string c_OutboundHold = "OutboundHold.ico";
        public const string c_Unknown = "Unknown.ico";
        public const string c_Voice_ACD = "Voice_ACD.ico";
        public const string c_Voice_Hold_ACD = "Voice_Hold_ACD.ico";
        public const string c_Voice_Idle = "Voice_Idle.ico";
        /// <summary>
        /// Only Voice has a System_Idle icon; the other channels have none.
        /// </summary>
        public const string c_Voice_System_Idle = "Voice_System_Idle.ico";
        public const string c_Voice_Logout = "Voice_Logout.ico";
        public const string c_Voice_MKB = "Voice_MKB.ico";
        public const string c_Voice_Ringing = "Voice_Ringing.ico";
        public const string c_Voice_System_MKB = "Voice_System_MKB.ico";
        public const string c_Voice_Unknown = "Voice_Unknown.ico";
        /// <summary>
        /// The last icon name, for the work timer.
        /// </summary>
        public const string c_Worktimer = "Worktimer.ico";
    }
}
