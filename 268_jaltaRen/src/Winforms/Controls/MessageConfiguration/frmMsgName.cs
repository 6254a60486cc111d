/*
 * Asks for the name of a new message and refuses a name that is blank or is already a key in the
 * supplied table. Both checks use the trimmed text, and MessageName returns that same trimmed
 * value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Controls.MessageConfiguration;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
    public class frmMsgName : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMsgName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private FlowLayoutPanel okCancelFlowLayoutPanel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Existing messages keyed by name; only ContainsKey is used, so the values are never read.
        /// </summary>
        Hashtable mMessages;
        public frmMsgName(Hashtable hMessages)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mMessages = hMessages;
        }

        public string MessageName
        {
            // Trimmed the same way as in btnOK_Click, so the name returned is the one that was
            // checked.
            get { return txtMsgName.Text.Trim(); }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// btnOK already carries DialogResult.OK. Resetting it to None after an error keeps the
        /// dialog open so the name can be corrected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtMsgName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(Strings.NameMissingMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
            }
            else if (mMessages.ContainsKey(txtMsgName.Text.Trim()))
            {
                MessageBox.Show(Strings.DuplicateNameMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsgName));
            this.label1 = new System.Windows.Forms.Label();
            this.txtMsgName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.okCancelFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.okCancelFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMsgName
            // 
            resources.ApplyResources(this.txtMsgName, "txtMsgName");
            this.txtMsgName.Name = "txtMsgName";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // okCancelFlowLayoutPanel
            // 
            this.okCancelFlowLayoutPanel.Controls.Add(this.btnCancel);
            this.okCancelFlowLayoutPanel.Controls.Add(this.btnOK);
            resources.ApplyResources(this.okCancelFlowLayoutPanel, "okCancelFlowLayoutPanel");
            this.okCancelFlowLayoutPanel.Name = "okCancelFlowLayoutPanel";
            // 
            // frmMsgName
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.okCancelFlowLayoutPanel);
            this.Controls.Add(this.txtMsgName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMsgName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.okCancelFlowLayoutPanel.ResumeLayout(false);
            this.okCancelFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
