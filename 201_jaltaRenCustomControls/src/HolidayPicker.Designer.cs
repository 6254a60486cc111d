namespace jaltaRen.CustomControls
{
    partial class HolidayPicker
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///  </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayPicker));
            this.pnlHoliday = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridHoliday = new jaltaRen.CustomControls.GroupingFilteredList();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnHolidayCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnHolidayOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHoliday.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHoliday
            // 
            this.pnlHoliday.BackColor = System.Drawing.Color.Transparent;
            this.pnlHoliday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHoliday.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlHoliday, "pnlHoliday");
            this.pnlHoliday.Name = "pnlHoliday";
            this.pnlHoliday.MouseLeave += new System.EventHandler(this.pnlHoliday_MouseLeave);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gridHoliday, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gridHoliday
            // 
            this.gridHoliday.AllwaysDisableDeleteButton = false;
            this.gridHoliday.ColumnAutoSize = true;
            resources.ApplyResources(this.gridHoliday, "gridHoliday");
            this.gridHoliday.EnableAddButton = true;
            this.gridHoliday.EnableGroupButton = true;
            this.gridHoliday.EnableUngroupButton = true;
            this.gridHoliday.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridHoliday.GroupByNothingText = "";
            this.gridHoliday.IsInSelectAllCheckboxToggle = false;
            this.gridHoliday.Name = "gridHoliday";
            this.gridHoliday.ShowAddButton = false;
            this.gridHoliday.ShowCheckBoxesForEachRecord = true;
            this.gridHoliday.ShowDeleteButton = false;
            this.gridHoliday.ShowExportButton = false;
            this.gridHoliday.ShowGroupByToolBar = false;
            this.gridHoliday.ShowImportButton = false;
            this.gridHoliday.ShowQuickSetup = false;
            this.gridHoliday.ShowSearchToolBar = false;
            this.gridHoliday.ShowToolStripTopContainer = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.panel4.Controls.Add(this.btnHolidayCancel);
            this.panel4.Controls.Add(this.btnHolidayOK);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btnHolidayCancel
            // 
            resources.ApplyResources(this.btnHolidayCancel, "btnHolidayCancel");
            this.btnHolidayCancel.Name = "btnHolidayClose";
            this.btnHolidayCancel.Values.Text = resources.GetString("btnHolidayCancel.Values.Text");
            this.btnHolidayCancel.Click += new System.EventHandler(this.btnHolidayCancel_Click);
            // 
            // btnHolidayOK
            // 
            resources.ApplyResources(this.btnHolidayOK, "btnHolidayOK");
            this.btnHolidayOK.Name = "btnHolidayOK";
            this.btnHolidayOK.Values.Text = resources.GetString("btnHolidayOK.Values.Text");
            this.btnHolidayOK.Click += new System.EventHandler(this.btnHolidayOK_Click);
            // 
            // gridContextMenu
            // 
            resources.ApplyResources(this.gridContextMenu, "gridContextMenu");
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolStripMenuItem,
            this.uncheckAllToolStripMenuItem});
            this.gridContextMenu.Name = "gridContextMenu";
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            resources.ApplyResources(this.checkAllToolStripMenuItem, "checkAllToolStripMenuItem");
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            // 
            // uncheckAllToolStripMenuItem
            // 
            this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
            resources.ApplyResources(this.uncheckAllToolStripMenuItem, "uncheckAllToolStripMenuItem");
            this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllToolStripMenuItem_Click);
            // 
            // HolidayPicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHoliday);
            this.Name = "HolidayPicker";
            this.Load += new System.EventHandler(this.HolidayPicker_Load);
            this.pnlHoliday.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Panel pnlHoliday;
		private System.Windows.Forms.Panel panel4;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnHolidayOK;
        private GroupingFilteredList gridHoliday;
        private System.Windows.Forms.ContextMenuStrip gridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnHolidayCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
