using System;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Defines the interface of a cell model that is capable of dynamically changing the cell type
    /// of the displayed cells based on the master grid
    /// 
    /// Note: we relied heavily on the GridTableCellStyleInfo (version of style info that has a mappings to a particular
    /// datatype. To use this cell the grid needs the appropriate data mapping (not done by default (you need to add data mappins for this object))
    /// </summary>
    public interface IDynamicCellType
    {
        /// <summary>
        /// Gets or sets the column index.
        /// </summary>
        /// <value>The column index.</value>
        int ColumnIndex { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        object DefaultValue { get; set; }

        /// <summary>
        /// Gets the name of the cell type.
        /// </summary>
        /// <value>The name of the cell type.</value>
        string GetCellTypeName { get;}

        /// <summary>
        /// Gets the type of the cell value.
        /// </summary>
        /// <value>The type of the cell value.</value>
        Type GetCellType { get;  }

        /// <summary>
        /// Updates the type of the cell.
        /// </summary>
        /// <param name="masterType">Type of the master.</param>
        /// <param name="style">The style.</param>
        void UpdateCellType(Type masterType, GridTableCellStyleInfo style);

    }
}
