/*
 * A fixed dialog that collects a repository name and a read-only flag, and rejects names that are
 * empty or contain any entry of mBadChars. It then passes the name to
 * ElasticsearchUtil.CreateRepository. On a true result it raises OnRefreshRepos, closes, and then
 * confirms. On a false result or an exception it shows an error and stays open. Load clears the
 * fields, so each showing starts blank.
 */
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    public class FormNewRepository : Form
    {
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        /// <summary>
        /// Raised only after the creation call returns true and before Close; handlers get the
        /// Create button as sender and the click's own args, not the repository name.
        /// </summary>
        public event CommonHandlerWithEventArgs OnRefreshRepos;

        private IDralelioElasticClient mClient = null;

        /// <summary>
        /// Each entry is matched as a substring anywhere in the name. The same list is joined with
        /// commas into the warning text, so adding an entry changes both the check and the message.
        /// </summary>
        private List<string> mBadChars = new List<string> { " ", "*", "?", "\"", "<", ">", "|", "'" };

        private IContainer components = null;
        private Button btnCreate;
        private TextBox txtRepositoryName;
        private Label lblRepoName;
        private CheckBox chkReadonly;

        public FormNewRepository()
        {
            InitializeComponent();
            mClient = Util.CreateElasticsearchClient(1, true);
        }

        public void ResetForm()
        {
            txtRepositoryName.Text = "";
            chkReadonly.Checked = false;
            txtRepositoryName.Focus();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string name = txtRepositoryName.Text;
            // A name of only spaces passes this test but is then rejected by ValidCharacters,
            // because a space is in mBadChars.
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("Please enter a new repository to create", "Enter Repository", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtRepositoryName.Focus();
                return;
            }

            if (!ValidCharacters())
            {
                MessageBox.Show($"Repository name cannot contain the following characters:\n({string.Join(",", mBadChars)})", "Invalid Character", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRepositoryName.Focus();
                return;
            }

            try
            {
                // The typed name is passed as both of the first two arguments. A false return and
                // a thrown exception both leave the dialog open so the user can retry.
                if (ElasticsearchUtil.CreateRepository(name, name, chkReadonly.Checked))
                {
                    if (OnRefreshRepos != null)
                    {
                        OnRefreshRepos(sender, e);
                    }
                    // Close runs before the success box, so the confirmation appears after the
                    // dialog has gone.
                    Close();
                    MessageBox.Show("Successfully created '" + name + "' repository.", "Create Repository Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Failed to create repository.", "Create Repository Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to create repository.\n\n" + ex.Message, "Create Repository Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops at the first match in list order and logs it; for "a b?" the space is reported,
        /// not the "?".
        /// </summary>
        private bool ValidCharacters()
        {
            foreach(var bc in mBadChars)
            {
                if (txtRepositoryName.Text.Contains(bc))
                {
                    Logger.Log(this, Level.warn, "ValidCharacters() - Found invalid character: [{0}]", bc);
                    return false;
                }
            }
            return true;
        }

        private void FormNewRepository_Load(object sender, EventArgs e)
        {
            ResetForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCreate = new Button();
            this.txtRepositoryName = new TextBox();
            this.lblRepoName = new Label();
            this.chkReadonly = new CheckBox();
            this.SuspendLayout();
            //
            // btnCreate
            //
            this.btnCreate.AutoSize = true;
            this.btnCreate.Location = new Point(327, 81);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(83, 23);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            //
            // txtRepositoryName
            //
            this.txtRepositoryName.Location = new Point(106, 17);
            this.txtRepositoryName.MaxLength = 100;
            this.txtRepositoryName.Name = "txtRepositoryName";
            this.txtRepositoryName.Size = new Size(304, 20);
            this.txtRepositoryName.TabIndex = 1;
            //
            // lblRepoName
            //
            this.lblRepoName.AutoSize = true;
            this.lblRepoName.Location = new Point(15, 20);
            this.lblRepoName.Name = "lblRepoName";
            this.lblRepoName.Size = new Size(89, 13);
            this.lblRepoName.TabIndex = 0;
            this.lblRepoName.Text = "Repository name:";
            //
            // chkReadonly
            //
            this.chkReadonly.AutoSize = true;
            this.chkReadonly.Location = new Point(106, 48);
            this.chkReadonly.Name = "chkReadonly";
            this.chkReadonly.Size = new Size(74, 17);
            this.chkReadonly.TabIndex = 2;
            this.chkReadonly.Text = "Read only";
            this.chkReadonly.UseVisualStyleBackColor = true;
            //
            // FormNewRepository
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(425, 122);
            this.Controls.Add(this.chkReadonly);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.txtRepositoryName);
            this.Controls.Add(this.lblRepoName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewRepository";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Repository";
            this.Load += new EventHandler(this.FormNewRepository_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
