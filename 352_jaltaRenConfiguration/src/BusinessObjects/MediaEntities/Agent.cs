/*
 * Agent is a CSLA-based configuration entity for one agent row in tblConfig_Agent. It loads its
 * columns in LoadFields and writes them back through AdditionalParams. It declares write-access
 * rules and validation rules, and lazily caches its related employee, master agent and failover
 * server by reference id. Saves and deletes also push or remove a SIP device on a write-back
 * gateway. That gateway work compares the current gateway id and password against a
 * previous-gateway snapshot taken at load time. On delete, the code can block the delete, unassign
 * the agent from its employee, drop its group memberships and notify subscribers before the base
 * delete runs.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Security;

using jaltaRen.Lookup;

using Csla;
using Csla.Core;
using Csla.Validation;

using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using CommonMessages = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;

#endregion Imports

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    /// <summary>
    /// Summary description for Agent object.
    /// </summary>
    /// <remarks>
    /// The parent link to this class is one/many.
    /// </remarks>
    [System.Serializable]
    public class Agent: MediaEntity<Agent>, IResiliantMediaEntity
    {
        #region Variables

        /// <summary>
        /// COR and COS reference ids; Guid.Empty means none is set, which MandatoryCOR and
        /// MandatoryCOS reject only for real-time, onboard agents on CallpilotMediaServer or
        /// LinuxMcdVe nodes.
        /// </summary>
        private Guid m_corRefID;
        private Guid m_cosRefID;
        /// <summary>
        /// NotUndoable keeps this cached Employee out of CSLA's undo snapshots; the cache is valid
        /// only while its ID matches m_employeeRefId, and GetEmployee reloads it otherwise.
        /// </summary>
        [NotUndoable()]
        private Employee m_employee;
        /// <summary>
        /// Persisted foreign key (FKEmployee); GetEmployee and EmployeeName both derive from it.
        /// </summary>
        private Guid m_employeeRefId;
        /// <summary>
        /// Cached failover server, excluded from undo; GetFailOverMediaServer reloads it whenever
        /// its ID no longer matches m_failOverMediaServerRefID.
        /// </summary>
        [NotUndoable()]
        private MediaServerBase m_failOverMediaServer;
        /// <summary>
        /// Guid.Empty means the agent has no failover server; StandardAgentResiliancy treats any
        /// non-empty value as a resiliency request.
        /// </summary>
        private Guid m_failOverMediaServerRefID = Guid.Empty;
        private string m_firstName;
        private bool m_isManagedByEmployee;
        private string m_lastName;
        /// <summary>
        /// Cached master agent, excluded from undo and refreshed by GetMasterAgent when
        /// m_masterAgentRefId changes.
        /// </summary>
        [NotUndoable()]
        private Agent m_masterAgent;
        private Guid m_masterAgentRefId;
        /// <summary>
        /// Backing field for IsHotDesking; it feeds the clustered hot desk checks and the
        /// resiliency rule.
        /// </summary>
        private bool mIsHotDesking;
        /// <summary>
        /// New agents start with Mitai enabled; LoadFields overwrites this with the stored
        /// IsEnabledForMitai column for loaded agents.
        /// </summary>
        private bool mIsMitaiEnabled = true;

        /// <summary>
        /// When false, the two external hot desk fields are read-only and their validation rules
        /// pass without checking.
        /// </summary>
        private bool m_IsExternalHotDeskUserEnabled;

        /// <summary>
        /// Starts as an empty string so CheckExternalDialingPrefixNumberCombined can read Length on
        /// a newly created agent.
        /// </summary>
        private string m_HotDeskUserExternalDialingPrefix = "";

        /// <summary>
        /// Starts as an empty string for the same reason as the prefix; its length is added to the
        /// prefix length in the combined rule.
        /// </summary>
        private string m_HotDeskUserExternalNumber = "";

        /// <summary>
        /// Offboard voice agents are exempt from the mandatory COS/COR rules.
        /// </summary>
        private bool m_IsOffboardVoice;

        /// <summary>
        /// Holds plain text after the user edits it, until OnBeforeSave replaces it with
        /// SecurityUtils.Encrypt output; after LoadFields it holds whatever the column returned.
        /// </summary>
        private string m_IntegratedSoftphonePassword;

        /// <summary>
        /// Current gateway server id (FKGatewayMediaServer); Guid.Empty means no gateway is
        /// associated.
        /// </summary>
        private Guid m_GatewayMediaServerRefId;

        /// <summary>
        /// In-memory snapshot of the gateway id as loaded or as last written back; it has no column
        /// and is compared with m_GatewayMediaServerRefId to classify a gateway change.
        /// </summary>
        private Guid m_PreviousGatewayMediaServerRefId;
        #endregion Variables

        #region Construction and initialisation

        /// <summary>
        /// Runs once, before first use of Agent; it sets the table and device type shared by all
        /// instances, then calls Properties.Initialize, which triggers the Properties static field
        /// registrations that Initialize reads.
        /// </summary>
        static Agent()
        {
            SetTableName("tblConfig_Agent"); 
            mDeviceType = DeviceTypes.Agent; 
            Properties.Initialize(); 
        }


        /// <summary>
        /// Prevents a default instance of the <see cref="Agent"/> class from being created.
        /// </summary>
        private Agent(): base()
        {
            // Each constructor subscribes OnPropertyChanged, so a change to IsRealTime or
            // IsMitaiEnabled also raises RealtimeMonitoringDisabled and its can-write rule is
            // re-evaluated.
            PropertyChanged += OnPropertyChanged; 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Agent"/> class.
        /// </summary>
        internal Agent(Guid id): base(id)
        {
            // Same subscription as the default constructor; base(id) sets the identity.
            PropertyChanged += OnPropertyChanged; 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Agent" /> class.
        /// </summary>
        /// <param name="aResult">A result.</param>
        /// <param name="aIsChild">if set to <c>true</c> [a is child].</param>
        public Agent(IQueryResult aResult, bool aIsChild): base(aResult, aIsChild)
        {
            // Same subscription; base(aResult, aIsChild) builds the agent from a query row, which
            // goes through LoadFields.
            PropertyChanged += OnPropertyChanged; 
        }

        #endregion Construction and initialisation

        #region Non-persistent Properties

        /// <summary>
        /// Gets the empty agent.
        /// </summary>
        /// <value>The empty agent.</value>
        public static Agent EmptyAgent
        {
            get
            {
                // Each read builds a new unsaved Agent through the private constructor, so callers
                // never share one empty instance.
                return new Agent(); 
            }
        }

        #endregion Non-persistent Properties

        #region Public Properties
        /// <summary>
        /// Gets or sets if this extension is managed by an employee.
        /// </summary>
        public bool IsManagedByEmployee
        {
            get
            {
                return m_isManagedByEmployee; 
            }

            set
            {
                    // Unlike the other setters, this raises a change even when the value is
                    // unchanged.
                    m_isManagedByEmployee = value;
                    PropertyHasChanged("IsManagedByEmployee"); 
            }
        }

        /// <summary>
        /// Gets or sets the master agent reference id.
        /// </summary>
        /// <value>
        /// The master agent reference id.
        /// </value>
        [PropertyMetadata("FKMasterAgent")]
        public Guid MasterAgentRefId
        {
            get
            {
                return m_masterAgentRefId; 
            }

            set
            {
                // Skipping equal values means only a real change calls PropertyHasChanged, which
                // marks the object dirty and reruns rules for the property.
                if (m_masterAgentRefId != value)
                {
                    m_masterAgentRefId = value; 
                    PropertyHasChanged("MasterAgentRefId"); 
                } 
            }
        }

        /// <summary>
        /// Gets or sets the employee reference id.
        /// </summary>
        /// <value>
        /// The employee reference id.
        /// </value>
        [PropertyMetadata("FKEmployee", nameof(CommonMessages.Employee))]
        public Guid EmployeeRefId
        {
            get
            {
                return m_employeeRefId; 
            }

            set
            {
                if (m_employeeRefId != value)
                {
                    m_employeeRefId = value; 
                    PropertyHasChanged("EmployeeRefId"); 
                }
            }
        }

        /// <summary>
        /// Gets or sets the fail over media server reference.
        /// </summary>
        /// <value>
        /// The media server reference.
        /// </value>
        [PropertyMetadata("FKFailOver", nameof(CommonMessages.FailoverMediaServer))]
        public Guid FailOverMediaServerRefId
        {
            get
            {
                return m_failOverMediaServerRefID; 
            }

            set
            {
                // Guid.Equals compares by value, so this behaves like the != checks used
                // elsewhere.
                if (!m_failOverMediaServerRefID.Equals(value))
                {
                    m_failOverMediaServerRefID = value; 
                    PropertyHasChanged("FailOverMediaServerRefId");
                    // FailOverMediaServerName is computed from this id through the lookup list, so
                    // it is raised here to refresh anything bound to it.
                    PropertyHasChanged("FailOverMediaServerName");
                } 
            }
        }

        /// <summary>
        /// Gets or sets the first name of this instance.
        /// </summary>
        /// <value>
        /// The first name of this instance.
        /// </value>
        [PropertyMetadata(nameof(CommonMessages.FirstName))]
        public string FirstName
        {
            get
            {
                // The getter never returns null, which lets Name and the string-required rule
                // treat an unset name as empty.
                return m_firstName ?? string.Empty; 
            }

            set
            {
                if (m_firstName != value)
                {
                    m_firstName = value; 
                    PropertyHasChanged("FirstName"); 
                    // Name is derived from both parts, so each part's setter also raises Name.
                    PropertyHasChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets the name of this instance.
        /// </summary>
        /// <value>
        /// The name of this instance.
        /// </value>
        [PropertyMetadata(nameof(CommonMessages.Name))]
        [LinkPropertyMetadata("FirstName,LastName", "tblConfig_Agent", "Pkey", "Pkey")]
        public override string Name
        {
            get
            {

                // Returns an empty string rather than a lone space when neither part is set.
                if (string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName))
                    return string.Empty;

                // Each part and the joined result are trimmed; for example, " Ann " and "Lee" give
                // "Ann Lee", and an empty first name with "Lee" gives "Lee".
                return string.Format("{0} {1}", (FirstName ?? string.Empty).Trim(), (LastName ?? string.Empty).Trim()).Trim();
            }
        }

        /// <summary>
        /// Gets the name of the media entity.
        /// </summary>
        public override PbxDeviceName MediaEntityName
        {
            // Built from the raw first and last names through PbxDeviceName.FromDb rather than
            // from the trimmed Name.
            get { return PbxDeviceName.FromDb(FirstName, LastName); }
        }

        /// <summary>
        /// Gets or sets the last name of this instance.
        /// </summary>
        /// <value>
        /// The last name of this instance.
        /// </value>
        [PropertyMetadata(nameof(CommonMessages.LastName))]
        public string LastName
        {
            get
            {
                return m_lastName ?? string.Empty; 
            }

            set
            {
                if (m_lastName != value)
                {
                    m_lastName = value; 
                    PropertyHasChanged("LastName"); 
                    PropertyHasChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets if this agent is Realtime.
        /// </summary>
        [PropertyMetadata("IsEnabledForMitai")]
        public bool IsMitaiEnabled
        {
            get
            {
                return mIsMitaiEnabled;
            }

            set
            {
                // Routed through the base SetPropertyValue helper with the registered
                // PropertyInfo, rather than the name-based pattern used by the older setters.
                SetPropertyValue<bool>(ref mIsMitaiEnabled, value, Properties.IsMitaiEnabled);
            }
        }

        #region Realtime monitoring disabled

        /// <summary>
        /// Key used both for this property's can-write rule and for its change notifications; the
        /// property has no registered PropertyInfo.
        /// </summary>
        public const string cRealtimeMonitoringDisabled = "RealtimeMonitoringDisabled";

        /// <summary>
        /// Gets or sets if this agent is capable of Realtime.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RealtimeMonitoringDisabled
        {
            get
            {
                // Derived only from IsRealTime; IsMitaiEnabled does not affect the getter.
                return !IsRealTime;
            }
            set
            {
                if (RealtimeMonitoringDisabled != value)
                {
                    // Writes both flags together: true turns IsRealTime and IsMitaiEnabled off,
                    // and false turns both on. For example, setting it to false on a non-real-time
                    // agent makes IsRealTime and IsMitaiEnabled true.
                    IsRealTime = IsMitaiEnabled = !value;
                    PropertyHasChanged(cRealtimeMonitoringDisabled);
                }
            }
        }
        #endregion Realtime monitoring disabled

        /// <summary>
        /// Maps to the FKCOR column; the can-write rule makes it read-only for existing clustered
        /// real-time hot desk agents.
        /// </summary>
        [PropertyMetadata("FKCOR", nameof(CommonMessages.COR))]
        public Guid CorRefID
        {
            get { return m_corRefID; }
            set
            {
                if (m_corRefID != value)
                {
                    m_corRefID = value;
                    PropertyHasChanged("CorRefID");
                }
            }
        }

        /// <summary>
        /// Maps to the FKCOS column, with the same clustered hot desk write lock as CorRefID.
        /// </summary>
        [PropertyMetadata("FKCOS", nameof(CommonMessages.COS))]
        public Guid CosRefID
        {
            get { return m_cosRefID; }
            set
            {
                if (m_cosRefID != value)
                {
                    m_cosRefID = value;
                    PropertyHasChanged("CosRefID");
                }
            }
        }

        /// <summary>
        /// Gets or sets if this agent is HotDesking.
        /// </summary>
        [PropertyMetadata("IsHotDesking")]
        public bool IsHotDesking
        {
            get
            {
                return mIsHotDesking;
            }

            set
            {
                // A change reruns StandardAgentResiliancy and ClusteredHotDeskCreate, which are
                // both registered against IsHotDesking.
                if (mIsHotDesking != value)
                { 
                    mIsHotDesking = value;
                    PropertyHasChanged("IsHotDesking");
                }
            }
        }

        /// <summary>
        /// Gets or sets the external hot desk user enabled Flag.
        /// </summary>
        [PropertyMetadata("IsExternalHotDeskUserEnabled")]
        public bool IsExternalHotDeskUserEnabled
        {
            get
            {
                return m_IsExternalHotDeskUserEnabled;
            }
            set
            {
                // Changing this flag reruns the prefix and number rules, which are dependents of
                // it, and switches their write access.
                SetPropertyValue<bool>(ref m_IsExternalHotDeskUserEnabled, value, Properties.IsExternalHotDeskUserEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the Hot Desk Dialing Prefix.
        /// </summary>
        [PropertyMetadata("HotDeskUserExternalDialingPrefix")]
        public string HotDeskUserExternalDialingPrefix
        {
            get
            {
                return m_HotDeskUserExternalDialingPrefix;
            }
            set
            {
                // Checked by the individual 0-26 dialable rule and by the combined-length rule.
                SetPropertyValue<string>(ref m_HotDeskUserExternalDialingPrefix, value, Properties.HotDeskUserExternalDialingPrefix);
            }
        }

        /// <summary>
        /// Gets or sets the Hot Desk Dialing number.
        /// </summary>
        [PropertyMetadata("HotDeskUserExternalNumber")]
        public string HotDeskUserExternalNumber
        {
            get
            {
                return m_HotDeskUserExternalNumber;
            }
            set
            {
                // Validated on its own, and added to the prefix length in the combined rule
                // attached to the prefix.
                SetPropertyValue<string>(ref m_HotDeskUserExternalNumber, value, Properties.HotDeskUserExternalNumber);
            }
        }

        /// <summary>
        /// Gets or sets if this agent is Offboard Voice.
        /// </summary>
        [PropertyMetadata("IsOffboardVoice")] 
        public bool IsOffboardVoice 
        {
            get
            {
                return m_IsOffboardVoice;
            }

            set
            {
                if (m_IsOffboardVoice != value)
                {
                    m_IsOffboardVoice = value;
                    // Notifies with the registered property name, so it matches rule registrations
                    // keyed on Properties.IsOffboardVoice.Name.
                    PropertyHasChanged(Properties.IsOffboardVoice.Name);
                }
            }
        }
        /// <summary>
        /// Further name/value fields that go with this agent when it is written back to the Cloudlink proxy.
        /// </summary>
        public IDictionary<string, string> ExtendedProperties { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the Integrated Softphone Password.
        /// </summary>
        [PropertyMetadata("IntegratedSoftphonePassword")] 
        public string IntegratedSoftphonePassword 
        { 
            get
            { 
                // Returns the field unchanged, so after OnBeforeSave or a load it can be
                // ciphertext rather than the typed password.
                return m_IntegratedSoftphonePassword; 
            }

            set
            {
                SetPropertyValue<string>(ref m_IntegratedSoftphonePassword, value, Properties.IntegratedSoftphonePassword);
            }
        }

        /// <summary>
        /// Gets or sets the Gateway Media Server Reference.
        /// </summary>
        [PropertyMetadata("FKGatewayMediaServer")]
        public Guid GatewayMediaServerRefId
        {
            get
            {
                return m_GatewayMediaServerRefId;
            }

            set
            {
                // A change here is recorded in ChangedProperties, which the gateway classifiers in
                // InsertUpdateCommandSetup read.
                SetPropertyValue<Guid>(ref m_GatewayMediaServerRefId, value, Properties.GatewayMediaServerRefId);
            }
        }

        /// <summary>
        /// Gets or sets the Previous Gateway Media Server Reference.
        /// </summary>
        [PropertyMetadata("")]
        [Browsable(false)]
        public Guid PreviousGatewayMediaServerRefId
        {
            get
            {
                return m_PreviousGatewayMediaServerRefId;
            }

            set
            {
                // Uses a literal name because the registered PropertyInfo has an empty FieldName;
                // the value is never written by AdditionalParams.
                SetPropertyValue<Guid>(ref m_PreviousGatewayMediaServerRefId, value, "PreviousGatewayMediaServerRefId");
            }
        }

        #endregion Public Properties  

        #region Public Methods

        /// <summary>
        /// Get the Inheritance of Resiliant from the employee.
        /// BR469 and BR471  Smart Agents and Resilient Employee association
        /// </summary>
        /// <returns>true if agent is resiliant</returns>
        public bool IsResilient()
        {
            // Resilience comes only from the associated employee; with no employee, or one whose
            // GetByID returns null, the result is false.
            bool lIsResiliant = false;
            Employee lEmployee = GetEmployee();
            if (lEmployee != null)
                lIsResiliant = lEmployee.IsResilient();
            return lIsResiliant;
        }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.Agent; }
        }

        /// <summary>
        /// Gets or sets the dialable number.
        /// </summary>
        /// BID - 2124
        public override string Dialable
        {
            get
            {
                // Dialable is an alias for the base Reporting value in both directions.
                return base.Reporting;
            }
            set
            {
                base.Reporting = value;
            }
        }

        /// <summary>
        /// Prefers the employee's LineURI when it is set and falls back to Reporting; the delete
        /// exceptions use this value.
        /// </summary>
        public string GetDialable()
        {
            Employee lEmployee = GetEmployee();

            if ((lEmployee != null) && (!string.IsNullOrEmpty(lEmployee.LineURI)))
            {
                return lEmployee.LineURI;
            }
            else
            {
                return Reporting;
            }
        }

        /// <summary>
        /// Gets the master agent.
        /// </summary>
        /// <returns></returns>
        public Agent GetMasterAgent()
        {
            // Guid.Empty clears the cache; a missing or stale cache is reloaded with
            // Agent.GetByID. Repeated calls with an unchanged id reuse the cached object without
            // another load.
            if (m_masterAgentRefId == Guid.Empty)
                m_masterAgent = null;
            else if ((m_masterAgent == null) || (m_masterAgent.ID != m_masterAgentRefId))
                m_masterAgent = Agent.GetByID(m_masterAgentRefId); 

            return m_masterAgent;
        }

        /// <summary>
        /// Sets the master agent.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetMasterAgent(Agent value)
        {
            // The comparison is by reference, so passing a different instance with the same ID
            // still replaces the cache and resets the id.
            if (m_masterAgent != value)
            {
                m_masterAgent = value; 
                // Set through the property so a change is notified; null maps to Guid.Empty.
                MasterAgentRefId = m_masterAgent == null ? Guid.Empty : m_masterAgent.ID;
            }
        }

        /// <summary>
        /// Gets the employee.
        /// </summary>
        /// <returns></returns>
        public Employee GetEmployee()
        {
            // Same cache pattern as GetMasterAgent; Employee.GetByID runs only when the cached
            // employee is missing or its ID differs from m_employeeRefId.
            if (m_employeeRefId == Guid.Empty)
                m_employee = null; 
            else if (m_employee == null || m_employee.ID != m_employeeRefId)
                m_employee = Employee.GetByID(m_employeeRefId); 

            return m_employee;
        }

        /// <summary>
        /// Gets the name of the employee.
        /// </summary>
        [PropertyMetadata("")]
        public string EmployeeName
        {
            get
            {
                // Resolved on every read from the cached employee lookup list, not from
                // m_employee.
                return LookupManagerEx.GetLookupValueList<EmployeeCollection>().FindNameByID(EmployeeRefId);
            }
            set
            {
                // Only an empty string has an effect: it clears the backing id directly, without
                // going through EmployeeRefId, so no EmployeeRefId change is raised. Any other
                // value only raises EmployeeName.
                if (value == string.Empty)
                {
                    m_employeeRefId = Guid.Empty; 
                }

                PropertyHasChanged("EmployeeName");
            }
        }

        /// <summary>
        /// Sets the employee.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetEmployee(Employee value)
        {
            if (m_employee != value)
            {
                m_employee = value;
                // Sets the id first so EmployeeName's getter, which reads EmployeeRefId, matches
                // the new employee.
                EmployeeRefId = m_employee == null ? Guid.Empty : m_employee.ID;
                // Passing null sends an empty string, which clears the id again; it is already
                // Guid.Empty at that point.
                EmployeeName = m_employee == null ? string.Empty : m_employee.Name;
            }
        }

        /// <summary>
        /// Gets the media entities ID.
        /// </summary>
        /// <returns></returns>
        public override MediaEntityID MediaEntityID()
        {
            // The identity combines the table name, a Reporting key/value pair, this ID and the
            // media server id.
            return new MediaEntityID(Entity<Agent>.TableName, new KeyValuePair<string, string>("Reporting", Reporting), ID, MediaServerRefId);
        }

        /// <summary>
        /// Gets the fail over media server.
        /// </summary>
        /// <returns></returns>
        public MediaServerBase GetFailOverMediaServer()
        {
            // Same id-keyed cache as GetEmployee, loading through MediaServerBase.GetByID.
            if (m_failOverMediaServerRefID == Guid.Empty)
                m_failOverMediaServer = null;
            else if (m_failOverMediaServer == null || m_failOverMediaServer.ID != m_failOverMediaServerRefID)
            {
                m_failOverMediaServer = MediaServerBase.GetByID(m_failOverMediaServerRefID);
            }
            return m_failOverMediaServer;
        }

        /// <summary>
        /// Gets the name of the failOver media server.
        /// </summary>
        /// <returns></returns>
        [PropertyMetadata("")]
        public string FailOverMediaServerName
        {
            get
            {
                // Read-only and computed from FailOverMediaServerRefId through the media server
                // lookup list; the ref-id setter raises it.
                return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(FailOverMediaServerRefId);
            }
        }

        /// <summary>
        /// Sets the fail over media server reference.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetFailOverMediaServer(MediaServerBase value)
        {
            if (m_failOverMediaServer != value)
            {
                m_failOverMediaServer = value;
                // Goes through the property setter, so FailOverMediaServerRefId and
                // FailOverMediaServerName both raise changes.
                FailOverMediaServerRefId = m_failOverMediaServer == null ? Guid.Empty : m_failOverMediaServer.ID;
            }

        }

        public bool IsMediaServerClustered
        {
            // True when any server in the lookup list has this agent's MediaServerRefId and is
            // clustered; an agent with no matching server gives false.
            get { return LookupManagerEx.GetMediaServerBaseLookupList().Where(lMediaServer => lMediaServer.ID.Equals(MediaServerRefId) && lMediaServer.IsClustered).Any(); }
        }

        #region OnBeforeSave and OnAfterSave & InsertUpdate

        public override void OnBeforeSave()
        {
            // ChangedProperties holds upper-cased names, hence ToUpper. Both branches together
            // encrypt the password whenever it changed and is non-empty, whether or not the
            // gateway changed; an unchanged password keeps its stored form.
            if (ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) && !ChangedProperties.Contains(Properties.GatewayMediaServerRefId.Name.ToUpper()))
            {
                if (!CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword))
                {
                    m_IntegratedSoftphonePassword = SecurityUtils.Encrypt(m_IntegratedSoftphonePassword);
                }
            }
            else if (ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) && ChangedProperties.Contains(Properties.GatewayMediaServerRefId.Name.ToUpper()))
            {
                if (!CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword))
                {
                    m_IntegratedSoftphonePassword = SecurityUtils.Encrypt(m_IntegratedSoftphonePassword);
                }
            } 
        }

        public override void OnAfterSave(Agent updatedItem)
        {
            // Adds nothing beyond the base post-save handling.
            base.OnAfterSave(updatedItem);
        }

        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            base.InsertUpdateCommandSetup(command);

            // The gateway is found by either the current or the previous id, so a disassociation
            // (current Empty) still finds the old gateway. Write-back runs only for an
            // ElderixBorderGateway server with WriteBack set.
            if (LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira => ixvira.ID == m_GatewayMediaServerRefId || ixvira.ID == m_PreviousGatewayMediaServerRefId) is GatewayMediaServer gateway
                && gateway.ServerType == GatewayMediaServerType.ElderixBorderGateway
                && gateway.WriteBack)
            {
                // Upsert cases are checked first. Example: previous Empty, gateway set to G1 and a
                // password entered in the same edit matches IsNewGatewayMediaServerAssociated, so
                // the SIP device is upserted on G1.
                if (this.IsNewGatewayMediaServerAssociated() || this.IsNewMediaGatewayWithExistingSoftphonePassword() || this.IsUpdatingIntegratedSoftphonePasswordOnExistingGateway())
                {
                    ElderixBorderGatewayWriteBackHelper.UpsertSipDevice(this);
                }
                else if (this.IsReplacingMediaGatewayServer())
                {
                    // On a move from one gateway to another, the device is first deleted from the
                    // previous gateway, then upserted on the new one.
                    GatewayMediaServer previousGateway = LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira => ixvira.ID == m_PreviousGatewayMediaServerRefId);
                    ElderixBorderGatewayWriteBackHelper.DeleteSipDevice(this, previousGateway);

                    if (!CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword))
                    {
                        ElderixBorderGatewayWriteBackHelper.UpsertSipDevice(this);
                    }
                }
                else if (this.IsDisassociatingMediaGatewayServer() || this.IsUnassigningIntegratedSoftphonePassword() || this.IsDisassociatingGatewayMediaServerAndUnassigningIntegratedSoftphonePassword())
                {
                    // Covers clearing the gateway, clearing the password, or both; the device is
                    // removed from the gateway the agent was last written to.
                    GatewayMediaServer previousGateway = LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira => ixvira.ID == m_PreviousGatewayMediaServerRefId);
                    ElderixBorderGatewayWriteBackHelper.DeleteSipDevice(this, previousGateway);
                }

                // After write-back, the snapshot moves to the current gateway, so a later save
                // without new changes is not classified as a replace again. When no write-back
                // gateway is found, the snapshot is left as it was.
                m_PreviousGatewayMediaServerRefId = this.m_GatewayMediaServerRefId;
            }
        }

        protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
        {
            // The criteria carries the full entity, so every check below uses the agent being
            // deleted rather than this instance.
            Agent lAgent = aCriteria.Entity;

            //Sync 
            if (MediaSyncUtil.SyncEnabledFor(lAgent))
            {
                //R1 HotDesking Clustered Agent delete.
                if (ExistingRealTimeHotDeskCluster(lAgent))
                {
                    // With sync enabled, an existing clustered real-time hot desk agent cannot be
                    // deleted; the exception stops the delete before the base pre-op runs.
                    throw new ClusteredHotdeskAgentDeleteException(lAgent.GetDialable());
                }

                //Resiliant Agent
                if (lAgent.FailOverMediaServerRefId != Guid.Empty)
                {
                    // With sync enabled, any failover server blocks the delete; the message uses
                    // the untrimmed first and last names and the dialable number.
                    throw new ResilientDeviceDeleteException(string.Format("{0} {1}", lAgent.FirstName, lAgent.LastName), lAgent.GetDialable());
                }
            }

            MediaServers.IMediaServer lMediaServer = lAgent.GetMediaServer();
            //if cloudlinkenabled -> unassigne/assigned agents

            if (lMediaServer != null)
            {
                // Only agents on a Cloudlink-enabled server that have an employee are considered
                // for unassignment.
                if (lMediaServer.CloudlinkEnabled == true && lAgent.EmployeeRefId != Guid.Empty)
                {
                    Employee lEmployee = lAgent.GetEmployee();
                    // LoadAssignedAgents is skipped when GetEmployee returns null here.
                    lEmployee?.LoadAssignedAgents();
                    // Unassignment happens only for a real-time agent that the freshly loaded
                    // employee still has assigned.
                    if (lEmployee != null && !lEmployee.IsUnassigned(lAgent) && lAgent.IsRealTime)
                    {
                        try
                        {
                            // Order matters: the agent is unassigned, licenses are recalculated
                            // from the new assignment, then the employee is saved.
                            lEmployee.UnassignAgents(lAgent);
                            lEmployee.UpdateLicenses();
                            lEmployee.Save();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                            // The exception is written to the console and rethrown, so a failed
                            // unassignment aborts the agent delete.
                            throw;
                        } 
                    }
                }
            }

            // The SIP device is removed from the agent's current gateway, found by
            // GatewayMediaServerRefId, when that gateway is a write-back ElderixBorderGateway.
            GatewayMediaServer lGatewayMediaServer = LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira => ixvira.ID == lAgent.GatewayMediaServerRefId);
            if (lGatewayMediaServer != null && lGatewayMediaServer.ServerType == GatewayMediaServerType.ElderixBorderGateway && lGatewayMediaServer.WriteBack)
            {
                ElderixBorderGatewayWriteBackHelper.DeleteSipDevice(lAgent, lGatewayMediaServer);
            }

            // The base pre-op runs last, after all the blocking checks and external clean-up.
            base.DeleteCommandPreOp(aCriteria, aCommand);
        }

        protected override void DataPortal_Delete(object criteria) 
        {
            // Memberships are loaded before deletion so the affected groups are still known when
            // the notifications are built.
            Guid lRefId = ((EntityCriteria)criteria).ID;
            AgentGroupMemberCollection lGroupMembers = new AgentGroupMemberCollection().Where(AgentGroupMember.Properties.AgentRefID, lRefId).Load();
            //Broadcast Change to Subscribed clients
            List<EntityDataChange> lEntityDataChanges = new List<EntityDataChange>();
            // There is no Distinct, so one change entry is built per membership row.
            var lAgentGroupRefIds = lGroupMembers.Select(agm => agm.AgentGroupRefID);
            foreach (Guid lAgentGroupRefId in lAgentGroupRefIds)
            {
                // Each affected group is loaded by id, and its Members property is marked changed
                // for subscribers.
                EntityDataChange lEntityDataChange = Helper.CreateChangeData(EntityMembership<AgentGroup, AgentGroupMember, AgentGroupMemberCollection>.GetByID(lAgentGroupRefId));
                lEntityDataChange.ChangedProperties.Add(AgentGroup.Properties.Members.Name);
                lEntityDataChanges.Add(lEntityDataChange);
            }
            //Delete All Groups Memberships if  exist
            lGroupMembers.DeleteAll();
            // Subscribers are notified only after the memberships are gone, then the agent row
            // itself is deleted by the base.
            Enterprise.NotifyEntityChanged(lEntityDataChanges);



            base.DataPortal_Delete(criteria);
        }

        #endregion OnBeforeSave and OnAfterSave & InsertUpdate




        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Adds the can write rules.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            // Reporting can be written once, then becomes read-only under the shared WriteOnce
            // rule.
            AddCanWriteRule("Reporting", CommonRules.WriteOnce<Agent>);

            // Names are read-only on a ChanneleCM voice server or for existing clustered real-time
            // hot desk agents.
            AddCanWriteRule("FirstName", CanWriteRuleForFirstName);

            AddCanWriteRule("LastName", CanWriteRuleForLastName);

            AddCanWriteRule("MediaServerRefId", ClusteredHotDeskReadonly);

            // Failover is also locked whenever MediaSyncUtil reports sync enabled for the current
            // user.
            AddCanWriteRule("FailOverMediaServerRefId", ClusteredHotDeskReadonlyAndNotOnSyncEnabled);

            AddCanWriteRule("CosRefID", ClusteredHotDeskReadonly);

            AddCanWriteRule("CorRefID", ClusteredHotDeskReadonly);

            // The external dialing fields are writable only while IsExternalHotDeskUserEnabled is
            // true.
            AddCanWriteRule("HotDeskUserExternalDialingPrefix", ExternalHotDeskUserEnabled);

            AddCanWriteRule("HotDeskUserExternalNumber", ExternalHotDeskUserEnabled);

            // Registered under the constant name because RealtimeMonitoringDisabled has no
            // PropertyInfo.
            AddCanWriteRule(cRealtimeMonitoringDisabled, CanWriteRuleForRealtimeMonitoringDisabled);

            // EnableEmployeeRef always returns false, so any write-access check for EmployeeRefId
            // reports read-only; SetEmployee and the setter itself do not consult it.
            AddCanWriteRule(Properties.EmployeeRefId, EnableEmployeeRef);
        }

        /// <summary>
        /// Adds the rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            var lCurrentUser = Authentication.Instance.CurrentIdentity;

            //RULES re-added after user selection
            RuleArgs lRuleArgs = new RuleArgs(Properties.FirstName.FieldName, RuleSeverity.Error, string.Format(CommonMessages.Invalid_EmptyField, CommonMessages.FirstName));
            // The rule is keyed by the database field name FirstName, which here equals the
            // property name.
            ValidationRules.AddRule(CommonRules.StringRequired, lRuleArgs, priority: 1);

            RuleArgs lRuleArgs1 = new RuleArgs(Properties.LastName.FieldName, RuleSeverity.Error, string.Format(CommonMessages.Invalid_EmptyField, CommonMessages.LastName));
            ValidationRules.AddRule(CommonRules.StringRequired, lRuleArgs1, priority: 2);

            //BR526 Reporting number now validated as a 7 digit only
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                VerifyAgentReporting,
                new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error, CommonMessages.ErrorReportingNumber7Digits),
                priority: 3
            );

            //R1 Clustered hotdesk Logic
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                ClusteredHotDeskCreate,
                new RuleArgs(Properties.MediaServerRefId.Name, RuleSeverity.Error, CommonMessages.ErrorClusteredHotDeskCreate),
                priority: 4
            );

            ValidationRules.AddRule<Agent, RuleArgs>
            (
                ClusteredHotDeskCreate,
                new RuleArgs(Properties.IsHotDesking.Name, RuleSeverity.Error, CommonMessages.ErrorClusteredHotDeskCreate),
                priority: 4
            );

            ValidationRules.AddRule<Agent, RuleArgs>
            (
                ClusteredHotDeskCreate,
                new RuleArgs(Properties.IsRealTime.Name, RuleSeverity.Error, CommonMessages.ErrorClusteredHotDeskCreate),
                priority: 4
            );

            // The resiliency rule sits on both IsHotDesking and FailOverMediaServerRefId, and the
            // dependency below reruns it in both directions.
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                StandardAgentResiliancy,
                new RuleArgs(Properties.IsHotDesking.Name, RuleSeverity.Error, CommonMessages.ErrorStandardAgentResiliancy),
                priority: 4
            );
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                StandardAgentResiliancy,
                new RuleArgs(Properties.FailOverMediaServerRefId.Name, RuleSeverity.Error, CommonMessages.ErrorStandardAgentResiliancy),
                priority: 4
            );

            //Dependent properties bidirectional sweep
            ValidationRules.AddDependentProperty(Properties.FailOverMediaServerRefId.Name, Properties.IsHotDesking.Name, true);

            // COS is mandatory only for real-time, onboard agents on the two node types listed in
            // MandatoryCOS.
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                MandatoryCOS,
                new RuleArgs(Properties.CosRefID.Name, RuleSeverity.Error, CommonMessages.ErrorMandatoryCOS),
                priority: 4
            );

            ValidationRules.AddRule<Agent, RuleArgs>
            (
                MandatoryCOR,
                new RuleArgs(Properties.CorRefID.Name, RuleSeverity.Error, CommonMessages.ErrorMandatoryCOR),
                priority: 4
            );

            //Dependent properties bidirectional sweep
            ValidationRules.AddDependentProperty(Properties.CosRefID.Name, Properties.IsRealTime.Name, true);

            // Changing IsRealTime or the media server reruns the COS rule, because either can
            // switch the requirement on.
            ValidationRules.AddDependentProperty(Properties.CosRefID.Name, Properties.MediaServerRefId.Name, true);

            ValidationRules.AddRule<Agent, RuleArgs>
            (
                MandatoryCOR,
                new RuleArgs(Properties.CorRefID.Name, RuleSeverity.Error, CommonMessages.ErrorMandatoryCOR),
                priority: 4
            );

            //Dependent properties bidirectional sweep
            ValidationRules.AddDependentProperty(Properties.CorRefID.Name, Properties.IsRealTime.Name, true);

            // Changing IsRealTime or the media server reruns the COR rule as well.
            ValidationRules.AddDependentProperty(Properties.CorRefID.Name, Properties.MediaServerRefId.Name, true);

            // Each external field is validated on its own as dialable with a 0-26 range; the
            // property comes from aArgs.PropertyName.
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                CheckExternalDialingPrefixNumberIndividualy,
                new RuleArgs(Properties.HotDeskUserExternalDialingPrefix,RuleSeverity.Error) { Description = CommonMessages.ErrorDialingPrefixRequirement },
                priority: 2
            );

            ValidationRules.AddRule<Agent, RuleArgs>
            (
                CheckExternalDialingPrefixNumberIndividualy,
                new RuleArgs(Properties.HotDeskUserExternalNumber, RuleSeverity.Error) { Description = CommonMessages.ErrorDialingNumberRequirement },
                priority: 2
            );

            // The combined length rule is attached only to the prefix, and the dependency lines
            // below rerun it when the number or the flag changes.
            ValidationRules.AddRule<Agent, RuleArgs>
            (
                CheckExternalDialingPrefixNumberCombined,
                new RuleArgs(Properties.HotDeskUserExternalDialingPrefix, RuleSeverity.Error) { Description = CommonMessages.ErrorDialingNumberPrefixCombinedLength },
                priority: 2
            );

            ValidationRules.AddDependentProperty(Properties.HotDeskUserExternalDialingPrefix.Name, Properties.IsExternalHotDeskUserEnabled.Name, true);

            ValidationRules.AddDependentProperty(Properties.HotDeskUserExternalNumber.Name, Properties.IsExternalHotDeskUserEnabled.Name, true);

            ValidationRules.AddDependentProperty(Properties.HotDeskUserExternalNumber.Name, Properties.HotDeskUserExternalDialingPrefix.Name, true);

            // Both name fields get the comma-count restriction with a count of 0 and an empty
            // final argument.
            MediaSyncUtil.AddCommaCountRestriction<Agent>(ValidationRules, Properties.FirstName.Name, 0, CommonMessages.ErrorFirstLastNameBrokenCommaRule, string.Empty);

            MediaSyncUtil.AddCommaCountRestriction<Agent>(ValidationRules, Properties.LastName.Name, 0, CommonMessages.ErrorFirstLastNameBrokenCommaRule, string.Empty);

            //BR568 show warning on MCC and observed agents
            var lMarkAgent =
            new RuleArgs(Properties.MediaServerRefId.Name, severity: RuleSeverity.Information) { Description = CommonMessages.InfoMCCAgentModification };
            // An information-level message on MediaServerRefId marks agents on MCC or offboard
            // voice servers.
            ValidationRules.AddRule<Agent, RuleArgs>(CheckReadOnlyAgent, lMarkAgent, priority: 1);

            var lMarkAgentWithoutEmployee =
            new RuleArgs(Properties.MediaServerRefId.Name, severity: RuleSeverity.Warning) { Description = CommonMessages.WarningAgentsWithoutAssociatedEmployee };
            ValidationRules.AddRule<Agent, RuleArgs>(CheckAgentWithoutEmployee, lMarkAgentWithoutEmployee, priority: 1);
            // Changing EmployeeRefId reruns the MediaServerRefId rules, which include the
            // missing-employee warning.
            ValidationRules.AddDependentProperty(Properties.EmployeeRefId.Name, Properties.MediaServerRefId.Name, true);

            //Business Rule for making Softphone Password as a required field.
            ValidationRules.AddRule<Agent, RuleArgs>(
                IntegratedSoftphonePasswordStringRequiredValidation,
                new RuleArgs(Properties.IntegratedSoftphonePassword.Name, RuleSeverity.Warning, CommonMessages.NoCorrespondingSipDeviceWillBeCreatedOnElderixBorderGatewayIfAnIntegratedSoftphonePasswordIsNotProvided),
                priority: 1);

            //Business rule for validating a Softphone Password. The Softphone Password must have a maximum limit of 10 numeric characters
            //This will only apply for digital server types.
            ValidationRules.AddRule<Agent, RuleArgs>(
               IntegratedSoftphonePasswordFormateValidation,
                new RuleArgs(Properties.IntegratedSoftphonePassword)
                { Description = CommonMessages.IntegratedSoftphonePasswordMustHaveAMaximumLimitOfTenNumericCharacters },
                priority: 2);
        }

        /// <summary>
        /// Get the constraint values for extension entity.
        /// </summary>
        /// <returns> Collection of constraint names with values.</returns>
        protected override string[] ConstraintValues()
        {
            // The uniqueness constraint is the table name plus "serverId|reporting", so Reporting
            // must be unique per media server; for example, reporting 1234 on server S gives
            // "S|1234".
            return new string[] { Entity<Agent>.TableName, MediaServerRefId.ToString() + "|" + Reporting };
        }

        /// <summary>
        /// Validates the media server to see if it can be changed or not.
        /// This rule assumes that when a change to mediaServerRefID was made,
        /// the agent was already loaded with its SkillAssignments.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="e">The <see cref="Csla.Validation.Rule.RuleArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        public static bool ValidateMediaServer(Agent agent, RuleArgs e)
        {
            // Loads every group membership; any membership for this agent on a different media
            // server makes the result false.
            IEnumerable coll = AgentGroupMemberCollection.GetAll();
            foreach (AgentGroupMember member in coll)
            {
                if (member.AgentRefID.Equals(agent.ID) && member.MediaServerRefId != agent.MediaServerRefId)
                {
                    return false;
                }
            }
            return true;
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            // Each assignment writes the backing field directly, so loading raises no change
            // notifications and fills ChangedProperties with nothing.
            m_masterAgentRefId = aQueryResult.GetField<Guid>(Properties.MasterAgentRefId);
            m_firstName = aQueryResult.GetField<string>(Properties.FirstName);
            m_lastName = aQueryResult.GetField<string>(Properties.LastName);
            m_employeeRefId = aQueryResult.GetField<Guid>(Properties.EmployeeRefId);
            m_failOverMediaServerRefID = aQueryResult.GetField<Guid>(Properties.FailOverMediaServerRefId);
            mIsMitaiEnabled = aQueryResult.GetField<bool>(Properties.IsMitaiEnabled);
            m_corRefID = aQueryResult.GetField<Guid>(Properties.CorRefID);
            m_cosRefID = aQueryResult.GetField<Guid>(Properties.CosRefID);
            mIsHotDesking = aQueryResult.GetField<bool>(Properties.IsHotDesking);
            m_IsExternalHotDeskUserEnabled = aQueryResult.GetField<bool>(Properties.IsExternalHotDeskUserEnabled);
            m_HotDeskUserExternalDialingPrefix = aQueryResult.GetField<string>(Properties.HotDeskUserExternalDialingPrefix);
            m_HotDeskUserExternalNumber = aQueryResult.GetField<string>(Properties.HotDeskUserExternalNumber);
            m_IsOffboardVoice = aQueryResult.GetField<bool>(Properties.IsOffboardVoice);
            m_IntegratedSoftphonePassword = aQueryResult.GetField<string>(Properties.IntegratedSoftphonePassword);
            m_GatewayMediaServerRefId = aQueryResult.GetField<Guid>(Properties.GatewayMediaServerRefId);
            // Both ids are read from the same column, so after a load the previous gateway equals
            // the current one until the user changes the gateway.
            m_PreviousGatewayMediaServerRefId = aQueryResult.GetField<Guid>(Properties.GatewayMediaServerRefId);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            base.AdditionalParams(aParams);
            // Only persisted fields are sent; the previous gateway snapshot and the computed name
            // fields are not included.
            AddParamTo(aParams, Properties.MasterAgentRefId, MasterAgentRefId);
            AddParamTo(aParams, Properties.FirstName, FirstName);
            AddParamTo(aParams, Properties.LastName, LastName);
            AddParamTo(aParams, Properties.EmployeeRefId, EmployeeRefId);
            AddParamTo(aParams, Properties.FailOverMediaServerRefId, FailOverMediaServerRefId);
            AddParamTo(aParams, Properties.IsMitaiEnabled, IsMitaiEnabled);
            AddParamTo(aParams, Properties.CorRefID, CorRefID);
            AddParamTo(aParams, Properties.CosRefID, CosRefID);
            AddParamTo(aParams, Properties.IsHotDesking, IsHotDesking);
            AddParamTo(aParams, Properties.IsExternalHotDeskUserEnabled, IsExternalHotDeskUserEnabled);
            AddParamTo(aParams, Properties.HotDeskUserExternalDialingPrefix, HotDeskUserExternalDialingPrefix);
            AddParamTo(aParams, Properties.HotDeskUserExternalNumber, HotDeskUserExternalNumber);
            AddParamTo(aParams, Properties.IsOffboardVoice, IsOffboardVoice);
            // The value sent is whatever the field holds, which after OnBeforeSave is the
            // encrypted form.
            AddParamTo(aParams, Properties.IntegratedSoftphonePassword, IntegratedSoftphonePassword);
            AddParamTo(aParams, Properties.GatewayMediaServerRefId, GatewayMediaServerRefId);
            //BR560
            AddRedundantParams(aParams);
        }

        /// <summary>
        /// BR103, 104, BID06536, BID06537, BID06538
        /// </summary>
        /// <param name="aAgent"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        static private bool StandardAgentResiliancy(Agent aAgent, RuleArgs aArgs)
        {
            // Failover is allowed only for hot desk agents. For example, hot desk off with
            // failover set fails; hot desk on, or failover Empty, passes.
            return aAgent.IsHotDesking || aAgent.FailOverMediaServerRefId == Guid.Empty;
        }

        static private bool ClusteredHotDeskReadonly(Agent aAgent, RuleArgs aArgs)
        {
            // Locks the field only for agents that already exist; new agents are handled by
            // ClusteredHotDeskCreate instead.
            return !ExistingRealTimeHotDeskCluster(aAgent);
        }

        static private bool ClusteredHotDeskReadonlyAndNotOnSyncEnabled(Agent aAgent, RuleArgs aArgs)
        {
            // Read-only when the agent is an existing clustered hot desk agent, or when sync is
            // enabled for the current user.
            return !(ExistingRealTimeHotDeskCluster(aAgent) || MediaSyncUtil.SyncEnabledForUser());
        }

        /// <summary>
        /// Real time hot desk cluster already exists.
        /// </summary>
        /// <param name="aAgent"></param>
        /// <returns></returns>
        static private bool ExistingRealTimeHotDeskCluster(Agent aAgent)
        {
            // Newly created agents never count, even if every cluster condition holds.
            return IsNonGdmRealTimeHotDeskCluster(aAgent) &&
            !aAgent.IsNew; //2384.. only for existing hotdesk agents
        }

        /// <summary>
        /// Disable read/write of fields for CMG systems if RealtimeMonitoringDisabled is false. When you check/uncheck fields that are enabled for CMG it doesn't refresh.
        /// BID - 2124
        /// </summary>
        static private bool CanWriteRuleForRealtimeMonitoringDisabled(Agent aAgent, RuleArgs aArgs)
        {
            // The decision depends only on the first voice-only media server in the lookup, not on
            // this agent's own server.
            MediaServerCollection lColl = LookUpManager.MediaServerVoiceOnly;
            if (lColl != null)
            {
                MediaServerBase lMediaServer = lColl.FirstOrDefault();
                if (lMediaServer != null && lMediaServer.MediaServerType == NodeTypes.ChanneleCM)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same ChanneleCM check as the realtime rule, then the clustered hot desk lock.
        /// </summary>
        static private bool CanWriteRuleForFirstName(Agent aAgent, RuleArgs aArgs)
        {
            //Disable read/write of fields for CMG
            MediaServerCollection lColl = LookUpManager.MediaServerVoiceOnly;
            if (lColl != null)
            {
                MediaServerBase lMediaServer = lColl.FirstOrDefault();
                if (lMediaServer != null && lMediaServer.MediaServerType == NodeTypes.ChanneleCM)
                {
                    return false;
                }
            }

            return ClusteredHotDeskReadonly(aAgent, aArgs);
        }

        /// <summary>
        /// Identical logic to CanWriteRuleForFirstName, applied to LastName.
        /// </summary>
        static private bool CanWriteRuleForLastName(Agent aAgent, RuleArgs aArgs)
        {
            //Disable read/write of fields for CMG
            MediaServerCollection lColl = LookUpManager.MediaServerVoiceOnly;
            if (lColl != null)
            {
                MediaServerBase lMediaServer = lColl.FirstOrDefault();
                if (lMediaServer != null && lMediaServer.MediaServerType == NodeTypes.ChanneleCM)
                {
                    return false;
                }
            }

            return ClusteredHotDeskReadonly(aAgent, aArgs);
        }

        /// <summary>
        /// R1 clustered hotdesk: agent create validation.
        /// </summary>
        /// <param name="aAgent"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        static private bool ClusteredHotDeskCreate(Agent aAgent, RuleArgs aArgs)
        {
            // Reduces to "not a cluster, or not new": only a new agent that would form a non-GDM
            // clustered real-time hot desk fails.
            return !IsNonGdmRealTimeHotDeskCluster(aAgent) || (IsNonGdmRealTimeHotDeskCluster(aAgent) && !aAgent.IsNew);
        }

        /// <summary>
        /// BR#: Distributed Systems and COS/COR Values
        /// </summary>
        /// <param name="aAgent"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        private static bool MandatoryCOS(Agent aAgent, RuleArgs aArgs)
        {
            // For example, a real-time onboard agent on LinuxMcdVe with no COS fails; the same
            // agent marked offboard voice passes.
            if (aAgent.IsRealTime && !aAgent.IsOffboardVoice && (aAgent.MediaServerType == NodeTypes.CallpilotMediaServer || aAgent.MediaServerType == NodeTypes.LinuxMcdVe))
            {
                return aAgent.CosRefID != Guid.Empty;
            }

            return true;
        }

        /// <summary>
        /// BR#: Distributed Systems and COS/COR Values
        /// </summary>
        /// <param name="aAgent"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        private static bool MandatoryCOR(Agent aAgent, RuleArgs aArgs)
        {
            // Same conditions as MandatoryCOS, checking CorRefID instead.
            if (aAgent.IsRealTime && !aAgent.IsOffboardVoice && (aAgent.MediaServerType == NodeTypes.CallpilotMediaServer || aAgent.MediaServerType == NodeTypes.LinuxMcdVe))
            {
                return aAgent.CorRefID != Guid.Empty;
            }

            return true;
        }

        /// <summary>
        /// Check agenct is in hotdesk mode and on real time monitoring
        /// </summary>
        /// <param name="aAgent"></param>
        /// <returns></returns>
        static private bool IsNonGdmRealTimeHotDeskCluster(Agent aAgent)
        {
            // The server is looked up by this agent's id. Because && short-circuits, the
            // ICP3300MediaServer cast is reached only when the server is clustered, hot desk and
            // real-time are on, and a server was found.
            MediaServerBase lMediaServer = LookUpManager.MediaServerVoiceOnly.ToArray().FirstOrDefault(ms => ms.ID.Equals(aAgent.MediaServerRefId));
            return
            aAgent.IsMediaServerClustered && //Media sever is clustered
            aAgent.IsHotDesking && //Agent has hot desk enabled
            aAgent.IsRealTime && //Agent has realtime enabled
            lMediaServer != null && !((ICP3300MediaServer)lMediaServer).IsInGdmMode; //Platform Media server is not in gdm mode.
        }

        /// <summary>
        /// Used to rerun the validation rule when the user switches the RealtimeMonitoringEnabled flag on or off,
        /// so that the business rule to prevent users from creating agents or skill groups on CMGs will be validated again.
        /// </summary>
        private void OnPropertyChanged(object aSender, PropertyChangedEventArgs aArgs)
        {
            // Raising the constant name reruns RealtimeMonitoringDisabled's rules and refreshes
            // its binding, since it is derived from IsRealTime.
            if (aArgs.PropertyName == Properties.IsRealTime.Name || aArgs.PropertyName == Properties.IsMitaiEnabled.Name)
            {
                PropertyHasChanged(cRealtimeMonitoringDisabled);
            }
        }

        private static bool CheckExternalDialingPrefixNumberIndividualy(Agent aEntity, RuleArgs aArgs)
        {
            // Passes when the feature is off; otherwise the named property must satisfy
            // DialableValidator with a 0-26 range.
            return !aEntity.IsExternalHotDeskUserEnabled || CommonRules.RegExMatch(aEntity, CommonRules.DialableValidator(aArgs.PropertyName, new Range(0, 26)));
        }

        private static bool CheckExternalDialingPrefixNumberCombined(Agent aEntity, RuleArgs aArgs)
        {
            // For example, prefix "9" with number "5551234567" gives 11, which is valid; 0 or 27
            // or more fails while the feature is on.
            int lCombinedLength = aEntity.HotDeskUserExternalDialingPrefix.Length + aEntity.HotDeskUserExternalNumber.Length;
            return !aEntity.IsExternalHotDeskUserEnabled || ((lCombinedLength > 0) && (lCombinedLength < 27));
        }

        private static bool VerifyAgentReporting(Agent aAgent, RuleArgs aArgs)
        {
            // Agents whose server type is not an onboard voice node always pass.
            return !MediaServerCollection.OnboardVoiceNodeTypes.Contains(aAgent.MediaServerType) ||
                   CommonRules.RegExMatch(aAgent, CommonRules.DialableValidator(Agent.Properties.Reporting.Name, CommonMessages.AgentReportingRegex, new Range(1, 7)));
        }

        private static bool EnableEmployeeRef(Agent agent, RuleArgs ruleArgs)
        {
            // Always false; used only as the EmployeeRefId can-write rule.
            return false;
        }

        /// <summary>
        /// can write rule for the HotDeskUserExternalDialing fields
        /// </summary>
        /// <param name="aAgent"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        private static bool ExternalHotDeskUserEnabled(Agent aAgent, RuleArgs aArgs)
        {
            // Write access for both external dialing fields follows this flag directly.
            return aAgent.IsExternalHotDeskUserEnabled;
        }

        /// <summary>
        /// BID - 3208
        /// This rule returns false if agent's MediaServer is an SCG or ESC.
        /// </summary>
        /// <param name="aEntity"></param>
        /// <param name="aArgs"></param>
        /// <returns></returns>
        private static bool CheckReadOnlyAgent(Agent aEntity, RuleArgs aArgs)
        {
            // An agent with no media server passes; MCC or offboard voice node types fail, which
            // shows the information message.
            if (!aEntity.MediaServerRefId.Equals(Guid.Empty))
            {
                //IF the agent is an MCC feature agent
                if (MediaServerCollection.MCCNodeTypes.Contains(aEntity.MediaServerType))
                {
                    return false;
                }

                //BR319
                //If the agent is part of a Distributed Server Gateway
                if (MediaServerCollection.OffboardVoiceNodeTypes.Contains(aEntity.MediaServerType))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool CheckAgentWithoutEmployee(Agent aEntity, RuleArgs aArgs)
        {
            //IF we have a voice node type, warn the user
            if (!aEntity.MediaServerRefId.Equals(Guid.Empty))
            {
                // Warns only when a voice node agent has no employee; agents with no media server
                // or on non-voice nodes pass.
                if (aEntity.EmployeeRefId.Equals(Guid.Empty) && MediaServerCollection.VoiceNodeTypes.Contains(aEntity.MediaServerType))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This Validation Rule is used to make Softphone Password as a required field
        /// </summary>
        /// <param name="target"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static bool IntegratedSoftphonePasswordStringRequiredValidation(Agent target, RuleArgs args)
        {
            // No gateway, or a ElderixOpenScape gateway, means no password is needed. Any other
            // gateway, including one that cannot be found, warns when the password is empty.
            if (target.GatewayMediaServerRefId == Guid.Empty)
            {
                // No gateway means no SIP device, so no password is required.
                return true;
            }
            else
            {
                var lGateway = LookUpManager.GatewayMediaServers.FirstOrDefault(ixvira => ixvira.ID == target.GatewayMediaServerRefId);

                // An ElderixOpenScape gateway needs no password; a gateway id missing from the
                // lookup falls through to the required check.
                if ((lGateway != null) && (lGateway.ServerType == GatewayMediaServerType.ElderixOpenScape))
                {
                    return true;
                }
            }
            // The required check runs against the property named in args, here
            // IntegratedSoftphonePassword, at warning severity.
            return CommonRules.StringRequired(target, args);
        }

        /// <summary>
        /// This Validation Rule is used to check the formate of Softphone Password
        /// </summary>
        /// <param name="target"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static bool IntegratedSoftphonePasswordFormateValidation(Agent target, RuleArgs args)
        {
            bool lResult = true;

            // The format is checked only when the password changed in this edit, so an unchanged
            // stored value is not re-validated.
            if (target.ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()))
            {
                MediaServerCollection lColl = LookUpManager.MediaServerVoiceOnly;
                if (lColl != null)
                {
                    MediaServerBase lMs = lColl.FirstOrDefault();
                    if (lMs != null)
                    {
                        // Applies only when the first voice-only server in the lookup is
                        // ChannelesPlatform; other installations always pass.
                        if (lMs.MediaServerType == NodeTypes.ChannelesPlatform)
                        {

                            // For example, "12345" passes, "12345678901" fails on length, and
                            // "12a" fails the NumberOnly pattern.
                            if (target.IntegratedSoftphonePassword.Length <= 10)
                            {
                                lResult = CommonRules.RegExMatch(target, new CommonRules.RegExRuleArgs(Properties.IntegratedSoftphonePassword.Name, CommonRules.RegExPatterns.NumberOnly));
                            }
                            else
                            {
                                lResult = false;
                            }
                        }
                    }
                }
            }
            return lResult;
        }
        /// <summary>
        /// Gateway and password both changed, both are now set, and there was no previous gateway,
        /// so this is a first association.
        /// </summary>
        private bool IsNewGatewayMediaServerAssociated()
        {
            return ChangedProperties.Contains(Properties.GatewayMediaServerRefId.Name.ToUpper()) &&
            ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) &&
            m_GatewayMediaServerRefId != Guid.Empty &&
            !CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword) &&
            m_PreviousGatewayMediaServerRefId == Guid.Empty;
        }

        /// <summary>
        /// The gateway changed from one non-empty id to a different one while a password is
        /// present.
        /// </summary>
        private bool IsReplacingMediaGatewayServer()
        {
            return ChangedProperties.Contains(Agent.Properties.GatewayMediaServerRefId.Name.ToUpper()) &&
            m_GatewayMediaServerRefId != Guid.Empty &&
            m_PreviousGatewayMediaServerRefId != Guid.Empty &&
            m_GatewayMediaServerRefId != m_PreviousGatewayMediaServerRefId &&
            !CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword);
        }

        /// <summary>
        /// The gateway was changed to Empty from a non-empty previous gateway; the password state
        /// is not checked.
        /// </summary>
        private bool IsDisassociatingMediaGatewayServer()
        {
            return ChangedProperties.Contains(Agent.Properties.GatewayMediaServerRefId.Name.ToUpper()) &&
            this.m_GatewayMediaServerRefId == Guid.Empty &&
            m_PreviousGatewayMediaServerRefId != Guid.Empty;
        }

        /// <summary>
        /// The password changed to empty; the gateway state is not checked.
        /// </summary>
        private bool IsUnassigningIntegratedSoftphonePassword()
        {
            return ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) &&
            CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword);
        }

        /// <summary>
        /// Only the password changed, to a non-empty value, while a gateway is set.
        /// </summary>
        private bool IsUpdatingIntegratedSoftphonePasswordOnExistingGateway()
        {
            return ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) &&
            !ChangedProperties.Contains(Properties.GatewayMediaServerRefId.Name.ToUpper()) &&
            !CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword) &&
            m_GatewayMediaServerRefId != Guid.Empty;
        }

        /// <summary>
        /// A first gateway was set without touching the password, but a password already exists.
        /// </summary>
        private bool IsNewMediaGatewayWithExistingSoftphonePassword()
        {
            return ChangedProperties.Contains(Properties.GatewayMediaServerRefId.Name.ToUpper()) &&
            !ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) &&
            m_PreviousGatewayMediaServerRefId == Guid.Empty &&
            !CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword);
        }

        /// <summary>
        /// Both were cleared in the same edit from a state that had a previous gateway; this case
        /// is also covered by each of the two narrower checks above.
        /// </summary>
        private bool IsDisassociatingGatewayMediaServerAndUnassigningIntegratedSoftphonePassword()
        {
            return ChangedProperties.Contains(Properties.GatewayMediaServerRefId.Name.ToUpper()) &&
            ChangedProperties.Contains(Properties.IntegratedSoftphonePassword.Name.ToUpper()) &&
            m_PreviousGatewayMediaServerRefId != Guid.Empty &&
            CollectionUtil.IsNullOrEmpty(m_IntegratedSoftphonePassword) && m_GatewayMediaServerRefId == Guid.Empty;
        }

        #endregion Private methods

        #region Properties class

        /// <summary>
        /// Static registry of Agent's PropertyInfo objects. It maps each property to its column or
        /// linked join, and the rule registrations, LoadFields and AdditionalParams read from it.
        /// </summary>
        public static class Properties 
        { 
            /// <summary>
            /// Lazily created instance used only to reach FieldManager's registered properties in
            /// GetAll.
            /// </summary>
            static Agent local;

            /// <summary>
            /// Name-to-info dictionary built once on first GetAll and reused afterwards.
            /// </summary>
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            static object sync = new object();

            static object lLookupSync = new object();

            #region Property registered to entity

            /// <summary>
            /// Static initializers run in textual order when Properties is first touched, which
            /// happens from Agent's static constructor through Initialize.
            /// </summary>
            public static PropertyInfo<Guid> MasterAgentRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("MasterAgentRefId", "MasterAgentRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKMasterAgent", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> EmployeeRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("EmployeeRefId", CommonMessages.Employee, default(Guid), RelationshipTypes.Child) { FieldName = "FKEmployee", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> FailOverMediaServerRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("FailOverMediaServerRefId", CommonMessages.FailoverMediaServer, default(Guid), RelationshipTypes.Child) { FieldName = "FKFailOver", FieldType = typeof(Guid) });

            public static PropertyInfo<string> FirstName = RegisterProperty(typeof(Agent), new PropertyInfo<string>("FirstName", CommonMessages.FirstName, string.Empty, RelationshipTypes.Child) { FieldName = "FirstName", FieldType = typeof(string) });

            /// <summary>
            /// Name has no column of its own; its linked property combines FirstName and LastName
            /// from tblConfig_Agent, joined on Pkey to the same row.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty(typeof(Agent), new PropertyInfo<string>("Name", CommonMessages.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("FirstName,LastName", CommonMessages.Name, RelationshipTypes.Child) { FieldName = "FirstName,LastName", FieldType = typeof(string), SecondaryTableName = "tblConfig_Agent", PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "Pkey" } });

            public static PropertyInfo<string> LastName = RegisterProperty(typeof(Agent), new PropertyInfo<string>("LastName", CommonMessages.LastName, string.Empty, RelationshipTypes.Child) { FieldName = "LastName", FieldType = typeof(string) }); 

            public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.Child) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) }); 

            public static PropertyInfo<Guid> CorRefID = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("CorRefID", CommonMessages.COR, default(Guid), RelationshipTypes.Child) { FieldName = "FKCOR", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> CosRefID = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("CosRefID", CommonMessages.COS, default(Guid), RelationshipTypes.Child) { FieldName = "FKCOS", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> IsHotDesking = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("IsHotDesking", "IsHotDesking", false, RelationshipTypes.Child) { FieldName = "IsHotDesking", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsExternalHotDeskUserEnabled = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("IsExternalHotDeskUserEnabled", "IsExternalHotDeskUserEnabled", false, RelationshipTypes.Child) { FieldName = "IsExternalHotDeskUserEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<string> HotDeskUserExternalDialingPrefix = RegisterProperty(typeof(Agent), new PropertyInfo<string>("HotDeskUserExternalDialingPrefix", "HotDeskUserExternalDialingPrefix", string.Empty, RelationshipTypes.Child) { FieldName = "HotDeskUserExternalDialingPrefix", FieldType = typeof(string) });

            public static PropertyInfo<string> HotDeskUserExternalNumber = RegisterProperty(typeof(Agent), new PropertyInfo<string>("HotDeskUserExternalNumber", "HotDeskUserExternalNumber", string.Empty, RelationshipTypes.Child) { FieldName = "HotDeskUserExternalNumber", FieldType = typeof(string) });

            public static PropertyInfo<bool> IsOffboardVoice = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("IsOffboardVoice", "IsOffboardVoice", false, RelationshipTypes.Child) { FieldName = "IsOffboardVoice", FieldType = typeof(bool) }); 

            public static PropertyInfo<string> IntegratedSoftphonePassword = RegisterProperty(typeof(Agent), new PropertyInfo<string>("IntegratedSoftphonePassword", "IntegratedSoftphonePassword", string.Empty, RelationshipTypes.Child) { FieldName = "IntegratedSoftphonePassword", FieldType = typeof(string) });

            public static PropertyInfo<Guid> GatewayMediaServerRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("GatewayMediaServerRefId", "GatewayMediaServerRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKGatewayMediaServer", FieldType = typeof(Guid) });

            /// <summary>
            /// An empty FieldName marks this as in-memory only; it is not loaded or saved.
            /// </summary>
            public static PropertyInfo<Guid> PreviousGatewayMediaServerRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("PreviousGatewayMediaServerRefId", "", default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Computed from the employee lookup, so it has no column.
            /// </summary>
            public static PropertyInfo<string> EmployeeName = RegisterProperty(typeof(Agent), new PropertyInfo<string>("EmployeeName", "", string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });

            public static PropertyInfo<string> FailOverMediaServerName = RegisterProperty(typeof(Agent), new PropertyInfo<string>("FailOverMediaServerName", "", string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });

            public static PropertyInfo<string> Reporting = RegisterProperty(typeof(Agent), new PropertyInfo<string>("Reporting", CommonMessages.Reporting, string.Empty, RelationshipTypes.Child) { FieldName = "Reporting", FieldType = typeof(string) });

            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("MediaServerRefId", CommonMessages.MediaServer, default(Guid), RelationshipTypes.Child) { FieldName = "FKNode", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.Child) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsActive = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("IsActive", CommonMessages.IsActive, false, RelationshipTypes.Child) { FieldName = "isActive", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsRealTime = RegisterProperty(typeof(Agent), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.Child) { FieldName = "IsRealTime", FieldType = typeof(bool) });

            /// <summary>
            /// Registered without a column; this class does not load or store it.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("SiteRefId", CommonMessages.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Read through a join from FKNode to Pkey in tblEnterpriseConfig_Node, taking that
            /// node's Name.
            /// </summary>
            public static PropertyInfo<string> MediaServerName = RegisterProperty(typeof(Agent), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Child) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", CommonMessages.Name, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });

            /// <summary>
            /// The node type comes from the same node join, through FKNodeType, and defaults to
            /// NodeTypes.SystemNone.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty(typeof(Agent), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.SystemNone, RelationshipTypes.Child) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.Child) { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });

            /// <summary>
            /// The primary key column is Pkey; Initialize copies this field name to the base
            /// entity's ID property.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty(typeof(Agent), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) }); 

            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(Agent), new PropertyInfo<DateTime>("Created", CommonMessages.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(Agent), new PropertyInfo<DateTime>("LastModified", CommonMessages.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(Agent), new PropertyInfo<string>("CreatedBy", CommonMessages.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(Agent), new PropertyInfo<string>("LastModifiedBy", CommonMessages.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            #endregion Property registered to entity

            private static Agent Local
            {
                get
                {
                    // Created once through the private constructor, under the sync lock.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Agent();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// This method is used for setting the Name and ID properties for all the extensions of IReportingEntity object.
            /// </summary>
            internal static void Initialize()
            {
                // Aligns the generic base property metadata with Agent's own column names, so
                // shared Name and ID lookups resolve to Name and Pkey.
                Entity<Agent>.Properties.Name.FieldName = Name.FieldName;
                Entity<Agent>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <param name="propertyName"></param>
            /// <returns>IPropertyInfo class itself</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws
                // KeyNotFoundException.
                return GetAll()[propertyName];
            }

            /// <returns>Returns list of property info</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Building the dictionary under lLookupSync ensures concurrent first calls build
                // it only once; if two registrations share a name, the later one overwrites the
                // earlier.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(delegate (IPropertyInfo aInfo)
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                    return mPropInfoLookup;
                }
            }
        }

        #endregion Properties class
    }
}
