namespace YourSiteExplorer.Dialogs.Ivr
{
    partial class AddTextDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTextDialog));
            this.richTxtBox = new System.Windows.Forms.RichTextBox();
            this.contextVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnExport = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listboxVars = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTxtBox
            // 
            this.richTxtBox.ContextMenuStrip = this.contextVariables;
            this.richTxtBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.richTxtBox, "richTxtBox");
            this.richTxtBox.Name = "richTxtBox";
            this.richTxtBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.richTxtBox_MouseClick);
            this.richTxtBox.TextChanged += new System.EventHandler(this.richTxtBox_TextChanged);
            this.richTxtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTxtBox_KeyDown);
            this.richTxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTxtBox_KeyPress);
            this.richTxtBox.Leave += new System.EventHandler(this.richTxtBox_Leave);
            // 
            // contextVariables
            // 
            resources.ApplyResources(this.contextVariables, "contextVariables");
            this.contextVariables.Name = "contextVariables";
            // 
            // btnExport
            // 
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Blue;
            this.btnExport.Values.Text = resources.GetString("btnExport.Values.Text");
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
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
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnExport, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listboxVars);
            this.panel1.Controls.Add(this.richTxtBox);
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
            this.listboxVars.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listboxVars_MouseDoubleClick);
            // 
            // AddTextDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "AddTextDialog";
            this.UseOffice2007SchemeBackColor = true;
            this.Load += new System.EventHandler(this.AddTextDialog_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox richTxtBox;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOk;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnExport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox listboxVars;
        private System.Windows.Forms.ContextMenuStrip contextVariables;
    }
}
