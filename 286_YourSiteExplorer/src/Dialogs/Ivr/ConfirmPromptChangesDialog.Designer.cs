namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class ConfirmPromptChangesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmPromptChangesDialog));
            this.kryptonRadioButtonApplyToThisOnly = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonRadioButtonApplyChangesToAll = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.kryptonButtonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonButtonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.chkDoNotDisplay = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.SuspendLayout();
            // 
            // kryptonRadioButtonApplyToThisOnly
            // 
            this.kryptonRadioButtonApplyToThisOnly.Checked = true;
            this.kryptonRadioButtonApplyToThisOnly.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyToThisOnly.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyToThisOnly.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonApplyToThisOnly, "kryptonRadioButtonApplyToThisOnly");
            this.kryptonRadioButtonApplyToThisOnly.Name = "kryptonRadioButtonApplyToThisOnly";
            this.kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(73, 107, 150);
            this.kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonRadioButtonApplyToThisOnly.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonRadioButtonApplyToThisOnly.Values.Image = null;
            this.kryptonRadioButtonApplyToThisOnly.Values.Text = resources.GetString("kryptonRadioButtonApplyToThisOnly.Values.Text");
            this.kryptonRadioButtonApplyToThisOnly.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyToThisOnly_CheckedChanged);
            // 
            // kryptonRadioButtonApplyChangesToAll
            // 
            this.kryptonRadioButtonApplyChangesToAll.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToAll.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToAll.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonApplyChangesToAll, "kryptonRadioButtonApplyChangesToAll");
            this.kryptonRadioButtonApplyChangesToAll.Name = "kryptonRadioButtonApplyChangesToAll";
            this.kryptonRadioButtonApplyChangesToAll.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(73, 107, 150);
            this.kryptonRadioButtonApplyChangesToAll.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonRadioButtonApplyChangesToAll.Values.Image = null;
            this.kryptonRadioButtonApplyChangesToAll.Values.Text = resources.GetString("kryptonRadioButtonApplyChangesToAll.Values.Text");
            this.kryptonRadioButtonApplyChangesToAll.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyChangesToAll_CheckedChanged);
            // 
            // labelQuestion
            // 
            this.labelQuestion.ForeColor = System.Drawing.Color.FromArgb(73, 107, 150);
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // kryptonButtonOk
            // 
            resources.ApplyResources(this.kryptonButtonOk, "kryptonButtonOk");
            this.kryptonButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.kryptonButtonOk.Name = "kryptonButtonOk";
            this.kryptonButtonOk.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonButtonOk.Values.Image = null;
            this.kryptonButtonOk.Values.ImageStates.ImageCheckedNormal = null;
            this.kryptonButtonOk.Values.ImageStates.ImageCheckedPressed = null;
            this.kryptonButtonOk.Values.ImageStates.ImageCheckedTracking = null;
            this.kryptonButtonOk.Values.Text = resources.GetString("kryptonButtonOk.Values.Text");
            // 
            // kryptonButtonCancel
            // 
            resources.ApplyResources(this.kryptonButtonCancel, "kryptonButtonCancel");
            this.kryptonButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kryptonButtonCancel.Name = "kryptonButtonCancel";
            this.kryptonButtonCancel.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonButtonCancel.Values.Image = null;
            this.kryptonButtonCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.kryptonButtonCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.kryptonButtonCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.kryptonButtonCancel.Values.Text = resources.GetString("kryptonButtonCancel.Values.Text");
            // 
            // chkDoNotDisplay
            // 
            this.chkDoNotDisplay.Checked = false;
            this.chkDoNotDisplay.CheckState = System.Windows.Forms.CheckState.Unchecked;
            resources.ApplyResources(this.chkDoNotDisplay, "chkDoNotDisplay");
            this.chkDoNotDisplay.Name = "chkDoNotDisplay";
            this.chkDoNotDisplay.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.chkDoNotDisplay.Values.Image = null;
            this.chkDoNotDisplay.Values.Text = resources.GetString("chkDoNotDisplay.Values.Text");
            // 
            // ConfirmPromptChangesDialog
            // 
            this.AcceptButton = this.kryptonButtonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.kryptonButtonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.chkDoNotDisplay);
            this.Controls.Add(this.kryptonButtonCancel);
            this.Controls.Add(this.kryptonButtonOk);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.kryptonRadioButtonApplyChangesToAll);
            this.Controls.Add(this.kryptonRadioButtonApplyToThisOnly);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmPromptChangesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyToThisOnly;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyChangesToAll;
        private System.Windows.Forms.Label labelQuestion;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonOk;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkDoNotDisplay;
    }
}
