using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Client.CallControl;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Contacts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin;
using AppConfig = jaltaRen.WinForm_Applications.ClientShell.Configuration.App;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The softphone task's state: the user's phone settings saved with the profile, the
    /// SoftPhoneConfigData, the monitored device and its connections, and the lookups the phone
    /// makes in the application data. Written from its callers (MiniPhoneView, SoftPhoneController,
    /// SoftPhoneConfig, the button definitions).
    /// </summary>
    [Serializable]
    public class SoftPhoneState : DockingState
    {
        private const string cSettings = "SoftPhoneSettings";
        private const string cConfigData = "SoftPhoneConfigData";
        private const string cRecentNumbers = "SoftPhoneRecentNumbers";
        private const int cMaxRecentNumbers = 50;

        private Dictionary<string, object> mSettings = new Dictionary<string, object>();
        private List<string> mRecentNumbers = new List<string>();
        [NonSerialized] private SoftPhoneConfigData mConfigData = new SoftPhoneConfigData();
        [NonSerialized] private CallControlClient mCallControlClient;
        [NonSerialized] private IContactImporter mImporter;

        public SoftPhoneState() { }
        public SoftPhoneState(IStatePersistence aStatePersistenceProvider) : base(aStatePersistenceProvider) { }
        public SoftPhoneState(Guid aTaskId) : base(aTaskId) { }
        public SoftPhoneState(Guid aTaskId, string aNavGraph) : base(aTaskId, aNavGraph) { }
        public SoftPhoneState(Guid aTaskId, string aNavGraph, string aCurrentView) : base(aTaskId, aNavGraph, aCurrentView) { }
        public SoftPhoneState(Guid aTaskId, string aNavigationGraph, string aCurrentView, string aNavigateValue, IStatePersistence aStatePersistence)
            : base(aTaskId, aNavigationGraph, aCurrentView, aNavigateValue, aStatePersistence) { }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected SoftPhoneState(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
        {
            SerializationInfoHelper helper = new SerializationInfoHelper(aInfo);
            mSettings = helper.GetObject<Dictionary<string, object>>(cSettings) ?? new Dictionary<string, object>();
            string configXml = helper.GetObject<string>(cConfigData);
            if (!string.IsNullOrEmpty(configXml))
            {
                using (var reader = new System.IO.StringReader(configXml))
                {
                    mConfigData.ReadXml(reader, XmlReadMode.IgnoreSchema);
                }
                mConfigData.AcceptChanges();
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cSettings, mSettings);
            using (var writer = new System.IO.StringWriter())
            {
                mConfigData.WriteXml(writer, XmlWriteMode.IgnoreSchema);
                aInfo.AddValue(cConfigData, writer.ToString());
            }
        }

        #region Settings saved with the profile

        private T Get<T>(string aName, T aDefault)
        {
            object value;
            return mSettings.TryGetValue(aName, out value) && value is T ? (T)value : aDefault;
        }

        private void Set<T>(string aName, T aValue)
        {
            mSettings[aName] = aValue;
            MakeStateDirty();
        }

        public Guid SelectedExtension { get { return Get("SelectedExtension", Guid.Empty); } set { Set("SelectedExtension", value); } }
        public Guid ResilientAgent { get { return Get("ResilientAgent", Guid.Empty); } set { Set("ResilientAgent", value); } }
        public Guid ExternalHotDeskingDeviceID { get { return Get("ExternalHotDeskingDeviceID", Guid.Empty); } set { Set("ExternalHotDeskingDeviceID", value); } }
        public ExternalHotDeskingType ExternalHotDeskingTypeOnPhoneInit { get { return Get("ExternalHotDeskingTypeOnPhoneInit", ExternalHotDeskingType.None); } set { Set("ExternalHotDeskingTypeOnPhoneInit", value); } }
        public bool RememberExtension { get { return Get("RememberExtension", true); } set { Set("RememberExtension", value); } }
        public bool PhoneToolbarVisible { get { return Get("PhoneToolbarVisible", true); } set { Set("PhoneToolbarVisible", value); } }
        public bool FunctionsToolbarVisible { get { return Get("FunctionsToolbarVisible", true); } set { Set("FunctionsToolbarVisible", value); } }
        public int PhoneToolbarSize { get { return Get("PhoneToolbarSize", 0); } set { Set("PhoneToolbarSize", value); } }
        public int FunctionToolbarSize { get { return Get("FunctionToolbarSize", 0); } set { Set("FunctionToolbarSize", value); } }
        public string InputAudioDevice { get { return Get("InputAudioDevice", string.Empty); } set { Set("InputAudioDevice", value); } }
        public string OutputAudioDevice { get { return Get("OutputAudioDevice", string.Empty); } set { Set("OutputAudioDevice", value); } }
        public string RingingAudioDevice { get { return Get("RingingAudioDevice", string.Empty); } set { Set("RingingAudioDevice", value); } }
        public string DefaultRingingSound { get { return Get("DefaultRingingSound", string.Empty); } set { Set("DefaultRingingSound", value); } }
        public string SoftphoneRegistrationCode { get { return Get("SoftphoneRegistrationCode", string.Empty); } set { Set("SoftphoneRegistrationCode", value); } }
        public string SoftphoneReplacementCode { get { return Get("SoftphoneReplacementCode", string.Empty); } set { Set("SoftphoneReplacementCode", value); } }
        public bool SoftphoneUseQoS { get { return Get("SoftphoneUseQoS", false); } set { Set("SoftphoneUseQoS", value); } }
        public string NiCAddressUsed { get { return Get("NiCAddressUsed", string.Empty); } set { Set("NiCAddressUsed", value); } }
        public bool IsSoftphone { get { return Get("IsSoftphone", false); } set { Set("IsSoftphone", value); } }
        public bool DisableToasterOnRing { get { return Get("DisableToasterOnRing", false); } set { Set("DisableToasterOnRing", value); } }
        public bool IsScreenPopDisabled { get { return Get("IsScreenPopDisabled", false); } set { Set("IsScreenPopDisabled", value); } }
        public bool ShowCallAnnotations { get { return Get("ShowCallAnnotations", false); } set { Set("ShowCallAnnotations", value); } }
        public bool PlaySoundOnDigitDialed { get { return Get("PlaySoundOnDigitDialed", false); } set { Set("PlaySoundOnDigitDialed", value); } }
        public bool PlaySoundOnIncomingCall { get { return Get("PlaySoundOnIncomingCall", true); } set { Set("PlaySoundOnIncomingCall", value); } }
        public bool PlaySoundOnSecondaryIncomingCall { get { return Get("PlaySoundOnSecondaryIncomingCall", true); } set { Set("PlaySoundOnSecondaryIncomingCall", value); } }
        public bool UseAudioDevices { get { return Get("UseAudioDevices", false); } set { Set("UseAudioDevices", value); } }
        public bool EnableRingingDskPhone { get { return Get("EnableRingingDskPhone", true); } set { Set("EnableRingingDskPhone", value); } }
        public bool BringToFrontOnRing { get { return Get("BringToFrontOnRing", false); } set { Set("BringToFrontOnRing", value); } }
        public bool BringToFrontCallNotes { get { return Get("BringToFrontCallNotes", false); } set { Set("BringToFrontCallNotes", value); } }
        public bool AutoLogoutACDAgent { get { return Get("AutoLogoutACDAgent", false); } set { Set("AutoLogoutACDAgent", value); } }
        public bool AutoLaunchIgnite { get { return Get("AutoLaunchIgnite", false); } set { Set("AutoLaunchIgnite", value); } }
        public string RedialNumber { get { return Get("RedialNumber", string.Empty); } set { Set("RedialNumber", value); } }
        public double BtnActionTimeInterval { get { return Get("BtnActionTimeInterval", 1.0); } set { Set("BtnActionTimeInterval", value); } }
        /// <summary>Assembly-qualified type name of the chosen contact importer (SoftPhoneConfig's address book list).</summary>
        public string ContactImporterType { get { return Get("ContactImporterType", typeof(ExtensionContactsImporter).AssemblyQualifiedName); } set { Set("ContactImporterType", value); } }

        /// <summary>A task with no saved layout was made new this session.</summary>
        public bool IsNewTask { get { return !IsSavedState; } }

        #endregion

        #region Run-time state

        public SoftPhoneConfigData ConfigData { get { return mConfigData; } set { mConfigData = value; } }
        public DeviceState DeviceState { get; set; }
        public SoftPhoneConnector SoftphoneConnector { get; set; }
        public AudioWrapper AudioWrapper { get; set; }
        public bool MainViewActive { get; set; }
        public PreAnnounceRuleCollection PreAnnounceCollection { get; set; }
        public IContactImporter Importer { get { return mImporter; } }
        public IEnumerable<string> RecentNumbers { get { return mRecentNumbers; } }

        public CallControlClient CallControlClient
        {
            // The address is given later by SoftPhoneController.ConnectCallControlClient.
            get { return mCallControlClient ?? (mCallControlClient = new CallControlClient(string.Empty)); }
        }

        /// <summary>The speed calls, in name order, for the consult, forward and help menus.</summary>
        public DataView SpeedCallDataView
        {
            get { return new DataView(mConfigData.tblSpeedCall, null, "Name", DataViewRowState.CurrentRows); }
        }

        /// <summary>Nothing is kept per session beyond the profile's settings; the config data gets its defaults.</summary>
        public void InitializeState()
        {
            if (DeviceState != null)
            {
                SetDefaultExtensionSettings(mConfigData);
            }
        }

        /// <summary>Creates the contact importer named by ContactImporterType; a type that can't be made leaves none.</summary>
        public void InitializeContactProvider()
        {
            if (mImporter != null)
            {
                mImporter.Dispose();
                mImporter = null;
            }
            try
            {
                Type type = Type.GetType(ContactImporterType) ?? typeof(ExtensionContactsImporter);
                mImporter = (IContactImporter)Activator.CreateInstance(type);
                mImporter.RefreshData();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "SoftPhoneState::InitializeContactProvider {0}", ex.Message);
            }
        }

        /// <summary>Each line of the monitored device shows its pop-up unless the user turned it off.</summary>
        public void SetDefaultExtensionSettings(SoftPhoneConfigData aConfigData)
        {
            if (DeviceState == null || DeviceState.MonitoredDevice == null)
                return;
            foreach (var line in DeviceState.MonitoredDevice.Lines)
            {
                if (aConfigData.tblExtensionSettings.FindByExtensionProperty(line.Key, "ShowPopup") == null)
                {
                    aConfigData.tblExtensionSettings.AddtblExtensionSettingsRow(line.Key, "ShowPopup", Convert.ToString(true));
                }
            }
            aConfigData.tblExtensionSettings.AcceptChanges();
        }

        /// <summary>The first forward destination the user entered, or empty.</summary>
        public string getDefaultForwardDN()
        {
            var row = mConfigData.tblCallForwardDestination.Rows.Cast<SoftPhoneConfigData.tblCallForwardDestinationRow>()
                .FirstOrDefault(aRow => aRow.RowState != DataRowState.Deleted && !string.IsNullOrEmpty(aRow.Number));
            return row != null ? row.Number : string.Empty;
        }

        #endregion

        #region Recent numbers ("number|name|direction|time"), newest first

        public void ReadRecentNumbers()
        {
            var saved = GetSharedProperty(cRecentNumbers, true) as string[];
            mRecentNumbers = saved != null ? new List<string>(saved) : new List<string>();
        }

        public void WriteRecentNumbers()
        {
            AddSharedProperty(cRecentNumbers, mRecentNumbers.ToArray(), true);
        }

        /// <summary>Puts the record first, dropping the entries it replaces (those aMatch accepts).</summary>
        public void SetRecentNumber(string aRecord, Predicate<string> aMatch)
        {
            mRecentNumbers.RemoveAll(aMatch);
            mRecentNumbers.Insert(0, aRecord);
            if (mRecentNumbers.Count > cMaxRecentNumbers)
            {
                mRecentNumbers.RemoveRange(cMaxRecentNumbers, mRecentNumbers.Count - cMaxRecentNumbers);
            }
        }

        /// <summary>Replaces aOldRecord where it stands; when it is gone, adds aNewRecord as SetRecentNumber does.</summary>
        public void ReplaceRecentNumber(string aOldRecord, string aNewRecord, Predicate<string> aMatch)
        {
            int index = mRecentNumbers.IndexOf(aOldRecord);
            if (index >= 0)
                mRecentNumbers[index] = aNewRecord;
            else
                SetRecentNumber(aNewRecord, aMatch);
        }

        #endregion

        #region Lookups in the application data

        private static ApplicationData Data { get { return AppConfig.Configuration.GetApplicationData(); } }

        public AgentDataHelper GetAgentDataAdapter() { return new AgentDataHelper(Data); }
        public CccDataHelper GetCccDataAdapter() { return new CccDataHelper(Data); }
        public EnterpriseDataHelper GetEnterpriseData() { return new EnterpriseDataHelper(Data); }
        public QueueDataHelper GetQueueHelper() { return new QueueDataHelper(Data); }
        public DNISDataHelper GetDNISHelper() { return new DNISDataHelper(Data); }

        /// <summary>The node of the selected extension (or hot-desk agent).</summary>
        public Guid SoftPhoneNode
        {
            get
            {
                var extension = Data.tblConfig_Extension.FindByPkey(SelectedExtension);
                if (extension != null)
                    return extension.FKNode;
                var agent = Data.tblConfig_Agent.FindByPkey(SelectedExtension);
                return agent != null ? agent.FKNode : Guid.Empty;
            }
        }

        public int SoftPhoneNodeID { get { return GetNodeID(SoftPhoneNode); } }

        /// <summary>The node of the resilient agent (an agent row, else an extension row).</summary>
        public Guid ResilientAgentNode
        {
            get
            {
                var agent = Data.tblConfig_Agent.FindByPkey(ResilientAgent);
                if (agent != null)
                    return agent.FKNode;
                var extension = Data.tblConfig_Extension.FindByPkey(ResilientAgent);
                return extension != null ? extension.FKNode : Guid.Empty;
            }
        }

        /// <summary>The media server's number of a node; -1 when the node is not known.</summary>
        public int GetNodeID(Guid aNode)
        {
            var node = Data.tblEnterpriseConfig_Node.FindByPkey(aNode);
            return node != null && !node.IsNodeIDNull() ? node.NodeID : -1;
        }

        /// <summary>Whether the logged-in ACD agent (or aAgentDn) belongs to a node other than the phone's.</summary>
        public bool IsExtAgtOnDifferentPBX(string aAgentDn = null)
        {
            string agentDn = aAgentDn ?? (DeviceState != null ? DeviceState.ACDAgent : null);
            if (string.IsNullOrEmpty(agentDn))
                return false;
            Guid agentNode = GetAgentDataAdapter().GetNodeForAgent(agentDn);
            return agentNode != Guid.Empty && agentNode != SoftPhoneNode;
        }

        public bool isPartOfSameCluster(Guid aNode, Guid aOtherNode)
        {
            var node = Data.tblEnterpriseConfig_Node.FindByPkey(aNode);
            var other = Data.tblEnterpriseConfig_Node.FindByPkey(aOtherNode);
            return node != null && other != null && !node.IsFKClusterNameNull() && !other.IsFKClusterNameNull()
                && node.FKClusterName == other.FKClusterName;
        }

        /// <summary>Whether the node's media server is reached through a softphone connection router.</summary>
        public bool isUsingSCR(Guid aNode)
        {
            var node = Data.tblEnterpriseConfig_Node.FindByPkey(aNode);
            return node != null && !node.IsIPAddressNull()
                && GetEnterpriseData().SCRipAddresses.Any(aScr => aScr.mediaIp == node.IPAddress);
        }

        public Employee GetLoggedInEmployee()
        {
            var identity = AppConfig.GetIdentity();
            return identity != null ? Employee.GetByID(identity.EmployeeID) : null;
        }

        public bool IsPublicProfile() { return LoginPinState.isPublicProfile(); }

        private ApplicationData.tblConfig_EmployeeRow LoggedInEmployeeRow
        {
            get
            {
                var identity = AppConfig.GetIdentity();
                return identity != null ? Data.tblConfig_Employee.FindByPkey(identity.EmployeeID) : null;
            }
        }

        /// <summary>The employee's voice licence, as the login's application data gives it.</summary>
        public bool CanUseSoftphone()
        {
            var employee = LoggedInEmployeeRow;
            return employee != null && !employee.IsHasLicenseForVoiceNull() && employee.HasLicenseForVoice;
        }

        /// <summary>Choosing another phone set needs the same voice licence.</summary>
        public bool CanUsePhoneSetManager() { return CanUseSoftphone(); }

        /// <summary>The account codes of the logged-in employee and those of no employee.</summary>
        public IEnumerable<ApplicationData.tblConfig_AccountCodeRow> GetAvailableAccountCodes()
        {
            var identity = AppConfig.GetIdentity();
            Guid employee = identity != null ? identity.EmployeeID : Guid.Empty;
            return Data.tblConfig_AccountCode.Where(aRow => aRow.IsFKEmployeeNull() || aRow.FKEmployee == Guid.Empty || aRow.FKEmployee == employee);
        }

        /// <summary>The account code groups that hold an account code available to the logged-in employee.</summary>
        public IEnumerable<ApplicationData.tblConfig_AccountCodeGroupRow> GetAvailableAccountCodeGroups()
        {
            var codes = new HashSet<Guid>(GetAvailableAccountCodes().Select(aRow => aRow.Pkey));
            var groups = new HashSet<Guid>(Data.tblConfig_AccountCodeGroupMembers.Where(aRow => codes.Contains(aRow.FKAccountCode)).Select(aRow => aRow.FKAccountCodeGroup));
            return Data.tblConfig_AccountCodeGroup.Where(aRow => groups.Contains(aRow.Pkey));
        }

        /// <summary>The order of account codes in the phone's menus: by reporting number, then name.</summary>
        public int compareAcctCodeRows(ApplicationData.tblConfig_AccountCodeRow aFirst, ApplicationData.tblConfig_AccountCodeRow aSecond)
        {
            int byReporting = string.Compare(aFirst.Reporting, aSecond.Reporting, StringComparison.CurrentCulture);
            return byReporting != 0 ? byReporting : string.Compare(aFirst.Name, aSecond.Name, StringComparison.CurrentCulture);
        }

        public IEnumerable<ApplicationData.tblConfig_AccountCodeRow> GetAvailableClassificationCodes()
        {
            return GetAvailableAccountCodes().Where(aRow => !aRow.IsNull("IsClassificationCodeEnabled") && aRow.IsClassificationCodeEnabled);
        }

        /// <summary>The agent IDs of the logged-in employee.</summary>
        public IEnumerable<ApplicationData.tblConfig_AgentRow> GetAvailableAgents()
        {
            var identity = AppConfig.GetIdentity();
            Guid employee = identity != null ? identity.EmployeeID : Guid.Empty;
            return Data.tblConfig_Agent.Where(aRow => !aRow.IsFKEmployeeNull() && aRow.FKEmployee == employee);
        }

        /// <summary>The active extensions an employee can take the phone to (extensions have no owner).</summary>
        public IEnumerable<ApplicationData.tblConfig_ExtensionRow> GetAvailableExtensions(Guid aEmployeeId)
        {
            return Data.tblConfig_Extension.Where(aRow => aRow.isActive);
        }

        /// <summary>The dialables of the agent groups given.</summary>
        public IEnumerable<string> GetAgentGroupRow(List<Guid> aAgentGroups)
        {
            return aAgentGroups.Select(aId => Data.tblConfig_AgentGroup.FindByPkey(aId))
                .Where(aRow => aRow != null)
                .Select(aRow => aRow.Dialable);
        }

        #endregion

        /// <summary>
        /// The address book of the enterprise's extensions: a "Contacts" table (Name, Number) with
        /// an empty AdditionalNumbers child table, as frmContactSelect binds it.
        /// </summary>
        public class ExtensionContactsImporter : IContactImporter
        {
            private readonly DataSet mData = new DataSet("Contacts");

            public ExtensionContactsImporter()
            {
                DataTable contacts = mData.Tables.Add("Contacts");
                DataColumn id = contacts.Columns.Add("ID", typeof(Guid));
                contacts.Columns.Add("Name", typeof(string));
                contacts.Columns.Add("Number", typeof(string));
                DataTable numbers = mData.Tables.Add("AdditionalNumbers");
                DataColumn contact = numbers.Columns.Add("ContactID", typeof(Guid));
                numbers.Columns.Add("Type", typeof(string));
                numbers.Columns.Add("Number", typeof(string));
                mData.Relations.Add("FK_Contacts_AdditionalNumbers", id, contact);
            }

            public string Name { get { return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Extensions; } }

            public DataSet Data { get { return mData; } }

            public void RefreshData()
            {
                DataTable contacts = mData.Tables["Contacts"];
                mData.Tables["AdditionalNumbers"].Clear();
                contacts.Clear();
                foreach (var row in SoftPhoneState.Data.tblConfig_Extension.Where(aRow => aRow.isActive))
                {
                    contacts.Rows.Add(row.Pkey, row.Name, row.Reporting);
                }
                mData.AcceptChanges();
            }

            public void Dispose()
            {
                mData.Dispose();
            }
        }
    }
}
