/*
 * Describes one change to one entity: its identity, the kind of change, device type names, who
 * changed it and when, the originating process and host, a list of changed property names, and an
 * optional tag. The parameterless constructor fills the process and host fields from the running
 * machine, while the other constructors take every value from the caller. All public properties
 * are data-contract members except where noted, so instances can travel through WCF.
 * IsInsertUpdate reduces the change kind to a yes/no answer for Add or Edit.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    /// The KnownType entry registers EntityDataChangeType with the serializer so the ChangeType
    /// member can be read back.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityDataChangeType))]
    public class EntityDataChange : global::jaltaRen.Framework.Common.Interfaces.IUniqueID {
        
        private global::System.Guid m_id;

        private EntityDataChangeType m_changeType;

        private string m_deviceType;

        private string m_lastModifiedBy;

        private global::System.DateTime m_lastModified;

        private string m_name;

        private string m_deviceTypeFullName;

        private string m_processName;

        private int m_processID;

        private string m_computerName;

        /// <summary>
        /// mTag is only written through the Tag setter, which runs a serializability check before
        /// it stores the value.
        /// </summary>
        private object mTag;

        private bool m_alarmEvaluationRequired;

        /// <summary>
        /// Defaults are Guid.Empty, empty strings, DateTime.MinValue and Edit. ParentId, Tag and
        /// AlarmEvaluationRequired keep their type defaults. Data-contract deserialization does not
        /// run constructors, so on the receiving side the process and host fields hold the sender's
        /// values, not the receiver's.
        /// </summary>
        public EntityDataChange() {
            string emptyStr = string.Empty;
            this.m_id = global::System.Guid.Empty;
            this.m_name = emptyStr;
            // With Edit as the default, IsInsertUpdate() returns true for a freshly built
            // instance.
            this.m_changeType = EntityDataChangeType.Edit;
            this.m_deviceType = emptyStr;
            this.m_deviceTypeFullName = emptyStr;
            this.m_lastModified = global::System.DateTime.MinValue;
            this.m_lastModifiedBy = emptyStr;
            // The using block disposes the Process handle once the name and id have been read.
            using (global::System.Diagnostics.Process currentProcess = global::System.Diagnostics.Process.GetCurrentProcess()) {
                this.m_processName = currentProcess.ProcessName;
                this.m_processID = currentProcess.Id;
            }
            // The host name is read once at construction and does not track later renames of the
            // machine.
            this.m_computerName = global::System.Net.Dns.GetHostName();
            this.ChangedProperties = new global::System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// This constructor neither queries the process nor the host, so a caller can recreate a
        /// change recorded elsewhere. ParentId stays Guid.Empty, Tag stays null and
        /// AlarmEvaluationRequired stays false.
        /// </summary>
        public EntityDataChange(global::System.Guid id, string name, EntityDataChangeType change, string deviceTypeName, string deviceTypeFullName, global::System.DateTime lastModified, string lastModifiedBy, string processName, int processsId, string computerName) {
            this.m_id = id;
            this.m_name = name;
            this.m_changeType = change;
            this.m_deviceType = deviceTypeName;
            this.m_deviceTypeFullName = deviceTypeFullName;
            this.m_lastModified = lastModified;
            this.m_lastModifiedBy = lastModifiedBy;
            this.m_processName = processName;
            this.m_processID = processsId;
            this.m_computerName = computerName;
            this.ChangedProperties = new global::System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Chains to the ten-argument constructor for all shared fields, then sets only the alarm
        /// flag.
        /// </summary>
        public EntityDataChange(global::System.Guid id, string name, EntityDataChangeType change, string deviceTypeName, string deviceTypeFullName, global::System.DateTime lastModified, string lastModifiedBy, string processName, int processsId, string computerName, bool alarmEvaluationRequired) 
                : this(id, name, change, deviceTypeName, deviceTypeFullName, lastModified, lastModifiedBy, processName, processsId, computerName) {
            this.AlarmEvaluationRequired = alarmEvaluationRequired;
        }
        
        /// <summary>
        /// ParentId is not set by any constructor and stays Guid.Empty unless a caller assigns it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ParentId {
            get;
            set;
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ID {
            get {
                return this.m_id;
            }
            set {
                this.m_id = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityDataChangeType ChangeType {
            get {
                return this.m_changeType;
            }
            set {
                this.m_changeType = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceType {
            get {
                return this.m_deviceType;
            }
            set {
                this.m_deviceType = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastModified {
            get {
                return this.m_lastModified;
            }
            set {
                this.m_lastModified = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastModifiedBy {
            get {
                return this.m_lastModifiedBy;
            }
            set {
                this.m_lastModifiedBy = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.m_name;
            }
            set {
                this.m_name = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceTypeFullName {
            get {
                return this.m_deviceTypeFullName;
            }
            set {
                this.m_deviceTypeFullName = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProcessID {
            get {
                return this.m_processID;
            }
            set {
                this.m_processID = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessName {
            get {
                return this.m_processName;
            }
            set {
                this.m_processName = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerName {
            get {
                return this.m_computerName;
            }
            set {
                this.m_computerName = value;
            }
        }

        /// <summary>
        /// With Order=2, this member is written after the members that have no Order, which the
        /// data-contract serializer emits first in alphabetical order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool AlarmEvaluationRequired {
            get {
                return this.m_alarmEvaluationRequired;
            }
            set {
                this.m_alarmEvaluationRequired = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public object Tag {
            get {
                return this.mTag;
            }
            set {
                // The check runs before the assignment, so if it throws, the previous tag is kept.
                global::jaltaRen.Framework.Common.WCF.WcfUtils.AssertWcfSerializable(value, "The object assigned to the Tag property is not serializable");
                this.mTag = value;
            }
        }

        /// <summary>
        /// Both constructors that run start this as an empty list rather than null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<string> ChangedProperties {
            get;
            set;
        }

        /// <summary>
        /// Returns true only for Add and Edit. For example, Edit gives true, and any other enum
        /// value gives false.
        /// </summary>
        public static bool IsInsertUpdate(EntityDataChangeType aChangeType) {
            return aChangeType == EntityDataChangeType.Add || aChangeType == EntityDataChangeType.Edit;
        }

        /// <summary>
        /// Delegates to the static overload so both forms share the same rule.
        /// </summary>
        public bool IsInsertUpdate() {
            return EntityDataChange.IsInsertUpdate(this.ChangeType);
        }
    }
}
