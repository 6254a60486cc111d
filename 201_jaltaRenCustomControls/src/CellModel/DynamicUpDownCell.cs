using System;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.CustomControls.CellModel
{
    #region CellModel

    /// <summary>
    /// Defines a CellModel for a simple spin-button (\/) that can be dragged into changing
    /// the number that represents the control value
    /// </summary>
    public class DynamicUpDownCellModel : CustomPercentageUpDownCellModel, IDynamicCellType
    {
        /// <summary>
        /// Set only in the constructor. It is compared against the master type in UpdateCellType.
        /// </summary>
        System.Type m_cellType;
        /// <summary>
        /// Constructor for DynamicUpDownCellModel.
        /// </summary>
        /// <param name="aGrid">The <see cref="GridModel"/>.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="cellType">Type of the cell.</param>
        public DynamicUpDownCellModel(GridModel aGrid, int columnIndex, System.Type cellType)
            : base(aGrid)
        {
            ColumnIndex = columnIndex;
            m_cellType = cellType;
        }

        #region Methods (1)

        public override GridCellRendererBase CreateRenderer(GridControlBase aGrid)
        {
            return new DynamicUpDownCellRenderer(aGrid, this);
        }

        #endregion Methods 
       #region IDynamicCellType Members



        /// <summary>
        /// Gets or sets the index of the column.
        /// </summary>
        /// <value>The index of the column.</value>
        
        public int ColumnIndex { get; set; }
        
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue { get; set; }

        /// <summary>
        /// Gets the name of the cell type.
        /// </summary>
        /// <value>The name of the cell type.</value>
        
        public string GetCellTypeName
        {
            get
            {
                // This fixed name is written into style.CellType. It must match the key under
                // which this model is registered in the grid.
                return "DynamicUpDownCellModel";
            }
        }

        /// <summary>
        /// Gets the type of the cell.
        /// </summary>
        /// <value>The type of the cell.</value>
        
        public System.Type GetCellType
        {
            get
            {
                return m_cellType;
            }
        }


        /// <summary>
        /// Updates the type of the cell.
        /// </summary>
        /// <param name="masterType">Type of the master.</param>
        /// <param name="style">The style.</param>
        
        public void UpdateCellType(System.Type masterType, GridTableCellStyleInfo style)
        {
            // Only cells whose master type equals the constructor's cellType are switched to this
            // model. That type must not be null.
            if (GetCellType.Equals(masterType))
            {
                style.CellType = GetCellTypeName;
            }
        }

        #endregion
    }

    #endregion CellModel 

    #region CellRenderer

    /// <summary>
    /// Handles Rendering of DynamicUpDownCellModel
    /// </summary>
    public class DynamicUpDownCellRenderer : CustomPercentageUpDownCellRenderer
    {
        /// <summary>
        /// No behaviour is added beyond the percentage spin renderer. The class exists so the
        /// dynamic model has its own renderer type.
        /// </summary>
        public DynamicUpDownCellRenderer(GridControlBase aGrid, GridCellModelBase aModel) : base(aGrid, aModel)
        {
        }
    }
    #endregion CellRenderer 
}
