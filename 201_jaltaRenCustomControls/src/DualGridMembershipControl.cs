/*
 * Two grids form a member picker: non-members on the left, members on the right, with add, remove,
 * add-all, remove-all and optional up/down buttons between them. The control never moves rows
 * itself. Each button or double-click gathers the selected or all rows into a
 * GridItemsChangedEventArgs or GridItemMovedEventArgs and raises the matching event, and handlers
 * must change the bound data. After each non-cancelled add or remove, the source grid's selection
 * is cleared and UpdateButtonStates re-derives every button's enabled state from the grids' record
 * and selection counts. Each paging control has a PagingHelper that removes the sort columns
 * before a page change and puts them back after it. One context menu serves both grids, and its
 * Tag records which grid opened it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using jaltaRen.Common;
using System.Collections;
using jaltaRen.Framework.Common;
using ComponentFactory.Krypton.Toolkit;

namespace jaltaRen.CustomControls
{
	//   A control where the user can select items (or multiple item).
	//   This control has two grids.  
	//   One grid on the left hand side to display non selected items.  
	//   One grid on the right hand side to display selected items.  
	public partial class DualGridMembershipControl : DesignModeUserControl
	{
		#region Member Properties
		/// <summary>
		/// Checked by the Add button and by double-click adds; the Add All button does nothing
		/// unless this is zero or less.
		/// </summary>
		private long m_maxAllowedMembers = 0; // If 0 then unlimited (i.e. No maximum)
		/// <summary>
		/// Applied by showHideUpDown, which the setter and the Load handler both call.
		/// </summary>
		private bool m_upDownButtonVisible = false;
		/// <summary>
		/// While true, every On* helper returns before raising its event, and each button handler
		/// returns at once.
		/// </summary>
		private bool readOnlyEnabled;
		private bool m_allowAddRemoveOnDoubleClick = true;

		/// <summary>
		/// These flags back the Show/Visible getters because a control's Visible reads false
		/// whenever a parent is hidden; the flag keeps the value that was last set.
		/// </summary>
		private bool mShowAddButton = true;
		private bool mShowRemoveButton = true;
		private bool mShowRemoveAllButton = true;
		private bool mShowAddAllButton = true;

		/// <summary>
		/// Maps each paging control to the helper for its own grid, so the shared navigate handlers
		/// can look up the right grid from the sender.
		/// </summary>
		private readonly IDictionary<PagingControl, PagingHelper> mHelperLookup;

		/// <summary>
		/// Invoked on a double-click when AllowAddRemoveOnDoubleClick is false, with the row's ID
		/// column value and the runtime type of its data.
		/// </summary>
		public EntityShouldBeShown EntityShowEvent;

		#endregion

		public delegate void EntityShouldBeShown(Guid id, Type tp);

		/// <summary>
		/// InitializeComponent has to run first: GridMembers, GridNonMembers and the paging control
		/// properties return designer fields, which are null until it has run.
		/// </summary>
		public DualGridMembershipControl()
		{
			this.InitializeComponent();

			// The keys are the same paging control instances that hookEvents later subscribes to,
			// so OnBeforeNavigate and OnAfterNavigate can index this dictionary by sender.
			mHelperLookup = new Dictionary<PagingControl, PagingHelper>
			{
				{MembersPagingControl, new PagingHelper(GridMembers)},
				{NonMembersPagingControl, new PagingHelper(GridNonMembers)},
			};

			// Both grids share one menu instance, and the Opening handler writes the opening
			// control into the menu's Tag so the autosize actions can tell the grids apart.
			GridMembers.Grid.ContextMenuStrip = this.gridContextMenuStrip;
			GridNonMembers.Grid.ContextMenuStrip = this.gridContextMenuStrip;
			
			GridMembers.Grid.TopLevelGroupOptions.ShowCaption = false;
			GridNonMembers.Grid.TopLevelGroupOptions.ShowCaption = false;

			this.hookEvents();
		}

		/// <summary>
		/// Removes the split container and shows only the members table, docked to fill, with the
		/// up/down panel hidden. SetStandardMembersMode undoes this.
		/// </summary>
		public void AssociatedMembersMode()
		{
			this.Controls.Clear();
			this.Controls.Add(this.tableLayoutPanelMember);
			this.tableLayoutPanelMember.Dock = DockStyle.Fill;
			flowLayoutPanel2.Visible = false;
		}
		/// <summary>
		/// Clears the control, puts both tables back into their split panels and re-adds the split
		/// container. This restores the layout after AssociatedMembersMode.
		/// </summary>
		public void SetStandardMembersMode()
		{
			this.Controls.Clear();

			this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanelNonMember);
			this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelMember);
			this.Controls.Add(this.splitContainer);
			
			if (!flowLayoutPanel2.Visible)
			{
				flowLayoutPanel2.Visible = true;
			}
		}

		/// <summary>
		/// The Adding and Removing events fire before a change, and the caller then reads e.Cancel.
		/// The Added and Removed events fire only when Cancel stays false, after selection has been
		/// cleared. SourceList and TargetList tell which way the rows are going.
		/// </summary>
		[Browsable(true)]
		public event EventHandler<GridItemsChangedEventArgs> AddingToSelectedList;
		[Browsable(true)]
		public event EventHandler<GridItemsChangedEventArgs> AddedToSelectedList;
		[Browsable(true)]
		public event EventHandler<GridItemsChangedEventArgs> RemovingFromSelectedList;
		[Browsable(true)]
		public event EventHandler<GridItemsChangedEventArgs> RemovedFromSelectedList;
		[Browsable(true)]
		public event EventHandler<GridItemsChangedEventArgs> ItemChanging;
		[Browsable(true)]
		public event EventHandler<GridItemsChangedEventArgs> ItemChanged;
		/// <summary>
		/// Raised by the up/down buttons with each selected item paired to its source position.
		/// Reordering is left to the handler.
		/// </summary>
		[Browsable(true)]
		public event EventHandler<GridItemMovedEventArgs> MoveSelectedUp;
		[Browsable(true)]
		public event EventHandler<GridItemMovedEventArgs> MoveSelectedDown;

		#region Member Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupingFilteredList GridNonMembers
		{
			get
			{
				return this.groupingFilteredListNonMembers;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupingFilteredList GridMembers
		{
			get
			{
				return this.groupingFilteredListMembers;
			}
		}

		/// <summary>
		/// The setter only stores the flag. To also hide the buttons and lock the member columns,
		/// use executeReadOnlyHiding.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public bool ReadOnly
		{
			get
			{
				return this.readOnlyEnabled;
			}
			set
			{
				this.readOnlyEnabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KryptonHeader LeftGridHeader
		{
			get
			{
				return this.headerNonMembers;
			}
		}

		[DefaultValue(false)]
		public bool AllowDragDropSourceToEqualDestination { get; set; }

		[DefaultValue("Available members")]
		public string LeftGridHeaderText
		{
			get
			{
				return LeftGridHeader.Text;
			}
			set
			{
				LeftGridHeader.Text = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KryptonHeader RightGridHeader
		{
			get
			{
				return this.headerMembers;
			}
		}

		[DefaultValue("Selected members")]
		public string RightGridHeaderText
		{
			get
			{
				return RightGridHeader.Text;
			}
			set
			{
				RightGridHeader.Text = value;
			}
		}



		public PagingControl NonMembersPagingControl
		{
			get { return pagingControlNonMembers; }
		}

		public PagingControl MembersPagingControl
		{
			get { return pagingControlMembers; }
		}


		[DefaultValue(true)]
		[Description("If true then when a user double clicks a row it is moved to the opposite grid.")]
		public bool AllowAddRemoveOnDoubleClick
		{
			get
			{
				return this.m_allowAddRemoveOnDoubleClick;
			}
			set
			{
				this.m_allowAddRemoveOnDoubleClick = value;
			}
		}

		[DefaultValue(true)]
		public bool AddAllButtonVisible
		{
			get
			{
				return this.mShowAddAllButton;
			}
			set
			{
				// The chained assignment gives the button's Visible and the backing flag the same
				// value.
				this.mShowAddAllButton = this.buttonAddAll.Visible = value;
			}
		}
		[DefaultValue(true)]
		public bool AddAllButtonEnable
		{
			get
			{
				return this.buttonAddAll.Enabled;
			}
			set
			{
				this.buttonAddAll.Enabled = value;
			}
		}
		[DefaultValue(true)]
		public bool ShowAddButton
		{
			get
			{
				return this.mShowAddButton;
			}
			set
			{
				this.mShowAddButton = this.buttonAdd.Visible = value;
			}
		}
		[DefaultValue(true)]
		public bool EnableAddButton
		{
			get
			{
				return this.buttonAdd.Enabled;
			}
			set
			{
				this.buttonAdd.Enabled = value;
			}
		}

		[DefaultValue(true)]
		public bool ShowRemoveButton
		{
			get
			{
				return this.mShowRemoveButton;
			}
			set
			{
				this.mShowRemoveButton = this.buttonRemove.Visible = value;
			}
		}
		[DefaultValue(true)]
		public bool EnableRemoveButton
		{
			get
			{
				return this.buttonRemove.Enabled;
			}
			set
			{
				this.buttonRemove.Enabled = value;
			}
		}

		[DefaultValue(true)]
		public bool RemoveAllButtonVisible
		{
			get
			{
				return this.mShowRemoveAllButton;
			}
			set
			{
				this.mShowRemoveAllButton = this.buttonRemoveAll.Visible = value;
			}
		}
		[DefaultValue(true)]
		public bool RemoveAllButtonEnable
		{
			get
			{
				return this.buttonRemoveAll.Enabled;
			}
			set
			{
				this.buttonRemoveAll.Enabled = value;
			}
		}


		/// <summary>
		/// Passes straight through to the Syncfusion table options, so the value lives on the grid
		/// and not on this control.
		/// </summary>
		[DefaultValue(typeof(SelectionMode), "MultiExtended")]
		public SelectionMode GridMembersSelectionMode
		{
			get
			{
				return this.GridMembers.Grid.TableOptions.ListBoxSelectionMode;
			}
			set
			{
				this.GridMembers.Grid.TableOptions.ListBoxSelectionMode = value;
			}
		}

		[DefaultValue(typeof(SelectionMode), "MultiExtended")]
		public SelectionMode GridNonMembersSelectionMode
		{
			get
			{
				return this.GridNonMembers.Grid.TableOptions.ListBoxSelectionMode;
			}
			set
			{
				this.GridNonMembers.Grid.TableOptions.ListBoxSelectionMode = value;
			}
		}


		/// <summary>
		/// Example: with 5, double-click adds stop once the members grid holds 5 records, and Add
		/// trims the selection so the total stays at 5.
		/// </summary>
		[DefaultValue((long)0), Description("If 0 then unlimited (i.e. No maximum)")]
		public long MaxAllowedMembers
		{
			get
			{
				return this.m_maxAllowedMembers;
			}
			set
			{
				this.m_maxAllowedMembers = value;
			}
		}
		[DefaultValue(false), Description("Shows the up down buttons on the members grid")]
		public bool UpDownButtonVisible
		{
			get
			{
				return this.m_upDownButtonVisible;
			}
			set
			{
				this.m_upDownButtonVisible = value;
				this.showHideUpDown();
			}
		}
		[DefaultValue(true)]
		public bool UpButtonEnable
		{
			get
			{
				return this.buttonUp.Enabled;
			}
			set
			{
				this.buttonUp.Enabled = value;
			}
		}
		[DefaultValue(true)]
		public bool DownButtonEnable
		{
			get
			{
				return this.buttonDown.Enabled;
			}
			set
			{
				this.buttonDown.Enabled = value;
			}
		}


		/// <summary>
		/// Reads -1 when the two paging controls disagree, for example 50 and 100. When both are 50
		/// it reads 50. The setter writes both, so they agree again afterwards.
		/// </summary>
		[Browsable(false)]
		public int CurrentPageSize
		{
			get
			{
				if (this.pagingControlMembers.CurrentPageSize != this.pagingControlNonMembers.CurrentPageSize)
				{
					return -1;
				}

				return this.pagingControlMembers.CurrentPageSize;
			}
			set
			{
				this.pagingControlMembers.CurrentPageSize = value;
				this.pagingControlNonMembers.CurrentPageSize = value;
			}
		}
		#endregion

		#region Control Events
		/// <summary>
		/// Collapsing a panel hides that whole side, buttons included, since the add/remove buttons
		/// sit inside the non-member table.
		/// </summary>
		public void CollapseLeftMembersGrid(bool collapse)
		{
			this.splitContainer.Panel1Collapsed = collapse;
		}
		public void CollapseRightMembersGrid(bool collapse)
		{
			this.splitContainer.Panel2Collapsed = collapse;
		}
		/// <summary>
		/// Every state comes from the current record and selection counts, so it must be called
		/// again after any change to the data or the selection. SelectedRecordsChanged, Load and
		/// each add or remove do this.
		/// </summary>
		public void UpdateButtonStates()
		{
			// Remove needs at least one selected member, while Remove All needs only that the
			// members grid has records.
			this.buttonRemove.Enabled = this.GridMembers.Grid.Table.SelectedRecords.Count > 0 &&
										this.GridMembers.Grid.Table.Records.Count > 0;

			this.buttonRemoveAll.Enabled = this.GridMembers.Grid.Table.Records.Count > 0;
				
			this.buttonAdd.Enabled = this.GridNonMembers.Grid.Table.SelectedRecords.Count > 0 &&
									 this.GridNonMembers.Grid.Table.Records.Count > 0;

			this.buttonAddAll.Enabled = this.GridNonMembers.Grid.Table.Records.Count > 0;

			// Up and Down need exactly one selected member, so a multi-selection disables both.
			this.buttonUp.Enabled = this.GridMembers.Grid.Table.Records.Count > 0 &&
									this.GridMembers.Grid.Table.SelectedRecords.Count == 1;

			// Short-circuit evaluation keeps SelectedRecords[0] from being read unless exactly one
			// record is selected. A selection already on the first record cannot move up.
			if (this.buttonUp.Enabled && this.GridMembers.Grid.Table.SelectedRecords[0].Record == this.GridMembers.Grid.Table.Records[0])
			{
				this.buttonUp.Enabled = false;
			}
			this.buttonDown.Enabled = this.GridMembers.Grid.Table.Records.Count > 0 &&
									  this.GridMembers.Grid.Table.SelectedRecords.Count == 1;

			// Likewise, a selection on the last record in Records order cannot move down.
			if (this.buttonDown.Enabled && this.GridMembers.Grid.Table.SelectedRecords[0].Record == this.GridMembers.Grid.Table.Records[this.GridMembers.Grid.Table.Records.Count - 1])
			{
				this.buttonDown.Enabled = false;
			}
			
			// The paging bars show the selection counts, kept current here together with the
			// buttons.
			this.pagingControlMembers.SelectedRecordsCount = this.GridMembers.Grid.Table.SelectedRecords.Count;
			this.pagingControlNonMembers.SelectedRecordsCount = this.GridNonMembers.Grid.Table.SelectedRecords.Count;

			this.GridMembers.EnableEditButton = this.GridMembers.Grid.Table.SelectedRecords.Count == 1;
			this.GridNonMembers.EnableEditButton = this.GridNonMembers.Grid.Table.SelectedRecords.Count == 1;

			this.GridMembers.EnableGroupConfigurationButton = this.GridMembers.Grid.Table.SelectedRecords.Count == 1;
			this.GridNonMembers.EnableGroupConfigurationButton = this.GridNonMembers.Grid.Table.SelectedRecords.Count == 1;
		}
		/// <summary>
		/// Disables and hides the transfer and up/down buttons, hides the editing buttons on the
		/// members list, turns double-click into the EntityShowEvent path, sets the read-only flag
		/// and marks every member column read-only.
		/// </summary>
		public void executeReadOnlyHiding()
		{
			this.AddAllButtonEnable = false;
			this.EnableRemoveButton = false;
			this.AddAllButtonEnable = false;
			this.RemoveAllButtonEnable = false;
			this.UpButtonEnable = false;
			this.DownButtonEnable = false;

			this.ShowAddButton = false;
			this.ShowRemoveButton = false;
			this.AddAllButtonVisible = false;
			this.RemoveAllButtonVisible = false;
			// Going through the property also calls showHideUpDown, which takes the buttons out of
			// their panel and sets its width to zero.
			this.UpDownButtonVisible = false;


			this.groupingFilteredListMembers.ShowAddButton = false;
			this.groupingFilteredListMembers.ShowDeleteButton = false;
			this.groupingFilteredListMembers.ShowEditButton = false;
			this.groupingFilteredListMembers.ShowImportButton = false;
			this.groupingFilteredListMembers.ShowQuickSetup = false;
			this.groupingFilteredListMembers.ShowRecordingButton = false;
			this.AllowAddRemoveOnDoubleClick = false;

			this.readOnlyEnabled = true;

			// Only the members grid's columns are locked. The non-members grid is left editable
			// here.
			foreach (GridColumnDescriptor column in this.groupingFilteredListMembers.Grid.TableDescriptor.Columns)
			{
				if (column != null)
				{
					column.ReadOnly = true;
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Resizes the grid that opened the context menu. If the Tag is null or is neither grid,
		/// nothing happens.
		/// </summary>
		private void AutosizeHeaderRowHeight()
		{
			// The Tag is set by gridContextMenuStrip_Opening each time the menu opens.
			GridGroupingControl grid = this.gridContextMenuStrip.Tag as GridGroupingControl;

			if (this.gridContextMenuStrip.Tag != null && grid != null)
			{
				if (grid == GridNonMembers.Grid)
				{
					// The argument 1 is passed unchanged to
					// GroupingFilteredList.AutosizeHeaderRowHeight.
					this.GridNonMembers.AutosizeHeaderRowHeight(1);
				}
				else if (grid == GridMembers.Grid)
				{
					this.GridMembers.AutosizeHeaderRowHeight(1);
				}
			}
		}

		/// <summary>
		/// Uses the same Tag lookup as AutosizeHeaderRowHeight, but resizes column widths.
		/// </summary>
		private void AutosizeColumnWidths()
		{
			GridGroupingControl grid = this.gridContextMenuStrip.Tag as GridGroupingControl;

			if (this.gridContextMenuStrip.Tag != null && grid != null)
			{
				if (grid == GridNonMembers.Grid)
				{
					this.GridNonMembers.AutosizeColumnWidths();
				}
				else if (grid == GridMembers.Grid)
				{
					this.GridMembers.AutosizeColumnWidths();
				}
			}
		}

		/// <summary>
		/// Both grids' table controls send this handler their double-clicks, and the sender tells
		/// which grid was clicked. A RowIndex of -1 is ignored.
		/// </summary>
		private void TableControl_CellDoubleClick(object sender, GridCellClickEventArgs e)
		{
			if (e.RowIndex != -1)
			{
				// In move mode, a double-click on a non-member acts like Add for the current
				// record, and one on a member acts like Remove. Otherwise it only reports the
				// record through EntityShowEvent.
				if (this.m_allowAddRemoveOnDoubleClick == true)
				{
					if (sender as GridTableControl == this.GridNonMembers.Grid.TableControl)
					{
						// The grid's CurrentRecord is used instead of the selection, so only the
						// one clicked row is sent. If there is no current record, the handler
						// returns.
						Record record = this.GridNonMembers.Grid.Table.CurrentRecord;
						if (record == null)
						{
							return;
						}
						// If the members grid is already at its limit, the add is dropped without
						// raising any event. Example: with max 3 and 3 members, nothing happens.
						if (this.m_maxAllowedMembers > 0 && this.GridMembers.Grid.Table.Records.Count >= this.m_maxAllowedMembers)
						{
							return;
						}
						GridItemsChangedEventArgs ae = new GridItemsChangedEventArgs();
						ae.Items.Add(record.GetData());
						ae.SourceList = this.GridNonMembers.Grid;
						ae.TargetList = this.GridMembers.Grid;
						
						// Handlers of AddingToSelectedList can set Cancel. If they do, the
						// selection and button states stay as they were and AddedToSelectedList is
						// not raised.
						this.OnAddingToSelectedList(this.GridNonMembers.Grid, ae);
						if (!ae.Cancel)
						{
							this.GridNonMembers.ClearAllSelectedAndCheckedRecords();
							this.UpdateButtonStates();
							highlightFirstRow(this.GridNonMembers.Grid);

							this.OnAddedToSelectedList(this.GridNonMembers.Grid, ae);
						}

					}
					else if (sender as GridTableControl == this.GridMembers.Grid.TableControl)
					{
						Record record = this.GridMembers.Grid.Table.CurrentRecord;
						if (record == null)
						{
							return;
						}
						GridItemsChangedEventArgs ae = new GridItemsChangedEventArgs();
						ae.Items.Add(record.GetData());
						ae.SourceList = this.GridMembers.Grid;
						ae.TargetList = this.GridNonMembers.Grid;

						this.OnRemovingFromSelectedList(this.GridMembers.Grid, ae);
						if (!ae.Cancel)
						{
							this.GridMembers.ClearAllSelectedAndCheckedRecords();
							this.UpdateButtonStates();
							highlightFirstRow(this.GridMembers.Grid);

							this.OnRemovedFromSelectedList(this.GridMembers.Grid, ae);
						}
					}
				}
				else
				{
					if (sender as GridTableControl == this.GridNonMembers.Grid.TableControl)
					{
						Record record = this.GridNonMembers.Grid.Table.CurrentRecord;					
						if (record == null)
						{
							return;
						}
						// This requires an "ID" column whose values are Guids. The cast throws for
						// any other type and for DBNull.
						Guid id = (Guid)record.GetValue("ID");
						Type type = record.GetData().GetType();

						if (this.EntityShowEvent != null)
						{
							this.EntityShowEvent(id, type);
						}
					}
					else if (sender as GridTableControl == this.GridMembers.Grid.TableControl)
					{
						Record record = this.GridMembers.Grid.Table.CurrentRecord;					
						if (record == null)
						{
							return;
						}

						Guid id = (Guid)record.GetValue("ID");
						Type type = record.GetData().GetType();

						if (this.EntityShowEvent != null)
						{
							this.EntityShowEvent(id, type);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs for both grids. It refreshes both paging bars' record counts, since a change to one
		/// side's data usually changes the other's too.
		/// </summary>
		private void Grid_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
		{
			this.pagingControlMembers.RecordCount = this.groupingFilteredListMembers.Grid.Table.Records.Count;
			this.pagingControlNonMembers.RecordCount = this.groupingFilteredListNonMembers.Grid.Table.Records.Count;
			this.UpdateButtonStates();
		}

		/// <summary>
		/// Each On* helper follows the same pattern: it returns silently while read-only, and
		/// otherwise passes the event, sender and args to jaltaRen.Common.EventsHelper.Fire.
		/// </summary>
		private void OnItemChanging(object sender, GridItemsChangedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(ItemChanging, sender, e);
		}

		private void OnItemChanged(object sender, GridItemsChangedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(ItemChanged, sender, e);
		}

		private void OnAddingToSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(AddingToSelectedList, sender, e);
		}

		private void OnAddedToSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(AddedToSelectedList, sender, e);
		}

		private void OnRemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(RemovingFromSelectedList, sender, e);
		}

		private void OnRemovedFromSelectedList(object sender, GridItemsChangedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(RemovedFromSelectedList, sender, e);
		}

		private void OnMoveSelectedUp(object sender, GridItemMovedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(MoveSelectedUp, sender, e);
		}

		private void OnMoveSelectedDown(object sender, GridItemMovedEventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			jaltaRen.Common.EventsHelper.Fire(MoveSelectedDown, sender, e);
		}
		#endregion

		#region Control Events
		/// <summary>
		/// Adds the selected non-members. When a maximum is set, the selection is first trimmed
		/// from its end so the members count after the add cannot go over it.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			if (this.m_maxAllowedMembers > 0)
			{
				// This is how far over the limit the add would be. Example: max 5, 3 members and 4
				// selected gives 3 + 4 - 5 = 2 to drop. A zero or negative value means the loop
				// does not run.
				int totalToRemoveFromNonMembers = this.GridMembers.Grid.Table.Records.Count + this.GridNonMembers.Grid.Table.SelectedRecords.Count - (int)this.m_maxAllowedMembers;
				for (int i = 0; i < totalToRemoveFromNonMembers && this.GridNonMembers.Grid.Table.SelectedRecords.Count > 0; i++)
				{
					// Removes the last selected record each time, so the earliest entries in
					// SelectedRecords stay. The count check stops the loop once the selection is
					// empty.
					this.GridNonMembers.Grid.Table.SelectedRecords.Remove(this.GridNonMembers.Grid.Table.SelectedRecords[this.GridNonMembers.Grid.Table.SelectedRecords.Count - 1]);
				}
			}
			// After trimming, the selection alone must not be larger than the maximum. This always
			// holds once trimming has run, so in practice the check only matters for the no-limit
			// case.
			if (this.m_maxAllowedMembers <= 0 ||
				this.GridNonMembers.Grid.Table.SelectedRecords.Count <= this.m_maxAllowedMembers)
			{
				GridItemsChangedEventArgs ae = new GridItemsChangedEventArgs();
				DataTable dataTable = null;
				// DataView.ToTable builds a new DataTable, so for a view the items are rows of
				// that copy, not of the bound table. A DataSet is read through the grid's
				// DataMember table name.
				if (this.GridNonMembers.Grid.DataSource is DataView)
				{
					dataTable = (this.GridNonMembers.Grid.DataSource as DataView).ToTable();
				}
				else if (this.GridNonMembers.Grid.DataSource is DataTable)
				{
					dataTable = this.GridNonMembers.Grid.DataSource as DataTable;
				}
				else if (this.GridNonMembers.Grid.DataSource is DataSet)
				{
					dataTable = (this.GridNonMembers.Grid.DataSource as DataSet).Tables[this.GridNonMembers.Grid.DataMember];
				}

				if (dataTable != null)
				{
					foreach (SelectedRecord selectedRecord in this.GridNonMembers.Grid.Table.SelectedRecords)
					{
						// GetSourcePosition indexes the rows of the table built above. An empty
						// table adds no items, and the event is still raised with an empty list.
						if (dataTable.Rows.Count > 0)
						{
							DataRow dataRow = dataTable.Rows[selectedRecord.GetSourcePosition()];

							ae.Items.Add(dataRow);
						}
					}
				}
				else
				{
					// If the data source is not a DataView, DataTable or DataSet, each record's
					// bound object is sent instead of a DataRow.
					foreach (SelectedRecord selectedRecord in this.GridNonMembers.Grid.Table.SelectedRecords)
					{
						ae.Items.Add(selectedRecord.Record.GetData());
					}
				}
				ae.SourceList = this.GridNonMembers.Grid;
				ae.TargetList = this.GridMembers.Grid;

				this.OnAddingToSelectedList(this.GridNonMembers.Grid, ae);
				if (!ae.Cancel)
				{
					// Clearing the selection before UpdateButtonStates leaves Add disabled until
					// the user selects again. Moving to the first row gives the grid a current
					// cell.
					this.GridNonMembers.ClearAllSelectedAndCheckedRecords();
					this.UpdateButtonStates();
					highlightFirstRow(this.GridNonMembers.Grid);

					this.OnAddedToSelectedList(this.GridNonMembers.Grid, ae);
				}
			}
		}
		/// <summary>
		/// Mirror of buttonAdd_Click from members to non-members. Removing has no limit, so the
		/// selection is never trimmed.
		/// </summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			GridItemsChangedEventArgs ae = new GridItemsChangedEventArgs();
			DataTable dataTable = null;
			if (this.GridMembers.Grid.DataSource is DataView)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataView).ToTable();
			}
			else if (this.GridMembers.Grid.DataSource is DataTable)
			{
				dataTable = this.GridMembers.Grid.DataSource as DataTable;
			}
			else if (this.GridMembers.Grid.DataSource is DataSet)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataSet).Tables[this.GridMembers.Grid.DataMember];
			}

			if (dataTable != null)
			{
				foreach (SelectedRecord selectedRecord in this.GridMembers.Grid.Table.SelectedRecords)
				{
					if (dataTable.Rows.Count > 0)
					{
						DataRow dataRow = dataTable.Rows[selectedRecord.GetSourcePosition()];

						ae.Items.Add(dataRow);
					}
				}
			}
			else
			{
				foreach (SelectedRecord selectedRecord in this.GridMembers.Grid.Table.SelectedRecords)
				{
					ae.Items.Add(selectedRecord.Record.GetData());
				}
			}
			ae.SourceList = this.GridMembers.Grid;
			ae.TargetList = this.GridNonMembers.Grid;

			this.OnRemovingFromSelectedList(this.GridMembers.Grid, ae);
			if (!ae.Cancel)
			{
				this.GridMembers.ClearAllSelectedAndCheckedRecords();
				this.UpdateButtonStates();
				highlightFirstRow(this.GridMembers.Grid);

				this.OnRemovedFromSelectedList(this.GridMembers.Grid, ae);
			}
		}
		/// <summary>
		/// Runs only when there is no maximum. With any positive MaxAllowedMembers, the click
		/// returns without raising an event.
		/// </summary>
		private void buttonAddAll_Click(object sender, EventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}
			if (this.m_maxAllowedMembers <= 0)
			{
				GridItemsChangedEventArgs ae = new GridItemsChangedEventArgs();
				DataTable dataTable = null;
				if (this.GridNonMembers.Grid.DataSource is DataView)
				{
					dataTable = (this.GridNonMembers.Grid.DataSource as DataView).ToTable();
				}
				else if (this.GridNonMembers.Grid.DataSource is DataTable)
				{
					dataTable = this.GridNonMembers.Grid.DataSource as DataTable;
				}
				else if (this.GridNonMembers.Grid.DataSource is DataSet)
				{
					dataTable = (this.GridNonMembers.Grid.DataSource as DataSet).Tables[this.GridNonMembers.Grid.DataMember];
				}

				if (dataTable != null)
				{
					// Every row of the resolved table is sent, copied into an array so AddRange
					// gets a snapshot. For a DataView this means every row of the table ToTable
					// built from it.
					DataRow[] dataRows = new DataRow[dataTable.Rows.Count];
					dataTable.Rows.CopyTo(dataRows, 0);
					ae.Items.AddRange(dataRows);
				}
				else
				{
					foreach (Record record in this.GridNonMembers.Grid.Table.Records)
					{
						ae.Items.Add(record.GetData());
					}
				}
				ae.SourceList = this.GridNonMembers.Grid;
				ae.TargetList = this.GridMembers.Grid;

				this.OnAddingToSelectedList(this.GridNonMembers.Grid, ae);
				if (!ae.Cancel)
				{
					this.GridNonMembers.ClearAllSelectedAndCheckedRecords();
					// Unlike the single add, no first row is highlighted afterwards.
					this.UpdateButtonStates();

					this.OnAddedToSelectedList(this.GridNonMembers.Grid, ae);
				}
			}
		}
		/// <summary>
		/// Sends every member row to the non-members side through the Removing and Removed events.
		/// There is no count limit.
		/// </summary>
		private void buttonRemoveAll_Click(object sender, EventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}

			GridItemsChangedEventArgs ae = new GridItemsChangedEventArgs();
			DataTable dataTable = null;
			if (this.GridMembers.Grid.DataSource is DataView)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataView).ToTable();
			}
			else if (this.GridMembers.Grid.DataSource is DataTable)
			{
				dataTable = this.GridMembers.Grid.DataSource as DataTable;
			}
			else if (this.GridMembers.Grid.DataSource is DataSet)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataSet).Tables[this.GridMembers.Grid.DataMember];
			}

			if (dataTable != null)
			{
				DataRow[] dataRows = new DataRow[dataTable.Rows.Count];
				dataTable.Rows.CopyTo(dataRows, 0);
				ae.Items.AddRange(dataRows);
			}
			else
			{
				foreach (Record record in this.GridMembers.Grid.Table.Records)
				{
					ae.Items.Add(record.GetData());
				}
			}
			ae.SourceList = this.GridMembers.Grid;
			ae.TargetList = this.GridNonMembers.Grid;

			this.OnRemovingFromSelectedList(this.GridMembers.Grid, ae);
			if (!ae.Cancel)
			{
				this.GridMembers.ClearAllSelectedAndCheckedRecords();
				this.UpdateButtonStates();

				this.OnRemovedFromSelectedList(this.GridMembers.Grid, ae);
			}
		}
		/// <summary>
		/// Raises MoveSelectedUp with each selected member and its source position. Enabling Down
		/// first means a record that has moved up can be moved back.
		/// </summary>
		private void buttonUp_Click(object sender, EventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}
			this.buttonDown.Enabled = true;
			GridItemMovedEventArgs ae = new GridItemMovedEventArgs();
			DataTable dataTable = null;
			if (this.GridMembers.Grid.DataSource is DataView)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataView).ToTable();
			}
			else if (this.GridMembers.Grid.DataSource is DataTable)
			{
				dataTable = this.GridMembers.Grid.DataSource as DataTable;
			}
			else if (this.GridMembers.Grid.DataSource is DataSet)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataSet).Tables[this.GridMembers.Grid.DataMember];
			}

			if (dataTable != null)
			{
				foreach (SelectedRecord selectedRecord in this.GridMembers.Grid.Table.SelectedRecords)
				{
					if (dataTable.Rows.Count > 0)
					{
						DataRow dataRow = dataTable.Rows[selectedRecord.GetSourcePosition()];
						// Each item is stored with its source position, so the handler knows where
						// every selected row sits before it reorders them.
						ae.Items.Add(dataRow, selectedRecord.GetSourcePosition());
					}
				}
			}
			else
			{
				foreach (SelectedRecord selectedRecord in this.GridMembers.Grid.Table.SelectedRecords)
				{
					ae.Items.Add(selectedRecord.Record.GetData(), selectedRecord.GetSourcePosition());
				}
			}
			// The move args have no TargetList because the rows stay in the members grid.
			ae.SourceList = this.GridMembers.Grid;
			this.OnMoveSelectedUp(this.GridMembers.Grid, ae);
		}
		/// <summary>
		/// Mirror of buttonUp_Click that raises MoveSelectedDown and re-enables Up.
		/// </summary>
		private void buttonDown_Click(object sender, EventArgs e)
		{
			if (this.readOnlyEnabled)
			{
				return;
			}
			this.buttonUp.Enabled = true;
			GridItemMovedEventArgs ae = new GridItemMovedEventArgs();
			DataTable dataTable = null;
			if (this.GridMembers.Grid.DataSource is DataView)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataView).ToTable();
			}
			else if (this.GridMembers.Grid.DataSource is DataTable)
			{
				dataTable = this.GridMembers.Grid.DataSource as DataTable;
			}
			else if (this.GridMembers.Grid.DataSource is DataSet)
			{
				dataTable = (this.GridMembers.Grid.DataSource as DataSet).Tables[this.GridMembers.Grid.DataMember];
			}

			if (dataTable != null)
			{
				foreach (SelectedRecord selectedRecord in this.GridMembers.Grid.Table.SelectedRecords)
				{
					if (dataTable.Rows.Count > 0)
					{
						DataRow dataRow = dataTable.Rows[selectedRecord.GetSourcePosition()];
						ae.Items.Add(dataRow, selectedRecord.GetSourcePosition());
					}
				}
			}
			else
			{
				foreach (SelectedRecord selectedRecord in this.GridMembers.Grid.Table.SelectedRecords)
				{
					ae.Items.Add(selectedRecord.Record.GetData(), selectedRecord.GetSourcePosition());
				}
			}
			ae.SourceList = this.GridMembers.Grid;
			this.OnMoveSelectedDown(this.GridMembers.Grid, ae);
		}
		/// <summary>
		/// Runs once the control loads and the designer values have been applied. Button states are
		/// computed last, after the up/down layout and column widths are settled.
		/// </summary>
		private void DuelGridSelectionControl_Load(object sender, EventArgs e)
		{
			showHideUpDown();
			this.GrowAnyHiddenColumns();
			this.UpdateButtonStates();
		}
		private void GrowAnyHiddenColumns()
		{
			this.GridNonMembers.GrowAnyHiddenColumns();
			this.GridMembers.GrowAnyHiddenColumns();
		}
		/// <summary>
		/// A cell starting to edit on either grid raises ItemChanging with empty args. Subscribers
		/// get the grid table control as sender and no item data.
		/// </summary>
		private void Grid_TableControlCurrentCellStartEditing(object sender, GridTableControlCancelEventArgs e)
		{
			this.OnItemChanging(sender, new GridItemsChangedEventArgs());
		}
		/// <summary>
		/// A current-cell change on either grid raises ItemChanged with empty args.
		/// </summary>
		private void Grid_TableControlCurrentCellChanged(object sender, GridTableControlEventArgs e)
		{
			this.OnItemChanged(sender, new GridItemsChangedEventArgs());
		}
		private void headerRowHeightToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.AutosizeHeaderRowHeight();
		}

		private void columnWidthsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.AutosizeColumnWidths();
		}

		private void headerRowHeightAndColumnWidthsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.AutosizeHeaderRowHeight();
			this.AutosizeColumnWidths();
		}

		/// <summary>
		/// Stores the control the menu opened over, so the shared menu items know which grid to
		/// resize.
		/// </summary>
		private void gridContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			this.gridContextMenuStrip.Tag = ((ContextMenuStrip)sender).SourceControl;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Attaches every grid, menu and paging handler. unhookEvents detaches the same grid and
		/// menu handlers during Dispose.
		/// </summary>
		private void hookEvents()
		{
			GridNonMembers.Grid.SelectedRecordsChanged += Grid_SelectedRecordsChanged;
			GridMembers.Grid.SelectedRecordsChanged += new SelectedRecordsChangedEventHandler(this.Grid_SelectedRecordsChanged);

			this.GridNonMembers.Grid.TableControl.CellDoubleClick += new GridCellClickEventHandler(this.TableControl_CellDoubleClick);
			this.GridMembers.Grid.TableControl.CellDoubleClick += new GridCellClickEventHandler(this.TableControl_CellDoubleClick);

			this.GridNonMembers.Grid.TableControlCurrentCellChanged += new GridTableControlEventHandler(this.Grid_TableControlCurrentCellChanged);
			this.GridMembers.Grid.TableControlCurrentCellChanged += new GridTableControlEventHandler(this.Grid_TableControlCurrentCellChanged);

			this.GridNonMembers.Grid.TableControlCurrentCellStartEditing += new GridTableControlCancelEventHandler(this.Grid_TableControlCurrentCellStartEditing);
			this.GridMembers.Grid.TableControlCurrentCellStartEditing += new GridTableControlCancelEventHandler(this.Grid_TableControlCurrentCellStartEditing);

			this.gridContextMenuStrip.Opening += new CancelEventHandler(this.gridContextMenuStrip_Opening);

			AddNavigateHandlers(MembersPagingControl);
			AddNavigateHandlers(NonMembersPagingControl);
		}

		/// <summary>
		/// Both paging controls share these two handlers, which find the right PagingHelper through
		/// mHelperLookup.
		/// </summary>
		private void AddNavigateHandlers(PagingControl aPagingControl)
		{
			aPagingControl.BeforeNavigate += OnBeforeNavigate;
			aPagingControl.AfterNavigate += OnAfterNavigate;
		}

		/// <summary>
		/// Gives back the sort columns saved before the page changed.
		/// </summary>
		private void OnAfterNavigate(object aSender, PagingEventArgs aPagingEventArgs)
		{
			mHelperLookup[(PagingControl)aSender].RestoreSortedColumns();
		}

		/// <summary>
		/// Saves the sort columns and clears them before the page changes.
		/// </summary>
		private void OnBeforeNavigate(object aSender, PagingEventArgs aPagingEventArgs)
		{
			mHelperLookup[(PagingControl)aSender].ClearSortedColumns();
		}

		/// <summary>
		/// Each step checks for null first, so it can run while the lists or their table controls
		/// are partly torn down. Removing a delegate that was never added does nothing.
		/// </summary>
		private void unhookEvents()
		{
			if (this.GridMembers != null && GridMembers.Grid != null)
			{
				if (this.GridMembers.Grid.TableControl != null)
				{
					this.GridMembers.Grid.TableControl.CellDoubleClick -= new GridCellClickEventHandler(this.TableControl_CellDoubleClick);
				}
				this.GridMembers.Grid.SelectedRecordsChanged -= new SelectedRecordsChangedEventHandler(this.Grid_SelectedRecordsChanged);
				this.GridMembers.Grid.TableControlCurrentCellChanged -= new GridTableControlEventHandler(this.Grid_TableControlCurrentCellChanged);
				this.GridMembers.Grid.TableControlCurrentCellStartEditing -= new GridTableControlCancelEventHandler(this.Grid_TableControlCurrentCellStartEditing);
			}
			if (this.GridNonMembers != null && GridNonMembers.Grid != null)
			{
				GridNonMembers.Grid.SelectedRecordsChanged -= Grid_SelectedRecordsChanged;
				if (this.GridNonMembers.Grid.TableControl != null)
				{
					this.GridNonMembers.Grid.TableControl.CellDoubleClick -= new GridCellClickEventHandler(this.TableControl_CellDoubleClick);
				}
				this.GridNonMembers.Grid.TableControlCurrentCellChanged -= new GridTableControlEventHandler(this.Grid_TableControlCurrentCellChanged);
				this.GridNonMembers.Grid.TableControlCurrentCellStartEditing -= new GridTableControlCancelEventHandler(this.Grid_TableControlCurrentCellStartEditing);
			}

			if (this.gridContextMenuStrip != null)
			{
				this.gridContextMenuStrip.Opening -= new CancelEventHandler(this.gridContextMenuStrip_Opening);
			}
		}

		/// <summary>
		/// Moves the current cell to row index 1, column index 1, only when the grid has records.
		/// </summary>
		private static void highlightFirstRow(GridGroupingControl aGrid)
		{
			if (aGrid.Table.Records.Count > 0)
			{
				aGrid.TableControl.CurrentCell.MoveTo(1, 1);
			}
		}

		/// <summary>
		/// Hides the up/down buttons by removing them from their flow panel and setting the panel
		/// width to 0, so it takes no room. Showing them re-adds any that are missing and copies
		/// the width of the add/remove button panel.
		/// </summary>
		private void showHideUpDown()
		{
			if (this.m_upDownButtonVisible == false)
			{
				if (this.flowLayoutPanel2.Controls.Contains(this.buttonUp))
				{
					this.flowLayoutPanel2.Controls.Remove(this.buttonUp);
					this.buttonUp.Visible = false;
				}
				if (this.flowLayoutPanel2.Controls.Contains(this.buttonDown))
				{
					this.flowLayoutPanel2.Controls.Remove(this.buttonDown);
					this.buttonDown.Visible = false;
				}
				this.flowLayoutPanel2.Width = 0;
			}
			else
			{
				if (!this.flowLayoutPanel2.Controls.Contains(this.buttonUp))
				{
					this.flowLayoutPanel2.Controls.Add(this.buttonUp);
					this.buttonUp.Visible = true;
				}
				if (!this.flowLayoutPanel2.Controls.Contains(this.buttonDown))
				{
					this.flowLayoutPanel2.Controls.Add(this.buttonDown);
					this.buttonDown.Visible = true;
				}
				this.flowLayoutPanel2.Width = this.flowLayoutPanel.Width;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
		protected override void Dispose(bool disposing)
		{
			// Both components.Dispose and superToolTip.Dispose run only when components is not
			// null.
			if (disposing && (components != null))
			{
				components.Dispose();

				this.superToolTip.Dispose();
			}

			// Handlers are unhooked and data sources released only when disposing is true.
			if (disposing)
			{
				this.unhookEvents();
			}

			// Setting each grid's DataSource to null drops its binding.
			if (disposing && this.groupingFilteredListMembers != null && this.groupingFilteredListMembers.Grid != null)
			{
				this.groupingFilteredListMembers.Grid.DataSource = null;
			}
			if (disposing && this.groupingFilteredListNonMembers != null && this.groupingFilteredListNonMembers.Grid != null)
			{
				this.groupingFilteredListNonMembers.Grid.DataSource = null;
			}
			
			base.Dispose(disposing);
		}



		#endregion

		/// <summary>
		/// Holds one grid's sort columns across a page change. ClearSortedColumns must come before
		/// RestoreSortedColumns each time. Restore puts the saved columns back in their original
		/// order and then empties the list.
		/// </summary>
		private class PagingHelper
		{
			private readonly List<SortColumnDescriptor> mColumns;
			private readonly GroupingFilteredList mGrid;

			public PagingHelper(GroupingFilteredList aGrid)
			{
				mColumns = new List<SortColumnDescriptor>();
				mGrid = aGrid;
			}

			public void ClearSortedColumns()
			{
				// AddRange appends rather than replaces, so two clears in a row without a restore
				// keep both sets of columns.
				mColumns.AddRange(GridSortedColumns.Cast<SortColumnDescriptor>());
				GridSortedColumns.Clear();
			}

			public void RestoreSortedColumns()
			{
				GridSortedColumns.AddRange(mColumns.ToArray());
				mColumns.Clear();
			}

			/// <summary>
			/// Reads the live SortedColumns collection of the grid's table descriptor each time, so
			/// changes here act on the grid directly.
			/// </summary>
			private SortColumnDescriptorCollection GridSortedColumns
			{
				get
				{
					return mGrid.Grid.TableDescriptor.SortedColumns;
				}
			}
		}
	}
}
