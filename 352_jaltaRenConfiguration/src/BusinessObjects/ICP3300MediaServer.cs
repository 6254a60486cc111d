/*
 * Models one ICP3300 media server as a CSLA business object. It loads its extended columns from
 * the vw_ICP3300MediaServer view, owns child COS and COR collections plus one SystemOption and one
 * SMDROptions entity, and saves them through the proc_InsertUpdate_ICP3300_Attributes stored
 * procedure. LoadExtendedAttributesFromResult fills the fields, rebuilds the SMDR, ACD and traffic
 * connections and loads the children. Handlers on the children revalidate this server and raise a
 * change on it whenever a child is edited. On save, InsertUpdateCommandSetup hands changed options
 * to media sync and builds the command, and InsertUpdateQueryPreOp saves the children and updates
 * the PBX configuration when the IP address changes. AddBusinessRules registers the validation
 * rules, and Fix repairs those that carry a suggested value; the nested Properties class maps each
 * property to its column.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;

    using Csla;
    using Csla.Core;
    using Csla.Validation;

    using jaltaRen.CallRecording;
    using jaltaRen.Configuration.BusinessObjects.Commands;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.Licensing;
    using jaltaRen.Configuration.BusinessObjects.MediaServers;
    using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using jaltaRen.Configuration.BusinessObjects.Reusable;
    using jaltaRen.Configuration.BusinessObjects.Util;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.Framework.Common.TimeServices;
    using jaltaRen.Framework.Common.Utils;
    using jaltaRen.Lookup;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

    /// <summary>
    /// Serializable so the CSLA data portal can move the object between tiers. Fields marked
    /// NotUndoable are left out of CSLA's undo snapshots, so the child collections, the system
    /// option and the cached failover server are not restored when an edit is cancelled.
    /// </summary>
    [Serializable]
    public class ICP3300MediaServer : VoiceMediaServerBase
    {
        /// <summary>
        /// The view that GetExtendedAttributesCriteria queries for the extended attributes of one
        /// server, matched on its ID.
        /// </summary>
        public const string TableName = "vw_ICP3300MediaServer";

        /// <summary>
        /// Static, so a single lock covers every instance in the process: two servers saved at the
        /// same time edit the PBX configuration one after the other.
        /// </summary>
        private static readonly object mMediaServerLocker = new object();

        /// <summary>
        /// Built once in the static constructor and shared by all instances. WriteToPbx passes it
        /// to MediaSyncUtil.WriteServer.
        /// </summary>
        private static readonly IMediaSyncController mMediaSyncController;

        /// <summary>
        /// Loaded per node in LoadExtendedAttributesFromResult or assigned through
        /// SetCosCollection. It can be null, and the dirty, valid, validate and save paths skip it
        /// in that case.
        /// </summary>
        [NotUndoable]
        private COSCollection mCosOptionsCollection;

        /// <summary>
        /// Holds the first SMDR options row found for this server on load, or is created by
        /// GetSmdrOptions the first time it is asked for.
        /// </summary>
        private SMDROptions mSmdrOptions;

        /// <summary>
        /// Holds the first system option row found on load, or is created and marked old by
        /// GetSystemOption the first time it is asked for.
        /// </summary>
        [NotUndoable]
        private SystemOption mSystemOption;

        /// <summary>
        /// Kept as text although its column is an int. The setter stores only the text of a parsed
        /// integer, while loading copies the column value as it is.
        /// </summary>
        private string mMitaiPort;

        private int mMitaiRunTimeVersion;

        private int mAutoSyncMinutes;

        /// <summary>
        /// Raw delimited SMDR settings read on load and used only to build SMDRConnection. Saves
        /// serialise SMDRConnection again and never write this field back.
        /// </summary>
        private string mSmdrConnectionString = string.Empty;

        /// <summary>
        /// Raw delimited ACD settings read on load. It plays the same role for ACDConnection as the
        /// SMDR string does for SMDRConnection.
        /// </summary>
        private string mAcdConnectionString;

        /// <summary>
        /// Must be empty or up to three digits (regex ^\d{0,3}$), and must not be empty while
        /// ClusterSetting is on. Turning ClusterSetting off clears it.
        /// </summary>
        private string mClusterID;

        private string mClusterIdDigits;

        private string mPrimaryNodeId;

        /// <summary>
        /// Has no column of its own. On load it is derived from ClusterID being non-empty, and it
        /// is validated together with ClusterID.
        /// </summary>
        private bool mClusterSetting;

        private bool mFileAllACDStreamRedundantEvents;

        private int mSecondsToDelayOpen;

        private int mMaxMessagePerSecond;

        private bool mIgnoreAcdRtSeqErrorsAsRecordErrors;

        private bool mRunSimulationMitaiIsConnected;

        /// <summary>
        /// Starts true for a new object until a loaded row overwrites it.
        /// </summary>
        private bool mHasAcdHotDesking = true;

        private string mIpAddressScr1;

        private string mIpAddressScr2;

        /// <summary>
        /// Starts at 2000 for a new object. A loaded row replaces it, and CheckMaxMitaiMonitors
        /// compares it with the supported maximum below.
        /// </summary>
        private int mMaxMitaiMonitors = 2000;

        /// <summary>
        /// The upper bound used by CheckMaxMitaiMonitors. Nothing in this class assigns it after
        /// initialisation, so it stays at 2000.
        /// </summary>
        private int mMaxMitaiMonitorsSupported = 2000;

        /// <summary>
        /// Cache for the server named by FailOverMediaServerRefId. GetFailOverMediaServer reloads
        /// it whenever the cached ID no longer matches that reference.
        /// </summary>
        [NotUndoable]
        private ICP3300MediaServer mFailOverMediaServer;

        /// <summary>
        /// The COR collection loaded for this node. Its items' Default flags decide DefaultCOR
        /// through SetDefaultCor and childListChanged.
        /// </summary>
        [NotUndoable]
        private CORCollection mCorOptionsCollection;

        private bool mIsInGdmMode;

        private string mPbxVersion;

        /// <summary>
        /// Held as a TimeSpan but stored as whole seconds in the MaxWorkTimerSeconds column.
        /// </summary>
        private TimeSpan mMaxWorkTimer;

        /// <summary>
        /// Runs once for the type. It builds the shared sync controller, copies this type's column
        /// names onto the base entity metadata, and registers converters between each typed
        /// property and the type its column stores. Later load and save code relies on those
        /// converters being registered.
        /// </summary>
        static ICP3300MediaServer()
        {
            mMediaSyncController = new MediaSyncController(new MediaSyncFactory());
            // Calling into Properties runs its static constructor first. Every PropertyInfo is
            // therefore registered before it is copied into base metadata or used as a converter
            // key below.
            ICP3300MediaServer.Properties.Initialize();
            VoiceMediaServerBase.Properties.Initialize();
            PropertyConverter lPropertyConverter = PropertyConverter.GetInstance();
            // MiTAIPort is a string property over an int column. Text that does not parse becomes
            // 0 when stored, so "abc" gives 0 and "8080" gives 8080; the reverse direction is the
            // plain int ToString.
            lPropertyConverter.Register<string, int>(
                ICP3300MediaServer.Properties.MiTAIPort,
                aString =>
                    {
                        _ = int.TryParse(aString, out int lMitaiPort);
                        return lMitaiPort;
                    },
                aInt => aInt.ToString());

            // Each enum here is stored as its underlying int, and a stored int is cast straight
            // back to the enum with no range check.
            lPropertyConverter.Register<NodeTypes, int>(
                ICP3300MediaServer.Properties.MediaServerType,
                aType => (int)aType,
                aInt => (NodeTypes)aInt);

            lPropertyConverter.Register<NodeFamilies, int>(
                ICP3300MediaServer.Properties.MediaServerFamilyType,
                aType => (int)aType,
                aInt => (NodeFamilies)aInt);

            lPropertyConverter.Register<MediaServerFunction, int>(
                ICP3300MediaServer.Properties.MediaServerFunctionType,
                aType => (int)aType,
                aInt => (MediaServerFunction)aInt);

            // The three audit settings store the enum's int, and ConvertToEnum handles the reverse
            // direction.
            lPropertyConverter.Register<AuditTimeType, int>(ICP3300MediaServer.Properties.AuditHoldingCalls, aType => (int)aType, ConvertToEnum);
            lPropertyConverter.Register<AuditTimeType, int>(ICP3300MediaServer.Properties.AuditPrimeLineCalls, aType => (int)aType, ConvertToEnum);
            lPropertyConverter.Register<AuditTimeType, int>(ICP3300MediaServer.Properties.AuditSecondaryCalls, aType => (int)aType, ConvertToEnum);
            // Stored as whole seconds. The cast truncates, so a ringing time of 2.7 seconds is
            // stored as 2 and reads back as 00:00:02.
            lPropertyConverter.Register<TimeSpan, int>(ICP3300MediaServer.Properties.AgentRingingStateTime, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
            // Stores the recorder's FullName. On read, a name that RecorderTypeFactory does not
            // list becomes RecorderName.Blank() instead of causing an error.
            lPropertyConverter.Register<RecorderName, string>(
                ICP3300MediaServer.Properties.CallRecorderType,
                aRecorderName => aRecorderName.FullName,
                aString =>
                    {
                        RecorderTypeCollection lRecorderTypes = RecorderTypeFactory.GetRecorderTypes();
                        return !lRecorderTypes.ContainsKey(aString)
                                   ? RecorderName.Blank()
                                   : lRecorderTypes[aString].Name;
                    });
            // Written as a DataSetUtil string, and a null table stays null. Converting the stored
            // string back through this converter throws NotSupportedException.
            lPropertyConverter.Register<DataTable, string>(
                ICP3300MediaServer.Properties.CallRecorderConnectionInfo,
                aConnectionInfo => aConnectionInfo == null ? null : DataSetUtil.ToString(aConnectionInfo),
                aString => { throw new NotSupportedException(); });

            // Same seconds mapping as the ringing time: 90 is read as 00:01:30, and 00:01:30.9 is
            // stored as 90.
            lPropertyConverter.Register<TimeSpan, int>(
                ICP3300MediaServer.Properties.MaxWorkTimer,
                aType => (int)aType.TotalSeconds,
                aInt => TimeSpan.FromSeconds(aInt));
        }

        /// <summary>
        /// Used by EmptyMediaServer and by Properties.Local to get an instance with no id or loaded
        /// data.
        /// </summary>
        private ICP3300MediaServer()
        {
        }

        internal ICP3300MediaServer(Guid id)
            : base(id)
        {
        }

        public ICP3300MediaServer(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// A new blank instance on every access, not a shared one. It skips New, so it has no
        /// connections and no site.
        /// </summary>
        public static new ICP3300MediaServer EmptyMediaServer => new ICP3300MediaServer();

        public static ICP3300MediaServer New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates the object through the CSLA data portal and then gives it three TCP connections
        /// with an empty address: SMDR on port 1752, ACD on 15373 and traffic on 1754. The site is
        /// assigned last, after the connections exist.
        /// </summary>
        public static ICP3300MediaServer New(Guid id)
        {
            ICP3300MediaServer lMediaServer = DataPortal.Create<ICP3300MediaServer>(id);
            lMediaServer.SMDRConnection = new MediaServerConnection(string.Empty, ConnectionSettingType.SMDR, false)
                                              {
                                                  PortNumber = 1752,
                                                  ConnectionType = ConnectionTypes.TCP
                                              };
            lMediaServer.ACDConnection = new MediaServerConnection(string.Empty, ConnectionSettingType.ACD, false)
                                             {
                                                 PortNumber = 15373,
                                                 ConnectionType = ConnectionTypes.TCP
                                             };
            lMediaServer.TrafficConnection = new MediaServerConnection(string.Empty, ConnectionSettingType.Traffic, false)
                                                 {
                                                     PortNumber = 1754,
                                                     ConnectionType = ConnectionTypes.TCP
                                                 };
            Entity<MediaServerBase>.AssignSiteIfTenanting(lMediaServer);
            return lMediaServer;
        }

        /// <summary>
        /// Browsable(false) hides the property from property grids. The metadata names its column
        /// and marks the column as an int.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("MiTAIPort", FieldType = typeof(int))]
        public string MiTAIPort
        {
            get => mMitaiPort;

            // Normalises the value before storing it. " 42" parses to 42 and is stored as "42",
            // while "x" or null is stored as "0", so after a set the field always holds integer
            // text.
            set
            {
                _ = int.TryParse(value, out int lPort);
                SetPropertyValue(ref mMitaiPort, lPort.ToString(), ICP3300MediaServer.Properties.MiTAIPort);
            }
        }

        [Browsable(false)]
        [PropertyMetadata("RunSimulationMiTAIIsConnected")]
        public bool RunSimulationMiTAIIsConnected
        {
            get => mRunSimulationMitaiIsConnected;

            set => SetPropertyValue(ref mRunSimulationMitaiIsConnected, value, ICP3300MediaServer.Properties.RunSimulationMiTAIIsConnected);
        }

        [Browsable(false)]
        [PropertyMetadata("FKMiTAIRunTimeVersion")]
        public int MiTAIRunTimeVersion
        {
            get => mMitaiRunTimeVersion;
            set => SetPropertyValue(ref mMitaiRunTimeVersion, value, ICP3300MediaServer.Properties.MiTAIRunTimeVersion);
        }

        [Browsable(false)]
        [PropertyMetadata("FKAutoSyncMinutes")]
        public int AutoSyncMinutes
        {
            get => mAutoSyncMinutes;
            set => SetPropertyValue(ref mAutoSyncMinutes, value, ICP3300MediaServer.Properties.AutoSyncMinutes);
        }

        [Browsable(false)]
        [PropertyMetadata("MaxMessagePerSecond")]
        public int MaxMessagePerSecond
        {
            get => mMaxMessagePerSecond;
            set => SetPropertyValue(ref mMaxMessagePerSecond, value, ICP3300MediaServer.Properties.MaxMessagePerSecond);
        }

        [Browsable(false)]
        [PropertyMetadata("SecondsToDelayOpen")]
        public int SecondsToDelayOpen
        {
            get => mSecondsToDelayOpen;
            set => SetPropertyValue(ref mSecondsToDelayOpen, value, ICP3300MediaServer.Properties.SecondsToDelayOpen);
        }

        [Browsable(false)]
        [PropertyMetadata("IgnoreACDRTSeqErrorsAsRecordErrors")]
        public bool IgnoreACDRTSeqErrorsAsRecordErrors
        {
            get => mIgnoreAcdRtSeqErrorsAsRecordErrors;

            set => SetPropertyValue(ref mIgnoreAcdRtSeqErrorsAsRecordErrors, value, ICP3300MediaServer.Properties.IgnoreACDRTSeqErrorsAsRecordErrors);
        }

        [Browsable(false)]
        [PropertyMetadata("FileAllACDStreamRedundantEvents")]
        public bool FileAllACDStreamRedundantEvents
        {
            get => mFileAllACDStreamRedundantEvents;

            set => SetPropertyValue(ref mFileAllACDStreamRedundantEvents, value, ICP3300MediaServer.Properties.FileAllACDStreamRedundantEvents);
        }

        /// <summary>
        /// Depends only on ClusterNameRefId being non-empty, not on ClusterSetting or ClusterID.
        /// </summary>
        [Browsable(false)]
        public override bool IsClustered => ClusterNameRefId != Guid.Empty;

        /// <summary>
        /// Read-only, and returns the string captured at load. Edits to SMDRConnection do not
        /// update it.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("SMDRComportSettings")]
        public string SMDRConnectionString => mSmdrConnectionString;

        [Browsable(false)]
        [PropertyMetadata("ACDComportSettings")]
        public string ACDConnectionString => mAcdConnectionString;

        [Browsable(false)]
        public bool ClusterSetting
        {
            get => mClusterSetting;

            // Turning the setting off empties mClusterID directly, before the setting is recorded.
            // This raises no ClusterID change of its own; the ClusterSetting to ClusterID
            // dependency added in AddBusinessRules reruns ClusterID's rules.
            set
            {
                if (!value)
                {
                    mClusterID = string.Empty;
                }

                SetPropertyValue(ref mClusterSetting, value, nameof(ClusterSetting));
            }
        }

        /// <summary>
        /// The regex rule limits it to zero to three digits, e.g. "7" or "123" but not "1234".
        /// CheckClusterSetting also rejects an empty value while ClusterSetting is on, and an empty
        /// value is saved as NULL.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("ClusterID")]
        public string ClusterID
        {
            get => mClusterID;
            set => SetPropertyValue(ref mClusterID, value, ICP3300MediaServer.Properties.ClusterID);
        }

        /// <summary>
        /// AddCanWriteRules registers CommonRules.Deny for this property. InsertUpdateQueryPreOp
        /// sends NULL when it is empty.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("ClusterIdDigits")]
        public string ClusterIdDigits
        {
            get => mClusterIdDigits;
            set => SetPropertyValue(ref mClusterIdDigits, value, ICP3300MediaServer.Properties.ClusterIdDigits);
        }

        /// <summary>
        /// Besides its own column, it is described as a value joined from the ICP3300 MiTAI node
        /// attribute table on FKNode = Pkey. The LinkedProperty registered in Properties repeats
        /// that join.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("PrimaryNodeId")]
        [LinkPropertyMetadata("PrimaryNodeId", "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI", "FKNode", "Pkey")]
        public string PrimaryNodeId
        {
            get => mPrimaryNodeId;
            set => SetPropertyValue(ref mPrimaryNodeId, value, ICP3300MediaServer.Properties.PrimaryNodeId);
        }

        /// <summary>
        /// Dirty when the base is dirty or any loaded child (COS, COR, system option or SMDR
        /// options) is dirty. A null child counts as clean.
        /// </summary>
        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || mCosOptionsCollection is { IsDirty: true } || mCorOptionsCollection is { IsDirty: true } || mSystemOption is { IsDirty: true }
                       || mSmdrOptions is { IsDirty: true };
            }
        }

        /// <summary>
        /// Valid only when the base is valid and every child, the cluster and the three connections
        /// that are not null are valid; null members are skipped. GetCluster is called once for the
        /// null test and again for IsValid.
        /// </summary>
        [Browsable(false)]
        public override bool IsValid
        {
            get
            {
                return base.IsValid && (mCosOptionsCollection == null || mCosOptionsCollection.IsValid) && (mCorOptionsCollection == null || mCorOptionsCollection.IsValid)
                       && (mSystemOption == null || mSystemOption.IsValid) && (mSmdrOptions == null || mSmdrOptions.IsValid) && (GetCluster() == null || GetCluster().IsValid)
                       && (m_ACDConnection == null || m_ACDConnection.IsValid) && (m_SMDRConnection == null || m_SMDRConnection.IsValid) && (m_trafficConnection == null || m_trafficConnection.IsValid);
            }
        }

        [Browsable(false)]
        [PropertyMetadata("HasACDHotDesking")]
        public bool HasACDHotDesking
        {
            get => mHasAcdHotDesking;

            set => SetPropertyValue(ref mHasAcdHotDesking, value, ICP3300MediaServer.Properties.HasACDHotDesking);
        }

        [Browsable(false)]
        [PropertyMetadata("IPAddress_SCR2")]
        public string IPAddress_SCR2
        {
            get => mIpAddressScr2;

            set => SetPropertyValue(ref mIpAddressScr2, value, ICP3300MediaServer.Properties.IPAddress_SCR2);
        }

        [Browsable(false)]
        [PropertyMetadata("IPAddress_SCR1")]
        public string IPAddress_SCR1
        {
            get => mIpAddressScr1;

            set => SetPropertyValue(ref mIpAddressScr1, value, ICP3300MediaServer.Properties.IPAddress_SCR1);
        }

        /// <summary>
        /// Values above mMaxMitaiMonitorsSupported raise a warning, not an error: 2000 passes and
        /// 2001 warns.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("MaxMitaiMonitors")]
        public int MaxMitaiMonitors
        {
            get => mMaxMitaiMonitors;

            set => SetPropertyValue(ref mMaxMitaiMonitors, value, ICP3300MediaServer.Properties.MaxMitaiMonitors);
        }

        /// <summary>
        /// AddCanWriteRules denies writes to this property. PbxVersion is registered as its
        /// dependent, so changing IsInGdmMode reruns the GDM version check on PbxVersion.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("IsInGdmMode")]
        public bool IsInGdmMode
        {
            get => mIsInGdmMode;

            set => SetPropertyValue(ref mIsInGdmMode, value, ICP3300MediaServer.Properties.IsInGdmMode);
        }

        /// <summary>
        /// AddCanWriteRules denies writes to it. It is read by MinimumGdmPbxVersion, and an empty
        /// value is saved as NULL.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("PbxVersion")]
        public string PbxVersion
        {
            get => mPbxVersion;

            set => SetPropertyValue(ref mPbxVersion, value, ICP3300MediaServer.Properties.PbxVersion);
        }

        [Browsable(false)]
        [PropertyMetadata("MaxWorkTimerSeconds", FieldType = typeof(int))]
        public TimeSpan MaxWorkTimer
        {
            get => mMaxWorkTimer;

            set => SetPropertyValue(ref mMaxWorkTimer, value, ICP3300MediaServer.Properties.MaxWorkTimer);
        }

        /// <summary>
        /// Creates an empty system option for this server the first time it is needed if none was
        /// loaded. MarkOld clears its new state before it is handed out, and the change handler is
        /// attached here for the created object; OnDeserialized reattaches the handler to whatever
        /// option is present.
        /// </summary>
        public SystemOption GetSystemOption()
        {
            if (mSystemOption == null)
            {
                mSystemOption = Entity<SystemOption>.New();
                mSystemOption.MediaServerRefId = ID;
                mSystemOption.MarkOld();
                mSystemOption.PropertyChanged += m_SystemOption_PropertyChanged;
            }

            return mSystemOption;
        }

        /// <summary>
        /// Follows the same lazy pattern, but the created options are not marked old, so they stay
        /// new until saved. The SMDR rule methods call this getter, so running validation alone
        /// creates the options, and InsertUpdateQueryPreOp saves them whenever they are present.
        /// </summary>
        public SMDROptions GetSmdrOptions()
        {
            if (mSmdrOptions == null)
            {
                mSmdrOptions = Entity<SMDROptions>.New();
                mSmdrOptions.MediaServerRefId = ID;
                mSmdrOptions.PropertyChanged += OnSmdrOptionsPropertyChanged;
            }

            return mSmdrOptions;
        }

        /// <summary>
        /// Returns the field as it is, null when never loaded or set. Unlike the option getters, it
        /// never creates anything.
        /// </summary>
        public COSCollection GetCosOptionsCollection()
        {
            return mCosOptionsCollection;
        }

        public CORCollection GetCorOptionsCollection()
        {
            return mCorOptionsCollection;
        }

        /// <summary>
        /// Keeps the cache in step with FailOverMediaServerRefId. An empty reference clears it, a
        /// different ID reloads through GetByID, and a matching ID reuses the cached server. A
        /// loaded server of another type becomes null through the as cast.
        /// </summary>
        public ICP3300MediaServer GetFailOverMediaServer()
        {
            if (mFailOverMediaServerRefId == Guid.Empty)
            {
                mFailOverMediaServer = null;
            }
            else if (mFailOverMediaServer == null || mFailOverMediaServer.ID != mFailOverMediaServerRefId)
            {
                mFailOverMediaServer = GetByID(mFailOverMediaServerRefId) as ICP3300MediaServer;
            }

            return mFailOverMediaServer;
        }

        public void SetFailOverMediaServer(ICP3300MediaServer value)
        {
            if (!Equals(mFailOverMediaServer))
            {
                mFailOverMediaServer = value;
                // The stored reference follows the object: null is stored as Guid.Empty, otherwise
                // the server's ID.
                FailOverMediaServerRefId = mFailOverMediaServer == null ? Guid.Empty : mFailOverMediaServer.ID;
            }
        }

        /// <summary>
        /// Validates each loaded child first and this server last. The parent rules that read child
        /// broken rules then see the results of this pass.
        /// </summary>
        public override void Validate()
        {
            if (mSystemOption != null)
            {
                mSystemOption.Validate();
            }

            if (mSmdrOptions != null)
            {
                mSmdrOptions.Validate();
            }

            if (mCosOptionsCollection != null)
            {
                foreach (COS lCos in mCosOptionsCollection)
                {
                    lCos.Validate();
                }
            }

            if (mCorOptionsCollection != null)
            {
                foreach (COR lCor in mCorOptionsCollection)
                {
                    lCor.Validate();
                }
            }

            base.Validate();
        }

        /// <summary>
        /// Acts only when a broken rule on the "isValid" target carries a SuggestedValue; rules
        /// registered without one, including the connection rules on "IsValid", never qualify. When
        /// there is one, the SMDR and system options are fixed first, and then each such rule is
        /// handled by the rule name it contains. base.Fix runs in every case.
        /// </summary>
        public override void Fix()
        {
            // ToList takes a snapshot of the broken rules before any repair changes them. The
            // deferred Where then runs over that same snapshot for both Any and the loop.
            IEnumerable<BrokenRule> lFixableRules =
                ValidationRules.GetBrokenRules().ToList()
                    .Where(br => br.SuggestedValue != null && br.Property == "isValid");

            // Fix up only if the rule is fixable
            if (lFixableRules.Any())
            {
                // Fix up the SMDR options and the system options first
                if (GetSmdrOptions().BrokenRulesCollection.Any())
                {
                    // These getters create the options when they are missing, so a server with no
                    // options gets them created here before they are fixed.
                    GetSmdrOptions().Fix();
                }

                if (GetSystemOption().BrokenRulesCollection.Any())
                {
                    GetSystemOption().Fix();
                }

                foreach (BrokenRule lRule in lFixableRules)
                {
                    // Matches CheckCosDefaults by its rule name. For each default that rule
                    // requires and finds missing, CreateCosWithType claims a spare COS: Agent only
                    // when the licence is not business reporter or call accounting only, and
                    // messaging and RAD ports only when licensed for IVR. If no spare COS is left,
                    // COSException ends the whole Fix.
                    if (lRule.RuleName.Contains("CheckCosDefaults"))
                    {
                        LicenseInformation lineInfo = GetLicenseInformation();
                        bool lHasAutoAttendents = lineInfo.IsLicensedForIVR;

                        if (!HasDefaultFor(CosDefaultType.Extension))
                        {
                              CreateCosWithType(CosDefaultType.Extension);
                        }
                        if (!HasDefaultFor(CosDefaultType.ExternalHotDeskUser))
                        {
                            CreateCosWithType(CosDefaultType.ExternalHotDeskUser);
                        }

                        if (!lineInfo.IsBusinessReporterAndOrCallAccountingOnly && !HasDefaultFor(CosDefaultType.Agent))
                        {
                                CreateCosWithType(CosDefaultType.Agent);
                        }
                        if (lHasAutoAttendents && !HasDefaultFor(CosDefaultType.MessagingPort))
                        {
                                CreateCosWithType(CosDefaultType.MessagingPort);
                        }
                        if (lHasAutoAttendents && !HasDefaultFor(CosDefaultType.RadPort))
                        {
                            CreateCosWithType(CosDefaultType.RadPort);
                        }
                        if (!HasDefaultFor(CosDefaultType.RingGroup))
                        {
                            CreateCosWithType(CosDefaultType.RingGroup);
                        }
                        // Revalidates first, so FixAll runs against the new defaults.
                        Validate();
                        this.GetCosOptionsCollection().FixAll();
                    }
                    else if (lRule.RuleName.Contains("CheckCOSOnMediaServer"))
                    {
                        // The COS entries are fixed before revalidating, the reverse of the order
                        // in the branch above.
                        this.GetCosOptionsCollection().FixAll();
                        this.Validate();
                    }
                }
            }

            base.Fix();
        }

        public TestConnectionCommand TestConnection()
        {
            // Sends the current address and credentials, including unsaved edits, through the data
            // portal and returns the executed command.
            return DataPortal.Execute(new TestConnectionCommand(IPAddress, Username, Password, ID));
        }

        public override MediaServerBase Reload()
        {
            // Returns a separately fetched object by ID. This instance is left unchanged.
            return GetByID(ID);
        }

        public void SetCosCollection(COSCollection cosCollection)
        {
            // Replaces the collection and subscribes childListChanged, which keeps one default per
            // type and revalidates on edits. Null leaves the server with no COS collection.
            mCosOptionsCollection = cosCollection;
            if (mCosOptionsCollection != null)
            {
                mCosOptionsCollection.ListChanged += childListChanged;
            }
        }

        public void SetCorCollection(CORCollection corCollection)
        {
            // Same as SetCosCollection, but for CORs, whose handler keeps one COR flagged as the
            // default.
            mCorOptionsCollection = corCollection;
            if (mCorOptionsCollection != null)
            {
                mCorOptionsCollection.ListChanged += childListChanged;
            }
        }

        public override IEntity Copy()
        {
            // The copy gets NodeID -1, so it does not carry the source server's node number.
            MediaServerBase lNewMediaServer = (MediaServerBase)base.Copy();
            lNewMediaServer.NodeID = -1;
            return lNewMediaServer;
        }

        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            // Selects every registered property from the view where ID equals this server's ID.
            return new DataProviderCriteria(
                GetType(),
                ICP3300MediaServer.TableName,
                ICP3300MediaServer.Properties.GetAll(),
                new WhereInfo(ICP3300MediaServer.Properties.ID, ID));
        }

        /// <summary>
        /// Rules with lower priority values run first. Several rules share the target "isValid",
        /// which is not the casing of any property here, so Fix finds them by that exact name. The
        /// three connection rules use nameof(IsValid), which is "IsValid", so Fix's filter does not
        /// match them.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Fails as soon as any COR has broken rules. The IP address or DNS check registered
            // next is an error at priority 3.
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckCOROnMediaServer,
                new RuleArgs("isValid", RuleSeverity.Error, Resources.ErrorCOR),
                priority: 1);

            // Check the IP Address and Password validation
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CommonRules.CheckIPAddressOrDNS,
                new RuleArgs("IPAddress", RuleSeverity.Error, Resources.ErrorInvalidIPAddressOrDNS),
                priority: 3);
            // Username and Password share CheckCredentials, which sets the severity on each run
            // from whether media sync is enabled for the server.
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckCredentials,
                new RuleArgs("Username", RuleSeverity.Error, Resources.ErrorUsernameRequired),
                priority: 4);
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckCredentials,
                new RuleArgs("Password", RuleSeverity.Error, Resources.ErrorPasswordRequired),
                priority: 5);
            // ConfirmPassword must match Password. The dependency below reruns this check whenever
            // Password changes.
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckPasswordConfirmation,
                new RuleArgs("ConfirmPassword", RuleSeverity.Error, Resources.PasswordAndConfirmMustMatch),
                priority: 6);
            ValidationRules.AddDependentProperty("Password", "ConfirmPassword", true);

            // Check related required objects
            ValidationRules.AddRule<VoiceMediaServerBase, RuleArgs>(
                CheckAreaCodeAssociated,
                new RuleArgs("AreaCodeID", RuleSeverity.Error, Resources.WarningNoAssociatedAreaCode),
                priority: 7);
            // Fails only when ClusterSetting is on and ClusterID is empty.
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(CheckClusterSetting, new RuleArgs("ClusterSetting", RuleSeverity.Error, Resources.ErrorInvalidClusterSetting), priority: 8);
            // Zero to three digits: "", "7" and "123" pass, while "1234" and "a1" fail. The empty
            // case is left to CheckClusterSetting.
            ValidationRules.AddRule(
                CommonRules.RegExMatch,
                new CommonRules.RegExRuleArgs(nameof(ClusterID), @"^\d{0,3}$", RuleSeverity.Error, Resources.ErrorInvalidClusterId),
                priority: 8);

            // A ClusterSetting change reruns ClusterID's rules. The SMDR error rule that follows
            // carries a SuggestedValue, so Fix can act on it.
            ValidationRules.AddDependentProperty("ClusterSetting", "ClusterID", true);

            // Check the Smdr Option errors
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckSmdrOptionErrors,
                new RuleArgs("isValid", RuleSeverity.Error, Resources.ErrorSMDROptions) { SuggestedValue = true },
                priority: 9);

            // The SCR addresses may be empty; otherwise they must match the IP address pattern.
            ValidationRules.AddRule(
                CommonRules.RegExMatch,
                new CommonRules.RegExRuleArgs("IPAddress_SCR1", CommonRules.RegExPatterns.IPAddressOrEmpty, RuleSeverity.Error, Resources.ErrorInvalidIPAddress),
                priority: 10);
            ValidationRules.AddRule(
                CommonRules.RegExMatch,
                new CommonRules.RegExRuleArgs("IPAddress_SCR2", CommonRules.RegExPatterns.IPAddressOrEmpty, RuleSeverity.Error, Resources.ErrorInvalidIPAddress2),
                priority: 10);
            // A null or empty prefix passes; any other value must match the dialable number
            // pattern.
            ValidationRules.AddRule(
                CommonRules.RegExMatch,
                new CommonRules.RegExRuleArgs(
                    "OutboundDialingPrefix",
                    CommonRules.RegExPatterns.DialableNumber,
                    RuleSeverity.Error,
                    Resources.ErrorOutboundDialingPrefixInvalid,
                    CommonRules.RegExRuleArgs.NullResultOptions.NullOrEmptyReturnTrue),
                priority: 11);

            // Make sure all communication settings are valid
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(CheckSMDRConnectionOnMediaServer, new RuleArgs(nameof(IsValid), RuleSeverity.Error, Resources.ErrorDataCollectionSettings), priority: 12);
            // Each connection rule, SMDR included, passes only for a connection that exists and is
            // either disabled or free of broken rules. The COS rule registered next starts as a
            // warning and can raise itself to an error.
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(CheckACDConnectionOnMediaServer, new RuleArgs(nameof(IsValid), RuleSeverity.Error, Resources.ErrorDataCollectionSettings), priority: 12);
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(CheckTrafficConnectionOnMediaServer, new RuleArgs(nameof(IsValid), RuleSeverity.Error, Resources.ErrorDataCollectionSettings), priority: 12);

            // Check the Cos errors
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(CheckCOSOnMediaServer,
                             new RuleArgs("isValid", RuleSeverity.Warning, Resources.ErrorCOS),
                             priority: 1);

            // Check that we can do GDM programming on the PBX
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                MinimumGdmPbxVersion,
                new RuleArgs(Properties.PbxVersion.Name, RuleSeverity.Warning, Resources.WarningMinimumGdmPbxVersion),
                priority: 1);

            // Check to see if sync has ever been run
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckHasSynced,
                new RuleArgs(Properties.MisyncLastSyncTime.Name, RuleSeverity.Warning, Resources.WarningSyncHasNeverBeenRun) { RuleIdentifier = "You must perform an initial media server synchronization" },
                priority: 8);

            // Some defaults need to be checked, warning if no default is found
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckCosDefaults,
                new RuleArgs("isValid", RuleSeverity.Warning) { SuggestedValue = true },
                priority: 8);

            // Check the System Option errors
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckSystemOptionsOnMediaServer,
                new RuleArgs("isValid", RuleSeverity.Warning, Resources.WarningSystemOption) { SuggestedValue = true },
                priority: 9);

            // Check the Smdr Option warnings
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckSmdrOptionWarnings,
                new RuleArgs("isValid", RuleSeverity.Warning, Resources.WarningSmdrOptions) { SuggestedValue = true },
                priority: 10);

            // The warning rules before this one cover the GDM PBX version, a sync never run,
            // missing COS defaults, system options and SMDR warnings; the last three carry a
            // SuggestedValue for Fix. This one warns while MonitorAgentRingingState is false.
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckForMonitorAgentRingingEnabled,
                new RuleArgs("MonitorAgentRingingState", RuleSeverity.Warning, Resources.MonitorAgentRingingNotEnabled)
                    {
                        Description = Resources.MonitorAgentRingingNotEnabled,
                        RuleIdentifier = "Monitor agent ringing state is not enabled on this media server"
                    },
                priority: 13);

            // A PbxVersion change reruns the rules on IsInGdmMode.
            ValidationRules.AddDependentProperty(Properties.PbxVersion, Properties.IsInGdmMode, true);

            // Warn if the number of MiTAI monitors exceeds the supported maximum
            ValidationRules.AddRule<ICP3300MediaServer, RuleArgs>(
                CheckMaxMitaiMonitors,
                new RuleArgs("MaxMitaiMonitors", RuleSeverity.Warning, Resources.MaxMitaiMonitors),
                priority: 14);
            // Typed on MediaServerBase, so it checks MinDigitsDialed through the base type and
            // reports a warning only.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(
                IsNumberGreaterThanZero,
                new RuleArgs(Properties.MinDigitsDialed.Name, RuleSeverity.Warning, Resources.MinDialingDigitsNotValid),
                priority: 12);

            // The base rules are added after this class's rules.
            base.AddBusinessRules();
        }

        /// <summary>
        /// Passes only when AreaCodeID is not Guid.Empty. It is typed on VoiceMediaServerBase and
        /// registered as an error.
        /// </summary>
        protected static bool CheckAreaCodeAssociated(VoiceMediaServerBase aMediaServer, RuleArgs aArgs)
        {
            Guid aAreaCodeId = aMediaServer.AreaCodeID;
            return aMediaServer.AreaCodeID != Guid.Empty;
        }

        /// <summary>
        /// Reads every extended column straight into the fields, bypassing the setters, and then
        /// builds objects from them: ClusterSetting is derived, the three connections are parsed
        /// from their delimited strings, and the COS, COR, system option and SMDR option rows are
        /// loaded by this server's ID.
        /// </summary>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
            mSmdrConnectionString = queryResult.GetField<string>(ICP3300MediaServer.Properties.SMDRConnectionString);
            mAcdConnectionString = queryResult.GetField<string>(ICP3300MediaServer.Properties.ACDConnectionString);
            mFailOverMediaServerRefId = queryResult.GetField<Guid>(ICP3300MediaServer.Properties.FailOverMediaServerRefId);
            mHasAcdHotDesking = queryResult.GetField<bool>(ICP3300MediaServer.Properties.HasACDHotDesking);
            mIpAddressScr1 = queryResult.GetField<string>(ICP3300MediaServer.Properties.IPAddress_SCR1);
            mIpAddressScr2 = queryResult.GetField<string>(ICP3300MediaServer.Properties.IPAddress_SCR2);
            m_ipAddress = queryResult.GetField<string>(ICP3300MediaServer.Properties.IPAddress);
            mMaxMitaiMonitors = queryResult.GetField<int>(ICP3300MediaServer.Properties.MaxMitaiMonitors);
            mClusterID = queryResult.GetField<string>(ICP3300MediaServer.Properties.ClusterID);
            // Derived, not read: a ClusterID of "12" gives true, while null or "" gives false.
            mClusterSetting = !string.IsNullOrEmpty((mClusterID));
            mClusterIdDigits = queryResult.GetField<string>(ICP3300MediaServer.Properties.ClusterIdDigits);
            mFileAllACDStreamRedundantEvents = queryResult.GetField<bool>(ICP3300MediaServer.Properties.FileAllACDStreamRedundantEvents);
            mIgnoreAcdRtSeqErrorsAsRecordErrors = queryResult.GetField<bool>(ICP3300MediaServer.Properties.IgnoreACDRTSeqErrorsAsRecordErrors);
            mSecondsToDelayOpen = queryResult.GetField<int>(ICP3300MediaServer.Properties.SecondsToDelayOpen);
            mMaxMessagePerSecond = queryResult.GetField<int>(ICP3300MediaServer.Properties.MaxMessagePerSecond);
            mAutoSyncMinutes = queryResult.GetField<int>(ICP3300MediaServer.Properties.AutoSyncMinutes);
            mMitaiRunTimeVersion = queryResult.GetField<int>(ICP3300MediaServer.Properties.MiTAIRunTimeVersion);
            mRunSimulationMitaiIsConnected = queryResult.GetField<bool>(ICP3300MediaServer.Properties.RunSimulationMiTAIIsConnected);
            mMitaiPort = queryResult.GetField<string>(ICP3300MediaServer.Properties.MiTAIPort);
            mIsInGdmMode = queryResult.GetField<bool>(ICP3300MediaServer.Properties.IsInGdmMode);
            mPbxVersion = queryResult.GetField<string>(ICP3300MediaServer.Properties.PbxVersion);
            mMaxWorkTimer = queryResult.GetField<TimeSpan>(ICP3300MediaServer.Properties.MaxWorkTimer);
            mPrimaryNodeId = queryResult.GetField<string>(ICP3300MediaServer.Properties.PrimaryNodeId);

            SMDRConnection = new MediaServerConnection(mSmdrConnectionString, ConnectionSettingType.SMDR);
            ACDConnection = new MediaServerConnection(mAcdConnectionString, ConnectionSettingType.ACD);
            // The traffic settings come from m_trafficComportSettings rather than a field read
            // here.
            TrafficConnection = new MediaServerConnection(m_trafficComportSettings, ConnectionSettingType.Traffic);

            // Both child collections are filtered by FKNode equal to this ID and ordered by the
            // Name column.
            mCosOptionsCollection =
                new COSCollection().Where(COS.Properties.FKNode, ID).OrderBy(ICP3300MediaServer.Properties.Name).Load();
            mCorOptionsCollection =
                new CORCollection().Where(COR.Properties.FKNode, ID).OrderBy(ICP3300MediaServer.Properties.Name).Load();
            foreach (COR lCor in mCorOptionsCollection)
            {
                // Flags as default the COR whose numeric name equals DefaultCOR: with DefaultCOR 3
                // and names "1" and "3", only "3" is flagged. A non-numeric name makes
                // Convert.ToInt32 throw FormatException, and a null name converts to 0.
                lCor.Default = Convert.ToInt32(lCor.Name) == DefaultCOR;
            }

            // Marks the collection old after the Default flags are set, so flagging during load
            // does not count as an edit.
            mCorOptionsCollection.MarkOld();

            SystemOptionCollection lSystemOptions =
                new SystemOptionCollection().Where(SystemOption.Properties.MediaServerRefId, ID).Load();
            // Only the first row is used; any further system option rows for this server are
            // ignored.
            if (lSystemOptions.Count > 0)
            {
                mSystemOption = lSystemOptions[0];
            }

            SMDROptionsCollection lSmdrOptions =
                new SMDROptionsCollection().Where(SMDROptions.Properties.MediaServerRefId, ID).Load();
            // Same rule for the SMDR options: the first row wins and an empty result leaves the
            // field null.
            if (lSmdrOptions.Count > 0)
            {
                mSmdrOptions = lSmdrOptions[0];
            }
        }

        /// <summary>
        /// Reattaches the same handlers that the setters and the lazy getters attach, so a
        /// deserialised copy still reacts to edits of its children.
        /// </summary>
        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);

            if (mCosOptionsCollection != null)
            {
                mCosOptionsCollection.ListChanged += childListChanged;
            }

            if (mCorOptionsCollection != null)
            {
                mCorOptionsCollection.ListChanged += childListChanged;
            }

            if (mSystemOption != null)
            {
                mSystemOption.PropertyChanged += m_SystemOption_PropertyChanged;
            }

            if (mSmdrOptions != null)
            {
                mSmdrOptions.PropertyChanged += OnSmdrOptionsPropertyChanged;
            }
        }

        /// <summary>
        /// Marks each loaded child and the cluster old before the base marks this server old, so
        /// the whole graph leaves the new state together.
        /// </summary>
        internal override void MarkOld()
        {
            if (mCosOptionsCollection != null)
            {
                mCosOptionsCollection.MarkOld();
            }

            if (mCorOptionsCollection != null)
            {
                mCorOptionsCollection.MarkOld();
            }

            if (mSystemOption != null)
            {
                mSystemOption.MarkOld();
            }

            if (mSmdrOptions != null)
            {
                mSmdrOptions.MarkOld();
            }

            if (m_cluster != null)
            {
                m_cluster.MarkOld();
            }

            base.MarkOld();
        }

        /// <summary>
        /// Copies state from updatedEnity into this instance's children: COS and COR through
        /// SyncCollections, the two option entities through SyncEntity. The cast throws
        /// InvalidCastException if another media server type is passed.
        /// </summary>
        protected override void SyncCollection(MediaServerBase updatedEnity)
        {
            base.SyncCollection(updatedEnity);

            // All we need to do here is to sync the collections.
            ICP3300MediaServer lUpdatedMediaServer = (ICP3300MediaServer)updatedEnity;
            EntityCollection<MediaServerCollection, MediaServerBase>.SyncCollections(
                mCosOptionsCollection,
                lUpdatedMediaServer.mCosOptionsCollection);
            EntityCollection<MediaServerCollection, MediaServerBase>.SyncCollections(
                mCorOptionsCollection,
                lUpdatedMediaServer.mCorOptionsCollection);
            Entity<SystemOption>.SyncEntity(mSystemOption, lUpdatedMediaServer.mSystemOption);
            Entity<SMDROptions>.SyncEntity(mSmdrOptions, lUpdatedMediaServer.mSmdrOptions);
        }

        /// <summary>
        /// Runs around the database write for this server. It updates the PBX configuration when an
        /// existing server's IP address changes, saves the dirty COS and COR entries and both
        /// option entities, and turns empty strings into NULL parameters.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            // If the IP address of an existing media server changed, update it in the PBX configuration
            try
            {
                // Only existing servers whose changed properties include the upper-cased IPAddress
                // name take this path; a new server has no earlier address to replace.
                if (ChangedProperties.Contains(ICP3300MediaServer.Properties.IPAddress.Name.ToUpper()) && !IsNew)
                {
                    Guid lId = ID;
                    // The lookup's cached copy provides the address the PBX row is found by, and
                    // the row is then given this object's current IPAddress.
                    MediaServerBase lMs = LookUpManager.MediaServersAll.FirstOrDefault(x => x.ID == lId);

                    if (lMs != null)
                    {
                        // The lock is shared by all instances, so concurrent saves of any media
                        // servers in this process update the PBX configuration one at a time.
                        lock (mMediaServerLocker)
                        {
                            // Loads, edits and saves the configuration inside the lock. If no row
                            // matches the old address, nothing is saved.
                            PbxConfig lConfig = PbxConfig.Load();
                            lConfig.LinkMembers();
                            PbxConfig.MediaServerRow lRow = lConfig.MediaServer.FindByIpAddress(lMs.IPAddress);
                            if (lRow != null)
                            {
                                lRow.IPAddress = IPAddress;
                                Validate();
                                lRow.AcceptChanges();
                                lConfig.AcceptChanges();
                                lConfig.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // FKNode is set on each dirty COS before saving, so new entries point at this server.
            // COS entries go through DataPortal.Update with the result discarded, while COR
            // entries call Save.
            if (mCosOptionsCollection != null && mCosOptionsCollection.IsDirty)
            {
                foreach (COS lCos in mCosOptionsCollection)
                {
                    if (lCos.IsDirty)
                    {
                        lCos.FKNode = ID;
                        _ = DataPortal.Update(lCos);
                    }
                }
            }

            if (mCorOptionsCollection != null && mCorOptionsCollection.IsDirty)
            {
                foreach (COR lCor in mCorOptionsCollection)
                {
                    if (lCor.IsDirty)
                    {
                        lCor.FKNode = ID;
                        lCor.Save();
                    }
                }
            }

            // Both option entities are saved whenever they are present, dirty or not, including
            // ones created lazily during validation.
            if (mSystemOption != null)
            {
                mSystemOption.Save();
            }

            if (mSmdrOptions != null)
            {
                mSmdrOptions.Save();
            }

            // An empty value becomes database NULL for these three columns: a ClusterID of "" is
            // written as NULL, while "12" is written as "12".
            if (string.IsNullOrEmpty(ClusterID))
            {
                mDbWrapper.SetParamNull(aCommand, ICP3300MediaServer.Properties.ClusterID);
            }

            if (string.IsNullOrEmpty(ClusterIdDigits))
            {
                mDbWrapper.SetParamNull(aCommand, ICP3300MediaServer.Properties.ClusterIdDigits);
            }

            if (string.IsNullOrEmpty(PbxVersion))
            {
                mDbWrapper.SetParamNull(aCommand, ICP3300MediaServer.Properties.PbxVersion);
            }

            base.InsertUpdateQueryPreOp(aCommand, aConnection);
        }

        private void ThrowIfIpIsDuplicate()
        {
            bool lDuplicateFound;
            using (new AssociatedSiteSwap())
            {
                lDuplicateFound = new MediaServerCollection().LoadICP3300MediaServerLookupValuesList().ToArray()
                    .Any(mediaServer => ID != mediaServer.ID && mediaServer.IPAddress == IPAddress);
            }

            if (lDuplicateFound)
            {
                // The exception carries this server and uses the same resource text for its
                // description and its friendly message.
                DuplicateMediaServerPbxIpConfigException lException = new DuplicateMediaServerPbxIpConfigException(global::jaltaRen.Configuration.Properties.Resources.PbxIpAddressInUseDescription, this);
                lException.SetFriendlyErrorMessage(global::jaltaRen.Configuration.Properties.Resources.PbxIpAddressInUseDescription);
                throw lException;
            }
        }

        /// <summary>
        /// Runs the side effects before the command is built: WriteToPbx may send changes out,
        /// SetDefaultCor refreshes DefaultCOR, and under site-based security a duplicate address
        /// throws. Because WriteToPbx runs first, that exception comes after the write to the PBX
        /// has been attempted.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            WriteToPbx();
            SetDefaultCor();

            var e = LookUpManager.Enterprise;
            if (e != null && e.UseSiteBasedSecurity)
            {
                ThrowIfIpIsDuplicate();
            }

            // Whatever the base setup adds is cleared next. The command is then pointed at the
            // ICP3300 attribute procedure, and each parameter below has to match that procedure by
            // name.
            base.InsertUpdateCommandSetup(command);

            // setup stored procedure call
            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_ICP3300_Attributes";
            // @ID is named literally; every other parameter name comes from its registered
            // PropertyInfo.
            mDbWrapper.AddParamWithValue(command, "@ID", ID);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MonitorAgentRingingState, MonitorAgentRingingState);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.HasACDHotDesking, HasACDHotDesking);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.IPAddress_SCR1, IPAddress_SCR1);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.IPAddress_SCR2, IPAddress_SCR2);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.ClusterID, ClusterID);
            // Each connection is written as its delimited string, and a null connection is written
            // as an empty string. The traffic connection below follows the same rule.
            mDbWrapper.AddParamWithValue(
                command,
                ICP3300MediaServer.Properties.SMDRConnectionString,
                SMDRConnection != null ? SMDRConnection.ToDelimitedString() : string.Empty);
            mDbWrapper.AddParamWithValue(
                command,
                ICP3300MediaServer.Properties.ACDConnectionString,
                ACDConnection != null ? ACDConnection.ToDelimitedString() : string.Empty);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.FileAllACDStreamRedundantEvents, FileAllACDStreamRedundantEvents);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.IgnoreACDRTSeqErrorsAsRecordErrors, IgnoreACDRTSeqErrorsAsRecordErrors);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.RunSimulationMiTAIIsConnected, RunSimulationMiTAIIsConnected);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.RunSimulationForThisManyPBXDays, RunSimulationForThisManyPBXDays);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.RunSimulationSpeedAtThisMultiplier, RunSimulationSpeedAtThisMultiplier);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.RunSimulationStartTime, RunSimulationStartTime);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.RunSimulationEndTime, RunSimulationEndTime);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.RunInSimulationMode, RunInSimulationMode);
            mDbWrapper.AddParamWithValue(
                command,
                ICP3300MediaServer.Properties.TrafficComportSettings,
                TrafficConnection != null ? TrafficConnection.ToDelimitedString() : string.Empty);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.IsMDREnabled, IsMDREnabled);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.SecondsToDelayOpen, SecondsToDelayOpen);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MaxMessagePerSecond, MaxMessagePerSecond);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.AutoSyncMinutes, AutoSyncMinutes);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MiTAIRunTimeVersion, MiTAIRunTimeVersion);
            // Sends the stored text field, which after a set holds integer text such as "0".
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MiTAIPort, mMitaiPort);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MediaServerType, MediaServerType);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MaxMitaiMonitors, MaxMitaiMonitors);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.Created, Created);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.CreatedBy, CreatedBy);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.LastModified, LastModified);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.LastModifiedBy, LastModifiedBy);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.ClusterIdDigits, ClusterIdDigits);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.PbxVersion, PbxVersion);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.IsInGdmMode, IsInGdmMode);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.MaxWorkTimer, MaxWorkTimer);
            mDbWrapper.AddParamWithValue(command, ICP3300MediaServer.Properties.PrimaryNodeId, PrimaryNodeId);
        }

        /// <summary>
        /// After the base rules, ClusterIdDigits, PbxVersion and IsInGdmMode are denied writes.
        /// IsLicensedForCallAccounting can be written only when AllowedToLicenseForCallAccounting
        /// allows it.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            AddCanWriteRule(Properties.ClusterIdDigits, CommonRules.Deny);
            AddCanWriteRule(Properties.PbxVersion, CommonRules.Deny);
            AddCanWriteRule(Properties.IsInGdmMode, CommonRules.Deny);
            AddCanWriteRule(Properties.IsLicensedForCallAccounting, AllowedToLicenseForCallAccounting);
        }

        /// <summary>
        /// Claims the first COS with no default type and an empty comment. It gives that COS the
        /// requested default type, sets its comment to the type's display text cut to 15
        /// characters, and fixes it. With no such spare COS, it throws COSException naming the
        /// type.
        /// </summary>
        private void CreateCosWithType(CosDefaultType aCosDefaultType)
        {
            COS lCos = GetCosOptionsCollection().FirstOrDefault(c => c.DefaultType == CosDefaultType.None && string.IsNullOrEmpty(c.Comment));
            if (lCos != null)
            {
                lCos.DefaultType = aCosDefaultType;
                lCos.Comment = StringUtil.TrimToLength(EnumUtil.TypeConverterToString(aCosDefaultType), 15);
                lCos.Fix();
            }
            else
            {
                throw new COSException(string.Format(Resources.CreateCOSError, EnumUtil.TypeConverterToString(aCosDefaultType)));
            }
        }

        /// <summary>
        /// Passes up to and including the supported maximum, e.g. 2000 passes and 2001 warns.
        /// </summary>
        private static bool CheckMaxMitaiMonitors(ICP3300MediaServer aMediaServer, RuleArgs aArgs)
        {
            return aMediaServer.MaxMitaiMonitors <= aMediaServer.mMaxMitaiMonitorsSupported;
        }

        /// <summary>
        /// A last sync time equal to TimeUtil.SqlMinDate counts as never synced and produces the
        /// warning.
        /// </summary>
        private static bool CheckHasSynced(ICP3300MediaServer aMediaServer, RuleArgs aArgs)
        {
            return aMediaServer.MisyncLastSyncTime != TimeUtil.SqlMinDate;
        }

        /// <summary>
        /// Always passes outside GDM mode. In GDM mode, PbxVersion is converted by
        /// MixmlUtility.ToVersion with the minimum as its second argument, and the rule passes when
        /// the result is at least that minimum.
        /// </summary>
        private static bool MinimumGdmPbxVersion(ICP3300MediaServer aTarget, RuleArgs aArgs)
        {
            bool valid = !aTarget.IsInGdmMode || MixmlUtility.ToVersion(aTarget.PbxVersion, MixmlUtility.MinimumSupportedPbxGdmVersion) >= MixmlUtility.MinimumSupportedPbxGdmVersion;
            return valid;
        }

        private static bool CheckCredentials(ICP3300MediaServer aServer, RuleArgs aArgs)
        {
            // Rewrites the shared RuleArgs severity on every run: an error while media sync is
            // enabled for this server, otherwise a warning. The string-required check then decides
            // the outcome.
            aArgs.Severity = MediaSyncUtil.SyncEnabledFor(aServer) ? RuleSeverity.Error : RuleSeverity.Warning;

            return CommonRules.StringRequired(aServer, aArgs);
        }

        private void WriteToPbx()
        {
            // Writes only when all four children are loaded and at least one is dirty, or when
            // SilentMonitor is among the changed properties in any casing. A server with any child
            // still null therefore writes only for a SilentMonitor change.
            if ((mCorOptionsCollection != null && mCosOptionsCollection != null && mSystemOption != null && mSmdrOptions != null
                 && (mCorOptionsCollection.IsDirty || mCosOptionsCollection.IsDirty || mSystemOption.IsDirty || mSmdrOptions.IsDirty))
                || ChangedProperties.Contains(Properties.SilentMonitor.Name, StringComparer.OrdinalIgnoreCase))
            {
                MediaSyncUtil.WriteServer(mMediaSyncController, this);
            }
        }

        /// <summary>
        /// Any named property change on the SMDR options marks this server changed under
        /// "SmdrOptions" and revalidates it. A null or empty name, which stands for all properties
        /// changing, is ignored.
        /// </summary>
        private void OnSmdrOptionsPropertyChanged(object aSender, PropertyChangedEventArgs aArgs)
        {
            if (!string.IsNullOrEmpty(aArgs.PropertyName))
            {
                PropertyHasChanged("SmdrOptions");
                Validate();
            }
        }

        /// <summary>
        /// Same pattern as the SMDR handler. The change is raised under nameof(SystemOption), which
        /// is "SystemOption".
        /// </summary>
        private void m_SystemOption_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName))
            {
                PropertyHasChanged(nameof(SystemOption));
                Validate();
            }
        }

        /// <summary>
        /// lBrokenRuleFound holds the pass result. Any error on the system option raises this rule
        /// to an error using that child's description, and the last error seen wins. Without errors
        /// it falls back to the warning text and passes only when the option has no broken rules at
        /// all.
        /// </summary>
        private static bool CheckSystemOptionsOnMediaServer(ICP3300MediaServer aEntity, RuleArgs aArgs)
        {
            bool lBrokenRuleFound = true;
            BrokenRule lBrokenRule = null;
            foreach (BrokenRule brokenRule in aEntity.GetSystemOption().BrokenRulesCollection)
            {
                lBrokenRule = brokenRule;
                if (lBrokenRule.Severity == RuleSeverity.Error)
                {
                    aArgs.Description = lBrokenRule.Description;
                    aArgs.Severity = RuleSeverity.Error;
                    lBrokenRuleFound = false;
                }
            }

            if (lBrokenRuleFound)
            {
                aArgs.Description = Resources.WarningSystemOption;
                aArgs.Severity = RuleSeverity.Warning;
                // Convert.ToBoolean of the count is false only for zero: 0 broken rules passes,
                // while 1 warning fails at warning severity.
                lBrokenRuleFound = !Convert.ToBoolean(aEntity.GetSystemOption().BrokenRulesCollection.Count);
            }

            return lBrokenRuleFound;
        }

        private static bool CheckClusterSetting(ICP3300MediaServer aEntity, RuleArgs aArgs)
        {
            // Fails only when ClusterSetting is on and ClusterID is null or empty.
            return !aEntity.ClusterSetting || !string.IsNullOrEmpty(aEntity.ClusterID);
        }

        private static bool CheckACDConnectionOnMediaServer(ICP3300MediaServer anEntity, RuleArgs aArgs)
        {
            // A null connection fails. Otherwise it passes when the connection is disabled or has
            // no broken rules, since Convert.ToBoolean is true for any non-zero count: 2 broken
            // rules fail.
            return anEntity.ACDConnection != null && (anEntity.ACDConnection.ConnectionDisabled || !Convert.ToBoolean(anEntity.ACDConnection.BrokenRulesCollection.Count));
        }

        private static bool CheckSMDRConnectionOnMediaServer(ICP3300MediaServer anEntity, RuleArgs aArgs)
        {
            // Same test applied to the SMDR connection.
            return anEntity.SMDRConnection != null
                   && (anEntity.SMDRConnection.ConnectionDisabled || !Convert.ToBoolean(anEntity.SMDRConnection.BrokenRulesCollection.Count));
        }

        private static bool CheckTrafficConnectionOnMediaServer(ICP3300MediaServer anEntity, RuleArgs aArgs)
        {
            // Same test applied to the traffic connection.
            return anEntity.TrafficConnection != null
                   && (anEntity.TrafficConnection.ConnectionDisabled || !Convert.ToBoolean(anEntity.TrafficConnection.BrokenRulesCollection.Count));
        }

        private static bool CheckForMonitorAgentRingingEnabled(ICP3300MediaServer mEntity, RuleArgs aArgs)
        {
            // Passes exactly when MonitorAgentRingingState is on; off produces the warning.
            return mEntity.MonitorAgentRingingState;
        }

        /// <summary>
        /// Checks the defaults in a fixed order and stops at the first missing one, giving the
        /// description for that type: extension, external hot desk user, agent when not business
        /// reporter or call accounting only, messaging and RAD ports when licensed for IVR, then
        /// ring group. The license information is fetched again on every run.
        /// </summary>
        private static bool CheckCosDefaults(ICP3300MediaServer aEntity, RuleArgs aArgs)
        {
            LicenseInformation lineInfo = GetLicenseInformation();
            bool lHasAutoAttendants = lineInfo.IsLicensedForIVR;

            if (!aEntity.HasDefaultFor(CosDefaultType.Extension))
            {
                aArgs.Description = Resources.ErrorNoDefaultExtensionCos;
                return false;
            }

            if (!aEntity.HasDefaultFor(CosDefaultType.ExternalHotDeskUser))
            {
                aArgs.Description = Resources.ErrorNoDefaultExternalHotDeskUser;
                return false;
            }

            if (!lineInfo.IsBusinessReporterAndOrCallAccountingOnly && !aEntity.HasDefaultFor(CosDefaultType.Agent))
            {
                aArgs.Description = Resources.ErrorNoDefaultAgentCos;
                return false;
            }

            if (lHasAutoAttendants && !aEntity.HasDefaultFor(CosDefaultType.MessagingPort))
            {
                aArgs.Description = Resources.ErrorNoDefaultMessagingPortCos;
                return false;
            }

            if (lHasAutoAttendants && !aEntity.HasDefaultFor(CosDefaultType.RadPort))
            {
                aArgs.Description = Resources.ErrorNoDefaultRadPortCos;
                return false;
            }

            if (!aEntity.HasDefaultFor(CosDefaultType.RingGroup))
            {
                aArgs.Description = Resources.ErrorNoDefaultRingGroupCos;
                return false;
            }

            return true;
        }

        private bool HasDefaultFor(CosDefaultType aDefaultType)
        {
            COSCollection lCosCollection = GetCosOptionsCollection();
            // A null or empty COS collection counts as having every default. Servers with no COS
            // entries therefore pass CheckCosDefaults, and Fix creates nothing for them.
            return CollectionUtil.IsNullOrEmpty(lCosCollection) || lCosCollection.FindDefaultForType(aDefaultType) != null;
        }

        /// <summary>
        /// A null collection passes. Otherwise it stops at the first COS with any broken rule and
        /// fails, raising the severity to an error only when that COS has an error; if it has only
        /// warnings, it fails at whatever severity the args already hold.
        /// </summary>
        private static bool CheckCOSOnMediaServer(ICP3300MediaServer aEntity, RuleArgs aArgs)
        {
            if (aEntity.GetCosOptionsCollection() != null)
            {
                foreach (COS lCos in aEntity.GetCosOptionsCollection())
                {
                    if (lCos.BrokenRulesCollection.Any())
                    {
                        if (lCos.BrokenRulesCollection.Any(aRule => aRule.Severity == RuleSeverity.Error))
                        {
                            aArgs.Severity = RuleSeverity.Error;
                            aArgs.Description = Resources.ErrorCOS;
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same scan over the COR collection, except the rule is already registered as an error.
        /// </summary>
        private static bool CheckCOROnMediaServer(ICP3300MediaServer aEntity, RuleArgs aArgs)
        {
            if (aEntity.GetCorOptionsCollection() != null)
            {
                foreach (COR lCor in aEntity.GetCorOptionsCollection())
                {
                    if (lCor.BrokenRulesCollection.Any())
                    {
                        if (lCor.BrokenRulesCollection.Any(aRule => aRule.Severity == RuleSeverity.Error))
                        {
                            aArgs.Severity = RuleSeverity.Error;
                            aArgs.Description = Resources.ErrorCOR;
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        private static bool CheckSmdrOptionErrors(ICP3300MediaServer aMediaServer, RuleArgs aArgs)
        {
            // GetSmdrOptions creates the options if they are missing, so this passes exactly when
            // those options are valid.
            SMDROptions lSmdrOptions = aMediaServer.GetSmdrOptions();
            return lSmdrOptions != null && lSmdrOptions.IsValid;
        }

        private static bool CheckSmdrOptionWarnings(ICP3300MediaServer aMediaServer, RuleArgs aArgs)
        {
            // Stricter than the error rule: passes only when the SMDR options have no broken rules
            // of any severity.
            SMDROptions lSmdrOptions = aMediaServer.GetSmdrOptions();
            return lSmdrOptions != null && !Convert.ToBoolean(lSmdrOptions.BrokenRulesCollection.Count);
        }

        /// <summary>
        /// Copies the numeric name of the first COR flagged Default into DefaultCOR. With CORs "1"
        /// and "5" and "5" flagged, DefaultCOR becomes 5; with none flagged, DefaultCOR keeps its
        /// value.
        /// </summary>
        private void SetDefaultCor()
        {
            if (mCorOptionsCollection != null)
            {
                foreach (COR lCor in mCorOptionsCollection)
                {
                    if (lCor.Default)
                    {
                        DefaultCOR = Convert.ToInt32(lCor.Name);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one default COR and one COS per default type in step when an item is added or
        /// changed. A Reset is ignored entirely. A deleted item skips the default handling but
        /// still revalidates and raises the change.
        /// </summary>
        private void childListChanged(object aSender, ListChangedEventArgs aArgs)
        {
            // Recreate the default because CSLA wipes out the old one
            if (aArgs.ListChangedType != ListChangedType.Reset)
            {
                if (aSender is CORCollection && aArgs.ListChangedType != ListChangedType.ItemDeleted)
                {
                    // The changed item is read from the sender and its counterpart from the
                    // collection held in the field, both at the same NewIndex.
                    COR lSenderChangedCor = ((CORCollection)aSender)[aArgs.NewIndex];
                    COR lOldDefault = mCorOptionsCollection.Find(aCor => aCor.Default && !ReferenceEquals(lSenderChangedCor, aCor));
                    COR lNewDefault = ((CORCollection)mCorOptionsCollection)[aArgs.NewIndex];
                    lNewDefault.Default = lSenderChangedCor.Default;
                    // Making the changed COR the default clears the flag on the previous default.
                    if (lOldDefault != null && lNewDefault.Default)
                    {
                        lOldDefault.Default = false;
                    }

                    // Reached with the old flag still set only when the changed COR is not the
                    // default. DefaultCOR then takes the old default's number, e.g. COR "3" stays
                    // default and DefaultCOR becomes 3.
                    if (lOldDefault != null && lOldDefault.Default)
                    {
                        DefaultCOR = Convert.ToInt16(lOldDefault.Name);
                    }
                }
                else if (aSender is COSCollection && aArgs.ListChangedType != ListChangedType.ItemDeleted)
                {
                    COS lSenderChangedCor = ((COSCollection)aSender)[aArgs.NewIndex];
                    CosDefaultType lNewDefaultType = lSenderChangedCor.DefaultType;
                    // A COS that takes a default type other than None removes that type from
                    // whichever other COS held it. Setting a COS to Agent, for example, resets the
                    // previous Agent COS to None.
                    COS lOldDefault = lNewDefaultType == CosDefaultType.None
                                          ? null
                                          : mCosOptionsCollection.Find(
                                              aCos => aCos.DefaultType == lNewDefaultType && !ReferenceEquals(lSenderChangedCor, aCos));
                    if (lOldDefault != null)
                    {
                        lOldDefault.DefaultType = CosDefaultType.None;
                    }

                    // Copies the type onto the item at the same index in the field's collection
                    // when it differs.
                    COS lNewDefault = ((COSCollection)mCosOptionsCollection)[aArgs.NewIndex];
                    if (lNewDefault.DefaultType != lNewDefaultType)
                    {
                        lNewDefault.DefaultType = lNewDefaultType;
                    }
                }

                // Runs after adds, changes, moves and deletes, so any list edit revalidates the
                // server and raises "ChildChanged".
                Validate();
                PropertyHasChanged("ChildChanged");
            }
        }

        /// <summary>
        /// A server already licensed for call accounting may always edit the flag. Any other server
        /// may only when it is not historical and at least one call accounting media server licence
        /// remains; with 0 remaining, the write is denied.
        /// </summary>
        private static bool AllowedToLicenseForCallAccounting(MediaServerBase aTarget, RuleArgs aRuleArgs)
        {
            return aTarget.IsLicensedForCallAccounting
                   || (!aTarget.IsHistorical
                       && GetLicenseInformation().GetAllocation().RemainingCallAccountingMediaServerLicenses > 0);
        }

        private static LicenseInformation GetLicenseInformation()
        {
            // Asks the license tracker for the license information on every call; nothing is
            // cached here.
            return LicenseTracker.Get().GetLicenseInformation();
        }

        /// <summary>
        /// Holds the registered PropertyInfo for each property. FieldName is the column name, and
        /// FieldType is the stored type when it differs from the property type, as for enums and
        /// TimeSpans stored as int.
        /// </summary>
        public static new class Properties
        {
            /// <summary>
            /// A blank instance created on first use. GetAll reads the registered properties from
            /// its FieldManager.
            /// </summary>
            private static ICP3300MediaServer local;

            /// <summary>
            /// Name-to-info lookup built once by GetAll under lLookupSync, then shared by all
            /// callers.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// sync guards the creation of Local, and lLookupSync guards building the lookup.
            /// </summary>
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            public static PropertyInfo<string> MiTAIPort;
            public static PropertyInfo<bool> RunSimulationMiTAIIsConnected;
            public static PropertyInfo<int> MiTAIRunTimeVersion;
            public static PropertyInfo<int> AutoSyncMinutes;
            public static PropertyInfo<int> MaxMessagePerSecond;
            public static PropertyInfo<int> SecondsToDelayOpen;
            public static PropertyInfo<bool> IgnoreACDRTSeqErrorsAsRecordErrors;
            public static PropertyInfo<bool> FileAllACDStreamRedundantEvents;
            public static PropertyInfo<string> SMDRConnectionString;
            public static PropertyInfo<string> ACDConnectionString;
            public static PropertyInfo<string> ClusterID;
            public static PropertyInfo<string> ClusterIdDigits;
            public static PropertyInfo<string> PrimaryNodeId;

            public static PropertyInfo<bool> HasACDHotDesking;
            public static PropertyInfo<string> IPAddress_SCR2;
            public static PropertyInfo<string> IPAddress_SCR1;
            public static PropertyInfo<int> MaxMitaiMonitors;
            public static PropertyInfo<bool> IsInGdmMode;
            public static PropertyInfo<string> PbxVersion;
            public static PropertyInfo<TimeSpan> MaxWorkTimer;

            public static PropertyInfo<bool> IsMDREnabled;

            public static PropertyInfo<string> TrafficComportSettings;
            public static PropertyInfo<bool> RunInSimulationMode;
            public static PropertyInfo<int> RunSimulationEndTime;
            public static PropertyInfo<int> RunSimulationStartTime;
            public static PropertyInfo<int> RunSimulationSpeedAtThisMultiplier;
            public static PropertyInfo<int> RunSimulationForThisManyPBXDays;
            public static PropertyInfo<bool> MonitorAgentRingingState;

            public static PropertyInfo<string> IPAddress;

            public static PropertyInfo<string> ReplyTemplateLocation;
            public static PropertyInfo<bool> CloudlinkEnabled;

            public static PropertyInfo<bool> EnabledForAlarms;
            public static PropertyInfo<bool> EnableManualSummary;
            public static PropertyInfo<bool> EnableMaintenanceSummary;
            public static PropertyInfo<Guid> ComputerRefID;
            public static PropertyInfo<int> IPPort;
            public static PropertyInfo<string> SubnetMask;
            /// <summary>
            /// Registered with an int column and no converter.
            /// </summary>
            public static PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState> MediaState;

            public static PropertyInfo<AuditTimeType> AuditHoldingCalls;

            public static PropertyInfo<AuditTimeType> AuditSecondaryCalls;

            public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls;

            public static PropertyInfo<string> PostfixDigits;

            public static PropertyInfo<string> PrefixDigits;

            public static PropertyInfo<int> MaxDigitsDialed;

            public static PropertyInfo<int> MinDigitsDialed;

            public static PropertyInfo<Guid> CountryRefID;

            public static PropertyInfo<Guid> AreaCodeID;
            public static PropertyInfo<TimeSpan> AgentRingingStateTime;

            public static PropertyInfo<bool> IsLicensedForVoice;
            public static PropertyInfo<bool> IsLicensedForCallAccounting;
            public static PropertyInfo<string> Password;
            public static PropertyInfo<string> Username;
            public static PropertyInfo<int> DefaultCOR;
            public static PropertyInfo<Guid> ClusterNameRefId;
            public static PropertyInfo<Guid> FailOverMediaServerRefId;

            /// <summary>
            /// CallRecorderType and CallRecorderConnectionInfo use the converters registered in the
            /// outer static constructor.
            /// </summary>
            public static PropertyInfo<RecorderName> CallRecorderType;

            public static PropertyInfo<DataTable> CallRecorderConnectionInfo;

            public static PropertyInfo<string> OutboundDialingPrefix;

            public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines;

            public static PropertyInfo<NodeFamilies> MediaServerFamilyType;

            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType;

            public static PropertyInfo<bool> IsHistorical;

            public static PropertyInfo<string> SilentMonitor;

            public static PropertyInfo<Guid> CarrierPlanRefID;

            public static PropertyInfo<bool> MisyncSkipSynchronization;

            public static PropertyInfo<DateTime> MisyncLastSyncTime;
            public static PropertyInfo<NodeTypes> MediaServerType;

            public static PropertyInfo<int> NodeID;

            public static PropertyInfo<Guid> SiteRefId;

            public static PropertyInfo<int> DataAlarmTimeOutMinutes;

            public static PropertyInfo<Guid> FKSchedule;

            /// <summary>
            /// Property Representing the AllowAgentPreview
            /// </summary>
            public static PropertyInfo<bool> AllowAgentPreview;

            public static PropertyInfo<Guid> InboundRoutingWorkflowRefID;

            public static PropertyInfo<Guid> OutboundRoutingWorkflowRefID;

            public static PropertyInfo<Guid> AgentGreetingWorkflowRefID;

            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist;

            public static PropertyInfo<bool> IsTraceReportingEnabled;
            public static PropertyInfo<bool> CreditUnansweredCalls;

            public static PropertyInfo<bool> EnterpriseOperates24hrs;

            public static PropertyInfo<bool> StartAwayTimerOnCallEnd;

            public static PropertyInfo<string> RingtoneAudioFile;

            /// <summary>
            /// The Callflow properties and the workflow error and warning flags below are
            /// registered with an empty FieldName, so they have no column in the view.
            /// </summary>
            public static PropertyInfo<Callflow> InboundWorkflow;

            public static PropertyInfo<Callflow> OutboundWorkflow;

            public static PropertyInfo<Callflow> AgentGreetingWorkflow;

            public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors;

            public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors;

            public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors;

            public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings;

            public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings;

            public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings;

            public static PropertyInfo<Guid> ID;

            public static PropertyInfo<string> Name;

            public static PropertyInfo<DateTime> Created;

            public static PropertyInfo<DateTime> LastModified;

            public static PropertyInfo<string> CreatedBy;

            /// <summary>
            /// Property Representing the last modified by field
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// Returns the same blank instance after the first call.
            /// </summary>
            private static ICP3300MediaServer Local
            {
                get
                {
                    if (local is null)
                    {
                        lock (sync)
                        {
                            local = new ICP3300MediaServer();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Points the base entity's Name and ID metadata at this type's columns, "Name" and
            /// "Pkey".
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Registers each property with its name, its friendly name (sometimes taken from
            /// resources) and its column. GetAll keys its lookup by the first string.
            /// </summary>
            static Properties()
            {
                // A string property over an int column; the MiTAIPort converter in the outer
                // static constructor bridges the two.
                MiTAIPort = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("MiTAIPort", "MiTAIPort")
                    {
                        FieldName = "MiTAIPort",
                        FieldType = typeof(int)
                    });
                RunSimulationMiTAIIsConnected = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("RunSimulationMiTAIIsConnected", "RunSimulationMiTAIIsConnected")
                    {
                        FieldName = "RunSimulationMiTAIIsConnected",
                        FieldType = typeof(bool)
                    });
                MiTAIRunTimeVersion = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("MiTAIRunTimeVersion", "MiTAIRunTimeVersion")
                    {
                        FieldName = "FKMiTAIRunTimeVersion",
                        FieldType = typeof(int)
                    });
                AutoSyncMinutes = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("AutoSyncMinutes", "AutoSyncMinutes")
                    {
                        FieldName = "FKAutoSyncMinutes",
                        FieldType = typeof(int)
                    });
                MaxMessagePerSecond = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("MaxMessagePerSecond", "MaxMessagePerSecond")
                    {
                        FieldName = "MaxMessagePerSecond",
                        FieldType = typeof(int)
                    });
                SecondsToDelayOpen = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("SecondsToDelayOpen", "SecondsToDelayOpen")
                    {
                        FieldName = "SecondsToDelayOpen",
                        FieldType = typeof(int)
                    });
                IgnoreACDRTSeqErrorsAsRecordErrors = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IgnoreACDRTSeqErrorsAsRecordErrors", "IgnoreACDRTSeqErrorsAsRecordErrors")
                    {
                        FieldName = "IgnoreACDRTSeqErrorsAsRecordErrors",
                        FieldType = typeof(bool)
                    });
                FileAllACDStreamRedundantEvents = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("FileAllACDStreamRedundantEvents", "FileAllACDStreamRedundantEvents")
                    {
                        FieldName = "FileAllACDStreamRedundantEvents",
                        FieldType = typeof(bool)
                    });
                SMDRConnectionString = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("SMDRConnectionString", "SMDRConnectionString")
                    {
                        FieldName = "SMDRComportSettings",
                        FieldType = typeof(string)
                    });
                ACDConnectionString = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("ACDConnectionString", "ACDConnectionString")
                    {
                        FieldName = "ACDComportSettings",
                        FieldType = typeof(string)
                    });
                ClusterID = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("ClusterID", "ClusterID") { FieldName = "ClusterID", FieldType = typeof(string) });
                ClusterIdDigits = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("ClusterIdDigits", "ClusterIdDigits")
                    {
                        FieldName = "ClusterIdDigits",
                        FieldType = typeof(string)
                    });
                // Also registered as linked to the node attribute table, joining FKNode to Pkey.
                PrimaryNodeId = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("PrimaryNodeId", "PrimaryNodeId")
                    {
                        FieldName = "PrimaryNodeId",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("PrimaryNodeId", "PrimaryNodeId")
                        {
                            FieldName = "PrimaryNodeId",
                            FieldType = typeof(string),
                            SecondaryTableName = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI",
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode"
                        }
                    });

                HasACDHotDesking = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("HasACDHotDesking", "HasACDHotDesking")
                    {
                        FieldName = "HasACDHotDesking",
                        FieldType = typeof(bool)
                    });
                IPAddress_SCR2 = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("IPAddress_SCR2", "IPAddress_SCR2")
                    {
                        FieldName = "IPAddress_SCR2",
                        FieldType = typeof(string)
                    });
                IPAddress_SCR1 = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("IPAddress_SCR1", "IPAddress_SCR1")
                    {
                        FieldName = "IPAddress_SCR1",
                        FieldType = typeof(string)
                    });
                MaxMitaiMonitors = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("MaxMitaiMonitors", Resources.MaxMitaiMonitors)
                    {
                        FieldName = "MaxMitaiMonitors",
                        FieldType = typeof(int)
                    });
                IsInGdmMode = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IsInGdmMode", "IsInGdmMode") { FieldName = "IsInGdmMode", FieldType = typeof(bool) });
                PbxVersion = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("PbxVersion", "PbxVersion") { FieldName = "PbxVersion", FieldType = typeof(string) });
                MaxWorkTimer = RegisterProperty<TimeSpan>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<TimeSpan>("MaxWorkTimer", "MaxWorkTimer")
                    {
                        FieldName = "MaxWorkTimerSeconds",
                        FieldType = typeof(int)
                    });

                IsMDREnabled = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IsMDREnabled", "IsMDREnabled") { FieldName = "IsMDREnabled", FieldType = typeof(bool) });

                TrafficComportSettings = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("TrafficComportSettings", "TrafficComportSettings")
                    {
                        FieldName = "TrafficComportSettings",
                        FieldType = typeof(string)
                    });
                RunInSimulationMode = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("RunInSimulationMode", "RunInSimulationMode")
                    {
                        FieldName = "RunInSimulationMode",
                        FieldType = typeof(bool)
                    });
                RunSimulationEndTime = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("RunSimulationEndTime", "RunSimulationEndTime")
                    {
                        FieldName = "RunSimulationEndTime",
                        FieldType = typeof(int)
                    });
                RunSimulationStartTime = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("RunSimulationStartTime", "RunSimulationStartTime")
                    {
                        FieldName = "RunSimulationStartTime",
                        FieldType = typeof(int)
                    });
                RunSimulationSpeedAtThisMultiplier = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("RunSimulationSpeedAtThisMultiplier", "RunSimulationSpeedAtThisMultiplier")
                    {
                        FieldName = "RunSimulationSpeedAtThisMultiplier",
                        FieldType = typeof(int)
                    });
                RunSimulationForThisManyPBXDays = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("RunSimulationForThisManyPBXDays", "RunSimulationForThisManyPBXDays")
                    {
                        FieldName = "RunSimulationForThisManyPBXDays",
                        FieldType = typeof(int)
                    });
                // Here the property and column names differ: MonitorAgentRingingState is stored in
                // CalcRingState.
                MonitorAgentRingingState = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("MonitorAgentRingingState", "MonitorAgentRingingState")
                    {
                        FieldName = "CalcRingState",
                        FieldType = typeof(bool)
                    });
                IPAddress = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("IPAddress", "IPAddress")
                    {
                        FieldName = "IPAddress",
                        FieldType = typeof(string)
                    });
                ReplyTemplateLocation = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation")
                    {
                        FieldName = "ReplyTemplateLocation",
                        FieldType = typeof(string)
                    });
                CloudlinkEnabled = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("CloudlinkEnabled", "CloudlinkEnabled")
                    {
                        FieldName = "CloudlinkEnabled",
                        FieldType = typeof(bool)
                    });
                EnabledForAlarms = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms")
                    {
                        FieldName = "EnabledForAlarms",
                        FieldType = typeof(bool)
                    });
                EnableManualSummary = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("EnableManualSummary", "EnableManualSummary")
                    {
                        FieldName = "EnableManualSummary",
                        FieldType = typeof(bool)
                    });
                EnableMaintenanceSummary = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("EnableMaintenanceSummary", "EnableMaintenanceSummary")
                    {
                        FieldName = "EnableMaintenanceSummary",
                        FieldType = typeof(bool)
                    });
                ComputerRefID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID")
                    {
                        FieldName = "FKComputerName",
                        FieldType = typeof(Guid)
                    });
                IPPort = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("IPPort", "IPPort") { FieldName = "IPPort", FieldType = typeof(int) });
                SubnetMask = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("SubnetMask", "SubnetMask") { FieldName = "SubnetMask", FieldType = typeof(string) });
                MediaState = RegisterProperty<global::Elderix.Routing.Workflow.Common.Telephony.PortState>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<global::Elderix.Routing.Workflow.Common.Telephony.PortState>("MediaState", "MediaState")
                    {
                        FieldName = "MediaState",
                        FieldType = typeof(int)
                    });
                // The audit settings are enums stored in int columns through ConvertToEnum.
                AuditHoldingCalls = RegisterProperty<AuditTimeType>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls")
                    {
                        FieldName = "FKAuditHoldingCallsAfterXXSecs",
                        FieldType = typeof(int)
                    });
                AuditSecondaryCalls = RegisterProperty<AuditTimeType>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls")
                    {
                        FieldName = "FKAuditSecondaryLineCallsAfterXXSecs",
                        FieldType = typeof(int)
                    });
                AuditPrimeLineCalls = RegisterProperty<AuditTimeType>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls")
                    {
                        FieldName = "FKAuditPrimeLineCallsAfterXXSecs",
                        FieldType = typeof(int)
                    });
                PostfixDigits = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("PostfixDigits", "PostfixDigits")
                    {
                        FieldName = "PostfixDigits",
                        FieldType = typeof(string)
                    });
                PrefixDigits = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("PrefixDigits", "PrefixDigits")
                    {
                        FieldName = "PrefixDigits",
                        FieldType = typeof(string)
                    });
                MaxDigitsDialed = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed")
                    {
                        FieldName = "MaximumDigits",
                        FieldType = typeof(int)
                    });
                MinDigitsDialed = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed")
                    {
                        FieldName = "MinimumDigits",
                        FieldType = typeof(int)
                    });
                CountryRefID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("CountryRefID", "CountryRefID")
                    {
                        FieldName = "FkCountry",
                        FieldType = typeof(Guid)
                    });
                AreaCodeID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID") { FieldName = "FkAreaCode", FieldType = typeof(Guid) });
                AgentRingingStateTime = RegisterProperty<TimeSpan>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime")
                    {
                        FieldName = "AgentRingingStateTime",
                        FieldType = typeof(int)
                    });
                IsLicensedForVoice = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice")
                    {
                        FieldName = "IsLicensedForVoice",
                        FieldType = typeof(bool)
                    });
                IsLicensedForCallAccounting = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting")
                    {
                        FieldName = "IsLicensedForCallAccounting",
                        FieldType = typeof(bool)
                    });
                Password = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("Password", Resources.Password) { FieldName = "Password", FieldType = typeof(string) });
                Username = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("Username", Resources.Username) { FieldName = "UserName", FieldType = typeof(string) });
                DefaultCOR = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("DefaultCOR", "DefaultCOR") { FieldName = "DefaultCOR", FieldType = typeof(int) });
                ClusterNameRefId = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId")
                    {
                        FieldName = "FKClusterName",
                        FieldType = typeof(Guid)
                    });
                FailOverMediaServerRefId = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer)
                    {
                        FieldName = "FKFailOver",
                        FieldType = typeof(Guid)
                    });
                CallRecorderType = RegisterProperty<RecorderName>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", null)
                    {
                        FieldName = "CallRecorderType",
                        FieldType = typeof(string)
                    });
                CallRecorderConnectionInfo = RegisterProperty<DataTable>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null)
                    {
                        FieldName = "CallRecorderConnectionInfo",
                        FieldType = typeof(string)
                    });
                OutboundDialingPrefix = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix")
                    {
                        FieldName = "OutboundDialingPrefix",
                        FieldType = typeof(string)
                    });
                IgnoreAllAgentSecondaryLines = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines")
                    {
                        FieldName = "IgnoreAllAgentSecondaryLines",
                        FieldType = typeof(bool)
                    });
                // Its family is also linked through the node type lookup table, joining FKNodeType
                // to Pkey.
                MediaServerFamilyType = RegisterProperty<NodeFamilies>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType")
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType")
                        {
                            FieldName = "FKNodeFamily",
                            FieldType = typeof(NodeFamilies),
                            SecondaryTableName = "tblLookup_NodeType",
                            PrimaryJoinFieldName = "FKNodeType",
                            SecondaryJoinFieldName = "Pkey"
                        }
                    });
                MediaServerFunctionType = RegisterProperty<MediaServerFunction>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType")
                    {
                        FieldName = "MediaServerController",
                        FieldType = typeof(int)
                    });
                IsHistorical = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical)
                    {
                        FieldName = "IsHistorical",
                        FieldType = typeof(bool)
                    });
                SilentMonitor = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("SilentMonitor", "SilentMonitor") { FieldName = "SilentMonitor", FieldType = typeof(string) });
                CarrierPlanRefID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID")
                    {
                        FieldName = "CallCosting_DefaultCarrierPlanID",
                        FieldType = typeof(Guid)
                    });
                MisyncSkipSynchronization = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization")
                    {
                        FieldName = "MisyncSkipSync",
                        FieldType = typeof(bool)
                    });
                MisyncLastSyncTime = RegisterProperty<DateTime>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime")
                    {
                        FieldName = "MisyncLastSyncTime",
                        FieldType = typeof(DateTime)
                    });
                MediaServerType = RegisterProperty<NodeTypes>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType")
                    {
                        FieldName = "FKNodeType",
                        FieldType = typeof(int)
                    });
                NodeID = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("NodeID", "NodeID") { FieldName = "NodeID", FieldType = typeof(int) });
                SiteRefId = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "FKSite", FieldType = typeof(Guid) });
                DataAlarmTimeOutMinutes = RegisterProperty<int>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes")
                    {
                        FieldName = "DataAlarmTimeOutMinutes",
                        FieldType = typeof(int)
                    });
                FKSchedule = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("FKSchedule", "FKSchedule") { FieldName = "FKSchedule", FieldType = typeof(Guid) });
                AllowAgentPreview = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview")
                    {
                        FieldName = "AllowAgentPreview",
                        FieldType = typeof(bool)
                    });
                InboundRoutingWorkflowRefID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID")
                    {
                        FieldName = "FKInboundRoutingWorkflow",
                        FieldType = typeof(Guid)
                    });
                OutboundRoutingWorkflowRefID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID")
                    {
                        FieldName = "FKOutboundRoutingWorkflow",
                        FieldType = typeof(Guid)
                    });
                AgentGreetingWorkflowRefID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID")
                    {
                        FieldName = "FKAgentGreetingWorkflow",
                        FieldType = typeof(Guid)
                    });
                FKMusicOnHoldPlaylist = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist")
                    {
                        FieldName = "FKMusicOnHoldPlaylist",
                        FieldType = typeof(Guid)
                    });
                IsTraceReportingEnabled = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled")
                    {
                        FieldName = "IsTraceReportingEnabled",
                        FieldType = typeof(bool)
                    });
                CreditUnansweredCalls = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls")
                    {
                        FieldName = "DoCreditNonAnsOutboundCalls",
                        FieldType = typeof(bool)
                    });
                EnterpriseOperates24hrs = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs")
                    {
                        FieldName = "Is24HourEnabled",
                        FieldType = typeof(bool)
                    });
                StartAwayTimerOnCallEnd = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd")
                    {
                        FieldName = "MkbDndStartOnlyAfterCallIsOver",
                        FieldType = typeof(bool)
                    });
                RingtoneAudioFile = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile")
                    {
                        FieldName = "RingtoneAudioFile",
                        FieldType = typeof(string)
                    });
                InboundWorkflow = RegisterProperty<Callflow>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Callflow>("InboundWorkflow", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(Callflow)
                    });
                OutboundWorkflow = RegisterProperty<Callflow>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Callflow>("OutboundWorkflow", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(Callflow)
                    });
                AgentGreetingWorkflow = RegisterProperty<Callflow>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Callflow>("AgentGreetingWorkflow", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(Callflow)
                    });
                InboundRoutingWorkflowHasErrors = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(bool)
                    });
                OutboundRoutingWorkflowHasErrors = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(bool)
                    });
                AgentGreetingWorkflowHasErrors = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(bool)
                    });
                InboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(bool)
                    });
                OutboundRoutingWorkflowHasWarnings = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(bool)
                    });
                AgentGreetingWorkflowHasWarnings = RegisterProperty<bool>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", string.Empty)
                    {
                        FieldName = string.Empty,
                        FieldType = typeof(bool)
                    });
                // ID maps to Pkey, which Initialize copies onto the base entity's ID metadata.
                ID = RegisterProperty<Guid>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("Name", Resources.Name) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<DateTime>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(
                    typeof(ICP3300MediaServer),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                // The dictionary indexer throws KeyNotFoundException for a name that is not
                // registered.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Note: does NOT include excluded properties, must adjust afterward if needed.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Builds the lookup only on the first call, from Local's registered properties; a
                // later entry with the same name overwrites an earlier one. Every caller gets the
                // same dictionary instance, so a change made by one caller is seen by all.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup is null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager
                            .GetRegisteredProperties()
                            .ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }

                return mPropInfoLookup;
            }
        }
    }
}
