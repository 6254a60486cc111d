using System.Windows.Forms;
using Xceed.Grid.Editors;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// A grid cell editor that edits a date and time with a DateTimePicker (the alarm items'
    /// start and end dates, EnumAlarmItem.DatePickerEditor).
    /// </summary>
    public class GridDateTimePicker : CellEditorManager
    {
        public GridDateTimePicker()
            : base(new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern })
        {
        }
    }
}
