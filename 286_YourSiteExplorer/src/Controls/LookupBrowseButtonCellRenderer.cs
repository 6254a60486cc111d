/*
 * Renders a grid cell that shows an entity name in place of its stored Guid or string, looked up
 * from the model's source list. The text box is disabled, so the value changes only through the
 * browse button. Each view pass first offers the style to the model's
 * CellRendererPrepareViewStyleInfo handlers, which can mark it handled. The Return key is turned
 * into a click of that button for the grid's current cell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace YourSiteExplorer.Controls
{
	/// <summary>
	/// Work Class that allows the user to enter and validate a value againt the 
    /// existing list of entities
	/// </summary>
	public class LookupBrowseButtonCellRenderer<T, C> : ButtonEditCellRenderer
		where T: EntityCollection<T, C>, new()
		where C : Entity<C>
	{
		#region constructors

		public LookupBrowseButtonCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel, Func<IBindingList> sourceList)
			: base(grid, cellModel)
		{
			// The model must be a LookupBrowseButtonCellModel with the same T and C; otherwise
			// this field is null and the later calls on it throw.
			this.mCellModel = cellModel as LookupBrowseButtonCellModel<T, C>;
			base.DisableTextBox = true;
		}

		public override object ControlValue
		{
			get
			{
				return base.ControlValue;
			}
			// The assigned value is ignored; the control always takes the current style's cell
			// value.
			set
			{
				base.ControlValue = base.CurrentStyle.CellValue;
			}
		}

		public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
		{
			base.OnPrepareViewStyleInfo(e);

			LookupCellRendererPrepareViewStyleInfoEventArgs lStyleInfoEventArgs = new LookupCellRendererPrepareViewStyleInfoEventArgs(e);
			this.mCellModel.OnCellRendererPrepareViewStyleInfo(this, lStyleInfoEventArgs);

            // The lookup runs only when no handler set Handled; both branches act alike, and the
            // tip shows any style error in place of the name.
            if (!lStyleInfoEventArgs.Handled && e.Style.CellValue is Guid)
            {
                e.Style.CellValue = LookupBrowseButtonCellUtil.GetEntityName(mCellModel.mSourceList(), e.Style, this.mCellModel.BoundPropertyName);
                e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error)
                                          ? e.Style.CellValue.ToString()
                                          : e.Style.Error;
            }
            else if (!lStyleInfoEventArgs.Handled && e.Style.CellValue is string)
            {
                e.Style.CellValue = LookupBrowseButtonCellUtil.GetEntityName(mCellModel.mSourceList(), e.Style, this.mCellModel.BoundPropertyName);
                e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error)
                                          ? e.Style.CellValue.ToString()
                                          : e.Style.Error;
            }
		}

        #endregion

        #region Methods

        #region grid rendering

        protected override void InitializeControlText(object controlValue)
		{
			// The passed value is ignored in favour of the style's cell value, as in the
			// ControlValue setter.
			base.InitializeControlText(base.CurrentStyle.CellValue);
		}

		#endregion

		#region keyboardstuff

		/// <summary>
		/// Override to allow return key to invoke our button
		/// </summary>
		protected override bool ProcessKeyEventArgs(ref Message m)
		{
			KeyEventArgs lArgs = new KeyEventArgs((Keys)((int)(long)m.WParam | (int)Control.ModifierKeys));
			if (m.Msg == 256 && (lArgs.KeyCode == Keys.Return || lArgs.KeyCode == Keys.Return))
			{
                // Gets the current cell's row and column through the active grid view and raises
                // the model's button click for them; returning true keeps the key from further
                // processing.
                var gridControlBase = (GridTableControl) ((GridSubComponent) mCellModel.Grid.ActiveGridView.CurrentCell).Grid;
                var aCellLocation = ((GridModel)gridControlBase.Model).CurrentCellInfo;
			    mCellModel.RaiseButtonClick(new ButtonEditCellClickedEventArgs(aCellLocation.RowIndex, aCellLocation.ColIndex));
				return true;
			}
			else
				return base.ProcessKeyEventArgs(ref m);
		}

		#endregion

		#endregion

		#region member variables

		private LookupBrowseButtonCellModel<T, C> mCellModel;
		#endregion
	}
}
