/*
 * Edits one security role. LoadState binds every checkbox, text box and security-list picker to a
 * property of the role in DataSource, applies license-based visibility, and maps the role's
 * integer manage levels onto radio-button groups. After loading, the CheckedChanged handlers keep
 * the page consistent. When an application checkbox changes, they enable or disable the dependent
 * groups, and for a role that is still new they also check or clear the dependent permission
 * boxes. The manage-level radio handlers write the chosen level straight into the role, and the
 * list pickers store the ID of a list chosen in a dialog filtered by list type, or Guid.Empty when
 * cleared. The Enterprise and device radio groups are coupled: only Enterprise System allows
 * device System, and leaving it lowers the device level to Full.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages.Security
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class SecurityRolePage : DataPageBase
    {
        #region Properties
        /// <summary>
        /// Get/sets the state information of the page.
        /// </summary>
        public IPageStateInfo PageStateInfo { get; set; }

        /// <summary>
        /// Returns the typed data source for this page, if available
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.SecurityRole DataSource
        {
            // Returns null when the base data source is not a SecurityRole. The handlers below
            // dereference it without a null check, so a role must be assigned before any of their
            // events fire.
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.SecurityRole; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SecurityRolePage class.
        /// </summary>
        public SecurityRolePage()
        {
            // Builds the designer controls and hooks their CheckedChanged, ClearButtonClicked and
            // LaunchSelectionDialog handlers; no role data is bound until LoadState runs.
            this.InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Launches the security list selection dialog for the specified list type.  If a selection is not
        /// made, no update is made.  Changes to the new list assignment are saved only if the user clicks Save.
        /// </summary>
        /// <param name="listType">Type of the security list to launch the dialog for.</param>
        /// <param name="rolePropertyName">Role property that receives the selected list.</param>
        /// <remarks>This code is common to all list selection dialogs on this page.  
        /// It was chosen not to break this out as a common method, as that would make
        /// the code specific to the type of list being selected much harder to follow.  The
        /// primary benefit would be in reducing code repetition.  If the use case is repeated
        /// often, consider refactoring and/or adding a common user control that uses this
        /// method.</remarks>
        private void LaunchSelectionDialog(SecurityListType listType, PropertyInfo<Guid> rolePropertyName)
        {
            // Stays null unless the dialog returns OK and the selected record is a SecurityList,
            // so cancelling or a record of another type leaves the role untouched.
            SecurityList list = null;
            // The using block disposes the dialog before the role is touched; the constructor gets
            // the dialog title and the name of the SecurityList Name property.
            using (Dialogs.BrowseEntityCollectionDialog dlg = new YourSiteExplorer.Dialogs.BrowseEntityCollectionDialog("Security List",
                new string[] { SecurityList.Properties.Name.Name }))
            {
                dlg.Entity = SecurityList.New();
                // Only lists whose ListType equals listType are loaded. For example, the chat
                // picker offers RealtimeUserChat lists only, while five pickers on this page share
                // the RealtimeDevices type and so offer the same lists.
                dlg.GroupingFilteredpagedList.DataSource = new SecurityListCollection().Where(SecurityList.Properties.ListType, listType).Load();
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // A single selection matches the single Guid that each role field holds.
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                list = dlg.ShowDialog() == DialogResult.OK ?
                    dlg.GetSelectedRecord() as SecurityList : null;
            }
            
            // Writes only when the chosen ID differs from the current one, so picking the list
            // already assigned leaves the property unchanged.
            if (list != null && this.DataSource.GetPropertyValue(rolePropertyName) !=
                list.ID)
            {
                // Passing the PropertyInfo lets this one method serve all ten pickers, each
                // handler supplying its own role property and list type.
                this.DataSource.SetPropertyValue(rolePropertyName, list.ID);
            }
        }

        public override void LoadState()
        {
            // Cleared first so that EnableYSE, which can run if binding or setup changes chkYSE
            // during this method, leaves chkEnterpriseConfig, chkSecurity and chkWallboard as
            // stored instead of copying chkYSE into them.
            this.IsLoaded = false;
            // For new entity, setup SIP CC defaults
            if (this.DataSource.IsNew && App.LicenseInfo.IsLicensedForSIPCC)
            {
                // Default full access on configuration page.
                this.DataSource.MayManageEnterpriseConfiguration = (int)SecurityRole.MayManageLevel.System;
                this.DataSource.MayManageDeviceConfiguration = (int)SecurityRole.MayManageLevel.System;
                // The IVR levels get Full, the highest value their radio groups offer. Enterprise
                // and device get System, which SetWriteBackFromRole later shows as the radios
                // labelled Full.
                this.DataSource.MayManageVWMCallflowPortDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
                this.DataSource.MayManageVWMDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
                this.DataSource.MayManageVWMPromptDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
            }

            // Setup all items with security lists
            this.ucMontiorList.DisplayMemberFunc = id =>
            {
                // The id argument is ignored. Each call reads the current ID from the role and
                // resolves it to a list name through the SecurityListCollection lookup list from
                // LookupManagerEx; the other nine pickers below follow the same pattern.
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.RealTimeMonitorList);
            };

            // Binds the picker to the role property by name. The clear and launch buttons, off in
            // the designer, are turned on only after the binding is added.
            this.AddBoundControl(new BindingInfo(this.ucMontiorList, SecurityRole.Properties.RealTimeMonitorList.Name));
            this.ucMontiorList.ShowClearButton = true;
            this.ucMontiorList.ShowLaunchButton = true;

            this.ucProfileList.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.GlobalProfileList);
            };

            this.AddBoundControl(new BindingInfo(this.ucProfileList, SecurityRole.Properties.GlobalProfileList.Name));
            this.ucProfileList.ShowClearButton = true;
            this.ucProfileList.ShowLaunchButton = true;

            this.ucCardList.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.CardDesignList);
            };
            this.AddBoundControl(new BindingInfo(this.ucCardList, SecurityRole.Properties.CardDesignList.Name));
            this.ucCardList.ShowClearButton = true;
            this.ucCardList.ShowLaunchButton = true;

            this.ucUsers.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.RealTimeUserChatList);
            };
            this.AddBoundControl(new BindingInfo(this.ucUsers, SecurityRole.Properties.RealTimeUserChatList.Name));
            this.ucUsers.ShowClearButton = true;
            this.ucUsers.ShowLaunchButton = true;

            this.ucControlDevList.DisplayMemberFunc = id =>
            {
                // RealTimeOperationDeviceListRefId backs the device-control picker. It is kept
                // apart from RealTimeVisibleDeviceListRefId below, even though both are chosen
                // from RealtimeDevices lists.
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.RealTimeOperationDeviceListRefId);
            };

            this.AddBoundControl(new BindingInfo(this.ucControlDevList, SecurityRole.Properties.RealTimeOperationDeviceListRefId.Name));
            this.ucControlDevList.ShowClearButton = true;
            this.ucControlDevList.ShowLaunchButton = true;

            this.ucViewDevices.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.RealTimeVisibleDeviceListRefId);
            };

            this.AddBoundControl(new BindingInfo(this.ucViewDevices, SecurityRole.Properties.RealTimeVisibleDeviceListRefId.Name));
            this.ucViewDevices.ShowClearButton = true;
            this.ucViewDevices.ShowLaunchButton = true;

            this.ucPresenceList.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.PresenceControlDeviceListRefId);
            };

            // PresenceControlDeviceListRefId is a third device-list field, used by the presence
            // group on the realtime tab.
            this.AddBoundControl(new BindingInfo(this.ucPresenceList, SecurityRole.Properties.PresenceControlDeviceListRefId.Name));
            this.ucPresenceList.ShowClearButton = true;
            this.ucPresenceList.ShowLaunchButton = true;

            this.ucDeviceList.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.ReportDeviceList);
            };
            this.AddBoundControl(new BindingInfo(this.ucDeviceList, SecurityRole.Properties.ReportDeviceList.Name));
            this.ucDeviceList.ShowClearButton = true;
            this.ucDeviceList.ShowLaunchButton = true;

            this.ucReportList.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.ReportList);
            };
            this.AddBoundControl(new BindingInfo(this.ucReportList, SecurityRole.Properties.ReportList.Name));
            this.ucReportList.ShowClearButton = true;
            this.ucReportList.ShowLaunchButton = true;

            this.ucSilentMonitorDeviceList.DisplayMemberFunc = id =>
            {
                return LookupManagerEx.GetLookupValueList<SecurityListCollection>().FindNameByID(this.DataSource.SilentMonitorDeviceList);
            };
            this.AddBoundControl(new BindingInfo(this.ucSilentMonitorDeviceList, SecurityRole.Properties.SilentMonitorDeviceList.Name));
            this.ucSilentMonitorDeviceList.ShowClearButton = true;
            this.ucSilentMonitorDeviceList.ShowLaunchButton = true;
            
   

            // Setup all items with properties.
            this.AddBoundControl(new BindingInfo(this.txtName, SecurityRole.Properties.Name.Name, true, true, this.lblName));
            // Name and Description also pass their labels; the checkbox bindings below omit the
            // label argument.
            this.AddBoundControl(new BindingInfo(this.txtDescription, SecurityRole.Properties.Description.Name, true, true, this.lblDescription));
            this.AddBoundControl(new BindingInfo(this.chkAccessZENVAFENWeb, SecurityRole.Properties.CanAccessZENVAFENWeb.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkACDInsepctor, SecurityRole.Properties.CanAccessACDInspector.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkAuditor, SecurityRole.Properties.CanAccessAuditor.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkAvailability, SecurityRole.Properties.MayRequestAvailabilityChanges.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkCDR, SecurityRole.Properties.MayAccessConversationDetailReports.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkCanChat, SecurityRole.Properties.CanAccessRealtimeChat.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkContacts, SecurityRole.Properties.CanAccessContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkControlDevices, SecurityRole.Properties.CanChangeDeviceState.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkControlMyPresence, SecurityRole.Properties.MayChangePresenceOfOwnAgents.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkControlPresence, SecurityRole.Properties.MayChangePresenceOfOtherAgents.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkEnterpriseConfig, SecurityRole.Properties.CanManageEnterpriseConfiguration.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkForecasting, SecurityRole.Properties.CanAccessForecasting.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgniteMaySeeSuggestions, SecurityRole.Properties.MaySeeSuggestions.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgniteJunk, SecurityRole.Properties.MayJunkContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgnitePickNReply, SecurityRole.Properties.MayPickAndReplyContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgniteTransfer, SecurityRole.Properties.MayTransferContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgniteMayEditContacts, SecurityRole.Properties.MayEditContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgniteMayDeleteContacts, SecurityRole.Properties.MayDeleteContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkIgniteMayImportContacts, SecurityRole.Properties.MayImportContacts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkLC, SecurityRole.Properties.MayAccessLifeCycleReports.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkMgmtConsole, SecurityRole.Properties.MayUseManagementConsole.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkCanViewRT, SecurityRole.Properties.CanAccessMonitors.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkControlMyDevice, SecurityRole.Properties.CanChangeMyState.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkPersonalCards, SecurityRole.Properties.MayManageLocalCards.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkPersonalProfile, SecurityRole.Properties.CanAccessMyProfiles.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkPortal, SecurityRole.Properties.MayAccessEmployeePortal.Name, true, true));
            // chkRTApps binds CanAccessCCCnIgnite. Its CheckedChanged drives EnableRT, which gates
            // the realtime, contact center client and Ignite groups and pickers.
            this.AddBoundControl(new BindingInfo(this.chkRTApps, SecurityRole.Properties.CanAccessCCCnIgnite.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkReporting, SecurityRole.Properties.CanAccessReporting.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkSecurity, SecurityRole.Properties.CanManageSecurity.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkSharedCards, SecurityRole.Properties.MayManageGlobalCards.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkShareProfiles, SecurityRole.Properties.CanAccessSharedProfiles.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkSMDRInspector, SecurityRole.Properties.CanAccessSMDRInspector.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkSoftphone, SecurityRole.Properties.MayUseSoftPhone.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkTimeOff, SecurityRole.Properties.MayRequestTimeOff.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkTrade, SecurityRole.Properties.MayTradeShifts.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkViewEmpsofSched, SecurityRole.Properties.MayViewOtherEmployeesOfSchedule.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkWallboard, SecurityRole.Properties.CanManageWallboards.Name, true, true));
            this.AddBoundControl(new BindingInfo(this.chkWFS, SecurityRole.Properties.CanAccessWFS.Name, true, true));
            // chkYSE binds CanManageYourSiteConfiguration. Together with chkEnterpriseConfig it
            // decides which manage-level groups end up enabled at the bottom of this method.
            this.AddBoundControl(new BindingInfo(this.chkYSE, SecurityRole.Properties.CanManageYourSiteConfiguration.Name, true, true));

            // License visibility is applied first, then radio states from the stored levels, then
            // base.LoadState. The radio handlers fired by SetWriteBackFromRole write the same
            // levels back to the role, except where checking rbESFull forces the device level to
            // System.
            this.ToggleByLicense();
            this.SetWriteBackFromRole();
            base.LoadState();
            // enable/disable additional settings based on the just loaded permissions state.
            this.grpESConfig.Enabled = this.DataSource.CanManageEnterpriseConfiguration;
            // These final assignments override the Enabled values set during SetWriteBackFromRole
            // and by checkbox handlers during load. The five YourSite groups follow
            // CanManageYourSiteConfiguration, so a role without that access shows its stored
            // levels in disabled groups.
            this.grpYoursite.Enabled = this.grpDevice.Enabled = this.grpIVRDevice.Enabled = this.grpWorkflow.Enabled = this.grpPrompt.Enabled = this.DataSource.CanManageYourSiteConfiguration;
        }

        protected void ToggleByLicense()
        {
            // Read once so that every visibility rule below uses the same license snapshot.
            LicenseInformation license = App.LicenseInfo;
            
            if (App.UsingSiteBasedSecurity())
            {
                this.tabWFS.TabVisible = false;
                this.chkLC.Visible = false; // lifecycle
                this.chkWallboard.Visible = false;
                this.chkCDR.Visible = false;

            }
            // Visibility of the workforce scheduling tab follows the workforce scheduling license.
            this.tabWFS.TabVisible = license.IsLicensedForWorkforceScheduling;
            // For example, when the license is not business-reporter/call-accounting only and
            // TotalVoiceMediaServerLicenses is 3, hasClient is true; with 0 licenses it is false,
            // hiding softphone and both inspectors.
            bool hasClient = (!(license.IsBusinessReporterAndOrCallAccountingOnly)) &&
                license.TotalVoiceMediaServerLicenses > 0;
            this.chkForecasting.Visible = license.IsLicensedForElderixCC || license.IsLicensedForMCC;
            this.chkSoftphone.Visible = hasClient;
            this.chkSMDRInspector.Visible = hasClient;
            this.chkACDInsepctor.Visible = hasClient;
            // The auditor box also shows for an MCC license even when hasClient is false.
            this.chkAuditor.Visible = hasClient || license.IsLicensedForMCC;
            this.chkWallboard.Visible = license.IsLicensedForElderixCC;
            // The life cycle reports box is hidden under SIP CC, whatever the site-based check
            // above set.
            this.chkLC.Visible = !(license.IsLicensedForSIPCC);


            // only show IVR device permissions when licensed for IVR
            this.grpIVRDevice.Visible = license.IsLicensedForIVR;
            this.grpWorkflow.Visible = license.IsLicensedForIVR;
            this.grpPrompt.Visible = license.IsLicensedForIVR;

            // hide writable items for SIP CC
            this.rbDevReadWrite.Visible = !license.IsLicensedForSIPCC;
            // Hiding the two ReadWrite radios under SIP CC leaves None, Read and the Full radio.
            // The SIP CC defaults in LoadState store System, so new roles there land on the Full
            // radios.
            this.rbESReadWrite.Visible = !license.IsLicensedForSIPCC; 
        }

        protected override void hookEvents()
        {
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();
        }

        protected override void OnDataSourceChanged(Object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
        }

        private void ucMontiorList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // Monitor lists are stored in RealTimeMonitorList; the other launch handlers differ
            // only in list type and target property.
            this.LaunchSelectionDialog(SecurityListType.RTMonitorsList,
                SecurityRole.Properties.RealTimeMonitorList);
        }

        private void ucProfileList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.Profile,
                SecurityRole.Properties.GlobalProfileList);
        }

        private void ucCardList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.CardDesignList,
                SecurityRole.Properties.CardDesignList);
        }

        private void ucUsers_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.RealtimeUserChat,
                SecurityRole.Properties.RealTimeUserChatList);
        }

        private void ucViewDevices_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.RealtimeDevices,
                SecurityRole.Properties.RealTimeVisibleDeviceListRefId);
        }

        private void ucControlDevList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.RealtimeDevices,
                SecurityRole.Properties.RealTimeOperationDeviceListRefId);
        }

        private void ucPresenceList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.RealtimeDevices,
                SecurityRole.Properties.PresenceControlDeviceListRefId);
        }

        private void ucReportList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.DeviceReport,
                SecurityRole.Properties.ReportList);
        }

        private void ucDeviceList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            this.LaunchSelectionDialog(SecurityListType.RealtimeDevices,
                SecurityRole.Properties.ReportDeviceList);
        }

        /// <summary>
        /// Turns the realtime, contact center client and Ignite pickers and groups on or off
        /// together. For a new role, it also sets the dependent permission boxes to value.
        /// </summary>
        private void EnableRT(bool value)
        {
            // call individual items for RTApp off event
            this.ucViewDevices.Enabled = value;
            this.ucControlDevList.Enabled = value;
            this.ucPresenceList.Enabled = value;
            this.ucMontiorList.Enabled = value;
            this.ucProfileList.Enabled = value;
            this.ucCardList.Enabled = value;
            this.ucUsers.Enabled = value;
            this.ucSilentMonitorDeviceList.Enabled = value;

            // enable/disable whole groups
            this.grpMonitors.Enabled = value;
            this.grpIgnite.Enabled = value;
            this.grpContactConfiguration.Enabled = value;
            this.grpSilentMonitor.Enabled = value;
            this.grpProfiles.Enabled = value;
            this.grpICCState.Enabled = value;
            this.grpDeviceView.Enabled = value;
            this.grpChat.Enabled = value;
            this.grpCCC.Enabled = value;
            this.grpControl.Enabled = value;

            // For an existing role only the Enabled state changes, so turning the realtime box off
            // and on again keeps the stored permissions. For a new role, every box in the chain
            // follows value.
            if (this.DataSource.IsNew)
            {
                // Each assignment fires that box's binding, so a new role gets all these
                // permissions granted or revoked in one step.
                this.chkCanViewRT.Checked =  // RT Apps
                this.chkControlMyDevice.Checked =
                this.chkControlDevices.Checked =
                this.chkControlMyPresence.Checked =
                this.chkControlPresence.Checked =
                this.chkMgmtConsole.Checked =
                // CCC Apps
                this.chkForecasting.Checked =
                this.chkSoftphone.Checked =
                this.chkAuditor.Checked =
                this.chkSMDRInspector.Checked =
                this.chkACDInsepctor.Checked =
                // Ignite Apps
                this.chkCanChat.Checked =
                // BEGIN Ignite Profiles
                this.chkPersonalProfile.Checked =
                this.chkShareProfiles.Checked =
                this.chkPersonalCards.Checked =
                this.chkSharedCards.Checked =
                // END Ignite Profiles
                // Ignite CC Dashboard
                this.chkIgnitePickNReply.Checked =
                this.chkIgniteTransfer.Checked =
                this.chkIgniteJunk.Checked =
                // Ignite Realtime Reporting
                this.chkIgniteMaySeeSuggestions.Checked =
                // Contact Configuration
                this.chkIgniteMayEditContacts.Checked =
                this.chkIgniteMayImportContacts.Checked = value;

                // default for this is off, because it needs special attention.
                this.chkIgniteMayDeleteContacts.Checked = false;
            }
        }

        /// <summary>
        /// Runs on user clicks and also whenever binding changes chkRTApps during load.
        /// </summary>
        private void chkRTApps_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableRT(this.chkRTApps.Checked);
        }

        /// <summary>
        /// Enables the website group. Only for a new role are the four report boxes set to value,
        /// so an existing role keeps its stored report permissions.
        /// </summary>
        private void EnableZENVAFENWeb(bool value)
        {
            this.grpWebsite.Enabled = value;

            if (this.DataSource.IsNew)
            {
                this.chkReporting.Checked = value;
                this.chkContacts.Checked = value;
                this.chkLC.Checked = value;
                this.chkCDR.Checked = value;
            }
        }

        private void chkAccessZENVAFENWeb_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableZENVAFENWeb(this.chkAccessZENVAFENWeb.Checked);
        }

        /// <summary>
        /// After load, toggling YourSite access copies the value into chkEnterpriseConfig, whose
        /// handler runs EnableWriteBackControls. For example, unchecking YourSite unchecks
        /// Enterprise, which checks rbESNone and, because chkYSE is already off, resets the device
        /// and IVR levels to None.
        /// </summary>
        private void EnableYSE(bool value)
        {
            if (this.IsLoaded)
            {
                this.chkEnterpriseConfig.Checked = value;
                this.grpESConfig.Enabled = value;
            }

            // Like the enterprise checkbox, these two follow value only on changes made after
            // load, so binding leaves the stored settings alone.
            if (this.IsLoaded)
            {
                this.chkSecurity.Checked =
                this.chkWallboard.Checked = value;
            }
            // These group enables run whether or not the page is loaded, so during LoadState they
            // track chkYSE until the final lines of LoadState recompute them.
            this.grpYoursite.Enabled = value;
            this.grpDevice.Enabled = value;
            this.grpIVRDevice.Enabled = value;
            this.grpPrompt.Enabled = value;
            this.grpWorkflow.Enabled = value;
        }

        private void chkYSE_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableYSE(this.chkYSE.Checked);
        }

        private void EnablePortal(bool value)
        {
            // Visibility of the portal box is recomputed from the workforce scheduling license on
            // every toggle.
            this.chkPortal.Visible = this.IsLicensedForWFS();
            this.grpPortal.Enabled = value;

            // Only new roles get the four portal permissions set to value; existing roles keep
            // what is stored.
            if (this.DataSource.IsNew)
            {
                this.chkTrade.Checked =
                this.chkAvailability.Checked =
                this.chkTimeOff.Checked =
                this.chkViewEmpsofSched.Checked = value;
            }
        }

        private bool IsLicensedForWFS()
        {
            return App.LicenseInfo.IsLicensedForWorkforceScheduling;
        }

        private void chkPortal_CheckedChanged(object sender, EventArgs e)
        {
            this.EnablePortal(this.chkPortal.Checked);
        }

        private void ucViewDevices_ClearButtonClicked(object sender, EventArgs e)
        {
            // Guid.Empty marks no list assigned. The picker's DisplayMemberFunc then looks up
            // Guid.Empty, and the remaining clear handlers do the same for their own properties.
            this.DataSource.RealTimeVisibleDeviceListRefId = Guid.Empty;
        }

        private void ucControlDevList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.RealTimeOperationDeviceListRefId = Guid.Empty;
        }

        private void ucPresenceList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.PresenceControlDeviceListRefId = Guid.Empty;
        }

        private void ucMontiorList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.RealTimeMonitorList = Guid.Empty;
        }

        private void ucProfileList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.GlobalProfileList = Guid.Empty;
        }

        private void ucCardList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.CardDesignList = Guid.Empty;
        }

        private void ucUsers_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.RealTimeUserChatList = Guid.Empty;
        }

        private void ucReportList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.ReportList = Guid.Empty;
        }

        private void ucDeviceList_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.ReportDeviceList = Guid.Empty;
        }
        private void rbESNone_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when this radio becomes checked, because the radio being unchecked in the
            // same group also raises CheckedChanged.
            if (this.rbESNone.Checked)
            {
                this.DataSource.MayManageEnterpriseConfiguration = (int)SecurityRole.MayManageLevel.None;
                this.DataSource.Validate();
            }
        }

        private void rbESRead_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbESRead.Checked)
            {
                this.DataSource.MayManageEnterpriseConfiguration = (int)SecurityRole.MayManageLevel.Read; 
                this.DataSource.Validate();
            }
        }

        private void rbESReadWrite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbESReadWrite.Checked)
            {
                // The radio labelled ReadWrite stores Full, and the radio labelled Full stores
                // System; the device radios use the same mapping.
                this.DataSource.MayManageEnterpriseConfiguration = (int)SecurityRole.MayManageLevel.Full;
                this.DataSource.Validate();
            }
        }

        private void rbESFull_CheckedChanged(object sender, EventArgs e)
        {
            // Enterprise System forces device System. Checking rbDevFull runs its handler, which
            // writes System to the device level, and the other device radios are locked so it
            // cannot be lowered.
            if (this.rbESFull.Checked)
            {
                // auto enable full on device
                this.rbDevFull.Checked = true;
                this.rbDevFull.Enabled = true;
                this.rbDevRead.Enabled = false;
                this.rbDevNone.Enabled = false;
                this.rbDevReadWrite.Enabled = false;
                this.DataSource.MayManageEnterpriseConfiguration = (int)SecurityRole.MayManageLevel.System; 
                this.DataSource.Validate();
            }
            else
            {
                // When Enterprise leaves System, a device level of System is lowered to Full
                // through rbDevReadWrite's handler. For example, Enterprise System to Read with
                // device System ends with device Full and Read, None and ReadWrite enabled again.
                if (this.rbDevFull.Checked)
                {
                    this.rbDevReadWrite.Checked = true;
                }
                this.rbDevFull.Enabled = false;
                this.rbDevRead.Enabled = true;
                this.rbDevNone.Enabled = true;
                this.rbDevReadWrite.Enabled = true;
                // This branch does not write the Enterprise level; the handler of the newly
                // checked sibling radio does that.
                this.DataSource.Validate();
            }
            
        }

        private void rbDevNone_CheckedChanged(object sender, EventArgs e)
        {
            // The device handlers only write the level when their radio becomes checked; they do
            // not call Validate.
            if (this.rbDevNone.Checked)
            {
                this.DataSource.MayManageDeviceConfiguration = (int)SecurityRole.MayManageLevel.None;
            }
        }

        private void rbDevRead_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbDevRead.Checked)
            {
                this.DataSource.MayManageDeviceConfiguration = (int)SecurityRole.MayManageLevel.Read;
            }
        }

        private void rbDevReadWrite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbDevReadWrite.Checked)
            {
                this.DataSource.MayManageDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
            }
        }
        private void rbDevFull_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbDevFull.Checked)
            {
                this.DataSource.MayManageDeviceConfiguration = (int)SecurityRole.MayManageLevel.System;
            }
        }

        private void rbIVRDevNone_CheckedChanged(object sender, EventArgs e)
        {
            // The IVR, workflow and prompt groups have no System radio, so their levels range over
            // None, Read and Full only.
            if (this.rbIVRDevNone.Checked)
            {
                this.DataSource.MayManageVWMDeviceConfiguration = (int)SecurityRole.MayManageLevel.None;
            }
        }

        private void rbIVRDevRead_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRDevRead.Checked)
            {
                this.DataSource.MayManageVWMDeviceConfiguration = (int)SecurityRole.MayManageLevel.Read;
            }
        }

        private void rbIVRDevReadWrite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRDevReadWrite.Checked)
            {
                this.DataSource.MayManageVWMDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
            }
        }

        private void rbIVRWFNone_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRWFNone.Checked)
            {
                this.DataSource.MayManageVWMCallflowPortDeviceConfiguration = (int)SecurityRole.MayManageLevel.None;
            }
        }

        private void rbIVRWFRead_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRWFRead.Checked)
            {
                this.DataSource.MayManageVWMCallflowPortDeviceConfiguration = (int)SecurityRole.MayManageLevel.Read;
            }
        }

        private void rbIVRWFReadWrite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRWFReadWrite.Checked)
            {
                this.DataSource.MayManageVWMCallflowPortDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
            }
        }

        private void rbIVRPromptNone_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRPromptNone.Checked)
            {
                this.DataSource.MayManageVWMPromptDeviceConfiguration = (int)SecurityRole.MayManageLevel.None;
            }
        }

        private void rbIVRPromptRead_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRPromptRead.Checked)
            {
                this.DataSource.MayManageVWMPromptDeviceConfiguration = (int)SecurityRole.MayManageLevel.Read;
            }
        }

        private void rbIVRPromptReadWrite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIVRPromptReadWrite.Checked)
            {
                this.DataSource.MayManageVWMPromptDeviceConfiguration = (int)SecurityRole.MayManageLevel.Full;
            }
        }
        private void chkEnterpriseConfig_CheckedChanged(object sender, EventArgs e)
        {
            // The Enterprise checkbox drives which level groups are usable and resets levels when
            // access is removed.
            this.EnableWriteBackControls(this.chkEnterpriseConfig.Checked);
            
        }

        private void EnableWriteBackControls(bool value)
        {
            // Removing Enterprise access first drops the Enterprise level to None through
            // rbESNone's handler.
            if (!value)
            {
                // reset the enterprise level and disable child controls if required.
                this.rbESNone.Checked = true;
                // Called from chkEnterpriseConfig's handler, so Checked equals value, which is
                // false in this branch, and the Enterprise group is disabled.
                this.grpESConfig.Enabled = this.chkEnterpriseConfig.Checked;
                // The device and IVR groups stay usable as long as YourSite access is on.
                this.grpDevice.Enabled = chkYSE.Checked;
                this.grpIVRDevice.Enabled = chkYSE.Checked; 
                this.grpWorkflow.Enabled = chkYSE.Checked;
                this.grpPrompt.Enabled = chkYSE.Checked;

                // Validate speciality devices
                if (!chkYSE.Checked)
                {
                    // Without YourSite access, all four device levels are reset to None through
                    // their radio handlers, which write None into the role.
                    this.rbDevNone.Checked = true;
                    this.rbIVRPromptNone.Checked = true;
                    this.rbIVRWFNone.Checked = true;
                    this.rbIVRDevNone.Checked = true;
                }
            }
            else { 
                // Granting Enterprise access enables every level group even when chkYSE is off;
                // during LoadState the final lines recompute them afterwards.
                this.grpESConfig.Enabled = true; 
                this.grpDevice.Enabled = true;
                this.grpIVRDevice.Enabled = true;
                this.grpWorkflow.Enabled = true;
                this.grpPrompt.Enabled = true;
            }
        }

        // with full on the Enterprise, devices can be full as well; otherwise at most read & write
        private void SetWriteBackFromRole()
        {

            // wire up ent
            int entWriteBack = this.DataSource.MayManageEnterpriseConfiguration;
            // A stored value matching no case leaves the Enterprise radios as they are.
            switch (entWriteBack)
            {
                // rbDevFull is disabled unless Enterprise is System, so device System is offered
                // only alongside Enterprise System.
                case (int)SecurityRole.MayManageLevel.None:
                    this.rbESNone.Checked = true;
                    this.rbDevFull.Enabled = false;
                    break;
                case (int)SecurityRole.MayManageLevel.Read:
                    this.rbESRead.Checked = true;
                    this.grpDevice.Enabled = true;
                    this.rbDevFull.Enabled = false;
                    break;
                case (int)SecurityRole.MayManageLevel.Full:
                    this.rbESReadWrite.Checked = true;
                    this.grpDevice.Enabled = true;
                    this.rbDevFull.Enabled = false;
                    break;
                case (int)SecurityRole.MayManageLevel.System:
                    // Checking rbESFull runs rbESFull_CheckedChanged. That handler checks
                    // rbDevFull and writes System to the device level before the switch below
                    // reads it.
                    this.rbESFull.Checked = true;
                    this.grpDevice.Enabled = true;
                    break;
            }

            // wire up device settings & special devices
            int dev = this.DataSource.MayManageDeviceConfiguration;
            // The Read, Full and System cases enable grpESConfig, but LoadState sets that group
            // again from CanManageEnterpriseConfiguration afterwards.
            switch (dev)
            {
                case (int)SecurityRole.MayManageLevel.None:
                    this.rbDevNone.Checked = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Read:
                    this.rbDevRead.Checked = true;
                    this.grpESConfig.Enabled = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Full:
                    this.rbDevReadWrite.Checked = true;
                    this.grpESConfig.Enabled = true;
                    break;
                case (int)SecurityRole.MayManageLevel.System:
                    this.rbDevFull.Checked = true;
                    this.grpESConfig.Enabled = true;
                    break;
            }

            // There is no System case here, so a stored System value leaves the IVR device radios
            // unchanged; the same holds for the workflow and prompt switches below.
            int ivrDev = this.DataSource.MayManageVWMDeviceConfiguration;
            switch (ivrDev)
            {
                case (int)SecurityRole.MayManageLevel.None:
                    this.rbIVRDevNone.Checked = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Read:
                    this.rbIVRDevRead.Checked = true;
                    this.grpIVRDevice.Enabled = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Full:
                    this.rbIVRDevReadWrite.Checked = true;
                    this.grpIVRDevice.Enabled = true;
                    break;
            }

            // The workflow radios map to MayManageVWMCallflowPortDeviceConfiguration.
            int ivrWF = this.DataSource.MayManageVWMCallflowPortDeviceConfiguration;
            switch (ivrWF)
            {
                case (int)SecurityRole.MayManageLevel.None:
                    this.rbIVRWFNone.Checked = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Read:
                    this.rbIVRWFRead.Checked = true;
                    this.grpWorkflow.Enabled = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Full:
                    this.rbIVRWFReadWrite.Checked = true;
                    this.grpWorkflow.Enabled = true;
                    break;
            }

            // The prompt radios map to MayManageVWMPromptDeviceConfiguration.
            int ivrPrompt = this.DataSource.MayManageVWMPromptDeviceConfiguration;
            switch (ivrPrompt)
            {
                case (int)SecurityRole.MayManageLevel.None:
                    this.rbIVRPromptNone.Checked = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Read:
                    this.rbIVRPromptRead.Checked = true;
                    this.grpPrompt.Enabled = true;
                    break;
                case (int)SecurityRole.MayManageLevel.Full:
                    this.rbIVRPromptReadWrite.Checked = true;
                    this.grpPrompt.Enabled = true;
                    break;
            }
        }

        private void ucSilentMonitorDeviceList_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // Silent-monitor lists are chosen from RealtimeDevices lists, like the four other
            // device pickers.
            this.LaunchSelectionDialog(SecurityListType.RealtimeDevices,
                SecurityRole.Properties.SilentMonitorDeviceList);
        }

        private void ucSilentMonitorDeviceList_ClearButtonClicked(object sender, EventArgs e)
        {
            // Clears the silent-monitor assignment the same way as the other clear handlers, by
            // storing Guid.Empty.
            this.DataSource.SilentMonitorDeviceList = Guid.Empty;
        }
        #endregion
    }

}
