namespace jaltaRen.WinForms.Wizards
{
    partial class FileConversion
    {
        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageDialog;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageProcessing;
        private jaltaRen.WinForms.Wizards.Common.ProcessingControl processingControl1;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.TextBox textBox_path;
        private System.Windows.Forms.Label lblMedia;
        private System.Windows.Forms.Label lblBrowse;
        private System.Windows.Forms.ComboBox comboBox_MediaServers;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileConversion));
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.pageDialog = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.label_Note = new System.Windows.Forms.Label();
            this.comboBox_MediaServers = new System.Windows.Forms.ComboBox();
            this.lblBrowse = new System.Windows.Forms.Label();
            this.lblMedia = new System.Windows.Forms.Label();
            this.button_browse = new System.Windows.Forms.Button();
            this.textBox_path = new System.Windows.Forms.TextBox();
            this.pageProcessing = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.processingControl1 = new jaltaRen.WinForms.Wizards.Common.ProcessingControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageDialog)).BeginInit();
            this.pageDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).BeginInit();
            this.pageProcessing.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1.BackButton
            // 
            this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
            this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
            this.wizardControl1.Banner = null;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            // 
            // wizardControl1.CancelButton
            // 
            this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
            this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.label2;
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            // 
            // wizardControl1.FinishButton
            // 
            this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.FinishButton.Anchor")));
            this.wizardControl1.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.FinishButton.Location")));
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = resources.GetString("wizardControl1.FinishButton.Text");
            this.wizardControl1.FinishButton.Visible = ((bool)(resources.GetObject("wizardControl1.FinishButton.Visible")));
            ((Syncfusion.Windows.Forms.Tools.LayoutManager)(this.wizardControl1.GridBagLayout)).ContainerControl = this.wizardControl1;
            this.wizardControl1.HelpButton.Enabled = ((bool)(resources.GetObject("wizardControl1.HelpButton.Enabled")));
            this.wizardControl1.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.HelpButton.Location")));
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = resources.GetString("wizardControl1.HelpButton.Text");
            this.wizardControl1.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl1.HelpButton.Visible")));
            this.wizardControl1.Name = "wizardControl1";
            // 
            // wizardControl1.NextButton
            // 
            this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.NextButton.Anchor")));
            this.wizardControl1.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.NextButton.Location")));
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = resources.GetString("wizardControl1.NextButton.Text");
            this.wizardControl1.SelectedWizardPage = this.pageDialog;
            this.wizardControl1.Title = this.label1;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.pageDialog,
            this.pageProcessing};
            this.wizardControl1.Finish += new System.EventHandler(this.wizardControl1_Finish);
            this.wizardControl1.Cancel += new System.EventHandler(this.wizardControl1_Cancel);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.SteelBlue);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.pageDialog);
            this.wizardContainer1.Controls.Add(this.pageProcessing);
            resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
            this.wizardContainer1.Name = "wizardContainer1";
            // 
            // pageDialog
            // 
            this.pageDialog.BackColor = System.Drawing.Color.White;
            this.pageDialog.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(211)))), ((int)(((byte)(243)))))); ;
            this.pageDialog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageDialog.Controls.Add(this.tableLayoutPanel1);
            this.pageDialog.Controls.Add(this.label3);
            this.pageDialog.Controls.Add(this.comboBox_MediaServers);
            this.pageDialog.Controls.Add(this.lblBrowse);
            this.pageDialog.Controls.Add(this.lblMedia);
            this.pageDialog.Controls.Add(this.button_browse);
            this.pageDialog.Controls.Add(this.textBox_path);
            resources.ApplyResources(this.pageDialog, "pageDialog");
            this.pageDialog.FullPage = false;
            this.pageDialog.HelpEnabled = false;
            this.pageDialog.HelpVisible = false;
            this.pageDialog.LayoutName = "Card1";
            this.pageDialog.Name = "pageDialog";
            this.pageDialog.NextPage = null;
            this.pageDialog.PreviousPage = null;
            this.pageDialog.ValidatePage += new System.ComponentModel.CancelEventHandler(this.pageDialog_ValidatePage);
            this.pageDialog.PageLoad += new System.EventHandler(this.pageDialog_PageLoad);
            // 
            // label_Note
            // 
            resources.ApplyResources(this.label_Note, "label_Note");
            this.label_Note.BackColor = System.Drawing.Color.Transparent;
            this.label_Note.Name = "label_Note";
            // 
            // comboBox_MediaServers
            // 
            this.comboBox_MediaServers.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_MediaServers, "comboBox_MediaServers");
            this.comboBox_MediaServers.Name = "comboBox_MediaServers";
            // 
            // lblBrowse
            // 
            resources.ApplyResources(this.lblBrowse, "lblBrowse");
            this.lblBrowse.BackColor = System.Drawing.Color.Transparent;
            this.lblBrowse.Name = "lblBrowse";
            // 
            // lblMedia
            // 
            resources.ApplyResources(this.lblMedia, "lblMedia");
            this.lblMedia.BackColor = System.Drawing.Color.Transparent;
            this.lblMedia.Name = "lblMedia";
            // 
            // button_browse
            // 
            resources.ApplyResources(this.button_browse, "button_browse");
            this.button_browse.Name = "button_browse";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // textBox_path
            // 
            resources.ApplyResources(this.textBox_path, "textBox_path");
            this.textBox_path.Name = "textBox_path";
            this.textBox_path.TextChanged += new System.EventHandler(this.textBox_path_TextChanged);
            // 
            // pageProcessing
            // 
            this.pageProcessing.BackColor = System.Drawing.Color.White;
            this.pageProcessing.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageProcessing.Controls.Add(this.processingControl1);
            resources.ApplyResources(this.pageProcessing, "pageProcessing");
            this.pageProcessing.FullPage = false;
            this.pageProcessing.HelpEnabled = false;
            this.pageProcessing.HelpVisible = false;
            this.pageProcessing.LayoutName = "Card2";
            this.pageProcessing.Name = "pageProcessing";
            this.pageProcessing.NextPage = null;
            this.pageProcessing.PreviousPage = null;
            this.pageProcessing.PageLoad += new System.EventHandler(this.pageProcessing_PageLoad);
            // 
            // processingControl1
            // 
            this.processingControl1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.processingControl1, "processingControl1");
            this.processingControl1.Name = "processingControl1";
            this.processingControl1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Image = global::jaltaRen.WinForms.Wizards.Properties.Resources.warning;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label_Note, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FileConversion
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FileConversion";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageDialog)).EndInit();
            this.pageDialog.ResumeLayout(false);
            this.pageDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).EndInit();
            this.pageProcessing.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
