/*
 * Event handlers for the main form's grid toolbar, each working on the selected grid row or
 * opening a maintenance dialog. Most record handlers read the id and creation date from
 * mGridView.CurrentRow. They pass these, an index controller from mGrid and the shared mClient
 * into a WinForms form or a WPF window, show it, and then recompute button states. Template edits
 * read the stored template on a worker thread and then reload the grid if the editor reports a
 * save. Another path rewrites the address and subject headers of Msg files on disk from the grid's
 * cell values. The maintenance wizards keep one form instance each and recreate it only after it
 * has been disposed.
 */
using Elasticsearch.Net;
using Mi.GridComponent;
using Symerix.GridComponent;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using Control = System.Windows.Forms.Control;
using MessageBox = System.Windows.Forms.MessageBox;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Reads the stored template for the selected row on a worker thread, then opens the
        /// template editor on the UI thread with that text.
        /// </summary>
        private void Grid_OnUpdateTemplateButtonClicked(object myObject, EventArgs myArgs)
        {
            // The button is ignored unless the grid shows reply templates, because the read below
            // uses the reply template controller.
            if (!mGrid.IsReplyTemplateGrid())
            {
                return;
            }

            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit the template.",
                    "View/Edit Template", MessageBoxButtons.OK);
                return;
            }

            var row = mGridView.CurrentRow;
            var id = row.GetId();
            var dateCreated = row.GetDateCreated();
            // The index read runs off the UI thread, and the continuation is bound to the UI
            // synchronization context captured here. That lets it create forms and show message
            // boxes safely.
            Task.Run(() =>
            {
                return mGrid.ReplyTemplateIndexController.Read(id, ReplyTemplatePropertyName.ReplyTemplate);

            }).ContinueWith(t =>
            {
                // t.Exception is an AggregateException, so the first inner exception carries the
                // real message from the read.
                if (t.Exception != null)
                {
                    MessageBox.Show(string.Format("Exception '{0}' occured while reading template of id '{1}'", t.Exception.InnerExceptions[0].Message, id),
                        "Update template", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Form dialog = new FormUpdateTemplate(mGrid.ReplyTemplateIndexController, id, t.Result);
                    // Posting through the synchronization context queues UpdateFormClosed instead
                    // of running it inside the Closed event, so any grid reload starts only after
                    // the dialog has finished closing.
                    dialog.Closed += (s, e) => SynchronizationContext.Current.Post(o => UpdateFormClosed(s, e), null);
                    // Modal, so the continuation stays on this line until the editor closes.
                    dialog.ShowDialog();
                }

            }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Opens the custom properties editor for the contact in the selected row, using the cached
        /// full contact results rather than the grid cells.
        /// </summary>
        private void Grid_OnCustomPropertiesButtonClicked(object myObject, EventArgs myArgs)
        {
            if (!mGrid.IsContactGrid())
            {
                return;
            }

            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit custom properties.", "View/Edit Custom Properties", MessageBoxButtons.OK);
                return;
            }

            // SingleOrDefault returns null when the contact id is not in mFullContactResults, and
            // then nothing is shown. It throws if two cached records share the id.
            ContactRecord cr = mFullContactResults.SingleOrDefault(r => r.Id == mGridView.CurrentRow.GetContactId());
            if (cr != null)
            {
                mGrid.ShowCustomPropsEditor(cr);                
            }
        }


        /// <summary>
        /// Loads the row's Msg file, if present, and opens the attachments form only when the index
        /// reports at least one non-empty attachment.
        /// </summary>
        private void Grid_OnUpdateAttachmentButtonClicked(object myObject, EventArgs myArgs)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit attachments.",
                    "View/Edit Attachments", MessageBoxButtons.OK);
                return;
            }

            string filePath = mGridView.CurrentRow.GetFilePath(mSearchStoragePath);
            string msgId = mGridView.CurrentRow.GetId();

            // For chats with no attachments, the Msg file may not exist.
            if (!File.Exists(filePath) && mGridView.CurrentRow.IsChat())
            {
                // A chat whose Msg file is missing is treated as having no attachments, and the
                // button is disabled so it cannot be pressed again for this row.
                MessageBox.Show(string.Format("Chat {0} does not have attachments", msgId), "View/Update attachments",
                    MessageBoxButtons.OK);
                mGrid.BtnAttachments.Enabled = false;
                return;
            }

            // For non-chat rows without a file, an empty message is passed on, so the form
            // receives an empty attachment collection.
            Rebex.Mail.MailMessage mailMessage = new Rebex.Mail.MailMessage();
            if (File.Exists(filePath))
            {
                mailMessage.Load(filePath);
            }
            
            DateTime? dateCreated = mGridView.CurrentRow.GetDateCreated();
            
            // The form is built before the index check, so both branches below dispose it.
            Form formAttachments = new FormUpdateAttachments(mGrid.MessageIndexController, msgId, dateCreated, mailMessage.Attachments, mClient, filePath);

            // The button's enabled state follows the index record, not the Msg file. A file with
            // attachments whose index entry lists none still ends in the no-attachments message.
            bool attachmentsFound = HasAttachments(msgId, dateCreated);
            mGrid.BtnAttachments.Enabled = attachmentsFound;

            if (attachmentsFound)
            {
                // ShowDialog does not dispose the form, so it is disposed explicitly before the
                // case and multimedia buttons are recomputed.
                formAttachments.ShowDialog();
                formAttachments.Dispose();
                EnableOrDisableCaseButtons();
                EnableOrDisableMultimediaButtons();
            }
            else
            {
                formAttachments.Dispose();
                mGrid.BtnAttachments.Enabled = false;
                MessageBox.Show(string.Format("Message {0} does not have attachments", msgId), "View/Update attachments",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Blocks the calling thread on .Result until the Elasticsearch Get completes. A failure
        /// surfaces as an AggregateException. dateCreated must have a value, because both the year
        /// and the month are read from it.
        /// </summary>
        public bool HasAttachments(string msgId, DateTime? dateCreated)
        {
            return Task.Run(() =>
            {
                // The monthly index name uses unpadded numbers. For example, a record created in
                // March goes to an index ending in _3, not _03.
                var response =
                    mClient.Get<MsgRecord>(msgId,
                            desc => desc.Index(string.Format("message_{0}_{1}",
                                dateCreated.Value.Year, dateCreated.Value.Month)));
                // A null Source, such as when the document is not found, leads to false rather
                // than an exception.
                var attachments = response.Source != null ? response.Source.Attachments : null;
                // Only attachments with Size greater than 0 count, so a record whose attachments
                // are all zero-sized reports none.
                return attachments != null && attachments.Where(s => s.Size > 0).Any();
            }).Result;
        }

        /// <summary>
        /// Opens the variables editor for the selected record, taking the variables from a fresh
        /// index search rather than from the grid cells.
        /// </summary>
        private void Grid_OnUpdateVariablesButtonClicked(object myObject, EventArgs myArgs)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit variables.",
                    "View/Edit Variables", MessageBoxButtons.OK);
                return;
            }

            var id = mGridView.CurrentRow.GetId();

            if (mGrid.IsVoiceGrid())
            {
                // Searches for "id:<id>" from offset 0 with size 1, so only the first hit is used.
                // If nothing matches, no form opens.
                var updateRecord = mGrid.SearchVoiceRecords(string.Format("id:{0}", id),
                    0, 1).ToList().FirstOrDefault();
                if (updateRecord != null)
                {
                    var dateCreated = mGridView.CurrentRow.GetDateCreated();
                    // Voice records pass null for the message controller, so the form gets exactly
                    // one non-null controller, which tells it which index to write.
                    Form formMediaVariables = new FormUpdateVariables(
                        null,
                        mGrid.VoiceIndexController,
                        id,
                        dateCreated,
                        updateRecord.Variables.ToStringKeyDictionary(),
                        mClient);
                    // Show is modeless, so the case buttons are recomputed right away, not after
                    // the user edits the variables.
                    formMediaVariables.Show();
                    EnableOrDisableCaseButtons();
                }
            }
            else
            {
                // Same lookup as the voice branch, but against the message index.
                var updateRecord = mGrid.SearchMessages(string.Format("id:{0}", id), 0,
                    1).ToList().FirstOrDefault();
                if (updateRecord != null)
                {
                    var dateCreated = mGridView.CurrentRow.GetDateCreated();
                    Form formMediaVariables = new FormUpdateVariables(
                        mGrid.MessageIndexController,
                        null,
                        id,
                        dateCreated,
                        updateRecord.Variables.ToStringKeyDictionary(),
                        mClient);
                    // Also modeless, for the same reason as the voice branch.
                    formMediaVariables.Show();
                    EnableOrDisableCaseButtons();
                }
            }
        }

        /// <summary>
        /// Opens the WPF notes window for the selected case as a modal child of this form.
        /// </summary>
        private void Grid_OnUpdateNotesButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit notes.",
                    "View/Edit Notes", MessageBoxButtons.OK);
                return;
            }

            Window window = new NotesView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), 
                mGrid.CaseIndexController, mClient);
            // Without this call, keyboard input such as typing and tabbing would not reach a WPF
            // window driven from the WinForms message loop.
            ElementHost.EnableModelessKeyboardInterop(window);
            // Setting the native owner to this form's handle keeps the WPF window above the form
            // while it is shown modally.
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            window.ShowDialog();
            EnableOrDisableCaseButtons();
        }

        /// <summary>
        /// Same hosting pattern as the notes window, but it also passes the popularity controller
        /// and refreshes the case row afterwards.
        /// </summary>
        private void Grid_OnUpdateUserNotesButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit user notes.",
                    "View/Edit User Notes", MessageBoxButtons.OK);
                return;
            }

            Window window = new UserNotesView(mGridView.CurrentRow.GetId(),
                mGridView.CurrentRow.GetDateCreated(), mGrid.CaseIndexController, mGrid.PopularityIndexController, mClient);
            ElementHost.EnableModelessKeyboardInterop(window);
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            // Refreshes the grid row when the window closes, so user note changes appear without a
            // full requery.
            window.Closed += (s, e) => RefreshCaseRowAfterUserNoteUpdate();
            window.ShowDialog();
            EnableOrDisableCaseButtons();
        }

        /// <summary>
        /// Opens the contacts window for the selected row, passing mGridType so the window knows
        /// which kind of record the id belongs to.
        /// </summary>
        private void Grid_OnViewContactsButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view contacts.",
                    "View Contacts", MessageBoxButtons.OK);
                return;
            }

            Window window = new ContactsView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), mClient, mGridType);
            ElementHost.EnableModelessKeyboardInterop(window);
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            window.ShowDialog();
            EnableOrDisableCaseButtons();
        }

        /// <summary>
        /// Opens the directory window with the same arguments as the contacts window.
        /// </summary>
        private void Grid_OnViewDirectoryButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view directory information.",
                    "View Directory", MessageBoxButtons.OK);
                return;
            }

            Window window = new DirectoryView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), mClient, mGridType);
            ElementHost.EnableModelessKeyboardInterop(window);
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            window.ShowDialog();
            EnableOrDisableCaseButtons();
        }

        /// <summary>
        /// The queues window serves both case and reply template grids. It receives only the
        /// controller for the current grid type, with null for the other.
        /// </summary>
        private void GridOnQueuesButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit/remove queues.",
                    "View/Edit/Remove Queues", MessageBoxButtons.OK);
                return;
            }

            Window window = mGrid.IsCaseGrid() 
                ? new QueuesView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), mGrid.CaseIndexController, null, mClient) 
                : new QueuesView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), null, mGrid.ReplyTemplateIndexController, mClient);
            ElementHost.EnableModelessKeyboardInterop(window);
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            // Re-running the cell click handler with null arguments refreshes the view from the
            // current row once the queues may have changed.
            window.Closed += (s, e) => GridView_CellClick(null, null);
            window.ShowDialog();
            // The button set to recompute depends on the grid type, matching the controller chosen
            // above.
            if (mGrid.IsCaseGrid())
            {
                EnableOrDisableCaseButtons();
            }
            else
            {
                EnableOrDisableReplyTemplateButtons();
            }
        }

        /// <summary>
        /// Opens the agents window for the selected case and refreshes through the cell click
        /// handler when it closes.
        /// </summary>
        private void GridOnAgentsButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit/remove agents.",
                    "View/Edit/Remove Agents", MessageBoxButtons.OK);
                return;
            }

            Window window = new AgentsView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), mGrid.CaseIndexController, mClient);
            ElementHost.EnableModelessKeyboardInterop(window);
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            window.Closed += (s, e) => GridView_CellClick(null, null);
            window.ShowDialog();
            EnableOrDisableCaseButtons();
        }

        /// <summary>
        /// Opens the media types window for the selected case, using the same refresh steps as the
        /// agents window.
        /// </summary>
        private void GridOnMediaTypesButtonClicked(object sender, EventArgs args)
        {
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show("Please select a cell or a row identifying a record for which you want to view/edit/remove media types.",
                    "View/Edit/Remove Media Types", MessageBoxButtons.OK);
                return;
            }

            Window window = new MediaTypesView(mGridView.CurrentRow.GetId(), mGridView.CurrentRow.GetDateCreated(), mGrid.CaseIndexController, mClient);
            ElementHost.EnableModelessKeyboardInterop(window);
            new System.Windows.Interop.WindowInteropHelper(window).Owner = Handle;
            window.Closed += (s, e) => GridView_CellClick(null, null);
            window.ShowDialog();
            EnableOrDisableCaseButtons();
        }

        /// <summary>
        /// Runs after a template or body editor closes. The grid is reloaded only when that form
        /// reports a save, and any other sender is ignored.
        /// </summary>
        private void UpdateFormClosed(object sender, EventArgs e)
        {
            bool isSaved = false;
            FormUpdateTemplate formTemplate = sender as FormUpdateTemplate;
            if (formTemplate != null)
            {
                isSaved = formTemplate.IsSaved;
            }
            else
            {
                FormUpdateBody formBody = sender as FormUpdateBody;
                if (formBody != null)
                {
                    isSaved = formBody.IsSaved;
                }
            }

            // The order matters: the grid is cleared, the index is queried again, and then the
            // grid is redrawn from the new results.
            if (isSaved)
            {
                ResetGrid();
                QueryElasticIndex();
                RefreshGrid();
            }
        }

        /// <summary>
        /// async void is needed for an event handler that awaits. Ctrl+S opens the save flow, and
        /// Ctrl+F opens find and replace as if its button were pressed.
        /// </summary>
        private async void FrmMainKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                await GetSaveDialogResponse();
            }
            else if (e.Control && e.KeyCode == Keys.F)
            {
                GridOnFindReplaceButtonPressed(null, null);
            }
        }

        /// <summary>
        /// Writes the grid's To, Cc, Bcc, From and Subject values back into the Msg file of each
        /// selected email row.
        /// </summary>
        private void GridOnUpdateMsgBtnClicked(object myobject, EventArgs myargs)
        {

            // Rows are collected from selected cells and from fully selected rows, with duplicates
            // removed by row index. For example, three cells selected in row 4, with row 4 also
            // selected as a row, give one entry.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewCell cell in mGridView.SelectedCells)
            {
                if (rows.All(r => r.Index != cell.OwningRow.Index))
                {
                    rows.Add(cell.OwningRow);
                }
            }

            foreach (DataGridViewRow row in mGridView.SelectedRows)
            {
                if (rows.All(r => r.Index != row.Index))
                {
                    rows.Add(row);
                }
            }

            if (!rows.Any())
            {
                MessageBox.Show("Please select cell(s)/row(s) for each Msg file that you want to update.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This is a deferred query, so the filter runs again for Any and again for the
            // foreach. Only rows whose MessageType cell is exactly "Email" are kept.
            var rowsToBeEdited = rows.Where(r => r.GetValue(PropertyName.MessageType) == "Email");
            if (!rowsToBeEdited.Any())
            {
                MessageBox.Show(
                    "Selected messages are not emails. Please select cell(s)/row(s) for each Msg file that you want to update.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Anything but No, which is only Yes for this button set, continues to the rewrite.
            if (MessageBox.Show("Are you sure you want to update the 'To', 'Cc', 'Bcc', 'From' and 'Subject' values of the corresponding Msg file(s)?",
                        "Please confirm", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            Rebex.Mail.MailMessage mailMessage = new Rebex.Mail.MailMessage();

            // The loop stops at the first missing file. Rows already saved keep their changes,
            // later rows are left untouched, and no success message is shown.
            foreach (DataGridViewRow row in rowsToBeEdited)
            {
                var msgFilePath = row.GetFilePath(mSearchStoragePath);
                if (!File.Exists(msgFilePath))
                {
                    MessageBox.Show(
                        "Unable to edit the Msg file because '" + msgFilePath + "' was not found.",
                        "File not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // One message object is reused, and each iteration loads the current row's file
                // before the headers are set.
                mailMessage.Load(msgFilePath);
                // Each address header is rebuilt from the cell's text, so the cell's contents
                // replace the file's previous value entirely.
                mailMessage.To = new Rebex.Mime.Headers.MailAddressCollection(
                    row.GetValue(PropertyName.To));
                    
                mailMessage.CC = new Rebex.Mime.Headers.MailAddressCollection(
                    row.GetValue(PropertyName.CcAddresses));
                    
                mailMessage.Bcc = new Rebex.Mime.Headers.MailAddressCollection(
                    row.GetValue(PropertyName.BccAddresses));
                    
                mailMessage.From = new Rebex.Mime.Headers.MailAddressCollection(
                        row.GetValue(PropertyName.From));
                        
                mailMessage.Subject = row.GetValue(PropertyName.Subject);
                // Overwrites the original file in place, in Outlook Msg format.
                mailMessage.Save(msgFilePath, Rebex.Mail.MailFormat.OutlookMsg);
            }

            MessageBox.Show(
                        "The 'To', 'Cc', 'Bcc', 'From' and 'Subject' values have been successfully updated in the corresponding Msg file(s).",
                        "Msg File(s) updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Generates the path to SearchStorage where Msg files are stored.
        private string GetSearchStoragePath()
        {
            // Errors while reading the settings or the install directory are logged and not
            // thrown.
            try
            {
                // A configured multimedia storage path takes precedence over the default.
                string searchStoragePath = SettingsCommonWrapper.MultimediaStoragePath;
                if (String.IsNullOrEmpty(searchStoragePath))
                {
                    // When nothing is configured, the path is built under the install directory,
                    // as in <InstallDir>\DataDirectory\SearchStorage.
                    searchStoragePath = Path.Combine(Server.InstallDir, @"DataDirectory\SearchStorage");
                }
                return searchStoragePath;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.SEVERE, "GetSearchStoragePath()", e.Message);
                // Callers get an empty string on failure, so paths built from it will not point
                // into search storage.
                return String.Empty;
            }
        }

        /// <summary>
        /// Closing a form shown with ShowDialog does not dispose it, so one instance, with its
        /// state, is reused across openings. A new one is created only after it has been disposed.
        /// </summary>
        private void GridOnShowSnapshotManagementDialog(object myObject, EventArgs myArgs)
        {
            if (mSnapshotManagementForm.IsDisposed)
            {
                mSnapshotManagementForm = new FormSnapshotManagement();
            }
            mSnapshotManagementForm.ShowDialog();
        }

        /// <summary>
        /// Reuses a single index management form in the same way as the snapshot dialog.
        /// </summary>
        private void GridOnShowIndexManagementDialog(object myObject, EventArgs myArgs)
        {
            if (mIndexManagementForm.IsDisposed)
            {
                mIndexManagementForm = new FormIndexManagement();
            }
            mIndexManagementForm.ShowDialog();
        }

        /// <summary>
        /// Opens document cleanup in a view-only state: the delete and publish controls are hidden
        /// each time before the form is shown.
        /// </summary>
        private void GridOnShowDocumentCleanupDialog(object myObject, EventArgs myArgs)
        {
            if (mDocumentCleanupForm.IsDisposed)
            {
                mDocumentCleanupForm = new FormDocumentCleanup();
            }

            // The shared cancel flag is cleared before each opening so that a cancel from an
            // earlier run does not carry over.
            mCancelBtnPressed = false;

            mDocumentCleanupForm.GetDeleteOptionCheckbox().Visible = false;
            mDocumentCleanupForm.GetPublishCompleteCheckbox().Visible = false;
            mDocumentCleanupForm.GetDeleteDocumentsButton().Visible = false;
            mDocumentCleanupForm.GetDeleteEmptyCaseButton().Visible = false;

            // Initially select the index type selected in the toolstrip combobox
            mDocumentCleanupForm.SelectDefaultRecordType(mGrid.GetIndexTypeToolStripComboBox().Text);
            // The index list is filled after the record type is selected, so it lists the indexes
            // for that type.
            mDocumentCleanupForm.PopulateIndexComboBox();
            mDocumentCleanupForm.ShowDialog();
        }

        /// <summary>
        /// Seeds the cleanup wizard from the grid's current search and index type each time,
        /// clearing any earlier result text.
        /// </summary>
        private void GridOnShowCleanupWizardDialog(object myObject, EventArgs myArgs)
        {
            if (mCleanupWizard.IsDisposed)
            {
                mCleanupWizard = new FormCleanupWizard();
            }

            mCleanupWizard.GetDateDeleteQuery().Text = mGrid.GetSearchTextBox().Text;
            mCleanupWizard.GetResultsLabel().Text = "";
            mCleanupWizard.GetResultsLabel2().Text = "";
            // The type is copied first, and SyncTypeDropdown then applies it to the wizard's own
            // dropdown. The order matters.
            mCleanupWizard.typeDropdown = mGrid.GetIndexTypeToolStripComboBox().Text;
            mCleanupWizard.SyncTypeDropdown();
            mCleanupWizard.ShowDialog();
        }

        private void GridOnShowEmailMsgStorageWizardDialog(object myObject, EventArgs myArgs)
        {
            if (mEmailMsgStorageWizard.IsDisposed)
            {
                mEmailMsgStorageWizard = new FormEmailMsgStorageWizard();
            }

            // Do not reset user specifed query query
            if (string.IsNullOrEmpty(mEmailMsgStorageWizard.GetDateMoveQuery().Text))
            {
                // The grid's search text is copied only when the wizard's query box is empty, so a
                // query typed earlier is kept.
                mEmailMsgStorageWizard.GetDateMoveQuery().Text = mGrid.GetSearchTextBox().Text;
            }
            // The old result text is cleared on every opening, even when the query is kept.
            mEmailMsgStorageWizard.GetResultsLabel().Text = "";
            mEmailMsgStorageWizard.ShowDialog();
        }

        /// <summary>
        /// Reuses a single archive wizard instance and shows it as is, without seeding it from the
        /// grid.
        /// </summary>
        private void GridOnShowIndexArchiveWizardDialog(object myObject, EventArgs myArgs)
        {
            if (mIndexArchiveWizard.IsDisposed)
            {
                mIndexArchiveWizard = new FormIndexArchiveWizard();
            }
            mIndexArchiveWizard.ShowDialog();
        }
    }
}
