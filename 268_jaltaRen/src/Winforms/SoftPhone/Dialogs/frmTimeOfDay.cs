using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    /// <summary>
    /// Editor of a <see cref="TimeOfDayCondition"/>: the beginning and ending time of day.
    /// OK is refused while the beginning is later than the ending.
    /// </summary>
    public class frmTimeOfDay : Form
    {
        #region Designer Members
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblFrom;
        private Label lblTo;
        private DateTimePicker fromPicker;
        private DateTimePicker toPicker;
        #endregion

        public frmTimeOfDay()
        {
            InitializeComponent();
            FromTime = new TimeSpan(9, 0, 0);
            ToTime = new TimeSpan(17, 0, 0);
        }

        /// <summary>
        /// The beginning time of day (seconds dropped).
        /// </summary>
        public TimeSpan FromTime
        {
            get { return fromPicker.Value.TimeOfDay; }
            set { fromPicker.Value = DateTime.Today + new TimeSpan(value.Hours, value.Minutes, 0); }
        }

        /// <summary>
        /// The ending time of day (seconds dropped).
        /// </summary>
        public TimeSpan ToTime
        {
            get { return toPicker.Value.TimeOfDay; }
            set { toPicker.Value = DateTime.Today + new TimeSpan(value.Hours, value.Minutes, 0); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // stop the close, if the range is reversed
            if (FromTime > ToTime)
            {
                MessageBox.Show(RulesResources.TimeOfDayInvalidMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
            }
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
            this.lblFrom = new Label();
            this.lblTo = new Label();
            this.fromPicker = new DateTimePicker();
            this.toPicker = new DateTimePicker();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new Point(12, 15);
            this.lblFrom.Text = "From:";
            this.fromPicker.Format = DateTimePickerFormat.Time;
            this.fromPicker.ShowUpDown = true;
            this.fromPicker.Location = new Point(60, 12);
            this.fromPicker.Size = new Size(100, 20);
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new Point(12, 45);
            this.lblTo.Text = "To:";
            this.toPicker.Format = DateTimePickerFormat.Time;
            this.toPicker.ShowUpDown = true;
            this.toPicker.Location = new Point(60, 42);
            this.toPicker.Size = new Size(100, 20);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 78);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(97, 78);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(184, 113);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.fromPicker);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.toPicker);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Time of Day";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
