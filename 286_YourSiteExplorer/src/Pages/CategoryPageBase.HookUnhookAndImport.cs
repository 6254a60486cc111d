/*
 * Lets a category page attach and detach its event handlers, respond to grid shortcuts and column
 * resizing, and run a CSV import. hookGroupingFilteredListEvents subscribes the page to the
 * filtered list, its grid, table and descriptors, and unhookGroupingFilteredListEvents removes
 * each of those same handlers. unhookEvents is the wider teardown: it also covers the refresh
 * timer, the data source container, the App events and the paging control, and it drops the page's
 * collection reference. An import first checks, for the rate category only, that a new Rate with
 * just a name raises no error rules. It then builds a column set from the licensed columns plus
 * extra columns for the category, hands it to the ImportCSV dialog with the collection and ID, and
 * resets the search when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using Csla;
using Csla.Validation;
using GalaSoft.MvvmLight.Messaging;

using Syncfusion.Grouping;
using Syncfusion.Runtime.Serialization;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;

using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Base;

using YourSiteExplorer.Dialogs;
using System.Linq.Expressions;
using jaltaRen.Framework.Common.Interfaces;
using CsvHelper;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Configuration;
using HttpClient = System.Net.Http.HttpClient;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class CategoryPageBase : DesignModeUserControl, IEntityPage, IUniqueID
	{
		#region Private Methods

		/// <summary>
		/// Detaches from the category container; a null container means nothing was attached, so
		/// the method does nothing.
		/// </summary>
		private void unhookContainerEvents()
		{
			if (m_categoryContainer != null)
			{
				m_categoryContainer.DataSourceChanged -= OnDataSourceChanged;
				m_categoryContainer.Disposing -= OnDataSourceContainerDisposing;

				// The Refreshed handler is removed only when there is a data source and the
				// container is not a child container.
				if (this.DataSource != null && !this.DataSourceContainer.IsChildContainer)
				{
					this.DataSource.Refreshed -= DataSource_Refreshed;
				}
			}
		}

		private void hookGroupingFilteredListEvents()
		{
			if (this.groupingFilteredList != null)
			{
				groupingFilteredList.Grid.SelectedRecordsChanged += Grid_SelectedRecordsChanged;

				// This is a grid option, not an event, so the unhook path never reverses it.
				groupingFilteredList.Grid.TableModel.Options.SmoothControlResize = false;

				groupingFilteredList.PerformSearch += groupingFilteredList_PerformSearch;
				groupingFilteredList.SearchReset += groupingFilteredList_SearchReset;

				groupingFilteredList.Grid.SourceListRecordChanged += Grid_SourceListRecordChanged;

				groupingFilteredList.Grid.Table.QueryCellStyleInfo += Table_QueryCellStyleInfo;
				groupingFilteredList.Grid.Table.TableModel.QueryCellInfo += TableModel_QueryCellInfo;

				groupingFilteredList.DeletingRow += groupingFilteredList_DeletingRow;

				groupingFilteredList.Grid.TableControlCurrentCellEditingComplete += Grid_TableControlCurrentCellEditingComplete;

				groupingFilteredList.Grid.TableControlPrepareViewStyleInfo += Grid_TableControlPrepareViewStyleInfo;
				groupingFilteredList.Grid.TableControlCellDrawn += Grid_TableControlCellDrawn;

				groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
				groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changed += SortedColumns_Changed;

				groupingFilteredList.Grid.TableControl.QueryAllowSortColumn += TableControl_QueryAllowSortColumn;

				// Row-adding is split across three events: before, during and after the row is
				// added.
				groupingFilteredList.AddRow += OnAddRow;
				groupingFilteredList.BeforeAddRow += OnBeforeAddRow;
				groupingFilteredList.AfterAddRow += OnAfterAddRow;

				groupingFilteredList.Grid.TableDescriptor.GroupedColumns.Changing += GroupedColumns_Changing;
				groupingFilteredList.Grid.TableDescriptor.GroupedColumns.Changed += GroupedColumns_Changed;

				groupingFilteredList.Grid.Table.GroupCollapsed += OnGroupCollapsed;

				groupingFilteredList.QueryConfirmDelete += OnGroupingFilteredListQueryConfirmDelete;

				groupingFilteredList.ImportClicked += groupingFilteredList_ImportClicked;

				groupingFilteredList.EditRow += groupingFilteredList_EditRow;

				groupingFilteredList.Grid.TableControlResizingColumns += Grid_TableControlResizingColumns;
				// Each handler added here has a matching removal in
				// unhookGroupingFilteredListEvents, so a new subscription needs a matching line
				// there.
				this.GroupingFilteredList.Grid.TableControl.KeyDown += OnGridKeyDown;
            }
		}

		/// <summary>
		/// Handles Ctrl shortcuts on the grid. Any other key, or a key pressed without Ctrl, is
		/// ignored, and the event is never marked handled.
		/// </summary>
		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				switch (e.KeyCode)
				{
                    case Keys.C:
                        // Copy needs exactly one selected record; with zero or several selected,
                        // Ctrl+C does nothing here.
                        if (this.groupingFilteredList.Grid.Table.SelectedRecords.Count == 1)
                            PerformCopy();
                        break;
                    // Paste runs whatever the selection is.
                    case Keys.V:
                        PerformPaste();
                        break;
                    case Keys.O:
						OpenEntityInNewWindow();
						break;
				}
			}
		}

		/// <summary>
		/// A double-click on a column divider uses the page's own autosize logic, and setting
		/// Cancel stops the grid from also applying its default resize.
		/// </summary>
		private void Grid_TableControlResizingColumns(object sender, GridTableControlResizingColumnsEventArgs e)
		{
			if (e.Inner.Reason == Syncfusion.Windows.Forms.Grid.GridResizeCellsReason.DoubleClick)
			{
				this.AutosizeColumnWidths(e.Inner.Columns);
				e.Inner.Cancel = true;
			}
		}

		/// <summary>
		/// Virtual, so a derived page can replace or extend the import behaviour and still stay
		/// wired to ImportClicked.
		/// </summary>
		protected virtual void groupingFilteredList_ImportClicked(object sender, EventArgs e)
		{
			PerformImport();
		}

		private void PerformImport()
		{
			// Only the rate category runs this pre-check. A new Rate with just a name is validated
			// to see whether rules outside the import would block every imported rate.
			if (ID == App.RateCategoryIdentifier)
			{
				Rate rate = Rate.New();

				rate.Name = "testRate";
				rate.Validate();

				if (!rate.IsValid)
				{
					// Only Error-severity rules are kept. Each description is followed by a
					// newline, so rules "A" and "B" give "A\nB\n".
					string brokenRulesDescription = rate.BrokenRulesCollection.Cast<BrokenRule>().Where(aRule => aRule.Severity == RuleSeverity.Error).Aggregate(string.Empty,
						(aDescription, aRule) => aDescription + aRule.Description + Environment.NewLine);

					// If IsValid is false but only warning or info rules are broken, the text is
					// empty and the import goes ahead.
					if (!string.IsNullOrEmpty(brokenRulesDescription))
					{
						MessageBox.Show(this,
							YourSiteExplorer.Properties.Resources.ImportCSVErrorDefaultChargeBand + Environment.NewLine + Environment.NewLine + brokenRulesDescription,
							"Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);

						return;
					}
				}
			}

            // The column set is built fresh on each import, so changes from licensing or the view
            // settings are picked up.
            var dialog = new ImportCSV();
            dialog.Initialize(this.getCollectionWithAdditionalFiledsForCSVImport(), this.m_collection, this.ID);
            DialogResult result = dialog.ShowDialog();
            // The dialog is disposed as soon as its modal result is read, and the result alone
            // decides whether the search is reset.
            dialog.Dispose();

            if (result == DialogResult.OK)
                this.PerformSearchReset();
		}

		#endregion Private Methods

		#region Protected Methods

		/// <summary>
		/// Virtual teardown for the page. mDataSourceChangedTimer must be non-null here, because it
		/// is the only member used without a null check.
		/// </summary>
		protected virtual void unhookEvents()
		{
			// A new delegate for the same method and target still matches the one added earlier,
			// so removing it this way works.
			mDataSourceChangedTimer.Elapsed -= new ElapsedEventHandler(mDataSourceChangedTimer_Elapsed);

			unhookContainerEvents();
			// App here is a type alias, so these are events on the App type. Each handler keeps
			// this page reachable from App until it is removed.
			App.SaveProfile -= App_SaveProfile;
			App.SaveCompleted -= App_SaveCompleted;
			App.Options.PropertyChanged -= Options_PropertyChanged;
			App.BeforeSave -= App_BeforeSave;
			App.AfterSave -= App_AfterSave;
			App.EntityDataChanged -= App_EntityDataChanged;

			unhookGroupingFilteredListEvents();

			if (this.ColumnSizeHelper != null)
				this.ColumnSizeHelper.UnwireGrid();

			// These cell navigation, double-click and activation handlers are not covered by
			// unhookGroupingFilteredListEvents, so they are removed here.
			if ((groupingFilteredList != null) && (groupingFilteredList.Grid != null))
			{
				groupingFilteredList.Grid.TableControlMoveCurrentCellDirection -= Grid_TableControlMoveCurrentCellDirection;
				this.groupingFilteredList.Grid.TableControl.CellDoubleClick -= OnRecordDoubleClicked;
				groupingFilteredList.Grid.TableControlCurrentCellActivated -= Grid_TableControlCurrentCellActivated;
			}

			// Drops the page's reference to its collection; an import started after this point
			// would pass null to the dialog.
			m_collection = null;

			if (this.pagingControl != null)
			{
				this.pagingControl.FilterBy -= pagingControl_FilterBy;
				// All three navigation events share one handler, so removing it from each leaves
				// no paging subscription.
				this.pagingControl.NavigateToFirstPage -= PerformPageNavigation;
				this.pagingControl.NavigateToNextPage -= PerformPageNavigation;
				this.pagingControl.NavigateToPrevPage -= PerformPageNavigation;
			}
		}

		/// <summary>
		/// Mirrors hookGroupingFilteredListEvents. List-level events like PerformSearch are removed
		/// even when Grid is null, while the rest, including AddRow and QueryConfirmDelete, are
		/// removed only when Grid exists.
		/// </summary>
		private void unhookGroupingFilteredListEvents()
		{
			if (this.groupingFilteredList != null)
			{
				groupingFilteredList.PerformSearch -= groupingFilteredList_PerformSearch;
				groupingFilteredList.SearchReset -= groupingFilteredList_SearchReset;
				groupingFilteredList.DeletingRow -= groupingFilteredList_DeletingRow;
				groupingFilteredList.ImportClicked -= groupingFilteredList_ImportClicked;
				groupingFilteredList.EditRow -= groupingFilteredList_EditRow;

				if (this.groupingFilteredList.Grid != null)
				{
					groupingFilteredList.Grid.SourceListRecordChanged -= Grid_SourceListRecordChanged;
					groupingFilteredList.Grid.Table.QueryCellStyleInfo -= Table_QueryCellStyleInfo;
					groupingFilteredList.Grid.Table.TableModel.QueryCellInfo -= TableModel_QueryCellInfo;
					groupingFilteredList.Grid.TableControlCurrentCellEditingComplete -= Grid_TableControlCurrentCellEditingComplete;

					groupingFilteredList.Grid.TableControlPrepareViewStyleInfo -= Grid_TableControlPrepareViewStyleInfo;
					groupingFilteredList.Grid.TableControlCellDrawn -= Grid_TableControlCellDrawn;

					groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;
					groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changed -= SortedColumns_Changed;
					groupingFilteredList.Grid.TableControl.QueryAllowSortColumn -= TableControl_QueryAllowSortColumn;
					groupingFilteredList.Grid.SelectedRecordsChanged -= Grid_SelectedRecordsChanged;

					groupingFilteredList.AddRow -= OnAddRow;
					groupingFilteredList.BeforeAddRow -= OnBeforeAddRow;
					groupingFilteredList.AfterAddRow -= OnAfterAddRow;

					groupingFilteredList.Grid.TableDescriptor.GroupedColumns.Changing -= GroupedColumns_Changing;
					groupingFilteredList.Grid.TableDescriptor.GroupedColumns.Changed -= GroupedColumns_Changed;

					groupingFilteredList.Grid.Table.GroupCollapsed -= OnGroupCollapsed;

					groupingFilteredList.QueryConfirmDelete -= OnGroupingFilteredListQueryConfirmDelete;
					groupingFilteredList.Grid.TableControlResizingColumns -= Grid_TableControlResizingColumns;
					this.GroupingFilteredList.Grid.TableControl.KeyDown -= OnGridKeyDown;
                }
			}
		}

		/// <summary>
		/// Builds the columns offered to the CSV import. Cloning leaves the page's licensed
		/// descriptors untouched while columns are added, renamed and removed for the current
		/// category.
		/// </summary>
		private GridColumnDescriptorCollection getCollectionWithAdditionalFiledsForCSVImport()
		{
			GridColumnDescriptorCollection columns = this.mLicensedColumnDescriptionCollection.Clone();
			
			if (ID == App.RateCategoryIdentifier)
			{
				CategoryView view = App.Options.GetCategoryView(App.ChargeBandCategoryIdentifier);
				PageView pageView = App.Options.GetPageView(view);

				// Rate imports also carry the charge band page view columns. The upper-case
				// compare drops TimeSlotRefId whatever its case.
				foreach (ColumnInfo columnInfo in pageView.ColumnInfos)
				{
					if (!columnInfo.MappingName.ToUpper().Equals(ChargeBand.Properties.TimeSlotRefId.Name.ToUpper()))
					{
						columns.Add(columnInfo.MappingName);
					}
				}
			}

			if (ID == App.EmployeeCategoryIdentifier)
			{
				GridColumnDescriptor password = new GridColumnDescriptor(Employee.Properties.Password.Name);
				GridColumnDescriptor username = new GridColumnDescriptor(Employee.Properties.Username.Name);
				GridColumnDescriptor isEnabledForMediaEntityVoice = new GridColumnDescriptor(AgentGroup.Properties.IsEnabledForVoice.Name);
				GridColumnDescriptor isEnabledFoMediaEntityEmail = new GridColumnDescriptor(AgentGroup.Properties.IsEnabledForEmail.Name);
				GridColumnDescriptor isEnabledFoMediaEntityChat = new GridColumnDescriptor(AgentGroup.Properties.IsEnabledForChat.Name);
				GridColumnDescriptor isEnabledFoMediaEntitySMS = new GridColumnDescriptor(AgentGroup.Properties.IsEnabledForSMS.Name);
				GridColumnDescriptor isEnabledFoMediaEntityOpenMedia = new GridColumnDescriptor(AgentGroup.Properties.IsEnabledForOpenMedia.Name);

				// If Username is missing, IndexOf returns -1 and index becomes 0, so the six
				// columns go first. With Username at 3, Password lands at 4 and the open-media
				// flag at 9.
				int index = columns.IndexOf(username) + 1;

				columns.Insert(index, password);
				columns.Insert(index + 1, isEnabledForMediaEntityVoice);
				columns.Insert(index + 2, isEnabledFoMediaEntityEmail);
				columns.Insert(index + 3, isEnabledFoMediaEntityChat);
				columns.Insert(index + 4, isEnabledFoMediaEntitySMS);
				columns.Insert(index + 5, isEnabledFoMediaEntityOpenMedia);

				// The line URI column is appended at the end, and only under the SIPCC licence.
				if (App.LicenseInfo.IsLicensedForSIPCC)
				{
					var employeeURI = new GridColumnDescriptor(Employee.Properties.LineURI.Name);
					columns.Add(employeeURI);
				}
			}

			if (ID == App.AgentGroupCategoryIdentifier)
			{
				// The column name comes from a resource string, not from a business object
				// property.
				GridColumnDescriptor employeeReporting = new GridColumnDescriptor(Properties.Resources.CSVEmployeeReporting);
				columns.Add(employeeReporting);
			}

			if (ID == App.QueueCategoryIdentifier)
			{
				// Four agent group member columns are appended, each with its header text taken
				// from resources.
				GridColumnDescriptor agmember1 = new GridColumnDescriptor("Agent Group Member 1", "Agent Group Member 1", Properties.Resources.AgentGroupMember1);
				columns.Add(agmember1);
				agmember1 = new GridColumnDescriptor("Agent Group Member 2", "Agent Group Member 2", Properties.Resources.AgentGroupMember2);
				columns.Add(agmember1);
				agmember1 = new GridColumnDescriptor("Agent Group Member 3", "Agent Group Member 3", Properties.Resources.AgentGroupMember3);
				columns.Add(agmember1);
				agmember1 = new GridColumnDescriptor("Agent Group Member 4", "Agent Group Member 4", Properties.Resources.AgentGroupMember4);
				columns.Add(agmember1);

				Dictionary<string, string> agencyCategoryColumnNames = this.GetFieldsToRename();
				int columnIndex = -1;
				// Every key from GetFieldsToRename must already be in columns, because the index
				// is used as it is returned.
				foreach (KeyValuePair<string, string> keyValuePair in agencyCategoryColumnNames)
				{
					columnIndex = columns.IndexOf(keyValuePair.Key);
					columns[columnIndex].HeaderText = keyValuePair.Value;
				}
			}

			// Licence removal runs last, so it can also strip columns added above. Names not in
			// the set are skipped.
			List<string> fieldsToRemoveByLicense = this.GetFieldsToRemoveByLicense();
			int fieldIndex = -1;
			foreach (string aFieldName in fieldsToRemoveByLicense)
			{
				fieldIndex = columns.IndexOf(aFieldName);
				if (fieldIndex > -1)
					columns.RemoveAt(fieldIndex);
			}

			return columns;
		}

		/// <summary>
		/// Maps property names to the header text shown in the import. Queue is the only category
		/// with entries; any other gets an empty map, so no renaming happens.
		/// </summary>
		private Dictionary<string, string> GetFieldsToRename()
		{
			Dictionary<string, string> fieldsToRename = new Dictionary<string, string>();
			if (ID == App.QueueCategoryIdentifier)
			{
				fieldsToRename.Add(QueueBase.Properties.IsClassificationCodeEnabled.Name, YourSiteExplorer.Properties.Resources.ForceClassCodeEntry);
				fieldsToRename.Add(QueueBase.Properties.IsWrapUpTimeEnabled.Name, YourSiteExplorer.Properties.Resources.UseQueueWorkTimer);
				fieldsToRename.Add(QueueBase.Properties.WrapUpTimerValue.Name, YourSiteExplorer.Properties.Resources.QueueWorkTimer);
				fieldsToRename.Add(QueueBase.Properties.IsWorkTimerIncluded.Name, YourSiteExplorer.Properties.Resources.IncludeQWTInHandle);
			}

			return fieldsToRename;
		}

		#endregion Protected Methods
	}
}
