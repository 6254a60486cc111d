using System;
using System.Windows.Forms;

using Syncfusion.Grouping;

using jaltaRen.Framework;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class ConfirmPromptChangesDialog : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ConfirmPromptChangesDialog()
        {
            InitializeComponent();
            // ShowResponseDialog sets the start position again on every call. This value only
            // matters if the form is shown another way.
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Show the confirm prompt changes dialog 
        /// </summary>
        /// <param name="owner">Owner window of the confirm prompt changes dialog</param>
        /// <returns>Returns the dialog result</returns>
        public ConfirmPromptChangesDialogResponse ShowResponseDialog(IWin32Window owner)
        {
            // With no owner there is nothing to centre on, so the dialog falls back to the screen
            // centre.
            if (owner == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
                DialogResult = ShowDialog();
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
                // The OK and Cancel buttons carry DialogResult values and are also the accept and
                // cancel buttons. Enter therefore gives OK and Escape gives Cancel.
                DialogResult = ShowDialog(owner);
            }
            // The controls are read after the dialog closes. This works because a form shown with
            // ShowDialog is hidden, not disposed. RemindMe receives the state of the
            // do-not-display check box, so true means the user ticked that box.
            ConfirmPromptChangesDialogResponse response = new ConfirmPromptChangesDialogResponse(DialogResult, kryptonRadioButtonApplyChangesToAll.Checked, chkDoNotDisplay.Checked);
            return response;
        }

        /// <summary>
        /// Event handler for change to apply to one answer portion
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void kryptonRadioButtonApplyToThisOnly_CheckedChanged(object sender, EventArgs e)
        {
            // The checked option is drawn in bold and the unchecked one in regular. The designer
            // starts this option checked and bold, so the two styles match from the first show.
            if (kryptonRadioButtonApplyToThisOnly.Checked)
            {
                // The new font is built from the control's own Font, not from the current
                // ShortText font. Only the style changes between the two branches.
                kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Font = new System.Drawing.Font(kryptonRadioButtonApplyToThisOnly.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Font = new System.Drawing.Font(kryptonRadioButtonApplyToThisOnly.Font, System.Drawing.FontStyle.Regular);
            }

        }

        /// <summary>
        /// Event handler for radio button apply changes to all changes
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void kryptonRadioButtonApplyChangesToAll_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors the other handler. Both handlers must stay alike so the bold text
            // always marks the selected option.
            if (kryptonRadioButtonApplyChangesToAll.Checked)
            {
                kryptonRadioButtonApplyChangesToAll.StateCommon.ShortText.Font = new System.Drawing.Font(kryptonRadioButtonApplyChangesToAll.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                kryptonRadioButtonApplyChangesToAll.StateCommon.ShortText.Font = new System.Drawing.Font(kryptonRadioButtonApplyChangesToAll.Font, System.Drawing.FontStyle.Regular);
            }
        }
    }

    /// <summary>
    /// Class for returning the user choice results
    /// </summary>
    public class ConfirmPromptChangesDialogResponse
    {
        //local storage for properties
        private DialogResult m_dialogResult;
        private bool m_applyAll;

        /// <summary>
        /// Dialog Result property. This is the dialog result from the ConfirmPromptChangesDialog.ShowDialog() routine.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return m_dialogResult; }
            set { m_dialogResult = value; }
        }

        /// <summary>
        /// ApplyToAll property. This is the user selection whether to apply to all answers or just to the selected answer position
        /// </summary>
        public bool ApplyToAll
        {
            get { return m_applyAll; }
            set { m_applyAll = value; }
        }

        /// <summary>
        /// RemindMe property. User indicator whether this dialog should no longer be displayed when changes are made on this form.
        /// </summary>
        public bool RemindMe { get; set; }

        /// <summary>
        /// Class constructor
        /// </summary>
        public ConfirmPromptChangesDialogResponse() : this(System.Windows.Forms.DialogResult.None, false, false) { }

        /// <summary>
        /// Class constructor with arguments
        /// </summary>
        /// <param name="dialogResult">DialogResult value</param>
        /// <param name="applyToAll">ApplyToAll value</param>
        /// <param name="remindMe">RemindMe value</param>
        public ConfirmPromptChangesDialogResponse(DialogResult dialogResult, bool applyToAll, bool remindMe)
        {
            m_dialogResult = dialogResult;
            m_applyAll = applyToAll;
            RemindMe = remindMe;
        }
    }
}
