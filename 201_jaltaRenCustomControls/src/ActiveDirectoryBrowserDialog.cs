/*
 * Modal picker wrapping ActiveDirectoryBrowser with OK and Cancel buttons. OK is enabled only
 * while the selected entry's schema class equals TargetSchemaClass, and after the dialog returns
 * OK the caller reads the choice through GetSelectedEntry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    public class ActiveDirectoryBrowserDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private ActiveDirectoryBrowser mActiveDirectoryBrowser;
        private Button mCancelButton;
        private Button mOkayButton;

        public ActiveDirectoryBrowserDialog()
        {
            this.InitializeComponent();
            // Defaults to "user"; set another schema class name such as "group" before showing.
            // Changing it does not re-evaluate OK until the selection changes.
            this.TargetSchemaClass = ActiveDirectoryBrowser.ImageType.user.ToString();
            this.mOkayButton.Enabled = false;
            this.mActiveDirectoryBrowser.SelectedEntryChanged += this.OnSelectedEntryChanged;
        }

        public string TargetSchemaClass
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the browser's live dictionary, so changes apply to nodes loaded afterwards.
        /// </summary>
        public IDictionary<ActiveDirectoryBrowser.ImageType, bool> ShownDirectoryTypes
        {
            get { return this.mActiveDirectoryBrowser.ShownDirectoryTypes; }
        }

        public System.DirectoryServices.DirectoryEntry GetSelectedEntry()
        {
            return this.mActiveDirectoryBrowser.GetSelectedEntry();
        }

        private void mOkayButton_Click(object aSender, EventArgs aArgs)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void OnSelectedEntryChanged(System.DirectoryServices.DirectoryEntry aEntry)
        {
            // Null entries, such as the forest node's, keep OK disabled.
            this.mOkayButton.Enabled = aEntry != null && aEntry.SchemaClassName == this.TargetSchemaClass;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveDirectoryBrowserDialog));
            this.mActiveDirectoryBrowser = new ActiveDirectoryBrowser();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOkayButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mActiveDirectoryBrowser
            // 
            resources.ApplyResources(this.mActiveDirectoryBrowser, "mActiveDirectoryBrowser");
            this.mActiveDirectoryBrowser.Name = "mActiveDirectoryBrowser";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mOkayButton
            // 
            resources.ApplyResources(this.mOkayButton, "mOkayButton");
            this.mOkayButton.Name = "mOkayButton";
            this.mOkayButton.UseVisualStyleBackColor = true;
            this.mOkayButton.Click += new System.EventHandler(this.mOkayButton_Click);
            // 
            // ActiveDirectoryBrowserDialog
            // 
            this.AcceptButton = this.mOkayButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mOkayButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mActiveDirectoryBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ActiveDirectoryBrowserDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
    }
}
