using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using jaltaRen.BAL;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using Desaware.MachineLicense35;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.UserControls;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Settings = jaltaRen.BAL.Settings;


namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for EnableFeaturePage.xaml
    /// </summary>
    public partial class EnableFeaturePage : INotifyPropertyChanged
    {
        public static readonly DependencyProperty AvailableClientRoleChoicesProperty =
            DependencyProperty.Register(
                "AvailableClientRoleChoices",
                typeof(List<Role>),
                typeof(EnableFeaturePage),
                new PropertyMetadata(Enum.GetValues(typeof(Role)).Cast<Role>().ToList()));
        
        public static readonly DependencyProperty AvailableDemoPlatformChoicesProperty =
            DependencyProperty.Register(
                "AvailableDemoPlatformChoices",
                typeof(List<DraleLioPlatform>),
                typeof(EnableFeaturePage),
                new PropertyMetadata(Enum.GetValues(typeof(DraleLioPlatform)).Cast<DraleLioPlatform>().ToList()));

        #region Private Fields

        private DraleLioPlatform _mCurrentlySelectedPlatform;
        /// <summary>
        /// This determines if changes to the enable flag and or the selector item itself will be monitored.  When in demo mode, this must be off
        /// </summary>
        private bool _mMonitorForSelectorItemToggle;
        private bool mDemoMode;
        private readonly BackgroundWorker mEnableFeatureSetupWorker = new BackgroundWorker();
        private SelectorItemManager mSelectorItemManager;
        private TestResult mLicenseInfoCheckResult;
        private Role mCurrentlySelectedClientRole;
        /// <summary>
        /// The license utility.
        /// </summary>
        private readonly ILicenseUtility mLicenseUtility;

        #endregion


        #region Constructor

        public EnableFeaturePage()
        {
            try
            {
                Logger.Log(Level.Debug, "Starting EnableFeaturePage's constructor");

                InitializeComponent();
                Name = GetType().Name;

                //Instantiating LicenseUtility here as it is required even when in demo mode to check features.
                mLicenseUtility = new LicenseUtility();
                // Keeps Next disabled and the progress panel visible until SetPageData finishes.
                LicenseInfoCheckResult = TestResult.Checking;

                mEnableFeatureSetupWorker.DoWork += EnableFeatureSetupWorkerOnDoWork;

                // Platform changes rebuild the feature list through the same handler as item
                // toggles.
                PlatformComboBox.PropertyChanged += SelectorItemOnPropertyChanged;

                errorCommunicatingWithServerText.Text = Properties.Resources.NonEnterpriseEndpointNotFoundErrorMessage;
                IsValid = true;

                Logger.Log(Level.Debug, "Finished EnableFeaturePage's constructor");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught: {0}", ex.ToString());
            }
        }

        #endregion


        #region Properties


        public SelectorItemManager SelectorItemManager
        {
            get { return mSelectorItemManager ?? (mSelectorItemManager = new SelectorItemManager()); }
            set
            {
                mSelectorItemManager = value;
                OnPropertyChanged("SelectorItemManager");
            }
        }

        public Role CurrentlySelectedClientRole
        {
            get { return mCurrentlySelectedClientRole; }
            set
            {
                mCurrentlySelectedClientRole = value;
                OnPropertyChanged("CurrentlySelectedClientRole");
            }
        }

        public DraleLioPlatform CurrentlySelectedPlatform
        {
            get { return _mCurrentlySelectedPlatform; }
            set
            {
                _mCurrentlySelectedPlatform = value;
                OnPropertyChanged("CurrentlySelectedPlatform");
            }
        }

        public List<Role> AvailableClientRoleChoices
        {
            get { return (List<Role>)GetValue(AvailableClientRoleChoicesProperty); }
            set { SetValue(AvailableClientRoleChoicesProperty, value); }
        }

        public List<DraleLioPlatform> AvailableDemoPlatformChoices
        {
            get { return (List<DraleLioPlatform>)GetValue(AvailableDemoPlatformChoicesProperty); }
            set { SetValue(AvailableDemoPlatformChoicesProperty, value); }
        }

        #endregion




        #region Page-Specific Methods

        public override BaseData GetPageData()
        {
            Logger.Log(Level.Verbose, "Starting EnableFeaturePage.GetPageData");
            // Throws InvalidCastException if the first match is not an EnableFeatureData, and
            // NullReferenceException below if none exists.
            var enableFeatureData = (EnableFeatureData)GlobalData.ConfigurationData.Data.Find(a => a is EnableFeatureData);
            
            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
            {
                //Record client role
                if (enableFeatureData is ClientEnableFeatureData)
                {
                    ((enableFeatureData as ClientEnableFeatureData)).ClientRole = (int)CurrentlySelectedClientRole;
                }
                
                //Set our client role in our settings we share with installer plugins.
                Settings.Client.SelectedRole = CurrentlySelectedClientRole;

                //Change the FinishedPage style based on what client role was selected
                SetFinishedPageStyleBasedOnAvailableClientFeatures();
            }

            //Set the status of which services shall be installed or enabled within our shared settings.
            Settings.Common.FeatureList = enableFeatureData.SelectorData.ItemDetails.ToDictionary(item => item.Identifier, item => item.Selected);

            if (Settings.Client.Installed)
            {
                //When we are done selecting our client role and coming off of this page, ensure that SelectedFeatures is null.
                Settings.Client.SelectedFeatures = null;
            }

            Logger.Log(Level.Verbose, "Finished EnableFeaturePage.GetPageData");
            return enableFeatureData;
        }

        /// <summary>
        /// Determines what kind of finish page style should be used based on which features were enabled in the client.
        /// </summary>
        private static void SetFinishedPageStyleBasedOnAvailableClientFeatures()
        {
            var finishData = GlobalData.ConfigurationData.GetDataForType<FinishedData>();
            var enableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

            if (finishData != null && enableFeatureData != null)
            {
                var selectedFeatures = enableFeatureData.SelectorData.ItemDetails.
                                        Where(selector => selector.Selected).
                                        ToList();

                //Set to ContactCenter style if the client is installing the Basic CC feature.
                if (selectedFeatures.Any(feature => feature.Identifier == DraleLioFeature.DraleLioBasicClient))
                {
                    finishData.FinishedPageStyle = FinishedPageType.ccc;
                    return;
                }

                if (selectedFeatures.Any(feature => feature.Identifier == DraleLioFeature.BasicClientFeatures_IgniteCC))
                {
                    finishData.FinishedPageStyle = FinishedPageType.yse;
                    return;
                }

                if (selectedFeatures.Any(feature => feature.Identifier == DraleLioFeature.Ignite))
                {
                    finishData.FinishedPageStyle = FinishedPageType.ignite;
                    return;
                }

                //Default to ZENVAFEN standard.
                finishData.FinishedPageStyle = FinishedPageType.ccmweb;
            }
        }

        public override bool ShouldSkip
        {
            get
            {
                //If we're uninstalling, skip.
                if (GlobalData.ConfigurationData.UninstallMode)
                    return true;

                //If we're in demo mode, don't skip.
                if (LicenseUtility.ClientLicense.DemoVersion)
                    return false;

                var installPathAndFoldersData = GlobalData.ConfigurationData.GetDataForType<InstallPathAndFoldersData>();

                //If we're told specifically by the configuration file to not look for features to enable, enable our default features and skip the page.
                if (installPathAndFoldersData != null && !installPathAndFoldersData.SpecifyFeaturesToEnable)
                {
                    Logger.Log(Level.Information, "SpecifyFeaturesToEnable is false.  Enabling default features...");
                    Utilities.Utility.SetInstalledRegistryValue();
                    // Runs SetPageData and GetPageData synchronously on this getter's thread so
                    // the default features reach the shared settings even though the page is never
                    // shown.
                    SetPageData();
                    GetPageData();
                    Logger.Log(Level.Information, "SpecifyFeaturesToEnable is false.  Skipping Features GUI page.");
                    return true;
                }

                return false;
            }
        }

        public override void SetPageData()
        {
            Logger.Log(Level.Debug, "Starting EnableFeaturePage.SetPageData");

            LicenseInfoCheckResult = TestResult.Checking;
            try
            {
                var enableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

                //Don't monitor when we call SetPageData for the first time, since we will be toggling the Available/Enabled flags
                //initially for demo mode.
                MonitorForSelectorItemToggle = false;

                //Turn off the event handler for Client Role so we don't update the list when monitoring others
                ClientRoleComboBox.SelectionChanged -= ClientRoleOptionSelected;

                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite)
                {
                    try
                    {
                        // Passing false is assumed to skip interactive handling; only valid and
                        // demo results configure the platform.
                        ValidationStatus validationResult = LicenseUtility.ClientLicense.VerifyLicense(false);
                        if (validationResult == ValidationStatus.ValidLicense || validationResult == ValidationStatus.DemoVersion)
                        {
                            DraleLioPlatform platformType = DraleLioPlatform.DraleLioEnterprise;

                            // Demo mode falls back to the Enterprise platform, since the license
                            // gives no platform type.
                            mDemoMode = DraleLio.Installer.Core.Utilities.LicenseUtility.ClientLicense.DemoVersion;
                            if (!mDemoMode)
                            {
                                platformType = LicenseUtility.GetDraleLioPlatformType();
                            }

                            DraleLioPlatformSelectorPanel.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                            {
                                //The platform can only be switched in demo mode or with a developer license.
                                DraleLioPlatformSelectorPanel.IsEnabled = mDemoMode || mLicenseUtility.IsDeveloperLicense();
                            }));
                            //Record the currently selected platform type
                            CurrentlySelectedPlatform = platformType;
                        }
                        else
                        {
                            Logger.Log(Level.Warning, "Attempted to configure enable feature page for demo license, but the license file itself could not be verified. Result: {0}, {1}", validationResult, mLicenseUtility.GetMessageFromValidationStatus(validationResult));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Warning, "Error configuring demo choices. Exception: {0}", ex);
                        DraleLioPlatformSelectorPanel.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            //Hide the platform selector when the license could not be checked.
                            DraleLioPlatformSelectorPanel.Visibility = Visibility.Collapsed;
                        }));
                    }
                }
                else if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
                {
                    //Restore the client role from the configuration data unless one has already been selected.
                    if (enableFeatureData is ClientEnableFeatureData && !Settings.Client.HasClientRoleBeenSelected)
                        CurrentlySelectedClientRole = (Role)((enableFeatureData as ClientEnableFeatureData)).ClientRole;
                    else if (Settings.Client.HasClientRoleBeenSelected)
                        CurrentlySelectedClientRole = Settings.Client.SelectedRole;
                }
                else if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.DraleLio)
                {
                    //Use the platform type determined by the license.
                    CurrentlySelectedPlatform = LicenseUtility.GetDraleLioPlatformType();
                }

                SetFeaturePageType();

                // Order matters: role/platform presets first, then license gating, then platform
                // overrides, then saved registry choices (only for items still enabled), then
                // site-security and a final license pass so nothing unlicensed ends up selected.
                LoadPreSetSelectedFeatures(enableFeatureData.SelectorData.ItemDetails, CurrentlySelectedPlatform, CurrentlySelectedClientRole);
                ConfigureItemDetails(enableFeatureData.SelectorData.ItemDetails, mLicenseUtility);
                SetFeaturesBasedOnPlatform(enableFeatureData.SelectorData.ItemDetails, CurrentlySelectedPlatform);
                SetFeaturesBasedOnRegistry(enableFeatureData.SelectorData.ItemDetails);
                DisableAndDeselectSelectorItemsBasedOnOtherItems(enableFeatureData.SelectorData.ItemDetails);
                DisableAndDeselectSelectorItemsBasedOnTheirLicenseSetting(enableFeatureData.SelectorData.ItemDetails, mLicenseUtility);

                // The list is copied, so removing the configuration-driven items below leaves
                // enableFeatureData.SelectorData.ItemDetails unchanged and GetPageData still
                // writes them to the shared FeatureList.
                SelectorItemManager.SelectorItems = enableFeatureData.SelectorData.ItemDetails.ToList();
                SelectorItemManager.Title = enableFeatureData.SelectorData.Title;
                SelectorItemManager.Summary = enableFeatureData.SelectorData.Summary;

                RemoveSelectorForItem(SelectorItemManager.SelectorItems, DraleLioFeature.Supertrafficserver);
                RemoveSelectorForItem(SelectorItemManager.SelectorItems, DraleLioFeature.Reports);

                // Reattached only after all programmatic changes so the role restore and preset
                // selection above do not trigger ClientRoleOptionSelected and rebuild the list.
                ClientRoleComboBox.SelectionChanged += ClientRoleOptionSelected;
                // Set after SelectorItems is assigned; setting it earlier would subscribe to the
                // previous list's items, not the ones now shown.
                MonitorForSelectorItemToggle = true;
                // The Next command is blocked until this becomes Success, unless the
                // Ctrl+Alt+Shift override is held.
                LicenseInfoCheckResult = TestResult.Success;
            }
            catch (KeyNotFoundException)
            {
                Logger.Log(Level.Debug, "No data supplied.  Setting defaults");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to run SelectorPage.SetPageData: " + ex);
                LicenseInfoCheckResult = TestResult.Failure;
            }
            finally
            {
                //Allow back once we've at least attempted to get the complete status done.
                NextButton.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    IsBackAllowed = true;
                }));
            }

            Logger.Log(Level.Debug, "Finished SelectorPage.SetPageData");
        }

        /// <summary>
        /// Removes the selector for the given feature, as that feature is determined via configuration.
        /// </summary>
        private static void RemoveSelectorForItem(List<SelectorItemDetail> itemDetails, DraleLioFeature item)
        {
            Logger.Log(Level.Information, "Removing {0} feature item as this is determined via configuration.", item.ToString());
            itemDetails.RemoveAll(i => i.Identifier == item);
        }

        internal static void ConfigureItemDetails(List<SelectorItemDetail> itemDetails, ILicenseUtility licenseUtility)
        {
            //Disable and deselect any items that we don't license for
            DisableAndDeselectSelectorItemsBasedOnTheirLicenseSetting(itemDetails, licenseUtility);
            //Enable items that we're licensed for
            EnableSelectorItemsBasedOnTheirLicenseSetting(itemDetails, licenseUtility);
        }

        /// <summary>
        /// Determines the presentation logic of the SelectorPage control, determining if it even becomes visible or not.
        /// </summary>
        private void SetFeaturePageType()
        {
            ClientRoleSelectorPanel.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal, (Action)(() => ClientRoleSelectorPanel.Visibility =
                    (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client) ?
                        Visibility.Visible : Visibility.Collapsed));

            DraleLioPlatformSelectorPanel.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal, (Action)(() => DraleLioPlatformSelectorPanel.Visibility =
                    (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite) ?
                        mDemoMode || mLicenseUtility.IsDeveloperLicense() ? Visibility.Visible : Visibility.Collapsed : Visibility.Collapsed));
        }

        /// <summary>
        /// Is used to process the Registry and set/deselect the SelectorItemDetail object, which is how the GUI is updated.
        /// </summary>
        private static void SetFeaturesBasedOnRegistry(List<SelectorItemDetail> itemDetails)
        {
            var registryBasedFeatures = Settings.Common.FeatureList;

            itemDetails.ForEach(item =>
            {
                // Saved choices only apply to items still enabled, so a registry entry cannot
                // reselect a feature the license or platform has disabled.
                if (registryBasedFeatures.ContainsKey(item.Identifier) && Convert.ToBoolean(item.Enabled))
                {
                    // The assignment inside the argument already sets Selected; SetFeature then
                    // writes the same value. Items whose Enabled text is not a boolean make
                    // Convert.ToBoolean throw.
                    SetFeature(itemDetails, item.Identifier, enabled: null, selected: item.Selected = registryBasedFeatures[item.Identifier]);
                }
            });
        }



        /// <summary>
        /// Selects the preset features associated with the platform or the client role.
        /// </summary>
        private static void LoadPreSetSelectedFeatures(List<SelectorItemDetail> itemDetails, DraleLioPlatform platform, Role role)
        {
            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite)
                SetSpecifiedFeatures(itemDetails, Settings.Common.GetFeaturesAssociatedWithPlatform(platform));
            else if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
                SetSpecifiedFeatures(itemDetails, Settings.Client.GetFeaturesAssociatedWithRole(role));
        }

        private static void SetSpecifiedFeatures(List<SelectorItemDetail> itemDetails, IEnumerable<DraleLioFeature> features)
        {
            //On the server side, enable and select each specified feature.
            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite)
            {
                itemDetails.ForEach(item =>
                {
                    if (features.Contains(item.Identifier))
                    {
                        // Server mode only adds; features not in the platform's set keep their
                        // current state.
                        SetFeature(itemDetails, item.Identifier, enabled: true, selected: true);
                    }
                });
            }
            else if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
            {
                //In client mode, select exactly the features associated with the client role.
                foreach (var itemDetail in itemDetails)
                {
                    // Client mode makes the role's feature set exact: every item outside it is
                    // deselected, unlike server mode, which only adds.
                    SetFeature(itemDetails, itemDetail.Identifier, enabled: null, selected: features.Contains(itemDetail.Identifier));
                }
            }
        }

        /// <summary>
        /// Checks license dependencies and disables/deselects a feature based on them.
        /// </summary>
        private static void DisableAndDeselectSelectorItemsBasedOnTheirLicenseSetting(IEnumerable<SelectorItemDetail> itemDetails, ILicenseUtility licenseUtility)
        {
            itemDetails.
                Where(item => !string.IsNullOrEmpty(item.License) && !licenseUtility.ValidateLicenseConditionString(item.License, LicenseInformation)).
                ForEach(item => SetFeature(itemDetails, item.Identifier, enabled: false, selected: false));
        }

        private static void EnableSelectorItemsBasedOnTheirLicenseSetting(IEnumerable<SelectorItemDetail> itemDetails, ILicenseUtility licenseUtility)
        {
            itemDetails.
                Where(item => !string.IsNullOrEmpty(item.License) && licenseUtility.ValidateLicenseConditionString(item.License, LicenseInformation)).
                ForEach(item => { item.Enabled = "true"; });
        }

        //Disable and deselect items which cannot be used when the enterprise uses site based security
        private static void DisableAndDeselectSelectorItemsBasedOnOtherItems(List<SelectorItemDetail> itemDetails)
        {
            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
            {
                //Point the client proxy at the enterprise server
                new ClientContextUtility().ConfigureProxy(GlobalData.ConfigurationData.TransportType, Settings.Common.EnterpriseIPAddress);

                if (IsUsingSiteBasedSecurity())
                {
                    itemDetails.Where(item => item.Identifier == DraleLioFeature.BasicClientftr || item.Identifier == DraleLioFeature.DialerClientftr || item.Identifier == DraleLioFeature.Advistaftr).ForEach(item =>
                    {
                        Logger.Log(Level.Information, "Disabling {0} due to site based security.", item.Identifier.ToString());
                        item.Enabled = "False";
                        item.Selected = false;
                    });
                }
            }
        }

        #region Private Static Methods

        private static void SetFeaturesBasedOnPlatform(IEnumerable<SelectorItemDetail> itemDetails, DraleLioPlatform? platform)
        {
            //Disable and deselect features based on what was selected for platform type

            if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite && platform != null)
            {
                // A platform with no case leaves every item as it is.
                switch (platform)
                {
                    case DraleLioPlatform.DraleLio:
                        // Arguments are (enabled, selected): ActiveReach and ServerMonitoring are
                        // forced on and locked for this platform.
                        SetFeature(itemDetails, DraleLioFeature.ActiveReach, false, true);
                        SetFeature(itemDetails, DraleLioFeature.ServerMonitoring, false, true);
                        SetFeature(itemDetails, DraleLioFeature.DialerWebAdmin, false, false);
                        SetFeature(itemDetails, DraleLioFeature.DialerClient, false, false);
                        SetFeature(itemDetails, DraleLioFeature.IgniteServiceHost, true, false);
                        break;
                    case DraleLioPlatform.DraleLioEnterprise:
                        SetFeature(itemDetails, DraleLioFeature.ServerMonitoring, false, false);
                        break;
                }
            }
            else if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.DraleLio)
            {
                //We MUST select BasicClient no matter what if deploying basicclient
                switch (platform)
                {
                    case DraleLioPlatform.DraleLio:
                        //Forcibly add our per client requirements.
                        SetFeature(itemDetails, DraleLioFeature.DraleLioBasicClient, true, true);
                        // Selected together with BasicClient, so FinishedPageStyle becomes ccc for
                        // this deployment.
                        SetFeature(itemDetails, DraleLioFeature.BasicClientFeatures_IgniteCC, true, true); //We prefer IGNITE visibility
                        //Disable options not selectable in a DraleLio install.
                        SetFeature(itemDetails, DraleLioFeature.DialerWebAdmin, false, false);
                        SetFeature(itemDetails, DraleLioFeature.Dialer, false, false);
                        SetFeature(itemDetails, DraleLioFeature.ActiveReach, false, false);
                        SetFeature(itemDetails, DraleLioFeature.DialerClient, false, false);
                        SetFeature(itemDetails, DraleLioFeature.DraleLioServiceHost, true, true);
                        break;

                    //Allow everything for the microsoft based one
                    case DraleLioPlatform.DraleLioEnterprise:
                        SetFeature(itemDetails, DraleLioFeature.DraleLioBasicClient, true, true);
                        SetFeature(itemDetails, DraleLioFeature.BasicClientFeatures_IgniteCC, true, true); //We prefer IGNITE visibility
                        
                        SetFeature(itemDetails, DraleLioFeature.DialerWebAdmin, true, true);
                        SetFeature(itemDetails, DraleLioFeature.Dialer, true, true);
                        
                        // ActiveReach stays disabled even on the Enterprise platform.
                        SetFeature(itemDetails, DraleLioFeature.ActiveReach, false, false);
                        SetFeature(itemDetails, DraleLioFeature.DialerClient, true, true);
                        SetFeature(itemDetails, DraleLioFeature.DraleLioServiceHost, true, true);
                        break;
                }
            }
        }

        private static void SetFeature(IEnumerable<SelectorItemDetail> itemDetails, DraleLioFeature feature, bool? enabled, bool? selected)
        {
            // Only the first item with this identifier is changed; a missing feature is ignored
            // without error.
            var itemDetail = itemDetails.FirstOrDefault(item => item.Identifier == feature);
            if (itemDetail != null)
            {
                if (enabled != null)
                {
                    // bool.ToString gives "True"/"False", so Enabled holds capitalized text.
                    itemDetail.Enabled = enabled.ToString();
                }
                if (selected != null)
                {
                    itemDetail.Selected = (bool)selected;
                }
            }
        }


        internal static void SelectFeatures(IEnumerable<SelectorItemDetail> itemDetails, IEnumerable<DraleLioFeature> features, bool andDeselectOthers = false)
        {
            //Select the features that have been requested.
            foreach (var feature in features)
            {
                var selectorItemDetail = itemDetails.FirstOrDefault(item => item.Identifier == feature);

                if (selectorItemDetail != null)
                {
                    //If we're licensed for it, select it
                    if (selectorItemDetail.IsLicensed)
                        selectorItemDetail.Selected = true;
                    else
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Feature '{0}' was requested but you are not licensed for it and therefore will not be installed.", feature);
                        
                }
            }

            //Deselect the remaining features that haven't been requested
            if (andDeselectOthers)
            {
                // features is enumerated once per item; a lazy sequence is re-evaluated each time.
                itemDetails.Where(selector => !features.Contains(selector.Identifier)).ForEach(item =>
                    {
                        //If enabled and not licensed (usually only happens in demo mode)
                        bool enabledResult = item.Selected && item.Enabled.Equals("false", StringComparison.CurrentCultureIgnoreCase) && item.IsLicensed;
                        if (item.Selected && !enabledResult)
                            item.Selected = false;
                    });
            }
        }

        #endregion
        #endregion






        public override void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.Log(Level.Information, "Started EnableFeaturePage.BasePage_Loaded");
            try
            {
                // Written before the worker starts so SetFeaturesBasedOnRegistry reads current
                // values.
                Utilities.Utility.SetInstalledRegistryValue();

                //Start loading our current feature list on the background worker.
                mEnableFeatureSetupWorker.RunWorkerAsync();

                FeatureList.Focus();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in EnableFeaturePage's Loaded: " + ex);
            }
        }

        private static LicenseInformation LicenseInformation
        {
            get
            {
                //If we're in offline install mode, return a license information object with the feature licenses enabled in advance for the client install mode.
                if (Utilities.Utility.IsOfflineClientInstall)
                {
                    // Offline client installs cannot reach the server, so the licenses needed for
                    // client features are set to 1 in advance.
                    return new LicenseInformation
                               {
                                   TotalVoiceMediaServerLicenses = 1,
                                   TotalCCPremiumEmployeeLicenses = 1
                               };
                }

                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite)
                {
                    // Each read makes a service call and throws on error; callers that validate
                    // many items call this once per item.
                    var licenseService = new LicenseService();
                    var response = licenseService.GetLicenseInformation(new GetLicenseInformationRequest() { IncludeAllocationInformation = false, WriteLicenseInformationTextFile = true });
                    response.CheckErrorsAndThrow();
                    return response.License;
                }

                return LicenseUtility.LicenseInformation;

            }
        }

        /// <summary>
        /// Runs the page setup on the background worker thread.
        /// </summary>
        private void EnableFeatureSetupWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            SetPageData();
        }




        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public TestResult LicenseInfoCheckResult
        {
            get { return mLicenseInfoCheckResult; }
            set
            {
                mLicenseInfoCheckResult = value;
                OnPropertyChanged("LicenseInfoCheckResult");
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool MonitorForSelectorItemToggle
        {
            get { return _mMonitorForSelectorItemToggle; }
            set
            {
                // Ignores a repeated true so handlers are never attached twice to the same items.
                if (_mMonitorForSelectorItemToggle && value)
                    return;

                // Only items in the current list are hooked; items added later are not monitored
                // until this is toggled off and on.
                if (value && SelectorItemManager != null && SelectorItemManager.SelectorItems != null)
                {
                    foreach (var selectorItemDetail in SelectorItemManager.SelectorItems)
                    {
                        selectorItemDetail.PropertyChanged += SelectorItemOnPropertyChanged;
                    }
                    _mMonitorForSelectorItemToggle = true;
                }
                else if (SelectorItemManager != null && SelectorItemManager.SelectorItems != null)
                {
                    foreach (var selectorItemDetail in SelectorItemManager.SelectorItems)
                    {
                        selectorItemDetail.PropertyChanged -= SelectorItemOnPropertyChanged;
                    }

                    // With no list, false is never stored and a later true is ignored while the
                    // flag is still set.
                    _mMonitorForSelectorItemToggle = value;
                }
            }
        }

        /// <summary>
        /// Handles the user changing/toggling Selector item for our GUI.
        /// </summary>
        private void SelectorItemOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            //Someone selected or deselected a feature, or the user changed installation platforms.
            if (sender == PlatformComboBox)
            {
                Settings.Common.DraleLioPlatform = CurrentlySelectedPlatform;
                if(mDemoMode)
                {
                    // In demo mode the cached license depends on the platform, so it is refreshed
                    // before features are re-evaluated.
                    LicenseUtility.ReCacheLicenseInformation();
                }
                // Off while the list is rebuilt so the programmatic Selected changes are not taken
                // as user edits.
                MonitorForSelectorItemToggle = false;

                //Load in and select the proper items based on platform selection.
                ToggleFeatureItemsBasedOnFeatureList();

                MonitorForSelectorItemToggle = true;
            }
            //Only update the role if the client toggled the Selected flag directly
            else if (propertyChangedEventArgs.PropertyName == "Selected")
            {
                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
                {
                    ClientRoleComboBox.SelectionChanged -= ClientRoleOptionSelected;
                    CurrentlySelectedClientRole = Role.Custom;
                    ClientRoleComboBox.SelectionChanged += ClientRoleOptionSelected;
                }
                // Monitoring stops after the first manual toggle and is turned back on only by a
                // platform or role change.
                MonitorForSelectorItemToggle = false;
            }
        }


        #endregion

        private void CommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Holding left Ctrl, Alt and Shift enables Next even while loading or after a license
            // failure.
            bool forceNext = Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift);
            e.CanExecute = forceNext || (!mEnableFeatureSetupWorker.IsBusy && mLicenseInfoCheckResult == TestResult.Success);
        }

        private void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            base.ProcessNextClickExecuted(sender, e);
        }

        #region High Level Business Logic

        /// <summary>
        /// Toggles the Selected Flag for features based on the selected platform or client role.
        /// </summary>
        private void ToggleFeatureItemsBasedOnFeatureList()
        {
            if (SelectorItemManager != null)
            {
                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Ignite)
                {
                    //Ignite mode, set up the selectors again for the new platform.
                    SetFeaturePageType();

                    LoadPreSetSelectedFeatures(SelectorItemManager.SelectorItems, CurrentlySelectedPlatform, CurrentlySelectedClientRole);
                    ConfigureItemDetails(SelectorItemManager.SelectorItems, mLicenseUtility);
                    SetFeaturesBasedOnPlatform(SelectorItemManager.SelectorItems, CurrentlySelectedPlatform);
                    SetFeaturesBasedOnRegistry(SelectorItemManager.SelectorItems);
                    
                }
                if (GlobalData.ConfigurationData.DeploymentType == DeploymentType.Client)
                {
                    ToggleFeatureItemsBasedOnFeatureList(SelectorItemManager.SelectorItems, mLicenseUtility);
                }
            }
        }

        /// <summary>
        /// Toggles the Selected flag on the given items based on the features associated with the selected client role and their license.
        /// </summary>
        private void ToggleFeatureItemsBasedOnFeatureList(IEnumerable<SelectorItemDetail> items, ILicenseUtility licenseUtility)
        {
            //Select the features associated with the current client role, if they are licensed.
            foreach (var item in items)
            {
                // The role's feature set is fetched again for every item.
                if (Settings.Client.GetFeaturesAssociatedWithRole(mCurrentlySelectedClientRole).Contains(item.Identifier))
                {
                    //This one we want to display. If a license is involved... is it licensed?
                    if (string.IsNullOrEmpty(item.License) || licenseUtility.ValidateLicenseConditionString(item.License, LicenseInformation))
                    {
                        item.Selected = true;
                    }
                    else
                    {
                        item.Selected = false;
                    }
                }
                else
                {
                    //Not selected.
                    item.Selected = false;
                }
            }


        }

        /// <summary>
        /// Called upon the user switching or selecting new client roles.
        /// </summary>
        void ClientRoleOptionSelected(object sender, SelectionChangedEventArgs e)
        {
            MonitorForSelectorItemToggle = false;

            //Load in and select the proper items based on client role selection.
            ToggleFeatureItemsBasedOnFeatureList();

            MonitorForSelectorItemToggle = true;
        }
        #endregion


        /// <summary>
        /// Determines if the enterprise server (when coming from an older verion) uses site based security on its virtual directory.
        /// </summary>
        /// <returns></returns>
        private static bool IsUsingSiteBasedSecurity()
        {
            return new DraleLio.Installer.Core.Utilities.Wrappers.EnterpriseDbWrapper().UseSiteBasedSecurity;
        }
    }
}
