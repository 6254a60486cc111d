/*
 * Shows the charge bands of one rate in an editable grid and lets the user switch between a basic
 * and an advanced set of columns from a Views drop-down. SetParentRate must run before LoadState,
 * DisplayColumns or AddRowToGrid, because they use the parent rate with no null check. LoadState
 * takes the bands from that rate. For a new rate only, it also keeps page state under the data
 * source container ID to remember the chosen view. That state is reset after a save that reports
 * no errors and no broken rules. Negative time spans and decimals are drawn greyed as their type's
 * default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Reflection;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
	public class ChargeBandCategoryPage : CategoryPageBase
	{
		#region Construction

		#region Static Constructor

		static ChargeBandCategoryPage()
		{
			// The basic view shows one cost per minute with its interval. These static lists are
			// shared by every page and are used both as menu Tags and as the reference for the
			// view check.
			mBasicViewColumns = new List<String>() { "TimeSlotRefId",
													 "CostPerMinute",
													 "CostInterval" };

			// The advanced view splits pricing into a first cost and a subsequent increment, each
			// with its own interval.
			mAdvanceViewColumns = new List<String>() { "TimeSlotRefId",
													   "FirstCost",
													   "FirstCostInterval",
													   "SubsequentCostIncrement",
													   "SubsequentCostInterval" };
		}

		#endregion

		public ChargeBandCategoryPage()
		{
			InitializeComponent();

			pagingControl = new PagingControl();
			pagingControl.CurrentPageSize = App.Options.PageSize;

			var viewsButton = new ToolStripDropDownButton(Resources.Views);
			viewsButton.DropDownOpening += OnViewDropDownOpening;
			// Each menu item carries its column list in Tag. OnViewClicked applies that list, and
			// OnViewDropDownOpening compares it with the visible columns to set the check mark.
			viewsButton.DropDownItems.Add(new ToolStripMenuItem(Resources.Basic, null, OnViewClicked) { Tag = mBasicViewColumns });
			viewsButton.DropDownItems.Add(new ToolStripMenuItem(Resources.Advanced, null, OnViewClicked) { Tag = mAdvanceViewColumns });
			groupingFilteredList.ToolStrip.Items.Add(viewsButton);

			// Hooked here so negative values are greyed on every paint of the grid.
			groupingFilteredList.Grid.QueryCellStyleInfo += Grid_OnQueryCellStyleInfo;

			// In device read-only mode, adding and deleting rows are hidden.
			if (App.DeviceReadOnlyEnabled)
			{
				groupingFilteredList.ShowAddButton = false;
				groupingFilteredList.ShowDeleteButton = false;
			}
		}

		#endregion

		#region CategoryPageBase

		public override DisplayLayout PageLayout
		{
			get
			{
				return DisplayLayout.Extended;
			}
		}

		#endregion

		#region IPageStateInfo

		public IPageStateInfo PageStateInfo
		{
			get;set;
		}

		public override void LoadState()
		{
			// Binding is flagged as suspended before the collection is replaced and base.LoadState
			// runs.
			BindingSuspended = true;

			IPageStateInfo pageStateInfo = null;

			// Page state exists only for a new rate: an entry already registered for this
			// container ID is reused, otherwise a fresh one is registered. For an existing rate
			// the short-circuit leaves pageStateInfo null, so PageStateInfo becomes null.
			if (mParentRate.IsNew
				&& !App.TryGetPageStateInfo(DataSourceContainer.ID, out pageStateInfo))
			{
				pageStateInfo = new ChargeBandCategoryPageStateInfo();
				App.AddPageStateInfo(DataSourceContainer.ID, pageStateInfo);
			}

			PageStateInfo = pageStateInfo;

			// Set before base.LoadState runs, so the base works with this rate's bands.
			m_collection = mParentRate.GetChargeBands();

			base.LoadState();
		}

		public override void ResetState()
		{
			base.ResetState();

			// Clearing DataSource lets the DataSource == null check in InitializeGrid pass again
			// on the next load.
			groupingFilteredList.Grid.DataSource = null;
			m_collection = mParentRate.GetChargeBands();
		}

		#endregion

		#region BasePageState

		protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
		{
			base.App_AfterSave(sender, e);

			if (PageStateInfo != null
				&& !e.SaveResponse.HasErrors
				&& !e.SaveResponse.HasBrokenRules)
			{
				//Only reset state on Save is successful --issue #7969
				PageStateInfo.ResetState();
			}
		}

		#endregion

		#region IDataSourcePage

		public override Guid ID
		{
			get
			{
				return App.ChargeBandCategoryIdentifier;
			}
		}

		#endregion

		#region Internal Implementation

		internal void SetParentRate(Rate aRate)
		{
			mParentRate = aRate;
		}

		#endregion

		#region Protected Implementation

		protected override Boolean ViewSupportsEditing()
		{
			return true;
		}

		protected override void InitializeGrid()
		{
			base.InitializeGrid();

			// Columns and grid options are set up only once: before the page is loaded and while
			// no data source is bound. The try/finally makes EndUpdate run even if LoadColumns
			// throws.
			if (!IsLoaded
				&& groupingFilteredList.Grid.DataSource == null)
			{
				groupingFilteredList.Grid.BeginUpdate();

				try
				{
					LoadColumns();

					groupingFilteredList.Grid.TableDescriptor.Name = Resources.ChargeBands;
					groupingFilteredList.Grid.AllowDrop = false;
					groupingFilteredList.ShowSearchToolBar = false;

					//Commit the edits when hover over row.
					groupingFilteredList.Grid.TableControl.ForceCurrentCellMoveTo = false;
					groupingFilteredList.Grid.TableControl.FocusOnMouseDown = false;
				}
				finally
				{
					groupingFilteredList.Grid.EndUpdate(true);
				}
			}
		}

		protected override void InitializeCustomCellModels()
		{
			base.InitializeCustomCellModels();

			// The time slot column gets a lookup cell whose choices come from the time slot lookup
			// list. Its browse dialog lists time slots by name.
			AddLookupBrowseButtonCell(ChargeBand.Properties.TimeSlotRefId.Name,
																	"TimeSlotLookup",
																	new LookupBrowseButtonCellModel<TimeSlotCollection, TimeSlot>(groupingFilteredList.Grid.TableModel,
																																  () => LookupManagerEx.GetLookupValueList<TimeSlotCollection>(),
																																  ChargeBand.Properties.TimeSlotRefId.Name),
																	new BrowseEntityCollectionDialogInfo(Resources.SelectTimeSlotTitle, new string[] { TimeSlot.Properties.Name.Name }));

			((CustomCurrencyUpDownCellModel)(groupingFilteredList.Grid.TableModel.CellModels["CustomCurrencyUpDownCellModel"])).DecimalPlaces = 4;
		}

		#region AfterBindingContextGridCoreViewPage

		public override void SelectFirstRecord()
		{
			//Do Nothing
		}

		#endregion

		#region GridCoreViewPage

		public override void DisplayColumns(DisplayLayout displayLayout)
		{
			base.DisplayColumns(displayLayout);

			// Only a new rate with page state restores the remembered view. For example, after a
			// user picks Advanced, IsBasicViewChecked is false, so a reload shows the five
			// advanced columns. An existing rate always opens in the basic view.
			if (mParentRate.IsNew
				&& PageStateInfo != null)
			{
				if ((PageStateInfo as ChargeBandCategoryPageStateInfo).IsBasicViewChecked)
				{
					ShowColumns(mBasicViewColumns);
				}
				else
				{
					ShowColumns(mAdvanceViewColumns);
				}
			}
			else
				ShowColumns(mBasicViewColumns);
		}

		#endregion

		#region GridCoreEditPage

		protected override void AddRowToGrid(int pos)
		{
			// The new band is tied to the parent rate through RateRefId before it is added to the
			// data source.
			ChargeBand newCategory = ChargeBand.New();
			newCategory.RateRefId = mParentRate.ID;

			DataSourceContainer.DataSource.Add(newCategory);

			// The position of the last record is passed instead of pos, so the new row is handled
			// as the final record.
			base.AddRowToGrid((groupingFilteredList.Grid.Table.Records.Count - 1));
		}

		protected override void OnAfterDeleteRows()
		{
			base.OnAfterDeleteRows();

			//need to re-validate the parent rate after a collection update
			mParentRate.Validate();
		}

		protected override void PopulateGrid()
		{
			//No code in this method.
		}

		protected override void DeleteRows(List<object> gridRowsToDelete)
		{
			try
			{
				groupingFilteredList.Grid.BeginUpdate();

				for (Int32 index = 0; index < gridRowsToDelete.Count; index++)
				{
					// Each selected row must be an IEntity, or the cast throws. Bands are removed
					// from m_collection by ID rather than from the grid directly.
					IEntity currentEntity = (IEntity)gridRowsToDelete[index];

					m_collection.Remove(currentEntity.ID);
				}
			}
			finally
			{
				groupingFilteredList.Grid.EndUpdate(true);
			}
		}

		protected override void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
		{
			// Issue #5443 - Do not update the ad-hoc "SavedState" as there is no underlying Entity
		}

		protected override void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
		{
			// Issue #5443 - Do not update the ad-hoc "SavedState" as there is no underlying Entity
		}

		#endregion

		#endregion

		#region Private Implementation

		#region Events

		#region Grid

		/// <summary>
		/// Only the displayed cell style is changed. For example, a cost of -0.25 is shown as
		/// TypeUtil.Default for decimal, in grey text.
		/// </summary>
		private static void Grid_OnQueryCellStyleInfo(Object aSender, GridTableCellStyleInfoEventArgs aArgs)
		{
			Object value = aArgs.Style.CellValue;

			if (LessThanDefault<TimeSpan>(value)
				|| LessThanDefault<decimal>(value))
			{
				aArgs.Style.CellValue = TypeUtil.Default(value.GetType());
				aArgs.Style.TextColor = SystemColors.GrayText;
			}
		}

		/// <summary>
		/// This is true only when the value is of type T and strictly below default(T). A TimeSpan
		/// of -30 seconds gives true, because Zero compared with it is greater than 0. A decimal 0,
		/// a null, or an int -1 gives false.
		/// </summary>
		private static Boolean LessThanDefault<T>(Object aValue) where T : IComparable
		{
			if (aValue is T)
			{
				T value = default(T);
				return (value.CompareTo(aValue) > 0);
			}

			return false;
		}

		#endregion

		#region Menus

		private void OnViewClicked(Object aSender, EventArgs aArgs)
		{
			var menuItem = (ToolStripMenuItem)aSender;
			var columns = (List<String>)menuItem.Tag;

			ShowColumns(columns);

			// Records whether the visible columns now match the basic list, so DisplayColumns can
			// restore this view. This happens only when page state exists, that is for new rates.
			if (PageStateInfo != null)
			{
				(PageStateInfo as ChargeBandCategoryPageStateInfo).IsBasicViewChecked
					= groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Cast<GridVisibleColumnDescriptor>()
																			   .Select(vc => vc.Name)
																			   .ToList()
																			   .AreEqual(mBasicViewColumns);
			}
		}

		#endregion

		#region Common

		/// <summary>
		/// Replaces the whole visible set with the given columns, in the given order.
		/// </summary>
		private void ShowColumns(IEnumerable<String> aColumns)
		{
			GridVisibleColumnDescriptorCollection visibleColumns = groupingFilteredList.Grid.TableDescriptor.VisibleColumns;

			visibleColumns.Clear();

			foreach (String column in aColumns)
			{
				visibleColumns.Add(column);
			}

			HideGridPopup();
		}

		/// <summary>
		/// Check marks are recomputed each time the menu opens, so they follow the columns actually
		/// visible rather than the last click.
		/// </summary>
		private void OnViewDropDownOpening(Object aSender, EventArgs aArgs)
		{
			var visibleColumns = new List<String>();

			foreach (GridVisibleColumnDescriptor column in groupingFilteredList.Grid.TableDescriptor.VisibleColumns)
			{
				visibleColumns.Add(column.Name);
			}

			ToolStripDropDownButton viewsButton = (ToolStripDropDownButton)aSender;

			foreach (ToolStripMenuItem viewButton in viewsButton.DropDownItems)
			{
				List<String> viewColumns = (List<String>)viewButton.Tag;

				viewButton.Checked = visibleColumns.AreEqual(viewColumns);
			}
		}

		#endregion

		#endregion

		#region Private Members

		private readonly static List<String> mBasicViewColumns;
		private readonly static List<String> mAdvanceViewColumns;

		/// <summary>
		/// Assigned only through SetParentRate and used without a null check.
		/// </summary>
		private Rate mParentRate;

		#endregion

		#endregion

		#region Releasing Members

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// &lt;summary&gt;
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// &lt;/summary&gt;
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeBandCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowGroupByToolBar = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.groupingFilteredList.Size = new System.Drawing.Size(718, 409);
            this.kryptonHeader.Size = new System.Drawing.Size(718, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(718, 22);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "ChargeBandCategoryPage";
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

		#endregion
	}
}
