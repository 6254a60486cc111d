/*
 * Renders a drop-down cell whose popup is the model's shared embedded grid. OnInitialize takes
 * that grid, wires the popup handler and preselects the row that matches the parent cell's value,
 * all before the base initialization. CreateInnerControl then returns that same grid and attaches
 * a cell-click handler. Drawing is handed to LookupCellUtil.DrawEntityName with a media server
 * collection filtered to device media and ordered by name.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	public class DropDownGridCellRenderer : GridDropDownGridCellRenderer
	{
		private GridControlBase grid;

		public DropDownGridCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
			: base(grid, cellModel)
		{
			// disable the textbox
			this.DisableTextBox = true;
			this.DropDownButton = new GridCellComboBoxButton(this);
			// The field stays null until OnInitialize copies the model's embedded grid into it;
			// CreateInnerControl reads it.
			this.grid = null;
		}

		protected override void OnDraw(System.Drawing.Graphics g, System.Drawing.Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{

			LookupCellUtil.DrawEntityName(new MediaServerCollection().WhereIsDeviceMediaOnly().OrderBy(MediaServerBase.Properties.Name),
				style, delegate(string aEntityName, System.Drawing.Font aFont, System.Drawing.Brush aBrush, System.Drawing.StringFormat aStringFormat)
				{
					g.DrawString(aEntityName, aFont, aBrush, clientRectangle, aStringFormat);
					// The drawn name also becomes the cell's tooltip text.
					style.CellTipText = aEntityName;
				});
		}

		protected override void OnInitialize(int rowIndex, int colIndex)
		{
			// Set before SetSelectedRecord runs, because that method reads this field.
			grid = ((DropDownGridCellModel)Model).EmbeddedGrid;
			grid.Dock = DockStyle.Fill;
			// The handler is removed before it is added, so the popup event keeps a single
			// subscription.
			this.PopupControlContainer.Popup -= new EventHandler(this.PopupControlContainer_Popup);
			this.PopupControlContainer.Popup += new EventHandler(this.PopupControlContainer_Popup);
			SetSelectedRecord(rowIndex, colIndex);
			base.OnInitialize(rowIndex, colIndex);
		}

		private void SetSelectedRecord(int rowIndex, int colIndex)
		{
			int colIndex1 = 0;
			// Earlier selections are cleared so that only the matched row, if any, stays selected.
			grid.Model.Selections.Clear();

			// Sedates loses focus on the default row. For ex. row 0
			// So, we have scroll to cell to retain focussed 0 th row
			if (grid.Model.RowCount > 0)
				grid.Model.ScrollCellInView(
				GridRangeInfo.Row(0), GridScrollCurrentCellReason.MoveTo);

			// Finds the column whose row-0 value equals ColumnMappingName; if none matches,
			// colIndex1 stays 0.
			for (int col = 0; col <= grid.Model.ColCount; col++)
			{
				if (grid.Model[0, col].CellValue.ToString() ==
					((DropDownGridCellModel)this.Model).ColumnMappingName)
				{
					colIndex1 = col;
					break;
				}
			}

			// Each row is compared as a string against the parent cell's value, and row 0 is
			// included in the scan. The first match is selected and scrolled into view. A null on
			// either side never matches.
			for (int row = 0; row <= grid.Model.RowCount; row++)
			{
				if (((DropDownGridCellModel)this.Model).ParentGrid[rowIndex, colIndex].CellValue != null &&
					grid.Model[row, colIndex1].CellValue != null &&
					((DropDownGridCellModel)this.Model).ParentGrid[rowIndex, colIndex].CellValue.ToString() ==
					grid.Model[row, colIndex1].CellValue.ToString())
				{
					grid.Model.Selections.Add(GridRangeInfo.Row(row));
					grid.Model.ScrollCellInView(
						GridRangeInfo.Row(row), GridScrollCurrentCellReason.MoveTo);
					break;
				}
			}
		}

		private void PopupControlContainer_Popup(object sender, EventArgs e)
		{
		}

		protected override void InitializeDropDownContainer()
		{
			base.InitializeDropDownContainer();
			this.DropDownContainer.IgnoreDialogKey = true;
		}

		/// <summary>
		/// Returns the shared embedded grid instead of making a new one. The cell-click handler is
		/// removed before it is added, so it is attached once.
		/// </summary>
		protected override System.Windows.Forms.Control CreateInnerControl(out GridControlBase grid)
		{
			grid = this.grid;
			grid.CellClick -= new GridCellClickEventHandler(grid_CellClick);
			grid.CellClick += new GridCellClickEventHandler(grid_CellClick);
			grid.Dock = DockStyle.Fill;
			grid.CausesValidation = false;

			return grid;
		}

		void grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			// Header clicks keep the popup open; a click on any other cell closes it with
			// PopupCloseType.Done.
			if ((sender as GridControlBase).Model[e.RowIndex, e.ColIndex].CellType != GridCellTypeName.Header)
				HideGrid();
		}

		public void ShowGrid()
		{
			this.PopupControlContainer.ShowPopup(new Point(0, 0));
		}
		public void HideGrid()
		{
			this.PopupControlContainer.HidePopup(Syncfusion.Windows.Forms.PopupCloseType.Done);
		}
	}
}
