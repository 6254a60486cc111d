namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class EmailDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox richTxtBody;
        private System.Windows.Forms.Button lblTo;
        private System.Windows.Forms.Button lblSubject;
        private System.Windows.Forms.RichTextBox txtSubject;
        private System.Windows.Forms.RichTextBox txtTo;
        private System.Windows.Forms.Panel panelHeader;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel headerTableLayoutPanel;
        private System.Windows.Forms.Label lblHelpText;
        private System.Windows.Forms.RichTextBox txtCc;
        private System.Windows.Forms.Button lblCC;
        private System.Windows.Forms.Button lblBCC;
        private System.Windows.Forms.RichTextBox txtBcc;
        private System.Windows.Forms.Button lblAttachment;
        private System.Windows.Forms.RichTextBox txtAttachment;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.OpenFileDialog openAttachmentFile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox listboxVars;
        private System.Windows.Forms.ContextMenuStrip contextVariables;
        private System.Windows.Forms.RichTextBox txtFrom;
        private System.Windows.Forms.Button lblFrom;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.ComboBox comboBoxPriority;
        private System.Windows.Forms.Button Clearbtn;
        private System.Windows.Forms.CheckBox checkBoxUseTemplate;
        private System.Windows.Forms.RichTextBox txtTemplate;
        private System.Windows.Forms.Button btnBrowseTemplate;
        private System.Windows.Forms.Button btnClearTemplate;
        private System.Windows.Forms.OpenFileDialog openTemplateFile;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailDialog));
            this.richTxtBody = new System.Windows.Forms.RichTextBox();
            this.contextVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblTo = new System.Windows.Forms.Button();
            this.lblSubject = new System.Windows.Forms.Button();
            this.txtSubject = new System.Windows.Forms.RichTextBox();
            this.txtTo = new System.Windows.Forms.RichTextBox();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.headerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.txtFrom = new System.Windows.Forms.RichTextBox();
            this.txtCc = new System.Windows.Forms.RichTextBox();
            this.lblFrom = new System.Windows.Forms.Button();
            this.lblCC = new System.Windows.Forms.Button();
            this.lblBCC = new System.Windows.Forms.Button();
            this.txtBcc = new System.Windows.Forms.RichTextBox();
            this.txtAttachment = new System.Windows.Forms.RichTextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblAttachment = new System.Windows.Forms.Button();
            this.lblPriority = new System.Windows.Forms.Label();
            this.comboBoxPriority = new System.Windows.Forms.ComboBox();
            this.Clearbtn = new System.Windows.Forms.Button();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listboxVars = new System.Windows.Forms.ListBox();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.checkBoxUseTemplate = new System.Windows.Forms.CheckBox();
            this.txtTemplate = new System.Windows.Forms.RichTextBox();
            this.btnBrowseTemplate = new System.Windows.Forms.Button();
            this.btnClearTemplate = new System.Windows.Forms.Button();
            this.openAttachmentFile = new System.Windows.Forms.OpenFileDialog();
            this.openTemplateFile = new System.Windows.Forms.OpenFileDialog();
            this.panelHeader.SuspendLayout();
            this.headerTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTxtBody
            // 
            this.richTxtBody.ContextMenuStrip = this.contextVariables;
            this.richTxtBody.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.richTxtBody, "richTxtBody");
            this.richTxtBody.Name = "richTxtBody";
            this.richTxtBody.MouseClick += new System.Windows.Forms.MouseEventHandler(this.richTxtBody_MouseClick);
            this.richTxtBody.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.richTxtBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.richTxtBody.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            this.richTxtBody.Leave += new System.EventHandler(this.richTxtBody_Leave);
            // 
            // contextVariables
            // 
            resources.ApplyResources(this.contextVariables, "contextVariables");
            this.contextVariables.Name = "contextVariables";
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTo.Name = "lblTo";
            this.lblTo.UseVisualStyleBackColor = false;
            this.lblTo.Click += new System.EventHandler(this.lblTo_Click);
            // 
            // lblSubject
            // 
            resources.ApplyResources(this.lblSubject, "lblSubject");
            this.lblSubject.BackColor = System.Drawing.Color.Transparent;
            this.lblSubject.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.UseVisualStyleBackColor = false;
            this.lblSubject.Click += new System.EventHandler(this.lblSubject_Click_1);
            // 
            // txtSubject
            // 
            resources.ApplyResources(this.txtSubject, "txtSubject");
            this.headerTableLayoutPanel.SetColumnSpan(this.txtSubject, 5);
            this.txtSubject.ContextMenuStrip = this.contextVariables;
            this.txtSubject.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSubject_MouseClick);
            this.txtSubject.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.txtSubject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.txtSubject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            this.txtSubject.Leave += new System.EventHandler(this.txtSubject_Leave);
            // 
            // txtTo
            // 
            resources.ApplyResources(this.txtTo, "txtTo");
            this.headerTableLayoutPanel.SetColumnSpan(this.txtTo, 5);
            this.txtTo.ContextMenuStrip = this.contextVariables;
            this.txtTo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTo.Name = "txtTo";
            this.txtTo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtTo_MouseClick);
            this.txtTo.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.txtTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.txtTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            this.txtTo.Leave += new System.EventHandler(this.txtTo_Leave);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelHeader.Controls.Add(this.headerTableLayoutPanel);
            this.panelHeader.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.MouseEnter += new System.EventHandler(this.panelHeader_MouseEnter);
            // 
            // headerTableLayoutPanel
            // 
            resources.ApplyResources(this.headerTableLayoutPanel, "headerTableLayoutPanel");
            this.headerTableLayoutPanel.Controls.Add(this.txtFrom, 1, 0);
            this.headerTableLayoutPanel.Controls.Add(this.txtCc, 1, 2);
            this.headerTableLayoutPanel.Controls.Add(this.lblTo, 0, 1);
            this.headerTableLayoutPanel.Controls.Add(this.lblFrom, 0, 0);
            this.headerTableLayoutPanel.Controls.Add(this.lblSubject, 0, 4);
            this.headerTableLayoutPanel.Controls.Add(this.txtSubject, 1, 4);
            this.headerTableLayoutPanel.Controls.Add(this.txtTo, 1, 1);
            this.headerTableLayoutPanel.Controls.Add(this.lblCC, 0, 2);
            this.headerTableLayoutPanel.Controls.Add(this.lblBCC, 0, 3);
            this.headerTableLayoutPanel.Controls.Add(this.txtBcc, 1, 3);
            this.headerTableLayoutPanel.Controls.Add(this.txtAttachment, 1, 5);
            this.headerTableLayoutPanel.Controls.Add(this.btnBrowse, 4, 5);
            this.headerTableLayoutPanel.Controls.Add(this.lblAttachment, 0, 5);
            this.headerTableLayoutPanel.Controls.Add(this.lblPriority, 2, 6);
            this.headerTableLayoutPanel.Controls.Add(this.comboBoxPriority, 3, 6);
            this.headerTableLayoutPanel.Controls.Add(this.Clearbtn, 5, 5);
            this.headerTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.headerTableLayoutPanel.Name = "headerTableLayoutPanel";
            this.headerTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.headerTableLayoutPanel_Paint);
            // 
            // txtFrom
            // 
            resources.ApplyResources(this.txtFrom, "txtFrom");
            this.headerTableLayoutPanel.SetColumnSpan(this.txtFrom, 5);
            this.txtFrom.ContextMenuStrip = this.contextVariables;
            this.txtFrom.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.txtFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.txtFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            // 
            // txtCc
            // 
            resources.ApplyResources(this.txtCc, "txtCc");
            this.headerTableLayoutPanel.SetColumnSpan(this.txtCc, 5);
            this.txtCc.ContextMenuStrip = this.contextVariables;
            this.txtCc.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCc.Name = "txtCc";
            this.txtCc.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtCc_MouseClick);
            this.txtCc.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.txtCc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.txtCc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            this.txtCc.Leave += new System.EventHandler(this.txtCc_Leave);
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.UseVisualStyleBackColor = false;
            this.lblFrom.Click += new System.EventHandler(this.lblFrom_Click);
            // 
            // lblCC
            // 
            resources.ApplyResources(this.lblCC, "lblCC");
            this.lblCC.BackColor = System.Drawing.Color.Transparent;
            this.lblCC.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCC.Name = "lblCC";
            this.lblCC.UseVisualStyleBackColor = false;
            this.lblCC.Click += new System.EventHandler(this.lblCC_Click);
            // 
            // lblBCC
            // 
            resources.ApplyResources(this.lblBCC, "lblBCC");
            this.lblBCC.BackColor = System.Drawing.Color.Transparent;
            this.lblBCC.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblBCC.Name = "lblBCC";
            this.lblBCC.UseVisualStyleBackColor = false;
            this.lblBCC.Click += new System.EventHandler(this.lblBCC_Click);
            // 
            // txtBcc
            // 
            resources.ApplyResources(this.txtBcc, "txtBcc");
            this.headerTableLayoutPanel.SetColumnSpan(this.txtBcc, 5);
            this.txtBcc.ContextMenuStrip = this.contextVariables;
            this.txtBcc.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtBcc_MouseClick);
            this.txtBcc.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.txtBcc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.txtBcc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            this.txtBcc.Leave += new System.EventHandler(this.txtBcc_Leave);
            // 
            // txtAttachment
            // 
            this.headerTableLayoutPanel.SetColumnSpan(this.txtAttachment, 3);
            this.txtAttachment.ContextMenuStrip = this.contextVariables;
            this.txtAttachment.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtAttachment, "txtAttachment");
            this.txtAttachment.Name = "txtAttachment";
            this.txtAttachment.ReadOnly = true;
            this.txtAttachment.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtAttachment_MouseClick);
            this.txtAttachment.TextChanged += new System.EventHandler(this.TxtBody_TextChanged);
            this.txtAttachment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtBody_KeyDown);
            this.txtAttachment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBody_KeyPress);
            this.txtAttachment.Leave += new System.EventHandler(this.txtAttachment_Leave);
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackgroundImage = global::YourSiteExplorer.Properties.Resources.btn_browse14x14;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblAttachment
            // 
            resources.ApplyResources(this.lblAttachment, "lblAttachment");
            this.lblAttachment.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAttachment.Name = "lblAttachment";
            // 
            // lblPriority
            // 
            resources.ApplyResources(this.lblPriority, "lblPriority");
            this.lblPriority.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Click += new System.EventHandler(this.lblPriority_Click);
            // 
            // comboBoxPriority
            // 
            this.comboBoxPriority.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.comboBoxPriority, "comboBoxPriority");
            this.comboBoxPriority.FormattingEnabled = true;
            this.comboBoxPriority.Name = "comboBoxPriority";
            this.comboBoxPriority.SelectedIndexChanged += new System.EventHandler(this.comboBoxPriority_SelectedIndexChanged);
            // 
            // Clearbtn
            // 
            this.Clearbtn.BackgroundImage = global::YourSiteExplorer.Properties.Resources.Eraser16x16;
            resources.ApplyResources(this.Clearbtn, "Clearbtn");
            this.Clearbtn.Cursor = System.Windows.Forms.Cursors.Default;
            this.Clearbtn.Name = "Clearbtn";
            this.Clearbtn.UseVisualStyleBackColor = true;
            this.Clearbtn.Click += new System.EventHandler(this.Clearbtn_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.tableLayoutPanel1.SetColumnSpan(this.btnCancel, 3);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.btnOk.Values.Text = resources.GetString("btnOk.Values.Text");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblHelpText, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxUseTemplate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtTemplate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseTemplate, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnClearTemplate, 5, 1);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.MouseEnter += new System.EventHandler(this.tableLayoutPanel1_MouseEnter);
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 6);
            this.panel1.Controls.Add(this.listboxVars);
            this.panel1.Controls.Add(this.panelHeader);
            this.panel1.Controls.Add(this.richTxtBody);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // listboxVars
            // 
            this.listboxVars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listboxVars.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.listboxVars, "listboxVars");
            this.listboxVars.FormattingEnabled = true;
            this.listboxVars.Items.AddRange(new object[] {
            resources.GetString("listboxVars.Items"),
            resources.GetString("listboxVars.Items1"),
            resources.GetString("listboxVars.Items2"),
            resources.GetString("listboxVars.Items3"),
            resources.GetString("listboxVars.Items4"),
            resources.GetString("listboxVars.Items5"),
            resources.GetString("listboxVars.Items6"),
            resources.GetString("listboxVars.Items7"),
            resources.GetString("listboxVars.Items8"),
            resources.GetString("listboxVars.Items9"),
            resources.GetString("listboxVars.Items10"),
            resources.GetString("listboxVars.Items11"),
            resources.GetString("listboxVars.Items12")});
            this.listboxVars.Name = "listboxVars";
            this.listboxVars.Sorted = true;
            this.listboxVars.TabStop = false;
            this.listboxVars.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listboxVars_MouseClick);
            this.listboxVars.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listboxVars_MouseDoubleClick);
            // 
            // lblHelpText
            // 
            resources.ApplyResources(this.lblHelpText, "lblHelpText");
            this.tableLayoutPanel1.SetColumnSpan(this.lblHelpText, 2);
            this.lblHelpText.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHelpText.Name = "lblHelpText";
            this.tableLayoutPanel1.SetRowSpan(this.lblHelpText, 2);
            // 
            // checkBoxUseTemplate
            // 
            resources.ApplyResources(this.checkBoxUseTemplate, "checkBoxUseTemplate");
            this.checkBoxUseTemplate.Name = "checkBoxUseTemplate";
            this.checkBoxUseTemplate.UseVisualStyleBackColor = true;
            this.checkBoxUseTemplate.CheckedChanged += new System.EventHandler(this.checkBoxUseTemplate_CheckedChanged);
            // 
            // txtTemplate
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtTemplate, 3);
            resources.ApplyResources(this.txtTemplate, "txtTemplate");
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.ReadOnly = true;
            // 
            // btnBrowseTemplate
            // 
            this.btnBrowseTemplate.BackgroundImage = global::YourSiteExplorer.Properties.Resources.btn_browse14x14;
            resources.ApplyResources(this.btnBrowseTemplate, "btnBrowseTemplate");
            this.btnBrowseTemplate.Name = "btnBrowseTemplate";
            this.btnBrowseTemplate.UseVisualStyleBackColor = true;
            this.btnBrowseTemplate.Click += new System.EventHandler(this.btnBrowseTemplate_Click);
            // 
            // btnClearTemplate
            // 
            this.btnClearTemplate.BackgroundImage = global::YourSiteExplorer.Properties.Resources.Eraser16x16;
            resources.ApplyResources(this.btnClearTemplate, "btnClearTemplate");
            this.btnClearTemplate.Name = "btnClearTemplate";
            this.btnClearTemplate.UseVisualStyleBackColor = true;
            this.btnClearTemplate.Click += new System.EventHandler(this.btnClearTemplate_Click);
            // 
            // EmailDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "EmailDialog";
            this.UseOffice2007SchemeBackColor = true;
            this.Load += new System.EventHandler(this.EmailDialog_Load);
            this.MouseEnter += new System.EventHandler(this.EmailDialog_MouseEnter);
            this.panelHeader.ResumeLayout(false);
            this.headerTableLayoutPanel.ResumeLayout(false);
            this.headerTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
