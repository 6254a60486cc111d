/*
 * Represents one configured telephone extension as a CSLA business object and maps it to the
 * tblConfig_Extension table. The static constructor registers table, property and enum converters,
 * then fills a name-to-IP map from the registry and resolves the local host's addresses once.
 * Instance members pair Guid reference IDs with cached Computer and failover media server objects,
 * fetched again whenever the ID changes. Validation and write rules depend on the extension type,
 * license information and media server version. Before each insert or update, a hunt-group
 * membership check runs and fields that only VWM-type extensions use are cleared.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;
using jaltaRen.Lookup;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Csla;
using Csla.Core;
using Csla.Validation;
using Microsoft.Win32;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    /// <summary>
    /// Extension entity whose fields are loaded in LoadFields and written in AdditionalParams. Its
    /// rules come from AddCanWriteRules and AddBusinessRules. The nested Properties class holds the
    /// metadata that links each property to its database column.
    /// </summary>
    [Serializable]
    public class Extension : MediaEntity<Extension>, IModeOfOperation
    {
        /// <summary>
        /// Public limit exposed to callers; nothing in this class reads it.
        /// </summary>
        public const int MAX_VID = 512;

        /// <summary>
        /// Extension types treated as VWM. IsVWMExtensionType, IsPort, Is5020Extension, the port
        /// and remote-server licensing rules and the pre-save clean-up all test membership here.
        /// VWMExtensionType() exposes this set.
        /// </summary>
        private static readonly IEnumerable<ExtensionType>  mVwmExtensionTypes         = new List<ExtensionType>
            {
                ExtensionType.VwmMessaging,
                ExtensionType.VwmRad,
                ExtensionType.VwmUpiq,
                ExtensionType.VwmOutbound,
                ExtensionType.PreAnnounce,
                ExtensionType.VwmHPiQ,
            };
        /// <summary>
        /// Only these types may turn AcdEnabled on. AllowAcdEnabledWrite and
        /// CheckAcdEnabledExtension both test against it.
        /// </summary>
        private static readonly IEnumerable<ExtensionType>  mAcdEnabledSupportedTypes  = new List<ExtensionType>
            {
                ExtensionType.Voice, 
                ExtensionType.Softphone
            };
        /// <summary>
        /// Maps a media server name to an IP address read from the registry in
        /// CheckMitaiRegistryHack. GetDeviceID prefers this entry over the server's own IPAddress.
        /// It is filled only once, in the static constructor.
        /// </summary>
        private static readonly Dictionary<string, string>  mMediaNameToIpMap          = new Dictionary<string, string>();
        /// <summary>
        /// Lowercased local host name, resolved once. IsLocal compares it with the lowercased
        /// computer name, so the comparison ignores case.
        /// </summary>
        private static readonly string                      mHostName;
        /// <summary>
        /// Every address of the local host, resolved once. GetDeviceID appends them after the
        /// assigned computer's IP, skipping IPv6 link-local addresses and duplicates.
        /// </summary>
        private static readonly IPAddress[]                 ipAddresses;

        #region Static

        /// <summary>
        /// The order matters: the table name and Properties metadata must exist before converters
        /// are registered against Properties fields. The registry map must be filled before any
        /// GetDeviceID call reads it. The Dns calls run here, so a resolution failure surfaces as a
        /// type initializer failure.
        /// </summary>
        static Extension()
        {
            SetTableName("tblConfig_Extension");
            mDeviceType = DeviceTypes.VoiceExtension;
            Properties.Initialize();

            PropertyConverter pc = PropertyConverter.GetInstance();
            // The enum properties are stored as int columns. Each converter casts both ways, so
            // stored values must match the enum's numeric values.
            pc.Register<ExtensionType, int>(Properties.ExtType, type => (int)type, aInt => (ExtensionType) aInt);
            pc.Register<PortState, int>(Properties.PortState, state => (int) state, aInt => (PortState) aInt);
            pc.Register<ServiceLevel, int>(Properties.ServiceLevel, level => (int)level, aInt => (ServiceLevel)aInt);
     
            CheckMitaiRegistryHack();

            mHostName   = Dns.GetHostName().ToLower();
            ipAddresses = Dns.GetHostAddresses(mHostName);
        }

        // let unit test override server check
        //
        private static bool mOverrideIsServer = false;
        /// <summary>
        /// Value returned by CheckIsServer while mOverrideIsServer is set. It has no effect until
        /// SetIsServer is called.
        /// </summary>
        private static bool mIsServerValue = false;
        /// <summary>
        /// Once called, the override stays active for the rest of the process. CheckIsServer then
        /// never consults the BAL settings again.
        /// </summary>
        public static void SetIsServer(bool setServerValue)
        {
            mOverrideIsServer = true;
            mIsServerValue = setServerValue;
        }


        #endregion

        #region Business Properties

        /// <summary>
        /// Defaults to true for new objects. LoadFields overwrites it from the stored column.
        /// </summary>
        private bool            mIsMitaiEnabled                             = true;
        private Guid            mCosRefId;
        private ServiceLevel    mServiceLevel                               = ServiceLevel.Full;
        private bool            mIsExternalHotDeskUserEnabled               = false;
        private string          mHotDeskUserExternalDialingPrefix           = string.Empty;
        private string          mHotDeskUserExternalNumber                  = string.Empty;

        private ExtensionType   mExtensionType                              = ExtensionType.Softphone;
        private Guid            mFailOverMediaServerRefId                   = Guid.Empty;
        private string          mIpAddress                                  = string.Empty;
        private string          mPreviousOwner                              = string.Empty;
        /// <summary>
        /// CSLA n-level undo does not snapshot this cached object. GetComputer re-fetches it from
        /// mComputerRefID whenever the IDs disagree.
        /// </summary>
        [NotUndoable]
        private Computer        mComputer;
        private Guid            mCallflowRefId;
        private Guid            mComputerRefID;
        /// <summary>
        /// Cached failover server that is excluded from undo. GetFailOverMediaServer rebuilds it
        /// from mFailOverMediaServerRefId.
        /// </summary>
        [NotUndoable]
        private MediaServerBase mFailOverMediaServer;
        private bool            mIsCosted                                   = false;
        /// <summary>
        /// Snapshot of "VWM type and real-time", taken in LoadFields and OnAfterSave.
        /// HasPortChangedToBeLicensed compares current state against it.
        /// </summary>
        private bool            mIsOrgPortLicensed                          = false;
        private PortState       mPortState                                  = PortState.Disabled;
        private bool            mAcdEnabled                                 = false;

        /// <summary>
        /// Property name raised as changed whenever IsRealTime or IsMitaiEnabled changes. This lets
        /// bindings on the derived RealtimeMonitoringDisabled flag refresh.
        /// </summary>
        public const string     cRealtimeMonitoringDisabled                 = "RealtimeMonitoringDisabled";

        #endregion

        #region Constructors

        /// <summary>
        /// Private parameterless constructor. Properties.Local uses it to build a metadata-only
        /// instance.
        /// </summary>
        private Extension()
        { /* require use of factory methods */ }

        internal Extension(Guid id)
            : base(id)
        { }

        public Extension(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        /// <summary>
        /// True when the assigned computer's name matches this host, ignoring case. It is also true
        /// when no computer is assigned (the name is empty) and CheckIsServer reports a server.
        /// Each read calls GetComputer, which may hit the database when the cached computer is
        /// stale.
        /// </summary>
        [Browsable(false)]
        public bool IsLocal
        { get { return ((mHostName == ComputerName.ToLower()) || (ComputerName.ToLower() == String.Empty && CheckIsServer())); } }

        #region BusinessProperty Get/Set

        [PropertyMetadata("FKExtensionType", DefaultValue = "ExtensionType.Softphone", FieldType = typeof(int))]
        public ExtensionType ExtType
        {
            get { return mExtensionType; }
            set { SetPropertyValue(ref mExtensionType, value, Properties.ExtType); }
        }

        public override DeviceTypes DeviceType
        { get { return DeviceTypes.VoiceExtension; } }

        [Browsable(false)]
        public string FailOverMediaServerName
        { get { return (LookupManagerEx.GetLookupValueList<MediaServerCollection>()).FindNameByID(FailOverMediaServerRefId); } }

        /// <summary>
        /// Dialable is only another name for Reporting. Reads and writes go through Reporting,
        /// including its write-once rule.
        /// </summary>
        public override string Dialable
        {
            get { return Reporting; }
            set { Reporting = value; }
        }

        [PropertyMetadata("IsCosted")]
        public bool IsCosted
        {
            get { return mIsCosted; }
            set { SetPropertyValue(ref mIsCosted, value, Properties.IsCosted); }
        }

        [PropertyMetadata("IsEnabledForMitai")]
        public bool IsMitaiEnabled
        {
            get { return mIsMitaiEnabled; }
            set { SetPropertyValue(ref mIsMitaiEnabled, value, Properties.IsMitaiEnabled); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RealtimeMonitoringDisabled
        {
            get { return !IsRealTime; }
            set
            {
                if (RealtimeMonitoringDisabled != value)
                {
                    IsMitaiEnabled = IsRealTime = !value;
                    PropertyHasChanged(cRealtimeMonitoringDisabled);
                }
            }
        }

        [PropertyMetadata("FKFailOver")]
        public Guid FailOverMediaServerRefId
        {
            get { return mFailOverMediaServerRefId; }
            set
            {
                if (!mFailOverMediaServerRefId.Equals(value))
                {
                    mFailOverMediaServerRefId = value;
                    PropertyHasChanged(Properties.FailOverMediaServerRefId.Name);
                    PropertyHasChanged("FailOverMediaServerName");
                }
            }
        }

        [PropertyMetadata("IPAddress")]
        public string IPAddress
        {
            get { return mIpAddress; }
            set { SetPropertyValue(ref mIpAddress, value, Properties.IPAddress); }
        }

        [PropertyMetadata("FKComputer")]
        public Guid ComputerRefID
        {
            get { return mComputerRefID; }
            set { SetPropertyValue(ref mComputerRefID, value, Properties.ComputerRefID); }
        }

        /// <summary>
        /// Read-only in effect. The getter derives the name from GetComputer. The setter only
        /// clears mComputerRefID when given null or empty, and a non-empty value leaves the ID
        /// untouched. It writes the field directly, so no ComputerRefID change is raised, only
        /// "ComputerName".
        /// </summary>
        public string ComputerName
        {
            get
            {
                Computer computer = GetComputer();
                return (computer == null) ? string.Empty : computer.Name;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    mComputerRefID = Guid.Empty;
                }
                PropertyHasChanged("ComputerName");
            }
        }

        [PropertyMetadata("FKCallflow")]
        public Guid CallflowRefId
        {
            get { return mCallflowRefId; }
            set { SetPropertyValue(ref mCallflowRefId, value, Properties.CallflowRefId); }
        }

        [PropertyMetadata("PreviousOwner")]
        public string PreviousOwner
        {
            get { return mPreviousOwner; }
            set { SetPropertyValue(ref mPreviousOwner, value, Properties.PreviousOwner); }
        }

        [PropertyMetadata("FkCos", "COS")]
        public Guid CosRefId
        {
            get { return mCosRefId; }
            set { SetPropertyValue(ref mCosRefId, value, Properties.CosRefId); }
        }

        [PropertyMetadata("IsExternalHotDeskUserEnabled")]
        public bool IsExternalHotDeskUserEnabled
        {
            get { return mIsExternalHotDeskUserEnabled; }
            set { SetPropertyValue(ref mIsExternalHotDeskUserEnabled, value, Properties.IsExternalHotDeskUserEnabled); }
        }
        
        [PropertyMetadata("HotDeskUserExternalDialingPrefix")]
        public string HotDeskUserExternalDialingPrefix
        {
            get { return mHotDeskUserExternalDialingPrefix; }
            set { SetPropertyValue(ref mHotDeskUserExternalDialingPrefix, value, Properties.HotDeskUserExternalDialingPrefix); }
        }

        [PropertyMetadata("HotDeskUserExternalNumber")]
        public string HotDeskUserExternalNumber
        {
            get { return mHotDeskUserExternalNumber; }
            set { SetPropertyValue(ref mHotDeskUserExternalNumber, value, Properties.HotDeskUserExternalNumber); }
        }

        [PropertyMetadata("ServiceLevel", FieldType = typeof(int))]
        public ServiceLevel ServiceLevel
        {
            get { return mServiceLevel; }
            set { SetPropertyValue(ref mServiceLevel, value, Properties.ServiceLevel); }
        }

        [PropertyMetadata("")]
        public bool HasTrustedServiceLevel
        {
            get { return (ServiceLevel == ServiceLevel.Trusted); }
            set
            {
                if (HasTrustedServiceLevel != value)
                {
                    ServiceLevel = (value ? ServiceLevel.Trusted : ServiceLevel.Full);
                }
            }
        }

        /// <summary>
        /// A port counts as licensed only when it is a VWM type other than PreAnnounce and it is
        /// real-time. Example: a real-time VwmRad counts, while a real-time PreAnnounce does not.
        /// </summary>
        public bool IsPortLicensed
        {
            get
            {
                return ExtType != ExtensionType.PreAnnounce
                    && IsVWMExtensionType()
                    && IsRealTime;
            }
        }

        // This is needed, since we may get the resulting license count mis-aligned
        //
        public bool HasPortChangedToBeLicensed
        {
            // True only when the port was unlicensed at the last load or save and is licensed now.
            // Callers can use it to count only newly licensed ports.
            get { return       !mIsOrgPortLicensed
                        &&      IsPortLicensed; }
        }

        [PropertyMetadata("PortState", FieldType = typeof(int))]
        public PortState PortState
        {
            get { return mPortState; }
            set { SetPropertyValue(ref mPortState, value, Properties.PortState); }
        }

        [PropertyMetadata("AcdEnabled")]
        public bool AcdEnabled
        {
            get { return mAcdEnabled; }
            set { SetPropertyValue(ref mAcdEnabled, value, Properties.AcdEnabled); }
        }

        #endregion
    
        /// <summary>
        /// Lazy cache keyed by mFailOverMediaServerRefId. An empty ID clears the cache and returns
        /// null. A changed ID triggers MediaServerBase.GetByID. Otherwise the cached object is
        /// returned without a lookup.
        /// </summary>
        public MediaServerBase GetFailOverMediaServer()
        {
            if (mFailOverMediaServerRefId == Guid.Empty)
            {
                mFailOverMediaServer = null;
            }
            else 
            {
                if (mFailOverMediaServer == null || mFailOverMediaServer.ID != mFailOverMediaServerRefId)
                {
                    mFailOverMediaServer = MediaServerBase.GetByID(mFailOverMediaServerRefId);
                }   
            }

            return mFailOverMediaServer;
        }

        /// <summary>
        /// Stores the object and then writes the ID through the property setter. Change
        /// notifications and write rules then apply as if the ID were set directly. Passing null
        /// clears the ID.
        /// </summary>
        public void SetFailOverMediaServer(MediaServerBase value)
        {
            if (!Equals(mFailOverMediaServer, value))
            {
                mFailOverMediaServer = value;
                FailOverMediaServerRefId = (mFailOverMediaServer == null) ? Guid.Empty : mFailOverMediaServer.ID;
            }
        }
        /// <summary>
        /// Builds the DeviceID for this extension from several sources. The media id comes from the
        /// registry map by media server name, or from the server's IPAddress when there is no
        /// entry. Access codes come from the first SystemOption row for the server. The IP list
        /// holds the computer's IP first, then local addresses. Any failure, including a missing
        /// media server, is logged and yields a fallback DeviceID built with -1 and empty values.
        /// </summary>
        public IDeviceID GetDeviceID()
        {
		    try
		    {
			    IMediaServer mediaServer = GetMediaServerLookupValue();
                if (mediaServer == null)
                {
                    throw new ArgumentException("mediaServer is NULL");
                }

                string mediaId = string.Empty;

                // A registry entry for this server name overrides the server's IP. An empty map
                // value was never stored, so the empty-string check below only triggers when no
                // entry exists.
                if (mMediaNameToIpMap != null && mMediaNameToIpMap.ContainsKey(mediaServer.Name))
                {
                    mediaId = mMediaNameToIpMap[mediaServer.Name];
                }

                if (mediaId == string.Empty)
                {
                    mediaId = mediaServer.IPAddress;
                }

                string replacementAccessCode = string.Empty;
                string registrationAccessCode = string.Empty;

                //if PBX is ICP, get AccessCodes
                SystemOptionCollection lSysOpt = new SystemOptionCollection().Where(SystemOption.Properties.MediaServerRefId, mediaServer.ID).Load();
                if (lSysOpt != null && lSysOpt.Count > 0)
                {
                    replacementAccessCode = lSysOpt[0].ReplacementAccessCode;
                    registrationAccessCode = lSysOpt[0].RegistrationAccessCode;
                }

                Computer computer = GetComputer();
                List<string> ipAsStrings = new List<string>();

                if (computer != null)
                {
                    // The assigned computer's IP goes first so it leads the list. The local host
                    // addresses below are appended only when they are not already present.
                    ipAsStrings.Add(computer.IPAddress);
                }
                
                foreach (var ip in ipAddresses)
                {
                    // IPv6 link-local addresses are skipped. The Contains check keeps the computer
                    // IP from being repeated if it is also one of this host's addresses.
                    if (!ip.IsIPv6LinkLocal && !ipAsStrings.Contains(ip.ToString()))
                    {
                        ipAsStrings.Add(ip.ToString());
                    }
                }

			    return new DeviceID (Dialable, mediaServer.ID, mediaServer.NodeID, mediaId, replacementAccessCode, registrationAccessCode, IPAddress, ipAsStrings);
		    }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "GetDeviceID - Error occurred [{0}]", e.ToString());
                return new DeviceID(Dialable, -1, string.Empty, string.Empty, string.Empty, IPAddress, new List<string>());
            }
        }

        /// <summary>
        /// Returns the assigned computer's addresses. When no computer is set, it returns the
        /// addresses resolved for the enterprise server setting.
        /// </summary>
        public List<string> GetIPAddreses()
        {
            Computer computer = GetComputer();

            if (computer == null)
            {
                return GetServerIpAddresses();
            }

            return computer.GetIPAddreses();
        }

        /// <summary>
        /// Validation rule: an empty or null IPAddress passes. Otherwise the value must satisfy
        /// CommonRules.CheckIPAddressOrDNS.
        /// </summary>
        public static bool CheckIPAddress(Extension aEntity, RuleArgs aArgs)
        {
            return (string.IsNullOrEmpty(aEntity.IPAddress) || CommonRules.CheckIPAddressOrDNS(aEntity, aArgs));
        }

        /// <summary>
        /// Updates the cached computer, then writes ComputerRefID through its setter so
        /// notifications and rules fire. Passing null clears the ID through the ComputerName
        /// setter's empty-value branch as well.
        /// </summary>
        public void SetComputer(Computer value)
        {
            if (!Equals(mComputer, value))
            {
                mComputer = value;
                ComputerRefID = (mComputer == null) ? Guid.Empty : mComputer.ID;
                ComputerName = (mComputer == null) ? string.Empty : mComputer.Name;
            }
        }

        /// <summary>
        /// Same lazy-cache pattern as GetFailOverMediaServer, keyed by mComputerRefID and fetched
        /// through Entity&lt;Computer&gt;.GetByID.
        /// </summary>
        public Computer GetComputer()
        {
            if (mComputerRefID == Guid.Empty)
            {
                mComputer = null;
            }
            else 
            {
                if (mComputer == null || mComputer.ID != mComputerRefID)
                {
                    mComputer = Entity<Computer>.GetByID(mComputerRefID);
                }
            }

            return mComputer;
        }

        [Browsable(false)]
        public bool IsVWMExtensionType()
        {
            return IsVWMExtensionType(ExtType);
        }

        public static bool IsVWMExtensionType(ExtensionType aExtensionType)
        {
            return mVwmExtensionTypes.Contains(aExtensionType);
        }

        /// <summary>
        /// A port is any VWM type plus AppServerPort.
        /// </summary>
        public static bool IsPort(ExtensionType aExtensionType)
        {
            return IsVWMExtensionType(aExtensionType)  ||  aExtensionType == ExtensionType.AppServerPort;
        }

        private static readonly IEnumerable<ExtensionType> mConvertableTypes = new List<ExtensionType>() { ExtensionType.Softphone, ExtensionType.HotDeskUser };

        /// <summary>
        /// Two types are convertible when they belong to the same class, or when both are Softphone
        /// or HotDeskUser. Example: Softphone to HotDeskUser passes through the second clause,
        /// since HotDeskUser belongs to none of the three classes.
        /// </summary>
        public static bool IsConvertableType(ExtensionType extensionType1, ExtensionType extensionType2)
        {
            return IsSameExtensionClass(extensionType1, extensionType2)
                || (mConvertableTypes.Contains(extensionType1) && mConvertableTypes.Contains(extensionType2));
        }

        /// <summary>
        /// Equal types always match. Otherwise both types must fall in the same group: VWM plus
        /// Softphone, AppServerPort plus OldIq, or the four general types. Example: Softphone and
        /// VwmRad return true, while Voice and Softphone return false.
        /// </summary>
        public static bool IsSameExtensionClass(ExtensionType extensionType1, ExtensionType extensionType2)
        {
            if (extensionType1 != extensionType2)
            {
                if (!(Is5020Extension(extensionType1)     && Is5020Extension(extensionType2))
                &&  !(IsAppServerExtension(extensionType1) && IsAppServerExtension(extensionType2))
                &&  !(IsGeneralExtension(extensionType1)   && IsGeneralExtension(extensionType2)))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsAppServerExtension(ExtensionType extensionType)
        {
            return extensionType == ExtensionType.AppServerPort || extensionType == ExtensionType.OldIq;
        }

        private static bool IsGeneralExtension(ExtensionType extensionType)
        {
            return extensionType == ExtensionType.AttendantConsole
                || extensionType == ExtensionType.AutoAttendant
                || extensionType == ExtensionType.Voice
                || extensionType == ExtensionType.VoiceMail;
        }

        private static bool Is5020Extension(ExtensionType extensionType)
        {
            return IsVWMExtensionType(extensionType) || extensionType == ExtensionType.Softphone;
        }

        /// <summary>
        /// Only VwmUpiq and PreAnnounce count here. Both are also in the VWM set.
        /// </summary>
        public static bool IsVWMFixedCallflowExtensionType(ExtensionType aExtensionType)
        {
            return aExtensionType == ExtensionType.VwmUpiq  ||  aExtensionType == ExtensionType.PreAnnounce;
        }

        #region MediaEntityID Stuff

        /// <summary>
        /// The identifier is keyed by table name, Reporting number, ID and media server.
        /// </summary>
        public override MediaEntityID MediaEntityID()
        {
            return new MediaEntityID(Entity<Extension>.TableName, new KeyValuePair<string, string>("Reporting", this.Reporting), ID, MediaServerRefId);
        }
        /// <summary>
        /// Refreshes the licensing snapshot after a save, so HasPortChangedToBeLicensed compares
        /// against the state just persisted.
        /// </summary>
        public override void OnAfterSave(Extension updatedItem)
        {
            mIsOrgPortLicensed = (IsVWMExtensionType() && IsRealTime);
            base.OnAfterSave(updatedItem);
        }
        #endregion
        #region ToString

        public override string ToString()
        {
            return string.Format ("Name: {0}, Dialable: {1}, Type: {2}", Name, Dialable, ExtType);
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// Write rules block the setter when they return false. AcdEnabled can always be turned off
        /// once on, but can only be turned on for supported types. FailOverMediaServerRefId becomes
        /// read-only while media sync is enabled for the user.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule(Properties.Reporting,                       CommonRules.WriteOnce);
            AddCanWriteRule(Properties.MediaServerRefId,                CommonRules.WriteOnce);
            AddCanWriteRule(Properties.IsCosted,                        AllowedToCostExtension);
            AddCanWriteRule(Properties.IsExternalHotDeskUserEnabled,    AllowExternalHotDeskUserEnabled);
            AddCanWriteRule(Properties.HotDeskUserExternalNumber,       AllowExternalHotDeskUserSettings);
            AddCanWriteRule(Properties.HotDeskUserExternalDialingPrefix,AllowExternalHotDeskUserSettings);
            AddCanWriteRule(Properties.AcdEnabled,                      AllowAcdEnabledWrite);
            AddCanWriteRule(Properties.FailOverMediaServerRefId,        NotOnSyncEnabled);
        }

        private static bool AllowExternalHotDeskUserEnabled(Extension target, RuleArgs args)
        {
            return target.ExtType == ExtensionType.HotDeskUser;
        }

        private static bool AllowExternalHotDeskUserSettings(Extension target, RuleArgs args)
        {
            return target.IsExternalHotDeskUserEnabled;
        }

        private static bool CheckAcdEnabledExtension(Extension extension, RuleArgs args)
        {
            return !extension.AcdEnabled || mAcdEnabledSupportedTypes.Contains(extension.ExtType);
        }

        private static bool AllowAcdEnabledWrite(Extension target, RuleArgs args)
        {
            return target.AcdEnabled || mAcdEnabledSupportedTypes.Contains(target.ExtType);
        }

        /// <summary>
        /// The trailing number on each AddRule is the CSLA rule priority. AddDependentProperty with
        /// true links two properties both ways, so changing either one re-runs the rules of the
        /// other. This is how changes to ExtType, ComputerRefID, IsRealTime, ServiceLevel and
        /// AcdEnabled re-trigger the licensing and type checks.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule<Extension, RuleArgs>(CheckReportingNumber,                               new RuleArgs(Properties.Reporting,      RuleSeverity.Error) {Description = Resources.ErrorDialable7Digits}, 2);
            ValidationRules.AddRule<Extension, RuleArgs>(ResilientReporting,                                 new RuleArgs(Properties.FailOverMediaServerRefId, RuleSeverity.Warning) {Description = Resources.WarningResilientReporting}, 3);
            ValidationRules.AddDependentProperty(Properties.IsCosted,                   Properties.FailOverMediaServerRefId, true);

            ValidationRules.AddRule<Extension, RuleArgs>(CheckIPAddress,                                     new RuleArgs(Properties.IPAddress,      RuleSeverity.Error) {Description = Resources.ErrorInvalidIPAddressOrDNS}, 2);

            ValidationRules.AddRule<Extension, RuleArgs>(CheckCostingLicensingCount,                         new RuleArgs(Properties.IsCosted,       RuleSeverity.Error) {Description = Resources.ErrorOverLicenseViolation + " " + Resources.LicensedExtensions}, 1);
            // Warning only: it fires when an extension is neither a VWM type nor costed. Priority
            // 100 places it after the other rules on IsCosted.
            ValidationRules.AddRule<Extension, RuleArgs>(CheckIfExtensionLicensed,                           new RuleArgs(Properties.IsCosted,       RuleSeverity.Warning) { Description = Resources.WarningUnlicensedExtensionNewCallsWillNotAppearInRealTimeOrReports }, 100);
            
            // Each external hot-desk field is registered twice, once for its own pattern and once
            // for the combined length. The same handlers read aArgs.PropertyName to choose which
            // field to test.
            ValidationRules.AddRule<Extension, RuleArgs>(CheckExternalDialingPrefixNumberIndividualy,        new RuleArgs(Properties.HotDeskUserExternalDialingPrefix,    RuleSeverity.Error) { Description = Resources.ErrorDialingPrefixRequirement}, 2);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckExternalDialingPrefixNumberIndividualy,        new RuleArgs(Properties.HotDeskUserExternalNumber,           RuleSeverity.Error) { Description = Resources.ErrorDialingNumberRequirement}, 2);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckExternalDialingPrefixNumberCombined,           new RuleArgs(Properties.HotDeskUserExternalDialingPrefix,    RuleSeverity.Error) { Description = Resources.ErrorDialingNumberPrefixCombinedLength}, 2);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckExternalDialingPrefixNumberCombined,           new RuleArgs(Properties.HotDeskUserExternalNumber,           RuleSeverity.Error) { Description = Resources.ErrorDialingNumberPrefixCombinedLength}, 2);

            ValidationRules.AddDependentProperty(Properties.HotDeskUserExternalDialingPrefix,   Properties.IsExternalHotDeskUserEnabled, true);
            ValidationRules.AddDependentProperty(Properties.HotDeskUserExternalNumber,          Properties.IsExternalHotDeskUserEnabled, true);
            ValidationRules.AddDependentProperty(Properties.HotDeskUserExternalNumber,          Properties.HotDeskUserExternalDialingPrefix, true);

            ValidationRules.AddRule<Extension, RuleArgs>(CheckExtensionTypeNotOldIq,                         new RuleArgs(Properties.ExtType,        RuleSeverity.Error) { Description = Resources.ErrorOldIQNotAllowed }, 4);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckPortLicensing,                                 new RuleArgs(Properties.ExtType,        RuleSeverity.Error) { Description = Resources.ErrorOverLicenseViolation + " " + Resources.Ports + " " + Resources.DisablePort }, 1);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckAppServerPortsDisabled,                        new RuleArgs(Properties.ExtType,        RuleSeverity.Error) { Description = Resources.DisableAppServerPort}, 1);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckRemoteServerLicensing,                         new RuleArgs(Properties.ExtType,        RuleSeverity.Error), 1);
            ValidationRules.AddDependentProperty(Properties.ExtType,                    Properties.ComputerRefID, true);

            ValidationRules.AddDependentProperty(Properties.IsRealTime,                 Properties.ExtType, true);

            ValidationRules.AddRule<Extension, RuleArgs>(CheckVwmServiceLevel,                               new RuleArgs(Properties.ServiceLevel,   RuleSeverity.Error) { Description = Resources.ErrorVwmExtensionServiceLevelNotTrusted }, 5);
            ValidationRules.AddDependentProperty(Properties.ServiceLevel,               Properties.ExtType, true);

            ValidationRules.AddRule<Extension, RuleArgs>(CheckAcdEnabledExtension,                           new RuleArgs(Properties.AcdEnabled, RuleSeverity.Error) { Description = Resources.ErrorAcdEnabledUnsupportedExtensionType }, 6);
            ValidationRules.AddDependentProperty(Properties.AcdEnabled,                 Properties.ExtType, true);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckIsCosRequired,                                 new RuleArgs(Properties.CosRefId, RuleSeverity.Error) { Description = Resources.VoiceMediaRequiresExtensionCOS }, 5);
            ValidationRules.AddRule<Extension, RuleArgs>(CheckHPiQCompatibleMediaServer,                     new RuleArgs(Properties.MediaServerRefId, RuleSeverity.Error) {Description = Resources.VoiceMediaServerInsufficentVersionforHPiQ }, 6);
        }

        private static LicenseInformation GetLicenseInformation()
        {
            return jaltaRen.Configuration.BusinessObjects.Licensing.LicenseTracker.Get().GetLicenseInformation();
        }

        private static bool NotOnSyncEnabled(Extension aTarget, RuleArgs aRuleArgs)
        {
            return !MediaSyncUtil.SyncEnabledForUser();
        }

        /// <summary>
        /// Warning when a costed extension has a failover server but the license lacks resilient
        /// call accounting reporting. An empty failover ID or an uncosted extension passes.
        /// </summary>
        private static bool ResilientReporting(Extension aExtension, RuleArgs aArgs)
        {
            return aExtension.FailOverMediaServerRefId == Guid.Empty || !aExtension.IsCosted || GetLicenseInfo().IsLicensedForResilientCallAccountingReporting; 
        }

        /// <summary>
        /// Only Voice extensions are checked. Their Reporting must match
        /// CommonRules.DialableValidator over a range of 1 to 7.
        /// </summary>
        private static bool CheckReportingNumber(Extension aEntity, RuleArgs aArgs)
        {
            return aEntity.ExtType != ExtensionType.Voice
                || CommonRules.RegExMatch(aEntity, CommonRules.DialableValidator(aArgs.PropertyName, new Range(1, 7)));
        }

        #region Hack
            /// <summary>
            /// Runs once from the static constructor. It copies each non-empty registry value under
            /// the key into mMediaNameToIpMap, keyed by value name. Names already present are
            /// skipped. A missing key or one with no values leaves the map empty, and errors are
            /// logged without being thrown.
            /// </summary>
            private static void CheckMitaiRegistryHack()
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\ICP3300withMiTAI"))
                    if (key != null && key.ValueCount > 0)
                    {
                        Log(Level.Debug, string.Format("{0} Mitai registry Key(s) found, reading values...", key.ValueCount));
                        foreach (string lValueName in key.GetValueNames())
                        {
                            if (!mMediaNameToIpMap.ContainsKey(lValueName))
                            {
                                string lIpAddress = key.GetValue(lValueName).ToString();
                                if (lIpAddress != string.Empty)
                                {
                                    Log(Level.Debug, string.Format("Using registry supplied IP [{0}] for Node [{1}]", lIpAddress, lValueName));
                                    mMediaNameToIpMap.Add(lValueName, lIpAddress);
                                }
                            }
                        }
                    }
                }
                catch (Exception lException)
                {
                    Log(Level.Error, lException.ToString());
                }
            }
            /// <summary>
            /// Static logging helper used by static code with no instance. It tags entries with the
            /// Extension type.
            /// </summary>
            private static void Log(Level aLevel, string aMessage)
            {
                Logger.Log(aLevel, new Token(typeof(Extension)), aMessage);
            }
        #endregion

        #region ExtensionCosting
        /// <summary>
        /// Both reads call the license tracker. Either the business reporter license or the call
        /// accounting license is enough to allow costing.
        /// </summary>
        private static bool AllowedToCostExtension(Extension aTarget, RuleArgs aRuleArgs)
        {
            return (GetLicenseInfo().IsLicensedForBusinessReporter) || (GetLicenseInfo().IsLicensedForCallAccounting);
        }

        private static bool CheckCostingLicensingCount(Extension aTarget, RuleArgs aArgs)
        {
            // Uncosted extensions pass. Costed ones pass while the remaining call accounting
            // allocation is zero or more, so a negative count means over-allocation.
            return !aTarget.IsCosted || GetLicenseInfo().GetAllocation().RemainingCallAccountingExtensionLicenses >= 0;
        }

        private static bool CheckIfExtensionLicensed(Extension target, RuleArgs args)
        {
            return target.IsVWMExtensionType() || target.IsCosted;
        }

        /// <summary>
        /// Checks if the system has exceeded it's port licensing when added
        /// </summary>
        private static bool CheckPortLicensing(Extension aTarget, RuleArgs aArgs)
        {
            // Applies only to real-time VWM extensions. They fail once the remaining IVR port
            // allocation drops below zero.
            return !aTarget.IsRealTime || !aTarget.IsVWMExtensionType() || GetLicenseInfo().GetAllocation().RemainingIVRPortLicenses >= 0;
        }

        /// <summary>
        /// Checks if you should be allowed to disable the given port based on port type
        /// </summary>
        private static bool CheckAppServerPortsDisabled(Extension aTarget, RuleArgs aArgs)
        {
            // Fails for an AppServerPort that is real-time. Any other type, or a non-real-time
            // AppServerPort, passes.
            return !aTarget.IsRealTime || !(aTarget.ExtType == ExtensionType.AppServerPort);
        }
	
        /// <summary>
        /// Checks that the number of distinct remote IVR servers in use does not
        /// exceed the licensed server count.
        /// </summary>
        private static bool CheckRemoteServerLicensing(Extension aTarget, RuleArgs aArgs)
        {
            // Only real-time VWM extensions are checked. The description is rebuilt on each run so
            // the message shows the current licensed server count.
            if (aTarget.IsRealTime && aTarget.IsVWMExtensionType())
            {
                aArgs.Description = GetRemoteServerLicensingDescription();

                // When the extension is not inside an ExtensionCollection, a one-item collection
                // is built around it. A missing SelectedRecords list is defaulted to this
                // extension alone.
                ExtensionCollection lSelectedRecords = aTarget.Parent as ExtensionCollection;
                if (lSelectedRecords == null)
                {
                    lSelectedRecords = new ExtensionCollection {aTarget};
                    lSelectedRecords.SelectedRecords = new List<Extension> {aTarget};
                }
                else if (lSelectedRecords.SelectedRecords == null)
                {
                    lSelectedRecords.SelectedRecords = new List<Extension> { aTarget };
                }

                try
                {
                    // The check is skipped when the selected count equals the count of loaded
                    // VWM-type extensions. Exceptions inside are logged and the rule passes.
                    ExtensionCollection lActiveIvrExtensions = new ExtensionCollection().WhereIsVwmExtensionTypes().Load();
                    if (lSelectedRecords.SelectedRecords.Count != lActiveIvrExtensions.Count())
                    {
                        Extension firstExtensionSelected = lSelectedRecords.SelectedRecords.First();

                        // Builds an extension-to-computer map from dirty selected records that use
                        // a remote server, plus stored ones not already present. Selected entries
                        // found in the map are then reassigned to the first selected extension's
                        // computer. Example: with TotalIVRServers 2 and distinct computers X, Y,
                        // Z, the count 3 exceeds 2 and the rule fails.
                        Dictionary<Guid, Guid> idComputerRefMap = new Dictionary<Guid, Guid>();
                        lSelectedRecords.FindAll(ext => ext.IsDirty && HasRemoteIVRServer(ext))
                            .ForEach(ext => idComputerRefMap.Add(ext.ID, ext.ComputerRefID));
                        lActiveIvrExtensions.FindAll(HasRemoteIVRServer).ForEach(c =>
                            {
                                if (!idComputerRefMap.ContainsKey(c.ID)) idComputerRefMap.Add(c.ID, c.ComputerRefID);
                            });

                        lSelectedRecords.SelectedRecords.ForEach
                            (ext => 
                                    { 
                                        if (idComputerRefMap.ContainsKey(ext.ID)) idComputerRefMap[ext.ID] = firstExtensionSelected.ComputerRefID;
                                    });

                        if (GetLicenseInfo().TotalIVRServers < idComputerRefMap.Values.Distinct().Count())
                        {
                            return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    Log(Level.Error, e.ToString());
                }
            }
            return true;
        }

        /// <summary>
        /// A remote IVR server is in use when the extension is a real-time VWM type with a computer
        /// assigned.
        /// </summary>
        private static bool HasRemoteIVRServer(Extension e)
        {
            return e.IsVWMExtensionType() && e.IsRealTime && e.ComputerRefID != Guid.Empty;
        }

        private static LicenseInformation GetLicenseInfo()
        {
            return jaltaRen.Configuration.BusinessObjects.Licensing.LicenseTracker.Get().GetLicenseInformation();
        }

        /// <summary>
        /// Falls back to a new, empty LicenseInformation when the tracker throws. The message is
        /// still formatted, using that object's TotalIVRServers.
        /// </summary>
        private static string GetRemoteServerLicensingDescription()
        {
            LicenseInformation lLicenseInfo = new LicenseInformation();

            try
            {
                lLicenseInfo = GetLicenseInfo();
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return String.Format(Resources.ErrorRemoteServerExceededLicensesAllowedException, lLicenseInfo.TotalIVRServers);
        }

        #endregion

        #region External HotDesking
        /// <summary>
        /// Runs only while external hot desking is on. The field named by aArgs.PropertyName must
        /// match the dialable pattern over a range of 0 to 26.
        /// </summary>
        private static bool CheckExternalDialingPrefixNumberIndividualy(Extension aEntity, RuleArgs aArgs)
        {
            return !aEntity.IsExternalHotDeskUserEnabled
                || CommonRules.RegExMatch(aEntity, CommonRules.DialableValidator(aArgs.PropertyName, new Range(0, 26)));
        }

        /// <summary>
        /// The prefix and number together must total 1 to 26 characters. Example: prefix "9" plus a
        /// 10-digit number gives 11, which passes, and both empty gives 0, which fails. Both
        /// strings must be non-null, because Length is read before the enabled check.
        /// </summary>
        private static bool CheckExternalDialingPrefixNumberCombined(Extension aEntity, RuleArgs aArgs)
        {
            int lNumberLength = aEntity.HotDeskUserExternalDialingPrefix.Length + aEntity.HotDeskUserExternalNumber.Length;
            return !aEntity.IsExternalHotDeskUserEnabled || (lNumberLength > 0 && lNumberLength < 27);
        }
        #endregion
        #region HuntGroupCheck
        /// <summary>
        /// Scans the hunt groups that list this extension's ID. It reports illegal membership when
        /// a Voice group holds a non-VwmMessaging extension, or a Rad group holds a non-VwmRad
        /// extension, and either the group has any VWM-type member or this extension is a VWM type.
        /// The out description names the group type and the required extension type. It stays
        /// blank-filled when the membership is legal.
        /// </summary>
        private static bool CheckHuntGroupMembership(Extension aEntity, out string description)
        {
            HuntGroupCollection hunGrpCol = LookUpManager.HuntGroups;
            var compatibleTypeHuntGrps = hunGrpCol.Where
                        (hgMem => hgMem.MemberIds.Contains(aEntity.ID)).Distinct();

            var voiceHuntGrps = "";
            var otherHuntGrps = "";
            bool isLegal = true;
            bool isVwmInHuntGrps = false;

            foreach (HuntGroup huntGroup in compatibleTypeHuntGrps)
            {
                /* 
                * Scenario One: if Voice-HuntGroup has a Vwm or RAD and Voice Extension is not Vwm or RAD,
                * the membership is not allowed.
                * 
                * Scenario Two: if Voice-HuntGroup already has a Vwm and Voice Extensions is Vwm, allow it.
                * 
                * Scenario Three: if Rad-HuntGroup already has a Vwm & Rad Extensions is Vwm, allow it.
                */
                if (((huntGroup.Type == HuntGroupType.Voice && aEntity.ExtType != ExtensionType.VwmMessaging) ||
                    (huntGroup.Type == HuntGroupType.Rad && aEntity.ExtType != ExtensionType.VwmRad)))
                {
                    // The database query runs only for group and type combinations that can fail.
                    // It asks whether any member of this group has a VWM type.
                    var extensions = new ExtensionCollection();
                    extensions.WhereIsVwmExtensionTypes();
                    extensions.WhereIn(Extension.Properties.ID, huntGroup.MemberIds);
                    isVwmInHuntGrps = extensions.Load().Any();
                }
                //Scenario One
                if (huntGroup.Type == HuntGroupType.Voice && aEntity.ExtType != ExtensionType.VwmMessaging)
                {
                    if (isVwmInHuntGrps || IsVWMExtensionType(aEntity.ExtType))
                    {
                        voiceHuntGrps = Resources.HuntGroupType_Voice;
                        otherHuntGrps = Resources.ExtensionType_VwmMessaging;
                        isLegal = false;
                        break;
                    }
                    continue;
                }

                if (huntGroup.Type == HuntGroupType.Rad && aEntity.ExtType != ExtensionType.VwmRad)
                {
                    if (IsVWMExtensionType(aEntity.ExtType)||isVwmInHuntGrps)
                    {
                        voiceHuntGrps = Resources.HuntGroupType_Rad;
                        otherHuntGrps = Resources.ExtensionType_VwmRad;
                        isLegal = false;
                        break;
                    }                   
                }
            }

            // The description is formatted whether or not a conflict was found. Callers use it
            // only when the method returns false.
            description = String.Format(Resources.ExtensionTypeMissmatchHuntGroupType, voiceHuntGrps, otherHuntGrps);
            return isLegal;
        }

        #endregion

        private static bool CheckVwmServiceLevel(Extension aEntity, RuleArgs aArgs)
        {
            ICP3300MediaServer server = LookUpManager.MediaServerVoiceOnly[aEntity.MediaServerRefId] as ICP3300MediaServer;
            var serverVersion = (server == null) ? "0.0.0.0" : server.PbxVersion;

            Version enterpriseVersion = MixmlUtility.ToVersion(serverVersion);

            // Conditions for success
            //    1. Extension is not IVR type
            //    2. PBX version is less than 11 - anything before this is Full. These can be Full or Trusted
            //    3. Service Level is Trusted
            //
            return !IsVWMExtensionType(aEntity.ExtType) || enterpriseVersion.Major < 11 || aEntity.ServiceLevel == ServiceLevel.Trusted;
        }

        private static bool CheckExtensionTypeNotOldIq(Extension aEntity, RuleArgs aArgs)
        {
            return aEntity.ExtType != ExtensionType.OldIq;
        }

        private static bool CheckIsCosRequired(Extension aEntity, RuleArgs aArgs)
        {
            // A COS reference is required only when the extension's media server is an
            // ICP3300MediaServer.
            return !(LookUpManager.MediaServerVoiceOnly[aEntity.MediaServerRefId] is ICP3300MediaServer) || aEntity.CosRefId != Guid.Empty;
        }

        /// <summary>
        /// Only VwmHPiQ extensions are checked. They need an ICP3300MediaServer whose PbxVersion is
        /// at least 21.0.1.28. A missing server fails.
        /// </summary>
        private static bool CheckHPiQCompatibleMediaServer(Extension aEntity, RuleArgs aArgs)
        {
            int[] minVersion = {21, 0, 1, 28};

            if (aEntity.ExtType == ExtensionType.VwmHPiQ)
            {
                var server = LookUpManager.MediaServerVoiceOnly[aEntity.MediaServerRefId] as ICP3300MediaServer;
                return (server != null && IsVersionNewerOrEqual(minVersion, server.PbxVersion));
            }

            return true;
        }

        /// <summary>
        /// Returns the test override when one is set. Otherwise it reads the server flag from the
        /// BAL settings.
        /// </summary>
        private static bool CheckIsServer()
        { 
            if (mOverrideIsServer)
                return mIsServerValue;
            else
                return (jaltaRen.BAL.Settings.Common.IsServer);
        }

        #endregion

        #region Database Methods

        /// <summary>
        /// Resolves the enterprise IP setting to a host entry, then resolves that host name again.
        /// Only IPv4 addresses are kept. On any failure the error is logged and an empty list is
        /// returned, so callers never receive null.
        /// </summary>
        internal static List<string> GetServerIpAddresses()
        {
            List<string> serverIpAddresses = new List<string>();

            try
            {
                // Get the PBX server configuration.
                IPHostEntry pbxServerHost = Dns.GetHostEntry(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);

                // Get the IP addresses of the PBX server.
                // Filter out any non-IPv4 addresses or any local IP addresses
                serverIpAddresses.AddRange(
                                Dns.GetHostAddresses(pbxServerHost.HostName)
                                    .Where(aAddress => aAddress.IsIPv6LinkLocal == false && aAddress.AddressFamily == AddressFamily.InterNetwork)
                                    .Select(aAddress => aAddress.ToString())
                                );
            }
            catch (Exception lException)
            {
                Logger.Log(Level.Error, "No IP address were found on the server  {0}", lException.ToString());
            }

            return serverIpAddresses;
        }


        #endregion Database Methods


        #region Database Methods

        /// <summary>
        /// Adds each column parameter for this class after the base parameters. AddRedundantParams
        /// runs last. The enum properties are converted through the int converters registered in
        /// the static constructor.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            base.AdditionalParams(aParams);
            AddParamTo(aParams, Properties.ExtType, ExtType);
            AddParamTo(aParams, Properties.IsCosted, IsCosted);
            AddParamTo(aParams, Properties.FailOverMediaServerRefId, FailOverMediaServerRefId);
            AddParamTo(aParams, Properties.IsMitaiEnabled, IsMitaiEnabled);
            AddParamTo(aParams, Properties.PreviousOwner, PreviousOwner);
            AddParamTo(aParams, Properties.IPAddress, IPAddress);
            AddParamTo(aParams, Properties.ComputerRefID, ComputerRefID);
            AddParamTo(aParams, Properties.PortState, PortState);
            AddParamTo(aParams, Properties.CallflowRefId, CallflowRefId);
            AddParamTo(aParams, Properties.CosRefId, CosRefId);
            AddParamTo(aParams, Properties.IsExternalHotDeskUserEnabled, IsExternalHotDeskUserEnabled);
            AddParamTo(aParams, Properties.HotDeskUserExternalDialingPrefix, HotDeskUserExternalDialingPrefix);
            AddParamTo(aParams, Properties.HotDeskUserExternalNumber, HotDeskUserExternalNumber);
            AddParamTo(aParams, Properties.ServiceLevel, ServiceLevel);
            AddParamTo(aParams, Properties.AcdEnabled, AcdEnabled);

            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Fields are assigned directly, bypassing setters, so no change events or rules fire while
        /// loading. mIsOrgPortLicensed is computed after ExtType is read, so the snapshot uses the
        /// stored type.
        /// </summary>
        protected override void LoadFields(IQueryResult queryResult)
        {
            base.LoadFields(queryResult);

            mExtensionType                          = queryResult.GetField<ExtensionType>(Properties.ExtType);
            mIsCosted                               = queryResult.GetField<bool>(Properties.IsCosted);
            mFailOverMediaServerRefId               = queryResult.GetField<Guid>(Properties.FailOverMediaServerRefId);
            mIsMitaiEnabled                         = queryResult.GetField<bool>(Properties.IsMitaiEnabled);
            mPreviousOwner                          = queryResult.GetField<string>(Properties.PreviousOwner);
            mComputerRefID                          = queryResult.GetField<Guid>(Properties.ComputerRefID);
            mCallflowRefId                          = queryResult.GetField<Guid>(Properties.CallflowRefId);
            mPortState                              = queryResult.GetField<PortState>(Properties.PortState);
            mIpAddress                              = queryResult.GetField<string>(Properties.IPAddress);
            mCosRefId                               = queryResult.GetField<Guid>(Properties.CosRefId);
            mIsExternalHotDeskUserEnabled           = queryResult.GetField<bool>(Properties.IsExternalHotDeskUserEnabled);
            mHotDeskUserExternalDialingPrefix       = queryResult.GetField<string>(Properties.HotDeskUserExternalDialingPrefix);
            mHotDeskUserExternalNumber              = queryResult.GetField<string>(Properties.HotDeskUserExternalNumber);
            mServiceLevel                           = queryResult.GetField<ServiceLevel>(Properties.ServiceLevel);
            mIsOrgPortLicensed                      = (IsVWMExtensionType() && IsRealTime);
            mAcdEnabled                             = queryResult.GetField<bool>(Properties.AcdEnabled);
        }

        protected override string[] ConstraintValues()
        {
            // Uniqueness is keyed on the table name plus "mediaServerRefId|Dialable". Example:
            // server G with dialable 4001 yields "G|4001". The same number can therefore exist
            // once on each media server.
            return new[] { Entity<Extension>.TableName, MediaServerRefId.ToString() + "|" + Dialable };
        }

        protected override void AdditionalConstraintValues(IDictionary constraints)
        {
            IMediaServer mediaServer = GetMediaServerLookupValue();
            // When the media server lookup fails, an empty name is stored under the
            // MediaServerRefId field name.
            constraints[Extension.Properties.MediaServerRefId.FieldName] = (mediaServer != null) ? mediaServer.Name : string.Empty;
        }

        /// <summary>
        /// The hunt-group check runs first and aborts the save with a
        /// HuntGroupExtensionMembershipException that carries the friendly text. Non-VWM extensions
        /// then clear their computer, callflow, IP and port state. VWM extensions keep those fields
        /// but get IsMitaiEnabled forced to false on the command only. The object's own
        /// IsMitaiEnabled value is not changed.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            string desc;
            if (!CheckHuntGroupMembership(this, out desc))
            {
                HuntGroupExtensionMembershipException lException = new HuntGroupExtensionMembershipException(this);
                lException.SetFriendlyErrorMessage(desc);
                throw lException;
            }
            if (!IsVWMExtensionType())
            {
                ComputerRefID = Guid.Empty;
                CallflowRefId = Guid.Empty;
                IPAddress = null;
                PortState = PortState.Disabled;
            }
            else
            {
                mDbWrapper.SetParamValue(aCommand, Properties.IsMitaiEnabled, false);
            }

            base.InsertUpdateQueryPreOp(aCommand, aConnection);
        }

        #endregion  Database Methods

        /// <summary>
        /// Cascading clean-up is done here. Leaving HotDeskUser turns off external hot desking, and
        /// turning that off empties the prefix and number. Each setter raises its own change, so a
        /// type change can clear all three fields in one chain.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == Properties.IsRealTime.Name || propertyName == Properties.IsMitaiEnabled.Name)
            {
                PropertyHasChanged(cRealtimeMonitoringDisabled);
            }
            else if (propertyName == Properties.ExtType.Name)
            {
                if (ExtType != ExtensionType.HotDeskUser)
                {
                    IsExternalHotDeskUserEnabled = false;
                }
            }
            else if (propertyName == Properties.IsExternalHotDeskUserEnabled.Name)
            {
                if (IsExternalHotDeskUserEnabled == false)
                {
                    HotDeskUserExternalDialingPrefix = string.Empty;
                    HotDeskUserExternalNumber = string.Empty;
                }
            }
        }

        internal static IEnumerable<ExtensionType> VWMExtensionType()
        {
            return mVwmExtensionTypes;
        }

        private static bool IsVersionNewerOrEqual(int[] minimumVersion, string pbxVersion)
        {
            var pbxVersions = pbxVersion.Split('.').Select(int.Parse).ToArray();

            var retVal = false;

            if (pbxVersions[0] > minimumVersion[0])
            {
                retVal = true;
            }
            else if (pbxVersions[0] == minimumVersion[0])
            {
                if (pbxVersions[1] > minimumVersion[1])
                {
                    retVal = true;
                }
                else if (pbxVersions[1] == minimumVersion[1])
                {
                    if (pbxVersions[2] > minimumVersion[2])
                    {
                        retVal = true;
                    }
                    else if(pbxVersions[2] == minimumVersion[2])
                    {
                        retVal = pbxVersions[3] >= minimumVersion[3];
                    }
                }
            }

            return retVal;
        }

        #region Properties
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public static class Properties
        {
            private static Extension            local;
            private static IDictionary<string, IPropertyInfo>     mPropInfoLookup;
            private static object               sync      = new object();
            private static object               lLookupSync = new object();

            /// <summary>
            /// A lazily created metadata-only instance, built with the private constructor. GetAll
            /// reads its FieldManager to list the registered properties.
            /// </summary>
            private static Extension Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Extension();
                        }
                    }
                    return local;
                }
            }

            public static PropertyInfo<ExtensionType>   ExtType                                     = RegisterProperty<ExtensionType>(typeof(Extension), new PropertyInfo<ExtensionType>("ExtType", "ExtType", ExtensionType.Softphone, RelationshipTypes.LazyLoad) { FieldName = "FKExtensionType", FieldType = typeof(int) });
            public static PropertyInfo<bool>            IsCosted	      	                        = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("IsCosted", Resources.IsCosted, false, RelationshipTypes.LazyLoad) { FieldName = "IsCosted", FieldType = typeof(bool) });
            public static PropertyInfo<bool>            IsMitaiEnabled                              = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.LazyLoad) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });
            public static PropertyInfo<Guid>            FailOverMediaServerRefId                    = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("FailOverMediaServerRefId", "FailOverMediaServerRefId", Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "FKFailOver", FieldType = typeof(Guid) });
            public static PropertyInfo<string>          IPAddress                                   = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty, RelationshipTypes.LazyLoad) { FieldName = "IPAddress", FieldType = typeof(string) });
            public static PropertyInfo<Guid>            ComputerRefID                               = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID", Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "FKComputer", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid>            CallflowRefId                               = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("CallflowRefId", "CallflowRefId", Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "FKCallflow", FieldType = typeof(Guid) });
            public static PropertyInfo<string>          PreviousOwner                               = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("PreviousOwner", "PreviousOwner", string.Empty, RelationshipTypes.LazyLoad) { FieldName = "PreviousOwner", FieldType = typeof(string) }); 
            public static PropertyInfo<Guid>            CosRefId                                    = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("CosRefId", Resources.COS, Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "FkCos", FieldType = typeof(Guid) });
            public static PropertyInfo<bool>            IsExternalHotDeskUserEnabled                = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("IsExternalHotDeskUserEnabled", "IsExternalHotDeskUserEnabled", false, RelationshipTypes.LazyLoad) { FieldName = "IsExternalHotDeskUserEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<string>          HotDeskUserExternalDialingPrefix            = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("HotDeskUserExternalDialingPrefix", "HotDeskUserExternalDialingPrefix", string.Empty, RelationshipTypes.LazyLoad) { FieldName = "HotDeskUserExternalDialingPrefix", FieldType = typeof(string) });
            public static PropertyInfo<string>          HotDeskUserExternalNumber                   = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("HotDeskUserExternalNumber", "HotDeskUserExternalNumber", string.Empty, RelationshipTypes.LazyLoad) { FieldName = "HotDeskUserExternalNumber", FieldType = typeof(string) });
            /// <summary>
            /// The metadata default is Unknown, while a new Extension's field starts at Full. The
            /// metadata default applies only where CSLA uses PropertyInfo defaults.
            /// </summary>
            public static PropertyInfo<ServiceLevel>    ServiceLevel                                = RegisterProperty<ServiceLevel>(typeof(Extension), new PropertyInfo<ServiceLevel>("ServiceLevel", Resources.ServiceLevel, jaltaRen.Configuration.BusinessObjects.ServiceLevel.Unknown, RelationshipTypes.LazyLoad) { FieldName = "ServiceLevel", FieldType = typeof(int) });
            public static PropertyInfo<bool>            HasTrustedServiceLevel                      = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("HasTrustedServiceLevel", "", false, RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(bool) });
            public static PropertyInfo<PortState>       PortState                                   = RegisterProperty<PortState>(typeof(Extension), new PropertyInfo<PortState>("PortState", "PortState", global::Elderix.Routing.Workflow.Common.Telephony.PortState.Disabled, RelationshipTypes.LazyLoad) { FieldName = "PortState", FieldType = typeof(int) });
            public static PropertyInfo<bool>            AcdEnabled                                  = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("AcdEnabled", "AcdEnabled", false, RelationshipTypes.LazyLoad) { FieldName = "AcdEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<string>          Reporting	                                = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.LazyLoad) { FieldName = "Reporting", FieldType = typeof(string) });
            public static PropertyInfo<Guid>            MediaServerRefId                            = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer, Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static PropertyInfo<bool>            ExistsOnMediaServer	                        = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.LazyLoad) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });
            public static PropertyInfo<bool>            IsActive	                                = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("IsActive", Resources.IsActive, false, RelationshipTypes.LazyLoad) { FieldName = "isActive", FieldType = typeof(bool) });
            public static PropertyInfo<bool>            IsRealTime		                            = RegisterProperty<bool>(typeof(Extension), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.LazyLoad) { FieldName = "IsRealTime", FieldType = typeof(bool) });
            public static PropertyInfo<Guid>            SiteRefId		                            = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(Guid) });
            /// <summary>
            /// Not a column of this table. LinkedProperty joins FKNode to Pkey in
            /// tblEnterpriseConfig_Node and reads that table's Name. MediaServerType below uses the
            /// same join to read FKNodeType.
            /// </summary>
            public static PropertyInfo<string>          MediaServerName                             = RegisterProperty<String>(typeof(Extension), new PropertyInfo<String>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.LazyLoad) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<String>("Name", Resources.Name, RelationshipTypes.LazyLoad) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
            public static PropertyInfo<NodeTypes>       MediaServerType                             = RegisterProperty<NodeTypes>(typeof(Extension), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.ICP200, RelationshipTypes.LazyLoad) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.LazyLoad) { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });

            public static PropertyInfo<Guid>            ID                                          = RegisterProperty<Guid>(typeof(Extension), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.LazyLoad) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string>          Name		                                = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.LazyLoad) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime>        Created	                                    = RegisterProperty<DateTime>(typeof(Extension), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.LazyLoad) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime>        LastModified	                            = RegisterProperty<DateTime>(typeof(Extension), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.LazyLoad) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string>          CreatedBy	                                = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.LazyLoad) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string>          LastModifiedBy	                            = RegisterProperty<string>(typeof(Extension), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.LazyLoad) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Copies this class's column names for Name and ID onto the base
            /// Entity&lt;Extension&gt; property set, so shared base code queries the right columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Extension>.Properties.Name.FieldName = Name.FieldName;
                Entity<Extension>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Uses the Dictionary indexer, so an unregistered name throws KeyNotFoundException
            /// instead of returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-property lookup once under lLookupSync and returns the same
            /// dictionary on later calls. A later registration with the same name overwrites the
            /// earlier entry.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }                    
                }    
                return mPropInfoLookup;
            }
        }
        #endregion Properties

    }
}
