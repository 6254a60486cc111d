using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.WinForms.Monitors.Charts;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Adds or edits one constant line of a chart (Properties_ChartConstantLines): its text, its
    /// value (as a time span h:mm:ss when DisplayValueAsTimeSpan is set, the value then being
    /// minutes, else a number), its colour and its width. OK writes into ConstantLine, the
    /// caller's instance when one was given. Written from the properties page's calls.
    /// </summary>
    public class Properties_ConstantLineDialog : Form
    {
        private readonly TextBox mText = new TextBox { Width = 200 };
        private readonly TextBox mValue = new TextBox { Width = 100 };
        private readonly Button mColor = new Button { Width = 60 };
        private readonly NumericUpDown mWidth = new NumericUpDown { Minimum = 1, Maximum = 10, Value = 1, Width = 60 };
        private ConstantLineEx mConstantLine;

        public Properties_ConstantLineDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mColor.BackColor = Color.Red;
            mColor.Click += (sender, e) =>
            {
                using (var dialog = new ColorDialog { Color = mColor.BackColor })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        mColor.BackColor = dialog.Color;
                }
            };
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += Ok_Click;
            AcceptButton = ok;
            CancelButton = cancel;
            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            layout.Controls.AddRange(new Control[]
            {
                new Label { Text = Resources.Columnnames.Text_Header, AutoSize = true }, mText,
                new Label { Text = Resources.Columnnames.Value_Header, AutoSize = true }, mValue,
                new Label { Text = Resources.Columnnames.Color_Header, AutoSize = true }, mColor,
                new Label { Text = Resources.Columnnames.Width_Header, AutoSize = true }, mWidth,
                ok, cancel
            });
            Controls.Add(layout);
        }

        public bool DisplayValueAsTimeSpan { get; set; }

        public ConstantLineEx ConstantLine
        {
            get { return mConstantLine; }
            set
            {
                mConstantLine = value;
                if (value == null)
                    return;
                mText.Text = value.Text;
                mColor.BackColor = value.Color;
                mWidth.Value = System.Math.Max(mWidth.Minimum, System.Math.Min(mWidth.Maximum, value.Width));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (mConstantLine != null)
                mValue.Text = DisplayValueAsTimeSpan ? TimeSpan.FromMinutes(mConstantLine.Value).ToString() : mConstantLine.Value.ToString();
        }

        /// <summary>A value that does not read as a time span (or a number) keeps the dialog open.</summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            double value = 0;
            TimeSpan span = TimeSpan.Zero;
            if (DisplayValueAsTimeSpan ? !TimeSpan.TryParse(mValue.Text, out span) : !double.TryParse(mValue.Text, out value))
            {
                mValue.Focus();
                mValue.SelectAll();
                return;
            }
            value = DisplayValueAsTimeSpan ? span.TotalMinutes : double.Parse(mValue.Text);
            if (mConstantLine == null)
                mConstantLine = new ConstantLineEx();
            mConstantLine.Text = mText.Text;
            mConstantLine.Value = value;
            mConstantLine.Color = mColor.BackColor;
            mConstantLine.Width = (int)mWidth.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
