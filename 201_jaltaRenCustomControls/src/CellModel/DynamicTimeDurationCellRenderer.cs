using Syncfusion.Windows.Forms.Grid;
using System;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Edits a duration that is stored as a number of seconds. The user may type either a plain
	/// number of seconds or an h:mm:ss time span.
	/// </summary>
	public class DynamicTimeDurationCellRenderer : ContinousTimeCellRenderer
	{
		public DynamicTimeDurationCellRenderer( GridControlBase aGrid, GridCellModelBase aModel)
			: base(aGrid, aModel)
		{
		}

        public override object ControlValue
        {
            // The base value is read back as a number of seconds and handed out as text, so "90"
            // stays "90".
            get { return Convert.ToString(Convert.ToDouble(base.ControlValue)); }
            set
            {
                // Only strings are handled. Values of any other type are ignored, and the stored
                // value stays as it was.
                if(value is String)
                {
                    TimeSpan lTime;
                    String lValue = value as String;
                    // Text with a colon is parsed as a TimeSpan, so "0:01:30" gives 90 seconds and the
                    // maximum "24:00:00" gives 86400.
                    // Text without a colon is read as a number of seconds; text that is not a number gives 0.
                    if (lValue.Contains(":"))
                        TryParseContinuous(lValue, out lTime);
                    else
                    {
                        double lSeconds;
                        double.TryParse(lValue, out lSeconds);
                        lTime = TimeSpan.FromSeconds(lSeconds);
                    }

                    // Any duration that fails the base validation is stored as "0" seconds.
                    if (!ValidateString(lTime.ToString()))
                    {
                        base.ControlValue = "0";
                        return;
                    }

                    base.ControlValue = Convert.ToString(lTime.TotalSeconds);
                }                
            }
        }

        protected override bool OnSaveChanges()
        {
            // The typed text goes back through the setter before it is saved, so the cell always
            // receives the value in seconds.
            ControlValue = TextBoxText;
            Grid.Model[CurrentCell.RowIndex, CurrentCell.ColIndex].CellValue = ControlValue;
            return true;
        }
	}
}
