/*
 * Asks the user, in a modal dialog, how far an employee name change should reach, and returns the
 * answer as a ConfirmEmployeeNameChangeDialogResponse. The caller creates the form and calls Show.
 * Show blocks until the OK button, or Enter through AcceptButton, closes the form, then reduces
 * the four radio buttons to two flags. The CheckedChanged handlers only restyle text so that the
 * checked radio is drawn bold; they have no effect on the returned flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace YourSiteExplorer.Dialogs 
{
    public class ConfirmEmployeeNameDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyToAll;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyChangesToAgents;
        private Label labelQuestion;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonOk;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyChangesToExtensions;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyChangesToEmployeeOnly;

        public ConfirmEmployeeNameDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog centered on the screen, exactly as passing a null owner would.
        /// </summary>
        public ConfirmEmployeeNameChangeDialogResponse Show()
        {
            return Show(null);
        }

        public ConfirmEmployeeNameChangeDialogResponse Show(IWin32Window owner)
        {
            // A null owner centers the form on the screen, otherwise on the owner; either way
            // ShowDialog blocks, so the radio states read below are the user's final choice.
            if (owner == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
                DialogResult = ShowDialog();
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
                DialogResult = ShowDialog(owner);
            }

            // Maps the single checked radio to two flags: ApplyToAll gives agents true and
            // extensions true, Agents gives true and false, Extensions gives false and true, and
            // EmployeeOnly leaves both false.
            bool applyToAgents = this.kryptonRadioButtonApplyToAll.Checked || this.kryptonRadioButtonApplyChangesToAgents.Checked;
            bool applyToExtensions = this.kryptonRadioButtonApplyToAll.Checked || this.kryptonRadioButtonApplyChangesToExtensions.Checked;
            
            // The form's DialogResult travels with the flags so the caller gets the close reason
            // and the scope in one object.
            ConfirmEmployeeNameChangeDialogResponse result = new ConfirmEmployeeNameChangeDialogResponse(DialogResult, applyToAgents, applyToExtensions);
            return result;
        }

        /// <summary>
        /// Bolds the label while checked and returns it to regular when unchecked. The designer
        /// starts this button checked and already bold, so the initial look matches. The other
        /// three handlers repeat the same pattern for their own buttons.
        /// </summary>
        private void kryptonRadioButtonApplyToAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonApplyToAll.Checked)
            {
                this.kryptonRadioButtonApplyToAll.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyToAll.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonApplyToAll.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyToAll.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void kryptonRadioButtonApplyChangesToAgents_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonApplyChangesToAgents.Checked)
            {
                this.kryptonRadioButtonApplyChangesToAgents.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyChangesToAgents.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonApplyChangesToAgents.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyChangesToAgents.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void kryptonRadioButtonApplyChangesToExtensions_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonApplyChangesToExtensions.Checked)
            {
                this.kryptonRadioButtonApplyChangesToExtensions.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyChangesToExtensions.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonApplyChangesToExtensions.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyChangesToExtensions.Font, System.Drawing.FontStyle.Regular);
            }
        }

        private void kryptonRadioButtonApplyChangesToEmployeeOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.kryptonRadioButtonApplyChangesToEmployeeOnly.Checked)
            {
                this.kryptonRadioButtonApplyChangesToEmployeeOnly.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyChangesToEmployeeOnly.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                this.kryptonRadioButtonApplyChangesToEmployeeOnly.StateCommon.ShortText.Font = new System.Drawing.Font(this.kryptonRadioButtonApplyChangesToEmployeeOnly.Font, System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// Disposes the designer container when managed resources are being released, then lets the
        /// base form release its own.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmEmployeeNameDialog));
            this.kryptonRadioButtonApplyToAll = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonRadioButtonApplyChangesToAgents = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.kryptonButtonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonRadioButtonApplyChangesToExtensions = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonRadioButtonApplyChangesToEmployeeOnly = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.SuspendLayout();
            // 
            // kryptonRadioButtonApplyToAll
            // 
            this.kryptonRadioButtonApplyToAll.Checked = true;
            this.kryptonRadioButtonApplyToAll.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyToAll.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyToAll.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyToAll.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyToAll.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyToAll.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyToAll.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonApplyToAll, "kryptonRadioButtonApplyToAll");
            this.kryptonRadioButtonApplyToAll.Name = "kryptonRadioButtonApplyToAll";
            this.kryptonRadioButtonApplyToAll.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonApplyToAll.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kryptonRadioButtonApplyToAll.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonRadioButtonApplyToAll.Values.Image = null;
            this.kryptonRadioButtonApplyToAll.Values.Text = resources.GetString("kryptonRadioButtonApplyToAll.Values.Text");
            this.kryptonRadioButtonApplyToAll.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyToAll_CheckedChanged);
            // 
            // kryptonRadioButtonApplyChangesToAgents
            // 
            this.kryptonRadioButtonApplyChangesToAgents.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToAgents.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToAgents.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToAgents.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToAgents.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToAgents.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToAgents.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonApplyChangesToAgents, "kryptonRadioButtonApplyChangesToAgents");
            this.kryptonRadioButtonApplyChangesToAgents.Name = "kryptonRadioButtonApplyChangesToAgents";
            this.kryptonRadioButtonApplyChangesToAgents.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonApplyChangesToAgents.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonRadioButtonApplyChangesToAgents.Values.Image = null;
            this.kryptonRadioButtonApplyChangesToAgents.Values.Text = resources.GetString("kryptonRadioButtonApplyChangesToAgents.Values.Text");
            this.kryptonRadioButtonApplyChangesToAgents.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyChangesToAgents_CheckedChanged);
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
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
            // kryptonRadioButtonApplyChangesToExtensions
            // 
            this.kryptonRadioButtonApplyChangesToExtensions.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToExtensions.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToExtensions.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToExtensions.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToExtensions.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToExtensions.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToExtensions.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonApplyChangesToExtensions, "kryptonRadioButtonApplyChangesToExtensions");
            this.kryptonRadioButtonApplyChangesToExtensions.Name = "kryptonRadioButtonApplyChangesToExtensions";
            this.kryptonRadioButtonApplyChangesToExtensions.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonApplyChangesToExtensions.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonRadioButtonApplyChangesToExtensions.Values.Image = null;
            this.kryptonRadioButtonApplyChangesToExtensions.Values.Text = resources.GetString("kryptonRadioButtonApplyChangesToExtensions.Values.Text");
            this.kryptonRadioButtonApplyChangesToExtensions.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyChangesToExtensions_CheckedChanged);
            // 
            // kryptonRadioButtonApplyChangesToEmployeeOnly
            // 
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
            resources.ApplyResources(this.kryptonRadioButtonApplyChangesToEmployeeOnly, "kryptonRadioButtonApplyChangesToEmployeeOnly");
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Name = "kryptonRadioButtonApplyChangesToEmployeeOnly";
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Values.Image = null;
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.Values.Text = resources.GetString("kryptonRadioButtonApplyChangesToEmployeeOnly.Values.Text");
            this.kryptonRadioButtonApplyChangesToEmployeeOnly.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyChangesToEmployeeOnly_CheckedChanged);
            // 
            // ConfirmEmployeeNameDialog
            // 
            this.AcceptButton = this.kryptonButtonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.kryptonRadioButtonApplyChangesToEmployeeOnly);
            this.Controls.Add(this.kryptonRadioButtonApplyChangesToExtensions);
            this.Controls.Add(this.kryptonButtonOk);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.kryptonRadioButtonApplyChangesToAgents);
            this.Controls.Add(this.kryptonRadioButtonApplyToAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmEmployeeNameDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Carries the dialog outcome and the two scope flags computed in Show; only ApplyToExtensions
    /// can be changed after construction.
    /// </summary>
    public class ConfirmEmployeeNameChangeDialogResponse 
    {
        private DialogResult m_dialogResult;
        private bool m_applyToAgents;
        private bool m_applyToExtensions;

        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
        }

        public bool ApplyToAgents
        {
            get { return m_applyToAgents; }
        }

        /// <summary>
        /// Unlike the other two properties this one has a setter, so a caller may narrow or widen
        /// the extension scope after the dialog returns.
        /// </summary>
        public bool ApplyToExtensions
        {
            get { return m_applyToExtensions; }
            set { m_applyToExtensions = value; }
        }

        /// <summary>
        /// Stores the values as given; nothing here ties the flags to the DialogResult value.
        /// </summary>
        public ConfirmEmployeeNameChangeDialogResponse(DialogResult dialogResult, bool applyToAgents, bool applyToExtensions)
        {
            m_dialogResult = dialogResult;
            m_applyToAgents = applyToAgents;
            m_applyToExtensions = applyToExtensions;
        }
    }
}
