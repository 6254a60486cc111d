/*
 * Renders and edits cells of a DualLookupBrowseButtonCellModel. On each paint it lets the model's
 * CellRendererPrepareViewStyleInfo subscribers act first and, unless they handle it, replaces a
 * Guid or Guid-string cell value with the entity name found through
 * DualLookupBrowseButtonCellUtil. The editing control's text always comes from the current style's
 * cell value rather than from the value passed in. Pressing Return in the cell raises the model's
 * button click instead of reaching the base key handling.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CustomControls;

using jaltaRen.Configuration;
using YourSiteExplorer.Dialogs;

namespace YourSiteExplorer.Controls
{
    public class DualLookupBrowseButtonCellRenderer : ButtonEditCellRenderer
    {
        private DualLookupBrowseButtonCellModel m_cellModel;

        public DualLookupBrowseButtonCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel)
            : base(grid, cellModel)
        {
            // The as cast leaves m_cellModel null when another model type is passed. The paint and
            // key handlers here need a DualLookupBrowseButtonCellModel.
            m_cellModel = cellModel as DualLookupBrowseButtonCellModel;
            DisableTextBox = true;
        }

        public override object ControlValue
        {
            get
            {
                return base.ControlValue;
            }
            set
            {
                // The assigned value is ignored; the control value is always reset from the
                // current style's cell value.
                base.ControlValue = base.CurrentStyle.CellValue;
            }
        }

        /// <summary>
        /// Customize the style before grid draw the cell
        /// </summary>
        /// <param name="e"></param>
        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            //Access our base onPrepareViewStyleInfo
            base.OnPrepareViewStyleInfo(e);

            //Initialize a LookupCellRendererPrepareViewStyleInfoEventArgs event
            LookupCellRendererPrepareViewStyleInfoEventArgs args = new LookupCellRendererPrepareViewStyleInfoEventArgs(e);

            //trigger LookupCellRendererPrepareViewStyleInfoEventArgs event to let other register client
            //give some customize "prefix" text
            m_cellModel.OnCellRendererPrepareViewStyleInfo(this, args);

            // Example: a cell holding the Guid of an entity named Sales shows Sales, and its
            // tooltip is Sales unless the style has an Error, which is shown instead. Values of
            // other types are left as they are.
            if (!args.Handled && e.Style.CellValue is Guid)
            {
                e.Style.CellValue = DualLookupBrowseButtonCellUtil.GetEntityName(m_cellModel.m_columnDesc, e.Style, m_cellModel.BoundPropertyName);
                e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;
            }
            else if (!args.Handled && e.Style.CellValue is string)
            {
                e.Style.CellValue = DualLookupBrowseButtonCellUtil.GetEntityName(m_cellModel.m_columnDesc, e.Style, m_cellModel.BoundPropertyName);
                e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;
            }
        }

        protected override void InitializeControlText(object controlValue)
        {
            base.InitializeControlText(base.CurrentStyle.CellValue);
        }

        /// <summary>
        /// When user pressing Return key, popup a dialog for user answering
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // The key code is ORed with the modifier keys held at this moment. Because KeyCode
            // strips modifiers, Shift or Ctrl with Return triggers too. Only a key-down message
            // (256) is intercepted.
            KeyEventArgs e = new KeyEventArgs((Keys)((int)m.WParam | (int)System.Windows.Forms.Control.ModifierKeys));
            if (m.Msg == 256)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                {
                    GridTableControl control = (GridTableControl)m_cellModel.Grid.ActiveGridView.CurrentCell.Grid;
                    GridCurrentCellInfo currentCellInfo = control.Model.CurrentCellInfo;

                    // The click is raised for the current cell's row and column, and returning
                    // true marks the key as consumed.
                    m_cellModel.RaiseDualButtonClick(new DualLookupButtonEditCellClickedEventArgs(currentCellInfo.RowIndex, currentCellInfo.ColIndex));
                    return true;
                }
            }
            return base.ProcessKeyEventArgs(ref m);
        }
    }
}
