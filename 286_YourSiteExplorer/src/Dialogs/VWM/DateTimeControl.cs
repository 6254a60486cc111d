using System;
using System.Windows.Forms;

namespace YourSiteExplorer.Dialogs.VWM
{
    /// <summary>
    /// The calendar dialog of the date-time drop-down cell (VariableCompareControl): the user picks a
    /// date and time; OK leaves the picked value in Tag, which the cell's renderer reads.
    /// </summary>
    public class DateTimeControl : Form
    {
        private readonly DateTimePicker mPicker;

        public DateTimeControl()
        {
            Text = Properties.Resources.SelectFromCalendar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(260, 80);

            mPicker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Left = 12, Top = 12, Width = 236 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 92, Top = 46, Width = 75 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 173, Top = 46, Width = 75 };
            ok.Click += (sender, e) => Tag = mPicker.Value;
            Controls.AddRange(new Control[] { mPicker, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
