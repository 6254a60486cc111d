/*
 * Connects the main form's ribbon, group bar and tabs to application-wide events raised through
 * App. On profile load it restores the saved section, page size, layout, splitter, window
 * geometry, panel states and open entity tabs, and App_SaveProfile writes the same state back into
 * App.Options. Enterprise synchronization settings are copied onto ribbon controls, and the sync
 * panels are enabled only when sync is not disabled and enterprise read-only mode is off.
 * Context-sensitive notifications choose the ribbon tab and enable or disable save, queue-creation
 * and sync buttons from the active data source's section and the access flags. While
 * App.ProfileLoading is true those notifications are ignored, and the load ends by clearing the
 * flag and raising a single Show notification.
 */
namespace YourSiteExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;
    using jaltaRen.Configuration;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Security;
    using jaltaRen.CustomControls.Types;
    using jaltaRen.Framework.Common.Events;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Windows.Forms;
    using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs;
    using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
    using jaltaRen.Routing.Common;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Base;
    using YourSiteExplorer.Pages;
    using YourSiteExplorer.Plugins;
    using YourSiteExplorer.Properties;
    using YourSiteExplorer.StartPage.WPFControls;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.ObjectModel.Profile;
    using jaltaRen.BAL.Settings;
    using Syncfusion.Grouping;
    using Syncfusion.Shared;
    using Syncfusion.Windows.Forms;

    /// <summary>
    /// The main form for YorSiteExplorer.
    /// </summary>
    public partial class MainForm : RibbonForm, IProgressViewer
    {        
        #region Private Methods
        /// <summary>
        /// Copies one enterprise's toll-fraud threshold, sync mode, sync options, schedule
        /// frequency and default security role, site and schedule onto the matching ribbon
        /// controls, then enables the sync panels to match.
        /// </summary>
        private void SetEnterpriseRibbonValues(Enterprise aEnterprise)
        {
            // When called off the UI thread, the same method is run again synchronously on the UI
            // thread through Invoke and this call returns, so the control properties below are
            // only set on the thread that owns the controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                                             {
                                                 SetEnterpriseRibbonValues(aEnterprise);
                                             }));
                return;
            }
            this.currencyEditTollFraudToolStripItem.CurrencyEditDecimalValue = aEnterprise.ClassifyCallsCostingMoreThanThisAmountAsTollFraud;

            // Disable is checked only when neither nightly validation nor write-back is on; for
            // example, nightly validation true and write-back false leaves Disable unchecked and
            // Read checked.
            this.tsRadioButtonDisableSync.Checked = !(aEnterprise.IsValidationRunNightly || aEnterprise.MisyncIsWriteBackEnabled);
            this.tsRadioButtonReadSync.Checked = aEnterprise.IsValidationRunNightly;
            this.tsRadioButtonReadWriteSync.Checked = aEnterprise.MisyncIsWriteBackEnabled;
            ((ToolStripButton)this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents).Checked = aEnterprise.IsEmployeeIDAssociatedWithNewAgents;
            ((ToolStripButton)this.mCreateEmployeessForVoiceExtensions).Checked = aEnterprise.IsEmployeeIDAssociatedWithExtensions;
            ((ToolStripButton)this.chkSyncOptionUpdateDeviceNames).Checked = aEnterprise.MisyncUpdateDeviceNames;
            ((ToolStripButton)this.tsCheckBoxUpdateTelDirNames).Checked = aEnterprise.MisyncWriteDeviceNames;
            ((ToolStripButton)this.mDisplayAccountCodesInCategoriesCheckBox).Checked = aEnterprise.DisplayAccountCodesInCategories;
            this.mSyncScheduleRibbonItem.ScheduleSyncFrequency = aEnterprise.ScheduleSyncFrequency;

            this.mDefaultSecurityPicker.EntityId = aEnterprise.MisyncDefaultSecurityRoleId;
            this.mDefaultSitePicker.EntityId = aEnterprise.MisyncDefaultSiteId;
            this.mDefaultSchedulePicker.EntityId = aEnterprise.MisyncDefaultScheduleId;

            // Must follow the radio button assignments above, because the enabled state is read
            // back from the Disable button rather than from the enterprise.
            SetSyncPanelEnabled(!this.tsRadioButtonDisableSync.Checked);
        }

        /// <summary>
        /// Saves the new frequency at once by saving the whole enterprise data source container, so
        /// a change on the ribbon needs no separate save action.
        /// </summary>
        private void OnSyncFrequencyChanged(object aSender, EventArgs aArgs)
        {
            this.GetEnterprise().ScheduleSyncFrequency = this.mSyncScheduleRibbonItem.ScheduleSyncFrequency;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        private void SetSyncPanelEnabled(bool isEnable)
        {
            // Enterprise read-only mode overrides the requested value, so every sync panel is
            // disabled whatever the caller passed, and the sync settings strip is disabled as
            // well.
            if(App.EnterpriseReadOnlyEnabled)
            {
                isEnable = false;
                this.toolStripSyncSettings.Enabled = false;
            }
            this.tsPanelSyncReadOptions.Enabled = isEnable;
            this.tsPanelWriteOptions.Enabled = isEnable;
            this.toolStripSyncOperations.Enabled = isEnable;
            this.mDefaultSchedulePicker.Enabled = isEnable;
        }

        /// <summary>
        /// Cancels every disposal request for the enterprise data source container.
        /// </summary>
        private static void m_enterpriseDataSourceContainer_Disposing(object sender, DisposingEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion Private Methods       

        #region Application Events
        /// <summary>
        /// Rebuilds the window from the saved profile, showing loading progress for the whole run
        /// and reopening saved tabs, then clears ProfileLoading and announces the focused
        /// container.
        /// </summary>
        private void App_LoadingProfile(object sender, EventArgs e)
        {
            App.ShowLoadingProgress(this, new ShowLoadingProgressEventArgs(Resources.LoadingProfile));
            // Every contextual tab group is hidden and the Home tab selected before any tab is
            // reopened.
            ribbonControlAdv.TabGroups.OfType<ToolStripTabGroup>().ToList().ForEach(tstg => tstg.Visible = false);
            this.ribbonControlAdv.SelectedTab = tabHome;   
            // Maps the saved section ID to its group bar item; the device section and any ID that
            // matches no known section both select the YourSite tree item.
            if (App.Options.ActiveSectionID == App.CallAccountingSectionIdentifier)
            {
                this.groupBar.SelectedItem = this.groupBar.GroupBarItems.IndexOf(this.groupBarItemCA);
            }
            else if (App.Options.ActiveSectionID == App.CCSSectionIdentifier)
            {
                this.groupBar.SelectedItem = this.groupBar.GroupBarItems.IndexOf(this.groupBarItemCCS);
            }
            else if (App.Options.ActiveSectionID == App.DeviceSectionIdentifier)
            {
                this.groupBar.SelectedItem = this.groupBar.GroupBarItems.IndexOf(this.groupBarItemYourSiteTree);
            }
            else if (App.Options.ActiveSectionID == App.IntelligentQueueSectionIdentifier)
            {
                this.groupBar.SelectedItem = this.groupBar.GroupBarItems.IndexOf(this.groupBarItemIQ);
            }
            else if (App.Options.ActiveSectionID == App.MCCSectionIdentifier)
            {
                this.groupBar.SelectedItem = this.groupBar.GroupBarItems.IndexOf(this.groupBarItemMcc);
            }
            else // Enterprise default.
            {
                this.groupBar.SelectedItem = this.groupBar.GroupBarItems.IndexOf(this.groupBarItemYourSiteTree);
            }

            // Compares string forms, so a saved page size that is not among the combo items leaves
            // the selection unchanged.
            foreach (object val in this.tsCmbPageSize.Items)
            {
                if (val.ToString() == App.Options.PageSize.ToString())
                {
                    this.tsCmbPageSize.SelectedItem = val;
                    this.tsCmbPageSize.SelectedText = val.ToString();
                    break;
                }
            }

            // Only Vertical checks the vertical layout button; Extended and any other value check
            // the horizontal button.
            switch (App.Options.DisplayLayout)
            {
                case YourSiteExplorer.ObjectModel.Types.DisplayLayout.Horizontal:
                    this.toolStripViewPageLayoutHorzButton.Checked = true;
                    break;
                case YourSiteExplorer.ObjectModel.Types.DisplayLayout.Vertical:
                    this.toolStripViewPageLayoutVerticalButton.Checked = true;
                    break;
                case YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended:
                    this.toolStripViewPageLayoutHorzButton.Checked = true;
                    break;
                default:
                    this.toolStripViewPageLayoutHorzButton.Checked = true;
                    break;
            }
            this.splitterYourSitePanel.SplitPosition = App.Options.SplitterPosition;

            // The saved window state is applied first; size and location are restored only when
            // that state is Normal, so a maximized or minimized window keeps its current bounds.
            WindowState = App.Options.WindowPosition.SizeState;
            if (App.Options.WindowPosition.SizeState == FormWindowState.Normal)
            {
                // The size is stored as a Point, with width in X and height in Y, as written by
                // App_SaveProfile.
                Size = new Size(App.Options.WindowPosition.Size);
                Location = App.Options.WindowPosition.Location;
            }
            ((ToolStripButton)this.chkTSFilterBar).Checked = App.Options.FilterBar;
            ((ToolStripButton)this.chkShowPagingBar).Checked = App.Options.PagingBar;
            this.kryptonHeaderGroupEnterprise.Collapsed = App.Options.EntreprisePanel;
            this.kryptonHeaderGroupDevices.Collapsed = App.Options.DevicePanel;

            // Kept so the start page, when opened, can take focus over any saved focused tab at
            // the end of the load.
            BusinessObjectContainer lStartPageContainer = null;
            ((ToolStripButton)this.chkShowStartPage).Checked = Client.ShowYSEStartPage;
            if (Client.ShowYSEStartPage)
            {
                lStartPageContainer = new BusinessObjectContainer(new List<StartPageDataSource> {Pages.StartPage.CreateStartPageDataSource()})
                                          {
                                                Name = Resources.StartPage,
                                           };
                ShowContainer(lStartPageContainer);
            }

            // Each saved entity name is resolved to a type in the assembly that defines Entity<>,
            // and its section and category are looked up. Entities whose section is not found are
            // kept; otherwise the four security list and role types are always dropped, and the
            // enterprise section is dropped under enterprise no-access.
            List<ActiveEntity> filteredEntities = App.Options.ActiveEntities.Where(ae =>
                    {
                        bool show = true;
                        Type entityTypeType = Type.GetType(string.Format("{0},{1}", ae.EntityName, typeof(Entity<>).Assembly.GetName().Name));
                        Section entitySection = App.GetSectionForType(entityTypeType);
                        Guid categoryForType = App.GetCategoryIDForType(entityTypeType);
                        if(entitySection != null)
                        {
                            show &= typeof (SecurityList) != entityTypeType;
                            show &= typeof (SecurityRole) != entityTypeType;
                            show &= typeof (SecurityListCollection) != entityTypeType;
                            show &= typeof (SecurityRoleCollection) != entityTypeType;
                            if(App.EnterpriseNoAccessEnabled)
                            {
                                show &= !entitySection.ID.Equals(App.EnterpriseSectionIdentifier);
                            }

                            // Device no-access only affects entities outside the enterprise
                            // section; what stays depends on whether workforce access is also
                            // blocked.
                            if(App.DeviceNoAccessEnabled)
                            {
                                if(!entitySection.ID.Equals(App.EnterpriseSectionIdentifier))
                                {
                                    if(App.WfsNoAccessEnabled)
                                    {
                                        // With workforce access also blocked, device, call
                                        // accounting and CCS entities are removed, while other
                                        // sections such as IQ stay.
                                        show = show &&
                                               !(entitySection.ID.Equals(App.DeviceSectionIdentifier) ||
                                                 entitySection.ID.Equals(App.CallAccountingSectionIdentifier) ||
                                                 entitySection.ID.Equals(App.CCSSectionIdentifier));
                                    }
                                    else
                                    {
                                        // With workforce access allowed, only CCS entities and
                                        // employee-category entities of the device section stay;
                                        // for example, a device entity of another category, a call
                                        // accounting entity and an IQ entity are all removed.
                                        show &= !entitySection.ID.Equals(App.CallAccountingSectionIdentifier) &&
                                                (entitySection.ID.Equals(App.CCSSectionIdentifier) ||
                                                 (entitySection.ID.Equals(App.DeviceSectionIdentifier) &&
                                                  categoryForType.Equals(App.EmployeeCategoryIdentifier)));
                                    }
                                }
                            }
                        }
                        return show;
                    }).ToList();

            // For each saved entity whose ID is not a known category, the business object is
            // loaded by calling a public static GetByID(Guid) on its type and then passed to
            // BeforeSave through a new container.
            foreach (ActiveEntity filteredEntity in filteredEntities)
            {
                if (App.Categories.FindByID(filteredEntity.ID) == null)
                {
                    // Resolved here against the jaltaRen.Configuration assembly name; when the
                    // type is not found, nothing is invoked and the entity is only logged below.
                    Type entityTypeType = Type.GetType(string.Format("{0},{1}", filteredEntity.EntityName, "jaltaRen.Configuration"));
                    object returnBusObject = null;
                    // Any exception from the lookup or the invocation is swallowed, including a
                    // type with no matching GetByID, leaving returnBusObject null.
                    try
                    {
                        if (entityTypeType != null)
                        {
                            returnBusObject =
                                entityTypeType.GetMethod("GetByID",
                                                         BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod,
                                                         null,
                                                         CallingConventions.Standard,
                                                         new Type[] {typeof (Guid)},
                                                         null)
                                              .Invoke(null,
                                                     new object[] {filteredEntity.ID});
                        }
                    }
                    catch(Exception)
                    {
                    }
                    if (returnBusObject != null)
                    {
                        ((IBusinessObjectContainer)new BusinessObjectContainer(returnBusObject)).BeforeSave();
                    }
                    else
                    {
                       Logger.Log(Level.Info,"Loading Acitve Entities returnBusObject is null ");
                    }                    
                }
            }

            // When no saved entity had focus, the last one in the list is marked focused, so a
            // focused container can still be chosen below.
            if (filteredEntities.Any())
            {
                if (filteredEntities.TrueForAll(ent => !ent.Focus))
                {
                    filteredEntities.Last().Focus = true;
                }
            }
            // The tenanting filter is applied before any saved tab is shown.
            filteredEntities = RemoveSingleEntitiesIfTenanting(filteredEntities);
            IBusinessObjectContainer container = null;
            foreach (ActiveEntity entity in filteredEntities)
            {
                // A Category registered in BusinessObjectContainers is preferred, then one from
                // App.Categories; otherwise any container with the same ID is used. Every match is
                // shown in list order and the focused one is remembered.
                IBusinessObjectContainer tabCon = (App.BusinessObjectContainers.FindByID(entity.ID) as Category) ?? App.Categories.FindByID(entity.ID);
                if (tabCon != null)
                {
                    if (entity.Focus)
                    {
                        container = tabCon;
                    }
                    ShowContainer(tabCon);
                }
                else
                {
                    tabCon = App.BusinessObjectContainers.FindByID(entity.ID);
                    if (tabCon != null)
                    {
                        ShowContainer(tabCon);
                        if (entity.Focus)
                        {
                            container = tabCon;
                        }
                    }
                }
            }
            // An open start page always takes focus over any saved focused entity.
            if (lStartPageContainer != null)
            {
                container = lStartPageContainer;
            }
            // The chosen container is shown once more after all the others, so it is the last one
            // shown.
            if (container != null)
            {
                ShowContainer(container);
            }

            //this forces the tabs to repaint
            Application.DoEvents();

            // Must be cleared before the notification, because ReactToContextSensitiveChange
            // ignores every action while ProfileLoading is true; otherwise this Show would not
            // update the ribbon.
            App.ProfileLoading = false;
            App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(container,Actions.Show) );
            App.ShowStatusMessage(this, new ShowStatusEventArgs(string.Empty));
            App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());

            //Refreshing the ribbon so the ribbon visual option settings are reflected in the application.
            ribbonControlAdv.Refresh();
        }


        /// <summary>
        /// Filter out single entity types that are opened from the profile if the current enterprise is tenanting.
        /// This should handle if a switch to/from tenanting enabled occurs, and we need to close all the currently open tabs for single non-tenanted entity types.
        /// </summary>
        private List<ActiveEntity> RemoveSingleEntitiesIfTenanting(List<ActiveEntity> filteredEntities)
        {
            // With site-based security on, this drops entities whose ID matches any business
            // object container, as well as the enterprise and server categories. Other categories
            // are kept. The count is logged before and after filtering.
            Logger.Log(this,Level.Info, "prefilter {0}", filteredEntities.Count);
            if(LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                filteredEntities =
                    filteredEntities.Where(entity => App.BusinessObjectContainers.FindByID(entity.ID) == null
                                                && entity.ID != App.EnterpriseCategoryIdentifier
                                                && entity.ID != App.ServerCategoryIdentifier).ToList();
            }
            Logger.Log(this,Level.Info, "Postfilter {0}", filteredEntities.Count);
            return filteredEntities;
        }


        /// <summary>
        /// Shows a container that is not null when it is the start page, when it is in the
        /// enterprise section and enterprise access is allowed, when it is in the CCS section or
        /// the employee category and workforce access is allowed, or whenever device access is
        /// allowed. Containers whose type has no section use an empty ID. For example, with device
        /// no-access and workforce allowed, a CCS container is shown and a call accounting one is
        /// not.
        /// </summary>
        private static void ShowContainer(IBusinessObjectContainer container)
        {
            if (container != null)
            {
                bool isStartPage = container.GetDataSourceType() == typeof (StartPageDataSource);
                Type datatype = container.DataSource.GetType();
                Section section = App.GetSectionForType(datatype);
                Guid categoryId = App.GetCategoryIDForType(datatype);
                Guid sectionID = section == null ? Guid.Empty : section.ID;
                bool isEmployeeAndIsWorkForceOrIsCCS = sectionID == App.CCSSectionIdentifier || categoryId == App.EmployeeCategoryIdentifier;
                if (isStartPage || (sectionID == App.EnterpriseSectionIdentifier && !App.EnterpriseNoAccessEnabled) || (isEmployeeAndIsWorkForceOrIsCCS && !App.WfsNoAccessEnabled) || (!App.DeviceNoAccessEnabled))
                {
                    container.Show();
                }
            }
        }

        /// <summary>
        /// Writes the current window, ribbon and tab state into App.Options; any exception is
        /// logged and swallowed, so the options can be left partly updated.
        /// </summary>
        private void App_SaveProfile(object sender, EventArgs e)
        {
            try
            {
                // A negative split position is not saved, and the previous value is kept.
                App.Options.SplitterPosition = splitterYourSitePanel.SplitPosition < 0 ? App.Options.SplitterPosition : splitterYourSitePanel.SplitPosition;
                App.Options.FilterBar = ((ToolStripButton) this.chkTSFilterBar).Checked;
                App.Options.PagingBar = ((ToolStripButton) this.chkShowPagingBar).Checked;
                App.Options.RibbonState = true;
                // Width goes into X and height into Y, to be turned back into a Size by
                // App_LoadingProfile.
                App.Options.WindowPosition.Size = new Point(Size.Width, Size.Height);
                App.Options.WindowPosition.Location = new Point(Location.X, Location.Y);
                App.Options.WindowPosition.SizeState = WindowState;
				// get the active section
				App.Options.ActiveSectionID = ((Section)groupBar.GroupBarItems[groupBar.SelectedItem].Tag).ID;
                App.Options.EntreprisePanel = kryptonHeaderGroupEnterprise.Collapsed;
                App.Options.DevicePanel = kryptonHeaderGroupDevices.Collapsed;
                //profiles stuff
                App.Options.ActiveEntities.Clear();
                // The active entities are rebuilt from the open tabs, leaving out sync previews
                // and the start page. Each entry records the tab ID, the data source type name
                // that App_LoadingProfile later resolves, and whether it holds the active
                // container.
                App.Tabs.Where(aTab => aTab.BusinessObjectContainer != null
                                       && aTab.BusinessObjectContainer.GetDataSourceType() != typeof(SyncPreview)
                                       && aTab.BusinessObjectContainer.GetDataSourceType() != typeof(StartPageDataSource)).ToList().
                    ForEach(lTab => {
                                        var entity = new ActiveEntity() { ID = lTab.ID, EntityName = lTab.BusinessObjectContainer.GetDataSourceType().ToString(), Focus = (lTab.BusinessObjectContainer == App.ActiveBusinessObjectContainer) };
                                        App.Options.ActiveEntities.Add(entity);
                                    });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Saving Application level profiled failed. {0}", ex);
            }
        }

        /// <summary>
        /// Converts the error carried in the response into a YSEException and shows it in the
        /// standard error dialog with the title "Error".
        /// </summary>
        private static void App_ShowErrorMessage(object sender, ErrorMessageEventArgs e)
        {
            var ex = YSEException.FromYSEException(e.Response.Error);
            TaskDialog.ShowStandardErrorDialog(ex, "Error", false);
        } 
        #endregion Application Events

        /// <summary>
        /// Removes all event handlers.
        /// </summary>
        private void unhookApplicationEvents()
        {
            App.LoadingProgressShow -= App_LoadingProgressShow;
            App.LoadingProgressHide -= App_LoadingProgressHide;
            App.ShowStatus -= App_ShowStatus;
            App.ContextSensitiveInfoChanged -= App_ContextSensitiveInfoChanged;
            App.ErrorMessageShowing -= App_ShowErrorMessage;
            App.SaveProfile -= App_SaveProfile;
            App.DisplayMessageBoxEvent -= displayMessageBox;
            App.LoadingProfile -= App_LoadingProfile;
            App.RefreshTabs -= App_RefreshTabs;
        }

        private void App_ContextSensitiveInfoChanged(object sender, ContextSensitiveInfoEventArgs e)
        {
            // Passes the event's own Actions value on, so a single handler serves every kind of
            // context change.
            ReactToContextSensitiveChange(e, e.Actions);
        }

        private void ReactToContextSensitiveChange(ContextSensitiveInfoEventArgs aContextSensitiveInfoEventArgs, Actions actions)
        {
            // Every context change is ignored during profile loading; App_LoadingProfile raises
            // one Show after the flag is cleared.
            if (!App.ProfileLoading)
            {
                // Show only refreshes the view tab. Activate and Shown also select the ribbon tab
                // for the container and recompute button states. SelectionChanged only recomputes
                // buttons, and Clipboard switches to Home and selects the clipboard group. The
                // listed actions do nothing, and any other action selects Home.
                switch (actions)
                {
                    case Actions.Show:
                        this.UpdateViewRibbonTab(App.ActiveTab);
                        break;
                    case Actions.Activate:
                        this.UpdateViewRibbonTab(App.ActiveTab);
                        this.SelectTabBasedOnContainer(aContextSensitiveInfoEventArgs);
                        this.UpdateRibbonButtonStates(aContextSensitiveInfoEventArgs);
                        break;
                    case Actions.Clipboard:
                        SelectRibbonTab(tabHome);
                        this.toolStripClipboard.Select();
                        break;
                    case Actions.Shown:
                        this.UpdateViewRibbonTab(App.ActiveTab);
                        this.SelectTabBasedOnContainer(aContextSensitiveInfoEventArgs);
                        this.UpdateRibbonButtonStates(aContextSensitiveInfoEventArgs);
                        break;
                    case Actions.SelectionChanged:
                        this.UpdateRibbonButtonStates(aContextSensitiveInfoEventArgs);
                        break;
                    case Actions.Edit:
                    case Actions.YourSite:
                    case Actions.CallAccouting:
                    case Actions.IQ:
                    case Actions.ToggleRoutingToolbox:
                        break;
                    default:
                        SelectRibbonTab(tabHome);
                        break;
                }
            }
        }

        /// <summary>
        /// Decides from the data source's section, category and read-only flags whether the current
        /// view is locked. A locked view disables Save and Save All and hides Home; otherwise they
        /// follow the open tabs. Queue-creation and sync buttons are then updated from the
        /// selection and open sync pages.
        /// </summary>
        private void UpdateRibbonButtonStates(ContextSensitiveInfoEventArgs aContextSensitiveInfoEventArgs)
        {
            if (aContextSensitiveInfoEventArgs != null)
            {
                 // A null data source type means no section, and the read-only flags below then
                 // apply regardless of section.
                 var section = (aContextSensitiveInfoEventArgs.DataSourceType == null)
                                  ? null
                                  : App.GetSectionForType(aContextSensitiveInfoEventArgs.DataSourceType);
                // True when enterprise read-only mode is on and the section is the enterprise one,
                // or there is no section.
                bool ersOrWfsIsSelected = (section == null)
                                       ? App.EnterpriseReadOnlyEnabled
                                       : (section.ID == App.EnterpriseSectionIdentifier &&
                                          App.EnterpriseReadOnlyEnabled);
                // True when device read-only mode is on and the section is CCS, call accounting or
                // device, or there is no section.
                bool deviceOrCCSIsSelected = (section == null)
                                       ? App.DeviceReadOnlyEnabled
                                       : ((section.ID == App.CCSSectionIdentifier
                                          || section.ID == App.CallAccountingSectionIdentifier
                                          || section.ID == App.DeviceSectionIdentifier)
                                          && App.DeviceReadOnlyEnabled);
                Category uiCategory = App.GetCategoryForType(aContextSensitiveInfoEventArgs.DataSourceType);
                if (section != null && uiCategory != null)
                {
                    // With workforce access allowed, a CCS view, or an employee view in the device
                    // section with a supervisor license other than None, is released from the
                    // device read-only lock. For example, device read-only on and a CCS tab active
                    // leaves save enabled when tabs are open.
                    if (section.ID == App.CCSSectionIdentifier
                        || (section.ID == App.DeviceSectionIdentifier && uiCategory.ID == App.EmployeeCategoryIdentifier
                            && App.EmployeeLicenseSupervisorType != EmployeeSupervisorLicenseType.None))
                    {
                        if (!App.WfsNoAccessEnabled)
                        {
                            deviceOrCCSIsSelected = false;
                        }
                    }
                }
                // The three IQ flags each need the IQ section and a known category; the view is
                // locked on their account only when all three are true.
                bool vwmPortCallflowDeviceIsSelected = ((section != null) && ((section.ID == App.IntelligentQueueSectionIdentifier))
                                                        && App.VwmPortCallflowDeviceReadOnlyEnabled && uiCategory != null);
                bool vwmPromptDeviceIsSelected = ((section != null) &&
                                                  ((section.ID == App.IntelligentQueueSectionIdentifier))
                                                  && App.VwmPromptDeviceReadOnlyEnabled && uiCategory != null);
                bool vwmDevicesReadOnlyIsSelected = ((section != null) &&
                                                  ((section.ID == App.IntelligentQueueSectionIdentifier))
                                                  && App.VwmDeviceReadOnlyEnabled && uiCategory != null);

                // Any single enterprise or device lock is enough to disable saving and hide Home,
                // while the IQ flags lock only together.
                if ((vwmDevicesReadOnlyIsSelected && vwmPortCallflowDeviceIsSelected && vwmPromptDeviceIsSelected) || (ersOrWfsIsSelected || deviceOrCCSIsSelected))
                {
                    App.SaveButtonEnabled = false;
                    this.ToggleSaveButtonEnabledState(App.SaveButtonEnabled);
                    this.ToggleSaveAllButtonEnabledState(App.SaveButtonEnabled);
                    this.tabHome.Visible = false;
                }
                else
                {
                    // Save is enabled only when at least one tab is open and the data source is
                    // not a sync preview; for example, an open SyncPreview tab leaves Save
                    // disabled but Home visible.
                    App.SaveButtonEnabled = (App.Tabs != null
                                               && App.Tabs.Count > 0
                                               && aContextSensitiveInfoEventArgs.DataSourceType != typeof (SyncPreview));
                    this.ToggleSaveButtonEnabledState(App.SaveButtonEnabled);
                    this.ToggleSaveAllButtonEnabledState(App.SaveButtonEnabled);
                    this.tabHome.Visible = true;
                }

                this.ToggleCreateVirtualQueueButtonEnabledState(ShouldEnableCreateVirtualQueueButton(aContextSensitiveInfoEventArgs.Selection));
                this.ToggleCreateUnifiedQueueButtonEnabledState(aContextSensitiveInfoEventArgs.Selection);
                // While any sync progress page is open, the PBX sync button shows as checked, and
                // the Active Directory sync button is both checked and disabled.
                bool lSyncTabsOpen = App.Tabs.FindTabsWithPageOfType(typeof (SyncProgressPage)).Any();
                this.tsButtonExecutePBXSync.Checked = lSyncTabsOpen;
                this.mActiveDirectorySyncButton.Enabled = !lSyncTabsOpen;
                this.mActiveDirectorySyncButton.Checked = lSyncTabsOpen;
            }
        }

        private void ToggleCreateUnifiedQueueButtonEnabledState(IEnumerable<IEntity> selection)
        {
            // Enabled when there is no selection or the selection holds no RingGroup or
            // MultimediaQueueBase; an empty selection also enables it, and a single such entity
            // disables it.
            this.toolStripButtonCreateUnifiedQueueGroup.Enabled = selection == null || !selection.Any(entity => entity is RingGroup || entity is MultimediaQueueBase);
        }
    }
}
