/*
 * Event handlers and helpers for a queue's property page, all working on the page's DataSource
 * queue and its controls. The member and non-member grids of dualGridMembershipControl are
 * reordered, re-sorted and paged here, with column sorts turned into OrderByInfo lists. Inqueue
 * routing workflows are created and validated, and their error, warning and port flags are stored
 * on the queue. Changes in the spectrum category page mark this page dirty through PageIsDirty.
 * Selection dialogs for media servers and business schedules write IDs back into their controls,
 * and the checkbox handlers enable or clear their dependent controls in a chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using System.Drawing;

using System.Activities.Validation;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;


namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class QueuePageBase : DataPageBase
	{
		/// <summary>
		/// Acts only on the first Changed event while the page is clean: the page, its data source
		/// and the category grid are marked dirty and the app is told to refresh its tabs. Later
		/// changes do nothing until PageIsDirty is cleared again.
		/// </summary>
		private void QueueSpectrumOnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs containerDataSourceChangedEventArgs)
		{
			if (containerDataSourceChangedEventArgs.ChangeType == ItemChangeType.Changed && !PageIsDirty)
			{
				PageIsDirty = true;
				DataSource.MarkDirty();
				DirtyCategoryGrid();
				App.RefreshingTabs(this, EventArgs.Empty);
			}
		}

		private void dualGridMembershipControl_MoveSelectedDown(object sender, GridItemMovedEventArgs e)
		{
			this.MoveSelectedGridItem(GridHelper.MoveGridItemDown, e);
		}

		/// <summary>
		/// Walks the keys of e.Items and ignores the int values. Each QueueMember key is passed
		/// with the queue's member collection to the given move action, in dictionary enumeration
		/// order. Keys that are not QueueMember are skipped, and nothing moves when Members is
		/// null.
		/// </summary>
		private void MoveSelectedGridItem(Action<QueueMember, QueueMemberCollection> moveGridItem, GridItemMovedEventArgs e)
		{
			Dictionary<object, int>.Enumerator enumerator = e.Items.GetEnumerator();
			QueueMemberCollection members = DataSource.Members;

			while (enumerator.MoveNext())
			{
				KeyValuePair<object, int> current = enumerator.Current;

				QueueMember gridItem = current.Key as QueueMember;

				if (gridItem != null && members != null)
				{
					moveGridItem(gridItem, members);
				}
			}
		}

		private void dualGridMembershipControl_MoveSelectedUp(object sender, GridItemMovedEventArgs e)
		{
			this.MoveSelectedGridItem(GridHelper.MoveGridItemUp, e);
		}

		private void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
		{
			// Only adding or removing a sort column rebuilds the sort info; other list actions are
			// ignored.
			if (e.Item is Syncfusion.Grouping.SortColumnDescriptor)
			{
				if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Add ||
					e.Action == Syncfusion.Collections.ListPropertyChangedType.Remove)
				{
					// Both grids are held in update mode while the OrderByInfo lists are rebuilt
					// and the grids reinitialized, then released with EndUpdate(true).
					dualGridMembershipControl.GridMembers.Grid.BeginUpdate();
					dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();

					ColumnSortOrderByColumnsForNonMembers = GetColumnSortInfoForNonMembers();
					ColumnSortOrderByColumnsForMembers = GetColumnSortInfoForMembers();

					dualGridMembershipControl.GridMembers.Grid.Reinitialize();
					dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();

					dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
					dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);

				}
			}
		}

		private void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
		{
			// Detach handlers
			dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;
			// Detaching on both grids keeps any Changing raised while selections are cleared and
			// grids reinitialized from re-entering this handler. The finally block reattaches them
			// even if a step throws.
			dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;
			try
			{
				dualGridMembershipControl.GridMembers.Grid.Table.SelectedRecords.Clear();
				dualGridMembershipControl.GridNonMembers.Grid.Table.SelectedRecords.Clear();

				dualGridMembershipControl.GridMembers.Grid.Reinitialize();
				dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
			}
			finally
			{
				dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
				dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
			}

		}

		private IEnumerable<OrderByInfo> GetColumnSortInfoForNonMembers()
		{
			// The first entity in the grid is used to map each sorted column name to a property.
			// An empty grid gives an empty list.
			IEntity test = (IEntity)(dualGridMembershipControl.GridNonMembers.Grid.DataSource as IEntityCollection)
							   .FirstOrDefault();
			if (test != null)
			{
				// One OrderByInfo per sorted column, in the grid's sort order, keeping each
				// column's direction.
				return (from SortColumnDescriptor aCol in dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Cast<SortColumnDescriptor>()
						select new OrderByInfo(test.GetPropertyInfoByName(aCol.Name), aCol.SortDirection)).ToList();
			}
			return new List<OrderByInfo>();
		}

		private IEnumerable<OrderByInfo> GetColumnSortInfoForMembers()
		{
			IEntity test = (IEntity)(dualGridMembershipControl.GridMembers.Grid.DataSource as IEntityCollection)
							   .FirstOrDefault();
			if (test != null)
			{
				return (from SortColumnDescriptor aCol in dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Cast<SortColumnDescriptor>()
						select new OrderByInfo(test.GetPropertyInfoByName(aCol.Name), aCol.SortDirection)).ToList();
			}
			return new List<OrderByInfo>();
		}

		private void App_SelectionChanged(object sender, EventArgs e)
		{
			if (App.ActiveTab != null)
			{
				// Reacts only when the active tab shows this page, either directly or as the
				// property page of a split layout page, and that tab's container holds this page's
				// data source.
				if (App.ActiveTab.Page == (DataPageBase)this || (App.ActiveTab.Page is QueueCategorySplitLayoutPage && ((QueueCategorySplitLayoutPage)App.ActiveTab.Page).PropertyPage == (DataPageBase)this))
				{
					if (App.ActiveTab.BusinessObjectContainer.DataSource.Contains(DataSource))
					{
						OnTabControlSelectedIndexChanged(tabControlAdv, e);
					}
				}
			}
		}

		private Callflow AddNewWorkflow(WorkflowType workflowtype)
		{
			Category category = App.Categories.FindByID(App.CallflowCategoryIdentifier);
			// A workflow is built when the callflow category exists or SIPCC is licensed;
			// otherwise null is returned.
			if (category != null || App.LicenseInfo.IsLicensedForSIPCC)
			{
				// The default workflow is named after the queue. A queue with an empty name gets
				// the literal "Queue" instead.
				if (DataSource.Name != "")
					return WorkflowHelper.GetDefaultWorkflow(DataSource.Name, GetPlatformType(DataSource), workflowtype);
				else
					return WorkflowHelper.GetDefaultWorkflow("Queue", GetPlatformType(DataSource), workflowtype);
			}
			else
				return null;
		}

		private void ResetWorkflows()
		{
			// Clearing the flag makes routing initialize again; switching to the General tab moves
			// the user off the workflow tabs.
			mRoutingInitialized = false;
			tabControlAdv.SelectedTab = this.mGeneralTab;
		}

		private static int FindColumnWidth(string name, GroupingFilteredList groupingFilteringList)
		{
			// Returns 0 when no column has the given name, since FirstOrDefault of int gives 0.
			return (from t in groupingFilteringList.Grid.TableDescriptor.Columns.Cast<GridColumnDescriptor>()
					where t.Name == name
					select t.Width).FirstOrDefault();
		}

		private static void CellStyleFormatter(object aSender, GridTableCellStyleInfoEventArgs aArgs)
		{
			Record record = aArgs.TableCellIdentity.DisplayElement.GetRecord();
			if (record != null)
			{
				QueueMember gridItem = (QueueMember)record.GetData();

				if (gridItem != null && aArgs.Style != null)
				{
					// Mobile members keep the grid's default style. Other members get the standard
					// text colour and are italic when remote.
					if (gridItem.MemberType != DeviceTypes.MOBILE)
					{
						((Syncfusion.Windows.Forms.Grid.GridStyleInfo)aArgs.Style).TextColor = SystemColors.ControlText;
						((Syncfusion.Windows.Forms.Grid.GridStyleInfo)aArgs.Style).Font.Italic = gridItem.IsRemote;
					}
				}
			}
		}

		protected void OnMediaServerValueChanged()
		{
			// The type check runs first, so the cast only happens for a VoiceQueue. The inqueue
			// and agent workflow controls show only when its media server is an
			// ICP3300MediaServer.
			bool show = DataSource is VoiceQueue && (DataSource as MediaEntityMembership<QueueBase, QueueMember, QueueMemberCollection>).GetMediaServer() is ICP3300MediaServer;
			lblInqueueRouting.Visible = show;
			InqueueWorkflowSelectionEntity.Visible = show;
			lblAgentWorkflow.Visible = show;
			eccAgentWorkflow.Visible = show;
		}

		private void SetMediaServerSelectorState()
		{
		}

		private void CheckWorkflowIsValid()
		{
			bool noPorts = false;

			// The UPIQ port check runs only when the workflow has connect-to-caller activities;
			// otherwise noPorts stays false.
			if (mConnectToCallerActivities > 0)
			{
				noPorts = !DataSource.UpiqPortsAvailable();
			}

			// When the workflow manager is currently editing this queue's inqueue workflow, its
			// live export is validated. Otherwise the stored WorkflowData is validated (next
			// branch).
			if (DataSource.InqueueRoutingWorkflowEntity != null && Equals(App.WorkflowManager.ActiveDataSource, DataSource.InqueueRoutingWorkflowEntity))
			{
				ValidationResults results = App.WorkflowManager.Validate(App.WorkflowManager.ExportWorkflow());

				// All three flags are false whenever the workflow's EnableValidationRule is off,
				// whatever the validation found.
				DataSource.InqueueWorkflowHasErrors = (DataSource.InqueueRoutingWorkflowEntity).EnableValidationRule && results.Errors.Any();
				DataSource.InqueueWorkflowHasWarnings = (DataSource.InqueueRoutingWorkflowEntity).EnableValidationRule && results.Warnings.Any();
				DataSource.InqueueWorkflowNoUpiqPortsWarning = (DataSource.InqueueRoutingWorkflowEntity).EnableValidationRule && noPorts;
			}
			else if (DataSource.InqueueRoutingWorkflowEntity != null)
			{
				ValidationResults results = App.WorkflowManager.Validate(DataSource.InqueueRoutingWorkflowEntity.WorkflowData);

				DataSource.InqueueWorkflowHasErrors = (DataSource.InqueueRoutingWorkflowEntity).EnableValidationRule && results.Errors.Any();
				DataSource.InqueueWorkflowHasWarnings = (DataSource.InqueueRoutingWorkflowEntity).EnableValidationRule && results.Warnings.Any();
				DataSource.InqueueWorkflowNoUpiqPortsWarning = (DataSource.InqueueRoutingWorkflowEntity).EnableValidationRule && noPorts;
			}
		}

		private void LoadNonMembersNextPage(IEntityMembership entityMembership)
		{
			// The selection count resets even when there is no further page to load.
			dualGridMembershipControl.NonMembersPagingControl.SelectedRecordsCount = 0;

			if (entityMembership.NonMembers.HasMorePages)
			{
				// The grid is unbound while the collection reloads and rebound afterwards. The
				// order and filter are cleared before the load, and the page requested is
				// CurrentPageIndex + 1; for example, index 2 requests page 3 with
				// App.Options.PageSize rows.
				dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;
				entityMembership.NonMembers.ClearOrderBy().ClearWhere();
				entityMembership.LoadNonMembers(dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);

				dualGridMembershipControl.GridNonMembers.Grid.DataSource = entityMembership.NonMembers;
			}
		}

		private void LoadNonMembersNextPage()
		{
			LoadNonMembersNextPage(DataSource);

		}

		private void LoadMembersNextPage(IEntityMembership entityMembership)
		{
			// Same steps as the non-member version, applied to the members grid and collection.
			dualGridMembershipControl.MembersPagingControl.SelectedRecordsCount = 0;

			if (entityMembership.Members.HasMorePages)
			{
				dualGridMembershipControl.GridMembers.Grid.DataSource = null;
				entityMembership.Members.ClearOrderBy().ClearWhere();
				entityMembership.LoadMembers(dualGridMembershipControl.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
				dualGridMembershipControl.GridMembers.Grid.DataSource = entityMembership.Members;
			}
		}

		private void LoadMembersNextPage()
		{
			this.LoadMembersNextPage(DataSource);
		}

		/// <summary>
		/// value may be negative: a total of 40 adjusted by -3 becomes 37. Only the non-member
		/// collection's total changes.
		/// </summary>
		private void AdjustNonMembersTotalNumberOfRecordsBy(int value)
		{
			QueueMemberCollection members = DataSource.NonMembers;
			members.TotalNumberOfRecords = members.TotalNumberOfRecords + value;
		}

		private void InitializeQueueSpectrumCategoryPage()
		{
			if (DataSource != null)
			{
				queueSpectrumCategoryPage.ParentQueue = DataSource;

				// The handler is unsubscribed from the old container before it is replaced, so the
				// old container no longer marks this page dirty.
				if (queueSpectrumCategoryPage.DataSourceContainer != null)
				{
					queueSpectrumCategoryPage.DataSourceContainer.DataSourceChanged -=
						QueueSpectrumOnDataSourceChanged;
				}
				// The container is built over the spectrum collection as it stands.
				queueSpectrumCategoryPage.DataSourceContainer = new BusinessObjectContainer(DataSource.SpectrumCollection);

				// The handler is wired after the container is set and before LoadState, so changes
				// from then on reach QueueSpectrumOnDataSourceChanged.
				queueSpectrumCategoryPage.DataSourceContainer.DataSourceChanged +=
					QueueSpectrumOnDataSourceChanged;

				queueSpectrumCategoryPage.LoadState();

				SetQueueSpectrumGridMode();
			}
		}

		private void mRealTimeMonitoringDisabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// A checked box switches the membership control to associated-members mode; unchecked
			// restores standard mode.
			if ((mRealTimeMonitoringDisabledCheckBox).Checked)
				dualGridMembershipControl.AssociatedMembersMode();
			else
				dualGridMembershipControl.SetStandardMembersMode();
		}

		private void enableFormByActiveState(bool isActive)
		{
			if (!isActive)
			{
				ShowDisabledPanel();
				// Invalidate(true) repaints the disabled panel together with its child controls.
				DisabledPanel.Invalidate(true);
			}
			else
			{
				HideDisabledPanel();
			}
		}

		private void ucMediaServer_LaunchSelectionDialog(object sender, System.EventArgs e)
		{
			using (BrowseEntityCollectionDialog browseQueueDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }))
			{
				// The media server list is filtered by the queue's type. Voice queues and ring
				// groups both see voice-only servers, and SIP queues see off-board voice servers.
				// If no branch matches, the list's data source is not set.
				if (DataSource is VoiceQueue)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsVoiceOnly();
				}
				else if (DataSource is EmailQueue)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsEmailOnly();
				}
				else if (DataSource is ChatQueue)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsChatOnly();
				}
				else if (DataSource is OpenMediaQueue)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsOpenMediaOnly();
				}
				else if (DataSource is SMSQueue)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsSmsOnly();
				}
				else if (DataSource is RingGroup)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsVoiceOnly();
				}
				else if (DataSource is SIPQueue)
				{
					browseQueueDialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsOffBoardVoiceOnly();
				}
				browseQueueDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				browseQueueDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

				// Only an OK result with a MediaServerBase selected changes ucMediaServer; a
				// cancel leaves the current value.
				if (browseQueueDialog.ShowDialog() == DialogResult.OK)
				{
					MediaServerBase mediaServer = browseQueueDialog.GetSelectedRecord() as MediaServerBase;
					if (mediaServer != null)
					{
						ucMediaServer.Value = mediaServer.ID;
					}
				}
			}
		}

		private void OnBusinessScheduleLaunchSelectionDialog(object sender, EventArgs e)
		{
			// The cast assumes the sender sits two levels below the EntityCollectionControl that
			// raised the event; that control receives the chosen ID.
			EntityCollectionControl eventSender = (EntityCollectionControl) ((Control) sender).Parent.Parent;
            QueueBase dataSource = DataSource;

			if (dataSource != null)
			{
				// setup the type of entities to browse
				using (BrowseEntityCollectionDialog browseScheduleDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectScheduleTitle, new[] {BusinessSchedule.Properties.Name.Name}, true, true, new SchedulePage()))
				{
					// A non-empty BusinessHoursRefId is checked in the list, and checked rows are
					// sorted to the top.
					if (dataSource.BusinessHoursRefId != Guid.Empty)
					{
						browseScheduleDialog.GroupingFilteredpagedList.CheckEntity(dataSource.BusinessHoursRefId);
						browseScheduleDialog.GroupingFilteredpagedList.SortByChecked = true;
					}

					browseScheduleDialog.SetDataSource<BusinessScheduleCollection, BusinessSchedule>(BusinessSchedule.New());
					browseScheduleDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
					browseScheduleDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

					// Show the dialog
					if (browseScheduleDialog.ShowDialog() == DialogResult.OK)
					{
						BusinessSchedule businessSchedule = ((BusinessSchedule)browseScheduleDialog.GetSelectedRecord());
						// An OK result with no selected record writes Guid.Empty into the control.
						eventSender.Value = businessSchedule == null ? Guid.Empty : businessSchedule.ID;
					}
				}
			}
		}

		private void SetQueueSpectrumGridMode()
		{
			// Extended layout is set, the column-size helper is wired to the grid, and the
			// extended columns are shown, in that order.
			queueSpectrumCategoryPage.SetGridToMode(DisplayLayout.Extended);
			queueSpectrumCategoryPage.ColumnSizeHelper.WireGrid(queueSpectrumCategoryPage.GroupingFilteredList.Grid);
			queueSpectrumCategoryPage.DisplayColumns(DisplayLayout.Extended);
		}

		private void GenerateRealTimeStatsAndReports_CheckedChanged(object sender, EventArgs e)
		{
			// The checkbox writes straight to the queue, without going through PageIsDirty.
			DataSource.GenerateStatsDuringBusinessHoursOnly = mRealTimeStatsAndReportsForHourSelectedCheckBox.Checked;
		}

		private void ChangeControlStateByLicense()
		{
			// Only makes the classification and cancel-work-timer controls visible for voice and
			// SIP queues under the phoneset licence. It never hides them, so other cases keep
			// their designer visibility.
			if (App.LicenseInfo.IsLicensedForContactCentrePhoneset)
			{
				if (DataSource is VoiceQueue || DataSource is SIPQueue)
				{
					mForceClassificationCodeCheckBox.Visible =
						mForceClassificationLabel.Visible =
						mCancelWorktimerCheckBox.Visible =
						mCancelWorkTimeLabel.Visible = true;
				}
			}
		}

		private void OnEnableQueueReseizeTimerCheckedChanged(object sender, EventArgs e)
		{
			this.tmeReseizeTimerValue.Enabled = this.chkReseizeTimer.Checked;
		}

		private void OnEnableQueueWorkTimerCheckedChanged(object sender, EventArgs e)
		{
			// Two steps chain here: the work timer enables forced classification, and the
			// classification handler then enables cancel-work-timer. Unchecking the work timer
			// clears forced classification, which in turn disables and clears cancel-work-timer.
			this.tmeWorkTimerValue.Enabled = this.mEnableWorkTimerCheckBox.Checked;
			this.mForceClassificationCodeCheckBox.Enabled = this.tmeWorkTimerValue.Enabled;

			// reset checkbox if Enabled State switched off
			if (!this.mEnableWorkTimerCheckBox.Checked)
			{
				this.mForceClassificationCodeCheckBox.Checked = false;
			}

			// also related to forced Classification checkbox
			OnEnableClassificationCodeCheckedChanged(sender, e);
		}
		private void OnEnableClassificationCodeCheckedChanged(object sender, EventArgs e)
		{
			// Cancel-work-timer can only stay checked while forced classification is checked.
			this.mCancelWorktimerCheckBox.Enabled = this.mForceClassificationCodeCheckBox.Checked;

			if (!this.mForceClassificationCodeCheckBox.Checked)
			{
				this.mCancelWorktimerCheckBox.Checked = false;
			}
		}

	}
}
