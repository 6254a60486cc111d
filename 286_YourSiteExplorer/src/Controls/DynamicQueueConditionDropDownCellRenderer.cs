/*
 * A localized enum drop-down renderer whose OnValidate always returns true, so every cell value is
 * accepted without the base validation.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Controls
{
    public class DynamicQueueConditionDropDownCellRenderer<T> : LocalizedEnumCellRenderer<T>
    {
        public DynamicQueueConditionDropDownCellRenderer(GridControlBase aGrid, GridCellModelBase aCellModel)
            : base(aGrid, aCellModel, false)
        {

        }

        protected override bool OnValidate()
        {
            return true;
        }

    }
}
