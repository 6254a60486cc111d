/*
 * A WinForms data page that edits a call billing period option: name, description, recurrence, and
 * a choice between a fixed surcharge amount and a simple percent markup. LoadState suspends
 * binding, fills the recurrence list with enum values, registers each input control with the base
 * page, and then runs the base load. ResetState lifts the suspension after the base reset. The two
 * radio buttons share the Tag "IsPercentage", and their handlers enable only the input that
 * belongs to the selected mode.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using Syncfusion.Windows.Forms.Tools;

using jaltaRen.Configuration.BusinessObjects.CallAccounting;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Controls;

#endregion

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Page displays a call billing option
    /// </summary>
    public class BillingOptionsPage : DataPageBase
    {
        #region Fields

        private IContainer components;
        private Label lblName;
        private Label lblReOccurance;
        private Label lblDescription;
        private TextBox txtName;
        private TextBox txtDescription;
        private ComboBox cmbReOccurance;
        private NumericUpDownCurrencyControl numSurchargeAmount;
        private GroupBox grpBox;
        private CheckBox chkApplyToTotal;
        private RadioButtonAdv rdoSimplePercentMarkUp;
        private RadioButtonAdv rdoSurchargeAmount;
        private NumericUpDownPercentControl numSimplePercentMarkup;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        #endregion

        #region Overriden properties

        /// <summary>
        /// Gets data item
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new BillingPeriodOption DataSource => base.DataSource as BillingPeriodOption;
        #endregion

        #region Constructors

        /// <summary>
        /// Default (design time) constructor
        /// </summary>
        public BillingOptionsPage()
        {
            // Builds every child control and the layout before the base page can load or bind
            // anything.
            InitializeComponent();
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Resets page to its initial state, cleanup
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            // Clears the suspension that LoadState set, but only after the base reset has
            // finished.
            BindingSuspended = false;
        }

        /// <summary>
        /// Focus first control
        /// </summary>
        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        /// <summary>
        /// Populate fields with data
        /// </summary>
        public override void LoadState()
        {
            // Binding stays suspended from here until ResetState clears it.
            BindingSuspended = true;

            // The combo uses the DropDownList style, so only these ReOccuranceType values can be
            // picked.
            cmbReOccurance.DataSource = Enum.GetValues(typeof (ReOccuranceType));

            // Only the name box passes extra flags and its label; the other controls are
            // registered with defaults.
            AddBoundControl(new ObjectModel.Types.BindingInfo(txtName, false, true, lblName));
            AddBoundControl(new ObjectModel.Types.BindingInfo(txtDescription));
            AddBoundControl(new ObjectModel.Types.BindingInfo(numSimplePercentMarkup));
            AddBoundControl(new ObjectModel.Types.BindingInfo(numSurchargeAmount));
            AddBoundControl(new ObjectModel.Types.BindingInfo(cmbReOccurance));
            AddBoundControl(new ObjectModel.Types.BindingInfo(rdoSurchargeAmount));
            AddBoundControl(new ObjectModel.Types.BindingInfo(rdoSimplePercentMarkUp));
            AddBoundControl(new ObjectModel.Types.BindingInfo(chkApplyToTotal));

            // Runs last, so the base load sees every registered control.
            base.LoadState();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check keeps a null container
            // from being disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Events

        private void rdoSimplePercentMarkUp_CheckChanged(object sender, EventArgs e)
        {
            // In percent mode the surcharge input is disabled, so chkApplyToTotal becomes enabled.
            numSurchargeAmount.Enabled = !rdoSimplePercentMarkUp.Checked;

            chkApplyToTotal.Enabled = !numSurchargeAmount.Enabled;
        }

        /// <summary>
        /// The designer sets rdoSurchargeAmount.Checked before this handler is attached, so the
        /// initial enabled states are not set by these handlers.
        /// </summary>
        private void rdoSurchargeAmount_CheckChanged(object sender, EventArgs e)
        {
            numSimplePercentMarkup.Enabled = !rdoSurchargeAmount.Checked;

            // Reads numSurchargeAmount, not numSimplePercentMarkup, so the check box follows the
            // same rule in both handlers.
            chkApplyToTotal.Enabled = !numSurchargeAmount.Enabled;
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BillingOptionsPage));
            lblName = new Label();
            lblDescription = new Label();
            lblReOccurance = new Label();
            txtName = new TextBox();
            txtDescription = new TextBox();
            cmbReOccurance = new ComboBox();
            numSurchargeAmount = new NumericUpDownCurrencyControl();
            chkApplyToTotal = new CheckBox();
            grpBox = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            numSimplePercentMarkup = new NumericUpDownPercentControl();
            rdoSurchargeAmount = new RadioButtonAdv();
            rdoSimplePercentMarkUp = new RadioButtonAdv();
            tableLayoutPanel1 = new TableLayoutPanel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            panelContentContainer.SuspendLayout();
            panelBaseHeader.SuspendLayout();
            ((ISupportInitialize)numSurchargeAmount.CurrencyTextBox).BeginInit();
            grpBox.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)numSimplePercentMarkup.PercentTextBox).BeginInit();
            ((ISupportInitialize)rdoSurchargeAmount).BeginInit();
            ((ISupportInitialize)rdoSimplePercentMarkUp).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // mUpdateInformationBarTimer
            //
            mUpdateInformationBarTimer.Enabled = false;
            //
            // kryptonHeader
            //
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.Name = "kryptonHeader";
            kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Color2 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Image = (Image)resources.GetObject("kryptonHeader.StateCommon.Back.Image");
            kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = (Image)resources.GetObject("kryptonHeader.Values.Image");
            //
            // informationBarControl
            //
            informationBarControl.FixItVisible = true;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            informationBarControl.TabStop = false;
            //
            // panelContentContainer
            //
            panelContentContainer.Controls.Add(flowLayoutPanel1);
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            //
            // panelBaseHeader
            //
            resources.ApplyResources(panelBaseHeader, "panelBaseHeader");
            panelBaseHeader.Controls.SetChildIndex(informationBarControl, 0);
            panelBaseHeader.Controls.SetChildIndex(kryptonHeader, 0);
            //
            // lblName
            //
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            //
            // lblDescription
            //
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            //
            // lblReOccurance
            //
            resources.ApplyResources(lblReOccurance, "lblReOccurance");
            lblReOccurance.Name = "lblReOccurance";
            //
            // txtName
            //
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            txtName.Tag = "Name";
            //
            // txtDescription
            //
            resources.ApplyResources(txtDescription, "txtDescription");
            txtDescription.Name = "txtDescription";
            txtDescription.Tag = "Description";
            //
            // cmbReOccurance
            //
            resources.ApplyResources(cmbReOccurance, "cmbReOccurance");
            cmbReOccurance.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReOccurance.FormattingEnabled = true;
            cmbReOccurance.Name = "cmbReOccurance";
            cmbReOccurance.Tag = "ReOccurrance";
            //
            // numSurchargeAmount
            //
            resources.ApplyResources(numSurchargeAmount, "numSurchargeAmount");
            numSurchargeAmount.BackColor = Color.Transparent;
            numSurchargeAmount.CurrencyTextBox.AlternateNullString = resources.GetString("numSurchargeAmount.CurrencyTextBox.AlternateNullString");
            numSurchargeAmount.CurrencyTextBox.Anchor = (AnchorStyles)resources.GetObject("numSurchargeAmount.CurrencyTextBox.Anchor");
            numSurchargeAmount.CurrencyTextBox.BackGroundColor = SystemColors.Window;
            numSurchargeAmount.CurrencyTextBox.BackgroundImageLayout = (ImageLayout)resources.GetObject("numSurchargeAmount.CurrencyTextBox.BackgroundImageLayout");
            numSurchargeAmount.CurrencyTextBox.Border3DStyle = Border3DStyle.Flat;
            numSurchargeAmount.CurrencyTextBox.BorderColor = Color.White;
            numSurchargeAmount.CurrencyTextBox.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
            numSurchargeAmount.CurrencyTextBox.Cursor = Cursors.IBeam;
            numSurchargeAmount.CurrencyTextBox.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            numSurchargeAmount.CurrencyTextBox.ImeMode = (ImeMode)resources.GetObject("numSurchargeAmount.CurrencyTextBox.ImeMode");
            numSurchargeAmount.CurrencyTextBox.Location = (Point)resources.GetObject("numSurchargeAmount.CurrencyTextBox.Location");
            numSurchargeAmount.CurrencyTextBox.Metrocolor = Color.Empty;
            numSurchargeAmount.CurrencyTextBox.Name = "currencyTextBox";
            numSurchargeAmount.CurrencyTextBox.NullString = "0";
            numSurchargeAmount.CurrencyTextBox.OverflowIndicatorToolTipText = null;
            numSurchargeAmount.CurrencyTextBox.Size = (Size)resources.GetObject("numSurchargeAmount.CurrencyTextBox.Size");
            numSurchargeAmount.CurrencyTextBox.SpecialCultureValue = SpecialCultureValues.InstalledCulture;
            numSurchargeAmount.CurrencyTextBox.Style = TextBoxExt.theme.Default;
            numSurchargeAmount.CurrencyTextBox.TabIndex = (int)resources.GetObject("numSurchargeAmount.CurrencyTextBox.TabIndex");
            numSurchargeAmount.CurrencyTextBox.Text = resources.GetString("numSurchargeAmount.CurrencyTextBox.Text");
            numSurchargeAmount.CurrencyTextBox.TextAlign = (HorizontalAlignment)resources.GetObject("numSurchargeAmount.CurrencyTextBox.TextAlign");
            numSurchargeAmount.CurrencyTextBox.WordWrap = (bool)resources.GetObject("numSurchargeAmount.CurrencyTextBox.WordWrap");
            numSurchargeAmount.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            numSurchargeAmount.Name = "numSurchargeAmount";
            numSurchargeAmount.Tag = "SurchargeAmount";
            numSurchargeAmount.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            //
            // chkApplyToTotal
            //
            resources.ApplyResources(chkApplyToTotal, "chkApplyToTotal");
            tableLayoutPanel2.SetColumnSpan(chkApplyToTotal, 2);
            chkApplyToTotal.Name = "chkApplyToTotal";
            chkApplyToTotal.Tag = "ApplyToSubtotal";
            chkApplyToTotal.UseVisualStyleBackColor = true;
            //
            // grpBox
            //
            resources.ApplyResources(grpBox, "grpBox");
            grpBox.Controls.Add(tableLayoutPanel2);
            grpBox.Name = "grpBox";
            grpBox.TabStop = false;
            //
            // tableLayoutPanel2
            //
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(numSimplePercentMarkup, 1, 1);
            tableLayoutPanel2.Controls.Add(rdoSurchargeAmount, 0, 0);
            tableLayoutPanel2.Controls.Add(numSurchargeAmount, 1, 0);
            tableLayoutPanel2.Controls.Add(rdoSimplePercentMarkUp, 0, 1);
            tableLayoutPanel2.Controls.Add(chkApplyToTotal, 0, 2);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            //
            // numSimplePercentMarkup
            //
            resources.ApplyResources(numSimplePercentMarkup, "numSimplePercentMarkup");
            numSimplePercentMarkup.BackColor = Color.Transparent;
            numSimplePercentMarkup.MaximumValue = 100d;
            numSimplePercentMarkup.MinimumValue = 0d;
            numSimplePercentMarkup.Name = "numSimplePercentMarkup";
            numSimplePercentMarkup.PercentTextBox.AlternateNullString = resources.GetString("numSimplePercentMarkup.PercentTextBox.AlternateNullString");
            numSimplePercentMarkup.PercentTextBox.Anchor = (AnchorStyles)resources.GetObject("numSimplePercentMarkup.PercentTextBox.Anchor");
            numSimplePercentMarkup.PercentTextBox.BackGroundColor = SystemColors.Window;
            numSimplePercentMarkup.PercentTextBox.BackgroundImageLayout = (ImageLayout)resources.GetObject("numSimplePercentMarkup.PercentTextBox.BackgroundImageLayout");
            numSimplePercentMarkup.PercentTextBox.Border3DStyle = Border3DStyle.Flat;
            numSimplePercentMarkup.PercentTextBox.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
            numSimplePercentMarkup.PercentTextBox.Cursor = Cursors.IBeam;
            numSimplePercentMarkup.PercentTextBox.DoubleValue = 0d;
            numSimplePercentMarkup.PercentTextBox.ImeMode = (ImeMode)resources.GetObject("numSimplePercentMarkup.PercentTextBox.ImeMode");
            numSimplePercentMarkup.PercentTextBox.Location = (Point)resources.GetObject("numSimplePercentMarkup.PercentTextBox.Location");
            numSimplePercentMarkup.PercentTextBox.Metrocolor = Color.Empty;
            numSimplePercentMarkup.PercentTextBox.Name = "percentTextBox";
            numSimplePercentMarkup.PercentTextBox.NullString = "0.00 %";
            numSimplePercentMarkup.PercentTextBox.OverflowIndicatorToolTipText = null;
            numSimplePercentMarkup.PercentTextBox.Size = (Size)resources.GetObject("numSimplePercentMarkup.PercentTextBox.Size");
            numSimplePercentMarkup.PercentTextBox.Style = TextBoxExt.theme.Default;
            numSimplePercentMarkup.PercentTextBox.TabIndex = (int)resources.GetObject("numSimplePercentMarkup.PercentTextBox.TabIndex");
            numSimplePercentMarkup.PercentTextBox.Text = resources.GetString("numSimplePercentMarkup.PercentTextBox.Text");
            numSimplePercentMarkup.PercentTextBox.TextAlign = (HorizontalAlignment)resources.GetObject("numSimplePercentMarkup.PercentTextBox.TextAlign");
            numSimplePercentMarkup.PercentTextBox.ThemesEnabled = false;
            numSimplePercentMarkup.PercentTextBox.WordWrap = (bool)resources.GetObject("numSimplePercentMarkup.PercentTextBox.WordWrap");
            numSimplePercentMarkup.Tag = "SimplePercentMarkup";
            numSimplePercentMarkup.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            //
            // rdoSurchargeAmount
            //
            resources.ApplyResources(rdoSurchargeAmount, "rdoSurchargeAmount");
            rdoSurchargeAmount.AutoHeight = true;
            rdoSurchargeAmount.Checked = true;
            rdoSurchargeAmount.CheckedInt = 0;
            rdoSurchargeAmount.MetroColor = Color.Empty;
            rdoSurchargeAmount.Name = "rdoSurchargeAmount";
            rdoSurchargeAmount.Tag = "IsPercentage";
            rdoSurchargeAmount.ThemesEnabled = true;
            rdoSurchargeAmount.CheckChanged += new EventHandler(rdoSurchargeAmount_CheckChanged);
            //
            // rdoSimplePercentMarkUp
            //
            resources.ApplyResources(rdoSimplePercentMarkUp, "rdoSimplePercentMarkUp");
            rdoSimplePercentMarkUp.AutoHeight = true;
            rdoSimplePercentMarkUp.MetroColor = Color.Empty;
            rdoSimplePercentMarkUp.Name = "rdoSimplePercentMarkUp";
            rdoSimplePercentMarkUp.TabStop = false;
            rdoSimplePercentMarkUp.Tag = "IsPercentage";
            rdoSimplePercentMarkUp.ThemesEnabled = true;
            rdoSimplePercentMarkUp.UncheckedInt = 1;
            rdoSimplePercentMarkUp.CheckChanged += new EventHandler(rdoSimplePercentMarkUp_CheckChanged);
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblName, 0, 0);
            tableLayoutPanel1.Controls.Add(lblDescription, 0, 1);
            tableLayoutPanel1.Controls.Add(cmbReOccurance, 1, 2);
            tableLayoutPanel1.Controls.Add(lblReOccurance, 0, 2);
            tableLayoutPanel1.Controls.Add(txtDescription, 1, 1);
            tableLayoutPanel1.Controls.Add(txtName, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // flowLayoutPanel1
            //
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Controls.Add(tableLayoutPanel1);
            flowLayoutPanel1.Controls.Add(grpBox);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            //
            // BillingOptionsPage
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "BillingOptionsPage";
            panelContentContainer.ResumeLayout(false);
            panelContentContainer.PerformLayout();
            panelBaseHeader.ResumeLayout(false);
            ((ISupportInitialize)numSurchargeAmount.CurrencyTextBox).EndInit();
            grpBox.ResumeLayout(false);
            grpBox.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)numSimplePercentMarkup.PercentTextBox).EndInit();
            ((ISupportInitialize)rdoSurchargeAmount).EndInit();
            ((ISupportInitialize)rdoSimplePercentMarkUp).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
