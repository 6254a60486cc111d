using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;



namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// display an enumeration of inumtype
    /// but acount for various cell value possibilities
    /// </summary>
    public class EnumDropDownCellModelRenderer: DynamicDropDownCellRenderer
	{
        /// <summary>
        /// Shows an enum choice list. The cell may hold an enum, its name, or a custom display
        /// string.
        /// </summary>
        public EnumDropDownCellModelRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, List<Enum> choices)
            : base(aGrid, aCellModel, choices)
		{
		}

        #region gridcellrenderer overrides

        public override object ControlValue
        {
            get { return base.ControlValue; }
            set
            {

                // Strings are normalised to an enum name where possible. Enums are stored as their
                // names. Any other value is ignored.
                if (value is String)
                {
                    /*
                     * if a string then check if the converter has been assigned . if so use this converter
                     * this is intended to handle the custom display-value cases. where the cell value is an enumeration but has to display
                     * an alternative string eg ALL
                     */
                    if (ChoiceConverter != null)
                    {
                        // Converts back to the type of the first choice, so Choices must not be
                        // empty. The UI culture is used.
                        base.ControlValue = ChoiceConverter.ConvertBack(value, Choices.First().GetType(), null, Thread.CurrentThread.CurrentUICulture).ToString();
                    }
                    else
                    {
                        String lValue = value as String;
                        /*
                         * now check the string is a valid string representation of an enum
                         */
                        Enum lEnum = ((EnumDropDownCellModel)Model).GetStringAsEnum(lValue);
                        // Text that is not a known enum name is stored unchanged.
                        if (lEnum != null)
                            base.ControlValue = lEnum.ToString();
                        else
                            base.ControlValue = lValue;
                    }
                }
                else
                    if (value is Enum)
                    {
                        /*
                         * store the string version of the enum
                         */
                        base.ControlValue = value.ToString();
                    }
            }
        }

        protected override bool OnSaveChanges()
        {

            // The current value is written straight into the grid model for the cell being edited.
            Grid.Model[CurrentCell.RowIndex, CurrentCell.ColIndex].CellValue = ControlValue;
            return true;
        }

        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            if (e.Style.CellValue != null)
            {
                // NotApplicable is turned into a read-only label shown as a plain string. It
                // returns before the base preparation, so the drop-down behaviour never applies to
                // it.
                if (e.Style.CellValue.ToString() == Common.EnumAgentPresence.NotApplicable.ToString())
                {
                    e.Style.CellType = "string";
                    e.Style.CellValue = CustomControls.Properties.Resources.EnumAgentPresenceNotApplicable;
                    return;
                }
            }
            
            // Absent and Present are only checked after the base preparation, so they are compared
            // against the value the base leaves behind.
            base.OnPrepareViewStyleInfo(e);
            if (e.Style.CellValue != null)
            {
                // Shows the localized text for Absent.
                if (e.Style.CellValue.ToString() == Common.EnumAgentPresence.Absent.ToString())
                {
                    e.Style.CellValue = CustomControls.Properties.Resources.EnumAgentPresenceAbsent;
                    return;
                }
            }

            if (e.Style.CellValue != null)
            {
                // Shows the localized text for Present.
                if (e.Style.CellValue.ToString() == Common.EnumAgentPresence.Present.ToString())
                {
                    e.Style.CellValue = CustomControls.Properties.Resources.EnumAgentPresencePresent;
                }
            }        
            
        }
        #endregion
    }
}
