/*
 * Edits an email queue. The constructor builds the designer controls and swaps the inherited
 * dialable text box for an entity control that shows a semicolon-separated address list. LoadState
 * binds the signature path, the signature switch, the hold-requeue timeout and three checkboxes,
 * then runs the base load and seeds default spectrum thresholds for new queues. The hidden
 * dialable text box is the shared store: the list dialog writes joined addresses into it, and its
 * TextChanged handler copies them into the entity control. The signature browse dialog checks the
 * file extension in FileOk before it writes the chosen path into the text box.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace YourSiteExplorer.Pages.Queues
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// User Control for the Email queue
    /// </summary>
    public partial class EmailQueuePage : MultimediaQueuePageBase
    {
        /// <summary>
        /// Default email signature path
        /// </summary>
        private const string mDefaultSignaturePath = @"C:\Program Files (x86)\Example Vendor\ZENVAFEN\Templates\ReplyTemplates\Email";

        public EmailQueuePage()
        {
            InitializeComponent();
            HideShortAbandon();
            // This runs after InitializeComponent because it uses mDialableEntityControl, which
            // the designer code creates.
            SetUpDialable();
        }

        /// <summary>
        /// Load the Queue to display data
        /// </summary>
        public override void LoadState()
        {
            // This is set before any binding is registered and before the base load runs.
            BindingSuspended = true;

            ChangeDialableLabel(Resources.EmailAddress);

            // A new tooltip is made on each load; the hover handler uses it, so LoadState must run
            // before the user can hover over the path box.
            mEmailSignToolTip = new ToolTip();

            mPasswordIsVisible = true;

            // The two signature bindings take typed property infos; the four below take a property
            // name plus the label that goes with the control.
            AddBoundControl(new BindingInfo(emailSignFilePathTextBox, (IPropertyInfo)EmailQueue.Properties.EmailSignFilePath));
            AddBoundControl(new BindingInfo(mEnableSignatureCheckBox, (IPropertyInfo)EmailQueue.Properties.IsEmailSignEnabled));
            AddBoundControl(new BindingInfo(mHoldRequeueTimeEditor, MultimediaQueueBase.Properties.HoldRequeueTimeOut.Name, true, true, labelHoldRequeueTime));
            AddBoundControl(new BindingInfo(mRequeueOnLogoutCheckBox, EmailQueue.Properties.RequeueOnLogout.Name, true, true, mRequeueOnLogoutLabel));  
            AddBoundControl(new BindingInfo(mAllowPickFromAddressCheckBox, EmailQueue.Properties.AllowPickFromAddress.Name, true, true, mAllowPickFromAddressLabel));
            AddBoundControl(new BindingInfo(mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox, EmailQueue.Properties.UseMailServerFromAddressWhenQueueAddressIsNotDefined.Name, true, true, mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel));

            // This runs only after all six bindings above are registered.
            base.LoadState();

            // Only new queues get defaults, so thresholds already stored on an existing queue are
            // left as they are.
            if (DataSource.IsNew)
            {
                foreach (var item in DataSource.SpectrumCollection.Cast<QueueSpectrum>())
                {
                    // Spectrum types not listed here keep whatever thresholds they already have.
                    switch (item.SpectrumTypeRefID)
                    {
                        case (int)SpectrumTypeFromDB.ServiceLevelThresholds:
                        case (int)SpectrumTypeFromDB.AbandonmentThresholds:
                        case (int)SpectrumTypeFromDB.BlendedAbandonmentThresholds:
                            // Each list has nine ascending values that are passed together with
                            // TimeSpan.FromMinutes, so 120 here stands for two hours.
                            item.SetThresholdsAs(TimeSpan.FromMinutes, new[] {5, 10, 15, 20, 30, 40, 60, 80, 120});
                            break;
                        case (int)SpectrumTypeFromDB.CallbackThresholds:
                            item.SetThresholdsAs(TimeSpan.FromMinutes, new[] { 10, 60, 180, 240, 300, 360, 420, 480, 540 });
                            break;
                        case (int)SpectrumTypeFromDB.OccupancyThresholds:
                            item.SetThresholdsAs(TimeSpan.FromMinutes, new[] { 1, 3, 5, 8, 10, 12, 15, 18, 20 });
                            break;
                    }
                }
            }
        }

        #region EventHandling

        /// <summary>
        /// EmailSignTextBoxMouseHover event handler
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="args">event args</param>
        private void OnEmailSignTextBoxMouseHover(object sender, EventArgs args)
        {
            // The tooltip shows the whole path, which may be longer than the box can display.
            mEmailSignToolTip.SetToolTip(emailSignFilePathTextBox, emailSignFilePathTextBox.Text);
        }

        /// <summary>
        /// Activate or deactivate signature controls depending on the state of the checkbox
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="args">event args</param>
        private void OnEmailSignEnableDisableCheckBoxCheckedChanged(object sender, EventArgs args)
        {
            // The panel holds the path box and both of its buttons, so unchecking the box disables
            // all three.
            mEmailSignaturePanel.Enabled = mEnableSignatureCheckBox.Checked;
        }

        /// <summary>
        /// Check AllowPickFromAddress option if UseMailServerFromAddressWhenQueueAddressIsNotDefined is unchecked, uncheck it otherwise
        /// </summary>
        private void OnmUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBoxCheckedChanged(object sender, EventArgs args)
        {
            // The two checkboxes always end up opposite: unchecking the mail-server option checks
            // pick-from-address, and checking it unchecks that option.
            if (!mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox.Checked)
                mAllowPickFromAddressCheckBox.Checked = true;
            else
                mAllowPickFromAddressCheckBox.Checked = false;
        }

        #endregion

        #region EmailSignatureMethods

        /// <summary>
        /// EmailSignBrowseButtonClicked event handler
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="args">event args</param>
        private void OnEmailSignBrowseButtonClicked(object sender, EventArgs args)
        {
            using (var emailSignFileDialog = new OpenFileDialog())
            {
                var mediaServer = ((EmailMediaServer)DataSource.GetMediaServer());
                string existemailsigndirectory = mediaServer.ReplyTemplateLocation;
                // The fallback applies only when the location is null; any other value, empty
                // included, is used as the start folder.
                emailSignFileDialog.InitialDirectory = existemailsigndirectory??mDefaultSignaturePath;
                emailSignFileDialog.Filter = @"txt files (*.txt)|*.txt|msg files (*.msg)|*.msg";
                // FilterIndex counts from 1, so 2 preselects the msg filter.
                emailSignFileDialog.FilterIndex = 2;
                emailSignFileDialog.RestoreDirectory = true;
                emailSignFileDialog.Multiselect = false;
                // The handler runs before the dialog closes, so it can reject a file and keep the
                // dialog open.
                emailSignFileDialog.FileOk += OnOpenFileDialogFileOk;
                emailSignFileDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Basically validates the file extension
        /// </summary>
        /// <param name="sender">Email sign file dialog</param>
        /// <param name="args">Cancellable event args</param>
        private void OnOpenFileDialogFileOk(object sender, CancelEventArgs args)
        {
            var fileDialog = (OpenFileDialog) sender;
            try
            {
                var path = fileDialog.FileName;
                // This finds the last dot anywhere in the path, so for a path like C:\a.b\sig it
                // finds the dot in the folder name.
                var indexOfFileExtension = path.LastIndexOf(@".", StringComparison.InvariantCulture);

                //No .
                if (indexOfFileExtension.Equals(-1))
                {
                    MessageBox.Show(@"Invalid file name. File Extension must be included with file path.");
                    // Cancel keeps the dialog open so the user can pick another file.
                    args.Cancel = true;

                    return;
                }

                // The substring keeps the dot: for C:\x\sig.MSG it is .MSG, which the
                // case-insensitive test accepts, while for C:\a.b\sig it is .b\sig, which is
                // rejected.
                var extension = path.Substring(indexOfFileExtension);

                if (extension.Equals(@".txt", StringComparison.OrdinalIgnoreCase) ||
                    extension.Equals(@".msg", StringComparison.OrdinalIgnoreCase))
                {
                    emailSignFilePathTextBox.Text = path;
                }
                else
                {
                    MessageBox.Show(@"Only .txt or .msg files accepted.");
                    args.Cancel = true;
                }
            }
            catch (Exception e)
            {
                // Cancel is not set here, so the dialog closes and the path box keeps its old
                // text.
                Logger.Log(this, e);
                MessageBox.Show(@"Error loading file path: " + e.Message);
            }
        }

        /// <summary>
        /// EmailSignClearButtonClicked event handler
        /// </summary>
        /// <param name="sender">object raising the event</param>
        /// <param name="args">event args</param>
        private void OnEmailSignClearButtonClicked(object sender, EventArgs args)
        {
            // make sure we are dealing with a button
            if (sender is Button)
            {
                // do the clearing
                emailSignFilePathTextBox.Text = string.Empty;
            }
        }

        #endregion
        /// <summary>
        /// Clear buttons clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDialableClearButtonClicked(object sender, EventArgs e)
        {
            // Clearing the hidden text box also fires its TextChanged handler, which empties
            // ValueMulti. The designer turns on CustomHandlingOfClear for this control, which
            // routes the clear through this method.
            mDialableTextBox.Text = string.Empty;
            mDialableEntityControl.Text = string.Empty;
        }
        /// <summary>
        /// Event handler for launch button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDialableLaunchEditDialog(object sender, EventArgs e)
        {
            var emailEditor = new EmailListDialog(DataSource);
            emailEditor.ShowPullFromMediaServerButton(true);

            // Empty entries are dropped, so "a@x;;b@x;" gives two addresses; Cast<string> keeps
            // the type as it is.
            var selectedEmails = mDialableTextBox.Text.Split(';').Cast<string>().Where(s => s.Length > 0);

            // The query result is not an array, so ToArray runs and the split is done once.
            var enumerable = selectedEmails as string[] ?? selectedEmails.ToArray();

            emailEditor.Text = Resources.QueueEmailEditorTitle;
            emailEditor.HighlightTopRow = true;
            emailEditor.Message = Resources.PrimaryEmailAddressDescription;
            emailEditor.AddItems(enumerable);

            // The list is read while the dialog is still alive, but it is written back only on OK;
            // other results leave the text box unchanged.
            emailEditor.FormClosing += (s, a) =>
            {
                var items = emailEditor.GetList().Items.Cast<object>().Select(item => item.ToString()).ToList();

                if (emailEditor.DialogResult == DialogResult.OK)
                {
                    // Setting the text fires the TextChanged handler from SetUpDialable, which
                    // passes the joined list to the entity control.
                    mDialableTextBox.Text = String.Join(";", items);
                }
            };

            emailEditor.StartPosition = FormStartPosition.CenterParent;
            emailEditor.ShowDialog();
            // A dialog shown modally is not disposed when it closes, so it is disposed here.
            emailEditor.Dispose();
        }
        /// <summary>
        /// Initializes the dialableEntityControl.
        /// </summary>
        private void SetUpDialable()
        {
            // The text box stays hidden and disabled but still holds the value that the handlers
            // read and write.
            mDialableTextBox.Visible = false;
            mDialableTextBox.Enabled = false;

            mDialableEntityControl.AutoEllipsis = EllipsisFormat.End;
            mDialableEntityControl.UseCustomToolTip = true;
            // The tooltip shows one address per line, so "a@x;b@x" becomes two lines.
            mDialableEntityControl.CustomizeToolTip = () => mDialableTextBox.Text.Replace(";", Environment.NewLine);

            // The entity control goes into column 1, row 2 of tlpCommon.
            tlpCommon.Controls.Add(mDialableEntityControl, 1, 2);

            mDialableTextBox.TextChanged += (sender, eventArgs) =>
            {
                // This keeps the visible control in step with every change to the hidden text,
                // including the clear and the dialog write-back.
                mDialableEntityControl.ValueMulti = mDialableTextBox.Text;
            };
        }
    }
}
