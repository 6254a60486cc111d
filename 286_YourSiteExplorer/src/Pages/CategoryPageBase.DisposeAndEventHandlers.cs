/*
 * Manages teardown, the header and the grid event handlers of a category page whose records live
 * in a grouping grid (groupingFilteredList) with a paging control. Data-source refreshes, save
 * notifications, sort and group changes, row adding and selection changes update the grid, the
 * paging counts and the page's dirty state, and most of them then call App.RefreshingTabs. The
 * three add-row handlers run in order and share m_gridWasEmptyBeforeAdd. Save handlers share
 * m_newItems and PageIsDirty. SetGridToMode switches the grid between the editable Extended layout
 * and the read-only layouts by swapping event subscriptions, then reapplies column appearance
 * through SetColumnAppearance.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using Csla.Validation;
using EO.Base.UI;
using EO.WebBrowser;
using static EO.WebBrowser.Runtime;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Routing.Common;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;
using ComponentFactory.Krypton.Toolkit;
using Syncfusion.Drawing;


#endregion

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class CategoryPageBase : DesignModeUserControl, IEntityPage, IUniqueID
	{
		internal static Syncfusion.Windows.Forms.IconPaint IconPainter
		{
			get
			{
				// Built on first access and stored in a static field, so every page instance
				// shares one painter.
				return iconPainter ?? (iconPainter = new Syncfusion.Windows.Forms.IconPaint("YourSiteExplorer.", typeof(MainForm).Assembly));
			}
		}

		/// <summary>
		/// Hidden from the designer property grid and never written into designer-generated code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected ContextMenuStrip GridContextMenu
		{
			get
			{
				return gridContextMenuStrip;
			}
		}

		/// <summary>
		/// Unhooks events first so no handler runs against a page that is being torn down. It then
		/// signals waitHandle to release any waiter, and only then disposes owned resources.
		/// </summary>
		protected virtual void BeforeDispose()
		{
			unhookEvents();
			waitHandle.Set();
			cleanupBeforeDispose();
		}

		protected virtual void AfterDispose()
		{
		}

		protected virtual void cleanupBeforeDispose()
		{
			// The timer is stopped before it is disposed, so no further Elapsed event is queued
			// for it.
			if (mDataSourceChangedTimer != null)
			{
				mDataSourceChangedTimer.Stop();
				mDataSourceChangedTimer.Dispose();
			}

			if (mLoadingStatusPanel != null)
			{
				mLoadingStatusPanel.Dispose();
			}

			// Skipped when the container is already disposing, so its disposal is not started a
			// second time.
			if (m_categoryContainer != null && !m_categoryContainer.IsDisposing)
			{
				DataSourceContainer.Dispose(this);
			}
		}

		/// <summary>
		/// When there is a container, the heading takes its name, but the image changes only when a
		/// category is found, so otherwise the previous image stays and the description is left as
		/// it was. When there is no container, all three values are cleared.
		/// </summary>
		protected virtual void updateHeader()
		{
			if (kryptonHeader != null)
			{
				if (m_categoryContainer != null)
				{
					kryptonHeader.Values.Heading = m_categoryContainer.Name;

					Category lCategory = App.GetCategoryForContainer(m_categoryContainer);
					if (lCategory != null)
					{
						kryptonHeader.Values.Image = lCategory.Image;
					}
				}
				else
				{
					kryptonHeader.Values.Heading = string.Empty;
					kryptonHeader.Values.Image = null;
					kryptonHeader.Values.Description = string.Empty;
				}
			}
		}

		#region EventHandlers

		public void PerformCopy()
		{
			try
			{
				// Records whose data is not an IEntity become null entries, because the cast uses
				// "as".
				var selectedRecords = ((Table)this.groupingFilteredList.Grid.Table).SelectedRecords;
				if (selectedRecords.Count > 0)
				{
					var itemsToCopy = selectedRecords.Cast<SelectedRecord>().Select(r => r.Record.GetData() as IEntity).ToList();

					if (itemsToCopy.Count > 0)
					{
						// Only the first item is checked, so MarkAllMembersDirty runs just for
						// that item and only when it is a membership.
						if (itemsToCopy[0] is IEntityMembership)
						{
							((IEntityMembership)itemsToCopy[0]).MarkAllMembersDirty();
						}

						// The list goes to the clipboard under the custom format name "copyItems".
						// Any failure here is logged and not rethrown.
						System.Windows.Forms.Clipboard.SetData("copyItems", itemsToCopy);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error in CategoryPageBase -> PerformCopy Exception:{0}", ex);
			}
		}

		public void OnForceSelectedRecordsChanged(object sender, System.EventArgs e)
		{
			// Subscribers are notified before the grid state is adjusted.
			EventsHelper.Fire(ForceSelectedRecordsChanged, sender, e);

			// With a selection, the first selected record becomes current. Without one, paging is
			// rebuilt from the current page index, the grid's record count and the total count,
			// the selection count is set to zero, and the grid is reinitialized and repainted.
			if (((Table)this.groupingFilteredList.Grid.Table).SelectedRecords.Count > 0)
			{
				((Table)this.groupingFilteredList.Grid.Table).SelectedRecords[0].Record.SetCurrent();
			}
			else
			{
				((PagingControl)this.pagingControl).Initialize(((PagingControl)this.pagingControl).CurrentPageIndex, this.groupingFilteredList.Grid.Table.GetRecordCount(), this.GetTotalRecordCount());
				((PagingControl)this.pagingControl).SelectedRecordsCount = 0;
				this.groupingFilteredList.Grid.Reinitialize();
				((System.Windows.Forms.Control)this.groupingFilteredList.Grid).Refresh();
			}
		}

		public void OnOpeningEntityInNewWindow(object sender, OpeningEntityInNewWindowEventArgs e)
		{
			EventsHelper.Fire(OpeningEntityInNewWindow, sender, e);
		}

		public void OnOpenedEntityInNewWindow(object sender, OpenedEntityInNewWindowEventArgs e)
		{
			EventsHelper.Fire(OpenedEntityInNewWindow, sender, e);
		}

		public void OnAddedEntity(object sender, System.EventArgs e)
		{
			EventsHelper.Fire(AddedEntity, sender, e);
		}

		protected virtual void mDataSourceChangedTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Stopping first makes each start of the timer produce a single refresh.
			mDataSourceChangedTimer.Stop();

			System.Timers.Timer lTimer = sender as System.Timers.Timer;
			if (lTimer != null)
			{
				// The page is taken from the timer's SynchronizingObject, which marshals Elapsed
				// onto that control's thread. A disposed page is ignored, and nothing is refreshed
				// unless the page is dirty.
				CategoryPageBase lControl = lTimer.SynchronizingObject as CategoryPageBase;

				if (lControl != null && !lControl.IsDisposed)
				{
					if (lControl.PageIsDirty)
					{
						this.groupingFilteredList.Grid.Refresh();
						App.RefreshingTabs(this, EventArgs.Empty);
					}
				}
			}
		}

		protected virtual void App_SaveProfile(object sender, EventArgs e)
		{
			SaveState();
		}

		protected virtual void DataSource_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
		{
			PageIsDirty = false;

			// Selected records are captured by entity ID before Reinitialize, so the selection can
			// be restored by ID afterwards. For example, if A and B were selected and only A
			// remains in the filtered records, only A is selected again.
			List<Guid> lSelectedRecordIDs = ((Table)this.groupingFilteredList.Grid.Table).SelectedRecords
				.Cast<SelectedRecord>()
				.Where(sr => sr.Record != null && sr.Record.GetData() is IEntity)
				.Select(sr => ((IEntity)sr.Record.GetData()).ID)
				.ToList();

			this.groupingFilteredList.Grid.Reinitialize();

			try
			{
				// Snapshotted with ToList because SetSelected is called while walking the records.
				foreach (Record lRecord in ((Table)this.groupingFilteredList.Grid.Table).FilteredRecords.Cast<Record>().ToList())
				{
					IEntity lEntity = lRecord.GetData() as IEntity;
					if (lEntity != null && lSelectedRecordIDs.Contains(lEntity.ID))
					{
						lRecord.SetSelected(true);
					}
				}
			}
			catch (Exception ex)
			{
				// A failure while restoring the selection is logged at verbose level only, and the
				// tab refresh below still runs.
				Logger.Log(this, Level.Verbose, "Error occurred during datasource refresh:  {0}", ex.ToString());
			}

			App.RefreshingTabs(this, EventArgs.Empty);
		}

		protected virtual void TableModel_QueryCellInfo(object sender, GridQueryCellInfoEventArgs e)
		{
		}

		protected virtual void groupingFilteredList_EditRow(object sender, EditRowEventArgs e)
		{
			OpenEntityInNewWindow();
		}

		protected virtual void OnDataSourceContainerDisposing(object sender, DisposingEventArgs e)
		{
			// Only disposals of business object containers are considered.
			IBusinessObjectContainer lContainer = e.ObjectToDispose as IBusinessObjectContainer;
			if (lContainer == null)
			{
				return;
			}

			IEntityPage lPage = sender as IEntityPage;
			if (!e.Cancel && lPage != null)
			{
				// When the sending page is closing but this page is not, and the sender's
				// container is already saved but holds unsaved changes, the container being
				// disposed is refreshed.
				if (lPage.IsClosing && !IsClosing && lPage.DataSourceContainer != null && !lPage.DataSourceContainer.IsNew && lPage.DataSourceContainer.IsDirty)
				{
					lContainer.Refresh();
				}

				// Disposal is cancelled whenever this page stays open and the sender has an
				// existing, not-new container. A cancel already set by an earlier handler is left
				// as it is.
				e.Cancel = !IsClosing && lPage.DataSourceContainer != null && !lPage.DataSourceContainer.IsNew;
			}
		}

		protected virtual void OnBeforeAddRow(object sender, AddRowEventArgs e)
		{
			// Defaults to true, then is replaced by the real emptiness check when the list exists.
			// OnAfterAddRow reads this flag.
			m_gridWasEmptyBeforeAdd = true;

			if (this.groupingFilteredList != null)
			{
				m_gridWasEmptyBeforeAdd = ((Table)this.groupingFilteredList.Grid.Table).Records.Count == 0;
			}
		}

		protected virtual void OnAddRow(object sender, AddRowEventArgs e)
		{
			// In the Extended layout the row is appended at the end, for example at index 5 when
			// there are 5 records. Otherwise it is inserted at index 0.
			AddRowToGrid(App.Options.DisplayLayout == DisplayLayout.Extended ? ((Table)this.groupingFilteredList.Grid.Table).Records.Count : 0);
		}

		protected virtual void OnAfterAddRow(object sender, AddRowEventArgs e)
		{
			// Column appearance is reapplied only after the first row goes into an empty grid in
			// an editable view. The flag is then reset for the next add.
			if (m_gridWasEmptyBeforeAdd && ViewSupportsEditing())
			{
				SetColumnAppearance();
			}

			m_gridWasEmptyBeforeAdd = false;
		}

		protected virtual bool ViewSupportsEditing()
		{
			return App.Options.DisplayLayout == DisplayLayout.Extended;
		}

		protected virtual void GroupedColumns_Changed(object sender, ListPropertyChangedEventArgs e)
		{
			// Keeps the current element visible after regrouping moves it.
			Element lCurrentElement = ((Table)this.groupingFilteredList.Grid.Table).CurrentElement;
			if (lCurrentElement != null)
			{
				this.groupingFilteredList.Grid.TableControl.ScrollInView(lCurrentElement);
			}
		}

		protected virtual void GroupedColumns_Changing(object sender, ListPropertyChangedEventArgs e)
		{
		}

		protected virtual void App_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
		{
			// Any entity change clears the cached group captions so they are rebuilt.
			m_cachedGroupCaptions.Clear();
		}

		protected virtual void OnGroupCollapsed(object sender, GroupEventArgs e)
		{
			// When collapsing a group leaves no current record, the page runs the same reset as a
			// forced selection change.
			if (((Table)this.groupingFilteredList.Grid.Table).CurrentRecord == null)
			{
				OnForceSelectedRecordsChanged(this, new EventArgs());
			}
		}

		protected virtual void TableControl_QueryAllowSortColumn(object sender, GridQueryAllowSortColumnEventArgs e)
		{
			GridTableCellStyleInfo lStyle = this.groupingFilteredList.Grid.Table.GetTableCellStyle(e.CellClickEventArgs.RowIndex, e.CellClickEventArgs.ColIndex);

			if (lStyle != null)
			{
				// The sort direction is kept in the header style's Tag. An empty Tag starts at
				// Ascending and later clicks alternate it. A Tag of another type is left
				// untouched.
				if (lStyle.Tag == null)
				{
					lStyle.Tag = ListSortDirection.Ascending;
				}
				else if (lStyle.Tag is ListSortDirection)
				{
					lStyle.Tag = (ListSortDirection)lStyle.Tag == ListSortDirection.Ascending
						? ListSortDirection.Descending
						: ListSortDirection.Ascending;
				}
			}
		}

		protected virtual void SortedColumns_Changing(object sender, ListPropertyChangedEventArgs e)
		{
			// The handler detaches itself while it clears the selection and reinitializes, so
			// those steps cannot re-enter it. The finally block reattaches it even if a step
			// throws.
			this.groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changing -= new ListPropertyChangedEventHandler(SortedColumns_Changing);

			try
			{
				((Table)this.groupingFilteredList.Grid.Table).SelectedRecords.Clear();
				OnForceSelectedRecordsChanged(this, new EventArgs());
				this.groupingFilteredList.Grid.Reinitialize();
			}
			finally
			{
				this.groupingFilteredList.Grid.TableDescriptor.SortedColumns.Changing += new ListPropertyChangedEventHandler(SortedColumns_Changing);
			}
		}

		protected virtual void SortedColumns_Changed(object aSender, ListPropertyChangedEventArgs aArgs)
		{
			// Reacts only to inserted or changed sort descriptors and ignores changes to the
			// Comparer property. It then stores the new sort info, reloads and restores the page,
			// reactivates it and reapplies the current layout mode, in that order.
			if (aArgs.Item is SortColumnDescriptor)
			{
				if (aArgs.Action == ListPropertyChangedType.Insert || aArgs.Action == ListPropertyChangedType.ItemChanged)
				{
					if (aArgs.Property != "Comparer")
					{
						ColumnSortOrderByColumns = GetColumnSortInfo();
						ResetState();
						PageLoad();
						LoadState();
						Activate();
						SetGridToMode(App.Options.DisplayLayout);
					}
				}
			}
		}

		protected virtual void App_BeforeSave(object sender, BeforeSaveEventArgs e)
		{
			// Suspends painting and input while a save runs. App_AfterSave re-enables the grid and
			// ends the update.
			if (this.groupingFilteredList != null && this.groupingFilteredList.Grid != null)
			{
				this.groupingFilteredList.Grid.BeginUpdate();
				this.groupingFilteredList.Grid.Enabled = false;
			}
		}

		protected virtual void App_AfterSave(object sender, AfterSaveEventArgs e)
		{
			// When the save returned a container with data, its first entity is swapped into the
			// saved collection.
			if (e.SaveResponse.EntityCollection != null && e.SaveResponse.Container != null && e.SaveResponse.Container.DataSource != null && e.SaveResponse.Container.DataSource.Count > 0)
			{
				IEntity lEntity = e.SaveResponse.Container.DataSource[0] as IEntity;
				if (lEntity != null)
				{
					e.SaveResponse.EntityCollection.Swap(lEntity);
				}
			}

			if (this.groupingFilteredList != null && this.groupingFilteredList.Grid != null)
			{
				this.groupingFilteredList.Grid.Enabled = true;
				this.groupingFilteredList.Grid.EndUpdate(true);
				this.groupingFilteredList.Grid.Refresh();
			}

			App.RefreshingTabs(this, EventArgs.Empty);
		}

		protected virtual void App_SaveCompleted(object sender, SaveCompletedEventArgs e)
		{
			// The new-item bookkeeping runs when there was no pre-save response, or when it
			// reports no broken rules, or when it reports no errors.
			if (e.BeforeSaveResponse == null || !e.BeforeSaveResponse.HasBrokenRules || !e.BeforeSaveResponse.HasErrors)
			{
				if (e.SaveResponse.HasErrors)
				{
					// After a failed save, IDs stay tracked only while the entity is still new.
					// IDs that were saved or are missing get their page state removed. For
					// example, from {X, Y} with X still new, m_newItems becomes {X}.
					List<Guid> lStillNewItems = new List<Guid>();
					IEntityCollection lCollection = DataSourceContainer.DataSource as IEntityCollection;

					if (lCollection != null)
					{
						foreach (Guid lID in m_newItems)
						{
							IEntity lEntity = lCollection.GetByID(lID);
							if (lEntity != null && lEntity.IsNew)
							{
								lStillNewItems.Add(lID);
							}
							else
							{
								App.RemovePageStateInfo(lID);
							}
						}
					}

					m_newItems = lStillNewItems;
				}
				else
				{
					// After a successful save, page state is dropped for every tracked new item
					// and the list is emptied.
					foreach (Guid lID in m_newItems)
					{
						App.RemovePageStateInfo(lID);
					}

					m_newItems.Clear();
				}
			}

			if (DataSourceContainer != null)
			{
				// The page's dirty flag follows the container after every save.
				PageIsDirty = DataSourceContainer.IsDirty;
			}

			App.RefreshingTabs(this, EventArgs.Empty);
		}

		protected virtual void Grid_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
		{
			if (this.pagingControl != null)
			{
				// Export is enabled for any selection. The main form's Copy button and the context
				// menu copy item are enabled only when exactly one record is selected.
				int lSelectedCount = ((Table)this.groupingFilteredList.Grid.Table).SelectedRecords.Count;

				this.pagingControl.SelectedRecordsCount = lSelectedCount;
				this.groupingFilteredList.EnableExportButton = this.pagingControl.SelectedRecordsCount > 0;
				((MainForm)App.ApplicationContext.MainForm).CopyButton.Enabled = copyToolStripMenuItem.Enabled = lSelectedCount == 1;
			}
		}

		protected virtual void groupingFilteredList_PerformSearch(object sender, PerformSearchEventArgs e)
		{
			PerformSearch(e);
		}

		protected virtual void groupingFilteredList_SearchReset(object sender, EventArgs e)
		{
			PerformSearchReset();
		}

		#endregion

		public void RemoveOpenContextMenuItem()
		{
            // Removes the open-in-new-window entry from the grid's context menu.
            this.groupingFilteredList.Grid.ContextMenuStrip.Items.Remove(openInNewWindowToolStripMenuItem);
		}

		public void RemoveColumnOptionsContextMenuItem()
		{
            // Removes the column-options entry from the grid's context menu.
            this.groupingFilteredList.Grid.ContextMenuStrip.Items.Remove(columnOptionsToolStripMenuItem);
		}

		public void InvalidiateGroupingFilteredList()
		{
			this.groupingFilteredList.Grid.InvalidateDisplay();
            this.groupingFilteredList.Grid.Refresh();
		}

		/// <summary>
		/// After FillInactiveCells runs, only the first invalid cell marked as current receives the
		/// rule's description. Nothing happens when the rule is null.
		/// </summary>
		public void SetInformationGridUpdate(BrokenRule rule)
		{
			if (rule != null)
			{
				FillInactiveCells();
				foreach (InvalidCell invalidCell in m_InvalidCells)
				{
					if (invalidCell.IsCurrent)
					{
						invalidCell.Description = rule.Description;
						return;
					}
				}
			}
		}

		public void Grid_TableControlKeyPress(object sender, GridTableControlKeyPressEventArgs e)
		{
			// Only Tab key presses are forwarded. SetGridToMode subscribes this handler only in
			// the non-Extended layouts.
			if (e.Inner.KeyChar == '\t' && StandardCategoryPageTabCaught != null)
			{
				StandardCategoryPageTabCaught(this, e);
			}
		}

		public virtual void SetGridToMode(DisplayLayout displayLayout)
		{
			// Each handler is removed before it is added, so repeated calls never stack duplicate
			// subscriptions. Extended mode enables editing and drop-down cells, hooks cell
			// movement and activation, and drops double-click opening and Tab forwarding. The
			// other layouts do the reverse.
			if (displayLayout == DisplayLayout.Extended)
			{
				this.groupingFilteredList.Grid.TableDescriptor.AllowEdit = true;

				this.groupingFilteredList.AllowDragAndDropFromAnyCell = false;
				this.groupingFilteredList.Grid.TableOptions.AllowDropDownCell = true;
				this.groupingFilteredList.Grid.AllowDrop = false;
                this.groupingFilteredList.Grid.TableControlMoveCurrentCellDirection -= new GridTableControlMoveCurrentCellDirectionEventHandler(Grid_TableControlMoveCurrentCellDirection);
                this.groupingFilteredList.Grid.TableControlMoveCurrentCellDirection += new GridTableControlMoveCurrentCellDirectionEventHandler(Grid_TableControlMoveCurrentCellDirection);
                this.groupingFilteredList.Grid.TableControl.CellDoubleClick -= new GridCellClickEventHandler(this.OnRecordDoubleClicked);
                this.groupingFilteredList.Grid.AllowDrop = false;
                this.groupingFilteredList.Grid.TableControlCurrentCellActivated -= new GridTableControlEventHandler(this.Grid_TableControlCurrentCellActivated);
                this.groupingFilteredList.Grid.TableControlCurrentCellActivated += new GridTableControlEventHandler(this.Grid_TableControlCurrentCellActivated);
                this.groupingFilteredList.Grid.TableControlKeyPress -= new GridTableControlKeyPressEventHandler(Grid_TableControlKeyPress);
            }
			else
			{
                this.groupingFilteredList.Grid.TableControlKeyPress -= new GridTableControlKeyPressEventHandler(Grid_TableControlKeyPress);
                this.groupingFilteredList.Grid.TableControlKeyPress += new GridTableControlKeyPressEventHandler(Grid_TableControlKeyPress);
                this.groupingFilteredList.Grid.TableDescriptor.AllowEdit = false;
                this.groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
                this.groupingFilteredList.Grid.TableControlMoveCurrentCellDirection -= new GridTableControlMoveCurrentCellDirectionEventHandler(Grid_TableControlMoveCurrentCellDirection);
                this.groupingFilteredList.Grid.TableControl.CellDoubleClick -= new GridCellClickEventHandler(this.OnRecordDoubleClicked);
                this.groupingFilteredList.Grid.TableControl.CellDoubleClick += new GridCellClickEventHandler(this.OnRecordDoubleClicked);
                this.groupingFilteredList.Grid.TableControlCurrentCellActivated -= new GridTableControlEventHandler(this.Grid_TableControlCurrentCellActivated);
            }

			// Runs for both branches because the selection mode set there depends on the layout.
			SetColumnAppearance();
		}

		public virtual void SetColumnAppearance()
		{
			foreach (GridColumnDescriptor columnDescriptor in this.GroupingFilteredList.Grid.TableDescriptor.Columns)
			{
				GridTableCellStyleInfo tableCellStyleInfo = columnDescriptor.Appearance.AnyRecordFieldCell;

				// Only columns with no cell type or the TextBox type are adjusted, and every such
				// column is made editable, whatever its data type.
				if (string.IsNullOrEmpty(tableCellStyleInfo.CellType) || tableCellStyleInfo.CellType == "TextBox")
				{
					Type dataType = tableCellStyleInfo.CellValueType;

					if (dataType == typeof(decimal) || dataType == typeof(double))
					{
                        // Decimal and double columns get their own numeric up-down cell model,
                        // registered under the column name, that also accepts letter keys.
                        this.GroupingFilteredList.Grid.TableModel.CellModels[columnDescriptor.Name] = new GridNumericUpDownCellModel(this.GroupingFilteredList.Grid.TableModel.Model) { AcceptAlphaKeys = true };
					}
					else if (dataType == typeof(int))
					{
						tableCellStyleInfo.CellType = "NumericUpDown";
					}
					else if (dataType == typeof(TimeSpan))
					{
						tableCellStyleInfo.CellType = "NumericUpDown";
					}
					else if (dataType == null && !this.groupingFilteredList.Grid.TableModel.CellModels.ContainsKey("CustomNumericUpDown"))
					{
						// A column with no value type causes the custom time model to be
						// registered once under "CustomNumericUpDown". The column's own cell type
						// is not changed.
						this.groupingFilteredList.Grid.TableModel.CellModels.Add("CustomNumericUpDown", new CustomTimeUpDownCellModel(this.groupingFilteredList.Grid.TableModel));
					}

					columnDescriptor.ReadOnly = false;
				}
			}

			// Extended allows a single selected row, while the other layouts allow extended
			// multi-selection.
			this.GroupingFilteredList.Grid.TableOptions.ListBoxSelectionMode = App.Options.DisplayLayout == DisplayLayout.Extended ? SelectionMode.One : SelectionMode.MultiExtended;
		}

		public virtual void DisplayColumns(DisplayLayout displayLayout)
		{
			// Column layout comes from the saved page view for this page's category view. Nothing
			// changes if either the category view or the page view is missing.
			CategoryView lCategoryView = App.Options.GetCategoryView(this.ID);

			if (lCategoryView != null)
			{
				PageView lPageView = App.Options.GetPageView(lCategoryView);

				if (lPageView != null)
				{
					var columnInfos = lPageView.ColumnInfos;
					// Sorts by the stored ColumnIndex so columns are processed in display order.
					columnInfos.Sort(delegate(ColumnInfo info1, ColumnInfo info2)
					{
						return info1.ColumnIndex.CompareTo(info2.ColumnIndex);
					});

					GridTableDescriptor lTableDescriptor = groupingFilteredList.Grid.TableDescriptor;
					lTableDescriptor.VisibleColumns.Clear();

					foreach (ColumnInfo lInfo in lPageView.ColumnInfos)
					{
						// In the All layout, every column's mapping name is added to the view's
						// visible list.
						if (lPageView.DisplayLayout == DisplayLayout.All)
						{
							lPageView.VisibleColumns.Add(lInfo.MappingName);
						}

						if (lInfo.ReadOnly)
						{
							GridColumnDescriptor lDescriptor = groupingFilteredList.Grid.TableDescriptor.Columns[lInfo.MappingName];
							if (lDescriptor != null)
							{
								lDescriptor.ReadOnly = true;
							}
						}
					}

					foreach (string lColumn in lPageView.VisibleColumns)
					{
						// Existing entries are skipped, so each column is shown once.
						if (!lTableDescriptor.VisibleColumns.Contains(lColumn))
						{
							lTableDescriptor.VisibleColumns.Add(lColumn);
						}
					}

					ColumnSizeHelper.DisplayColumnWidths(columnInfos, false, App.Options.DisplayLayout);

					// A stored row height of 0 leaves the grid's current height unchanged.
					if(lPageView.RowHeight != 0)
					{
						this.groupingFilteredList.Grid.TableModel.RowHeights[1] =
							lPageView.RowHeight;
					}

					// Runs last so columns without a license are hidden after all visibility
					// changes.
					HideNonLicensedColumns();
				}
			}
		}

		public void CategoryPageInformationGridUpdate(ValidationErrorEventArgs e)
		{
			// Forwards only events that carry a rule.
			if (e.Rule != null)
			{
				this.SetInformationGridUpdate(e.Rule);
			}
		}

		public IList<IEntity> GetSelectedEntities()
		{
			// Uses a direct cast, so each selected record is expected to hold an IEntity.
			return ((Table)this.groupingFilteredList.Grid.Table).SelectedRecords
				.Cast<SelectedRecord>()
				.Select(lRecord => (IEntity)lRecord.Record.GetData())
				.ToList();
		}

		public virtual void HideGridPopup()
		{
			// Only in the Extended layout, and only when the current cell's renderer is an entity
			// lookup, does this call ShowGrid and then HideGrid on that renderer.
			if (App.Options.DisplayLayout == DisplayLayout.Extended)
			{
				GridTableControl lTableControl = this.groupingFilteredList.Grid.TableControl;
				jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellRenderer lRenderer = lTableControl.GetCellRenderer(lTableControl.CurrentCell.RowIndex, lTableControl.CurrentCell.ColIndex) as jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellRenderer;

				if (lRenderer != null)
				{
					lRenderer.ShowGrid();
					lRenderer.HideGrid();
				}
			}
		}

		public void SetPagingOptions()
		{
			// The paging control is created on demand. The method then always shows the paging bar
			// and hides the filter bar.
			if (this.pagingControl == null)
			{
				InitialzePagingControl();
			}

			this.pagingControl.ShowFilterByBar = false;
			this.pagingControl.ShowPagingBar = true;
		}

		public void AddFilterBy(string name, WhereInfo whereClause)
		{
			// Wraps the single clause in a list and uses the list overload.
			AddFilterBy(name, new List<WhereInfo>() { whereClause });
		}

		public void AddFilterBy(string name, List<WhereInfo> whereClauses)
		{
			this.groupingFilteredList.AddFilterByOption(name, whereClauses);
		}
	}
}
