/*
 * Decides which ribbon tab groups, tabs, tool strips and buttons of the main form are shown or
 * enabled, based on the active tab, the containers it holds, the active section, security flags
 * and licensing. SelectTabBasedOnContainer is the main entry point: it picks group visibility from
 * the section of the incoming context data, then runs each Set…Visibility helper in turn, and some
 * of these also change the selected ribbon tab. All decisions read shared static state on App,
 * such as ActiveTab, ActiveSection, LicenseInfo and the device access flags. The file also keeps
 * save buttons paired, rebuilds MDI tab captions with a dirty marker, and moves refresh events
 * onto the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Syncfusion.Windows.Controls;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.Pages.Queues;
using Alarms = jaltaRen.Configuration.BusinessObjects.Alarms;
using MediaSync = jaltaRen.Configuration.BusinessObjects.MediaSync;
using SIP = jaltaRen.Configuration.BusinessObjects.SIP;
using Types = YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class MainForm : RibbonForm, YourSiteExplorer.Plugins.IProgressViewer
	{
		/// <summary>
		/// Returns true only when the active page is a queue category split layout page, more than
		/// one entity is selected, every selected entity is a QueueBase, and each queue is Basic
		/// with the same Reporting value as the first. For example, two Basic queues both reporting
		/// "A" give true, a single selection gives false, and a Basic queue mixed with any other
		/// type gives false.
		/// </summary>
		static bool ShouldEnableCreateVirtualQueueButton(IEnumerable<IEntity> selectedEntities)
		{
			if (App.ActiveTab != null)
			{
				if (App.ActiveTab.Page != null)
				{
					if (App.ActiveTab.Page is QueueCategorySplitLayoutPage)
					{
						QueueCategorySplitLayoutPage queueCategoryPage = App.ActiveTab.Page as QueueCategorySplitLayoutPage;
						if (queueCategoryPage != null)
						{
							// A null argument falls back to the page's own current selection.
							selectedEntities = selectedEntities ?? queueCategoryPage.CategoryPage.Selected;
							if (selectedEntities != null && selectedEntities.Count() > 1)
							{
								if (selectedEntities.All(entity => entity is QueueBase))
								{
									IEnumerable<QueueBase> queues = selectedEntities.Select(entity => (QueueBase) entity);
									// First() cannot throw here, because the count check above
									// guarantees at least two items.
									string reporting = queues.First().Reporting;
									return queues.All(queue => queue.QueueType == QueueType.Basic && queue.Reporting == reporting);
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// The chained assignment keeps the main-menu and toolbar Save buttons in the same state.
		/// </summary>
		void ToggleSaveButtonEnabledState(bool value)
		{
			this.toolStripButtonMainMenuSave.Enabled =
				this.toolStripButtonSave.Enabled =
				value;
		}

		/// <summary>
		/// The chained assignment keeps the main-menu and toolbar Save All buttons in the same
		/// state.
		/// </summary>
		void ToggleSaveAllButtonEnabledState(bool value)
		{
			this.tsbMainMenuSaveAll.Enabled =
				this.toolStripButtonSaveAll.Enabled =
				value;
		}

		/// <summary>
		/// Each of the two named groups is shown only while the active section matches its section,
		/// and a visible group raises a context-info notification. If neither group ends up
		/// visible, the Home tab is selected so the ribbon is not left on a hidden tab.
		/// </summary>
		void ShowTabGroupBasedOnActiveSection()
		{
			bool flag = false;
			foreach (ToolStripTabGroup group in ribbonControlAdv.TabGroups)
			{
				if (group.Name.Equals(Properties.Resources.CallAccounting))
				{
					// Sets the group and its contextual tab item together from one section
					// comparison.
					group.Visible = toolStripTabCAItem.Visible = App.ActiveSection.ID == App.CallAccountingSectionIdentifier;
					if (group.Visible)
					{
						App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(Actions.CallAccouting));
						flag = true;
					}
				}
				else if (group.Name.Equals(Properties.Resources.YourSite))
				{
					group.Visible = toolStripTabYourSiteItem.Visible = App.ActiveSection.ID == App.DeviceSectionIdentifier;
					// The tab item is hidden in device read-only mode, but the group's visibility
					// was already decided above, so the group can still count as shown and send
					// its notification.
					toolStripTabYourSiteItem.Visible &= !App.DeviceReadOnlyEnabled;
					if (group.Visible)
					{
						App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(Actions.YourSite));
						flag = true;
					}
				}
			}

			// Reached when the active section is neither Call Accounting nor Device.
			if (!flag)
			{
				SelectRibbonTab(tabHome);
			}
		}

		/// <summary>
		/// Null arguments, a null DataSourceType, or a type with no section all fall back to the
		/// active-section logic. A known section makes its own group the only visible one, gated by
		/// the security flags. The helper calls at the end always run, and any helper that sets
		/// SelectedTab overrides a tab chosen earlier in this method.
		/// </summary>
		void SelectTabBasedOnContainer(ContextSensitiveInfoEventArgs aContextSensitiveInfoEventArgs)
		{
			// Device groups are hidden entirely under no-access; the workflow group is also hidden
			// under read-only.
			bool enableComponentsBasedOnSecurity = !App.DeviceNoAccessEnabled;
			bool vwmComponentsNotReadOnly = !App.VwmDeviceNoAccessEnabled && !App.VwmDeviceReadOnlyEnabled;
			if (aContextSensitiveInfoEventArgs != null)
			{
				if (aContextSensitiveInfoEventArgs.DataSourceType != null)
				{
					// The employee update strip needs exactly one employee in the first employee
					// container.
					mAdUpdateEmployeeToolStripGroup.Visible =
						DeviceOfTypeInContext<Employee>();

					mAccountCodeCategoryGroup.Visible =
						DeviceOfTypeInContext<AccountCode>() || DeviceOfCollectionTypeInContext<AccountCodeCollection>();
					// The alarms strip appears whenever the active page yields at least one alarm.
					mAlarmsToolStrip.Visible = GetSelectedAlarms().Any();

					// find out which section this input relates to
					Types.Section section = App.GetSectionForType(aContextSensitiveInfoEventArgs.DataSourceType);

					if (section != null)
					{
						if (section.ID == App.DeviceSectionIdentifier)
						{
							foreach (ToolStripTabGroup group in ribbonControlAdv.TabGroups)
							{
								// The non-short-circuit & makes every group except the YourSite
								// group hidden, and that group visible only with device access.
								group.Visible = group.Name.Equals(Properties.Resources.YourSite) & enableComponentsBasedOnSecurity;
							}
						}
						else if (section.ID == App.CallAccountingSectionIdentifier)
						{
							foreach (ToolStripTabGroup group in ribbonControlAdv.TabGroups)
							{
								group.Visible = group.Name.Equals(Properties.Resources.CallAccounting) & enableComponentsBasedOnSecurity;
							}
						}
						else if (section.ID == App.IntelligentQueueSectionIdentifier)
						{
							foreach (ToolStripTabGroup group in ribbonControlAdv.TabGroups)
							{
								// Equality binds tighter than &, so the workflow group also needs
								// an active tab to be shown.
								group.Visible = group.Name.Equals(Properties.Resources.VisualWorkflowManager) & vwmComponentsNotReadOnly & App.ActiveTab != null;
							}

							// The Tools tab is selected for the intelligent queue section
							// regardless of group visibility.
							ribbonControlAdv.SelectedTab = toolStripToolsItem;
						}
						else if (section.ID.Equals(App.EnterpriseSectionIdentifier))
						{
							// The Enterprise section leaves group visibility unchanged and only
							// switches to the Sync PBX tab.
							if (App.ActiveTab != null)
							{
								SelectRibbonTab(toolStripTabSyncPBX);
							}
						}
					}
					else
					{
						ShowTabGroupBasedOnActiveSection();
					}
				}
				else
				{
					ShowTabGroupBasedOnActiveSection();
				}
			}
			else
			{
				ShowTabGroupBasedOnActiveSection();
			}

			// These helpers run for every context change, so their own checks decide the final
			// visibility.
			SetVWMTabVisibility();
			SetSyncTabVisibility();
			SetDataLinkVisibility();
			SetQueueToolsTabVisibility();
			SetSiteCallbackTabVisibility();
			SetSiteSelectionButtonText();

		}
		/// <summary>
		/// When the active tab's category is the site category and its first entity is a site with
		/// callback settings, the enterprise workflow ribbon is initialized from those settings.
		/// The active MDI child is cast to Tab, so every MDI child is expected to be one.
		/// </summary>
		void SetSiteCallbackTabVisibility()
		{
			IBusinessObjectContainer container = ActiveMdiChild == null ? null :
			   App.GetCategoryForContainer(((Tab)this.ActiveMdiChild).BusinessObjectContainer);

			if (container != null && container.ID == App.SiteCategoryIdentifier)
			{
				var site = container.FirstEntity as Sites;
				if (site != null)
				{
					if (site.GetCallbackSettings() != null)
					{
						this.InitializeVWMEnterpriseRibbon(site.GetCallbackSettings());
					}
				}
			}
		}
		/// <summary>
		/// In the site category, the button reads "change site to" and the Tools tab is selected.
		/// Otherwise it names the associated site, cutting names over 10 characters to 9 plus
		/// "...": "HeadquartersEast" becomes "Headquart...", while a 10-character name is kept
		/// whole.
		/// </summary>
		void SetSiteSelectionButtonText()
		{
			IBusinessObjectContainer container = ActiveMdiChild == null ? null :
			   App.GetCategoryForContainer(((Tab)this.ActiveMdiChild).BusinessObjectContainer);

			if (container != null && container.ID == App.SiteCategoryIdentifier)
			{
				var site = container.FirstEntity as Sites;
				if (site != null)
				{
					mSiteSwitchToolStripButtonEx.Text = Properties.Resources.ChangeSiteTo;
				}
				ribbonControlAdv.SelectedTab = toolStripToolsItem;
			}
			else
			{
				var site = LookUpManager.Sites[ClientContext.AssociatedSite];
				if (site != null)
				{
					string name = site.Name;
					mSiteSwitchToolStripButtonEx.Text =
						string.Format(Properties.Resources.ManagingSite, (name.Length > 10 ? name.Substring(0, 9) + "..." : name));
				}
			}
		}

		/// <summary>
		/// True only when the first container of type T holds exactly one item; zero or several
		/// items give false.
		/// </summary>
		static bool DeviceOfTypeInContext<T>()
			where T : IEntity
		{
			IBusinessObjectContainer container =
				App.ActiveTab != null
					? App.ActiveTab.GetFirstContainerOfType(typeof(T))
					: null;

			return container != null && container.DataSource.Count == 1;
		}

		/// <summary>
		/// Only the presence of a matching collection container matters here, not its size.
		/// </summary>
		static bool DeviceOfCollectionTypeInContext<T>()
			where T : IEntityCollection
		{
			IBusinessObjectContainer container =
				App.ActiveTab != null
					? App.ActiveTab.GetFirstContainerOfType(typeof(T))
					: null;

			return container != null;
		}

		/// <summary>
		/// Collects the alarm from a single alarm page, or the whole collection behind an alarm
		/// category page. Any other page, or no tab at all, yields an empty list, never null.
		/// </summary>
		static IEnumerable<Alarms.AlarmConfig> GetSelectedAlarms()
		{
			List<Alarms.AlarmConfig> alarms = new List<Alarms.AlarmConfig>();

			Tab activetab = App.ActiveTab;
			IEntityPage activePage = activetab == null ? null : activetab.Page as IEntityPage;

			if (activePage is Pages.AlarmConfigPage)
			{
				alarms.Add((Alarms.AlarmConfig)((Pages.AlarmConfigPage)activePage).DataSource);
			}
			else if (activePage is Pages.AlarmConfigCategorySplitLayoutPage)
			{
				Pages.CategoryPageBase categoryPage = ((Pages.AlarmConfigCategorySplitLayoutPage)activePage).CategoryPage;

				if (categoryPage != null && categoryPage.DataSource != null)
				{
					alarms.AddRange((jaltaRen.Configuration.BusinessObjects.Alarms.AlarmConfigCollection)categoryPage.DataSource.DataSource);
				}
			}

			return alarms;
		}

		/// <summary>
		/// PBX sync is offered when the tab holds enterprise, media server, sync preview, agent,
		/// queue, ring group or extension containers. AD sync covers all of those plus employee
		/// containers, so it is visible whenever PBX sync is. With no active tab, both are hidden.
		/// </summary>
		void SetSyncTabVisibility()
		{
			Tab aTab = App.ActiveTab;

			if (aTab != null)
			{
				// Are Enterprise, Media Servers/Sync previews, Agents, Extensions, Queues present?
				bool pbxSyncVisible = aTab.ContainsContainerOfType(typeof(Enterprise)) ||
									  aTab.ContainsContainerOfType(typeof(ICP3300MediaServer)) ||
									  aTab.ContainsContainerOfType(typeof(Callator5000MediaServer)) ||
									  aTab.ContainsContainerOfType(typeof(MediaSync.SyncPreview)) ||
									  aTab.ContainsContainerOfType(typeof(Agent)) ||
									  aTab.ContainsContainerOfType(typeof(AgentGroup)) ||
									  aTab.ContainsContainerOfType(typeof(QueueBase)) ||
									  aTab.ContainsContainerOfType(typeof(VoiceQueue)) ||
									  aTab.ContainsContainerOfType(typeof(RingGroup)) ||
									  aTab.ContainsContainerOfType(typeof(Extension)) ||
									  aTab.ContainsContainerOfType(typeof(MediaServerCollection)) ||
									  aTab.ContainsContainerOfType(typeof(AgentCollection)) ||
									  aTab.ContainsContainerOfType(typeof(AgentGroupCollection)) ||
									  aTab.ContainsContainerOfType(typeof(QueueCollection)) ||
									  aTab.ContainsContainerOfType(typeof(ExtensionCollection));

				bool activeDirSyncVisible = pbxSyncVisible ||
											aTab.ContainsContainerOfType(typeof(Employee)) ||
											aTab.ContainsContainerOfType(typeof(EmployeeCollection)) ||
											aTab.ContainsContainerOfType(typeof(EmployeeGroup)) ||
											aTab.ContainsContainerOfType(typeof(EmployeeGroupCollection));

				SetSyncTabVisibility(pbxSyncVisible, activeDirSyncVisible);
			}
			else
			{
				SetSyncTabVisibility(false);
			}
		}

		/// <summary>
		/// The data-link strip shows only for tabs holding a media server container of one of the
		/// three listed types.
		/// </summary>
		void SetDataLinkVisibility()
		{
			if (App.ActiveTab != null)
			{
				bool datalinkVisible = App.ActiveTab.ContainsContainerOfType(typeof(ICP3300MediaServer))
					   || App.ActiveTab.ContainsContainerOfType(typeof(Callator5000MediaServer))
					   || App.ActiveTab.ContainsContainerOfType(typeof(SIP.SIPMediaServer));
				this.mDataLinkToolStrip.Visible = datalinkVisible;
			}
			else
			{
				this.mDataLinkToolStrip.Visible = false;

			}
		}

		/// <summary>
		/// The workflow group appears when the tab holds callflows, subroutines, rules, data
		/// providers, variables, prompts or playlists.
		/// </summary>
		void SetVWMTabVisibility()
		{
			Tab aTab = App.ActiveTab;

			//are callflow, workflow, datasources or subroutines open
			if (aTab != null)
			{
				bool vwmVisible = aTab.ContainsContainerOfType(typeof(Callflow)) ||
									  aTab.ContainsContainerOfType(typeof(CallflowCollection)) || aTab.ContainsContainerOfType(typeof(Subroutine)) || aTab.ContainsContainerOfType(typeof(SubroutineCollection)) || aTab.ContainsContainerOfType(typeof(Rules)) || aTab.ContainsContainerOfType(typeof(jaltaRen.Configuration.BusinessObjects.DataProviders.DataProviderConfiguration))
																	|| aTab.ContainsContainerOfType(typeof(Variable))
																	|| aTab.ContainsContainerOfType(typeof(Prompt)) || aTab.ContainsContainerOfType(typeof(Playlist));

				SetVWMTabVisibility(vwmVisible);
			}
			else
			{
				SetVWMTabVisibility(false);
			}
		}

		/// <summary>
		/// The group is found by its localized resource name; if no group matches, nothing changes.
		/// </summary>
		void SetVWMTabVisibility(bool aVisible)
		{
			ToolStripTabGroup vwmTabGroup = ((IEnumerable) this.ribbonControlAdv.TabGroups).OfType<ToolStripTabGroup>().FirstOrDefault(lTabGroup => lTabGroup.Name.Equals(YourSiteExplorer.Properties.Resources.VisualWorkflowManager));
			if (vwmTabGroup != null)
			{
				vwmTabGroup.Visible = aVisible;
			}
		}

		/// <summary>
		/// Uses one flag for both PBX and Active Directory sync.
		/// </summary>
		void SetSyncTabVisibility(bool visible)
		{
			SetSyncTabVisibility(visible, visible);
		}

		// PBXVisible represents that sync options should be present for PBX Servers
		// ADVisible represents that sync options should be present for Active Directories
		void SetSyncTabVisibility(bool pbxSyncVisible, bool activeDirectorySyncVisible)
		{
			// If no Synchronization group exists, none of the steps below run, including the
			// security control setup.
			ToolStripTabGroup synchronizationTabGroup = ((IEnumerable) ribbonControlAdv.TabGroups).OfType<ToolStripTabGroup>().FirstOrDefault(tabGroup => tabGroup.Name.Equals(Properties.Resources.Synchronization));

			if (synchronizationTabGroup != null)
			{
				// Add or Remove the "Sync PBX" tab
				synchronizationTabGroup.Visible = (pbxSyncVisible || activeDirectorySyncVisible);

				// The Sync PBX tab is physically added to the header only with PBX visibility and
				// the license. The Contains check prevents adding it twice, and SetTabGroup
				// attaches it to the synchronization group.
				if (pbxSyncVisible && App.LicenseInfo.IsLicensedForElderixCC)
				{
					//Make sure the toolstrip is added
					if (!CollectionUtil.Contains((ICollection)ribbonControlAdv.Header.MainItems, this.toolStripTabSyncPBX))
					{
						ribbonControlAdv.Header.AddMainItem(this.toolStripTabSyncPBX);
						ribbonControlAdv.TabGroups.SetTabGroup(this.toolStripTabSyncPBX, synchronizationTabGroup);
					}
				}
				else
				{
					if (CollectionUtil.Contains((ICollection)ribbonControlAdv.Header.MainItems, this.toolStripTabSyncPBX))
					{
						// MainItems is non-generic, so the tab's index is found by copying the
						// items to a list before RemoveAt.
						ribbonControlAdv.Header.MainItems.RemoveAt(((IEnumerable)ribbonControlAdv.Header.MainItems).OfType<object>().ToList().IndexOf(this.toolStripTabSyncPBX));
					}
				}

				// Add or Remove the "Sync AD" tab
				mActiveDirectoryToolStripTab.Visible = activeDirectorySyncVisible;

				// Hide entire tab if user does not have any licenses
				tsPBXSyncReadOptions.Visible = App.LicenseInfo.IsLicensedForElderixCC;
				// The read, write and operation strips all follow the same license flag,
				// independent of the visibility arguments.
				tsPBXSyncWriteOptions.Visible = App.LicenseInfo.IsLicensedForElderixCC;
				toolStripSyncOperations.Visible = App.LicenseInfo.IsLicensedForElderixCC;

				// Runs after every visibility change above, each time the synchronization group
				// exists.
				SetupSiteBasedSecurityControls();
			}
		}

		void SetQueueToolsTabVisibility()
		{
			// Reset first, so any context other than the queue category leaves the queue tab
			// hidden.
			this.toolStripTabQueueItem.Visible = false;

			IBusinessObjectContainer container = ActiveMdiChild == null ? null :
					App.GetCategoryForContainer(((Tab)this.ActiveMdiChild).BusinessObjectContainer);

			if (container != null && container.ID == App.QueueCategoryIdentifier)
			{
				// In the queue category, the queue tab is shown, selected, and its three bulk
				// buttons are enabled.
				this.toolStripTabQueueItem.Visible = true;
				ribbonControlAdv.SelectedTab = this.toolStripTabQueueItem;
				toolStripButtonQueueApplyAllBusinessHours.Enabled = true;
				toolStripButtonQueueApplyAllSpectrum.Enabled = true;
				toolStripButtonCreateUnifiedQueueGroup.Enabled = true;
			}

		}

		/// <summary>
		/// Clicking only when not checked avoids re-running the tab's click handler for an already
		/// selected tab.
		/// </summary>
		static void SelectRibbonTab(ToolStripButton aRibbonTab)
		{
			if (!aRibbonTab.Checked)
			{
				aRibbonTab.PerformClick();
			}
		}

		/// <summary>
		/// With no tab, both layout buttons are unchecked and disabled. Otherwise each is enabled
		/// if the tab has a page for that layout and checked from the global layout option. On a
		/// queue category page, the tools caption depends on the selection count: more than one
		/// means selected queues, one names that queue's media server, and zero leaves the caption
		/// unchanged.
		/// </summary>
		void UpdateViewRibbonTab(Tab activeTab)
		{
			if (activeTab == null)
			{
				toolStripViewPageLayoutVerticalButton.Checked = false;
				toolStripViewPageLayoutHorzButton.Checked = false;
				toolStripViewPageLayoutVerticalButton.Enabled = false;
				toolStripViewPageLayoutHorzButton.Enabled = false;
				return;
			}
			if (activeTab.Page != null)
			{
				toolStripViewPageLayoutVerticalButton.Enabled = activeTab.HasPageForLayout(Types.DisplayLayout.Vertical);
				toolStripViewPageLayoutHorzButton.Enabled = activeTab.HasPageForLayout(Types.DisplayLayout.Horizontal);

				toolStripViewPageLayoutVerticalButton.Checked = App.Options.DisplayLayout == Types.DisplayLayout.Vertical;
				toolStripViewPageLayoutHorzButton.Checked = App.Options.DisplayLayout == Types.DisplayLayout.Horizontal;


				if (activeTab.Page is Pages.Queues.QueueCategorySplitLayoutPage)
				{
					var selected = ((Pages.Queues.QueueCategorySplitLayoutPage)activeTab.Page).DataSource;
					if (selected != null)
					{
						int count = selected.Count;

						if (count > 1)
						{
							this.toolStripExQueueTools.Text = Properties.Resources.ApplyToSelectedQueues;
						}
						else if (count == 1)
						{
							// Assumes the single selected item is a QueueBase; any other type
							// would fail the cast.
							string mediaServer = ((QueueBase)selected[0]).MediaServerName;
							this.toolStripExQueueTools.Text = string.Format(Properties.Resources.ApplyToAllQueues, mediaServer);
						}
					}

				}
			}
		}
		/// <summary>
		/// Walks every tab page in every MDI tab group and recomputes the caption of each page
		/// tagged with a Tab before refreshing it.
		/// </summary>
		void RefreshTabs()
		{
			foreach (TabHost tabHost in m_tabbedMDIManager.TabGroupHosts)
			{
				foreach (TabPageAdv tabPage in tabHost.MDITabPanel.TabPages)
				{
					Tab aTab = tabPage.Tag as Tab;
					if (aTab != null)
					{
						updateTabText(aTab);
						aTab.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// "&amp;" is doubled so WinForms shows it literally instead of as a mnemonic, and " *"
		/// marks a new container or a dirty entity page. For example, a dirty "R&amp;D" becomes
		/// "R&amp;&amp;D *" and displays as "R&amp;D *".
		/// </summary>
		static void updateTabText(Tab aTab)
		{
			if (aTab.BusinessObjectContainer.IsNew ||
				(aTab.Page is IEntityPage && ((IEntityPage)aTab.Page).PageIsDirty))
			{
				aTab.Text = aTab.BusinessObjectContainer.Name.Replace("&", "&&") + " *";
			}
			else
			{
				aTab.Text = aTab.BusinessObjectContainer.Name.Replace("&", "&&");
			}
		}

		/// <summary>
		/// The event may be raised off the UI thread; Invoke runs the refresh synchronously on the
		/// form's thread.
		/// </summary>
		private void App_RefreshTabs(object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(RefreshTabs));
				return;
			}

			RefreshTabs();
		}

		private void App_ShowStatus(object sender, Types.ShowStatusEventArgs e)
		{
			// An empty status message shows the Ready text instead.
			statusStripStatusButton.Text = e.StatusMesssage == string.Empty ? Properties.Resources.Ready : e.StatusMesssage;
		}
	}
}
