/*
 * Builds the ribbon of the main form and handles two of its Active Directory buttons.
 * InitializeActiveDirectoryRibbonGroup creates an Active Directory tab, fills it with groups built
 * by the static factories CreateButton, CreateToolStripGroup and CreateEntityPicker, and stores
 * the tab, pickers and buttons in form fields. InitializeSyncRibbonGroup, InitializeToolTips and
 * InitializeRibbonButtons adjust controls that already exist on the form. The sync button runs an
 * Active Directory only sync and shows the result in its own window. The sync-path button edits
 * the path list of the Enterprise held in m_enterpriseDataSourceContainer and saves it.
 */
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Plugins;

namespace YourSiteExplorer
{
    public partial class MainForm : RibbonForm, IProgressViewer
    {
        /// <summary>
        /// Creates the Active Directory tab and its Options, Operations and Employee groups, plus a
        /// Defaults group on the existing toolStripTabYourSiteItem tab. It reads
        /// LookUpManager.Enterprise.UseSiteBasedSecurity and
        /// ObjectModel.App.EnterpriseReadOnlyEnabled, so both must be loaded before this runs.
        /// </summary>
        private void InitializeActiveDirectoryRibbonGroup()
        {
            // True exactly when EnterpriseReadOnlyEnabled is false. It is used only at the end, to
            // set whether the whole tab panel is enabled.
            bool lIsEnterpriseAccessLimited = !ObjectModel.App.EnterpriseReadOnlyEnabled;
            // Looks up the tab group whose Name equals the Synchronization resource string, using
            // string.Equals, which compares ordinally and is case-sensitive. If no group matches,
            // FirstOrDefault returns null and that null is passed to SetTabGroup below.
            ToolStripTabGroup lActiveDirectoryTabGroup = ribbonControlAdv.TabGroups
                                                    .OfType<ToolStripTabGroup>().FirstOrDefault(lTabGroup => lTabGroup.Name.Equals(Properties.Resources.Synchronization));
            // The tab is kept in a field because its panel is the parent of every group built in
            // this method except Defaults.
            mActiveDirectoryToolStripTab = new ToolStripTabItem { Text = Properties.Resources.ActiveDirectory };

            // The tab is added to the ribbon header first and then assigned to the tab group, so
            // it appears within that group.
            ribbonControlAdv.Header.AddMainItem(mActiveDirectoryToolStripTab);
            ribbonControlAdv.TabGroups.SetTabGroup(mActiveDirectoryToolStripTab, lActiveDirectoryTabGroup);

            //active directory tab
            mSyncScheduleRibbonItem = new SyncScheduleToolStripItem { LabelText = Properties.Resources.SyncFrequencyLabel };
            // CreateButton sets Height to text height plus 32. The fixed Height of 70 set below
            // replaces that value for this button.
            ToolStripButton lChangeSyncPathsButton = CreateButton(Properties.Resources.SelectSyncPath, Properties.Resources.Enterprise32x32, OnChangeSyncPathsClick);
            lChangeSyncPathsButton.AutoSize = true;
            lChangeSyncPathsButton.Height = 70;
            lChangeSyncPathsButton.Padding = new Padding(5);
            lChangeSyncPathsButton.Margin = new Padding(5, 0, 0, 0);
            // The options group holds the sync schedule item and the path button, in that order.
            ToolStripEx lActiveDirectorySyncOptionsGroup = CreateToolStripGroup(Properties.Resources.Options, mSyncScheduleRibbonItem, lChangeSyncPathsButton);
            lActiveDirectorySyncOptionsGroup.Padding = new Padding(3, 3, 3, 3);
            // The 999 width leaves the group free to grow sideways, while the 91 caps its height.
            // The same cap is applied to the other groups in this method.
            lActiveDirectorySyncOptionsGroup.MaximumSize = new Size(999, 91);
            mActiveDirectoryToolStripTab.Panel.Controls.Add(lActiveDirectorySyncOptionsGroup);

            // Both pickers are always created and stored in fields, even when the Defaults group
            // below is not built. Code that reads mDefaultSecurityPicker or mDefaultSitePicker
            // therefore never sees null after this runs. The picker browse dialogs show only the
            // Name column.
            mDefaultSecurityPicker = CreateEntityPicker<SecurityRoleCollection, SecurityRole>(Properties.Resources.SecurityRole,
                                                                                              Properties.Resources.SelectSecurityRoleTitle,
                                                                                              SecurityRole.Properties.Name);
            mDefaultSitePicker = CreateEntityPicker<SiteCollection, Sites>(Properties.Resources.Site,
                                                                                  Properties.Resources.SelectSiteTitle,
                                                                                  Sites.Properties.Name);

            // The Defaults group is added only when site-based security is off. It goes on the
            // toolStripTabYourSiteItem panel, not on the Active Directory tab.
            if (!LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                ToolStripEx lActiveDirectoryDefaultsGroup = CreateToolStripGroup(Properties.Resources.Defaults, mDefaultSecurityPicker, mDefaultSitePicker);
                lActiveDirectoryDefaultsGroup.MaximumSize = new Size(999, 91);
                // Adding the group to a panel's Controls collection is what places it on the
                // ribbon. A group that is not added is never shown.
                toolStripTabYourSiteItem.Panel.Controls.Add(lActiveDirectoryDefaultsGroup);
            }

            //active directory sync operations
            mActiveDirectorySyncButton = CreateButton(Properties.Resources.Run, Properties.Resources.synchronize32x32, OnRunAdSyncButtonClick);
            mActiveDirectorySyncButton.AutoSize = true;
            mActiveDirectorySyncButton.Dock = DockStyle.Fill;
            mActiveDirectorySyncButton.Padding = new Padding(5);
            // Under site-based security the button is disabled. The whole Operations group is also
            // disabled below from the same setting, so both must be changed to re-enable the sync.
            mActiveDirectorySyncButton.Enabled = !IsUsingSiteBasedSecurity();
            
            // With a single item, CreateToolStripGroup also sets the button's size to the group's
            // initial size.
            ToolStripEx lActiveDirectoryOps = CreateToolStripGroup(Properties.Resources.Operations, mActiveDirectorySyncButton);
            lActiveDirectoryOps.Padding = new Padding(3);
            lActiveDirectoryOps.MaximumSize = new Size(999, 91);
            mActiveDirectoryToolStripTab.Panel.Controls.Add(lActiveDirectoryOps);
            lActiveDirectoryOps.Enabled = !LookUpManager.Enterprise.UseSiteBasedSecurity;

            //active directory update employee
            mAdEmployeePickerButton = CreateButton(Properties.Resources.PickUser, Properties.Resources.UpdateEmployee32x32, OnUpdateEmployeeClick);
            // The Employee group starts hidden. Its reference is kept in
            // mAdUpdateEmployeeToolStripGroup, so its Visible state can be changed after setup.
            mAdUpdateEmployeeToolStripGroup = CreateToolStripGroup(Properties.Resources.Employee, mAdEmployeePickerButton);
            mAdUpdateEmployeeToolStripGroup.Visible = false;
            mActiveDirectoryToolStripTab.Panel.Controls.Add(mAdUpdateEmployeeToolStripGroup);

            // Set last, after every group is in the panel, so the enabled state covers the whole
            // tab, including the hidden Employee group.
            mActiveDirectoryToolStripTab.Panel.Enabled = lIsEnterpriseAccessLimited;
        }

        #region Active Directory
        /// <summary>
        /// Static wrapper that returns LookUpManager.Enterprise.UseSiteBasedSecurity. It does not
        /// cache the value, so each call reads the current setting.
        /// </summary>
        private static bool IsUsingSiteBasedSecurity()
        {
            return LookUpManager.Enterprise.UseSiteBasedSecurity;
        }

        /// <summary>
        /// Adds a default queue schedule picker to the designer-built tsPBXSyncReadOptions group.
        /// The picker is also stored in mDefaultSchedulePicker.
        /// </summary>
        private void InitializeSyncRibbonGroup()
        {
            mDefaultSchedulePicker = CreateEntityPicker<BusinessScheduleCollection, BusinessSchedule>(Properties.Resources.DefaultQueueSchedule,
                                                                                                              Properties.Resources.SelectScheduleTitle,
                                                                                                              BusinessSchedule.Properties.Name);
            tsPBXSyncReadOptions.Items.Add(mDefaultSchedulePicker);
        }
        #endregion

        /// <summary>
        /// Attaches Syncfusion super tooltips to ribbon controls through superToolTip1. Each
        /// ToolTipInfo gets a header, usually short text in bold 8.25 pt Microsoft Sans Serif, and
        /// a body, usually the longer text, before being attached with SetToolTip. A tooltip shows
        /// on a control only after SetToolTip links the two.
        /// </summary>
        private void InitializeToolTips()
        {
            ToolTipInfo toolTip = new ToolTipInfo();
            ToolTipInfo toolTip2 = new ToolTipInfo();
            ToolTipInfo toolTip3 = new ToolTipInfo();
            ToolTipInfo toolTip4 = new ToolTipInfo();
            ToolTipInfo toolTip5 = new ToolTipInfo();
            ToolTipInfo toolTip7 = new ToolTipInfo();
            ToolTipInfo toolTip8 = new ToolTipInfo();
            ToolTipInfo toolTip9 = new ToolTipInfo();
            ToolTipInfo toolTip10 = new ToolTipInfo();
            ToolTipInfo toolTip11 = new ToolTipInfo();
            ToolTipInfo toolTip12 = new ToolTipInfo();
            ToolTipInfo toolTip13 = new ToolTipInfo();
            ToolTipInfo toolTip14 = new ToolTipInfo();
            ToolTipInfo toolTip15 = new ToolTipInfo();
            ToolTipInfo toolTip16 = new ToolTipInfo();
            ToolTipInfo toolTip17 = new ToolTipInfo();
            ToolTipInfo toolTip18 = new ToolTipInfo();
            ToolTipInfo toolTip19 = new ToolTipInfo();
            ToolTipInfo toolTip20 = new ToolTipInfo();
            ToolTipInfo toolTip22 = new ToolTipInfo();
            ToolTipInfo toolTip27 = new ToolTipInfo();

            // Backgrounds are either SkyBlue or the light blue 217,231,249. Tooltips that set no
            // BackColor, such as toolTip3, keep the ToolTipInfo default.
            toolTip.BackColor = Color.SkyBlue;
            // Every section is given a Size of 20 by 20, on the body, header and footer alike.
            toolTip.Body.Size = new Size(20, 20);
            toolTip.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipCopyLong;
            // The footer is hidden and the separator turned off, so only the header and body are
            // drawn.
            toolTip.Footer.Hidden = true;
            toolTip.Footer.Size = new Size(20, 20);
            toolTip.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip.Header.Size = new Size(20, 20);
            toolTip.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipCopyShort;
            toolTip.Separator = false;
            // Binds this tooltip to the copy button. Each later block ends the same way with its
            // own control.
            superToolTip1.SetToolTip(toolStripCopyButton, toolTip);

            toolTip2.BackColor = Color.FromArgb(217, 231, 249);
            toolTip2.Body.Size = new Size(20, 20);
            toolTip2.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipDisplayHorizontallyLong;
            toolTip2.Footer.Hidden = true;
            toolTip2.Footer.Size = new Size(20, 20);
            toolTip2.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip2.Header.Size = new Size(20, 20);
            toolTip2.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipDisplayHorizontallyShort;
            toolTip2.Separator = false;
            superToolTip1.SetToolTip(toolStripViewPageLayoutHorzButton, toolTip2);

            toolTip3.Body.Size = new Size(20, 20);
            toolTip3.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipDisplayVerticallyLong;
            toolTip3.Footer.Hidden = true;
            toolTip3.Footer.Size = new Size(20, 20);
            toolTip3.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip3.Header.Size = new Size(20, 20);
            toolTip3.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipDisplayVerticallyShort;
            toolTip3.Separator = false;
            superToolTip1.SetToolTip(toolStripViewPageLayoutVerticalButton, toolTip3);

            toolTip4.BackColor = Color.FromArgb(217, 231, 249);
            toolTip4.Body.Size = new Size(20, 20);
            toolTip4.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipPasteLong;
            toolTip4.Footer.Hidden = true;
            toolTip4.Footer.Size = new Size(20, 20);
            toolTip4.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip4.Header.Size = new Size(20, 20);
            toolTip4.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipPasteShort;
            toolTip4.Separator = false;
            superToolTip1.SetToolTip(toolStripBtnPaste, toolTip4);

            toolTip5.BackColor = Color.FromArgb(217, 231, 249);
            toolTip5.Body.Size = new Size(20, 20);
            toolTip5.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipCutLong;
            toolTip5.Footer.Hidden = true;
            toolTip5.Footer.Size = new Size(20, 20);
            toolTip5.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip5.Header.Size = new Size(20, 20);
            toolTip5.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipCutShort;
            toolTip5.Separator = false;

            toolTip7.BackColor = Color.FromArgb(217, 231, 249);
            toolTip7.Body.Size = new Size(20, 20);
            // For the add-call-type tooltips, the header and body use the same resource text, so
            // the same string appears twice. The carrier plan, call rate and digit pattern
            // tooltips follow the same pattern.
            toolTip7.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCallType;
            toolTip7.Footer.Hidden = true;
            toolTip7.Footer.Size = new Size(20, 20);
            toolTip7.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip7.Header.Size = new Size(20, 20);
            toolTip7.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCallType;
            toolTip7.Separator = false;
            superToolTip1.SetToolTip(toolStripButton5, toolTip7);

            // toolTip8 and toolTip9 set only layout and colour, with no header or body text,
            // before being attached to the Clear and Delete buttons.
            toolTip8.BackColor = Color.SkyBlue;
            toolTip8.Body.Size = new Size(20, 20);
            toolTip8.Footer.Hidden = true;
            toolTip8.Footer.Size = new Size(20, 20);
            toolTip8.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip8.Header.Size = new Size(20, 20);
            toolTip8.Separator = false;
            superToolTip1.SetToolTip(toolStripClearButton, toolTip8);

            toolTip9.BackColor = Color.SkyBlue;
            toolTip9.Body.Size = new Size(20, 20);
            toolTip9.Footer.Hidden = true;
            toolTip9.Footer.Size = new Size(20, 20);
            toolTip9.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip9.Header.Size = new Size(20, 20);
            toolTip9.Separator = false;
            superToolTip1.SetToolTip(toolStripDeleteButton, toolTip9);

            toolTip10.BackColor = Color.FromArgb(217, 231, 249);
            toolTip10.Body.Size = new Size(20, 20);
            toolTip10.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCallType;
            toolTip10.Footer.Hidden = true;
            toolTip10.Footer.Size = new Size(20, 20);
            toolTip10.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip10.Header.Size = new Size(20, 20);
            toolTip10.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCallType;
            toolTip10.Separator = false;
            superToolTip1.SetToolTip(toolStripCallTypeButton, toolTip10);

            toolTip11.BackColor = Color.SkyBlue;
            toolTip11.Body.Size = new Size(20, 20);
            toolTip11.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCarierPlan;
            toolTip11.Footer.Hidden = true;
            toolTip11.Footer.Size = new Size(20, 20);
            toolTip11.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip11.Header.Size = new Size(20, 20);
            toolTip11.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCarierPlan;
            toolTip11.Separator = false;
            superToolTip1.SetToolTip(toolStripCarrierPlanButton, toolTip11);

            toolTip12.BackColor = Color.FromArgb(217, 231, 249);
            toolTip12.Body.Size = new Size(20, 20);
            toolTip12.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCallRate;
            toolTip12.Footer.Hidden = true;
            toolTip12.Footer.Size = new Size(20, 20);
            toolTip12.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip12.Header.Size = new Size(20, 20);
            toolTip12.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddCallRate;
            toolTip12.Separator = false;
            superToolTip1.SetToolTip(toolStripCarrierRateButton, toolTip12);


            // From here through toolTip20, Footer.Hidden and Separator are not set, so these
            // tooltips keep the ToolTipInfo defaults for both.
            toolTip13.BackColor = Color.SkyBlue;
            toolTip13.Body.Size = new Size(20, 20);
            toolTip13.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddDigitPattern;
            toolTip13.Footer.Size = new Size(20, 20);
            toolTip13.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip13.Header.Size = new Size(20, 20);
            toolTip13.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipAddDigitPattern;
            superToolTip1.SetToolTip(toolStripDigitPatternButton, toolTip13);

            toolTip14.BackColor = Color.FromArgb(217, 231, 249);
            toolTip14.Body.Size = new Size(20, 20);
            // The sync radio button tooltips pair an option name resource as the header with a
            // matching tooltip resource as the body.
            toolTip14.Body.Text = global::YourSiteExplorer.Properties.Resources.SyncDisabledTooltip;
            toolTip14.Footer.Size = new Size(20, 20);
            toolTip14.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip14.Header.Size = new Size(20, 20);
            toolTip14.Header.Text = global::YourSiteExplorer.Properties.Resources.SyncDisabledOption;
            superToolTip1.SetToolTip(tsRadioButtonDisableSync, toolTip14);

            toolTip15.BackColor = Color.FromArgb(217, 231, 249);
            toolTip15.Body.Size = new Size(20, 20);
            toolTip15.Body.Text = global::YourSiteExplorer.Properties.Resources.SyncReadTooltip;
            toolTip15.Footer.Size = new Size(20, 20);
            toolTip15.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip15.Header.Size = new Size(20, 20);
            toolTip15.Header.Text = global::YourSiteExplorer.Properties.Resources.SyncReadOption;
            superToolTip1.SetToolTip(tsRadioButtonReadSync, toolTip15);

            toolTip16.BackColor = Color.FromArgb(217, 231, 249);
            toolTip16.Body.Size = new Size(20, 20);
            toolTip16.Body.Text = global::YourSiteExplorer.Properties.Resources.SyncReadWriteTooltip;
            toolTip16.Footer.Size = new Size(20, 20);
            toolTip16.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip16.Header.Size = new Size(20, 20);
            toolTip16.Header.Text = global::YourSiteExplorer.Properties.Resources.SyncReadWriteOption;
            superToolTip1.SetToolTip(tsRadioButtonReadWriteSync, toolTip16);

            toolTip17.BackColor = Color.FromArgb(217, 231, 249);
            toolTip17.Body.Size = new Size(20, 20);
            toolTip17.Body.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewAgentsTooltip;
            toolTip17.Footer.Size = new Size(20, 20);
            toolTip17.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip17.Header.Size = new Size(20, 20);
            toolTip17.Header.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewAgents;
            superToolTip1.SetToolTip(chkSyncOptionIsEmployeeIDCreatedWithNewAgents, toolTip17);

            toolTip18.BackColor = Color.FromArgb(217, 231, 249);
            toolTip18.Body.Size = new Size(20, 20);
            toolTip18.Body.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewExtensionsTooltip;
            toolTip18.Footer.Size = new Size(20, 20);
            toolTip18.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip18.Header.Size = new Size(20, 20);
            toolTip18.Header.Text = global::YourSiteExplorer.Properties.Resources.CreateEmployeesWithNewExtensions;
            superToolTip1.SetToolTip(mCreateEmployeessForVoiceExtensions, toolTip18);

            toolTip19.BackColor = Color.FromArgb(217, 231, 249);
            toolTip19.Body.Size = new Size(20, 20);
            toolTip19.Body.Text = global::YourSiteExplorer.Properties.Resources.UseTelephoneSystemDeviceNamesTooltip;
            toolTip19.Footer.Size = new Size(20, 20);
            toolTip19.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip19.Header.Size = new Size(20, 20);
            toolTip19.Header.Text = global::YourSiteExplorer.Properties.Resources.UseTelephoneSystemDeviceNames;
            superToolTip1.SetToolTip(chkSyncOptionUpdateDeviceNames, toolTip19);

            toolTip20.BackColor = Color.FromArgb(217, 231, 249);
            toolTip20.Body.Size = new Size(20, 20);
            toolTip20.Body.Text = global::YourSiteExplorer.Properties.Resources.UpdateTelephoneDirectoryNamesTooltip;
            toolTip20.Footer.Size = new Size(20, 20);
            toolTip20.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolTip20.Header.Size = new Size(20, 20);
            toolTip20.Header.Text = global::YourSiteExplorer.Properties.Resources.UpdateTelephoneDirectoryNames;
            superToolTip1.SetToolTip(tsCheckBoxUpdateTelDirNames, toolTip20);

            // toolTip22 and toolTip27 set no BackColor and no header font, so both come from
            // ToolTipInfo defaults.
            toolTip22.Body.Size = new Size(20, 20);
            toolTip22.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipFailureDestinationShort;
            toolTip22.Footer.Hidden = true;
            toolTip22.Footer.Size = new Size(20, 20);
            toolTip22.Header.Size = new Size(20, 20);
            toolTip22.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipFailureDestinationShort;
            toolTip22.Separator = false;

            toolTip27.Body.Size = new Size(20, 20);
            toolTip27.Body.Text = global::YourSiteExplorer.Properties.Resources.ToolTipMaxPerHourPerIPAdressLong;
            toolTip27.Footer.Hidden = true;
            toolTip27.Footer.Size = new Size(20, 20);
            toolTip27.Header.Size = new Size(20, 20);
            toolTip27.Header.Text = global::YourSiteExplorer.Properties.Resources.ToolTipMaxPerHourPerIPAdressShort;
            toolTip27.Separator = false;
            // Attaches the per-hour, per-IP-address limit tooltip to
            // entityPropertyToolStripItemMaxHourIP.
            superToolTip1.SetToolTip(entityPropertyToolStripItemMaxHourIP, toolTip27);
        }

        /// <summary>
        /// Builds a labelled ribbon picker for entities of type E held in a collection of type C. C
        /// must have a parameterless constructor, as the new() constraint requires.
        /// aBrowseDialogText and the columns are passed on to Initialize, which uses them for the
        /// picker's browse dialog.
        /// </summary>
        private static EntityCollectionControlToolStripItem CreateEntityPicker<C, E>(String aLabelText,
                                                                                      String aBrowseDialogText,
                                                                                      params IPropertyInfo[] aBrowseDialogColumns)
                                                                                        where E : Entity<E>
                                                                                        where C : EntityCollection<C, E>, new()
        {
            // The clear button is hidden and the selector is fixed at 200 pixels wide, so every
            // picker built here has the same width and no clear button.
            EntityCollectionControlToolStripItem lPicker = new EntityCollectionControlToolStripItem
                                                                    {
                                                                        LabelText = aLabelText,
                                                                        ShowClearButton = false,
                                                                        SelectorWidth = 200
                                                                    };
            lPicker.Initialize<C, E>(aBrowseDialogText, aBrowseDialogColumns);
            return lPicker;
        }

        /// <summary>
        /// Creates a captioned ribbon group with no grip or launcher and adds the given items in
        /// order. It can be called with no items, in which case the group is empty.
        /// </summary>
        private static ToolStripEx CreateToolStripGroup(String aText, params ToolStripItem[] aItems)
        {
            ToolStripEx lGroup = new ToolStripEx
                                     {
                                         Text = aText,
                                         GripStyle = ToolStripGripStyle.Hidden,
                                         ShowLauncher = false,
                                         ShowCaption = true
                                     };
            // The minimum width is the caption's measured width plus 20, so the caption is not
            // clipped. For example, a caption measuring 60 px gives a minimum width of 80 px and a
            // minimum height of 0.
            lGroup.MinimumSize = new Size(GetTextWidth(lGroup) + 20, 0);
            if (aItems.Length == 1)
            {
                // A lone item takes the group's size at this point, before any layout has run.
                // This happens before AddRange, so the size is set before the item joins the
                // group.
                aItems[0].Size = lGroup.Size;
            }
            lGroup.Items.AddRange(aItems);
            // The lambda captures aItems and lGroup. From then on, every height change of the
            // group is copied to each item, so items always match the group's height, even if
            // their Height was set earlier.
            lGroup.SizeChanged += (aSender, aArgs) => 
            {
                foreach(ToolStripItem lItem in aItems)
                {
                    lItem.Height = lGroup.Height;
                }
            };
            return lGroup;
        }

        /// <summary>
        /// Measures an item's Text in its own Font. CreateButton uses it to work out a button's
        /// height.
        /// </summary>
        private static Size GetTextSize(ToolStripItem aControl)
        {
            return GetTextSize(aControl.Text, aControl.Font);
        }

        /// <summary>
        /// Takes a Control, which ToolStripEx is, and returns only the measured width.
        /// CreateToolStripGroup uses it for the caption-based minimum width.
        /// </summary>
        private static int GetTextWidth(Control aControl)
        {
            return GetTextSize(aControl.Text, aControl.Font).Width;
        }

        /// <summary>
        /// Both helpers above end here. TextRenderer.MeasureText returns the size the text would
        /// take when drawn with GDI in that font.
        /// </summary>
        private static Size GetTextSize(String aText, Font aFont)
        {
            return TextRenderer.MeasureText(aText, aFont);
        }

        /// <summary>
        /// Creates a large ribbon button with the image above the text and the text aligned to the
        /// bottom centre.
        /// </summary>
        private static ToolStripButton CreateButton(String aText, Image aImage, EventHandler aClickHandler)
        {
            // A new 32 by 32 bitmap is made from aImage whatever its original size. With
            // ImageScaling set to None, the strip then draws it at exactly that size.
            Bitmap lScaledImage = new Bitmap(aImage, 32, 32);
            ToolStripButton lButton = new ToolStripButton(aText, lScaledImage, aClickHandler)
                                        {
                                            ImageAlign = ContentAlignment.MiddleCenter, 
                                            ImageScaling = ToolStripItemImageScaling.None,
                                            TextImageRelation = TextImageRelation.ImageAboveText,
                                            TextAlign = ContentAlignment.BottomCenter,
                                            AutoSize = true
                                        };
            Size lTextSize = GetTextSize(lButton);
            // Height is the text height plus the 32 px image. For example, text measuring 13 px
            // high gives a 45 px button. Callers may still replace this value afterwards.
            lButton.Height = lTextSize.Height + lScaledImage.Height;
            return lButton;
        }

        /// <summary>
        /// Static because it uses no form state. It sets the static Enterprise.SyncIsActive flag
        /// before fetching a SyncPreview.
        /// </summary>
        private static void OnRunAdSyncButtonClick(object aSender, EventArgs aE)
        {
            Enterprise.SyncIsActive = true;
            var lSync = jaltaRen.Configuration.BusinessObjects.MediaSync.SyncPreview.Get();
            // These four flags set up the preview before ExecuteSync runs, including
            // ActiveDirectoryOnlySync = true.
            lSync.IsDeviceSync = true;
            lSync.SkipReadPBXData = false;
            lSync.SyncWasInProgress = true;
            lSync.ActiveDirectoryOnlySync = true;
            // ExecuteSync runs synchronously within this click handler. The container window opens
            // only after it returns.
            lSync.ExecuteSync();
            // Show opens the window without blocking, so the form stays usable while the sync
            // result is displayed.
            new BusinessObjectContainer(lSync).Show();
        }

        /// <summary>
        /// Shows the Active Directory path selector, filled with the enterprise's current sync
        /// paths. The using block disposes the dialog on every path out, including when it is
        /// cancelled.
        /// </summary>
        private void OnChangeSyncPathsClick(object aSender, EventArgs aArgs)
        {
            using (jaltaRen.CustomControls.ActiveDirectorySelectorDialog lSelector = new jaltaRen.CustomControls.ActiveDirectorySelectorDialog())
            {
                lSelector.Text = Properties.Resources.SelectPathsToSync;
                lSelector.DirectoryPaths = GetEnterprise().ActiveDirectorySyncPaths;
                // Passing this makes the main form the owner of the dialog, and ShowDialog blocks
                // until the user closes it.
                DialogResult lResult = lSelector.ShowDialog(this);
                // Only OK writes the chosen paths back. Any other result leaves the enterprise and
                // its data store unchanged.
                if (lResult == DialogResult.OK)
                {
                    GetEnterprise().ActiveDirectorySyncPaths = lSelector.DirectoryPaths;
                    // SaveAll is given the same container that GetEnterprise reads from, so the
                    // new paths are saved together with the rest of that container.
                    SaveAll(m_enterpriseDataSourceContainer);
                }
            }
        }

        /// <summary>
        /// Returns the first entity of m_enterpriseDataSourceContainer as an Enterprise. The hard
        /// cast throws InvalidCastException if that entity is some other type, and gives null if it
        /// is null.
        /// </summary>
        private Enterprise GetEnterprise()
        {
            return (Enterprise)m_enterpriseDataSourceContainer.FirstEntity;
        }

        /// <summary>
        /// Applies the caption-based sizing rule of CreateToolStripGroup to the designer-built
        /// toolStripSyncOperations group: minimum width is the measured text width plus 20. It also
        /// lets tsButtonExecutePBXSync size itself to its content.
        /// </summary>
        private void InitializeRibbonButtons()
        {
            this.toolStripSyncOperations.AutoSize = true;
            this.toolStripSyncOperations.MinimumSize = new System.Drawing.Size(TextRenderer.MeasureText(this.toolStripSyncOperations.Text, this.toolStripSyncOperations.Font).Width + 20, 0);
            this.tsButtonExecutePBXSync.AutoSize = true;
        }
    }
}
