/*
 * A modal dialog that edits a MarqueeState. The constructor loads each state value into an editor
 * control through the public properties, and each control's change handler mirrors its value onto
 * the preview marquee, marquee1, so edits show at once. Clicking OK copies the property values
 * back into the same state object; Cancel writes nothing, because the state is only assigned in
 * OnOkayClick. The text font and color have no visible control: they are held by the FontDialog
 * and shown on the preview's first segment.
 */
namespace jaltaRen.WinForms.Monitors.Marquee
{
    public class Form_MarqueeOptions : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private IXVIRA.Instruments.Marquee.Marquee marquee1;
        private IXVIRA.Instruments.Common.ImageCollection ImageCollection1;
        private System.Windows.Forms.CheckBox cbMatrix;
        private System.Windows.Forms.TextBox txtSample;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.ColorEdit colorBackground;
        private DevExpress.XtraEditors.ColorEdit colorCell;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nuCellSize;
        private System.Windows.Forms.NumericUpDown nuCellSpacing;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Stores the text font and color that TextFont and TextColor read and write, not only the
        /// dialog shown by btnFont.
        /// </summary>
        private System.Windows.Forms.FontDialog marqueeFont;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar tbEffectDuration;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Snapshot of the dialog's font and color, taken by btnFont_Click so a cancelled font
        /// dialog can be undone.
        /// </summary>
        private System.Drawing.Font m_currentFont;
        private System.Drawing.Color m_currentColor;

        public Form_MarqueeOptions(MarqueeState aState)
        {
            // mState is passed in here so that a copy is not required. Any
            // changes made to the state are immediately reflected.
            InitializeComponent();
            mState = aState;
            // The minimum must be set before EffectDuration is assigned, because a TrackBar throws
            // ArgumentOutOfRangeException for a value outside Minimum..Maximum (1..500 here). A
            // stored duration of 0 would throw.
            tbEffectDuration.Minimum = 1;
            BackgroundColor = aState.BackgroundColor;
            CellColor = aState.ForegroundColor;
            // The spinners accept 1 to 10 and throw on any other stored value. Each assignment
            // that changes a control fires its handler, which updates the preview.
            CellSize = aState.CellSize;
            // The spacing is assigned while cbMatrix still holds its initial checked state, so the
            // preview gets it. If IsMatrixStyle is then set false, cbMatrix_CheckedChanged sets
            // the preview spacing to 0.
            CellSpacing = aState.CellSpacing;
            TextColor = aState.DefaultTextColor;
            // Assigning FontDialog.Font raises no Apply event, so the TextFont setter calls
            // marqueeFont_Apply itself.
            TextFont = aState.DefaultTextFont;
            EffectDuration = aState.EffectDuration;
            IsMatrixStyle = aState.IsMatrixStyle;
            // btnOK has DialogResult.OK, so this Click handler runs before the dialog closes and
            // returns to its caller.
            btnOK.Click += new System.EventHandler(OnOkayClick);
        }

        public System.Drawing.Color BackgroundColor
        {
            get { return colorBackground.Color; }
            set { colorBackground.Color = value; }
        }

        public System.Drawing.Color CellColor
        {
            get { return colorCell.Color; }
            set { colorCell.Color = value; }
        }

        public int CellSize
        {
            // The cast truncates the decimal, but with the spinner's default of no decimal places
            // the value is already whole.
            get { return (int)nuCellSize.Value; }
            set { nuCellSize.Value = (decimal)value; }
        }

        public int CellSpacing
        {
            get { return (int)nuCellSpacing.Value; }
            set { nuCellSpacing.Value = (decimal)value; }
        }

        public System.Drawing.Color TextColor
        {
            get { return marqueeFont.Color; }
            set { marqueeFont.Color = value; }
        }

        public System.Drawing.Font TextFont
        {
            get { return marqueeFont.Font; }
            set
            {
                marqueeFont.Font = value;
                this.marqueeFont_Apply(null, System.EventArgs.Empty);
            }
        }

        public int EffectDuration
        {
            get { return tbEffectDuration.Value; }
            set { tbEffectDuration.Value = value; }
        }

        public bool IsMatrixStyle
        {
            get { return cbMatrix.Checked; }
            set { cbMatrix.Checked = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void colorBackground_Properties_EditValueChanged(object sender, System.EventArgs e)
        {
            this.marquee1.BackColor = colorBackground.Color;
        }

        private void colorCell_Properties_EditValueChanged(object sender, System.EventArgs e)
        {
            this.marquee1.CellColor = colorCell.Color;
        }

        private void nuCellSize_ValueChanged(object sender, System.EventArgs e)
        {
            // Cells are square: one spinner sets both width and height.
            this.marquee1.CellWidth = (int)nuCellSize.Value;
            this.marquee1.CellHeight = (int)nuCellSize.Value;
        }

        private void nuCellSpacing_ValueChanged(object sender, System.EventArgs e)
        {
            // While matrix style is off, the preview keeps spacing 0. The spinner value is still
            // kept and saved by OK, and it is reapplied when the box is checked again.
            if (cbMatrix.Checked)
            {
                this.marquee1.CellSpacing = (int)nuCellSpacing.Value;
            }
        }

        private void btnFont_Click(object sender, System.EventArgs e)
        {
            // Capture the entry state of font and color, so that if the user
            // selects Cancel, the change can be reverted.
            // Preview changes, so that the user will be able to decide if the
            // new parameters are sufficient without closing the FontDialog.
            m_currentFont = marqueeFont.Font;
            m_currentColor = marqueeFont.Color;
            // ShowApply is on, so the dialog's Apply button previews through marqueeFont_Apply
            // while it is open. Any result other than OK restores the snapshot.
            if (marqueeFont.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                marqueeFont.Font = this.m_currentFont;
                marqueeFont.Color = this.m_currentColor;
            }
            // Refreshes the preview with either the accepted choice or the restored one.
            this.marqueeFont_Apply(null, System.EventArgs.Empty);
        }

        private void marqueeFont_Apply(object sender, System.EventArgs e)
        {
            // Segment 0 is the single segment created in InitializeComponent.
            this.marquee1.Segments[0].Font = marqueeFont.Font;
            this.marquee1.Segments[0].Color = marqueeFont.Color;
        }

        private void cbMatrix_CheckedChanged(object sender, System.EventArgs e)
        {
            this.marquee1.CellSpacing = IsMatrixStyle ? (int)nuCellSpacing.Value : 0;
        }

        private void txtSample_TextChanged(object sender, System.EventArgs e)
        {
            // An empty box is shown as a single space, so the segment never gets an empty string.
            this.marquee1.Segments[0].Text = txtSample.Text.Length > 0 ? txtSample.Text : " ";
        }

        private void tbEffectDuration_ValueChanged(object sender, System.EventArgs e)
        {
            var newDuration = tbEffectDuration.Value;
            // Only effects 0, 2 and 3 follow the slider. For example, at 200 those three take 200,
            // while effects 1 and 4 keep the 50 they were created with.
            this.marquee1.Effects[0].Duration = newDuration;
            this.marquee1.Effects[2].Duration = newDuration;
            this.marquee1.Effects[3].Duration = newDuration;
        }

        private void OnOkayClick(object aSender, System.EventArgs aArgs)
        {
            // mState is the caller's own object, so these writes are what the caller sees after
            // the dialog returns.
            mState.BackgroundColor = BackgroundColor;
            mState.ForegroundColor = CellColor;
            mState.CellSize = CellSize;
            mState.CellSpacing = CellSpacing;
            mState.DefaultTextColor = TextColor;
            mState.DefaultTextFont = TextFont;
            mState.EffectDuration = EffectDuration;
            mState.IsMatrixStyle = IsMatrixStyle;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MarqueeOptions));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSample = new System.Windows.Forms.TextBox();
            this.cbMatrix = new System.Windows.Forms.CheckBox();
            this.marquee1 = new IXVIRA.Instruments.Marquee.Marquee();
            this.ImageCollection1 = new IXVIRA.Instruments.Common.ImageCollection();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.formatTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.colorCell = new DevExpress.XtraEditors.ColorEdit();
            this.colorBackground = new DevExpress.XtraEditors.ColorEdit();
            this.tbEffectDuration = new System.Windows.Forms.TrackBar();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nuCellSize = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nuCellSpacing = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.marqueeFont = new System.Windows.Forms.FontDialog();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.baseTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marquee1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.formatTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEffectDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuCellSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuCellSpacing)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSample);
            this.groupBox1.Controls.Add(this.cbMatrix);
            this.groupBox1.Controls.Add(this.marquee1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtSample
            // 
            resources.ApplyResources(this.txtSample, "txtSample");
            this.txtSample.Name = "txtSample";
            this.txtSample.TextChanged += new System.EventHandler(this.txtSample_TextChanged);
            // 
            // cbMatrix
            // 
            this.cbMatrix.Checked = true;
            this.cbMatrix.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbMatrix, "cbMatrix");
            this.cbMatrix.Name = "cbMatrix";
            this.cbMatrix.CheckedChanged += new System.EventHandler(this.cbMatrix_CheckedChanged);
            // 
            // marquee1
            // 
            this.marquee1.AntiAlias = false;
            this.marquee1.CellHeight = 2;
            this.marquee1.CellWidth = 2;
            this.marquee1.Columns = 109;
            this.marquee1.Images = this.ImageCollection1;
            resources.ApplyResources(this.marquee1, "marquee1");
            this.marquee1.Name = "marquee1";
            this.marquee1.Rows = 29;
            this.marquee1.Effects.Create(100, (IXVIRA.Instruments.Marquee.EffectType)6);
            this.marquee1.Effects.Create(50, (IXVIRA.Instruments.Marquee.EffectType)7);
            this.marquee1.Effects.Create(100, (IXVIRA.Instruments.Marquee.EffectType)8);
            this.marquee1.Effects.Create(100, (IXVIRA.Instruments.Marquee.EffectType)9);
            this.marquee1.Effects.Create(50, (IXVIRA.Instruments.Marquee.EffectType)7);
            this.marquee1.Segments.Create("[none]", "Elderix CIS", System.Drawing.Color.Black, new System.Drawing.Font("Microsoft Sans Serif", 8F), 0, 0);
            // 
            // ImageCollection1
            // 
            resources.ApplyResources(this.ImageCollection1, "ImageCollection1");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBox2.Controls.Add(this.formatTableLayoutPanel2);
            this.groupBox2.Name = "groupBox2";
            this.baseTableLayoutPanel1.SetRowSpan(this.groupBox2, 2);
            this.groupBox2.TabStop = false;
            // 
            // formatTableLayoutPanel2
            // 
            resources.ApplyResources(this.formatTableLayoutPanel2, "formatTableLayoutPanel2");
            this.formatTableLayoutPanel2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.formatTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.formatTableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.formatTableLayoutPanel2.Controls.Add(this.colorBackground, 1, 0);
            this.formatTableLayoutPanel2.Controls.Add(this.colorCell, 1, 1);
            this.formatTableLayoutPanel2.Controls.Add(this.tbEffectDuration, 2, 3);
            this.formatTableLayoutPanel2.Controls.Add(this.label7, 3, 5);
            this.formatTableLayoutPanel2.Controls.Add(this.label8, 3, 3);
            this.formatTableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.formatTableLayoutPanel2.Controls.Add(this.label4, 0, 2);
            this.formatTableLayoutPanel2.Controls.Add(this.label6, 2, 2);
            this.formatTableLayoutPanel2.Controls.Add(this.nuCellSize, 1, 2);
            this.formatTableLayoutPanel2.Controls.Add(this.btnFont, 0, 4);
            this.formatTableLayoutPanel2.Controls.Add(this.label5, 0, 3);
            this.formatTableLayoutPanel2.Controls.Add(this.nuCellSpacing, 1, 3);
            this.formatTableLayoutPanel2.Name = "formatTableLayoutPanel2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.formatTableLayoutPanel2.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // btnFont
            // 
            resources.ApplyResources(this.btnFont, "btnFont");
            this.formatTableLayoutPanel2.SetColumnSpan(this.btnFont, 2);
            this.btnFont.Name = "btnFont";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // colorCell
            // 
            resources.ApplyResources(this.colorCell, "colorCell");
            this.colorCell.BackgroundImage = null;
            this.colorCell.Name = "colorCell";
            this.colorCell.Properties.AccessibleDescription = null;
            this.colorCell.Properties.AccessibleName = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.colorCell.Properties)).Buttons[0].Width = 10;
            this.colorCell.Properties.AutoHeight = ((bool)(resources.GetObject("colorCell.Properties.AutoHeight")));
            this.colorCell.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("colorCell.Properties.Mask.AutoComplete")));
            this.colorCell.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("colorCell.Properties.Mask.BeepOnError")));
            this.colorCell.Properties.Mask.EditMask = resources.GetString("colorCell.Properties.Mask.EditMask");
            this.colorCell.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("colorCell.Properties.Mask.IgnoreMaskBlank")));
            this.colorCell.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("colorCell.Properties.Mask.MaskType")));
            this.colorCell.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("colorCell.Properties.Mask.PlaceHolder")));
            this.colorCell.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("colorCell.Properties.Mask.SaveLiteral")));
            this.colorCell.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("colorCell.Properties.Mask.ShowPlaceHolders")));
            this.colorCell.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("colorCell.Properties.Mask.UseMaskAsDisplayFormat")));
            this.colorCell.Properties.EditValueChanged += new System.EventHandler(this.colorCell_Properties_EditValueChanged);
            this.formatTableLayoutPanel2.SetColumnSpan(this.colorCell, 3);
            // 
            // colorBackground
            // 
            resources.ApplyResources(this.colorBackground, "colorBackground");
            this.colorBackground.BackgroundImage = null;
            this.colorBackground.Name = "colorBackground";
            this.colorBackground.Properties.AccessibleDescription = null;
            this.colorBackground.Properties.AccessibleName = null;
            this.colorBackground.Properties.AutoHeight = ((bool)(resources.GetObject("colorBackground.Properties.AutoHeight")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.colorBackground.Properties)).Buttons[0].Width = 10;
            this.colorBackground.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("colorBackground.Properties.Mask.AutoComplete")));
            this.colorBackground.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("colorBackground.Properties.Mask.BeepOnError")));
            this.colorBackground.Properties.Mask.EditMask = resources.GetString("colorBackground.Properties.Mask.EditMask");
            this.colorBackground.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("colorBackground.Properties.Mask.IgnoreMaskBlank")));
            this.colorBackground.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("colorBackground.Properties.Mask.MaskType")));
            this.colorBackground.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("colorBackground.Properties.Mask.PlaceHolder")));
            this.colorBackground.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("colorBackground.Properties.Mask.SaveLiteral")));
            this.colorBackground.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("colorBackground.Properties.Mask.ShowPlaceHolders")));
            this.colorBackground.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("colorBackground.Properties.Mask.UseMaskAsDisplayFormat")));
            this.colorBackground.Properties.EditValueChanged += new System.EventHandler(this.colorBackground_Properties_EditValueChanged);
            this.formatTableLayoutPanel2.SetColumnSpan(this.colorBackground, 3);
            // 
            // tbEffectDuration
            // 
            resources.ApplyResources(this.tbEffectDuration, "tbEffectDuration");
            this.tbEffectDuration.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tbEffectDuration.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tbEffectDuration.LargeChange = 50;
            this.tbEffectDuration.Maximum = 500;
            this.tbEffectDuration.Name = "tbEffectDuration";
            this.formatTableLayoutPanel2.SetRowSpan(this.tbEffectDuration, 3);
            this.tbEffectDuration.SmallChange = 10;
            this.tbEffectDuration.TickFrequency = 50;
            this.tbEffectDuration.Value = 100;
            this.tbEffectDuration.ValueChanged += new System.EventHandler(this.tbEffectDuration_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nuCellSize
            // 
            resources.ApplyResources(this.nuCellSize, "nuCellSize");
            this.nuCellSize.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nuCellSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nuCellSize.Name = "nuCellSize";
            this.nuCellSize.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nuCellSize.ValueChanged += new System.EventHandler(this.nuCellSize_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nuCellSpacing
            // 
            resources.ApplyResources(this.nuCellSpacing, "nuCellSpacing");
            this.nuCellSpacing.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nuCellSpacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nuCellSpacing.Name = "nuCellSpacing";
            this.nuCellSpacing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nuCellSpacing.ValueChanged += new System.EventHandler(this.nuCellSpacing_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // marqueeFont
            // 
            this.marqueeFont.ShowApply = true;
            this.marqueeFont.ShowColor = true;
            this.marqueeFont.Apply += new System.EventHandler(this.marqueeFont_Apply);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // Form_MarqueeOptions
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_MarqueeOptions";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marquee1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.formatTableLayoutPanel2.ResumeLayout(false);
            this.formatTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEffectDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuCellSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuCellSpacing)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel baseTableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel formatTableLayoutPanel2;
        private readonly MarqueeState mState;
    }
}
