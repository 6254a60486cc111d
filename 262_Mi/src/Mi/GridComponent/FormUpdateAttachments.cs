/*
 * Loads the attachment records of one indexed email message and lets the user view them, edit and
 * save the content of one attachment, refill it from the parsed .msg attachments, or blank all
 * contents and delete the .msg file. Each action does its index or file work in a Task.Run and
 * handles the result in a continuation on the UI thread. The continuation hides the progress bar
 * and re-enables the controls. mAttachmentRecords is shared by every handler, and its order must
 * match the combo box items. mSavePending and TbContent.Modified together decide whether closing
 * asks before unsaved content is discarded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Nest;
using Syncfusion.Windows.Forms.Tools;
using Rebex.Mail;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Mi.GridComponent
{
    public partial class FormUpdateAttachments : Form
    {
        /// <summary>
        /// Filled from the index. The combo box items are projected from this list's names in the
        /// same order, so SetFields maps SelectedIndex back to a record by position.
        /// </summary>
        private readonly List<NestedAttachmentRecord> mAttachmentRecords = new List<NestedAttachmentRecord>();
        private readonly IMessageIndexController mIndexController;
        private readonly string mMsgId;
        /// <summary>
        /// Chooses the monthly index to read from, e.g. a date in March 2021 gives "message_2021_3"
        /// (the month is not zero-padded). A null value makes the load task fault, because .Value
        /// is read inside it.
        /// </summary>
        private DateTime? mDateCreated;
        /// <summary>
        /// Attachments parsed from the .msg file. They are matched to records by exact FileName in
        /// Extract and in Update.
        /// </summary>
        private readonly IEnumerable<Rebex.Mail.Attachment> mAttachments;
        private readonly IDralelioElasticClient mClient;
        /// <summary>
        /// Set by any content text change, including text assigned by SetFields or Extract. It is
        /// cleared only after a successful save.
        /// </summary>
        private bool mSavePending;
        private string mMsgPath;

        public FormUpdateAttachments(IMessageIndexController indexController, string msgId, DateTime? dateCreated, IEnumerable<Rebex.Mail.Attachment> attachments, IDralelioElasticClient client, string msgPath)
        {
            InitializeComponent();

            mIndexController = indexController;
            mMsgId = msgId;
            mDateCreated = dateCreated;
            mAttachments = attachments;
            mClient = client;

            // Loading waits for Shown, so the form is already visible with its progress bar while
            // the index query runs.
            Shown += FormUpdateAttachments_Shown;
            Closing += FormUpdateAttachments_Closing;
            TbContent.TextChanged += TbContent_TextChanged;
            mMsgPath = msgPath;
        }

        private void TbContent_TextChanged(object sender, EventArgs e)
        {
            if(mSavePending == false)
            {
                mSavePending = true;
            }
        }

        private void FormUpdateAttachments_Shown(object sender, EventArgs args)
        {
            // Runs off the UI thread. It fetches the message by id from the monthly index and
            // appends its Source.Attachments to the shared list.
            Task.Run(() =>
            {
                mAttachmentRecords.AddRange(mClient.Get<MsgRecord>(mMsgId, gd => gd.Index($"message_{mDateCreated.Value.Year}_{mDateCreated.Value.Month}")).Source.Attachments);
            }).ContinueWith(t =>
            {
                // The controls are re-enabled first, so the Extract and content enabling chosen by
                // SetFields below is what remains.
                EnableDisableContentProgressBar(false);
                EnableDisableControls(true);

                // On failure the combo box stays unbound and no selection handler is attached, so
                // the form shows empty fields.
                if (t.IsFaulted)
                {
                    MessageBox.Show($"Exception '{t.Exception.InnerExceptions[0].Message}' occured while reading attachments of message '{mMsgId}' in index", "View Attachments", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CbAttachments.DataSource = mAttachmentRecords.Select(a => a.Name).ToList();
                // Attached only after DataSource is set, so binding does not fire SetFields; the
                // explicit call below fills the fields for the first item.
                CbAttachments.SelectedValueChanged += (object obj, EventArgs evargs) =>
                {
                    SetFields();
                };

                SetFields();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // These run right after scheduling. The continuation is queued to this same UI thread,
            // so it cannot run before this handler returns, and disabling always precedes
            // re-enabling.
            EnableDisableContentProgressBar(true);
            EnableDisableControls(false);
        }

        private void BtnUpdate_Click(object sender, EventArgs args)
        {
            // Nothing happens unless a string item is selected.
            if(!(CbAttachments.SelectedItem is string selectedAttachment))
            {
                return;
            }

            // AllowThousands accepts grouped text such as "1,234" as 1234. Non-numeric text throws
            // here, on the UI thread, before any task starts.
            var updatedAttachment = new NestedAttachmentRecord(TbName.Text, TbContent.Text, int.Parse(TbSize.Text, System.Globalization.NumberStyles.AllowThousands));

            Task.Run(() =>
            {
                // The record sent to the index holds the edited attachment first. It is followed
                // by every .msg attachment whose file name differs from the selected name.
                var record = new MsgRecord(mMsgId);
                record.DateCreated = mDateCreated;
                record.Attachments = new List<NestedAttachmentRecord>() { updatedAttachment };
                record.AddAttachments(mAttachments.Where(a => a.FileName != selectedAttachment), true);
                mIndexController.Update(record);

                return record.Attachments;
            }).ContinueWith(t =>
            {
                EnableDisableUpdateProgressBar(false);
                EnableDisableControls(true);

                if (t.IsFaulted)
                {
                    MessageBox.Show($"Exception '{t.Exception.InnerExceptions[0].Message}' occured while updating attachment '{selectedAttachment}' of message '{mMsgId}' in index", "Update Attachment", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // On success the local list is replaced by exactly what was sent, and the combo
                // box is rebound to the new names.
                mSavePending = false;
                mAttachmentRecords.Clear();
                mAttachmentRecords.AddAll(t.Result);
                CbAttachments.DataSource = mAttachmentRecords.Select(a => a.Name).ToList();

                MessageBox.Show($"Attachment '{selectedAttachment}' of message '{mMsgId}' updated in index", "Update Attachment", MessageBoxButtons.OK);
            }, TaskScheduler.FromCurrentSynchronizationContext());

            EnableDisableUpdateProgressBar(true);
            EnableDisableControls(false);
        }

        private void BtnExtract_Click(object sender, EventArgs evArgs)
        {
            if(CbAttachments.SelectedItem == null)
            {
                return;
            }

            // Extraction needs a .msg attachment whose FileName equals the selected record's name.
            // Otherwise it only reports the miss.
            var attachment = mAttachments.FirstOrDefault(a => a.FileName == (CbAttachments.SelectedItem as string));
            if(attachment == null)
            {
                MessageBox.Show($"Cannot find attachment '{(CbAttachments.SelectedItem as string)}' in .msg file '{mMsgId}'", "Extract Message Attachment", MessageBoxButtons.OK);
                return;
            }

            // Name, size and type are set at once; the type is the extension with its dot, e.g.
            // "report.pdf" gives ".pdf". Only the content is read in the background.
            TbName.Text = attachment.FileName;
            TbSize.IntegerValue = attachment.GetSize();
            TbType.Text = Path.GetExtension(attachment.FileName);

            Task.Run(() =>
            {
                return attachment.GetContent();
            }).ContinueWith(t =>
            {
                EnableDisableContentProgressBar(false);
                EnableDisableControls(true);

                if(t.IsFaulted)
                {
                    // Cleared on failure so the box does not keep content from a different
                    // attachment.
                    TbContent.Text = string.Empty;
                    MessageBox.Show($"Exception occured while reading attachment '{(CbAttachments.SelectedItem as string)}' of message '{mMsgId}' from .msg file: {t.Exception.InnerExceptions[0].Message}", "View Attachments", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                TbContent.Text = t.Result;
            }, TaskScheduler.FromCurrentSynchronizationContext());

            EnableDisableContentProgressBar(true);
            EnableDisableControls(false);
        }

        private void FormUpdateAttachments_Closing(object sender, CancelEventArgs e)
        {
            // The prompt needs both flags. Answering No cancels the close, and Yes closes without
            // saving.
            if(TbContent.Modified && mSavePending)
            {
                if(MessageBox.Show("Discard changes in attachment content?", "Update Attachment", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void SetFields()
        {
            if(CbAttachments.SelectedItem == null)
            {
                return;
            }

            // Relies on the combo order matching mAttachmentRecords; see the field comment.
            var selectedAttachment = mAttachmentRecords.ElementAt(CbAttachments.SelectedIndex);
            TbName.Text = selectedAttachment.Name;
            TbType.Text = selectedAttachment.Type;
            TbSize.IntegerValue = selectedAttachment.Size;

            // A throwaway Attachment carrying only the file name is used to ask IsIndexable.
            // Non-indexable attachments get an empty, disabled content box and no Extract.
            if (new Rebex.Mail.Attachment() { FileName = TbName.Text }.IsIndexable())
            {
                BtnExtract.Enabled = true;
                TbContent.Enabled = true;
                TbContent.Text = selectedAttachment.Content;
            }
            else
            {
                BtnExtract.Enabled = false;
                TbContent.Enabled = false;
                TbContent.Text = string.Empty;
            }
        }

        /// <summary>
        /// Toggles every input together while background work runs.
        /// </summary>
        private void EnableDisableControls(bool enable)
        {
            CbAttachments.Enabled = enable;
            BtnUpdate.Enabled = enable;
            BtnExtract.Enabled = enable;
            BtnDelete.Enabled = enable;            
            TbName.Enabled = enable;
            TbSize.Enabled = enable;
            TbType.Enabled = enable;
            TbContent.Enabled = enable;
        }

        /// <summary>
        /// Marquee animates while the bar is shown. Continuous is set when hiding so the marquee
        /// stops.
        /// </summary>
        private void EnableDisableContentProgressBar(bool enable)
        {
            if (enable)
            {
                PgBarLoadContent.Show();
                PgBarLoadContent.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                PgBarLoadContent.Hide();
                PgBarLoadContent.Style = ProgressBarStyle.Continuous;
            }
        }
        private void EnableDisableUpdateProgressBar(bool enable)
        {
            if (enable)
            {
                PgBarUpdate.Show();
                PgBarUpdate.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                PgBarUpdate.Hide();
                PgBarUpdate.Style = ProgressBarStyle.Continuous;
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            const string confirmMessage = "This action will clear all email attachment contents and delete the email .msg file. A record of the original attachment filenames will be retained in the index but the files will no longer be accessible.\n\nWould you like to continue?";
            const string confirmTitle = "Delete email message";
            if (MessageBox.Show(confirmMessage, confirmTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // Reached only after the user confirms.
            Logger.Log(this, Level.INFO, "Clearing attachment contents and deleting .msg file for email message: [{0}]", mMsgId);
            try
            {
                // Clear Attachments
                foreach (var attachmentRecord in mAttachmentRecords)
                {
                    // The records are changed in place before the index update, so the shared list
                    // keeps the blanked values whatever the update's outcome. File names and types
                    // remain.
                    attachmentRecord.Content = string.Empty;
                    attachmentRecord.Size = 0;
                }

                // The same list object is sent as the record's attachments. The task is not
                // awaited, and its outcome is handled in the continuation.
                _ = Task.Run(() =>
                {
                    var record = new MsgRecord(mMsgId);
                    record.DateCreated = mDateCreated;
                    record.Attachments = mAttachmentRecords;
                    mIndexController.Update(record);

                    return record.Attachments;
                }).ContinueWith(t =>
                {
                    EnableDisableUpdateProgressBar(false);
                    EnableDisableControls(true);

                    // On index failure the .msg file is left untouched.
                    if (t.IsFaulted)
                    {
                        MessageBox.Show($"Exception '{t.Exception.InnerExceptions[0].Message}' occured while clearing attachments for message '{mMsgId}' in index.", "Clear Attachments", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Delete .msg file
                    if (File.Exists(mMsgPath))
                    {
                        try
                        {
                            File.Delete(mMsgPath);
                        }
                        catch (Exception deleteExp)
                        {
                            Logger.Log(this, Level.ERROR, "Error deleting Msg file [{0}]. {1}", mMsgPath, deleteExp.Message);
                            MessageBox.Show($"Exception '{deleteExp.Message}' occured while deleting .msg file for message '{mMsgId}'.", "Delete Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        Logger.Log(this, Level.INFO, "Deleted Msg [{0}]", mMsgPath);
                    }
                    else
                    {
                        Logger.Log(this, Level.WARNING, "Msg [{0}] does not exist", mMsgPath);
                    }
                    // Hides the form before showing the confirmation box that it owns.
                    this.Hide();
                    MessageBox.Show(this, $"Cleared attachment contents and deleted .msg file for email message '{mMsgId}'.", "Email Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }, TaskScheduler.FromCurrentSynchronizationContext());

            }
            catch (Exception exp)
            {
                // Covers only the synchronous part: the clearing loop and scheduling. Failures
                // inside the task reach the continuation instead.
                Logger.Log(this, Level.ERROR, "Error clearing attachment contents and deleting Msg file. {0}", exp.Message);
                throw exp;
            }
            finally
            {
                // Runs right after scheduling, so the bar shows and the controls lock until the
                // continuation undoes it.
                EnableDisableUpdateProgressBar(true);
                EnableDisableControls(false);
            }
        }
    }
}
