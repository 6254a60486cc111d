/*
 * Lets the user choose how a device deletion is carried out and exposes the choice through the
 * public SelectedOptions field. The OK click handler maps the checked radio to a
 * DeviceDeleteOptions value, and the Cancel click handler sets None. Callers read SelectedOptions
 * after the modal dialog closes. Call HideHistoricalOption before showing the dialog to remove the
 * Historical choice. The CheckedChanged handlers only bold the checked radio's text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.Enums;

namespace YourSiteExplorer.Dialogs 
{
    public class DeleteOptionsDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Only the OK and Cancel click handlers write this field; until one of them runs it keeps
        /// the enum's default value.
        /// </summary>
        public DeviceDeleteOptions SelectedOptions;
        private IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonHistorical;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonDisassociate;
        private Label labelHeader;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonOk;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonRemove;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonCancel;
        private FlowLayoutPanel flowLayoutPanel1;

        public DeleteOptionsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Historical starts checked in the designer, so hiding it alone would leave an invisible
        /// choice selected; checking Disassociate moves the selection to a visible button.
        /// </summary>
        public void HideHistoricalOption()
        {
            kryptonRadioButtonHistorical.Visible = false;
            this.kryptonRadioButtonDisassociate.Checked = true;
        }

        /// <summary>
        /// Bolds the text while checked and resets it to regular otherwise; the Disassociate and
        /// Remove handlers follow the same pattern.
        /// </summary>
        private void kryptonRadioButtonHistorical_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonHistorical.Checked)
            {
                this.kryptonRadioButtonHistorical.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonHistorical.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonHistorical.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonHistorical.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void kryptonRadioButtonDisassociate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonDisassociate.Checked)
            {
                this.kryptonRadioButtonDisassociate.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonDisassociate.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonDisassociate.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonDisassociate.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void kryptonRadioButtonRemove_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonRemove.Checked)
            {
                this.kryptonRadioButtonRemove.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonRemove.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonRemove.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonRemove.Font, System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// Records None; the outcome of this dialog is carried by SelectedOptions.
        /// </summary>
        private void kryptonButtonCancel_Click(object sender, EventArgs e)
        {
            SelectedOptions = DeviceDeleteOptions.None;
        }

        /// <summary>
        /// Tests the buttons in display order and takes the first checked one, so with Remove
        /// checked SelectedOptions becomes Delete. If no radio is checked, the field keeps its
        /// previous value.
        /// </summary>
        private void kryptonButtonOk_Click(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonHistorical.Checked)
            {
                SelectedOptions = DeviceDeleteOptions.Historical;
            }
            else if (this.kryptonRadioButtonDisassociate.Checked)
            {
                SelectedOptions = DeviceDeleteOptions.Disassociate;
            }
            else if (this.kryptonRadioButtonRemove.Checked)
            {
                SelectedOptions = DeviceDeleteOptions.Delete;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteOptionsDialog));
            this.kryptonRadioButtonHistorical = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonRadioButtonDisassociate = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.labelHeader = new System.Windows.Forms.Label();
            this.kryptonButtonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonRadioButtonRemove = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonButtonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonRadioButtonHistorical
            // 
            this.kryptonRadioButtonHistorical.Checked = true;
            this.kryptonRadioButtonHistorical.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonHistorical.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonHistorical.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonHistorical.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonHistorical.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonHistorical.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonHistorical.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonHistorical, "kryptonRadioButtonHistorical");
            this.kryptonRadioButtonHistorical.Name = "kryptonRadioButtonHistorical";
            this.kryptonRadioButtonHistorical.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonHistorical.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonRadioButtonHistorical.Values.Text = resources.GetString("kryptonRadioButtonHistorical.Values.Text");
            this.kryptonRadioButtonHistorical.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonHistorical_CheckedChanged);
            // 
            // kryptonRadioButtonDisassociate
            // 
            this.kryptonRadioButtonDisassociate.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonDisassociate.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonDisassociate.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonDisassociate.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonDisassociate.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonDisassociate.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonDisassociate.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonDisassociate, "kryptonRadioButtonDisassociate");
            this.kryptonRadioButtonDisassociate.Name = "kryptonRadioButtonDisassociate";
            this.kryptonRadioButtonDisassociate.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonDisassociate.Values.Text = resources.GetString("kryptonRadioButtonDisassociate.Values.Text");
            this.kryptonRadioButtonDisassociate.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonDisassociate_CheckedChanged);
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.labelHeader.Name = "labelHeader";
            // 
            // kryptonButtonOk
            // 
            resources.ApplyResources(this.kryptonButtonOk, "kryptonButtonOk");
            this.kryptonButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kryptonButtonOk.Name = "kryptonButtonOk";
            this.kryptonButtonOk.Values.Text = resources.GetString("kryptonButtonOk.Values.Text");
            this.kryptonButtonOk.Click += new System.EventHandler(this.kryptonButtonOk_Click);
            // 
            // kryptonRadioButtonRemove
            // 
            this.kryptonRadioButtonRemove.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonRemove.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonRemove.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonRemove.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonRemove.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonRemove.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonRemove.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonRemove, "kryptonRadioButtonRemove");
            this.kryptonRadioButtonRemove.Name = "kryptonRadioButtonRemove";
            this.kryptonRadioButtonRemove.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonRemove.Values.Text = resources.GetString("kryptonRadioButtonRemove.Values.Text");
            this.kryptonRadioButtonRemove.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonRemove_CheckedChanged);
            // 
            // kryptonButtonCancel
            // 
            resources.ApplyResources(this.kryptonButtonCancel, "kryptonButtonCancel");
            this.kryptonButtonCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kryptonButtonCancel.Name = "kryptonButtonCancel";
            this.kryptonButtonCancel.Values.Text = resources.GetString("kryptonButtonCancel.Values.Text");
            this.kryptonButtonCancel.Click += new System.EventHandler(this.kryptonButtonCancel_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.kryptonRadioButtonHistorical);
            this.flowLayoutPanel1.Controls.Add(this.kryptonRadioButtonDisassociate);
            this.flowLayoutPanel1.Controls.Add(this.kryptonRadioButtonRemove);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // DeleteOptionsDialog
            // 
            this.AcceptButton = this.kryptonButtonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.kryptonButtonCancel);
            this.Controls.Add(this.kryptonButtonOk);
            this.Controls.Add(this.labelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
