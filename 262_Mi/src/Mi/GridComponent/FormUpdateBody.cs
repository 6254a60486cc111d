using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Rebex.Mail;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    /// <summary>
    /// Provides functions to 
    /// 1. View/edit the body of message
    /// 2. Extract the body from the .msg file and set it in the textbox
    /// </summary>
    public partial class FormUpdateBody : Form
    {
        #region Private Members

        /// <summary>
        /// Shared by both buttons; each click replaces it with a new worker, and the buttons stay
        /// disabled until the current worker completes.
        /// </summary>
        private readonly IMessageIndexController mIndexController;
        private BackgroundWorker mBgWorker;

        /// <summary>
        /// Only Id, DateCreated, Media, Body and BodyText are set here; this record is what Update
        /// sends to the index.
        /// </summary>
        private readonly MsgRecord mMsg;
        private readonly string mMsgPath;

        /// <summary>
        /// Set by the first edit of the box and cleared only by a successful save, so a failed save
        /// still triggers the discard prompt on close.
        /// </summary>
        private bool mSavePending = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the form to view/edit the body
        /// </summary>
        /// <param name="indexController">Index controller to set index fields</param>
        /// <param name="msgId">ID of message in the index</param>
        /// <param name="dateCreated">Date created of message in the index</param>
        /// <param name="body">Message body from the index</param>
        /// <param name="msgPath">Path to the .msg file</param>
        /// <param name="mediaType">Media type (Email, Phonecall, etc.) of the message</param>
        public FormUpdateBody(IMessageIndexController indexController, string msgId, DateTime? dateCreated,
            string body, string msgPath, string mediaType)
        {
            InitializeComponent();
            this.mIndexController = indexController;
            this.mMsg = new MsgRecord(msgId) { DateCreated = dateCreated };
            // Assigned before the TextChanged handler is attached so that loading the initial body
            // does not count as an unsaved edit.
            this.tbBody.Text = body;
            this.tbBody.TextChanged += tbBody_TextChanged;
            this.mMsgPath = msgPath;
            this.mMsg.Media = mediaType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Becomes true after any successful save and is never reset, even if the body is edited
        /// again afterwards.
        /// </summary>
        public bool IsSaved { get; private set; }

        #endregion

        #region Event Handlers

        private void tbBody_TextChanged(object sender, EventArgs e)
        {
            if (mSavePending) return;
            this.mSavePending = true;
        }

        private void BtnUpdate_Click(object sender, EventArgs args)
        {
            this.mMsg.Body = this.tbBody.Text;
            // Body keeps the box text unchanged, while BodyText holds its plain-text form derived
            // from HTML.
            this.mMsg.BodyText = jaltaRen.Storage.Common.Models.MailItem.GetPlainTextFromHtml(this.tbBody.Text);

            mBgWorker = new BackgroundWorker();
            mBgWorker.DoWork += (s, e) =>
            {
                // Runs off the UI thread, so it must not touch controls; an exception here arrives
                // as e.Error in the completed handler.
                this.mIndexController.Update(this.mMsg);
            };

            // Runs back on the UI thread, which is why controls and message boxes can be used
            // here.
            mBgWorker.RunWorkerCompleted += (s, e) =>
            {
                EnableDisableProgressBar(false);
                // Buttons are re-enabled on both success and failure, so the user can retry.
                EnableDisableButtons(true, this.mMsg.Media);
                if (e.Error != null)
                {
                    MessageBox.Show(string.Format("Exception occured while updating body of message '{0}' in index: {1}",
                        this.mMsg.Id, e.Error.Message), "Update Message Body", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (this.tbBody.Text == this.mMsg.Body)
                    this.mSavePending = false;
                MessageBox.Show(string.Format("Body of message '{0}' updated in index",
                    this.mMsg.Id), "Update Message Body", MessageBoxButtons.OK);
                this.IsSaved = true;
            };

            EnableDisableProgressBar(true);
            EnableDisableButtons(false, this.mMsg.Media);
            this.mBgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Extracts the real content in the .msg file.
        /// Sets the HTML body if the message has one, otherwise the plain text body
        /// </summary>
        /// <param name="sender">Object of Extract button</param>
        /// <param name="args">Event arguments</param>
        private void BtnExtract_Click(object sender, EventArgs args)
        {
            mBgWorker = new BackgroundWorker();
            mBgWorker.DoWork += (s, e) =>
            {
                MailMessage message = new MailMessage();
                message.Load(mMsgPath);

                // Returns the HTML body when the message has one, otherwise the plain text; either
                // value is loaded into the box below.
                e.Result = message.HasBodyHtml ? message.BodyHtml : message.BodyText;
            };

            mBgWorker.RunWorkerCompleted += (s, e) =>
            {
                EnableDisableProgressBar(false);
                EnableDisableButtons(true, this.mMsg.Media);

                if(e.Error != null)
                {
                    MessageBox.Show(string.Format("Exception occured while extracting body of message '{0}' from .msg file: {1}",
                        this.mMsg.Id, e.Error.Message), "Extract Message Body", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed load clears the box, and the TextChanged this raises marks the body
                    // as unsaved.
                    this.tbBody.Text = string.Empty;
                    return;
                }

                // Loading the extracted body also counts as an edit, so closing without saving
                // prompts the user.
                this.tbBody.Text = (string)e.Result;
            };

            EnableDisableProgressBar(true);
            EnableDisableButtons(false, this.mMsg.Media);

            this.mBgWorker.RunWorkerAsync();
        }

        #endregion

        #region Private Methods

        private void EnableDisableProgressBar(bool enable)
        {
            if (enable)
            {
                this.PgBar.Show();
                this.PgBar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                this.PgBar.Hide();
                this.PgBar.Style = ProgressBarStyle.Continuous;
            }
        }

        /// <summary>
        /// Disable Extract button for message media types other than Email
        /// </summary>
        /// <param name="enable">Enable the button if true</param>
        /// <param name="mediaType">Media Email/PhoneCall/Chat</param>
        public void EnableDisableButtons(bool enable, string mediaType)
        {
            this.BtnUpdate.Enabled = enable;
            // For any media type other than Email, including null or empty, the Extract button is
            // hidden rather than disabled, and it stays hidden.
            if (!string.IsNullOrEmpty(mediaType) && mediaType.ToLower() == "email")
                this.BtnExtract.Enabled = enable;
            else
                this.BtnExtract.Visible = false;
        }

        /// <summary>
        /// Both the box's Modified flag and mSavePending must be set; setting Text from code does
        /// not set Modified, so an extracted body alone does not prompt.
        /// </summary>
        private void FormUpdateBody_Closing(object sender, FormClosingEventArgs e)
        {
            // handle closing only if body was changed but not saved
            if (!tbBody.Modified || !mSavePending) return;

            var res = MessageBox.Show("Discard changes in body?", "Update Message Body", MessageBoxButtons.YesNo);

            // Answering No cancels the close; Yes lets the form close and discards the edits.
            if (res == DialogResult.No)
                e.Cancel = true;
        }

        #endregion
    }
}
