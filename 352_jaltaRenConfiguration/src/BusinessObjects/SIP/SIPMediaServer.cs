/*
 * Models a SIP media server as a CSLA business object. Its extra settings live in a join table
 * keyed by FKNode beside the shared node table: TLS and SRTP passphrase, SIP and RTP port ranges,
 * codecs, gateway, PBX type, CTI and presence servers. A save first runs WriteToFreeswitch, which
 * checks endpoint numbers and pushes the server to the media sync layer, and then rebuilds the
 * command as a stored procedure. Loading reads the same columns back field by field and decrypts
 * the passphrase. Two lazily built helpers track member computers and endpoints through save,
 * deserialisation and MarkOld, and the nested Properties class maps every property to its column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Security.Cryptography;
using Elderix.Routing.Workflow.Common.Telephony;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.SIP
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Represents an SIPMediaServer object
    /// <para>
    /// To create a new <b>SIPMediaServer</b> object, use the <see cref="New()">New()</see>
    /// static method as follows:
    /// <code><![CDATA[
    ///    SIPMediaServer method = SIPMediaServer.New();
    /// ]]></code>
    /// </para><para>
    /// To retrive an existing <b>SIPMediaServer</b> object from the
    /// database, use the <see cref="GetByID(Guid)">GetByID(Guid)</see>
    /// static method as follows:
    /// <code><![CDATA[
    ///    SIPMediaServer method = SIPMediaServer.GetByID();
    /// ]]></code>
    /// </para>
    /// </summary>
    [Serializable()]
    public partial class SIPMediaServer : MediaServerBase
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of <c>SIPMediaServer</c>
        /// </summary>
        public SIPMediaServer() { }

        /// <summary>
        /// Initializes an instance of <c>SIPMediaServer</c>
        /// </summary>
        /// <param name="id">The SIPMediaServers's ID</param>
        public SIPMediaServer(Guid id) : base(id) { }

        /// <summary>
        /// Initializes an instance of <c>SIPMediaServer</c>
        /// </summary>
        /// <param name="aResult">Queried Object</param>
        /// <param name="aIsChild">Value specifying whether object is a child or parent</param>
        public SIPMediaServer(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #region Factory Methods
        /// <summary>
        ///  Creates a new <b>SIPMediaServer</b> object.
        /// </summary>
        /// <see><see cref="NewBase"/> for more details</see>
        public new static SIPMediaServer New()
        {
            // Generates a fresh Guid and goes through New(Guid), so both factory paths share the
            // same create and site-assignment steps.
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates a new <b>SIPMediaServer</b> object.
        /// </summary>
        /// <param name="id">The IPEndpoint's ID</param>
        /// <see><see cref="NewBase"/> for more details</see>
        public new static SIPMediaServer New(Guid id)
        {
            // DataPortal.Create calls DataPortal_Create with this id. That method is marked
            // RunLocal, so it runs in the calling process and seeds AudioCodecsSupported with the
            // licensed codecs before the object comes back here.
            var t = DataPortal.Create<SIPMediaServer>(id);
            // The site assignment is applied to the new object before it is returned, so callers
            // never see it without that step having run.
            Entity<MediaServerBase>.AssignSiteIfTenanting(t);
            return t;
        }
        #endregion

        #endregion

        #region Business Methods

        #region BusinessRules

        /// <summary>
        /// Regular expression for validating Subnet masks
        /// </summary>
        private static readonly string mSubnetMaskRegex = @"^(((255\.){3}(255|254|252|248|240|224|192|128|0+))|((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$";

        /// <summary>
        /// Join used for extended attributes with the main configuration node entity.
        /// </summary>
        private const string cJoinTableName = "tblEnterpriseConfig_Node_Attributes_SIP";

        /// <summary>
        /// Guid.Empty here means "no gateway". GetGateway then returns null, and
        /// InsertUpdateCommandSetup sends a database null instead of the empty Guid.
        /// </summary>
        private Guid mFkGateway;
        /// <summary>
        /// Cache for GetGateway. It counts only while its ID equals mFkGateway; a mismatch makes
        /// GetGateway fetch again.
        /// </summary>
        private Gateway mGateway;
        /// <summary>
        /// Publicly exposes the PropertyInfo of the <see cref="FKGateway"/> field.
        /// </summary>
        /// <value>The PropertyInfo of the <see cref="FKGateway"/> field.</value>
        [Browsable(false)]
        [PropertyMetadata("FKGateway")]
        [LinkPropertyMetadata("FKGateway", cJoinTableName, "FKNode")]
        public Guid FKGateway
        {
            get
            {
                return mFkGateway;
            }
            set
            {
                // Goes through SetPropertyValue rather than the field so change tracking sees the
                // edit. It does not touch mGateway; GetGateway notices the new ID on its next
                // call.
                SetPropertyValue(ref mFkGateway, value, Properties.FKGateway.Name);
            }
        }

        /// <summary>
        /// Null on an instance from the parameterless constructor until DataPortal_Create or a load
        /// fills it. In the database it is a comma-joined string made by the converter in the
        /// static constructor, e.g. a list of G729 and OPUS becomes "G729,OPUS".
        /// </summary>
        private List<AudioCodecs> mAudioCodecsSupported;
        /// <summary>
        /// Publicly exposes the PropertyInfo of the <see cref="AudioCodecsSupported"/> field.
        /// </summary>
        /// <value>The PropertyInfo of the <see cref="AudioCodecsSupported"/> field.</value>
        [PropertyMetadata("AudioCodecsSupported", FieldType = typeof(string))]
        [LinkPropertyMetadata("AudioCodecsSupported", cJoinTableName, "FKNode")]
        public List<AudioCodecs> AudioCodecsSupported
        {
            get
            {
                return mAudioCodecsSupported;
            }
            set
            {
                // Only replacing the whole list passes through SetPropertyValue; adding to or
                // removing from the existing list object does not go through this setter.
                SetPropertyValue(ref mAudioCodecsSupported, value, Properties.AudioCodecsSupported.Name);
            }
        }

        /// <summary>
        /// Read on load and written by InsertUpdateCommandSetup, but not passed by
        /// AdditionalParams.
        /// </summary>
        private bool mIsDirectMediaEnabled;
        /// <summary>
        /// Publicly exposes the PropertyInfo of the <see cref="IsDirectMediaEnabled"/> field.
        /// </summary>
        /// <value>The PropertyInfo of the <see cref="IsDirectMediaEnabled"/> field.</value>
        [PropertyMetadata("IsDirectMediaEnabled")]
        [LinkPropertyMetadata("IsDirectMediaEnabled", cJoinTableName, "FKNode")]
        public bool IsDirectMediaEnabled
        {
            get
            {
                return mIsDirectMediaEnabled;
            }
            set
            {
                SetPropertyValue(ref mIsDirectMediaEnabled, value, Properties.IsDirectMediaEnabled.Name);
            }
        }

        /// <summary>The vendors a media server may be; the FreeSWITCH provider picks servers that are not Standard.</summary>
        public enum VendorList
        {
            Standard
        }

        /// <summary>The versions a media server may run; the FreeSWITCH provider picks servers that are not Standard.</summary>
        public enum VersionN
        {
            Standard
        }

        /// <summary>
        /// IsActive, Vendor, Version and Endpoint carry no PropertyMetadata attributes. None of
        /// them is written by InsertUpdateCommandSetup or read by LoadExtendedAttributesFromResult,
        /// so nothing in this class loads or saves them.
        /// </summary>
        private bool mIsActive;
        /// <summary>Whether the server takes calls; the FreeSWITCH provider matches only active servers.</summary>
        public bool IsActive
        {
            get { return mIsActive; }
            // Uses a nameof string rather than a registered PropertyInfo, so this property is not
            // among those that Properties.GetAll lists by name.
            set { SetPropertyValue(ref mIsActive, value, nameof(IsActive)); }
        }

        /// <summary>
        /// Starts at Standard, the enum's only member and value 0.
        /// </summary>
        private VendorList mVendor;
        public VendorList Vendor
        {
            get { return mVendor; }
            set { SetPropertyValue(ref mVendor, value, nameof(Vendor)); }
        }

        /// <summary>
        /// Starts at Standard, the only member of VersionN.
        /// </summary>
        private VersionN mVersion;
        public VersionN Version
        {
            get { return mVersion; }
            set { SetPropertyValue(ref mVersion, value, nameof(Version)); }
        }

        /// <summary>
        /// Null on a new instance until set; nothing here gives it a default.
        /// </summary>
        private string mEndpoint;
        /// <summary>The address that calls for this server arrive at, matched against a call's destination.</summary>
        public string Endpoint
        {
            get { return mEndpoint; }
            set { SetPropertyValue(ref mEndpoint, value, nameof(Endpoint)); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private bool mIsTlsSupported;
        /// <summary>
        /// Exposes <see cref="Properties.IsTLSSupported"/>
        /// </summary>
        [PropertyMetadata("IsTLS_Supported")]
        [LinkPropertyMetadata("IsTLS_Supported", cJoinTableName, "FKNode")]
        public bool IsTLSSupported
        {
            get { return mIsTlsSupported; }
            // A change here also reruns the SRTP passphrase rule, because AddBusinessRules makes
            // SRTPCertPass a dependent property of IsTLSSupported.
            set { SetPropertyValue(ref mIsTlsSupported, value, Properties.IsTLSSupported); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private string mSrtpCertPass;
        /// <summary>
        /// Exposes <see cref="Properties.SRTPCertPass"/>
        /// </summary>
        [PropertyMetadata("SRTP_Cert_Pass")]
        [LinkPropertyMetadata("SRTP_Cert_Pass", cJoinTableName, "FKNode")]
        public string SRTPCertPass
        {
            // Holds the plain passphrase in memory. InsertUpdateCommandSetup encrypts it into the
            // stored-procedure parameter, and LoadExtendedAttributesFromResult decrypts it when
            // reading.
            get { return mSrtpCertPass; }
            set { SetPropertyValue(ref mSrtpCertPass, value, Properties.SRTPCertPass); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private bool mUseSipPortRange;
        /// <summary>
        /// Exposes <see cref="Properties.Use_SIP_Port_Range"/>
        /// </summary>
        [PropertyMetadata("Use_SIP_Port_Range")]
        [LinkPropertyMetadata("Use_SIP_Port_Range", cJoinTableName, "FKNode")]
        public bool Use_SIP_Port_Range
        {
            get { return mUseSipPortRange; }
            // This flag decides whether SIP_Port_Range_Min and SIP_Port_Range_Max may be written
            // (AddCanWriteRules) and whether CheckSipPortRange compares them at all.
            set { SetPropertyValue(ref mUseSipPortRange, value, Properties.Use_SIP_Port_Range); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private int mSipPortRangeMin;
        /// <summary>
        /// Exposes <see cref="Properties.SIP_Port_Range_Min"/>
        /// </summary>
        [PropertyMetadata("SIP_Port_Range_Min")]
        [LinkPropertyMetadata("SIP_Port_Range_Min", cJoinTableName, "FKNode")]
        public int SIP_Port_Range_Min
        {
            get { return mSipPortRangeMin; }
            // Writable only while Use_SIP_Port_Range is true. Its registered default is 0.
            set { SetPropertyValue(ref mSipPortRangeMin, value, Properties.SIP_Port_Range_Min); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private int mSipPortRangeMax;
        /// <summary>
        /// Exposes <see cref="Properties.SIP_Port_Range_Max"/>
        /// </summary>
        [PropertyMetadata("SIP_Port_Range_Max")]
        [LinkPropertyMetadata("SIP_Port_Range_Max", cJoinTableName, "FKNode")]
        public int SIP_Port_Range_Max
        {
            get { return mSipPortRangeMax; }
            // Must be at least SIP_Port_Range_Min when the range is in use; equal bounds such as
            // 5060 and 5060 pass.
            set { SetPropertyValue(ref mSipPortRangeMax, value, Properties.SIP_Port_Range_Max); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private bool mUseRtpPortRanges;
        /// <summary>
        /// Exposes <see cref="Properties.Use_RTP_Port_Ranges"/>
        /// </summary>
        [PropertyMetadata("Use_RTP_Port_Ranges")]
        [LinkPropertyMetadata("Use_RTP_Port_Ranges", cJoinTableName, "FKNode")]
        public bool Use_RTP_Port_Ranges
        {
            get { return mUseRtpPortRanges; }
            // Controls write access to, and validation of, the two RTP audio bounds in the same
            // way as the SIP range flag does for its bounds.
            set { SetPropertyValue(ref mUseRtpPortRanges, value, Properties.Use_RTP_Port_Ranges); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private int mRtpAudioPortRangeMin;
        /// <summary>
        /// Exposes <see cref="Properties.RTP_Audio_Port_Range_Min"/>
        /// </summary>
        [PropertyMetadata("RTP_Audio_Port_Range_Min")]
        [LinkPropertyMetadata("RTP_Audio_Port_Range_Min", cJoinTableName, "FKNode")]
        public int RTP_Audio_Port_Range_Min
        {
            get { return mRtpAudioPortRangeMin; }
            // Writable only while Use_RTP_Port_Ranges is true.
            set { SetPropertyValue(ref mRtpAudioPortRangeMin, value, Properties.RTP_Audio_Port_Range_Min); }
        }

        /// <summary>
        /// Backing Field
        /// </summary>
        private int mRtpAudioPortRangeMax;
        /// <summary>
        /// Exposes <see cref="Properties.RTP_Audio_Port_Range_Max"/>
        /// </summary>
        [PropertyMetadata("RTP_Audio_Port_Range_Max")]
        [LinkPropertyMetadata("RTP_Audio_Port_Range_Max", cJoinTableName, "FKNode")]
        public int RTP_Audio_Port_Range_Max
        {
            get { return mRtpAudioPortRangeMax; }
            // Compared inclusively against the minimum by CheckRtpAudioPortRange, only while the
            // RTP range flag is set.
            set { SetPropertyValue(ref mRtpAudioPortRangeMax, value, Properties.RTP_Audio_Port_Range_Max); }
        }

        /// <summary>
        /// Starts empty. IsCTIServerValid accepts empty when the PBX type does not enable CTI, or
        /// when the type is Other.
        /// </summary>
        private string mCtiServer = string.Empty;
        /// <summary>
        /// Publicly exposes the PropertyInfo of the <c>CTIProperty</c> field.
        /// </summary>
        /// <value>The PropertyInfo of the <c>CTIProperty</c> field.</value>
        [PropertyMetadata("CTIServer")]
        [LinkPropertyMetadata("CTIServer", cJoinTableName, "FKNode")]
        public string CTIServer
        {
            get
            {
                return mCtiServer;
            }
            set
            {
                // Can be written only when IsCTIServerEnabled returns true for the current PBX
                // type.
                SetPropertyValue(ref mCtiServer, value, Properties.CTIServer);
            }
        }

        /// <summary>
        /// Starts empty. IsPresenceServerValid accepts empty only for PBX types other than Other.
        /// </summary>
        private string mPresenceServer = string.Empty;
        /// <summary>
        /// Publicly exposes the PropertyInfo of the <c>PresenceServer</c> field.
        /// </summary>
        /// <value>The PropertyInfo of the <c>PresenceServer</c> field.</value>
        [PropertyMetadata("PresenceServer")]
        [LinkPropertyMetadata("PresenceServer", cJoinTableName, "FKNode")]
        public string PresenceServer
        {
            get
            {
                return mPresenceServer;
            }
            set
            {
                // Can be written only while ServerType is Other.
                SetPropertyValue(ref mPresenceServer, value, Properties.PresenceServer);
            }
        }

        /// <summary>
        /// Starts at None, which CheckServerType rejects, so a server is not valid until a type is
        /// chosen. It is stored as an int through the converter registered in the static
        /// constructor.
        /// </summary>
        private PbxType mPbxType = PbxType.None;
        /// <summary>
        /// Publicly exposes the PropertyInfo of the <c>ServerTypeProperty</c> field.
        /// </summary>
        /// <value>The PropertyInfo of the <c>ServerTypeProperty</c> field.</value>
        [PropertyMetadata("ServerType", DefaultValue = "jaltaRen.Configuration.BusinessObjects.SIP.PbxType.Other", FieldType = typeof(int))]
        [LinkPropertyMetadata("ServerType", cJoinTableName, "FKNode")]
        public PbxType ServerType
        {
            get
            {
                return mPbxType;
            }
            set
            {
                // A change here alters which of CTIServer and PresenceServer can be written and
                // which values their rules accept.
                SetPropertyValue(ref mPbxType, value, Properties.ServerType);
            }
        }

        /// <summary>
        /// Null on plain construction. IsLocalOfficeNumberValid accepts null or empty, otherwise
        /// digits only.
        /// </summary>
        private string mLocalOfficeNumber;
        [PropertyMetadata("LocalOfficeNumber")]
        [LinkPropertyMetadata("LocalOfficeNumber", cJoinTableName, "FKNode")]
        public string LocalOfficeNumber
        {
            get
            {
                return mLocalOfficeNumber;
            }
            set
            {
                SetPropertyValue(ref mLocalOfficeNumber, value, Properties.LocalOfficeNumber);
            }
        }

        /// <summary>
        /// Resolves FKGateway to a Gateway, loading it lazily. The cache is reused while its ID
        /// still equals FKGateway and is replaced once FKGateway changes.
        /// </summary>
        public Gateway GetGateway()
        {
            // An empty key drops any cached gateway, so a cleared FKGateway never returns a stale
            // object.
            if (FKGateway == Guid.Empty)
                mGateway = null;
            else if(mGateway == null || mGateway.ID != FKGateway)
                mGateway = Entity<Gateway>.GetByID(FKGateway);

            // Null when FKGateway is empty; otherwise the cached or freshly loaded gateway.
            return mGateway;
        }
        #endregion

        #region Misc

        /// <summary>
        /// Built on first access to NodeMemberHelper. WriteToFreeswitch clears its Members after a
        /// failed write.
        /// </summary>
        private ComputerMembershipHelper<MediaServerBase, SIPMediaServerMemberCollection, SIPMediaServerMember> mNodeMemberHelper;
        /// <summary>
        /// Built on first access to EndpointHelper. CheckEndpointsAreValid reads this field
        /// directly, after EndpointHelper has already been touched.
        /// </summary>
        private EndpointMembershipHelper<MediaServerBase> mEndpointHelper;

        /// <summary>The computers (nodes) the server runs on, made on first use with this server as parent.</summary>
        [Browsable(false)]
        public ComputerMembershipHelper<MediaServerBase, SIPMediaServerMemberCollection, SIPMediaServerMember> NodeMemberHelper
        {
            get
            {
                // The helper gets this server as Parent plus its DbWrapper and change callbacks,
                // so edits to member computers raise property changes on the server itself.
                return mNodeMemberHelper ?? (mNodeMemberHelper = new ComputerMembershipHelper<MediaServerBase, SIPMediaServerMemberCollection, SIPMediaServerMember>
                {
                    Parent = this, DbWrapper = mDbWrapper, PropertyHasChanged = PropertyHasChanged, OnPropertyChanged = OnPropertyChanged, AddParams = AddParams
                });
            }
        }

        /// <summary>The server's endpoints (lines), made on first use with this server as parent.</summary>
        [Browsable(false)]
        public EndpointMembershipHelper<MediaServerBase> EndpointHelper
        {
            get
            {
                // Wired the same way as NodeMemberHelper. Its Members supply the endpoints that
                // WriteToFreeswitch checks and CheckEndpointsAreValid validates.
                return mEndpointHelper ?? (mEndpointHelper = new EndpointMembershipHelper<MediaServerBase>
                {
                    Parent = this, DbWrapper = mDbWrapper, PropertyHasChanged = PropertyHasChanged, OnPropertyChanged = OnPropertyChanged, AddParams = AddParams
                });
            }
        }

        /// <summary>
        /// An object giving a little better performance when checking various functions, like IsButtonEnabled without needing
        /// to instantiate a new version of this class
        /// </summary>
        private static SIPMediaServer local = null;
        /// <summary>
        /// A shared blank instance used by Properties.GetAll to read the registered properties
        /// without loading a record.
        /// </summary>
        private static SIPMediaServer Local
        {
            get
            {
                // The instance is made once and reused by later calls.
                if (local == null)
                {
                    lock (sync)
                    {
                        local = new SIPMediaServer();
                    }
                }
                return local;
            }
        }

        /// <summary>
        /// Lock object used while Local creates the shared instance.
        /// </summary>
        private static readonly object sync = new object();

        /// <summary>
        /// The the node to itself and its child
        /// </summary>
        public override void OnBeforeSave()
        {
            // Runs the base step first, then both helpers. Each endpoint listed in MembersChanged
            // then gets its own OnBeforeSave, so changed endpoints are prepared along with the
            // server.
            base.OnBeforeSave();

            NodeMemberHelper.OnBeforeSave();
            EndpointHelper.OnBeforeSave();
            // MembersChanged is copied with ToList so the List ForEach method can call
            // OnBeforeSave on each changed endpoint.
            EndpointHelper.MembersChanged.ToList().ForEach(ed => ed.OnBeforeSave());
        }

        public override void OnAfterSave(MediaServerBase updatedItem)
        {
            // Marks this object and both helpers old and clean before the base OnAfterSave runs
            // with the updated item.
            MarkOld();

            base.OnAfterSave(updatedItem);
        }

        /// <summary>
        /// Hashes the password with SHA512 and passes the server ID in lower-case text as the third
        /// argument. The static form lets callers hash for any server ID without an instance.
        /// </summary>
        public static string CreateHash(Guid mediaServerId, string password)
        {
            return HashProvider.CreateHash(password, HashType.SHA512, mediaServerId.ToString().ToLower());
        }

        public string CreateHash(string password)
        {
            // Uses this object's ID, so the result matches the static form called with the same ID
            // and password.
            return SIPMediaServer.CreateHash(ID, password);
        }

        #endregion

        #endregion

        /// <summary>
        /// One controller shared by every instance. WriteToFreeswitch passes it to
        /// MediaSyncUtil.WriteServer on each non-historical save.
        /// </summary>
        private static readonly IMediaSyncController mMediaSyncController = new MediaSyncController(new MediaSyncFactory());

        /// <summary>
        /// Must be called explicitly. It subscribes only when Authentication reports registration
        /// for remote messages; otherwise it does nothing, and restore events never trigger
        /// ReloadFreeSwitchCommands.
        /// </summary>
        public static void RegisterForRestoreEvents()
        {
            // We need to register with our license server to obtain access to the restore event.
            if (Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                // Subscribe to the event to allow us to know when we need to reload freeswitch commands.
                RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorecomplete.evt", (sender, args) => ReloadFreeSwitchCommands());
            }
        }

        /// <summary>
        /// Runs once per process before first use of the type. It points the shared entity at the
        /// node table, registers the value converters, and then copies field names onto the base
        /// property set.
        /// </summary>
        static SIPMediaServer()
        {
            // The table name is set on Entity<MediaServerBase>, the type shared with other media
            // server kinds.
            Entity<MediaServerBase>.SetTableName("tblEnterpriseConfig_Node");

            // Register the codecs.
            PropertyConverter propertyConverter = PropertyConverter.GetInstance();

            // ServerType is stored as an int. The enum is cast to int when saved and the int cast
            // back when read.
            propertyConverter.Register<PbxType, int>(Properties.ServerType, pbxType => (int)pbxType, pbxType => (PbxType)pbxType);

            // The codec list is saved as "G729,OPUS"-style text. Reading splits on commas, drops
            // empty pieces and names Enum.TryParse rejects, then parses the rest. Null text gives
            // an empty list, and "G729,,bogus" gives a list holding only G729.
            propertyConverter.Register<List<AudioCodecs>, string>(
                Properties.AudioCodecsSupported,
                codecs => string.Join(",", codecs),
                codecsString =>
                (codecsString ?? string.Empty).Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries)
                .Where(codecString => Enum.TryParse(codecString, out AudioCodecs _))
                .Select(codecString => (AudioCodecs)Enum.Parse(typeof(AudioCodecs), codecString))
                .ToList());

            // Accessing Properties.ServerType above has already run Properties' static field
            // initialisers, so Name and ID are registered by the time Initialize copies their
            // field names.
            Properties.Initialize();
        }

        /// <summary>
        /// Returns a separate object freshly read by ID. This instance itself is left unchanged.
        /// </summary>
        public override MediaServerBase Reload()
        {
            return MediaServerBase.GetByID(ID);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Csla Pattern")]
        [RunLocal]
        protected override void DataPortal_Create(Object guid)
        {
            // Base creation runs first so the codec default set next is not overwritten by it.
            base.DataPortal_Create(guid);
            // A new server starts with every currently licensed codec selected, which also
            // satisfies CodecRequired from the outset.
            AudioCodecsSupported = GetLicensedCodecs();
        }

        public static List<AudioCodecs> GetLicensedCodecs()
        {
            // Walks every AudioCodecs value in Enum.GetValues order and keeps those
            // AudioCodeIsLicensed allows.
            return Enum.GetValues(typeof(AudioCodecs)).OfType<AudioCodecs>().Where(AudioCodeIsLicensed).ToList();
        }

        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            // Pushes to the media sync layer before any parameters are prepared. If it throws, no
            // stored procedure is set up and the save stops.
            WriteToFreeswitch(command.Connection);

            // The base setup runs but its parameters are then cleared, so only the values added
            // below reach the stored procedure.
            base.InsertUpdateCommandSetup(command);

            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            // The parameters below are supplied by name to this stored procedure.
            command.CommandText = "proc_InsertUpdate_SIPMediaServer";

            // The server's ID goes in as @ID.
            mDbWrapper.AddParamWithValue(command, "@ID", ID);
            mDbWrapper.AddParamWithValue(command, Properties.IsTLSSupported,
                IsTLSSupported);
            // An empty or null passphrase is saved as an empty string. Anything else is encrypted
            // with this server's ID, and LoadExtendedAttributesFromResult reverses that with
            // DecryptPassword.
            mDbWrapper.AddParamWithValue(command, Properties.SRTPCertPass,
                string.IsNullOrEmpty(SRTPCertPass) ? string.Empty : EncryptPassword(ID, SRTPCertPass));
            mDbWrapper.AddParamWithValue(command, Properties.Use_SIP_Port_Range,
                Use_SIP_Port_Range);
            mDbWrapper.AddParamWithValue(command, Properties.SIP_Port_Range_Min,
                SIP_Port_Range_Min);
            mDbWrapper.AddParamWithValue(command, Properties.SIP_Port_Range_Max,
                SIP_Port_Range_Max);
            mDbWrapper.AddParamWithValue(command, Properties.Use_RTP_Port_Ranges,
                Use_RTP_Port_Ranges);
            mDbWrapper.AddParamWithValue(command, Properties.RTP_Audio_Port_Range_Min,
                RTP_Audio_Port_Range_Min);
            mDbWrapper.AddParamWithValue(command, Properties.RTP_Audio_Port_Range_Max,
                RTP_Audio_Port_Range_Max);
            mDbWrapper.AddParamWithValue(command, Properties.IsDirectMediaEnabled,
                IsDirectMediaEnabled);
            // The codec list is handed over as a list; the converter registered in the static
            // constructor pairs this property with comma-joined text.
            mDbWrapper.AddParamWithValue(command, Properties.AudioCodecsSupported,
                AudioCodecsSupported);
            // The gateway key is added first and nulled just below when empty, so the SetParamNull
            // call must stay after this line.
            mDbWrapper.AddParamWithValue(command, Properties.FKGateway,
                FKGateway);
            mDbWrapper.AddParamWithValue(command, Properties.Created,
                Created);
            mDbWrapper.AddParamWithValue(command, Properties.CreatedBy,
                CreatedBy);
            mDbWrapper.AddParamWithValue(command, Properties.LastModified,
                LastModified);
            mDbWrapper.AddParamWithValue(command, Properties.LastModifiedBy,
                LastModifiedBy);

            // Guid.Empty becomes a database null, so "no gateway" is stored as null rather than as
            // an all-zero key.
            if (FKGateway == Guid.Empty)
                mDbWrapper.SetParamNull(command, Properties.FKGateway);

            // The PBX type is passed as the enum; the static constructor registers its int
            // conversion.
            mDbWrapper.AddParamWithValue(command, Properties.ServerType,
                ServerType);
            mDbWrapper.AddParamWithValue(command, Properties.CTIServer,
                CTIServer);
            mDbWrapper.AddParamWithValue(command, Properties.LocalOfficeNumber,
                LocalOfficeNumber);
            mDbWrapper.AddParamWithValue(command, Properties.PresenceServer,
                PresenceServer);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Supplies the TLS, passphrase, port range and gateway values as named extra
            // parameters. The passphrase goes in as held in memory.
            AddParamTo(aParams, Properties.IsTLSSupported,
                IsTLSSupported);
            AddParamTo(aParams, Properties.SRTPCertPass,
                SRTPCertPass);
            AddParamTo(aParams, Properties.Use_SIP_Port_Range,
                Use_SIP_Port_Range);
            AddParamTo(aParams, Properties.SIP_Port_Range_Min,
                SIP_Port_Range_Min);
            AddParamTo(aParams, Properties.SIP_Port_Range_Max,
                SIP_Port_Range_Max);
            AddParamTo(aParams, Properties.Use_RTP_Port_Ranges,
                Use_RTP_Port_Ranges);
            AddParamTo(aParams, Properties.RTP_Audio_Port_Range_Min,
                RTP_Audio_Port_Range_Min);
            AddParamTo(aParams, Properties.RTP_Audio_Port_Range_Max,
                RTP_Audio_Port_Range_Max);
            AddParamTo(aParams, Properties.FKGateway,
                FKGateway);

            // Adds the parameters from AddRedundantParams after the SIP-specific ones.
            AddRedundantParams(aParams);
        }

        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            // Builds load criteria over the shared table name and every property from
            // Properties.GetAll, filtered on this object's ID.
            return new DataProviderCriteria(
                GetType(),
                Entity<MediaServerBase>.TableName,
                Properties.GetAll(),
                new WhereInfo(Properties.ID, ID));
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Csla Pattern")]
        protected override void LoadExtendedAttributesFromResult(IQueryResult aQueryResult)
        {
            // The base load runs first; both helpers then refresh their member IDs before the
            // SIP-specific fields are read.
            base.LoadExtendedAttributesFromResult(aQueryResult);
            
            NodeMemberHelper.RefreshMemberIds();
            EndpointHelper.RefreshMemberIds();

            // Fields are assigned directly rather than through the setters, so loading raises no
            // property-changed events and marks nothing dirty.
            mIsTlsSupported = aQueryResult.GetField<bool>(Properties.IsTLSSupported);
            mSrtpCertPass = aQueryResult.GetField<string>(Properties.SRTPCertPass);

            // Only a non-empty stored value is decrypted; empty stays empty.
            if (!string.IsNullOrEmpty(mSrtpCertPass))
            {
                try
                {
                    // Decryption uses the same server ID that InsertUpdateCommandSetup used to
                    // encrypt.
                    mSrtpCertPass = DecryptPassword(ID,
                        mSrtpCertPass);
                }
                catch (Exception ex)
                {
                    // A failed decryption is logged at Fault level with the server name instead of
                    // failing the whole load.
                    Logger.Log(Level.Fault, "There was an error trying to decrypt the Certificate password for mediaserver {0}. Please open YourSiteExplorer and update the password. {1}", this.Name, ex);
                    // Emptying the passphrase means CheckSRTPPassphrase fails while TLS is on, so
                    // the server cannot pass validation until a new passphrase is entered.
                    mSrtpCertPass = String.Empty;
                }
            }

            mUseSipPortRange = aQueryResult.GetField<bool>(Properties.Use_SIP_Port_Range);
            mSipPortRangeMin = aQueryResult.GetField<int>(Properties.SIP_Port_Range_Min);
            mSipPortRangeMax = aQueryResult.GetField<int>(Properties.SIP_Port_Range_Max);
            mUseRtpPortRanges = aQueryResult.GetField<bool>(Properties.Use_RTP_Port_Ranges);
            mRtpAudioPortRangeMin = aQueryResult.GetField<int>(Properties.RTP_Audio_Port_Range_Min);
            mRtpAudioPortRangeMax = aQueryResult.GetField<int>(Properties.RTP_Audio_Port_Range_Max);

            // A null column presumably arrives as Guid.Empty, matching how
            // InsertUpdateCommandSetup writes an empty gateway as null.
            mFkGateway = aQueryResult.GetField<Guid>(Properties.FKGateway);
            mIsDirectMediaEnabled = aQueryResult.GetField<bool>(Properties.IsDirectMediaEnabled);
            // The converter registered in the static constructor turns the stored comma-joined
            // text back into a codec list.
            mAudioCodecsSupported = aQueryResult.GetField<List<AudioCodecs>>(Properties.AudioCodecsSupported);
            // The stored int is converted back to PbxType by the converter registered in the
            // static constructor.
            mPbxType = aQueryResult.GetField<PbxType>(Properties.ServerType);
            mCtiServer = aQueryResult.GetField<string>(Properties.CTIServer);
            mLocalOfficeNumber = aQueryResult.GetField<string>(Properties.LocalOfficeNumber);
            mPresenceServer = aQueryResult.GetField<string>(Properties.PresenceServer);
        }

        protected override void InsertUpdateQueryPostOp(IDbConnection connection)
        {
            // After the base post-operation, both helpers run theirs on the same connection,
            // following the main insert or update.
            base.InsertUpdateQueryPostOp(connection);

            NodeMemberHelper.InsertUpdateQueryPostOp(connection);
            EndpointHelper.InsertUpdateQueryPostOp(connection);
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            // The helpers' list-changed handlers are wired again after deserialisation, once the
            // base step has run.
            base.OnDeserialized(context);

            NodeMemberHelper.WireListChangedEvent();
            EndpointHelper.WireListChangedEvent();
        }

        internal override void MarkOld()
        {
            // Marks the object old, then each helper, and finally clean, so no part of the server
            // is left marked new or dirty.
            base.MarkOld();

            NodeMemberHelper.MarkOld();
            EndpointHelper.MarkOld();
            // MarkClean runs last, after both helpers have been marked old.
            MarkClean();
        }

        /// <summary>
        /// Checks that every endpoint has a unique dialable number and then writes the server
        /// through MediaSyncUtil. Both steps are skipped for historical servers. Any failure marks
        /// both helpers' saves as failed, clears the node members and rethrows.
        /// </summary>
        private void WriteToFreeswitch(IDbConnection connection)
        {
            try
            {
                // Historical servers are neither checked nor written to the media sync layer.
                if (!IsHistorical)
                {
                    // Maps each conflicting endpoint's media-server entity ID to its device type
                    // name, so one exception can report every conflict.
                    Hashtable invalidCodecLines = new Hashtable();

                    foreach (Endpoint endpoint in EndpointHelper.Members.Cast<Endpoint>())
                    {
                        DeviceTypes type;
                        // HasUniqueDialableNumber reports whether the endpoint's number is unique
                        // and gives the conflicting device type through the out parameter.
                        if (!MediaSyncUtil.HasUniqueDialableNumber(connection, mDbWrapper, endpoint, out type))
                        {
                            // Hashtable.Add throws ArgumentException if two endpoints share the
                            // same media-server entity ID; the catch below handles that like any
                            // other failure.
                            invalidCodecLines.Add(endpoint.MediaEntityID().EntityIDOnMediaServer.Value, type.ToString());
                        }
                    }

                    if (invalidCodecLines.Count > 0)
                    {
                        // Raised only after every endpoint is checked, carrying all conflicts at
                        // once; WriteServer is never reached in that case.
                        throw new MediaServerEndpointInUseException(invalidCodecLines);
                    }

                    // Writes this server with the shared controller on the same connection as the
                    // database save.
                    MediaSyncUtil.WriteServer(mMediaSyncController, this, connection, mDbWrapper);
                }
            }
            catch (Exception)
            {
                // Any failure, including the in-use exception above, first tells both helpers the
                // save failed.
                NodeMemberHelper.SaveFailed();
                EndpointHelper.SaveFailed();

                // We add to the members in the GetDbRows call, so if there was an error, clear them why there's
                // no chance to save.
                NodeMemberHelper.Members.Clear();
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the real cause.
                throw;
            }
        }

        /// <summary>
        /// Decides per codec whether it may be offered: OPUS never, G729 only when the license
        /// reports it, and any other codec always.
        /// </summary>
        private static bool AudioCodeIsLicensed(AudioCodecs codec)
        {
            bool retVal;
            switch (codec)
            {
                case AudioCodecs.OPUS:
                    retVal = false;
                    break;
                case AudioCodecs.G729:
                    {
                        // The license is fetched each time G729 is checked, so GetLicensedCodecs
                        // reflects the license as it stands at that call.
                        var license = (LicenseTracker.Get()).GetLicenseInformation();
                        retVal = license.IsLicensedForCodecG729;
                    }
                    break;

                default:
                    retVal = true;
                    break;
            }

            return retVal;
        }

        private static bool CheckForIpOrDNSAndAllowMultiplesWithSemiColon(object target, Csla.Validation.RuleArgs ruleArgs)
        {
            bool retVal = false;
            // Reads the value by reflection using the property name from the rule arguments, so
            // the rule works on any string property it is registered for.
            string ipAddress = (string)target.GetType().GetProperty(ruleArgs.PropertyName).GetValue(target, null);

            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                // Null, empty or whitespace input gets the "no address" message and fails, since
                // retVal stays false.
                ruleArgs.Description = Resources.ErrorNoIPAddressOrDNS;
            }
            else
            {
                // Set before the loop so any failure inside it reports the invalid-address
                // message.
                ruleArgs.Description = Resources.ErrorInvalidIPAddressOrDNS;

                // Empty pieces are dropped, so "a,,b" checks only "a" and "b". A value made only
                // of commas leaves nothing to check and fails.
                foreach (string ip in ipAddress.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string regex = CommonRules.RegExRuleArgs.GetPattern(CommonRules.RegExPatterns.IPAddress);
                    // The IP address pattern is tried first; the DNS pattern is tried only for a
                    // piece it rejects.
                    retVal = Regex.Match(ip, regex).Success;

                    if (retVal == false)
                    {
                        regex = CommonRules.RegExRuleArgs.GetPattern(CommonRules.RegExPatterns.DNS);
                        retVal = Regex.Match(ip, regex, RegexOptions.IgnoreCase).Success;
                    }

                    if (retVal == false)
                    {
                        // Stops at the first bad piece, so retVal is false on return; when every
                        // piece passes, it holds the last piece's true.
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// The base rules are kept, and these rules make each bound or server field writable only
        /// while its flag or PBX type allows it.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            // Both SIP bounds are locked while Use_SIP_Port_Range is false.
            AddCanWriteRule(Properties.SIP_Port_Range_Min, IsUseSipPortRangeEnabled);
            AddCanWriteRule(Properties.SIP_Port_Range_Max, IsUseSipPortRangeEnabled);
            AddCanWriteRule(Properties.RTP_Audio_Port_Range_Min, IsUseRtpPortRangeEnabled);
            AddCanWriteRule(Properties.RTP_Audio_Port_Range_Max, IsUseRtpPortRangeEnabled);
            // CTIServer can be written only for the PBX types listed in IsCTIServerEnabled.
            AddCanWriteRule(Properties.CTIServer, IsCTIServerEnabled);
            AddCanWriteRule(Properties.PresenceServer, IsPresenceServerEnabled);
        }

        /// <summary>
        /// Registers the validation rules. The trailing number on each call is passed as the rule's
        /// priority, e.g. 1 for the name and site checks and 17 for the RTP range. Rules with the
        /// Warning severity report without being errors.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired,
                                    new RuleArgs(Properties.Name, RuleSeverity.Error) { Description = Resources.ErrorNameRequired }, 1);

            ValidationRules.AddRule(CommonRules.GuidRequired,
                                    new RuleArgs(Properties.SiteRefId, RuleSeverity.Error) { Description = Resources.ErrorSiteRequired }, 1);

            // The IP/DNS rule is attached to IPAddress by property name.
            ValidationRules.AddRule(CheckForIpOrDNSAndAllowMultiplesWithSemiColon, new RuleArgs(SIPMediaServer.Properties.IPAddress.Name, RuleSeverity.Error, Resources.ErrorInvalidIPAddressOrDNS), 2);

            ValidationRules.AddRule(CommonRules.RegExMatch, new CommonRules.RegExRuleArgs(Properties.SubnetMask.Name,
                                                                                           mSubnetMaskRegex,
                                                                                           RuleSeverity.Error,
                                                                                           Resources.ErrorInvalidSubnetMask));

            // A missing area code is reported with the WarningNoAssociatedAreaCode text, although
            // the rule is registered with Error severity.
            ValidationRules.AddRule(CommonRules.GuidRequired, new RuleArgs(Properties.AreaCodeID, RuleSeverity.Error) { Description = Resources.WarningNoAssociatedAreaCode }, 3);

            ValidationRules.AddRule(CommonRules.GuidRequired, new RuleArgs(Properties.InboundRoutingWorkflowRefID, RuleSeverity.Error) { Description = Resources.InboundWorkflowNull }, 1);

            ValidationRules.AddRule(CommonRules.GuidRequired, new RuleArgs(Properties.OutboundRoutingWorkflowRefID, RuleSeverity.Error) { Description = Resources.OutboundWorkflowNull }, 1);

            // These four rules act on the flags saying whether the inbound or outbound routing
            // workflow has errors or warnings.
            ValidationRules.AddRule(CommonRules.TrueValueValidation, new RuleArgs(Properties.InboundRoutingWorkflowHasErrors.Name, RuleSeverity.Error, Resources.ErrorInboundRoutingWorkflowHasValidationErrors), 1);

            ValidationRules.AddRule(CommonRules.TrueValueValidation, new RuleArgs(Properties.OutboundRoutingWorkflowHasErrors.Name, RuleSeverity.Error, Resources.ErrorOutboundRoutingWorkflowHasValidationErrors), 1);

            ValidationRules.AddRule(CommonRules.TrueValueValidation, new RuleArgs(Properties.InboundRoutingWorkflowHasWarnings.Name, RuleSeverity.Warning, Resources.ErrorInboundRoutingWorkflowHasValidationWarnings), 1);

            ValidationRules.AddRule(CommonRules.TrueValueValidation, new RuleArgs(Properties.OutboundRoutingWorkflowHasWarnings.Name, RuleSeverity.Warning, Resources.ErrorOutboundRoutingWorkflowHasValidationWarnings), 1);


            // Workflow validation warnings for the inbound, outbound and agent greeting workflows,
            // at priorities 9, 10 and 11.
            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(IsInboundWorkflowValidationEnabled, new RuleArgs(Properties.InboundWorkflow.Name, RuleSeverity.Warning)
            {
                Description = Resources.WorkflowInboundValidationEnabled
            }, 9);


            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(IsOutboundWorkflowValidationEnabled, new RuleArgs(Properties.OutboundWorkflow.Name, RuleSeverity.Warning)
            {
                Description = Resources.WorkflowOutboundValidationEnabled
            }, 10);


            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(IsAgentGreetingWorkflowValidationEnabled, new RuleArgs(Properties.AgentGreetingWorkflow.Name, RuleSeverity.Warning)
            {
                Description = Resources.WorkflowAgentValidationEnabled
            }, 11);

            // "EndpointsAreValid" is a rule name only, not a registered property, so this rule
            // runs when the object's rules are checked as a whole.
            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CheckEndpointsAreValid, new RuleArgs("EndpointsAreValid", RuleSeverity.Error)
            {
                Description = Resources.SIPEndpointsInvalid
            }, 7);

            // Fails when the codec list is null or empty.
            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CodecRequired, new RuleArgs(Properties.AudioCodecsSupported.Name, RuleSeverity.Error, Resources.ErrorMinimumCodecs), 1);

            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CheckSRTPPassphrase,
                new RuleArgs("SRTPCertPass", RuleSeverity.Error)
                {
                    Description = Resources.SIPSRTPPassphraseInvalid
                }, 13);
            // Changing IsTLSSupported reruns the passphrase rule, so turning TLS on with no
            // passphrase flags an error at once.
            ValidationRules.AddDependentProperty(SIPMediaServer.Properties.IsTLSSupported, SIPMediaServer.Properties.SRTPCertPass);

            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CheckSipPortRange,
                new RuleArgs("Use_SIP_Port_Range", RuleSeverity.Error)
                {
                    Description = Resources.SIPPortRangeInvalid
                }, 16);
            // The true argument is passed to AddDependentProperty, the same as for the other range
            // bounds below.
            ValidationRules.AddDependentProperty(SIPMediaServer.Properties.Use_SIP_Port_Range, SIPMediaServer.Properties.SIP_Port_Range_Min, true);
            ValidationRules.AddDependentProperty(SIPMediaServer.Properties.Use_SIP_Port_Range, SIPMediaServer.Properties.SIP_Port_Range_Max, true);

            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CheckRtpAudioPortRange,
                new RuleArgs("Use_RTP_Port_Ranges", RuleSeverity.Error)
                {
                    Description = Resources.SIPRtpAudioPortRangeInvalid
                }, 17);
            ValidationRules.AddDependentProperty(SIPMediaServer.Properties.Use_RTP_Port_Ranges, SIPMediaServer.Properties.RTP_Audio_Port_Range_Min, true);
            ValidationRules.AddDependentProperty(SIPMediaServer.Properties.Use_RTP_Port_Ranges, SIPMediaServer.Properties.RTP_Audio_Port_Range_Max, true);

            // Two rules share the ServerType name: CheckServerType raises an error when the type
            // is None, and CheckAllServerTypes raises a warning when types differ.
            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CheckServerType,
                new RuleArgs("ServerType", RuleSeverity.Error)
                {
                    Description = Resources.ServerTypeMustBeSelected
                }, 2);

            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(CheckAllServerTypes,
                new RuleArgs("ServerType", RuleSeverity.Warning)
                {
                    Description = Resources.ServerTypeMustBeTheSame
                }, 2);

            // The description goes through string.Format with no arguments.
            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(IsCTIServerValid,
                new RuleArgs("CTIServer", RuleSeverity.Error)
                {
                    Description = string.Format(Resources.CTIMustBeValidString)
                }, 2);

            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(IsPresenceServerValid,
                new RuleArgs("PresenceServer", RuleSeverity.Error)
                {
                    Description = Resources.PresenceServerMustBeValidString
                }, 2);

            // Typed on MediaServerBase rather than SIPMediaServer, with warning severity, for the
            // MinDigitsDialed property.
            ValidationRules.AddRule<MediaServerBase, RuleArgs>(IsNumberGreaterThanZero,
                new RuleArgs(Properties.MinDigitsDialed.Name, RuleSeverity.Warning)
                {
                    Description = Resources.MinDialingDigitsNotValid,
                }, 12);

            // Digits only, with empty allowed, for the local office number.
            ValidationRules.AddRule<SIPMediaServer, RuleArgs>(IsLocalOfficeNumberValid,
                new RuleArgs(Properties.LocalOfficeNumber.Name, RuleSeverity.Error)
                {
                    Description = Resources.LocalOfficeNumberError,
                }, 1);
        }

        private static bool CheckServerType(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // None is the only value rejected, so Other and every real PBX type pass.
            return aEntity.ServerType != PbxType.None;
        }

        private static bool CheckAllServerTypes(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // Warns when any server in the offboard voice-only lookup has a ServerType different
            // from this one; an empty lookup passes.
            return !LookUpManager.MediaServerOffboardVoiceOnly.Cast<SIPMediaServer>().Any(ms => ms.ServerType != aEntity.ServerType);
        }

        private static bool CodecRequired(SIPMediaServer target, RuleArgs e)
        {
            // We need to add our check here to do this validation.
            return !target.AudioCodecsSupported.IsNullOrEmpty();
        }

        /// <summary>
        /// Validates each endpoint first so their IsValid values are current, then groups endpoints
        /// by LineUri. It fails if any endpoint is invalid or two endpoints share a LineUri, e.g.
        /// two lines both using the same URI. It reads mEndpointHelper directly, which holds a
        /// value because EndpointHelper was already touched earlier in the method.
        /// </summary>
        private static bool CheckEndpointsAreValid(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // Ensure the endpoint is valid.
            aEntity.EndpointHelper.Members.ToList().ForEach(e => e.Validate());

            // We need to do additional check for duplicates before we check that we are all valid.
            EndpointCollection endpoints = aEntity.mEndpointHelper.Members;

            // ReSharper disable ConvertClosureToMethodGroup
            var duplicates = 
                from c in endpoints
                group c by c.LineUri
                into g
                where g.Count() > 1
                select g;
            // ReSharper restore ConvertClosureToMethodGroup

            return aEntity.EndpointHelper.Members.All(m => m.IsValid) && !duplicates.Any();
        }

        /// <summary>
        /// A CTI server passes in three cases. It may be empty while the PBX type does not enable
        /// CTI. It may be an absolute, well-formed URI that passes ContainsMoreThanOne(':'). Or,
        /// checked separately, it may be empty with ServerType Other. Any other value fails.
        /// </summary>
        private static bool IsCTIServerValid(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            bool isValid = (!IsCTIServerEnabled(aEntity, aArgs) && string.IsNullOrEmpty(aEntity.CTIServer)) || (Uri.IsWellFormedUriString(aEntity.CTIServer, UriKind.Absolute) && aEntity.CTIServer.ContainsMoreThanOne(':').Equals(true));

            // This override applies only to the Other type; there an empty CTI server passes even
            // though IsCTIServerEnabled is false for Other anyway.
            if (string.IsNullOrEmpty(aEntity.CTIServer) && aEntity.ServerType == PbxType.Other)
            {
                // We're allowing the server type to be other and the CTIServer is empty.
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Null or empty passes; otherwise every character must satisfy Char.IsDigit. So "0123"
        /// passes and "01-23" fails.
        /// </summary>
        private static bool IsLocalOfficeNumberValid(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            if (string.IsNullOrEmpty(aEntity.LocalOfficeNumber))
                return true;
            return aEntity.LocalOfficeNumber.All(Char.IsDigit);
        }

        private static bool IsPresenceServerValid(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // With ServerType Other, the presence server must be an absolute, well-formed URI.
            bool isValid = aEntity.ServerType == PbxType.Other && Uri.IsWellFormedUriString(aEntity.PresenceServer, UriKind.Absolute);

            // With any type other than Other, only an empty value passes. A non-empty value there
            // fails, and the can-write rule also blocks editing it.
            if (string.IsNullOrEmpty(aEntity.PresenceServer) && aEntity.ServerType != PbxType.Other)
            {
                // We're allowing the server type to be not other and the PresenceServer is empty.
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Can-write check for the SIP bounds. It casts the base type to SIPMediaServer, so it
        /// assumes the rule is only ever applied to this type.
        /// </summary>
        private static bool IsUseSipPortRangeEnabled(MediaServerBase server, RuleArgs args)
        {
            return ((SIPMediaServer)server).Use_SIP_Port_Range;
        }

        private static bool IsUseRtpPortRangeEnabled(MediaServerBase server, RuleArgs args)
        {
            return ((SIPMediaServer)server).Use_RTP_Port_Ranges;
        }

        /// <summary>
        /// CTI settings are writable and required only for these six PBX types; None, Other and any
        /// unlisted type disable them.
        /// </summary>
        private static bool IsCTIServerEnabled(MediaServerBase server, RuleArgs args)
        {
            SIPMediaServer sipServer = (SIPMediaServer)server;

            // Reads the field rather than ServerType, giving the same value without going through
            // the property getter.
            return sipServer.mPbxType == PbxType.A400 ||
                   sipServer.mPbxType == PbxType.A5000 ||
                   sipServer.mPbxType == PbxType.MiVoiceConnect || 
                   sipServer.mPbxType == PbxType.MXOne || 
                   sipServer.mPbxType == PbxType.OpenScapeVoice ||
                   sipServer.mPbxType == PbxType.OpenScape4000;
        }

        /// <summary>
        /// The presence server is writable only for Other, the same type that IsPresenceServerValid
        /// requires a URI for.
        /// </summary>
        private static bool IsPresenceServerEnabled(MediaServerBase server, RuleArgs args)
        {
            SIPMediaServer sipServer = (SIPMediaServer)server;

            return sipServer.mPbxType == PbxType.Other;
        }

        private static bool CheckSRTPPassphrase(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // Passes when TLS is off, or when TLS is on and a passphrase is present.
            return (!aEntity.IsTLSSupported ||
                    !string.IsNullOrEmpty(aEntity.SRTPCertPass));
        }

        private static bool CheckSipPortRange(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // Passes when the range is unused, or when min ≤ max inclusive. For example 5060 to
            // 5080 passes and 5080 to 5060 fails; zero or out-of-range ports are not checked here.
            return (!aEntity.Use_SIP_Port_Range ||
                    aEntity.SIP_Port_Range_Min <= aEntity.SIP_Port_Range_Max);
        }

        private static bool CheckRtpAudioPortRange(SIPMediaServer aEntity, RuleArgs aArgs)
        {
            // Same inclusive comparison for the RTP audio bounds, skipped while
            // Use_RTP_Port_Ranges is false.
            return (!aEntity.Use_RTP_Port_Ranges ||
                    aEntity.RTP_Audio_Port_Range_Min <= aEntity.RTP_Audio_Port_Range_Max);
        }

        /// <summary>
        /// Handler for the restore-complete event. It reloads media server commands only when the
        /// license covers SIPCC.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void ReloadFreeSwitchCommands()
        {
            try
            {
                // The license is read at event time, so a license change after registration takes
                // effect on the next restore.
                var licenseInfo = LicenseTracker.Get().GetLicenseInformation();
                if (licenseInfo.IsLicensedForSIPCC)
                {
                    // Logged before the reload so the log shows that the restore triggered it.
                    Logger.Log(Level.Informational, "Restore Complete, reloading freeswitch commands ");

                    // If there are any mediaservers we have to reload my.conf.xml file
                    SIPAdapterHelper.EnforceReloadCommands();
                }
            }
            catch (Exception err)
            {
                // Any exception, from the license lookup or the reload, is logged here and not
                // rethrown into the event source.
                Logger.Log(err);
            }
        }

        /// <summary>
        /// Registers the PropertyInfo for every field and maps it to its column. Properties with a
        /// LinkedProperty come from the join table, matched on Pkey = FKNode; the rest come from
        /// the node table itself.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Called from SIPMediaServer's static constructor. It copies the Name and ID column
            /// names onto the base entity's property set, so ID maps to "Pkey" there too.
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerBase>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerBase>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Guards the lazy build of mPropInfoLookup in GetAll.
            /// </summary>
            private static readonly object lLookupSync = new object();
            /// <summary>
            /// Filled once on the first GetAll and then returned to every caller as the same
            /// dictionary instance.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Looks the name up with the Dictionary indexer, so an unknown name throws
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Built only on the first call; later calls take the lock and return the same
                    // dictionary.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Reads the registered properties from the shared Local instance, so no
                        // record has to be loaded to list them.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            // Keyed by property name; a later property with the same name
                            // overwrites an earlier one.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }

            /// <summary>
            /// A Guid key stored in the join table; InsertUpdateCommandSetup writes Guid.Empty here
            /// as null.
            /// </summary>
            public static PropertyInfo<Guid> FKGateway =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("FKGateway", "FKGateway")
                    {
                        FieldName = "FKGateway",
                        FieldType = typeof(Guid),
                        LinkedProperty = new PropertyInfo<Guid>("FKGateway", "FKGateway", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "FKGateway",
                            FieldType = typeof(Guid),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// The property holds a List&lt;AudioCodecs&gt;, but its field type is string, which
            /// matches the comma-joined text the converter produces. The default is a new empty
            /// list.
            /// </summary>
            public static PropertyInfo<List<AudioCodecs>> AudioCodecsSupported =
                RegisterProperty<List<AudioCodecs>>(typeof(SIPMediaServer),
                    new PropertyInfo<List<AudioCodecs>>("AudioCodecsSupported", "AudioCodecsSupported", new List<AudioCodecs>())
                    {
                        FieldName = "AudioCodecsSupported",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<List<AudioCodecs>>("AudioCodecsSupported", "AudioCodecsSupported", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "AudioCodecsSupported",
                            FieldType = typeof(List<AudioCodecs>),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            public static PropertyInfo<bool> IsDirectMediaEnabled =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IsDirectMediaEnabled", "IsDirectMediaEnabled", false)
                    {
                        FieldName = "IsDirectMediaEnabled",
                        FieldType = typeof(bool),
                        LinkedProperty = new PropertyInfo<bool>("IsDirectMediaEnabled", "IsDirectMediaEnabled", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "IsDirectMediaEnabled",
                            FieldType = typeof(bool),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// The column is IsTLS_Supported while the property is IsTLSSupported; the
            /// PropertyMetadata attribute uses the column name.
            /// </summary>
            public static PropertyInfo<bool> IsTLSSupported =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IsTLSSupported", "IsTLSSupported")
                    {
                        FieldName = "IsTLS_Supported",
                        FieldType = typeof(bool),
                        LinkedProperty = new PropertyInfo<bool>("IsTLS_Supported", "IsTLSSupported", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "IsTLS_Supported",
                            FieldType = typeof(bool),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// The column SRTP_Cert_Pass holds the encrypted passphrase; the default is empty.
            /// </summary>
            public static PropertyInfo<string> SRTPCertPass =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("SRTPCertPass", "SRTPCertPass", String.Empty)
                    {
                        FieldName = "SRTP_Cert_Pass",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("SRTP_Cert_Pass", "SRTPCertPass", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "SRTP_Cert_Pass",
                            FieldType = typeof(string),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// The flag and the two bounds below share the join-table mapping; both bounds default
            /// to 0.
            /// </summary>
            public static PropertyInfo<bool> Use_SIP_Port_Range =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("Use_SIP_Port_Range", "Use_SIP_Port_Range")
                    {
                        FieldName = "Use_SIP_Port_Range",
                        FieldType = typeof(bool),
                        LinkedProperty = new PropertyInfo<bool>("Use_SIP_Port_Range", "Use_SIP_Port_Range", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "Use_SIP_Port_Range",
                            FieldType = typeof(bool),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            public static PropertyInfo<int> SIP_Port_Range_Min =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("SIP_Port_Range_Min", "SIP_Port_Range_Min", 0)
                    {
                        FieldName = "SIP_Port_Range_Min",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<int>("SIP_Port_Range_Min", "SIP_Port_Range_Min", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "SIP_Port_Range_Min",
                            FieldType = typeof(int),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            public static PropertyInfo<int> SIP_Port_Range_Max =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("SIP_Port_Range_Max", "SIP_Port_Range_Max", 0)
                    {
                        FieldName = "SIP_Port_Range_Max",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<int>("SIP_Port_Range_Max", "SIP_Port_Range_Max", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "SIP_Port_Range_Max",
                            FieldType = typeof(int),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// The RTP flag and its two audio bounds follow the same pattern as the SIP range.
            /// </summary>
            public static PropertyInfo<bool> Use_RTP_Port_Ranges =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("Use_RTP_Port_Ranges", "Use_RTP_Port_Ranges")
                    {
                        FieldName = "Use_RTP_Port_Ranges",
                        FieldType = typeof(bool),
                        LinkedProperty = new PropertyInfo<bool>("Use_RTP_Port_Ranges", "Use_RTP_Port_Ranges", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "Use_RTP_Port_Ranges",
                            FieldType = typeof(bool),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            public static PropertyInfo<int> RTP_Audio_Port_Range_Min =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("RTP_Audio_Port_Range_Min", "RTP_Audio_Port_Range_Min", 0)
                    {
                        FieldName = "RTP_Audio_Port_Range_Min",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<int>("RTP_Audio_Port_Range_Min", "RTP_Audio_Port_Range_Min", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "RTP_Audio_Port_Range_Min",
                            FieldType = typeof(int),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            public static PropertyInfo<int> RTP_Audio_Port_Range_Max =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("RTP_Audio_Port_Range_Max", "RTP_Audio_Port_Range_Max", 0)
                    {
                        FieldName = "RTP_Audio_Port_Range_Max",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<int>("RTP_Audio_Port_Range_Max", "RTP_Audio_Port_Range_Max", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "RTP_Audio_Port_Range_Max",
                            FieldType = typeof(int),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// CTIServer and PresenceServer both default to empty strings, which their rules accept
            /// for most PBX types.
            /// </summary>
            public static PropertyInfo<string> CTIServer =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("CTIServer", "CTIServer", string.Empty)
                    {
                        FieldName = "CTIServer",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("CTIServer", "CTIServer", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "CTIServer",
                            FieldType = typeof(string),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            public static PropertyInfo<string> PresenceServer =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("PresenceServer", "PresenceServer", string.Empty)
                    {
                        FieldName = "PresenceServer",
                        FieldType = typeof(string),
                        LinkedProperty = new PropertyInfo<string>("PresenceServer", "PresenceServer", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "PresenceServer",
                            FieldType = typeof(string),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// The registered default is Other and the stored field type is int, while the instance
            /// field mPbxType starts at None.
            /// </summary>
            public static PropertyInfo<PbxType> ServerType =
                RegisterProperty<PbxType>(typeof(SIPMediaServer),
                    new PropertyInfo<PbxType>("ServerType", "ServerType", PbxType.Other)
                    {
                        FieldName = "ServerType",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<PbxType>("ServerType", "ServerType", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "ServerType",
                            FieldType = typeof(PbxType),
                            SecondaryTableName = cJoinTableName,
                            PrimaryJoinFieldName = "Pkey",
                            SecondaryJoinFieldName = "FKNode",
                        }
                    });

            /// <summary>
            /// From here on, properties without a LinkedProperty map straight to columns of the
            /// node table.
            /// </summary>
            public static PropertyInfo<string> ReplyTemplateLocation =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("ReplyTemplateLocation", "ReplyTemplateLocation", string.Empty) { FieldName = "ReplyTemplateLocation", FieldType = typeof(string) });

            public static PropertyInfo<bool> CloudlinkEnabled =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("CloudlinkEnabled", "CloudlinkEnabled", false) { FieldName = "CloudlinkEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<bool> EnabledForAlarms =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("EnabledForAlarms", "EnabledForAlarms", false) { FieldName = "EnabledForAlarms", FieldType = typeof(bool) });

            public static PropertyInfo<bool> EnableManualSummary =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("EnableManualSummary", "EnableManualSummary", false) { FieldName = "EnableManualSummary", FieldType = typeof(bool) });

            public static PropertyInfo<bool> EnableMaintenanceSummary =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("EnableMaintenanceSummary", "EnableMaintenanceSummary", false) { FieldName = "EnableMaintenanceSummary", FieldType = typeof(bool) });

            /// <summary>
            /// The property is named ComputerRefID while its column is FKComputerName.
            /// </summary>
            public static PropertyInfo<Guid> ComputerRefID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("ComputerRefID", "ComputerRefID", Guid.Empty) { FieldName = "FKComputerName", FieldType = typeof(Guid) });

            public static PropertyInfo<int> IPPort =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("IPPort", "IPPort", 0) { FieldName = "IPPort", FieldType = typeof(int) });

            public static PropertyInfo<string> IPAddress =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("IPAddress", "IPAddress", string.Empty) { FieldName = "IPAddress", FieldType = typeof(string) });

            public static PropertyInfo<string> SubnetMask =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("SubnetMask", "SubnetMask", string.Empty) { FieldName = "SubnetMask", FieldType = typeof(string) });

            /// <summary>
            /// The enum is stored as an int column.
            /// </summary>
            public static PropertyInfo<PortState> MediaState =
                RegisterProperty<PortState>(typeof(SIPMediaServer),
                    new PropertyInfo<PortState>("MediaState", "MediaState", default(PortState)) { FieldName = "MediaState", FieldType = typeof(int) });

            /// <summary>
            /// The three audit settings are enums stored in int columns whose names differ from the
            /// property names.
            /// </summary>
            public static PropertyInfo<AuditTimeType> AuditHoldingCalls =
                RegisterProperty<AuditTimeType>(typeof(SIPMediaServer),
                    new PropertyInfo<AuditTimeType>("AuditHoldingCalls", "AuditHoldingCalls", AuditTimeType.None) { FieldName = "FKAuditHoldingCallsAfterXXSecs", FieldType = typeof(int) });

            public static PropertyInfo<AuditTimeType> AuditSecondaryCalls =
                RegisterProperty<AuditTimeType>(typeof(SIPMediaServer),
                    new PropertyInfo<AuditTimeType>("AuditSecondaryCalls", "AuditSecondaryCalls", AuditTimeType.None) { FieldName = "FKAuditSecondaryLineCallsAfterXXSecs", FieldType = typeof(int) });

            public static PropertyInfo<AuditTimeType> AuditPrimeLineCalls =
                RegisterProperty<AuditTimeType>(typeof(SIPMediaServer),
                    new PropertyInfo<AuditTimeType>("AuditPrimeLineCalls", "AuditPrimeLineCalls", AuditTimeType.None) { FieldName = "FKAuditPrimeLineCallsAfterXXSecs", FieldType = typeof(int) });

            public static PropertyInfo<string> PostfixDigits =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("PostfixDigits", "PostfixDigits", string.Empty) { FieldName = "PostfixDigits", FieldType = typeof(string) });

            public static PropertyInfo<string> PrefixDigits =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("PrefixDigits", "PrefixDigits", string.Empty) { FieldName = "PrefixDigits", FieldType = typeof(string) });

            /// <summary>
            /// One of the join-table properties, linked like the port range fields, with an empty
            /// default.
            /// </summary>
            public static PropertyInfo<string> LocalOfficeNumber =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("LocalOfficeNumber", "LocalOfficeNumber", string.Empty)
                    {
                        FieldName = "LocalOfficeNumber",
                        FieldType = typeof(string),
                        LinkedProperty =
                            new PropertyInfo<string>("LocalOfficeNumber", "LocalOfficeNumber",
                                RelationshipTypes.LinkedPrimitive)
                            {
                                FieldName = "LocalOfficeNumber",
                                FieldType = typeof(string),
                                SecondaryTableName = cJoinTableName,
                                PrimaryJoinFieldName = "Pkey",
                                SecondaryJoinFieldName = "FKNode",
                            }
                    });

            /// <summary>
            /// The property names differ from their columns, MaximumDigits and MinimumDigits;
            /// MinDigitsDialed has a warning rule in AddBusinessRules.
            /// </summary>
            public static PropertyInfo<int> MaxDigitsDialed =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("MaxDigitsDialed", "MaxDigitsDialed", 0) { FieldName = "MaximumDigits", FieldType = typeof(int) });

            public static PropertyInfo<int> MinDigitsDialed =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("MinDigitsDialed", "MinDigitsDialed", 0) { FieldName = "MinimumDigits", FieldType = typeof(int) });

            public static PropertyInfo<Guid> CountryRefID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("CountryRefID", "CountryRefID", Guid.Empty) { FieldName = "FkCountry", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> AreaCodeID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("AreaCodeID", "AreaCodeID", Guid.Empty) { FieldName = "FkAreaCode", FieldType = typeof(Guid) });

            /// <summary>
            /// A TimeSpan property whose column is declared as int.
            /// </summary>
            public static PropertyInfo<TimeSpan> AgentRingingStateTime =
                RegisterProperty<TimeSpan>(typeof(SIPMediaServer),
                    new PropertyInfo<TimeSpan>("AgentRingingStateTime", "AgentRingingStateTime", TimeSpan.Zero) { FieldName = "AgentRingingStateTime", FieldType = typeof(int) });

            public static PropertyInfo<bool> IsLicensedForVoice =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IsLicensedForVoice", "IsLicensedForVoice", false) { FieldName = "IsLicensedForVoice", FieldType = typeof(bool) });

            public static PropertyInfo<bool> IsLicensedForCallAccounting =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IsLicensedForCallAccounting", "IsLicensedForCallAccounting", false) { FieldName = "IsLicensedForCallAccounting", FieldType = typeof(bool) });

            /// <summary>
            /// The display names for Password and Username come from Resources rather than
            /// literals.
            /// </summary>
            public static PropertyInfo<string> Password =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("Password", Resources.Password, string.Empty) { FieldName = "Password", FieldType = typeof(string) });

            public static PropertyInfo<string> Username =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("Username", Resources.Username, string.Empty) { FieldName = "UserName", FieldType = typeof(string) });

            public static PropertyInfo<int> DefaultCOR =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("DefaultCOR", "DefaultCOR", 0) { FieldName = "DefaultCOR", FieldType = typeof(int) });

            public static PropertyInfo<Guid> ClusterNameRefId =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("ClusterNameRefId", "ClusterNameRefId", Guid.Empty) { FieldName = "FKClusterName", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> FailOverMediaServerRefId =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("FailOverMediaServerRefId", Resources.FailoverMediaServer, Guid.Empty) { FieldName = "FKFailOver", FieldType = typeof(Guid) });

            /// <summary>
            /// Defaults to null and is stored in a string column.
            /// </summary>
            public static PropertyInfo<RecorderName> CallRecorderType =
                RegisterProperty<RecorderName>(typeof(SIPMediaServer),
                    new PropertyInfo<RecorderName>("CallRecorderType", "CallRecorderType", null) { FieldName = "CallRecorderType", FieldType = typeof(string) });

            public static PropertyInfo<DataTable> CallRecorderConnectionInfo =
                RegisterProperty<DataTable>(typeof(SIPMediaServer),
                    new PropertyInfo<DataTable>("CallRecorderConnectionInfo", "CallRecorderConnectionInfo", null) { FieldName = "CallRecorderConnectionInfo", FieldType = typeof(string) });

            public static PropertyInfo<string> OutboundDialingPrefix =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("OutboundDialingPrefix", "OutboundDialingPrefix", string.Empty) { FieldName = "OutboundDialingPrefix", FieldType = typeof(string) });

            public static PropertyInfo<bool> IgnoreAllAgentSecondaryLines =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IgnoreAllAgentSecondaryLines", "IgnoreAllAgentSecondaryLines", false) { FieldName = "IgnoreAllAgentSecondaryLines", FieldType = typeof(bool) });

            /// <summary>
            /// Unlike the other links, this one joins the node's FKNodeType to the Pkey of
            /// tblLookup_NodeType and reads FKNodeFamily from there.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType =
                RegisterProperty<NodeFamilies>(typeof(SIPMediaServer),
                    new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies))
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(int),
                        LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.LinkedPrimitive)
                        {
                            FieldName = "FKNodeFamily",
                            FieldType = typeof(NodeFamilies),
                            SecondaryTableName = "tblLookup_NodeType",
                            PrimaryJoinFieldName = "FKNodeType",
                            SecondaryJoinFieldName = "Pkey",
                        }
                    });

            /// <summary>
            /// Defaults to AgentExtensionGateway and is stored in the MediaServerController int
            /// column.
            /// </summary>
            public static PropertyInfo<MediaServerFunction> MediaServerFunctionType =
                RegisterProperty<MediaServerFunction>(typeof(SIPMediaServer),
                    new PropertyInfo<MediaServerFunction>("MediaServerFunctionType", "MediaServerFunctionType", MediaServerFunction.AgentExtensionGateway) { FieldName = "MediaServerController", FieldType = typeof(int) });

            /// <summary>
            /// WriteToFreeswitch skips all checking and writing when this is true.
            /// </summary>
            public static PropertyInfo<bool> IsHistorical =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IsHistorical", Resources.IsHistorical, false) { FieldName = "IsHistorical", FieldType = typeof(bool) });

            public static PropertyInfo<string> SilentMonitor =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("SilentMonitor", "SilentMonitor", string.Empty) { FieldName = "SilentMonitor", FieldType = typeof(string) });

            public static PropertyInfo<Guid> CarrierPlanRefID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("CarrierPlanRefID", "CarrierPlanRefID", Guid.Empty) { FieldName = "CallCosting_DefaultCarrierPlanID", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> MisyncSkipSynchronization =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("MisyncSkipSynchronization", "MisyncSkipSynchronization", false) { FieldName = "MisyncSkipSync", FieldType = typeof(bool) });

            /// <summary>
            /// Defaults to default(DateTime).
            /// </summary>
            public static PropertyInfo<DateTime> MisyncLastSyncTime =
                RegisterProperty<DateTime>(typeof(SIPMediaServer),
                    new PropertyInfo<DateTime>("MisyncLastSyncTime", "MisyncLastSyncTime", default(DateTime)) { FieldName = "MisyncLastSyncTime", FieldType = typeof(DateTime) });

            public static PropertyInfo<NodeTypes> MediaServerType =
                RegisterProperty<NodeTypes>(typeof(SIPMediaServer),
                    new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes)) { FieldName = "FKNodeType", FieldType = typeof(int) });

            public static PropertyInfo<int> NodeID =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("NodeID", "NodeID", 0) { FieldName = "NodeID", FieldType = typeof(int) });

            public static PropertyInfo<Guid> SiteRefId =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "FKSite", FieldType = typeof(Guid) });

            public static PropertyInfo<int> DataAlarmTimeOutMinutes =
                RegisterProperty<int>(typeof(SIPMediaServer),
                    new PropertyInfo<int>("DataAlarmTimeOutMinutes", "DataAlarmTimeOutMinutes", 0) { FieldName = "DataAlarmTimeOutMinutes", FieldType = typeof(int) });

            public static PropertyInfo<Guid> FKSchedule =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("FKSchedule", "FKSchedule", Guid.Empty) { FieldName = "FKSchedule", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> AllowAgentPreview =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("AllowAgentPreview", "AllowAgentPreview", false) { FieldName = "AllowAgentPreview", FieldType = typeof(bool) });

            /// <summary>
            /// The inbound and outbound workflow references carry GuidRequired rules, so Guid.Empty
            /// fails validation.
            /// </summary>
            public static PropertyInfo<Guid> InboundRoutingWorkflowRefID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("InboundRoutingWorkflowRefID", "InboundRoutingWorkflowRefID", Guid.Empty) { FieldName = "FKInboundRoutingWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> OutboundRoutingWorkflowRefID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("OutboundRoutingWorkflowRefID", "OutboundRoutingWorkflowRefID", Guid.Empty) { FieldName = "FKOutboundRoutingWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> AgentGreetingWorkflowRefID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("AgentGreetingWorkflowRefID", "AgentGreetingWorkflowRefID", Guid.Empty) { FieldName = "FKAgentGreetingWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", Guid.Empty) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> IsTraceReportingEnabled =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("IsTraceReportingEnabled", "IsTraceReportingEnabled", false) { FieldName = "IsTraceReportingEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<bool> CreditUnansweredCalls =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("CreditUnansweredCalls", "CreditUnansweredCalls", false) { FieldName = "DoCreditNonAnsOutboundCalls", FieldType = typeof(bool) });

            public static PropertyInfo<bool> EnterpriseOperates24hrs =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("EnterpriseOperates24hrs", "EnterpriseOperates24hrs", false) { FieldName = "Is24HourEnabled", FieldType = typeof(bool) });

            public static PropertyInfo<bool> StartAwayTimerOnCallEnd =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("StartAwayTimerOnCallEnd", "StartAwayTimerOnCallEnd", false) { FieldName = "MkbDndStartOnlyAfterCallIsOver", FieldType = typeof(bool) });

            public static PropertyInfo<string> RingtoneAudioFile =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("RingtoneAudioFile", "RingtoneAudioFile", string.Empty) { FieldName = "RingtoneAudioFile", FieldType = typeof(string) });

            /// <summary>
            /// The workflow objects and the error and warning flags below have empty field names
            /// and display names.
            /// </summary>
            public static PropertyInfo<Callflow> InboundWorkflow =
                RegisterProperty<Callflow>(typeof(SIPMediaServer),
                    new PropertyInfo<Callflow>("InboundWorkflow", "", new Callflow()) { FieldName = "", FieldType = typeof(Callflow) });

            public static PropertyInfo<Callflow> OutboundWorkflow =
                RegisterProperty<Callflow>(typeof(SIPMediaServer),
                    new PropertyInfo<Callflow>("OutboundWorkflow", "", new Callflow()) { FieldName = "", FieldType = typeof(Callflow) });

            public static PropertyInfo<Callflow> AgentGreetingWorkflow =
                RegisterProperty<Callflow>(typeof(SIPMediaServer),
                    new PropertyInfo<Callflow>("AgentGreetingWorkflow", "", new Callflow()) { FieldName = "", FieldType = typeof(Callflow) });

            /// <summary>
            /// The AddBusinessRules TrueValueValidation rules act on these flags, with Error
            /// severity for the HasErrors flags and Warning for HasWarnings.
            /// </summary>
            public static PropertyInfo<bool> InboundRoutingWorkflowHasErrors =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("InboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> OutboundRoutingWorkflowHasErrors =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("OutboundRoutingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> AgentGreetingWorkflowHasErrors =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("AgentGreetingWorkflowHasErrors", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> InboundRoutingWorkflowHasWarnings =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("InboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> OutboundRoutingWorkflowHasWarnings =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("OutboundRoutingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            public static PropertyInfo<bool> AgentGreetingWorkflowHasWarnings =
                RegisterProperty<bool>(typeof(SIPMediaServer),
                    new PropertyInfo<bool>("AgentGreetingWorkflowHasWarnings", "", false) { FieldName = "", FieldType = typeof(bool) });

            /// <summary>
            /// ID maps to the Pkey column, which is also the primary join field of every linked
            /// property above.
            /// </summary>
            public static PropertyInfo<Guid> ID =
                RegisterProperty<Guid>(typeof(SIPMediaServer),
                    new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });

            /// <summary>
            /// The StringRequired rule in AddBusinessRules checks this property, and Initialize
            /// copies its field name to the base entity.
            /// </summary>
            public static PropertyInfo<string> Name =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });

            /// <summary>
            /// The audit columns are CreatedOn and ModifiedOn, and InsertUpdateCommandSetup passes
            /// all four audit values.
            /// </summary>
            public static PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(typeof(SIPMediaServer),
                    new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime)) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(typeof(SIPMediaServer),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy =
                RegisterProperty<string>(typeof(SIPMediaServer),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
        }
    }
}
