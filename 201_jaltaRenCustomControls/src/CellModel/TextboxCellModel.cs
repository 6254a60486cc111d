using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class TextBoxCellModel : GridTextBoxCellModel, IDynamicCellType
    {
        /// <summary>
        /// Gets or sets the column index.
        /// </summary>
        /// <value>The column index.</value>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue {
            get
            {
                return string.Empty;
            }
            // The assigned value is discarded, so DefaultValue is always an empty string.
            set
            {
            }
        }

        private string m_cellTypeName;

        /// <summary>
        /// Gets the name of the cell type.
        /// </summary>
        /// <value>The name of the cell type.</value>
        public string GetCellTypeName
        {
            get
            {
                return m_cellTypeName;
            }
        }


        /// <summary>
        /// Gets the type of the cell value.
        /// </summary>
        /// <value>The type of the cell value.</value>
        public Type GetCellType
        {
            get
            {
                return typeof(string);
            }
        }


        /// <summary>
        /// Updates the type of the cell.
        /// </summary>
        /// <param name="masterType">Type of the master.</param>
        /// <param name="style">The style.</param>
        public void UpdateCellType(Type masterType, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfo style)
        {
            // The style is switched only when the master column holds strings. For any other type
            // the style keeps its current cell type.
            if (GetCellType == masterType)
                style.CellType = GetCellTypeName;
        }

        #region Constructor
        public TextBoxCellModel(GridModel grid, int columnIndex, string cellTypeName)
            : base(grid)
        {
            ColumnIndex = columnIndex;
            // UpdateCellType writes this name into style.CellType, which selects a cell model by
            // name. It should therefore match the name this model is registered under.
            m_cellTypeName = cellTypeName;
        }
        #endregion
    }
}
