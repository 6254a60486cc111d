/*
 * Sets up the main window's ribbon tab groups and group bar, subscribes the form to application
 * and enterprise events, and keeps the enterprise ribbon controls and the Enterprise entity
 * matched in both directions. When the enterprise category is added, a background load stores the
 * first Enterprise in m_enterpriseDataSourceContainer and fills the ribbon controls. The control
 * handlers write the changed value to the entity and call SaveAll with that container. Whenever
 * code rather than the user sets a control, that control's handler is detached first and attached
 * again afterwards, so the update does not write back and save again. Installing a plugin can add
 * a new section with its own tree and group bar item, then a category built around the plugin
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Windows.Forms;
using Microsoft.Win32;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Collections;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class MainForm : RibbonForm, IProgressViewer
    {
        /// <summary>
        /// Hides every tab group, then renames and sizes the three known groups by their
        /// design-time names.
        /// </summary>
        private void InitializeRibbonTabGroups()
        {
            foreach (ToolStripTabGroup tabGroup in (ObservableList<ToolStripTabGroup>)ribbonControlAdv.TabGroups)
            {
                // Every group is hidden here, including the three that are renamed and resized
                // below.
                tabGroup.Visible = false;
                // The match is on the design-time name. After this pass Name holds the resource
                // text, so a second call would only match again if that text equals the literal.
                if (tabGroup.Name.Equals("Call Accounting"))
                {
                    tabGroup.Name = Properties.Resources.CallAccounting;
                    // The group holds a single tab, so that tab is widened enough to fit the group
                    // caption as well as its own text.
                    MainForm.AutoSizeToolStripTabGroup(tabGroup, (IEnumerable<ToolStripTabItem>)new ToolStripTabItem[1] {
            toolStripTabCAItem
          });
                }
                else if (tabGroup.Name.Equals("YourSite"))
                {
                    tabGroup.Name = Properties.Resources.YourSite;
                    // The group holds two tabs, so each one is sized to its own text only.
                    MainForm.AutoSizeToolStripTabGroup(tabGroup, (IEnumerable<ToolStripTabItem>)new ToolStripTabItem[2] {
            toolStripTabYourSiteItem,
            toolStripTabQueueItem
          });
                }
                else if (tabGroup.Name.Equals("Synchronization"))
                {
                    tabGroup.Name = Properties.Resources.Synchronization;
                    MainForm.AutoSizeToolStripTabGroup(tabGroup, (IEnumerable<ToolStripTabItem>)new ToolStripTabItem[2] {
            toolStripTabSyncPBX,
            mActiveDirectoryToolStripTab
          });
                }
            }
        }

        /// <summary>
        /// Sizes the tabs of a group. With more than one item, each item gets its own text width
        /// plus 10. With exactly one item, that item gets the larger of the group-name width and
        /// its own text width, plus 10. First() throws on an empty sequence, so at least one item
        /// is required.
        /// </summary>
        private static void AutoSizeToolStripTabGroup(
          ToolStripTabGroup aGroup,
          IEnumerable<ToolStripTabItem> aTabItems)
        {
            // The group name is measured with the first tab's font, because the group caption is
            // drawn alongside its tabs. Example: a caption 120 px wide and tab text 80 px wide
            // give a single tab a width of 130.
            Size size1 = TextRenderer.MeasureText(aGroup.Name, aTabItems.First<ToolStripTabItem>().Font);
            if (aTabItems.Count<ToolStripTabItem>() > 1)
            {
                // Each item is measured with its own font, so tabs with different fonts end up
                // with different widths.
                aTabItems.ToList<ToolStripTabItem>().ForEach((Action<ToolStripTabItem>)(ts => ts.Width = TextRenderer.MeasureText(ts.Text, ts.Font).Width + 10));
            }
            else
            {
                Size size2 = TextRenderer.MeasureText(((ToolStripItem)aTabItems.First<ToolStripTabItem>()).Text, ((ToolStripItem)aTabItems.First<ToolStripTabItem>()).Font);
                ((ToolStripItem)aTabItems.First<ToolStripTabItem>()).Width = ((size1.Width > size2.Width ? size1.Width : size2.Width) + 10);
            }
        }

        /// <summary>
        /// Subscribes handlers to the static App events. Each call adds another subscription, so
        /// calling this twice would make every handler run twice per event.
        /// </summary>
        private void HookApplicationEvents()
        {
            // Forwards requests to show a business object container to this form.
            App.BusinessObjectContainers.ItemShowing += new EventHandler<ContainerShowEventArgs>(BusinessObjectContainers_ItemShowing);
            App.LoadingProgressShow += new EventHandler<ShowLoadingProgressEventArgs>(App_LoadingProgressShow);
            App.LoadingProgressHide += new EventHandler<HideLoadingProgressEventArgs>(App_LoadingProgressHide);
            App.ShowStatus += new EventHandler<ShowStatusEventArgs>(App_ShowStatus);
            App.AppRefreshed += new EventHandler(App_Refreshed);
            App.ContextSensitiveInfoChanged += new EventHandler<ContextSensitiveInfoEventArgs>(App_ContextSensitiveInfoChanged);
            App.ErrorMessageShowing += new EventHandler<YourSiteExplorer.ObjectModel.Types.ErrorMessageEventArgs>(App_ShowErrorMessage);
            App.DisplayMessageBoxEvent += new EventHandler<jaltaRen.CustomControls.Types.MessageBoxArgs>(displayMessageBox);
            App.LoadingProfile += new EventHandler<EventArgs>(App_LoadingProfile);
            App.SaveProfile += new EventHandler<EventArgs>(App_SaveProfile);
            App.AddedNewCategory += new EventHandler<AddCategoryEventArgs>(App_AddedNewCategory);
            App.RefreshTabs += new EventHandler<EventArgs>(App_RefreshTabs);
            App.PluginInstalled += new EventHandler<PluginDescriptorEventArgs>(App_PluginInstalled);
            App.PbxSynchronizationStarting += new EventHandler<PbxSynchronizationEventArgs>(App_PbxSynchronizationStarting);
            App.ShowYSEStartPageChanged += new EventHandler(App_ShowYSEStartPageChanged);
        }

        /// <summary>
        /// Only entity changes are observed here. OnEnterpriseDataChanged decides whether the
        /// ribbon needs to be refreshed.
        /// </summary>
        private void HookEnterpriseEvents()
        {
            Enterprise.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(Enterprise_EntityDataChanged);
        }

        /// <summary>
        /// Assigns the tree or panel that each group bar item displays when selected, then loads
        /// applications and categories.
        /// </summary>
        private void InitializeGroupBar()
        {
            groupBarItemYourSiteTree.Client = (Control)YourSitePanel;
            groupBarItemCA.Client = (Control)caTree;
            groupBarItemCCS.Client = (Control)ccsTree1;
            groupBarItemIQ.Client = (Control)iqTree;
            groupBarItemMcc.Client = (Control)mccTree;
            this.loadApplicationsAndCategories();
        }

        /// <summary>
        /// Forwards an entity-change notification only when it concerns the enterprise record
        /// itself.
        /// </summary>
        private void Enterprise_EntityDataChanged(
          object sender,
          EntityDataChangedEventArgs e)
        {
            // Only the first change in the list is inspected. An empty list ends the method with
            // no action.
            EntityDataChange entityDataChange = e.ChangeList.FirstOrDefault<EntityDataChange>();
            if (entityDataChange == null)
                return;
            // A change counts as enterprise-wide when it has an empty ID and either no device type
            // or the type name "Enterprise". The full argument list is then passed on, where every
            // change is checked.
            if (entityDataChange.ID == Guid.Empty && (string.IsNullOrEmpty(entityDataChange.DeviceType) || entityDataChange.DeviceType.Equals(typeof(Enterprise).Name)))
            {
                this.OnEnterpriseDataChanged(sender, e);
            }
        }

        /// <summary>
        /// Makes sure the plugin's section exists, adding its tree and group bar item if needed. It
        /// then creates the plugin's category unless a category with that ID is already registered.
        /// </summary>
        private void App_PluginInstalled(object sender, PluginDescriptorEventArgs e)
        {
            Guid sectionId = e.Descriptor.MetaData.SectionID;
            Section section = App.Sections.FindByID(sectionId);
            if (section == null)
            {
                section = new Section(sectionId, e.Descriptor.MetaData.SectionName);
                App.Sections.Add(section);
                // Each new section gets its own tree, keyed by the section ID, which becomes the
                // client of the new group bar item.
                TreeBase control = new TreeBase(section.ID);
                ((Control)this.groupBar).Controls.Add((Control)control);
                // GetHicon allocates an unmanaged icon handle. Icon.FromHandle does not take
                // ownership of it, so the icon is cloned into an independent copy and the handle
                // is released with DestroyIcon.
                IntPtr hSectionIcon = e.Descriptor.MetaData.SectionImage.GetHicon();
                Icon sectionIcon;
                using (Icon tempIcon = Icon.FromHandle(hSectionIcon))
                    sectionIcon = (Icon)tempIcon.Clone();
                MainForm.DestroyIconHandle(hSectionIcon);
                this.groupBar.GroupBarItems.Add(new GroupBarItem()
                {
                    Text = section.Name,
                    BackColor = Color.White,
                    Client = (Control)control,
                    Padding = 5,
                    Icon = sectionIcon,
                    Tag = (object)section
                });
            }
            // If the category already exists, the method stops here, so installing the same plugin
            // again adds no duplicate. This check runs whether or not the section was new.
            Category kind = App.Categories.FindByID(e.Descriptor.MetaData.CategoryID);
            if (kind != null)
                return;
            // Shows a status message made of the localized "creating" text followed by the
            // category name.
            App.ShowStatusMessage((object)this, Properties.Resources.Creating + " " + e.Descriptor.MetaData.CategoryName);
            // Builds a BindingList whose element type is the plugin's runtime type, chosen through
            // reflection, so the category's data source is typed to the concrete plugin class.
            IBindingList instance = (IBindingList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(e.Descriptor.Plugin.GetType()));
            instance.Add(e.Descriptor.Plugin);
            Category aCategory = new Category(e.Descriptor.MetaData.CategoryName, e.Descriptor.MetaData.CategoryID, (IList)instance, (Image)e.Descriptor.MetaData.CategoryImage, section.ID);
            // Asks for the category to be placed after those already in the section. Example: a
            // section with 3 categories gets Position 4.
            AddCategoryEventArgs e1 = new AddCategoryEventArgs(aCategory)
            {
                Position = section.Categories.Count + 1
            };
            // Sender is null here. Whatever handles AddNewCategory, possibly including
            // App_AddedNewCategory below, receives these arguments.
            App.AddNewCategory((object)null, e1);
        }

        /// <summary>
        /// Win32 DestroyIcon frees a handle created by GetHicon. Its boolean result is not checked.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyIconHandle(IntPtr hIcon);

        /// <summary>
        /// Re-enables the refresh commands once the application reports that a refresh has
        /// finished.
        /// </summary>
        private void App_Refreshed(object aSender, EventArgs aArgs)
        {
            this.SetRefreshEnabled(true);
        }

        private void SetRefreshEnabled(bool lEnabled)
        {
            // The chained assignment gives the backstage, main-menu and tab refresh buttons the
            // same enabled state.
            this.backStageButtonRefresh.Enabled = this.toolStripButtonMainMenuRefresh.Enabled = (this.mToolStripButtonMainMenuRefreshTab.Enabled = lEnabled);
        }

        /// <summary>
        /// Handles two cases. For the enterprise category, the enterprise is loaded on a background
        /// worker and the ribbon settings are filled from it. For a device category shown in the
        /// tree, a gallery item is added once per category ID. Categories in other sections are
        /// ignored.
        /// </summary>
        private void App_AddedNewCategory(object sender, AddCategoryEventArgs e)
        {
            if (e.Category.Section != null && e.Category.Section.ID == App.EnterpriseSectionIdentifier)
            {
                // Within the enterprise section, only the enterprise category itself is handled.
                if (!(e.Category.ID == App.EnterpriseCategoryIdentifier))
                    return;
                // The work delegate only reads the category's data source as an
                // EnterpriseCollection. The completion delegate receives it as args.Result, which
                // is null if the data source is of another type.
                new LoadWorker().OnDoWork((o, args) => args.Result = (object)(e.Category.DataSource as EnterpriseCollection)).OnWorkComplete((o, args) =>
                {
                    EnterpriseCollection enterpriseCollection = args.Result as EnterpriseCollection;
                    // For a null or empty collection the method returns, so the container and
                    // ribbon values are not set.
                    if (enterpriseCollection == null || !enterpriseCollection.Any<Enterprise>())
                        return;
                    // Only the first enterprise in the collection is used.
                    Enterprise enterprise = enterpriseCollection[0];
                    // This container is the one every settings handler below passes to SaveAll.
                    this.m_enterpriseDataSourceContainer = new BusinessObjectContainer((IEntity)enterprise);
                    this.m_enterpriseDataSourceContainer.Disposing += new EventHandler<DisposingEventArgs>(m_enterpriseDataSourceContainer_Disposing);
                    // Later edits to the entity reach OnEnterpriseDataChanged, which reloads the
                    // ribbon when another process or user made them.
                    enterprise.DataChanged += new EventHandler<EntityDataChangedEventArgs>(this.OnEnterpriseDataChanged);
                    // Detaching the handler before setting the value and attaching it again
                    // afterwards stops this programmatic update from writing back and saving. The
                    // same pattern is used for every control below.
                    this.currencyEditTollFraudToolStripItem.CurrencyEditDecimalValueChanged -= new EventHandler<CurrencyEditTextChangedEventArgs>(this.currencyEditTollFraudToolStripItem_CurrencyEditDecimalValueChanged);
                    this.currencyEditTollFraudToolStripItem.CurrencyEditDecimalValue = enterprise.ClassifyCallsCostingMoreThanThisAmountAsTollFraud;
                    this.currencyEditTollFraudToolStripItem.CurrencyEditDecimalValueChanged += new EventHandler<CurrencyEditTextChangedEventArgs>(this.currencyEditTollFraudToolStripItem_CurrencyEditDecimalValueChanged);
                    this.tsRadioButtonDisableSync.CheckedChanged -= new EventHandler(this.tsRadioButtonDisableSync_CheckedChanged);
                    // "Disabled" is checked only when both nightly validation and write-back are
                    // off. "Read" follows nightly validation, and "read/write" follows write-back.
                    this.tsRadioButtonDisableSync.Checked = !enterprise.IsValidationRunNightly && !enterprise.MisyncIsWriteBackEnabled;
                    this.tsRadioButtonDisableSync.CheckedChanged += new EventHandler(this.tsRadioButtonDisableSync_CheckedChanged);
                    this.tsRadioButtonReadSync.CheckedChanged -= new EventHandler(this.tsRadioButtonReadSync_CheckedChanged);
                    this.tsRadioButtonReadSync.Checked = enterprise.IsValidationRunNightly;
                    this.tsRadioButtonReadSync.CheckedChanged += new EventHandler(this.tsRadioButtonReadSync_CheckedChanged);
                    this.tsRadioButtonReadWriteSync.CheckedChanged -= new EventHandler(this.tsRadioButtonReadWriteSync_CheckedChanged);
                    this.tsRadioButtonReadWriteSync.Checked = enterprise.MisyncIsWriteBackEnabled;
                    this.tsRadioButtonReadWriteSync.CheckedChanged += new EventHandler(this.tsRadioButtonReadWriteSync_CheckedChanged);
                    this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.CheckedChanged -= new EventHandler(this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents_CheckedChanged);
                    this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.Checked = enterprise.IsEmployeeIDAssociatedWithNewAgents;
                    this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.CheckedChanged += new EventHandler(this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents_CheckedChanged);
                    this.mCreateEmployeessForVoiceExtensions.CheckedChanged -= new EventHandler(this.chkSyncOptionIsEmployeeIDAssociatedWithExtensions_CheckedChanged);
                    this.mCreateEmployeessForVoiceExtensions.Checked = enterprise.IsEmployeeIDAssociatedWithExtensions;
                    this.mCreateEmployeessForVoiceExtensions.CheckedChanged += new EventHandler(this.chkSyncOptionIsEmployeeIDAssociatedWithExtensions_CheckedChanged);
                    this.chkSyncOptionUpdateDeviceNames.CheckedChanged -= new EventHandler(this.chkSyncOptionUpdateDeviceNames_CheckedChanged);
                    this.chkSyncOptionUpdateDeviceNames.Checked = enterprise.MisyncUpdateDeviceNames;
                    this.chkSyncOptionUpdateDeviceNames.CheckedChanged += new EventHandler(this.chkSyncOptionUpdateDeviceNames_CheckedChanged);
                    this.tsCheckBoxUpdateTelDirNames.CheckedChanged -= new EventHandler(this.tsCheckBoxUpdateTelDirNames_CheckedChanged);
                    this.tsCheckBoxUpdateTelDirNames.Checked = enterprise.MisyncWriteDeviceNames;
                    this.tsCheckBoxUpdateTelDirNames.CheckedChanged += new EventHandler(this.tsCheckBoxUpdateTelDirNames_CheckedChanged);
                    this.mDisplayAccountCodesInCategoriesCheckBox.CheckedChanged -= new EventHandler(this.OnDisplayAccountCodesInCategoriesCheckedChanged);
                    this.mDisplayAccountCodesInCategoriesCheckBox.Checked = enterprise.DisplayAccountCodesInCategories;
                    this.mDisplayAccountCodesInCategoriesCheckBox.CheckedChanged += new EventHandler(this.OnDisplayAccountCodesInCategoriesCheckedChanged);
                    this.mSyncScheduleRibbonItem.SyncFrequencyChanged -= new EventHandler(this.OnSyncFrequencyChanged);
                    // The schedule item takes the enterprise's stored sync frequency, with its
                    // change event detached.
                    this.mSyncScheduleRibbonItem.ScheduleSyncFrequency = enterprise.ScheduleSyncFrequency;
                    this.mSyncScheduleRibbonItem.SyncFrequencyChanged += new EventHandler(this.OnSyncFrequencyChanged);
                    this.mDefaultSecurityPicker.EntityIdChanged -= new EventHandler(this.OnDefaultSecurityRoleChanged);
                    // The three pickers show the stored default security role, site and schedule
                    // IDs.
                    this.mDefaultSecurityPicker.EntityId = enterprise.MisyncDefaultSecurityRoleId;
                    this.mDefaultSecurityPicker.EntityIdChanged += new EventHandler(this.OnDefaultSecurityRoleChanged);
                    this.mDefaultSitePicker.EntityIdChanged -= new EventHandler(this.OnDefaultSiteChanged);
                    this.mDefaultSitePicker.EntityId = enterprise.MisyncDefaultSiteId;
                    this.mDefaultSitePicker.EntityIdChanged += new EventHandler(this.OnDefaultSiteChanged);
                    this.mDefaultSchedulePicker.EntityIdChanged -= new EventHandler(this.OnDefaultScheduleChanged);
                    this.mDefaultSchedulePicker.EntityId = enterprise.MisyncDefaultScheduleId;
                    this.mDefaultSchedulePicker.EntityIdChanged += new EventHandler(this.OnDefaultScheduleChanged);
                    // The sync options panel is enabled unless the "disabled" option is checked.
                    this.SetSyncPanelEnabled(!this.tsRadioButtonDisableSync.Checked);
                }).RunWorkerAsync();
            }
            else
            {
                // Only categories in the device section that are flagged to show in the tree get a
                // gallery entry.
                if (e.Category.Section == null || e.Category.Section.ID != App.DeviceSectionIdentifier || !e.ShowInTree)
                    return;
                // The dictionary is created on first use. It records which category IDs already
                // have a gallery item.
                if (this.mDevicesInToolStripGallery == null)
                    this.mDevicesInToolStripGallery = new Dictionary<Guid, string>();
                // A category ID that is already in the gallery is skipped, so repeated events add
                // no duplicate items.
                if (this.mDevicesInToolStripGallery.ContainsKey(e.Category.ID))
                    return;
                this.tsGalleryYSEConfig.Items.Add(new ToolStripGalleryItem()
                {
                    Image = (Image)e.Category.LargeImage,
                    Tag = (object)e.Category.ID,
                    Text = e.Category.Name,
                    ToolTipText = e.Category.Name
                });
                this.mDevicesInToolStripGallery.Add(e.Category.ID, e.Category.Name);
            }
        }
        /// <summary>
        /// The three picker handlers copy the selected ID into the entity returned by GetEnterprise
        /// and save the enterprise container straight away.
        /// </summary>
        private void OnDefaultScheduleChanged(object aSender, EventArgs aArgs)
        {
            this.GetEnterprise().MisyncDefaultScheduleId = this.mDefaultSchedulePicker.EntityId;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        private void OnDefaultSiteChanged(object aSender, EventArgs aArgs)
        {
            this.GetEnterprise().MisyncDefaultSiteId = this.mDefaultSitePicker.EntityId;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        private void OnDefaultSecurityRoleChanged(object aSender, EventArgs aArgs)
        {
            this.GetEnterprise().MisyncDefaultSecurityRoleId = this.mDefaultSecurityPicker.EntityId;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        /// <summary>
        /// Radio CheckedChanged also fires when a button becomes unchecked. The guard makes only
        /// the newly checked option write and save, so one selection causes one save. This option
        /// turns both nightly validation and write-back off and disables the sync panel.
        /// </summary>
        private void tsRadioButtonDisableSync_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.tsRadioButtonDisableSync.Checked)
                return;
            this.GetEnterprise().IsValidationRunNightly = false;
            this.GetEnterprise().MisyncIsWriteBackEnabled = false;
            this.SetSyncPanelEnabled(false);
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        /// <summary>
        /// Read-only sync: nightly validation on, write-back off, sync panel enabled.
        /// </summary>
        private void tsRadioButtonReadSync_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.tsRadioButtonReadSync.Checked)
                return;
            this.GetEnterprise().IsValidationRunNightly = true;
            this.GetEnterprise().MisyncIsWriteBackEnabled = false;
            this.SetSyncPanelEnabled(true);
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        /// <summary>
        /// Read/write sync: both flags on, sync panel enabled.
        /// </summary>
        private void tsRadioButtonReadWriteSync_CheckedChanged(
          object sender,
          EventArgs e)
        {
            if (!this.tsRadioButtonReadWriteSync.Checked)
                return;
            this.GetEnterprise().IsValidationRunNightly = true;
            this.GetEnterprise().MisyncIsWriteBackEnabled = true;
            this.SetSyncPanelEnabled(true);
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        /// <summary>
        /// Mirrors the checkbox into the entity and saves. The three checkbox handlers that follow
        /// use the same write-then-save pattern.
        /// </summary>
        private void chkSyncOptionIsEmployeeIDCreatedWithNewAgents_CheckedChanged(
          object sender,
          EventArgs e)
        {
            this.GetEnterprise().IsEmployeeIDAssociatedWithNewAgents = this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.Checked;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        /// <summary>
        /// The control mCreateEmployeessForVoiceExtensions drives the
        /// IsEmployeeIDAssociatedWithExtensions property.
        /// </summary>
        private void chkSyncOptionIsEmployeeIDAssociatedWithExtensions_CheckedChanged(
          object sender,
          EventArgs e)
        {
            this.GetEnterprise().IsEmployeeIDAssociatedWithExtensions = this.mCreateEmployeessForVoiceExtensions.Checked;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        private void chkSyncOptionUpdateDeviceNames_CheckedChanged(object sender, EventArgs e)
        {
            this.GetEnterprise().MisyncUpdateDeviceNames = this.chkSyncOptionUpdateDeviceNames.Checked;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        private void tsCheckBoxUpdateTelDirNames_CheckedChanged(object sender, EventArgs e)
        {
            this.GetEnterprise().MisyncWriteDeviceNames = this.tsCheckBoxUpdateTelDirNames.Checked;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }
        private void OnDisplayAccountCodesInCategoriesCheckedChanged(
          object aSender,
          EventArgs aArgs)
        {
            this.GetEnterprise().DisplayAccountCodesInCategories = this.mDisplayAccountCodesInCategoriesCheckBox.Checked;
            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        /// <summary>
        /// Reloads the ribbon from a freshly fetched Enterprise, but only when at least one change
        /// came from somewhere other than this client.
        /// </summary>
        private void OnEnterpriseDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            // Starts as true, so an empty change list is treated as all changes being ours and
            // nothing happens.
            bool lAllChangesMadeByUs = true;
            e.ChangeList.ForEach((Action<EntityDataChange>)(change =>
            {
                // A change counts as ours when it has no process name, or when its process name,
                // process ID, auditing name and computer name all match this client. Any other
                // change clears the flag.
                if (change.ProcessName == null || change.ProcessName.Equals(ClientContext.ProcessName) && change.ProcessID.Equals(ClientContext.ProcessID) && (change.LastModifiedBy.Equals(ClientContext.AuditingName) && change.ComputerName.Equals(Authentication.Instance.CurrentIdentity.EndPoint.Identifier.ComputerName)))
                    return;
                lAllChangesMadeByUs = false;
            }));
            if (lAllChangesMadeByUs)
                return;
            // The enterprise is fetched again rather than read from the container, to pick up the
            // other party's changes.
            Enterprise enterprise = Enterprise.Get();
            // All thirteen value-change handlers are detached before the values are applied, so
            // the refresh does not save back what was just loaded.
            this.currencyEditTollFraudToolStripItem.CurrencyEditDecimalValueChanged -= new EventHandler<CurrencyEditTextChangedEventArgs>(this.currencyEditTollFraudToolStripItem_CurrencyEditDecimalValueChanged);
            this.tsRadioButtonDisableSync.CheckedChanged -= new EventHandler(this.tsRadioButtonDisableSync_CheckedChanged);
            this.tsRadioButtonReadSync.CheckedChanged -= new EventHandler(this.tsRadioButtonReadSync_CheckedChanged);
            this.tsRadioButtonReadWriteSync.CheckedChanged -= new EventHandler(this.tsRadioButtonReadWriteSync_CheckedChanged);
            this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.CheckedChanged -= new EventHandler(this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents_CheckedChanged);
            this.mCreateEmployeessForVoiceExtensions.CheckedChanged -= new EventHandler(this.chkSyncOptionIsEmployeeIDAssociatedWithExtensions_CheckedChanged);
            this.chkSyncOptionUpdateDeviceNames.CheckedChanged -= new EventHandler(this.chkSyncOptionUpdateDeviceNames_CheckedChanged);
            this.tsCheckBoxUpdateTelDirNames.CheckedChanged -= new EventHandler(this.tsCheckBoxUpdateTelDirNames_CheckedChanged);
            this.mDisplayAccountCodesInCategoriesCheckBox.CheckedChanged -= new EventHandler(this.OnDisplayAccountCodesInCategoriesCheckedChanged);
            this.mSyncScheduleRibbonItem.SyncFrequencyChanged -= new EventHandler(this.OnSyncFrequencyChanged);
            this.mDefaultSecurityPicker.EntityIdChanged -= new EventHandler(this.OnDefaultSecurityRoleChanged);
            this.mDefaultSitePicker.EntityIdChanged -= new EventHandler(this.OnDefaultSiteChanged);
            this.mDefaultSchedulePicker.EntityIdChanged -= new EventHandler(this.OnDefaultScheduleChanged);
            // The container's data source is replaced only when no open tab is showing that
            // container, so an open tab keeps the data it is displaying.
            List<Tab> tabsContainingFactory = App.Tabs.FindAllTabsContainingBusinessObjectContainer(this.m_enterpriseDataSourceContainer);
            if (!tabsContainingFactory.Any<Tab>())
                this.m_enterpriseDataSourceContainer.DataSource = new List<Enterprise>()
        {
          enterprise
        };
            // The new values are applied while every handler is detached.
            this.SetEnterpriseRibbonValues(enterprise);
            // The same thirteen handlers are attached again, which restores the control-to-entity
            // saving.
            this.currencyEditTollFraudToolStripItem.CurrencyEditDecimalValueChanged += new EventHandler<CurrencyEditTextChangedEventArgs>(this.currencyEditTollFraudToolStripItem_CurrencyEditDecimalValueChanged);
            this.tsRadioButtonDisableSync.CheckedChanged += new EventHandler(this.tsRadioButtonDisableSync_CheckedChanged);
            this.tsRadioButtonReadSync.CheckedChanged += new EventHandler(this.tsRadioButtonReadSync_CheckedChanged);
            this.tsRadioButtonReadWriteSync.CheckedChanged += new EventHandler(this.tsRadioButtonReadWriteSync_CheckedChanged);
            this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents.CheckedChanged += new EventHandler(this.chkSyncOptionIsEmployeeIDCreatedWithNewAgents_CheckedChanged);
            this.mCreateEmployeessForVoiceExtensions.CheckedChanged += new EventHandler(this.chkSyncOptionIsEmployeeIDAssociatedWithExtensions_CheckedChanged);
            this.chkSyncOptionUpdateDeviceNames.CheckedChanged += new EventHandler(this.chkSyncOptionUpdateDeviceNames_CheckedChanged);
            this.tsCheckBoxUpdateTelDirNames.CheckedChanged += new EventHandler(this.tsCheckBoxUpdateTelDirNames_CheckedChanged);
            this.mDisplayAccountCodesInCategoriesCheckBox.CheckedChanged += new EventHandler(this.OnDisplayAccountCodesInCategoriesCheckedChanged);
            this.mSyncScheduleRibbonItem.SyncFrequencyChanged += new EventHandler(this.OnSyncFrequencyChanged);
            this.mDefaultSecurityPicker.EntityIdChanged += new EventHandler(this.OnDefaultSecurityRoleChanged);
            this.mDefaultSitePicker.EntityIdChanged += new EventHandler(this.OnDefaultSiteChanged);
            this.mDefaultSchedulePicker.EntityIdChanged += new EventHandler(this.OnDefaultScheduleChanged);
        }
    }
}
