/*
 * Represents one site's configuration as a persisted business entity. The nested Properties class
 * registers each value with its database column, and the speech values are linked to a second
 * table. LoadFields fills the backing fields from a query result, while AdditionalParams and
 * InsertUpdateQueryPostOp write them back, the speech columns through a stored procedure. Callback
 * settings are a lazily fetched child whose property changes mark the site changed; the child is
 * saved before the site and marked clean after it. Once the row is written, a new site gets
 * default and sample IVR workflows chosen by licence, and a saved site whose VWM licence moves to
 * Premium gets the premium set; deleting a site first deletes its media servers and afterwards
 * removes its workflow activity folder.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using S = jaltaRen.BAL.Settings.Common;
using DbWrapper = jaltaRen.Configuration.BusinessObjects.Reusable.DbWrapper;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

#region Site

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    [Serializable]
    public partial class Sites : Entity<Sites>
    {

        #region Fields

        /// <summary>
        /// Backs EnterpriseRefId (column FKEnterprise); a business rule rejects an empty GUID here.
        /// </summary>
        private Guid mEnterpriseRefId;
        private bool mIsSmartAlgorithmsEnabled;
        private string mMailServer;
        private bool mIsChatEnabled;
        private bool mIsAgentGreetingEnabled;
        private Guid mClockingMediaServerRefId;
        /// <summary>
        /// Backs the SmtpServerId property, stored in the FKSmtpServer column; the field and
        /// property names differ.
        /// </summary>
        private Guid mSmtpServerkey;
        /// <summary>
        /// Key of the callback settings record. Guid.Empty means none exists yet, in which case
        /// GetCallbackSettings creates one and stores its ID here directly, bypassing the property
        /// setter.
        /// </summary>
        private Guid mCallbackSettingsRefId;
        /// <summary>
        /// Backs DefaultServerRefId; a validation rule requires a non-empty GUID before the site is
        /// valid.
        /// </summary>
        private Guid mDefaultServerRefId;
        /// <summary>
        /// Cached callback settings object, null until GetCallbackSettings or LoadCallbackSettings
        /// fills it; once filled, its PropertyChanged event is wired to CallbackSettingsChanged.
        /// </summary>
        private CallbackGlobal mCallbackSettings;
        private VWMDestinationType mVwmDefaultDestinationType;
        private bool mSetReasonCodeInCollaboration;
        /// <summary>
        /// Addresses of the text-to-speech and speech-recognition servers, kept in the linked
        /// speech table and checked as IP addresses only when non-empty.
        /// </summary>
        private string mIpAddressTTS;
        private string mIpAddressASR;
        /// <summary>
        /// Created lazily by the SpeechSynthesisVoices property below and null until first access.
        /// </summary>
        private MembershipHelper<Sites, SpeechSynthesisVoiceCollection, SpeechSynthesisVoice> speechSynthesisVoices;

        /// <summary>The site's text-to-speech voices, made on first use with this site as parent.</summary>
        [Browsable(false)]
        public MembershipHelper<Sites, SpeechSynthesisVoiceCollection, SpeechSynthesisVoice> SpeechSynthesisVoices
        {
            get
            {
                // On first access the helper gets this site as parent, the shared database wrapper
                // and the site's change-notification and parameter delegates, so voice membership
                // edits are reported and persisted through this entity. Later calls return the
                // same instance.
                return speechSynthesisVoices ?? (speechSynthesisVoices = new SiteMembershipHelper
                {
                    Parent = this, DbWrapper = mDbWrapper, PropertyHasChanged = PropertyHasChanged, OnPropertyChanged = OnPropertyChanged, AddParams = AddParams
                });
            }
        }
        /// <summary>
        /// Time zone and language starting values for a new instance; LoadFields overwrites them
        /// from the FKTimeZone and FKLanguage columns.
        /// </summary>
        private TimeZoneRegionFromDB mTimeZoneRefId = TimeZoneRegionFromDB.Eastern;
        private Languages mLanguageRefId = Languages.English_UnitedStates;
        private string mVwmDefaultDestination = string.Empty;
        /// <summary>
        /// Licence value as last read by LoadFields; InsertUpdateQueryPostOp compares it with the
        /// current licence to detect an upgrade to Premium on an existing site.
        /// </summary>
        private EnterpriseVWMLicense mVwmLicense_Previous = EnterpriseVWMLicense.None;
        private EnterpriseVWMLicense mVwmLicense = EnterpriseVWMLicense.None;
        /// <summary>
        /// Case-handling day counts start at 14, 7 and 3 for a new site and are replaced by
        /// LoadFields for a loaded one.
        /// </summary>
        private int mDaysBeforeResolvingCasesWaitingForCustomerInput = 14;
        private int mDaysBeforeClosingResolvedCases = 7;
        private int mMaxDaysToSearchBackForReusableOpenCase = 3;
        /// <summary>
        /// Starting speech server and client ports for a new site; LoadFields replaces each of the
        /// four from the speech table.
        /// </summary>
        private int mServerPortTTS = 5060;
        private int mClientPortTTS = 5090;
        private int mServerPortASR = 5060;
        private int mClientPortASR = 5090;

        #endregion

        #region Construction

        /// <summary>
        /// Runs once per type before first use. It sets the table name and device type and copies
        /// the Name and ID column names to the base entity. It then registers enum-to-int
        /// converters for the four enum properties whose registrations declare FieldType int, so
        /// these values cross the database boundary as integers.
        /// </summary>
        static Sites()
        {
            SetTableName(@"tblEnterpriseConfig_Site");
            mDeviceType = DeviceTypes.Site;
            // Must run before anything queries through the base entity, because it copies this
            // type's Name and ID column names onto Entity<Sites>.Properties.
            Properties.Initialize();

            PropertyConverter converter = PropertyConverter.GetInstance();
            // Each registration pairs a to-int and a from-int lambda. For example, TimeZoneRefId
            // is written as (int)aTimeZone and read back by casting the stored integer to
            // TimeZoneRegionFromDB.
            converter.Register<jaltaRen.Lookup.TimeZoneRegionFromDB, int> (
                Properties.TimeZoneRefId, 
                (aTimeZone) => (int)aTimeZone, 
                (aInt) => (jaltaRen.Lookup.TimeZoneRegionFromDB) aInt
            );
            converter.Register<jaltaRen.Lookup.Languages, int>(
                Properties.LanguageRefId, 
                (aLanguage) => (int)aLanguage, 
                (aInt) => (jaltaRen.Lookup.Languages)aInt
            );

            converter.Register<VWMDestinationType, int>(
            Properties.VWMDefaultDestinationType, 
            (aType) => (int)aType, 
            (aInt) => (VWMDestinationType)aInt
            );

            converter.Register<EnterpriseVWMLicense, int>(
            Properties.VwmLicense, 
            (aType) => (int)aType, 
            (aInt) => (EnterpriseVWMLicense)aInt
            );
        }

        /// <summary>
        /// Used for new, empty sites. It sets starting values through the property setters, so chat
        /// starts enabled, smart algorithms and agent greeting start disabled, and the mail server
        /// is empty.
        /// </summary>
        private Sites()
        {
            IsSmartAlgorithmsEnabled = false;
            MailServer = string.Empty;
            IsChatEnabled = true;
            IsAgentGreetingEnabled = false;
        }

        internal Sites(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds a site from a query result; aIsChild is handed unchanged to the base constructor.
        /// </summary>
        public Sites(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// Returns a freshly constructed site on every access, never a shared one, so edits to one
        /// result do not reach another.
        /// </summary>
        public static Sites EmptySite
        {
            get { return new Sites(); }
        }

        #endregion

        #region PropertyAccessors

        [PropertyMetadata(@"IsSmartAlgorithmsEnabled")]
        public bool IsSmartAlgorithmsEnabled
        {
            get { return mIsSmartAlgorithmsEnabled; }
            set { SetPropertyValue(ref mIsSmartAlgorithmsEnabled, value, Properties.IsSmartAlgorithmsEnabled); }
        }

        /// <summary>
        /// Stored as an int in FKTimeZone; the converter registered in the static constructor casts
        /// it both ways.
        /// </summary>
        [PropertyMetadata(@"FKTimeZone", FieldType = typeof(int), DefaultValue = @"jaltaRen.Lookup.TimeZoneRegionFromDB.Eastern")]
        public TimeZoneRegionFromDB TimeZoneRefId
        {
            get { return mTimeZoneRefId; }
            set { SetPropertyValue(ref mTimeZoneRefId, value, Properties.TimeZoneRefId); }
        }

        /// <summary>
        /// Stored as an int in FKLanguage. Its value also selects the culture passed to every
        /// default workflow this class creates.
        /// </summary>
        [PropertyMetadata(@"FKLanguage", FieldType = typeof(int), DefaultValue = @"jaltaRen.Lookup.Languages.English_UnitedStates")]
        public Languages LanguageRefId
        {
            get { return mLanguageRefId; }
            set { SetPropertyValue(ref mLanguageRefId, value, Properties.LanguageRefId); }
        }

        [PropertyMetadata(@"MailServer")]
        public string MailServer
        {
            get { return mMailServer; }
            set { SetPropertyValue(ref mMailServer, value, Properties.MailServer); }
        }

        [PropertyMetadata(@"FKEnterprise")]
        public Guid EnterpriseRefId
        {
            get { return mEnterpriseRefId; }
            set { SetPropertyValue(ref mEnterpriseRefId, value, Properties.EnterpriseRefId); }
        }

        [PropertyMetadata(@"EnableCCCChat")]
        public bool IsChatEnabled
        {
            get { return mIsChatEnabled; }
            set { SetPropertyValue(ref mIsChatEnabled, value, Properties.IsChatEnabled); }
        }

        [PropertyMetadata(@"IsAgentGreetingEnabled")]
        public bool IsAgentGreetingEnabled
        {
            get { return mIsAgentGreetingEnabled; }
            set { SetPropertyValue(ref mIsAgentGreetingEnabled, value, Properties.IsAgentGreetingEnabled); }
        }

        /// <summary>
        /// Key of the media server stored in the FKNodeToClockAgainst column.
        /// </summary>
        [PropertyMetadata(@"FKNodeToClockAgainst")]
        public Guid ClockingMediaServerRefId
        {
            get { return mClockingMediaServerRefId; }
            set { SetPropertyValue(ref mClockingMediaServerRefId, value, Properties.ClockingMediaServerRefId); }
        }

        [PropertyMetadata(@"FKCallbackSettings")]
        public Guid CallbackSettingsRefId
        {
            get { return mCallbackSettingsRefId; }
            set { SetPropertyValue(ref mCallbackSettingsRefId, value, Properties.CallbackSettingsRefId); }
        }

        [PropertyMetadata(@"FKDefaultServer")]
        public Guid DefaultServerRefId
        {
            get { return mDefaultServerRefId; }
            set { SetPropertyValue(ref mDefaultServerRefId, value, Properties.DefaultServerRefId); }
        }

        [PropertyMetadata(@"FKSmtpServer")]
        public System.Guid SmtpServerId
        {
            get { return mSmtpServerkey; }
            set { SetPropertyValue(ref mSmtpServerkey, value, Properties.SmtpServerId); }
        }

        [PropertyMetadata(@"SetReasonCodeInCollaboration")]
        public bool SetReasonCodeInCollaboration
        {
            get { return mSetReasonCodeInCollaboration; }
            set { SetPropertyValue(ref mSetReasonCodeInCollaboration, value, Properties.SetReasonCodeInCollaboration); }
        }

        [PropertyMetadata(@"VWMDefaultDestination")]
        public string VWMDefaultDestination
        {
            get { return mVwmDefaultDestination; }
            set { SetPropertyValue(ref mVwmDefaultDestination, value, Properties.VWMDefaultDestination); }
        }
        /// <summary>
        /// Stored as an int and converted by the converter registered in the static constructor.
        /// </summary>
        [PropertyMetadata(@"VWMDefaultDestinationType", FieldType = typeof(int))]
        public VWMDestinationType VWMDefaultDestinationType
        {
            get { return mVwmDefaultDestinationType; }
            set { SetPropertyValue(ref mVwmDefaultDestinationType, value, Properties.VWMDefaultDestinationType); }
        }

        /// <summary>
        /// This and the next five speech properties are declared on the site but linked to
        /// tblEnterpriseConfig_Site_Speech, joined from the site PKey to FKSite. They are written
        /// by the stored procedure call in InsertUpdateQueryPostOp, not through the main row.
        /// </summary>
        [PropertyMetadata(@"IpAddressTTS")]
        [LinkPropertyMetadata(@"IpAddressTTS", @"tblEnterpriseConfig_Site_Speech", @"FKSite", @"PKey")]
        public string IpAddressTTS
        {
            get { return mIpAddressTTS; }
            set { SetPropertyValue(ref mIpAddressTTS, value, Properties.IpAddressTTS); }
        }
        [PropertyMetadata(@"ServerPortTTS")]
        [LinkPropertyMetadata(@"ServerPortTTS", @"tblEnterpriseConfig_Site_Speech", @"FKSite", @"PKey")]
        public int ServerPortTTS
        {
            get { return mServerPortTTS; }
            set { SetPropertyValue(ref mServerPortTTS, value, Properties.ServerPortTTS); }
        }
        [PropertyMetadata(@"ClientPortTTS")]
        [LinkPropertyMetadata(@"ClientPortTTS", @"tblEnterpriseConfig_Site_Speech", @"FKSite", @"PKey")]
        public int ClientPortTTS
        {
            get { return mClientPortTTS; }
            set { SetPropertyValue(ref mClientPortTTS, value, Properties.ClientPortTTS); }
        }
        [PropertyMetadata(@"IpAddressASR")]
        [LinkPropertyMetadata(@"IpAddressASR", @"tblEnterpriseConfig_Site_Speech", @"FKSite", @"PKey")]
        public string IpAddressASR
        {
            get { return mIpAddressASR; }
            set { SetPropertyValue(ref mIpAddressASR, value, Properties.IpAddressASR); }
        }
        [PropertyMetadata(@"ServerPortASR")]
        [LinkPropertyMetadata(@"ServerPortASR", @"tblEnterpriseConfig_Site_Speech", @"FKSite", @"PKey") ]
        public int ServerPortASR
        {
            get { return mServerPortASR; }
            set { SetPropertyValue(ref mServerPortASR, value, Properties.ServerPortASR); }
        }
        [PropertyMetadata(@"ClientPortASR")]
        [LinkPropertyMetadata(@"ClientPortASR", @"tblEnterpriseConfig_Site_Speech", @"FKSite", @"PKey")]
        public int ClientPortASR
        {
            get { return mClientPortASR; }
            set { SetPropertyValue(ref mClientPortASR, value, Properties.ClientPortASR); }
        }

        /// <summary>
        /// Writes are gated by AllowVwmLicenseEdit, registered in AddCanWriteRules, so a saved site
        /// can change this only while its current value is below Standard.
        /// </summary>
        [PropertyMetadata(@"VwmLicense", FieldType = typeof(int))]
        public EnterpriseVWMLicense VwmLicense
        {
            get { return mVwmLicense; }
            set
            {
                SetPropertyValue(ref mVwmLicense, value, Properties.VwmLicense);
            }
        }

        /// <summary>
        /// Each of the three day counts has its own int column and is passed on save by
        /// AdditionalParams.
        /// </summary>
        [PropertyMetadata(@"DaysBeforeResolvingCasesWaitingForCustomerInput", FieldType = typeof(int))]
        public int DaysBeforeResolvingCasesWaitingForCustomerInput
        {
            get { return mDaysBeforeResolvingCasesWaitingForCustomerInput; }
            set
            {
                SetPropertyValue(ref mDaysBeforeResolvingCasesWaitingForCustomerInput, value, Properties.DaysBeforeResolvingCasesWaitingForCustomerInput);
            }
        }

        [PropertyMetadata(@"DaysBeforeClosingResolvedCases", FieldType = typeof(int))]
        public int DaysBeforeClosingResolvedCases
        {
            get { return mDaysBeforeClosingResolvedCases; }
            set
            {
                SetPropertyValue(ref mDaysBeforeClosingResolvedCases, value, Properties.DaysBeforeClosingResolvedCases);
            }
        }

        [PropertyMetadata(@"MaxDaysToSearchBackForReusableOpenCase", FieldType = typeof(int))]
        public int MaxDaysToSearchBackForReusableOpenCase
        {
            get { return mMaxDaysToSearchBackForReusableOpenCase; }
            set
            {
                SetPropertyValue(ref mMaxDaysToSearchBackForReusableOpenCase, value, Properties.MaxDaysToSearchBackForReusableOpenCase);
            }
        }


        /// <summary>
        /// Returns the cached settings, loading or creating them on first call. With an empty
        /// reference, a new CallbackGlobal is made and its ID is stored in mCallbackSettingsRefId
        /// without a property-changed notice; otherwise the record is fetched by the stored ID.
        /// This method attaches the change handler only when it fills the cache.
        /// </summary>
        public CallbackGlobal GetCallbackSettings()
        {
            if (mCallbackSettings == null)
            {
                if (mCallbackSettingsRefId == Guid.Empty)
                {
                    // create new
                    mCallbackSettings = CallbackGlobal.New();
                    mCallbackSettingsRefId = mCallbackSettings.ID;
                }
                else
                {
                    mCallbackSettings = CallbackGlobal.GetByID(mCallbackSettingsRefId);
                }
                // Edits to the child's properties call CallbackSettingsChanged, which marks the
                // site's CallbackSettingsRefId as changed so the site itself shows as modified.
                mCallbackSettings.PropertyChanged += CallbackSettingsChanged;
            }
            return mCallbackSettings;
        }

        /// <summary>
        /// This reloads the settings from the stored reference and replaces the cache. The change
        /// handler is attached to the new instance, so later edits to it mark the site changed.
        /// </summary>
        public void LoadCallbackSettings()
        {
            mCallbackSettings = CallbackGlobal.GetByID(mCallbackSettingsRefId);
            mCallbackSettings.PropertyChanged += CallbackSettingsChanged;
        }

        #endregion

        #region NormalMembers

        /// <summary>
        /// Called from InsertUpdateQueryPostOp when a new site is first written. With either
        /// contact-centre licence flag, tenant mode lets the site's own VwmLicense choose the
        /// default set. Otherwise the licence information chooses it, and only when this is the
        /// only site. Sample callflows are then copied, and InvokeRoutine.xaml and
        /// OutboundSample.xlsx are copied regardless of licence.
        /// </summary>
        public void CreateDefaultWorkflows()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Creating default and sample IVR workflows for Site {0}.", SiteRefId);
            var licensing = LicenseTracker.Get();
            var information = licensing.GetLicenseInformation();

            if (information.IsLicensedForElderixCC || information.IsLicensedForSIPCC)
            {
                if (DefaultWorkflowProvider.IsTennantMode())
                {
                    // In tenant mode, Premium creates the standard set and then the premium set,
                    // and None creates the standard set alone. Any other VwmLicense value creates
                    // neither here.
                    if (mVwmLicense == EnterpriseVWMLicense.Premium)
                    {
                        CreateStandardLicenseWorkflows();
                        CreatePremiumLicenseWorkflows();
                    }
                    else if (mVwmLicense == EnterpriseVWMLicense.None)
                    {
                        CreateStandardLicenseWorkflows();
                    }

                    // The SMS callback and chat transcript subroutines depend only on
                    // IsMultimediaEnterprise, not on the VWM licence.
                    if (information.IsMultimediaEnterprise)
                    {
                        CreateDefaultInboundSMSVoiceCallbackSubroutine();
                        CreateDefaultChatEmailTranscriptSubroutine();
                    }
                }
                else
                {
                    // True when the lookup holds any site with a different ID. The default sets
                    // are created only when it is false, that is, when this is the only site
                    // known.
                    var anySiteOtherThanThis = LookUpManager.Sites.Any(x=>x.ID != ID);
                    if (!anySiteOtherThanThis)
                    {
                        // Premium IVR takes precedence and creates both sets. The standard set
                        // alone is created only when the premium flag is off but the standard flag
                        // is on.
                        if (information.HasPremiumIvrLicense)
                        {
                            CreateStandardLicenseWorkflows();
                            CreatePremiumLicenseWorkflows();
                        }
                        else if (information.HasStandardIvrLicense)
                        {
                            CreateStandardLicenseWorkflows();
                        }

                        if (information.IsMultimediaEnterprise)
                        {
                            CreateDefaultInboundSMSVoiceCallbackSubroutine();
                            CreateDefaultChatEmailTranscriptSubroutine();
                        }
                    }
                }

                // Each sample is copied to the shared Sample Callflows folder only if a file of
                // the same name is not already there; copy failures are logged, not thrown.
                CopySampleWorkflows(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.SampleANIDNIS));
                CopySampleWorkflows(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.SampleOutboundwExcel));
                CopySampleWorkflows(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.SampleScheduleDNISSharedMenus));
                CopySampleWorkflows(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.SamplSchedulewModeOfOperation));
                // The PCI compliance sample is copied only under IsLicensedForElderixCC, not under
                // the SIP licence alone.
                if (information.IsLicensedForElderixCC)
                {
                    CopySampleWorkflows(DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.SamplePCIComplianceWorkflow));
                }
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Completed creating default and sample IVR workflows");
            }

            // This step runs for every new site, licensed or not. The file goes into the compiled
            // workflow directory only when no copy exists there.
            var destXamlPath = Path.Combine(S.WorkflowCompiledDir, "InvokeRoutine.xaml");

            if (!File.Exists(destXamlPath))
            {
                var srcXamlPath = string.Empty;
                // srcXamlPath is declared outside the try so the warning can name it. If
                // TryFindXamlBaseDir itself throws, the path is still empty in that message.
                try
                {
                    srcXamlPath = Path.Combine(DefaultWorkflowProvider.TryFindXamlBaseDir(), "InvokeRoutine.xaml");
                    WorkflowEntity<Callflow>.CopyWorkflowFile(srcXamlPath, destXamlPath);
                }
                catch (Exception)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Could not move file from {0} to {1}", srcXamlPath, destXamlPath);
                }
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Copied InvokeRoutine.xaml to compiled folder");
            }
            // The spreadsheet uses the same CopySampleWorkflows path, so it lands in the Sample
            // Callflows folder and is skipped if already present.
            CopySampleWorkflows(Path.Combine(DefaultWorkflowProvider.TryFindXamlBaseDir(), "OutboundSample.xlsx"));
        }

        /// <summary>
        /// With a Elderix CC licence, the queue callflow is created and its ConnectToCallerActivity
        /// nodes are pointed at the UPiQ subroutine just created. The subroutine must exist first
        /// so that its ID can be written into the callflow file. SIP CC creates the media and
        /// management subroutines instead.
        /// </summary>
        private void CreateStandardLicenseWorkflows()
        {
            // The culture comes from the site's language and is passed to every workflow created
            // here, so the templates are produced for that language.
            var cultureInfo = new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId));
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Creating standard IVR workflows for Site {0}", SiteRefId);
            var licensing = LicenseTracker.Get();
            var information = licensing.GetLicenseInformation();
            if (information.IsLicensedForElderixCC)
            {
                IWorkflowEntity upiqWorkflow = WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineUpiq, WorkflowType.Upiq, SiteRefId, cultureInfo);
                // The value kept is the path of the created callflow's XAML file, not its content;
                // it is loaded, patched and saved back to that same path.
                string callFlowXml = WorkflowEntity<Callflow>.CreateWorkflow<Callflow>(DefaultWorkflowProvider.DefaultWorkflow.UPiQInQueue, WorkflowType.IVRCallflow, SiteRefId, cultureInfo).GetXamlFile().ToString();

                XElement xElement = XElement.Load(callFlowXml);
                // The search covers the descendants of the root's child elements and matches only
                // the local name, so the XML namespace is ignored. Every match is patched, not
                // only the first.
                var selectSubroutineQueryResults = from lElement in xElement.Elements().Descendants()
                                                   where lElement.Name.LocalName == "ConnectToCallerActivity"
                                                   select lElement;
                foreach (XElement element in selectSubroutineQueryResults)
                {
                    element.Attribute("SubroutineRefID").SetValue(upiqWorkflow.ID);
                }
                xElement.Save(callFlowXml);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Updated SubroutineRefID in {0}", callFlowXml);

                // The management subroutine is created after the callflow is patched and does not
                // depend on the UPiQ subroutine ID.
                WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineManagement, WorkflowType.OutboundCampaign, SiteRefId, cultureInfo);
            }
            else if (information.IsLicensedForSIPCC)
            {
                // Under the SIP licence no callflow file is patched; only the media and management
                // subroutines are created.
                WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineUpiqMedia, WorkflowType.UPIQMedia, SiteRefId, cultureInfo);
                WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineSIPManagement, WorkflowType.OutboundCampaign, SiteRefId, cultureInfo);
            }
        }

        /// <summary>
        /// The inbound and outbound voice callback subroutines are created before the
        /// dial-out-of-queue subroutine because their IDs are written into it. The HPiQ workflows
        /// are added only for a Elderix CC licence.
        /// </summary>
        private void CreatePremiumLicenseWorkflows()
        {
            var cultureInfo = new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId));
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Creating premium IVR workflows for Site {0}.", SiteRefId);
            // Only the voice callback outbound result is kept, because its ID is needed by the
            // dial-out-of-queue subroutine. The abandoned and web callback subroutines and the
            // callback outbound callflow are created without further linking.
            WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineAbandonedCallbackOutbound, WorkflowType.CallBackOutbound, SiteRefId, cultureInfo);
            IWorkflowEntity subVoiceCallbackOutboundWorkflow = WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineVoiceCallbackOutbound, WorkflowType.CallBackOutbound, SiteRefId, cultureInfo);
            WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineWebCallbackOutbound, WorkflowType.CallBackOutbound, SiteRefId, cultureInfo);
            WorkflowEntity<Callflow>.CreateWorkflow<Callflow>(DefaultWorkflowProvider.DefaultWorkflow.Callbackoutbound, WorkflowType.CallBackOutbound, SiteRefId, cultureInfo);
            IWorkflowEntity _subVoiceCallBackInboundWorkflowEntity = WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineVoiceCallbackInbound, WorkflowType.CallbackInbound, SiteRefId, cultureInfo);
            //Create Default DialOutOfQueue Subroutine
            CreateDefaultDialOutOfQueueWorkflow(_subVoiceCallBackInboundWorkflowEntity.ID, subVoiceCallbackOutboundWorkflow.ID);
           
            // The licence is read again here because InsertUpdateQueryPostOp also calls this
            // method directly on a licence upgrade, outside CreateDefaultWorkflows.
            if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForElderixCC)
            {
                CreateDefaultHPiQWorkflows();
            }
        }
        
        /// <summary>
        /// Creates the site's default inbound SMS voice callback subroutine. Any exception is
        /// logged and swallowed, so a failure does not stop the remaining workflow creation or the
        /// save that triggered it.
        /// </summary>
        private void CreateDefaultInboundSMSVoiceCallbackSubroutine()
        {
            try
            {
                var cultureInfo = new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId));
                Logger.Log(Level.Info, "Creating Default Inbound SMS Voice Callback Subroutine for Site {0}.", SiteRefId);

                WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineDefaultInboundSMSVoiceCallback, WorkflowType.InboundSMSVoiceCallback, SiteRefId, cultureInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Creates the default chat email transcript subroutine with the same log-and-continue
        /// handling as the SMS subroutine above.
        /// </summary>
        private void CreateDefaultChatEmailTranscriptSubroutine()
        {
            try
            {
                var cultureInfo = new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId));
                Logger.Log(Level.Info, "Creating Default Chat Email Transcript Subroutine for Site {0}.", SiteRefId);

                WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineChatResponseEmailTranscript, WorkflowType.ChatResponseEmailTranscript, SiteRefId, cultureInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Example: with ClientContext.AssociatedSite empty, any site is editable. With it set to
        /// site A, site A and any new unsaved site are editable, but saved site B is not.
        /// </summary>
        public bool CanEditSite()
        {
            return IsNew || SiteRefId == ClientContext.AssociatedSite || ClientContext.AssociatedSite == Guid.Empty;
        }
        /// <summary>
        /// A callback child that is already loaded is validated before the base validation runs the
        /// site's own rules.
        /// </summary>
        public override void Validate()
        {
            if (mCallbackSettings != null)
            {
                mCallbackSettings.Validate();
            }
            base.Validate();
        }

        /// <summary>
        /// The callback settings were saved in OnBeforeSave, so they are marked clean once the site
        /// save completes, before the base post-save handling.
        /// </summary>
        public override void OnAfterSave(Sites updatedItem)
        {
            GetCallbackSettings().MarkClean();
            base.OnAfterSave(updatedItem);
        }

        /// <summary>
        /// Order matters here. The callback settings are saved first, and on a first save
        /// GetCallbackSettings also creates them, so their reference is set before the site row is
        /// written. The voice helper's pre-save step and the base preparation follow.
        /// </summary>
        public override void OnBeforeSave()
        {
            if (GetCallbackSettings() != null)
                GetCallbackSettings().Save();

            SpeechSynthesisVoices.OnBeforeSave();
            base.OnBeforeSave();
        }

        /// <summary>
        /// Adds a write rule on VwmLicense on top of the base write rules.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule(Properties.VwmLicense.Name, AllowVwmLicenseEdit);
        }

        /// <summary>
        /// Compares by the enum's underlying order. A new site may take any licence, but a saved
        /// one may change it only while its current value orders below Standard.
        /// </summary>
        private static bool AllowVwmLicenseEdit(Sites site, RuleArgs aArgs)
        {
            return site.IsNew || site.VwmLicense < EnterpriseVWMLicense.Standard;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// After the base marks the entity old, the voice helper is marked old too and the site is
        /// marked clean, leaving a freshly loaded or saved site with no pending changes.
        /// </summary>
        internal override void MarkOld()
        {
            base.MarkOld();
            SpeechSynthesisVoices.MarkOld();
            MarkClean();
        }

        /// <summary>
        /// Derives the VWM licence for the site in ClientContext.AssociatedSite. Premium IVR with a
        /// site found returns that site's VwmLicense. Otherwise an IVR licence gives Standard when
        /// the premium flag is set (reachable only with no site found) and None when it is not.
        /// With no IVR licence, ACD gives Standard, and anything else gives None.
        /// </summary>
        public static EnterpriseVWMLicense GetVwmLicense()
        {
            var vwmLicense = EnterpriseVWMLicense.None;

            // The method is static, so the site is looked up from the client context rather than
            // taken from an instance.
            var site = GetByID(ClientContext.AssociatedSite);

            var licensing = LicenseTracker.Get();
            var licensingInformation = licensing.GetLicenseInformation();
            if (site != null && licensingInformation.HasPremiumIvrLicense)
            {
                vwmLicense = site.VwmLicense;
            }
            else if (licensingInformation.HasIvrLicense)
            {
                vwmLicense = (licensingInformation.HasPremiumIvrLicense)
                    ? EnterpriseVWMLicense.Standard
                    : EnterpriseVWMLicense.None;
            }
            else if (licensingInformation.IsLicensedForAcd)
            {
                vwmLicense = EnterpriseVWMLicense.Standard;
            }
            return vwmLicense;
        }

        #endregion

        #region Tables/Properties/Params

        #region Properties

        /// <summary>
        /// Registers every persisted property with its column name, type, display name and default,
        /// and the speech properties also carry a LinkedProperty describing the join to the speech
        /// table. The From Entity group registers the base entity's fields against this type so
        /// GetAll returns them as well. The registration defaults here are separate from the
        /// backing-field initializers a new instance starts with.
        /// </summary>
        public static class Properties
        {
            #region  Registration
            /// <summary>
            /// IsSmartAlgorithmsEnabled
            /// </summary>
            public static readonly PropertyInfo<Boolean> IsSmartAlgorithmsEnabled = RegisterProperty<Boolean>(typeof(Sites), new PropertyInfo<Boolean>(@"IsSmartAlgorithmsEnabled", @"IsSmartAlgorithmsEnabled")
             {
                FieldName = @"IsSmartAlgorithmsEnabled",
                FieldType = typeof(Boolean)
             });

            /// <summary>
            /// TimeZoneRefId
            /// </summary>
            public static readonly PropertyInfo<TimeZoneRegionFromDB> TimeZoneRefId = RegisterProperty<TimeZoneRegionFromDB>(typeof(Sites), new PropertyInfo<TimeZoneRegionFromDB>(@"TimeZoneRefId", @"TimeZoneRefId", TimeZoneRegionFromDB.Arizona)
             {
                FieldName = @"FKTimeZone", FieldType = typeof(int) 
             });

            /// <summary>
            /// LanguageRefId
            /// </summary>
            public static readonly PropertyInfo<Languages> LanguageRefId = RegisterProperty<Languages>(typeof(Sites), new PropertyInfo<Languages>(@"LanguageRefId", @"LanguageRefId", Languages.English_UnitedStates)
             {
                FieldName = @"FKLanguage", FieldType = typeof(int)
             });

            /// <summary>
            /// MailServer
            /// </summary>
            public static readonly PropertyInfo<String> MailServer = RegisterProperty<String>(typeof(Sites), new PropertyInfo<String>(@"MailServer", @"MailServer", string.Empty)
             {
                FieldName = @"MailServer",
                FieldType = typeof(String)
             });

            /// <summary>
            /// EnterpriseRefId
            /// </summary>
            public static readonly PropertyInfo<Guid> EnterpriseRefId = RegisterProperty<Guid>(typeof(Sites), new PropertyInfo<Guid>(@"EnterpriseRefId", @"EnterpriseRefId", new Guid())
             {
                FieldName = @"FKEnterprise",
                FieldType = typeof(Guid)
             });

            /// <summary>
            /// IsChatEnabled
            /// </summary>
            public static readonly PropertyInfo<Boolean> IsChatEnabled = RegisterProperty<Boolean>(typeof(Sites), new PropertyInfo<Boolean>(@"IsChatEnabled", @"IsChatEnabled")
             {
                FieldName = @"EnableCCCChat",
                FieldType = typeof(Boolean)
             });

            /// <summary>
            /// IsAgentGreetingEnabled
            /// </summary>
            public static readonly PropertyInfo<Boolean> IsAgentGreetingEnabled = RegisterProperty<Boolean>(typeof(Sites), new PropertyInfo<Boolean>(@"IsAgentGreetingEnabled", @"IsAgentGreetingEnabled")
             {
                FieldName = @"IsAgentGreetingEnabled", FieldType = typeof(Boolean) 
             });

            /// <summary>
            /// ClockingMediaServerRefId
            /// </summary>
            public static readonly PropertyInfo<Guid> ClockingMediaServerRefId = RegisterProperty<Guid>(typeof(Sites), new PropertyInfo<Guid>(@"ClockingMediaServerRefId", @"ClockingMediaServerRefId", new Guid())
             {
                FieldName = @"FKNodeToClockAgainst",
                FieldType = typeof(Guid)
             });

            /// <summary>
            /// CallbackSettingsRefId
            /// </summary>
            public static readonly PropertyInfo<Guid> CallbackSettingsRefId = RegisterProperty<Guid>(typeof(Sites), new PropertyInfo<Guid>(@"CallbackSettingsRefId", @"CallbackSettingsRefId", new Guid())
             {
                FieldName = @"FKCallbackSettings",
                FieldType = typeof(Guid)
             });

            /// <summary>
            /// DefaultServerRefId
            /// </summary>
            public static readonly PropertyInfo<Guid> DefaultServerRefId = RegisterProperty<Guid>(typeof(Sites), new PropertyInfo<Guid>(@"DefaultServerRefId", @"DefaultServerRefId", new Guid())
             {
                FieldName = @"FKDefaultServer",
                FieldType = typeof(Guid)
             });
            /// <summary>
            /// SmtpServerId
            /// </summary>
            public static readonly PropertyInfo<System.Guid> SmtpServerId = RegisterProperty<Guid>(typeof(Sites), new PropertyInfo<Guid>(@"SmtpServerId", @"SmtpServerId", new Guid())
            {
                FieldName = @"FKSmtpServer",
                FieldType = typeof(System.Guid)
            });

            /// <summary>
            /// SetReasonCodeInCollaboration
            /// </summary>
            public static readonly PropertyInfo<Boolean> SetReasonCodeInCollaboration = RegisterProperty<Boolean>(typeof(Sites), new PropertyInfo<Boolean>(@"SetReasonCodeInCollaboration", @"SetReasonCodeInCollaboration")
             {
                FieldName = @"SetReasonCodeInCollaboration", FieldType = typeof(Boolean)
             });

            /// <summary>
            /// VWMDefaultDestination
            /// </summary>
            public static readonly PropertyInfo<String> VWMDefaultDestination = RegisterProperty<String>(typeof(Sites), new PropertyInfo<String>(@"VWMDefaultDestination", @"VWMDefaultDestination", string.Empty)
             {
                FieldName = @"VWMDefaultDestination",
                FieldType = typeof(String)
             });

            /// <summary>
            /// VWMDefaultDestinationType
            /// </summary>
            public static readonly PropertyInfo<VWMDestinationType> VWMDefaultDestinationType = RegisterProperty<VWMDestinationType>(typeof(Sites), new PropertyInfo<VWMDestinationType>(@"VWMDefaultDestinationType", @"VWMDefaultDestinationType", VWMDestinationType.Agent)
             {
                FieldName = @"VWMDefaultDestinationType",
                FieldType = typeof(int)
             });

            /// <summary>
            /// IpAddressTTS
            /// </summary>
            public static readonly PropertyInfo<String> IpAddressTTS = RegisterProperty<String>(typeof(Sites), new PropertyInfo<String>(@"IpAddressTTS", @"IpAddressTTS", string.Empty)
             {
                 LinkedProperty = new PropertyInfo<string>(@"IpAddressTTS", @"IpAddressTTS")
                 {
                     FieldName = @"IpAddressTTS",
                     FieldType = typeof(String),
                     PrimaryJoinFieldName = @"PKey",
                     SecondaryJoinFieldName = @"FKSite",
                     SecondaryTableName = @"tblEnterpriseConfig_Site_Speech",

                 },
                 FieldName = @"IpAddressTTS",
                 FieldType = typeof(String)
             });

            /// <summary>
            /// ServerPortTTS
            /// </summary>
            public static readonly PropertyInfo<Int32> ServerPortTTS = RegisterProperty<Int32>(typeof(Sites), new PropertyInfo<Int32>(@"ServerPortTTS", @"ServerPortTTS", 0)
             {
                 LinkedProperty = new PropertyInfo<int>(@"ServerPortTTS", @"ServerPortTTS")
                 {
                     FieldName = @"ServerPortTTS",
                     FieldType = typeof(int),
                     PrimaryJoinFieldName = @"PKey",
                     SecondaryJoinFieldName = @"FKSite",
                     SecondaryTableName = @"tblEnterpriseConfig_Site_Speech",

                 },
                 FieldName = @"ServerPortTTS",
                 FieldType = typeof(Int32)
             });

            /// <summary>
            /// ClientPortTTS
            /// </summary>
            public static readonly PropertyInfo<Int32> ClientPortTTS = RegisterProperty<Int32>(typeof(Sites), new PropertyInfo<Int32>(@"ClientPortTTS", @"ClientPortTTS", 0)
             {
                 LinkedProperty = new PropertyInfo<int>(@"ClientPortTTS", @"ClientPortTTS")
                 {
                     FieldName = @"ClientPortTTS",
                     FieldType = typeof(int),
                     PrimaryJoinFieldName = @"PKey",
                     SecondaryJoinFieldName = @"FKSite",
                     SecondaryTableName = @"tblEnterpriseConfig_Site_Speech",

                 },
                 FieldName = @"ClientPortTTS",
                 FieldType = typeof(Int32)
             });

            /// <summary>
            /// IpAddressASR
            /// </summary>
            public static readonly PropertyInfo<String> IpAddressASR = RegisterProperty<String>(typeof(Sites), new PropertyInfo<String>(@"IpAddressASR", @"IpAddressASR", string.Empty)
             {
                 LinkedProperty = new PropertyInfo<string>(@"IpAddressASR", @"IpAddressASR")
                 {
                     FieldName = @"IpAddressASR",
                     FieldType = typeof(String),
                     PrimaryJoinFieldName = @"PKey",
                     SecondaryJoinFieldName = @"FKSite",
                     SecondaryTableName = @"tblEnterpriseConfig_Site_Speech",

                 },
                 FieldName = @"IpAddressASR",
                 FieldType = typeof(String)
             });

            /// <summary>
            /// ServerPortASR
            /// </summary>
            public static readonly PropertyInfo<Int32> ServerPortASR = RegisterProperty<Int32>(typeof(Sites), new PropertyInfo<Int32>(@"ServerPortASR", @"ServerPortASR", 0)
             {
                 LinkedProperty = new PropertyInfo<int>(@"ServerPortASR", @"ServerPortASR")
                 {
                     FieldName = @"ServerPortASR",
                     FieldType = typeof(int),
                     PrimaryJoinFieldName = @"PKey",
                     SecondaryJoinFieldName = @"FKSite",
                     SecondaryTableName = @"tblEnterpriseConfig_Site_Speech",

                 },
                 FieldName = @"ServerPortASR",
                 FieldType = typeof(Int32)
             });

            /// <summary>
            /// ClientPortASR
            /// </summary>
            public static readonly PropertyInfo<Int32> ClientPortASR = RegisterProperty<Int32>(typeof(Sites), new PropertyInfo<Int32>(@"ClientPortASR", @"ClientPortASR", 0)
             {
                 LinkedProperty = new PropertyInfo<int>(@"ClientPortASR", @"ClientPortASR")
                 {
                     FieldName = @"ClientPortASR",
                     FieldType = typeof(int),
                     PrimaryJoinFieldName = @"PKey",
                     SecondaryJoinFieldName = @"FKSite",
                     SecondaryTableName = @"tblEnterpriseConfig_Site_Speech",

                 },
                 FieldName = @"ClientPortASR",
                 FieldType = typeof(Int32)
             });

            /// <summary>
            /// VwmLicense
            /// </summary>
            public static readonly PropertyInfo<EnterpriseVWMLicense> VwmLicense = RegisterProperty<EnterpriseVWMLicense>(typeof(Sites), new PropertyInfo<EnterpriseVWMLicense>(@"VwmLicense", @"VwmLicense", EnterpriseVWMLicense.Standard)
             {
                FieldName = @"VwmLicense",
                FieldType = typeof(int)
             });

            /// <summary>
            /// DaysBeforeResolvingCasesWaitingForCustomerInput
            /// </summary>
            public static readonly PropertyInfo<int> DaysBeforeResolvingCasesWaitingForCustomerInput = RegisterProperty<int>(typeof(Sites), new PropertyInfo<int>(@"DaysBeforeResolvingCasesWaitingForCustomerInput", @"DaysBeforeResolvingCasesWaitingForCustomerInput", 0)
             {
                 FieldName = @"DaysBeforeResolvingCasesWaitingForCustomerInput",
                 FieldType = typeof(int)
             });

            /// <summary>
            /// DaysBeforeClosingResolvedCases
            /// </summary>
            public static readonly PropertyInfo<int> DaysBeforeClosingResolvedCases = RegisterProperty<int>(typeof(Sites), new PropertyInfo<int>(@"DaysBeforeClosingResolvedCases", @"DaysBeforeClosingResolvedCases", 0)
             {
                 FieldName = @"DaysBeforeClosingResolvedCases",
                 FieldType = typeof(int)
             });

            /// <summary>
            /// MaxDaysToSearchBackForReusableOpenCase 
            /// </summary>
            public static readonly PropertyInfo<int> MaxDaysToSearchBackForReusableOpenCase = RegisterProperty<int>(typeof(Sites), new PropertyInfo<int>(@"MaxDaysToSearchBackForReusableOpenCase", @"MaxDaysToSearchBackForReusableOpenCase", 0)
             {
                 FieldName = @"MaxDaysToSearchBackForReusableOpenCase",
                 FieldType = typeof(int)
             });
            #endregion
            #region From Entity
            /// <summary>
            /// ID
            /// </summary>
            public static readonly PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(Sites), new PropertyInfo<System.Guid>(@"ID", @"ID", new System.Guid())
            {
                FieldName = @"Pkey",
                FieldType = typeof(System.Guid)
            });
            /// <summary>
            /// Name 
            /// </summary>
            public static readonly PropertyInfo<string> Name = RegisterProperty<string>(typeof(Sites), new PropertyInfo<string>(@"Name", Resources.Name, @"")
            {
                FieldName = @"Name",
                FieldType = typeof(string)
            });
            /// <summary>
            /// Created 
            /// </summary>
            public static readonly PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(Sites), new PropertyInfo<System.DateTime>(@"Created", Resources.Created, new System.DateTime())
            {
                FieldName = @"CreatedOn",
                FieldType = typeof(System.DateTime)
            });
            /// <summary>
            /// LastModified 
            /// </summary>
            public static readonly PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(Sites), new PropertyInfo<System.DateTime>(@"LastModified", Resources.LastModified, new System.DateTime())
            {
                FieldName = @"ModifiedOn",
                FieldType = typeof(System.DateTime)
            });
            /// <summary>
            /// CreatedBy 
            /// </summary>
            public static readonly PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Sites), new PropertyInfo<string>(@"CreatedBy", Resources.CreatedBy, @"")
            {
                FieldName = @"CreatedBy",
                FieldType = typeof(string)
            });
            /// <summary>
            /// LastModifiedBy 
            /// </summary>
            public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Sites), new PropertyInfo<string>(@"LastModifiedBy", Resources.LastModifiedBy, @"")
            {
                FieldName = @"ModifiedBy",
                FieldType = typeof(string)
            });
            /// <summary>
            /// SiteRefId 
            /// </summary>
            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(Sites), new PropertyInfo<System.Guid>(@"SiteRefId", Resources.SiteRefId, new System.Guid())
            {
                FieldName = @"",
                FieldType = typeof(System.Guid)
            });
            #endregion
            #region Endof
            #region Helpers for database type conversions
            /// <summary>
            /// Single instance used only to reach the field manager's registered properties when
            /// building the lookup.
            /// </summary>
            private static Sites local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// sync guards creation of Local, and lLookupSync guards building of mPropInfoLookup.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// Creates the instance under the sync lock on first use and returns the same one
            /// afterwards.
            /// </summary>
            private static Sites Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                            local = new Sites();
                    return local;
                }
            }
            /// <summary>
            /// Called from the static constructor so the base entity uses this type's Name and Pkey
            /// column names.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Sites>.Properties.Name.FieldName = Name.FieldName;
                Entity<Sites>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
            /// instead of returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }
            /// <summary>
            /// Builds the name-to-property lookup once under lLookupSync and returns that same
            /// dictionary on later calls. If two registered properties shared a name, the later one
            /// would replace the earlier.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (Sites.Properties.lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // The registered properties are read from an instance's field manager,
                        // which is why the Local instance exists.
                        Sites.Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
            #endregion endof: Helpers for database type conversions
            #endregion
        }
        #endregion
        #region OverRiding

        #region Properties - Inerit

        /// <summary>
        /// The site declares no constraint values, so an empty array is returned.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }
        #endregion
        #region Queries

        /// <summary>
        ///  Deletes the default workflow folder of a deleted Site
        /// </summary>
        protected override void DeleteCommandPostOp(IDbConnection connection)
        {
            base.DeleteCommandPostOp(connection);
            DeleteDefaultWorklows();
        }

        /// <summary>
        /// Before the site row is deleted, every media server whose SiteRefId equals this site's ID
        /// is loaded and deleted.
        /// </summary>
        protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
        {
            base.DeleteCommandPreOp(aCriteria, aCommand);
            new MediaServerCollection().Where(MediaServerBase.Properties.SiteRefId, ID).Load().DeleteAll();
          
        }

        /// <summary>
        /// Reads each column straight into its backing field, so no property-changed notices or
        /// write rules run during a load. Enum columns are read back as their enum types through
        /// the converters registered in the static constructor.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mIsAgentGreetingEnabled = aQueryResult.GetField<Boolean>(Properties.IsAgentGreetingEnabled);
            // The speech values come from the linked speech table through their LinkedProperty
            // registrations.
            mIpAddressASR = aQueryResult.GetField<String>(Properties.IpAddressASR);
            mServerPortASR = aQueryResult.GetField<Int32>(Properties.ServerPortASR);
            mClientPortASR = aQueryResult.GetField<Int32>(Properties.ClientPortASR);
            mIpAddressTTS = aQueryResult.GetField<String>(Properties.IpAddressTTS);
            mServerPortTTS = aQueryResult.GetField<Int32>(Properties.ServerPortTTS);
            mClientPortTTS = aQueryResult.GetField<Int32>(Properties.ClientPortTTS);
            mEnterpriseRefId = aQueryResult.GetField<Guid>(Properties.EnterpriseRefId);
            mIsSmartAlgorithmsEnabled = aQueryResult.GetField<Boolean>(Properties.IsSmartAlgorithmsEnabled);
            mTimeZoneRefId = aQueryResult.GetField<TimeZoneRegionFromDB>(Properties.TimeZoneRefId);
            mMailServer = aQueryResult.GetField<String>(Properties.MailServer);
            mIsChatEnabled = aQueryResult.GetField<Boolean>(Properties.IsChatEnabled);
            mLanguageRefId = aQueryResult.GetField<Languages>(Properties.LanguageRefId);
            mClockingMediaServerRefId = aQueryResult.GetField<Guid>(Properties.ClockingMediaServerRefId);
            mSmtpServerkey = aQueryResult.GetField<Guid>(Properties.SmtpServerId);
            mCallbackSettingsRefId = aQueryResult.GetField<Guid>(Properties.CallbackSettingsRefId);
            mDefaultServerRefId = aQueryResult.GetField<Guid>(Properties.DefaultServerRefId);
            mVwmDefaultDestination = aQueryResult.GetField<String>(Properties.VWMDefaultDestination);
            mVwmDefaultDestinationType = aQueryResult.GetField<VWMDestinationType>(Properties.VWMDefaultDestinationType);
            mSetReasonCodeInCollaboration = aQueryResult.GetField<Boolean>(Properties.SetReasonCodeInCollaboration);
            
            mVwmLicense = aQueryResult.GetField<EnterpriseVWMLicense>(Properties.VwmLicense);
            mDaysBeforeResolvingCasesWaitingForCustomerInput = aQueryResult.GetField<int>(Properties.DaysBeforeResolvingCasesWaitingForCustomerInput);
            mDaysBeforeClosingResolvedCases = aQueryResult.GetField<int>(Properties.DaysBeforeClosingResolvedCases);
            mMaxDaysToSearchBackForReusableOpenCase = aQueryResult.GetField<int>(Properties.MaxDaysToSearchBackForReusableOpenCase);
            // Records the licence as loaded so InsertUpdateQueryPostOp can tell an upgrade to
            // Premium from an unchanged licence.
            mVwmLicense_Previous = mVwmLicense;
        }

        /// <summary>
        /// After deserialization, the callback change handler and the voice list change handler are
        /// attached again on the new object.
        /// </summary>
        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);

            GetCallbackSettings().PropertyChanged += CallbackSettingsChanged;
            SpeechSynthesisVoices.WireListChangedEvent();
        }

        /// <summary>
        /// A change with a non-blank property name marks CallbackSettingsRefId as changed on the
        /// site. Notices with a null, empty or whitespace name are ignored.
        /// </summary>
        private void CallbackSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.PropertyName))
            {
                PropertyHasChanged(Properties.CallbackSettingsRefId.Name);
            }
        }

        #endregion
        #region SQL & Parameters
        
        /// <summary>
        /// Insert Sql
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection connection)
        {
            // The command from InsertUpdateCommand is reused for a second call. Its parameters are
            // cleared and it becomes a stored procedure call that writes the speech row keyed by
            // the site ID.
            IDbCommand cmd = InsertUpdateCommand(connection);
            cmd.Parameters.Clear();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = @"proc_InsertUpdate_Site_Speech";
            // The site key is passed under the literal name @FKSite, while the other parameters
            // are named from their property registrations.
            mDbWrapper.AddParamWithValue(cmd, @"@FKSite", ID);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.IpAddressTTS, IpAddressTTS);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.ServerPortTTS, ServerPortTTS);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.ClientPortTTS, ClientPortTTS);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.IpAddressASR, IpAddressASR);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.ServerPortASR, ServerPortASR);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.ClientPortASR, ClientPortASR);
            // The audit values are passed with the speech row as well.
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.Created, Created);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.CreatedBy, CreatedBy);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.LastModified, LastModified);
            mDbWrapper.AddParamWithValue(cmd, Sites.Properties.LastModifiedBy, LastModifiedBy);
            cmd.ExecuteNonQuery();
            // Voice membership is written after the speech row, on the same connection.
            SpeechSynthesisVoices.InsertUpdateQueryPostOp(connection);
            // A site still marked new gets the full default workflow set. An existing site gets
            // the premium set only when its licence changed from the loaded value to Premium; for
            // example, loading None and saving Premium creates it, while staying on Premium
            // creates nothing.
            if (IsNew)
            {
                CreateDefaultWorkflows();
            }
            else if (mVwmLicense_Previous != mVwmLicense && mVwmLicense == EnterpriseVWMLicense.Premium)
            {
                CreatePremiumLicenseWorkflows();
            }
            // All media servers are loaded and filtered in memory to SIP-type ones on this site.
            // Each is marked dirty and saved again, so it is rewritten after the site save.
            MediaServerCollection lMediaServerPoints = MediaServerCollection.GetAll();
            foreach (SIPMediaServer point in from c in lMediaServerPoints
                                             where c.SiteRefId == this.ID && (int)c.MediaServerType == (int) NodeTypes.SIP
                                             select c)
            {
                point.MarkDirty();
                point.Save();
            }
        }
        #endregion SQL & Parameters

        #region Helpers
        /// <summary>
        /// Selects this type's table with all registered properties, filtered to the row whose ID
        /// matches this site.
        /// </summary>
        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            return new DataProviderCriteria(this.GetType(), TableName, Sites.Properties.GetAll(), new WhereInfo(Sites.Properties.ID, ID));
        }

        /// <summary>
        /// After the base has loaded the extended attributes, the voice helper refreshes its member
        /// ids.
        /// </summary>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            base.LoadExtendedAttributesFromResult(queryResult);
            SpeechSynthesisVoices.RefreshMemberIds();
        }

        /// <summary>
        /// Adds the main-row columns. The speech columns are left out here because
        /// InsertUpdateQueryPostOp writes them separately through the stored procedure.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Sites.Properties.EnterpriseRefId, EnterpriseRefId);
            AddParamTo(aParams, Sites.Properties.IsSmartAlgorithmsEnabled, IsSmartAlgorithmsEnabled);
            AddParamTo(aParams, Sites.Properties.TimeZoneRefId, TimeZoneRefId);
            AddParamTo(aParams, Sites.Properties.MailServer, MailServer);
            AddParamTo(aParams, Sites.Properties.IsChatEnabled, IsChatEnabled);
            AddParamTo(aParams, Sites.Properties.IsAgentGreetingEnabled, IsAgentGreetingEnabled);
            AddParamTo(aParams, Sites.Properties.LanguageRefId, LanguageRefId);
            AddParamTo(aParams, Sites.Properties.ClockingMediaServerRefId, ClockingMediaServerRefId);
            AddParamTo(aParams, Sites.Properties.CallbackSettingsRefId, CallbackSettingsRefId);
            AddParamTo(aParams, Sites.Properties.DefaultServerRefId, DefaultServerRefId);
            AddParamTo(aParams, Sites.Properties.VWMDefaultDestination, VWMDefaultDestination);
            AddParamTo(aParams, Sites.Properties.VWMDefaultDestinationType, VWMDefaultDestinationType);
            AddParamTo(aParams, Sites.Properties.SetReasonCodeInCollaboration, SetReasonCodeInCollaboration);
            AddParamTo(aParams, Sites.Properties.VwmLicense, VwmLicense);
            
            AddParamTo(aParams, Sites.Properties.DaysBeforeResolvingCasesWaitingForCustomerInput, DaysBeforeResolvingCasesWaitingForCustomerInput);
            AddParamTo(aParams, Sites.Properties.DaysBeforeClosingResolvedCases, DaysBeforeClosingResolvedCases);
            AddParamTo(aParams, Sites.Properties.MaxDaysToSearchBackForReusableOpenCase, MaxDaysToSearchBackForReusableOpenCase);
            AddRedundantParams(aParams);
        }

        /// <summary>
        /// A site is its own site, so its site ID is its own ID.
        /// </summary>
        protected override Guid GetSiteId()
        {
            return ID;
        }
        #endregion
        #region Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The counter gives the first five rules priorities 0 to 4 in turn; the rules after
            // them are given priority 1 explicitly.
            int ruleIndex = 0;

            //Name required validation
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, String.Format(Resources.Invalid_EmptyField, Resources.DisplayName)), ruleIndex++);
            // The enterprise must be a non-empty GUID and a default server is required; both fail
            // with Error severity.
            ValidationRules.AddRule(CommonRules.EmptyGuidValdation, new
           RuleArgs(Properties.EnterpriseRefId.Name, RuleSeverity.Error, Resources.NoEnterpriseSelected), ruleIndex++);
            ValidationRules.AddRule(CommonRules.GuidRequired, new
           RuleArgs(Properties.DefaultServerRefId.Name, RuleSeverity.Error, Resources.DefaultServerRequired), ruleIndex++);

            // Both callback rules attach to CallbackSettingsRefId, so their messages appear
            // against that property. CheckCallbackSettings may replace the description with the
            // child's own error text.
            ValidationRules.AddRule<Sites, RuleArgs>(CheckNotNewAndCallbackIsEmpty, new RuleArgs(Properties.CallbackSettingsRefId.Name, RuleSeverity.Error, Resources.CanOnlyBeChangedAfterSave), ruleIndex++);
            ValidationRules.AddRule<Sites, RuleArgs>(CheckCallbackSettings, new RuleArgs(Properties.CallbackSettingsRefId.Name, RuleSeverity.Error, Resources.CanOnlyBeChangedAfterSave), ruleIndex++);

            // An empty or null IP passes. Any other value, including whitespace, must pass
            // CommonRules.CheckIPAddress.
            ValidationRules.AddRule<object, RuleArgs>((object entity, RuleArgs args) => string.IsNullOrEmpty(((Sites)entity).IpAddressASR) || CommonRules.CheckIPAddress(entity, args), new RuleArgs(Properties.IpAddressASR.Name, RuleSeverity.Error), 1);
            ValidationRules.AddRule<object, RuleArgs>((object entity, RuleArgs args) => string.IsNullOrEmpty(((Sites)entity).IpAddressTTS) || CommonRules.CheckIPAddress(entity, args), new RuleArgs(Properties.IpAddressTTS.Name, RuleSeverity.Error), 1);

            // These two rules are keyed by names of their own, not by a registered property, and
            // check the voice list as a whole.
            ValidationRules.AddRule<Sites, RuleArgs>(CheckTTSVoiceConfigured, new RuleArgs("TTSVoiceConfigured", RuleSeverity.Error) { Description = Resources.ValidationMsgTTSVoiceNotConfigured }, 1);
            ValidationRules.AddRule<Sites, RuleArgs>(CheckLanguagesAreUnique, new RuleArgs("LanguagesAreUnique", RuleSeverity.Error) { Description = Resources.ValidationMsgMultipleTTSVoice }, 1);

            // Information severity reports the message without making the site invalid, unlike the
            // Error rules above.
            ValidationRules.AddRule<Sites, RuleArgs>(CheckManagingThisSite, new RuleArgs(Properties.SiteRefId.Name, RuleSeverity.Information, Resources.CannotManageNonAssociatedSite), 1);
        }
        /// <summary>
        /// Example: a TTS IP entered with no voices added fails; a blank or whitespace IP passes
        /// whatever the voice list holds.
        /// </summary>
        protected static bool CheckTTSVoiceConfigured(Sites aEntity, RuleArgs aArgs)
        {
            var lParam = true;
            if (!string.IsNullOrWhiteSpace(aEntity.IpAddressTTS))
            {
                // Ip TTS servier is entered. Check whether at least 1 TTS Voice added.

                lParam = aEntity.SpeechSynthesisVoices.Members.Count > 0;
            }
            return lParam;
        }
        protected static bool CheckLanguagesAreUnique(Sites aEntity, RuleArgs aArgs)
        {
            // Counts one group per distinct LanguageRefId and compares that with the member count.
            // Example: two voices in one language and one in another give two groups against three
            // members, so the rule fails; an empty list gives 0 equals 0 and passes.
            var lParam = (from l in aEntity.SpeechSynthesisVoices.Members
                         group l by l.LanguageRefId into grp
                         select grp.First()).Count() == aEntity.SpeechSynthesisVoices.Members.Count;


            return lParam;
        }
        /// <summary>
        /// Example: a source ending in OutboundSample.xlsx goes to IVRSharedDir\Sample
        /// Callflows\OutboundSample.xlsx. An existing file there is left as it is, and a failed
        /// copy is only logged as a warning.
        /// </summary>
        private static void CopySampleWorkflows(string workflowFullPath)
        {
            var destWorkflowPath = Path.Combine(Path.Combine(S.IVRSharedDir, "Sample Callflows"), new System.IO.FileInfo(workflowFullPath).Name);
            if (!File.Exists(destWorkflowPath))
            {
                try
                {
                    WorkflowEntity<Callflow>.CopyWorkflowFile(workflowFullPath, destWorkflowPath);
                }
                catch (Exception)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Could not move file from {0} to {1}", workflowFullPath, destWorkflowPath);
                }
            }
        }
        #endregion
        /// <summary>
        /// Saved sites pass. A new site passes only when both OutboundCallbackWorfklowIdForAbandon
        /// and QueueIdForCallbackAbandon on its callback settings are empty. For a new site,
        /// calling GetCallbackSettings here may create the child.
        /// </summary>
        private static bool CheckNotNewAndCallbackIsEmpty(Sites target, RuleArgs e)
        {
            var callbackSettings = target.GetCallbackSettings();
            if (callbackSettings != null)
            {
                // The message is filled with the property's friendly name before the result is
                // returned, so it is ready if the rule fails.
                e.Description = string.Format(Resources.CanOnlyBeChangedAfterSave, e.PropertyFriendlyName);
                return !target.IsNew || (target.IsNew && callbackSettings.OutboundCallbackWorfklowIdForAbandon == Guid.Empty && callbackSettings.QueueIdForCallbackAbandon == Guid.Empty);
            }
            return true;
        }

        private static bool CheckManagingThisSite(Sites target, RuleArgs e)
        {
            return target.CanEditSite();
        }
        /// <summary>
        /// Passes when the callback child has no Error-severity broken rules; otherwise it copies a
        /// broken rule's description and fails. With two errors, the later one's description is the
        /// one shown.
        /// </summary>
        private static bool CheckCallbackSettings(Sites aEntity, RuleArgs aArgs)
        {
            var lParam = true;
            // GetCallbackSettings may fetch or create the child, so this rule also works before
            // the settings are first loaded.
            foreach (BrokenRule rule in aEntity.GetCallbackSettings().BrokenRulesCollection)
            {
                if (rule.Severity == RuleSeverity.Error)
                {
                    aArgs.Description = rule.Description;
                    aArgs.Severity = RuleSeverity.Error;
                    lParam = false;
                }
            }
            return lParam;
        }
        /// <summary>
        /// This removes the activity folder of the site, which is named after SiteRefId.
        /// The folder and its contents are deleted only if it exists. The
        /// delete happens after the row is removed in DeleteCommandPostOp.
        /// </summary>
        private void DeleteDefaultWorklows()
        {
            var dir = Path.Combine(S.WorkflowActivityDir, SiteRefId.ToString());
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Deleting Folder {0}", dir);
        }
        
        /// <summary>
        /// Creates the dial-out-of-queue subroutine with the two callback subroutine IDs written
        /// into its template. The template is loaded, the IDs are set on its first
        /// CallbackRequestActivity, and the edited document is checked to load as an activity. It
        /// is then written back over the template before the workflow is created. Exceptions are
        /// logged and swallowed, so a failed load or check stops before the file write.
        /// </summary>
        public void CreateDefaultDialOutOfQueueWorkflow(Guid subVoiceCallBackInboundID, Guid subVoiceCallBackOutboundID)
        {
            try
            {
                Logger.Log(Level.Info, "Creating Default Dial Out Of Queue Callback Request Subroutine...");
                var workflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineDOQCallBackRequest);
                Logger.Log(Level.Info, $"CreateDefaultDialOutOfQueueWorkflow - Creating '{workflowName}' ...");
                var sourceworkflowPath = DefaultWorkflowProvider.GetXamlPath(DefaultWorkflowProvider.DefaultWorkflow.SubroutineDOQCallBackRequest);
                XElement activityDocument;
                // The template is read through WorkflowXmlServices, turned into UTF-8 bytes and
                // parsed again as an XElement.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(jaltaRen.Xml.Utilities.Workflow.WorkflowXmlServices.GetXML(jaltaRen.Xml.Utilities.Workflow.WorkflowXmlServices.LoadFromFile(sourceworkflowPath)))))
                {
                    XElement xElement = XElement.Load(memoryStream);
                    // Matches the local name without regard to case and takes only the first
                    // match.
                    var activityToSet = xElement.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == XName.Get("CallbackRequestActivity").LocalName.ToLower()).FirstOrDefault();
                    if (activityToSet != null)
                    {
                        activityToSet.Attribute(XName.Get("SubroutineId")).SetValue(subVoiceCallBackInboundID);
                        Logger.Log(Level.Info, $"CallBackRequest Activity - Successfully set Inbound SubroutineId: [{subVoiceCallBackInboundID}]");
                        activityToSet.Attribute(XName.Get("OutboundSubroutineId")).SetValue(subVoiceCallBackOutboundID);
                        Logger.Log(Level.Info, $"CallBackRequest Activity - Successfully set Outbound SubroutineId: [{subVoiceCallBackOutboundID}]");
                    }
                    else
                    {
                        // When the activity is missing, the unchanged template is still checked,
                        // written back and used to create the workflow.
                        Logger.Log(Level.Error, $"CreateDefaultDialOutOfQueueWorkflow - Failed to find CallBackRequest Activity Node in xaml: [{sourceworkflowPath}]");
                    }
                    activityDocument = xElement;
                }

                // ActivityXamlServices.Load throws if the edited XAML is not a loadable activity.
                // That exception skips both the file write and the workflow creation.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(activityDocument.ToString())))
                {
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    System.Activities.XamlIntegration.ActivityXamlServices.Load(memoryStream);
                }

                // The edited XAML replaces the template at GetXamlPath's path for
                // SubroutineDOQCallBackRequest, the same value that CreateWorkflow receives next.
                File.WriteAllText(sourceworkflowPath, activityDocument.ToString());
                
                //create workflow and register it
                WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineDOQCallBackRequest,WorkflowType.DialOutOfQueue, SiteRefId, new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId)));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            
        }

        /// <summary>
        /// Creates the HPiQ save and agent-answer subroutines first, then the HPiQ callflow. The
        /// callflow is patched so its first ConnectToCallerActivity refers to the save subroutine
        /// and its first SubroutineActivity to the agent-answer one. A missing node is logged as an
        /// error and the file is saved anyway, and exceptions are logged and swallowed.
        /// </summary>
        public void CreateDefaultHPiQWorkflows()
        {
            try
            {
                var workflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackSave);
                Logger.Log(Level.Info, "CreateDefaultHPiQWorkflows - Creating Subroutine '{0}' ...", workflowName);
                var workflowSubSave = WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackSave, WorkflowType.HPiQ, SiteRefId, new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId)));
                
                workflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackAgentAnswer);
                Logger.Log(Level.Info, "CreateDefaultHPiQWorkflows - Creating Subroutine '{0}' ...", workflowName);
                var workflowSubAgentAnswer = WorkflowEntity<Subroutine>.CreateWorkflow<Subroutine>(DefaultWorkflowProvider.DefaultWorkflow.SubroutineHPiQCallbackAgentAnswer, WorkflowType.HPiQ, SiteRefId, new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId)));

                workflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.HPiQCallback);
                Logger.Log(Level.Info, "CreateDefaultHPiQWorkflows - Creating Workflow '{0}' ...", workflowName);
                // The value kept is the created callflow's XAML file path, which is loaded,
                // patched and saved back in place.
                var callFlowXmlPath = WorkflowEntity<Callflow>.CreateWorkflow<Callflow>(DefaultWorkflowProvider.DefaultWorkflow.HPiQCallback, WorkflowType.HPiQ, SiteRefId, new System.Globalization.CultureInfo(jaltaRen.Lookup.Utility.getLanguageCodeForID(LanguageRefId))).GetXamlFile().ToString();
                XElement xElement = XElement.Load(callFlowXmlPath);
                
                // Both searches match local names without regard to case and take only the first
                // match.
                var connectToCallerActivity = xElement.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == XName.Get("ConnectToCallerActivity").LocalName.ToLower()).FirstOrDefault();
                if (connectToCallerActivity != null)
                {
                    connectToCallerActivity.Attribute("SubroutineRefID").SetValue(workflowSubSave.ID);
                    Logger.Log(Level.Info, "CreateDefaultHPiQWorkflows - Updating Connect To Caller Activity to Default HPiQ Save Callback Subroutine: [{0}]", workflowSubSave.ID);
                }
                else
                {
                    Logger.Log(Level.Error, "CreateDefaultHPiQWorkflows - Failed to find Connect To Caller Activity in xaml: [{0}]", callFlowXmlPath);
                }

                var subroutineActivity = xElement.Elements().Descendants().Where(n => n.Name.LocalName.ToLower() == XName.Get("SubroutineActivity").LocalName.ToLower()).FirstOrDefault();
                if (subroutineActivity != null)
                {
                    subroutineActivity.Attribute("SubroutineId").SetValue(workflowSubAgentAnswer.ID);
                    Logger.Log(Level.Info, "CreateDefaultHPiQWorkflows - Updating Subroutine Activity to Default HPiQ Agent Answer Callback Subroutine: [{0}]", workflowSubAgentAnswer.ID);
                }
                else
                {
                    Logger.Log(Level.Error, "CreateDefaultHPiQWorkflows - Failed to find Subroutine Activity in xaml: [{0}]", callFlowXmlPath);
                }
                // Saved once, after both patches, to the same path it was loaded from.
                xElement.Save(callFlowXmlPath);
                Logger.Log(Level.Info, "Updated Default HPiQ Workflow");
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            
        }

        #endregion
        #endregion
    }
}
#endregion
