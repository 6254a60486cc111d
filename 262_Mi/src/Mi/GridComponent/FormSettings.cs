/*
 * Shows a dialog for the three Elasticsearch disk watermark settings (low, high and flood stage),
 * entered as whole numbers in one shared unit: percent, gb or mb. On load, FormSettings_Load reads
 * the current values through ElasticsearchUtil, picks the unit from the format of the low value,
 * and fills the boxes. Each box's Validating handler checks that it is filled, digits only and in
 * range, and shows errors through the ErrorProvider. Save checks all boxes again, checks the order
 * of the three values, asks for confirmation, sets restartAfterSave and raises
 * OnSaveWatermarkSettingsPressed before closing, so a handler can still call
 * GetDiskWatermarkDictionary on the live controls.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mi.GridComponent;

namespace Mi.GridComponent
{
    public class FormSettings : Form
    {
        /// <summary>
        /// Anchored to the whole string, so signs, decimal points and spaces all fail; IsEmpty
        /// handles empty text first.
        /// </summary>
        readonly Regex regex = new Regex("^[0-9]+$");
        /// <summary>
        /// Mirrors the checked radio button; GetValueType falls back to Percent.
        /// </summary>
        private enum TypeRadio { Percent, Gigabyte, Megabyte }

        private IContainer components = null;

        private GroupBox grpValueType;
        private TextBox txtFlood;
        private Label lblDiskWatermarkFlood;
        private TextBox txtHigh;
        private Label lblDiskWatermarkHigh;
        private TextBox txtLow;
        private Label lblDiskWatermarkLow;
        private RadioButton rbMegabyte;
        private RadioButton rbGigabyte;
        private RadioButton rbPercent;
        private Label lblLowDescription;
        private Label lblHighDescription;
        private Label lblFloodDescription;
        private GroupBox grpLow;
        private GroupBox grpHigh;
        private GroupBox grpFlood;
        private Button btnSave;
        /// <summary>
        /// Written only by a confirmed Save: true for Yes, false for No. It keeps its previous
        /// value if the user cancels or closes the form.
        /// </summary>
        public bool restartAfterSave = false;
        private ErrorProvider errorProvider;

        public FormSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the current unit suffix to the raw box text without validating it, e.g. "85" with
        /// Percent gives "85%" and with Gigabyte gives "85gb".
        /// </summary>
        public Dictionary<string, string> GetDiskWatermarkDictionary()
        {
            Dictionary<string, string> diskWatermarkDict = new Dictionary<string, string>()
            {
                { "cluster.routing.allocation.disk.watermark.low", txtLow.Text + GetValueTypeText() },
                { "cluster.routing.allocation.disk.watermark.high", txtHigh.Text + GetValueTypeText() },
                { "cluster.routing.allocation.disk.watermark.flood_stage", txtFlood.Text + GetValueTypeText() }
            };

            return diskWatermarkDict;
        }

        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        public event CommonHandlerWithEventArgs OnSaveWatermarkSettingsPressed;
        private void btnSave_Click(object sender, EventArgs e)
        {
            // ValidateChildren runs every enabled box's Validating handler. Only when all pass do
            // the int.Parse calls below see digit-only text of at most six characters.
            if (this.ValidateChildren(ValidationConstraints.Enabled))
            {
                int low = int.Parse(txtLow.Text);
                int high = int.Parse(txtHigh.Text);
                int flood = int.Parse(txtFlood.Text);
                // Percent values must rise, low < high < flood: 85/90/95 passes, and 90/85/95
                // stops at the first check.
                if (GetValueType() == TypeRadio.Percent)
                {
                    if (low >= high)
                    {
                        MessageBox.Show("Low disk watermark must be less than high disk watermark.", "Invalid Values", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (high >= flood)
                    {
                        MessageBox.Show("High disk watermark must be less than flood stage disk watermark.", "Invalid Values", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    // Absolute units use the reverse order, low > high > flood: 50/20/10 passes,
                    // and 20/50/10 stops at the first check.
                    if (low <= high)
                    {
                        MessageBox.Show("Low disk watermark must be greater than high disk watermark.", "Invalid Values", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (high <= flood)
                    {
                        MessageBox.Show("High disk watermark must be greater than flood stage disk watermark.", "Invalid Values", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                DialogResult result = MessageBox.Show("Choosing to save these settings will persist them in the elasticsearch.yml.\n" +
                                                        "NOTE: Elasticsearch service needs to restart before settings take effect.\n\n" +
                                                        "Please choose an option:\n\n" +
                                                        "YES - Save settings and restart Elasticsearch\n" +
                                                        "NO - Save settings and do NOT restart Elasticsearch\n" +
                                                        "CANCEL - Do not make any changes",  "Save Settings", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Yes and No both save; Cancel returns with the dialog still open and nothing
                // raised.
                if (result != DialogResult.Cancel)
                {
                    // Set before the event is raised, so subscribers can already read the restart
                    // choice.
                    restartAfterSave = result == DialogResult.Yes ? true : false;
                    OnSaveWatermarkSettingsPressed?.Invoke(sender, e);
                    Close();
                }
            }
        }

        /// <summary>
        /// Gigabyte is tested before Megabyte; if neither is checked the result is Percent.
        /// </summary>
        private TypeRadio GetValueType()
        {
            if (rbGigabyte.Checked)
            {
                return TypeRadio.Gigabyte;
            }
            else if (rbMegabyte.Checked)
            {
                return TypeRadio.Megabyte;
            }
            else
            {
                return TypeRadio.Percent;
            }
        }

        private string GetValueTypeText()
        {
            switch (GetValueType())
            {
                case TypeRadio.Gigabyte:
                    return "gb";
                case TypeRadio.Megabyte:
                    return "mb";
                default:
                    return "%";
            }
        }

        private bool IsEmpty(TextBox text)
        {
            if (String.IsNullOrEmpty(text.Text))
            {
                // Substring(3) drops the three-character control prefix, so "txtLow" yields "Low
                // disk watermark is required". This depends on the controls keeping such names.
                errorProvider.SetError(text, text.Name.Substring(3, text.Name.Length - 3) + " disk watermark is required");
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool IsNumber(TextBox text)
        {
            if (!regex.IsMatch(text.Text))
            {
                errorProvider.SetError(text, text.Name.Substring(3, text.Name.Length - 3) + " disk watermark must be a number without decimal");
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool IsWithinRange(TextBox text)
        {
            // Only reached after IsNumber has passed, because of the short-circuit in
            // DiskOptionsValidating, so the parse sees digits only.
            int value = int.Parse(text.Text);
            if (GetValueType() == TypeRadio.Percent)
            {
                // Percent is limited to 1–99. Other units allow 1–999999, the largest value the
                // six-character MaxLength permits.
                if (value < 1 || value > 99)
                {
                    errorProvider.SetError(text, text.Name.Substring(3, text.Name.Length - 3) + " disk watermark must be between 1 and 99");
                    return false;
                }
            }
            else if (value < 1 || value > 999999)
            {
                errorProvider.SetError(text, text.Name.Substring(3, text.Name.Length - 3) + " disk watermark must be between 1 and 999999");
                return false;
            }
            return true;
        }

        private void textbox_Validating(object sender, CancelEventArgs e)
        {
            DiskOptionsValidating((TextBox)sender, e);
        }

        private void DiskOptionsValidating(TextBox sender, CancelEventArgs e)
        {
            // The order of the checks matters: each check sets its own error text, and a later
            // check runs only if the earlier ones pass. Cancelling keeps focus in the box until it
            // is fixed, and success clears the error.
            if (IsEmpty(sender) || !IsNumber(sender) || !IsWithinRange(sender))
            {
                e.Cancel = true;
            }
            else
            {
                errorProvider.SetError(sender, null);
            }
        }

        private void FormSettings_Load(Object sender, EventArgs e)
        {
            try
            {
                // Only the format of the low value decides the unit; high and flood are parsed the
                // same way.
                TypeRadio typeRadio = TypeRadio.Percent;
                Dictionary<string, string> existingValues = ElasticsearchUtil.GetDiskWatermarkOptionDictionary();

                // A missing key leaves its string null. The Contains or Split call that follows
                // then throws, and the catch logs it.
                existingValues.TryGetValue("cluster.routing.allocation.disk.watermark.low", out string low);
                existingValues.TryGetValue("cluster.routing.allocation.disk.watermark.high", out string high);
                existingValues.TryGetValue("cluster.routing.allocation.disk.watermark.flood_stage", out string flood);

                if (low.Contains("%"))
                {
                    // "85%" splits into "85" and "", so index 0 is the number.
                    string[] values = low.Split('%');
                    txtLow.Text = values[0];

                    values = high.Split('%');
                    txtHigh.Text = values[0];
                    values = flood.Split('%');
                    txtFlood.Text = values[0];
                }
                else if (low.EndsWith("gb", StringComparison.OrdinalIgnoreCase))
                {
                    typeRadio = TypeRadio.Gigabyte;
                    // Takes the first run of digits, e.g. "50gb" gives "50".
                    txtLow.Text = Regex.Match(low, @"\d+").Value;
                    txtHigh.Text = Regex.Match(high, @"\d+").Value;
                    txtFlood.Text = Regex.Match(flood, @"\d+").Value;
                }
                else if (low.EndsWith("mb", StringComparison.OrdinalIgnoreCase))
                {
                    typeRadio = TypeRadio.Megabyte;
                    txtLow.Text = Regex.Match(low, @"\d+").Value;
                    txtHigh.Text = Regex.Match(high, @"\d+").Value;
                    txtFlood.Text = Regex.Match(flood, @"\d+").Value;
                }
                else
                {
                    // Values with no unit are treated as a ratio and scaled to percent, e.g. "0.9"
                    // becomes "90". The radio stays on Percent.
                    txtLow.Text = (float.Parse(low, CultureInfo.InvariantCulture) * 100).ToString();
                    txtHigh.Text = (float.Parse(high, CultureInfo.InvariantCulture) * 100).ToString();
                    txtFlood.Text = (float.Parse(flood, CultureInfo.InvariantCulture) * 100).ToString();
                }

                if (typeRadio == TypeRadio.Gigabyte)
                {
                    rbGigabyte.Checked = true;
                }
                else if (typeRadio == TypeRadio.Megabyte)
                {
                    rbMegabyte.Checked = true;
                }
                else
                {
                    rbPercent.Checked = true;
                }
            }
            catch (Exception ex)
            {
                // On any failure the form stays open with whatever was filled so far, plus the
                // designer default of Percent.
                Logger.Log(this, Level.Error, "FormSettings_Load() - Failed to load disk watermark options. {0}", ex.Message);
            }
        }
        /// <summary>
        /// Selects all text on click so a new value replaces the old one instead of adding to it.
        /// </summary>
        private void textbox_Click(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
        
        /// <summary>
        /// components owns the ErrorProvider, so disposing it also releases the error icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires each of the three boxes to textbox_Click and
        /// textbox_Validating, btnSave to btnSave_Click and the form's Load to FormSettings_Load.
        /// Percent is checked by default, and every box has MaxLength 6.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpValueType = new GroupBox();
            rbMegabyte = new RadioButton();
            rbGigabyte = new RadioButton();
            rbPercent = new RadioButton();
            lblDiskWatermarkLow = new Label();
            txtLow = new TextBox();
            txtHigh = new TextBox();
            lblDiskWatermarkHigh = new Label();
            txtFlood = new TextBox();
            lblDiskWatermarkFlood = new Label();
            lblLowDescription = new Label();
            lblHighDescription = new Label();
            lblFloodDescription = new Label();
            grpLow = new GroupBox();
            grpHigh = new GroupBox();
            grpFlood = new GroupBox();
            btnSave = new Button();
            errorProvider = new ErrorProvider(components);
            grpValueType.SuspendLayout();
            grpLow.SuspendLayout();
            grpHigh.SuspendLayout();
            grpFlood.SuspendLayout();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // grpValueType
            // 
            grpValueType.Controls.Add(rbMegabyte);
            grpValueType.Controls.Add(rbGigabyte);
            grpValueType.Controls.Add(rbPercent);
            grpValueType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grpValueType.Location = new Point(12, 10);
            grpValueType.Name = "grpValueType";
            grpValueType.Size = new Size(385, 59);
            grpValueType.TabIndex = 0;
            grpValueType.TabStop = false;
            grpValueType.Text = "Value type";
            // 
            // rbMegabyte
            // 
            rbMegabyte.AutoSize = true;
            rbMegabyte.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rbMegabyte.Location = new Point(219, 26);
            rbMegabyte.Name = "rbMegabyte";
            rbMegabyte.Size = new Size(95, 17);
            rbMegabyte.TabIndex = 2;
            rbMegabyte.Text = "Megabyte (mb)";
            rbMegabyte.UseVisualStyleBackColor = true;
            // 
            // rbGigabyte
            // 
            rbGigabyte.AutoSize = true;
            rbGigabyte.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rbGigabyte.Location = new Point(109, 26);
            rbGigabyte.Name = "rbGigabyte";
            rbGigabyte.Size = new Size(88, 17);
            rbGigabyte.TabIndex = 1;
            rbGigabyte.Text = "Gigabyte (gb)";
            rbGigabyte.UseVisualStyleBackColor = true;
            // 
            // rbPercent
            // 
            rbPercent.AutoSize = true;
            rbPercent.Checked = true;
            rbPercent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rbPercent.Location = new Point(11, 26);
            rbPercent.Name = "rbPercent";
            rbPercent.Size = new Size(79, 17);
            rbPercent.TabIndex = 0;
            rbPercent.TabStop = true;
            rbPercent.Text = "Percent (%)";
            rbPercent.UseVisualStyleBackColor = true;
            // 
            // lblDiskWatermarkLow
            // 
            lblDiskWatermarkLow.AutoSize = true;
            lblDiskWatermarkLow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblDiskWatermarkLow.Location = new Point(12, 59);
            lblDiskWatermarkLow.Name = "lblDiskWatermarkLow";
            lblDiskWatermarkLow.Size = new Size(217, 13);
            lblDiskWatermarkLow.TabIndex = 1;
            lblDiskWatermarkLow.Text = "cluster.routing.allocation.disk.watermark.low:";
            // 
            // txtLow
            // 
            txtLow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtLow.Location = new Point(232, 56);
            txtLow.MaxLength = 6;
            txtLow.Name = "txtLow";
            txtLow.Size = new Size(43, 20);
            txtLow.TabIndex = 2;
            txtLow.Click += new EventHandler(textbox_Click);
            txtLow.Validating += new CancelEventHandler(textbox_Validating);
            // 
            // txtHigh
            // 
            txtHigh.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtHigh.Location = new Point(234, 59);
            txtHigh.MaxLength = 6;
            txtHigh.Name = "txtHigh";
            txtHigh.Size = new Size(43, 20);
            txtHigh.TabIndex = 2;
            txtHigh.Click += new EventHandler(textbox_Click);
            txtHigh.Validating += new CancelEventHandler(textbox_Validating);
            // 
            // lblDiskWatermarkHigh
            // 
            lblDiskWatermarkHigh.AutoSize = true;
            lblDiskWatermarkHigh.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblDiskWatermarkHigh.Location = new Point(12, 62);
            lblDiskWatermarkHigh.Name = "lblDiskWatermarkHigh";
            lblDiskWatermarkHigh.Size = new Size(221, 13);
            lblDiskWatermarkHigh.TabIndex = 1;
            lblDiskWatermarkHigh.Text = "cluster.routing.allocation.disk.watermark.high:";
            // 
            // txtFlood
            // 
            txtFlood.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtFlood.Location = new Point(271, 71);
            txtFlood.MaxLength = 6;
            txtFlood.Name = "txtFlood";
            txtFlood.Size = new Size(43, 20);
            txtFlood.TabIndex = 2;
            txtFlood.Click += new EventHandler(textbox_Click);
            txtFlood.Validating += new CancelEventHandler(textbox_Validating);
            // 
            // lblDiskWatermarkFlood
            // 
            lblDiskWatermarkFlood.AutoSize = true;
            lblDiskWatermarkFlood.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblDiskWatermarkFlood.Location = new Point(12, 74);
            lblDiskWatermarkFlood.Name = "lblDiskWatermarkFlood";
            lblDiskWatermarkFlood.Size = new Size(256, 13);
            lblDiskWatermarkFlood.TabIndex = 1;
            lblDiskWatermarkFlood.Text = "cluster.routing.allocation.disk.watermark.flood_stage:";
            // 
            // lblLowDescription
            // 
            lblLowDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblLowDescription.Location = new Point(12, 21);
            lblLowDescription.Name = "lblLowDescription";
            lblLowDescription.Size = new Size(356, 30);
            lblLowDescription.TabIndex = 0;
            lblLowDescription.Text = "Elasticsearch will not allocate shards to nodes that have more than the configured value of disk used.";
            // 
            // lblHighDescription
            // 
            lblHighDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblHighDescription.Location = new Point(12, 23);
            lblHighDescription.Name = "lblHighDescription";
            lblHighDescription.Size = new Size(362, 30);
            lblHighDescription.TabIndex = 0;
            lblHighDescription.Text = "Elasticsearch will attempt to relocate shards away from a node whose disk usage is above the configured value.";
            // 
            // lblFloodDescription
            // 
            lblFloodDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblFloodDescription.Location = new Point(12, 21);
            lblFloodDescription.Name = "lblFloodDescription";
            lblFloodDescription.Size = new Size(362, 45);
            lblFloodDescription.TabIndex = 0;
            lblFloodDescription.Text = "Elasticsearch enforces a read-only index block on every index that has one or more shards allocated on the node, and that has at least one disk exceeding the flood stage.";
            // 
            // grpLow
            // 
            grpLow.Controls.Add(lblLowDescription);
            grpLow.Controls.Add(lblDiskWatermarkLow);
            grpLow.Controls.Add(txtLow);
            grpLow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grpLow.Location = new Point(12, 74);
            grpLow.Name = "grpLow";
            grpLow.Size = new Size(385, 87);
            grpLow.TabIndex = 1;
            grpLow.TabStop = false;
            grpLow.Text = "Low disk";
            // 
            // grpHigh
            // 
            grpHigh.Controls.Add(lblHighDescription);
            grpHigh.Controls.Add(lblDiskWatermarkHigh);
            grpHigh.Controls.Add(txtHigh);
            grpHigh.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grpHigh.Location = new Point(12, 166);
            grpHigh.Name = "grpHigh";
            grpHigh.Size = new Size(385, 90);
            grpHigh.TabIndex = 2;
            grpHigh.TabStop = false;
            grpHigh.Text = "High disk";
            // 
            // grpFlood
            // 
            grpFlood.Controls.Add(lblFloodDescription);
            grpFlood.Controls.Add(lblDiskWatermarkFlood);
            grpFlood.Controls.Add(txtFlood);
            grpFlood.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            grpFlood.Location = new Point(12, 261);
            grpFlood.Name = "grpFlood";
            grpFlood.Size = new Size(385, 102);
            grpFlood.TabIndex = 3;
            grpFlood.TabStop = false;
            grpFlood.Text = "Flood stage";
            // 
            // btnSave
            // 
            btnSave.Location = new Point(322, 372);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FormSettings
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(408, 406);
            Controls.Add(btnSave);
            Controls.Add(grpFlood);
            Controls.Add(grpHigh);
            Controls.Add(grpLow);
            Controls.Add(grpValueType);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSettings";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Elasticsearch Settings";
            Load += new EventHandler(FormSettings_Load);
            grpValueType.ResumeLayout(false);
            grpValueType.PerformLayout();
            grpLow.ResumeLayout(false);
            grpLow.PerformLayout();
            grpHigh.ResumeLayout(false);
            grpHigh.PerformLayout();
            grpFlood.ResumeLayout(false);
            grpFlood.PerformLayout();
            ((ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
        }
    }
}
