using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;





namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// display an enumeration of inumtype
    /// but acount for various cell value possibilities
    /// </summary>
    public class IntDropDownCellModelRenderer: DynamicDropDownCellRenderer
	{
        /// <summary>
        /// Lets the user pick an enum choice or type a whole number.
        /// </summary>
        public IntDropDownCellModelRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, List<Enum> choices)
            : base(aGrid, aCellModel, choices)
		{
		}

        #region gridcellrenderer overrides

        public override object ControlValue
        {
            get { return base.ControlValue; }
            set
            {

                // A string becomes an enum name if it matches one, otherwise an int. If neither
                // parses, the raw text is kept.
                if (value is string)
                {
                    String lValue = value as String;
                    /*
                     * now check the string is a valid string representation of an enum
                     */
                    Enum lEnum = ((IntDropDownCellModel)Model).GetStringAsEnum(lValue);
                    if (lEnum != null)
                        base.ControlValue = lEnum.ToString();
                    else
                        /*
                         * check to see if the value is a valid int
                         */
                        try
                        {
                            // Convert.ToInt32 throws on text that is not a number or is out of int
                            // range. The catch then keeps the text as it is.
                            base.ControlValue = Convert.ToInt32(lValue);
                        }
                        catch (Exception lFormatException)
                        {
                            /*
                             * string value, do nothing
                             */
                            base.ControlValue = lValue;
                        }
                }
                else
                    base.ControlValue = value;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Backspace clears the cell when the text is not a number, for example an enum name.
            if (e.KeyCode == Keys.Back)
            {
                double num;
                if (!double.TryParse(TextBox.Text, out num))
                {
                    ControlValue = string.Empty;
                    e.Handled = true;
                    return;
                }
                base.OnKeyDown(e);
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits and backspace get through. When the value is an enum, even these are blocked.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '\b')
            {
                if (this.ControlValue is Enum)
                {
                    e.Handled = true;
                    return;
                }
                base.OnKeyPress(e);
                return;
            }
            e.Handled = true;
        }        
        #endregion
    }
}
