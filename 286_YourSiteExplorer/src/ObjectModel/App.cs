/*
 * App is the application-wide hub: its static members read and write state held on the single App
 * instance reached through Application. The private constructor creates the tab, section, category
 * and container collections. It also sets up a registry monitor on a current-user client key and
 * starts a five-minute timer for sync checks, and HookEvents runs last, once every field exists.
 * Start must run before the rest is used: it registers the six sections, builds the object
 * mappings and subscribes to plugin installs, then starts the registry monitor and raises the
 * start event. The IVR license properties choose between the managing site's VWM license and the
 * global license.
 */
using Csla;
using System;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Dialogs;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Configuration;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using PF = jaltaRen;
using System.Net;
using System.Threading;
using Rebex.Net;
using Newtonsoft.Json.Linq;
using jaltaRen.Framework.Common.Registry;
using System.Collections.Generic;
using System.Collections.Concurrent;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Management;
using HelpStrings = YourSiteExplorer.Properties.Resources;
using System.ComponentModel.Design;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using jaltaRen.Configuration.BusinessObjects.SIP;
using static jaltaRen.Configuration.BusinessObjects.Sites;

namespace YourSiteExplorer.ObjectModel
{
    public partial class App
    {
        private static RemoteEventGeneric<FileSyncStatusEventArgs> mRemoteFileSyncEvent;
        /// <summary>
        /// Created in the constructor, but it only begins watching when Start calls its Start
        /// method, so registry changes made before then are not reported.
        /// </summary>
        readonly RegistryMonitor mClientHiveRegistryMonitor;
        private readonly System.Timers.Timer mSyncCheckServerTimer;
        /// <summary>
        /// Static, yet it is replaced with a new empty dictionary each time the constructor runs.
        /// </summary>
        public static ConcurrentDictionary<string, List<FileSyncStatusEventArgs>> RemoteFileSynStatus { get; set; }

        /// <summary>
        /// Private, so an App can only be created from inside the class.
        /// </summary>
        private App()
        {
            m_applicationContext = new System.Windows.Forms.ApplicationContext();

            m_businessObjectContainers = new YourSiteExplorer.ObjectModel.Types.BusinessObjectContainerCollection();

            m_categories = new CategoryCollection();
            m_sections = new SectionCollection();
            m_tabs = new TabCollection();

            m_pageStateInfo = new Dictionary<Guid, IPageStateInfo>();
            m_ClipboardHelper = new ClipboardHelper();

            // Registry changes go to mClientHiveRegistryMonitor_RegChanged, and monitor errors are
            // only logged, never rethrown.
            mClientHiveRegistryMonitor = new RegistryMonitor( Microsoft.Win32.RegistryHive.CurrentUser, "Software\\Northwind Works\\ZENVAFEN\\Client" );
            mClientHiveRegistryMonitor.RegChanged += mClientHiveRegistryMonitor_RegChanged;
            mClientHiveRegistryMonitor.Error += ( aSender, aArgs ) =>
                {
                    Logger.Log( Level.ERROR, "Error on monitoring client registry {0}", aArgs.GetException() );
                };

            // Keys ignore case under the invariant culture, so "SERVER1" and "server1" reach the
            // same entry.
            RemoteFileSynStatus = new ConcurrentDictionary<string, List<FileSyncStatusEventArgs>>( StringComparer.InvariantCultureIgnoreCase );

            // 300000 ms is five minutes. No SynchronizingObject is set, so Elapsed is raised on a
            // thread-pool thread and not on the UI thread.
            mSyncCheckServerTimer = new System.Timers.Timer
            {
                Interval = 300000,
                Enabled = true,
            };
            mSyncCheckServerTimer.Elapsed += SyncCheckServerTimer_Elapsed;
            mSyncCheckServerTimer.Start();

            HookEvents();
        }

        public static Boolean DeviceReadOnlyEnabled { get; set; }
        public static Boolean EnterpriseReadOnlyEnabled { get; set; }

        /// <summary>
        /// The setter raises the change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public static Boolean SaveButtonEnabled
        {
            get { return isSaveButtonEnabled; }
            set
            {
                isSaveButtonEnabled = value;
                NotifySaveButtonEnabledChanged();
            }
        }

        public static EmployeeSupervisorLicenseType EmployeeLicenseSupervisorType { get; set; }

        public static Boolean DeviceNoAccessEnabled { get; set; }

        public static Boolean EnterpriseNoAccessEnabled { get; set; }

        public static Boolean LoggingControlEnabled { get; set; }

        public static Boolean VwmDeviceReadOnlyEnabled { get; set; }

        public static Boolean VwmPortCallflowDeviceReadOnlyEnabled { get; set; }

        public static Boolean VwmPromptDeviceReadOnlyEnabled { get; set; }

        public static Boolean VwmDeviceNoAccessEnabled { get; set; }

        public static Boolean VwmPortCallflowDeviceNoAccessEnabled { get; set; }

        public static Boolean VwmPromptDeviceNoAccessEnabled { get; set; }

        public static Boolean WfsNoAccessEnabled { get; set; }

        /// <summary>
        /// Returns null when there is no active tab, so callers must check for null.
        /// </summary>
        public static YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer ActiveBusinessObjectContainer
        {
            get
            {
                YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer container = null;
                if (ActiveTab != null)
                {
                    container = ActiveTab.BusinessObjectContainer;
                }
                return container;
            }
        }

        /// <summary>
        /// Returns null when there is no application context or main form, or when the active MDI
        /// child is not a Tab.
        /// </summary>
        public static Tab ActiveTab
        {
            get
            {
                Tab activeTab = null;
                if (ApplicationContext != null && ApplicationContext.MainForm != null)
                {
                    // an exception can occur here due to threading issues if the active MDI child is
                    // disposed but not yet removed from the MdiChildren collection on the MdiParent.
                    // ... could happen at shutdown time!
                    activeTab = ApplicationContext.MainForm.ActiveMdiChild as Tab;
                }
                return activeTab;
            }
        }

        public static YourSiteExplorer.ObjectModel.Types.Section ActiveSection
        {
            get { return Application.m_activeSection; }
            set { Application.m_activeSection = value; }
        }

        public static bool ProfileMismatchErrorOccured { get; set; }

        /// <summary>
        /// Not cached: each read asks SyncPreview.Get() for its current DSPbxConfig.
        /// </summary>
        public static PbxConfig PbxConfig
        {
            get
            {
                return SyncPreview.Get().DSPbxConfig;
            }
        }

        public static ClipboardHelper AppClipboard
        {
            get { return Application.Clipboard; }
        }

        /// <summary>
        /// True only if the license is a business reporter license and at least one media server is
        /// configured as historical-only.
        /// </summary>
        public static bool IsBusinessReporterWithHistoricalMediaServer
        {
            get
            {
                return (LicenseInfo.IsBusinessReporter
                        && LookUpManager.MediaServerHistoricalOnly.Any());
            }
        }

        /// <summary>
        /// ToList copies the computer list first, then Where filters it lazily: only Windows voice
        /// computers whose IP differs from the enterprise IP are returned.
        /// </summary>
        public static IEnumerable<Computer> RemoteIvrServers
        {
            get
            {
                return LookUpManager.Computers.ToList().Where(c => c.AppTypeValue == AppType.WindowsVoice
                                                                && c.IPAddress != PF.BAL.Settings.Common.EnterpriseIPAddress);
            }
        }

        /// <summary>
        /// Backed by m_profileLoading, which starts as true.
        /// </summary>
        public static bool ProfileLoading { get => Application.m_profileLoading; set => Application.m_profileLoading = value; }

        public static bool IsLoggingIn { get => Application.m_isLoggingIn; set => Application.m_isLoggingIn = value; }
        public static System.Windows.Forms.ApplicationContext ApplicationContext { get => Application.m_applicationContext; set => Application.m_applicationContext = value; }
        public static CategoryCollection Categories { get => Application.m_categories; }
        public static SectionCollection Sections { get => Application.m_sections; }
        public static TabCollection Tabs { get => Application.m_tabs; }
        public static BusinessObjectContainerCollection BusinessObjectContainers { get => Application.m_businessObjectContainers; }
        public static Options Options { get => Application.m_options; set => Application.m_options = value; }

        private readonly ClipboardHelper m_ClipboardHelper;

        //this flag will decide the loading of the screens based on the Profile selection in the FileExplorerPage and FileMappingPage.
        //we need to load the screens only if profile and mediaserver are configured in accordance to each other.
        public bool m_profileLoading = true;
        bool m_isLoggingIn;
        private readonly BusinessObjectContainerCollection m_businessObjectContainers;
        private readonly CategoryCollection m_categories;
        private readonly Dictionary<Guid, IPageStateInfo> m_pageStateInfo;
        private readonly SectionCollection m_sections;
        private readonly TabCollection m_tabs;
        Section m_activeSection;
        private System.Windows.Forms.ApplicationContext m_applicationContext;
        /// <summary>
        /// Filled by initializeObjectMappings during Start and extended by Plugin_Installed, with
        /// entries keyed by collection type.
        /// </summary>
        Dictionary<Type, ObjectMapping> m_objectMappingLookup;
        private Options m_options;
        private WorkflowManager mWorkflowManager;

        /// <summary>
        /// The getter creates the enterprise configuration service on first read and caches it in
        /// the field of the instance reached through Application.
        /// </summary>
        protected PF.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService ConfigService
        {
            get { return Application.m_svc ?? (Application.m_svc = PF.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService()); }
            set { m_svc = value; }
        }

        /// <summary>
        /// The manager is created on first access and then reused.
        /// </summary>
        public static WorkflowManager WorkflowManager
        {
            get
            {
                if( Application.mWorkflowManager == null )
                {
                    Application.mWorkflowManager = new WorkflowManager();
                }

                return Application.mWorkflowManager;
            }
        }

        /// <summary>
        /// Read from the license tracker on each access and never cached here.
        /// </summary>
        public static LicenseInformation LicenseInfo
        {
            get { return LicenseTracker.Get().GetLicenseInformation(); }
        }

        public static LicenseTracker LicenseTracker
        {
            get { return LicenseTracker.Get(); }
        }

        public ClipboardHelper Clipboard
        {
            get { return m_ClipboardHelper; }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the current identity is not a
        /// UserIdentity.
        /// </summary>
        public static UserIdentity CurrentIdentity
        {
            get { return (UserIdentity)PF.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity; }
        }

        private PF.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService m_svc;

        /// <summary>
        /// initializeObjectMappings must run before the PluginInstalled subscription, because
        /// Plugin_Installed adds to m_objectMappingLookup. The start event is raised last, after
        /// the sections, mappings and registry monitor are ready.
        /// </summary>
        public static void Start( object source, ApplicationStartEventArgs e )
        {
            Application.m_sections.Add( new Section( App.EnterpriseSectionIdentifier, "Enterprise" ) );
            Application.m_sections.Add( new Section( App.DeviceSectionIdentifier, "Device" ) );
            Application.m_sections.Add( new Section( App.CallAccountingSectionIdentifier, "CallAccounting" ) );
            Application.m_sections.Add( new Section( App.CCSSectionIdentifier, "CCS" ) );
            Application.m_sections.Add( new Section( App.IntelligentQueueSectionIdentifier, "IQ" ) );
            Application.m_sections.Add( new Section( App.MCCSectionIdentifier, "Multimedia" ) );

            initializeObjectMappings();

            PluginHostingEngine.Instance.PluginInstalled += Plugin_Installed;
            Application.mClientHiveRegistryMonitor.Start();
            OnApplicationStart( Application, e );
        }

        internal static Boolean UserIsEnterpriseAdmin()
        {
            return LookUpManager.SecurityRoles[CurrentIdentity.DefaultSecurityRole].RoleType == (int)jaltaRen.Lookup.SecurityRoleType.EnterpriseAdmin;
        }

        /// <summary>
        /// Site-based security applies when the client has an associated site, meaning any GUID
        /// other than Guid.Empty.
        /// </summary>
        internal static Boolean UsingSiteBasedSecurity()
        {
            return ClientContext.AssociatedSite != Guid.Empty;
        }

        /// <summary>
        /// With site-based security and a hosted license, only the managing site's VWM license
        /// counts: a site with Standard gives true, while a null site or a Premium site gives
        /// false. In every other case the global license flag decides.
        /// </summary>
        public static Boolean HasStandardIvrLicense
        {
            get
            {
                Boolean standardIvrLicense = false;
                if (App.UsingSiteBasedSecurity() && App.LicenseInfo.IsHostedLicense)
                {
                    var currentSite = App.GetManagingSite();

                    if (currentSite != null
                        && currentSite.VwmLicense == EnterpriseVWMLicense.Standard)
                    {
                        standardIvrLicense = true;
                    }
                }
                else
                {
                    standardIvrLicense = App.LicenseInfo.HasStandardIvrLicense;
                }
                return standardIvrLicense;
            }
        }

        /// <summary>
        /// Follows the same rules as HasStandardIvrLicense but tests for Premium. A hosted,
        /// site-based user whose site has Standard gets false here even if the global license has
        /// premium.
        /// </summary>
        public static Boolean HasPremiumIvrLicense
        {
            get
            {
                Boolean premiumIvrLicense = false;
                if (App.UsingSiteBasedSecurity() && App.LicenseInfo.IsHostedLicense)
                {
                    var currentSite = App.GetManagingSite();

                    if (currentSite != null
                        && currentSite.VwmLicense == EnterpriseVWMLicense.Premium)
                    {
                        premiumIvrLicense = true;
                    }
                }
                else
                {
                    premiumIvrLicense = App.LicenseInfo.HasPremiumIvrLicense;
                }
                return premiumIvrLicense;
            }
        }

        /// <summary>
        /// True when any offboard voice-only media server is of type Lync and has a non-empty
        /// presence server. Cast throws InvalidCastException if an element is not a SIPMediaServer.
        /// </summary>
        public static Boolean UsingSkypeMediaServer()
        {
            return LookUpManager.MediaServerOffboardVoiceOnly.Cast<SIPMediaServer>()
                .Any(x => x.ServerType.Equals(PbxType.Lync) && !string.IsNullOrEmpty(x.PresenceServer));
        }

        /// <summary>
        /// The mapping key is BindingList&lt;T&gt;, where T is the plugin's runtime type; for
        /// example, a plugin of type Foo maps under BindingList&lt;Foo&gt;. Dictionary.Add throws
        /// ArgumentException if that key is already present. The plugin event is forwarded only
        /// after the mapping has been added.
        /// </summary>
        private static void Plugin_Installed( object sender, PluginDescriptorEventArgs e )
        {
            // Activator builds the closed generic BindingList at runtime, because the plugin type
            // is known only from the descriptor.
            IBindingList list = (IBindingList)Activator.CreateInstance(typeof(BindingList<>)
                .MakeGenericType(new Type[] { e.Descriptor.Plugin.GetType() }));

            Application.m_objectMappingLookup.Add( list.GetType(), new ObjectMapping( e.Descriptor.MetaData.UIType, e.Descriptor.MetaData.CategoryID, e.Descriptor.MetaData.SectionID ) );
            App.OnPluginInstalled( sender, e );
        }
    }
}
