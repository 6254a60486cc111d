/*
 * A lookup-browse cell renderer for DynamicCallVariableLookupCellModel that adds no behaviour of
 * its own. The constructor forwards the grid, model and source list to the base, and ControlValue
 * passes reads and writes straight through to the base property.
 */
using System;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Controls
{
    public class DynamicCallVariableLookupCellRenderer<T, C> : LookupBrowseButtonCellRenderer<T, C>
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        public DynamicCallVariableLookupCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel, Func<System.ComponentModel.IBindingList> sourceList)
            : base(grid, cellModel, sourceList)
        {
        }

        public override object ControlValue
        {
            get
            {
                return base.ControlValue;
            }
            set
            {
                base.ControlValue = value;
            }
        }
    }
}
