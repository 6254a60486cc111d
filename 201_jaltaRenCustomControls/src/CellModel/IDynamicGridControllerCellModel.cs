using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    #region IDynamicGridControllerCellModel Interface

    /// <summary>
    /// Defines the interface of a cell model that when added to the model column adds a column for the display grid controller
    /// </summary>
    public interface IDynamicGridControllerCellModel
    {
        int ColumnIndex { get; set; }

        /// <summary>
        /// Gives the data type the controller column should map for the given object.
        /// </summary>
        Type GetDataTypeMapping(object obj);
    }
    #endregion
}
