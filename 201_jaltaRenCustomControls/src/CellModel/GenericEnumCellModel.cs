using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// A combo box cell that shows the members of the enum T: the base that the enum cell models
    /// (LocalizedEnumCellModel) share, so a page can hold any of them.
    /// </summary>
    public abstract class GenericEnumCellModel<T> : GridComboBoxCellModel
    {
        protected GenericEnumCellModel(GridModel aGrid)
            : base(aGrid)
        {
        }
    }
}
