using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    /// <summary>
    /// Editor of a <see cref="WeekDayCondition"/>: one check box a day, indexed like DayOfWeek
    /// (0 is Sunday and 6 is Saturday).
    /// </summary>
    public class frmSelectWeekday : Form
    {
        #region Designer Members
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox[] dayBoxes;
        #endregion

        public frmSelectWeekday()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether the day (a DayOfWeek value) is selected.
        /// </summary>
        public bool this[int day]
        {
            get { return dayBoxes[day].Checked; }
            set { dayBoxes[day].Checked = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dayBoxes = new CheckBox[7];
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            for (int day = 0; day < 7; day++)
            {
                CheckBox box = new CheckBox();
                box.AutoSize = true;
                box.Location = new Point(12, 12 + day * 24);
                box.Text = CultureInfo.CurrentUICulture.DateTimeFormat.DayNames[day];
                this.dayBoxes[day] = box;
                this.Controls.Add(box);
            }
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 184);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(97, 184);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(184, 219);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Day of Week";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
