/*
 * Sets up an editable drop-down cell whose list holds enum choices but whose typed text may also
 * be a plain integer. It records the column, the default value and the cell type it reports, and
 * for each grid control creates an IntDropDownCellModelRenderer over the same choices.
 */
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;


namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Summary description for IntDropDownCellModel.
    /// </summary>
    public class IntDropDownCellModel : DynamicDropDownCellModel
	{
        private Type m_CellType;

        public override Type GetCellType
        {
            get { return m_CellType; }
        }

        /// <summary>
        /// Shorter form that reports int as the cell type.
        /// </summary>
        public IntDropDownCellModel(GridModel aGrid, int columnIndex, List<Enum> choices, string cellTypeName, Object defaultValue)
            :this(aGrid,  columnIndex,  choices,  cellTypeName,  typeof(int), defaultValue)
        {
        }

        public IntDropDownCellModel(GridModel aGrid, int columnIndex, List<Enum> choices, string cellTypeName, Type cellType, Object defaultValue)
            : base(aGrid, GridDropDownStyle.Editable, cellTypeName)
        {
            this.DefaultValue = defaultValue;
            this.ColumnIndex = columnIndex;
            this.Choices = choices;
            m_CellType = cellType;
        }

        #region GridSlotModelBase Members

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            // Unlike the enum drop-down, this renderer is given no ChoiceConverter.
            return new IntDropDownCellModelRenderer(control, this, Choices);
        }

        #endregion
    }
}
