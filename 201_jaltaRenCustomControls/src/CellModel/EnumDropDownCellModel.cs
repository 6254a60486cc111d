/*
 * Sets up an exclusive drop-down cell over a list of enum choices, recording the column, the
 * default value and the cell type it reports. For each grid control it creates an
 * EnumDropDownCellModelRenderer over the same choices.
 */
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;


namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Summary description for EnumDropDownCellModel.
    /// </summary>
    public class EnumDropDownCellModel : DynamicDropDownCellModel
	{
        private Type m_CellType;

        public override Type GetCellType
        {
            get { return m_CellType; }
        }

        public EnumDropDownCellModel(GridModel aGrid, int columnIndex, List<Enum> choices, string cellTypeName, Type cellType, Object defaultValue)
            : base(aGrid,GridDropDownStyle.Exclusive,cellTypeName)
        {
            this.DefaultValue = defaultValue;
            this.ColumnIndex = columnIndex;
            this.Choices = choices;
            m_CellType = cellType;
        }

        #region GridCellModelBase Members

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            // The renderer uses this ChoiceConverter, when one is set, to turn typed text back
            // into an enum value.
            return new EnumDropDownCellModelRenderer(control, this, Choices) { ChoiceConverter = ChoiceConverter };
        } 

        #endregion
    }
}
