using System;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Management
{
    public class ConfigurationControl : UserControl, IDynamicUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ConfigurationControl()
        {
            InitializeComponent();
        }

        public ManagementController ManagementController
        {
            get
            {
                return ((ManagementConsole)Parent.Parent).ManagementController;
            }
        }

        public ManagementState ManagementState
        {
            get
            {
                return ((ManagementConsole)Parent.Parent).ManagementState;
            }
        }

        public void Initialize()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Func<string, string, string> func = (s1, s2) => { return string.Format("{0}{1}",s1,s2.Trim()); };
            const string lindentWidth = "      ";
            const string rindentWidth = "            ";
            linkLabel_back.Text = func.Invoke(lindentWidth, linkLabel_back.Text);
            linkLabel_BackupRestore.Text = func.Invoke(rindentWidth, linkLabel_BackupRestore.Text);
            linkLabel_UpdateServerAddress.Text = func.Invoke(rindentWidth, linkLabel_UpdateServerAddress.Text);
        }

        private void linkLabel_back_LinkClicked_2(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagementController.FireLoadUserControl(ManagementController.NaviateBack());
        }
        

        private void linkLabel_BackupRestore_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagementController.RunBackupAndRestore();
        }

        private void linkLabel_UpdateServerAddress_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagementController.RunUpdateServerAddress();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.linkLabel_back = new System.Windows.Forms.LinkLabel();
            this.linkLabel_BackupRestore = new System.Windows.Forms.LinkLabel();
            this.linkLabel_UpdateServerAddress = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel_CCMIDatabaseImports = new System.Windows.Forms.LinkLabel();
            this.linkLabel_QuickConfiguration = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabel_back
            // 
            resources.ApplyResources(this.linkLabel_back, "linkLabel_back");
            this.linkLabel_back.BackColor = System.Drawing.SystemColors.Highlight;
            this.linkLabel_back.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.linkLabel_back.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_back.LinkColor = System.Drawing.SystemColors.ButtonFace;
            this.linkLabel_back.Name = "linkLabel_back";
            this.linkLabel_back.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel_back, resources.GetString("linkLabel_back.ToolTip"));
            this.linkLabel_back.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_back_LinkClicked_2);
            // 
            // linkLabel_BackupRestore
            // 
            resources.ApplyResources(this.linkLabel_BackupRestore, "linkLabel_BackupRestore");
            this.linkLabel_BackupRestore.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.linkLabel_BackupRestore.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_BackupRestore.LinkColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.linkLabel_BackupRestore.Name = "linkLabel_BackupRestore";
            this.linkLabel_BackupRestore.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel_BackupRestore, resources.GetString("linkLabel_BackupRestore.ToolTip"));
            this.linkLabel_BackupRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_BackupRestore_LinkClicked_1);
            // 
            // linkLabel_UpdateServerAddress
            // 
            resources.ApplyResources(this.linkLabel_UpdateServerAddress, "linkLabel_UpdateServerAddress");
            this.linkLabel_UpdateServerAddress.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.linkLabel_UpdateServerAddress.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_UpdateServerAddress.LinkColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.linkLabel_UpdateServerAddress.Name = "linkLabel_UpdateServerAddress";
            this.linkLabel_UpdateServerAddress.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel_UpdateServerAddress, resources.GetString("linkLabel_UpdateServerAddress.ToolTip"));
            this.linkLabel_UpdateServerAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_UpdateServerAddress_LinkClicked_1);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.linkLabel_back);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.panel1.Name = "panel1";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Highlight;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Highlight;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Name = "label1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.flowLayoutPanel1.Controls.Add(this.label2);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.linkLabel_CCMIDatabaseImports);
            this.panel2.Controls.Add(this.linkLabel_QuickConfiguration);
            this.panel2.Controls.Add(this.linkLabel_BackupRestore);
            this.panel2.Controls.Add(this.linkLabel_UpdateServerAddress);
            this.panel2.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panel2.Name = "panel2";
            // 
            // linkLabel_CCMIDatabaseImports
            // 
            resources.ApplyResources(this.linkLabel_CCMIDatabaseImports, "linkLabel_CCMIDatabaseImports");
            this.linkLabel_CCMIDatabaseImports.Name = "linkLabel_CCMIDatabaseImports";
            // 
            // linkLabel_QuickConfiguration
            // 
            resources.ApplyResources(this.linkLabel_QuickConfiguration, "linkLabel_QuickConfiguration");
            this.linkLabel_QuickConfiguration.Name = "linkLabel_QuickConfiguration";
            // 
            // ConfigurationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "ConfigurationControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolTip toolTip1;
        private Panel panel1;
        private Label label1;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label2;
        private LinkLabel linkLabel_back;
        private Panel panel2;
        private LinkLabel linkLabel_BackupRestore;
        private LinkLabel linkLabel_UpdateServerAddress;
        private LinkLabel linkLabel_CCMIDatabaseImports;
        private LinkLabel linkLabel_QuickConfiguration;
    }
}
