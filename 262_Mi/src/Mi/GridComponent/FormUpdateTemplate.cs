/*
 * Edits the HTML markup of one reply template in a fixed-size dialog and saves it through the
 * reply-template index controller. The constructor shows the given markup and then starts watching
 * for edits. The Save button derives a plain-text form of the markup and rejects it when empty.
 * Otherwise it runs the controller update on a BackgroundWorker while the button is disabled and a
 * marquee bar shows. IsSaved tells the caller that an update succeeded, and closing with unsaved
 * edits asks for confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Framework.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using System.Text.RegularExpressions;

namespace Mi.GridComponent
{
    public class FormUpdateTemplate : Form
    {
        private readonly IReplyTemplateIndexController mIndexController;
        private BackgroundWorker mBgWorker;
        /// <summary>
        /// Built from the id alone; each save sets Template and TemplateText on this same object
        /// and sends it.
        /// </summary>
        private readonly ReplyTemplateRecord mReplyTemplateRecord;
        /// <summary>
        /// Set on the first text edit and cleared after a save whose stored markup still equals the
        /// box text.
        /// </summary>
        private bool mSavePending;

        private IContainer components;
        private Button BtnUpdate;
        private ProgressBar PgBar;
        private FlowLayoutPanel flowLayoutPanel1;
        private RichTextBox tbTemplate;
        private Panel panel1;

        public bool IsSaved {get; private set;}
        /// <summary>
        /// The non-greedy match with [\s\S] spans line breaks, so each comment block is removed on
        /// its own.
        /// </summary>
        private static readonly Regex mHtmlComments       = new Regex(@"<!--[\s\S]*?-->", RegexOptions.Compiled);
        /// <summary>
        /// Matches &lt;br&gt;, &lt;br/&gt; and &lt;br /&gt;, in any letter case.
        /// </summary>
        private static readonly Regex mHtmlBrTags         = new Regex(@"<br\s*\/*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// The lookahead skips a &lt;/div&gt; followed only by whitespace and &amp;nbsp; up to the
        /// end. For example, in "&lt;div&gt;a&lt;/div&gt;&lt;div&gt;b&lt;/div&gt;" only the first
        /// closing tag becomes a newline.
        /// </summary>
        private static readonly Regex mHtmClosingDivTags  = new Regex(@"<\/div>(?!\s*(&nbsp;)*\s*$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public FormUpdateTemplate(IReplyTemplateIndexController indexController, string id, string template)
        {
            this.InitializeComponent();
            this.mIndexController = indexController;
            this.mReplyTemplateRecord = new ReplyTemplateRecord(id);

            this.tbTemplate.Text = template;
            // Subscribed after the initial Text is assigned, so loading the template does not mark
            // a pending save.
            this.tbTemplate.TextChanged += this.tbTemplate_TextChanged;
        }

        private void tbTemplate_TextChanged(object sender, EventArgs e)
        {
             if (!this.mSavePending)
            {
                this.mSavePending = true;
            }
        }

        private void BtnUpdate_Click(object sender, EventArgs args)
        {
            // Line breaks are stripped first so that only <br> and </div> produce newlines in the
            // derived text; the raw box text, not the cleaned one, is stored as Template.
            string data = this.tbTemplate.Text;
            // Cleanup template text
            // remove newlines
            string data1 = data.Replace("\n", string.Empty);
            // <br> like tags with \n
            string data2 = mHtmlBrTags.Replace(data1, "\n");
            // </div> with \n, unless it is the last div tag
            string data3 = mHtmClosingDivTags.Replace(data2, "\n");
            // get plain text from the html
            string templateText = MailItem.GetPlainTextFromHtml(data3).Trim();
            // Check if the plain text is empty, and if the orignial raw template is not empty
            // E.g. <img ...><img><img> etc.
            // if true set text to '-', so it is not empty, and can pass update checker below
            templateText = (templateText == string.Empty && data.IndexOf("<img data-cid") >= 0) ? "-" : mHtmlComments.Replace(templateText, string.Empty);

            if (templateText == string.Empty)
            {
                MessageBox.Show("The template cannot be empty", "Update template", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Both fields are set on the UI thread before the worker starts; the worker only sends
            // the record.
            this.mReplyTemplateRecord.Template = data;
            this.mReplyTemplateRecord.TemplateText = templateText;

            // A new worker is made for each click. The button stays disabled until
            // RunWorkerCompleted, so only one update runs at a time.
            this.mBgWorker = new BackgroundWorker();
            this.mBgWorker.DoWork += (s, e) =>
                {
                    this.mIndexController.Update(this.mReplyTemplateRecord);
                };
            // RunWorkerCompleted is raised on the synchronization context of the thread that
            // started the worker, here the UI thread, so controls can be used directly.
            this.mBgWorker.RunWorkerCompleted += (object s, RunWorkerCompletedEventArgs e) =>
                {
                    this.EnableDisableProgressBar(false);
                    this.EnableDisableButtons(true);
                    if (e.Error != null)
                    {
                        MessageBox.Show(string.Format("Exception occured while updating template of id '{0}': {1}", this.mReplyTemplateRecord.Id, e.Error.Message), "Update Template", MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                        return;
                    }

                    // If the text was edited during the save, mSavePending stays set and closing
                    // still prompts.
                    if (this.tbTemplate.Text == this.mReplyTemplateRecord.Template)
                        this.mSavePending = false;
                    MessageBox.Show(string.Format("Template id '{0}' updated", this.mReplyTemplateRecord.Id), "Update Template", MessageBoxButtons.OK);
                    // Set only on success and never reset.
                    this.IsSaved = true;
                };

            this.EnableDisableProgressBar(true);
            this.EnableDisableButtons(false);
            this.mBgWorker.RunWorkerAsync();
        }

         /// <summary>
         /// Shows a marquee bar while working and hides it, reset to Continuous, afterwards.
         /// </summary>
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

        private void EnableDisableButtons(bool enable)
        {
            this.BtnUpdate.Enabled = enable;
        }

        /// <summary>
        /// Prompts only when the box reports Modified and mSavePending is set; answering No cancels
        /// the close.
        /// </summary>
        private void FormUpdateTemplate_Closing(object sender, FormClosingEventArgs e)
        {
            if (tbTemplate.Modified && this.mSavePending)
            {
                if (MessageBox.Show("Discard changes in template?", "Update Template", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with the template box on top and a panel below holding the hidden
        /// progress bar and the Save button, and wires the Save click and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnUpdate = new Button();
            this.PgBar = new ProgressBar();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.tbTemplate = new RichTextBox();
            this.panel1 = new Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BtnUpdate.Location = new Point(716, 5);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new Size(50, 23);
            this.BtnUpdate.TabIndex = 1;
            this.BtnUpdate.Text = "Save";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new EventHandler(this.BtnUpdate_Click);
            // 
            // PgBar
            // 
            this.PgBar.Location = new Point(5, 5);
            this.PgBar.Margin = new Padding(5);
            this.PgBar.Name = "PgBar";
            this.PgBar.Size = new Size(703, 23);
            this.PgBar.Style = ProgressBarStyle.Marquee;
            this.PgBar.TabIndex = 2;
            this.PgBar.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.tbTemplate);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(784, 562);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // tbTemplate
            // 
            this.tbTemplate.Location = new Point(3, 3);
            this.tbTemplate.Name = "tbTemplate";
            this.tbTemplate.Size = new Size(769, 515);
            this.tbTemplate.TabIndex = 3;
            this.tbTemplate.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BtnUpdate);
            this.panel1.Controls.Add(this.PgBar);
            this.panel1.Location = new Point(3, 524);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(769, 33);
            this.panel1.TabIndex = 4;
            // 
            // FormUpdateTemplate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormUpdateTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Template";
            this.FormClosing += new FormClosingEventHandler(this.FormUpdateTemplate_Closing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
