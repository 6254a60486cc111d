using jaltaRen.Configuration.BusinessObjects;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.CustomControls
{
    partial class BusinessSchedulePicker
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBusinessSchedule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private jaltaRen.CustomControls.GroupingFilteredList gridBusinessSchedule;
        private System.Windows.Forms.Panel panel4;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnHolidayClose;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnHolidayOK;
        private System.Windows.Forms.ContextMenuStrip gridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllToolStripMenuItem;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusinessSchedulePicker));
            this.pnlBusinessSchedule = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridBusinessSchedule = new jaltaRen.CustomControls.GroupingFilteredList();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnHolidayClose = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnHolidayOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBusinessSchedule.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.SuspendLayout();
            this.pnlBusinessSchedule.BackColor = System.Drawing.Color.Transparent;
            this.pnlBusinessSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBusinessSchedule.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlBusinessSchedule, "pnlBusinessSchedule");
            this.pnlBusinessSchedule.Name = "pnlBusinessSchedule";
            this.pnlBusinessSchedule.MouseLeave += new System.EventHandler(this.pnlBusinessSchedule_MouseLeave);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gridBusinessSchedule, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.gridBusinessSchedule.AllwaysDisableDeleteButton = false;
            this.gridBusinessSchedule.ColumnAutoSize = true;
            resources.ApplyResources(this.gridBusinessSchedule, "gridBusinessSchedule");
            this.gridBusinessSchedule.EnableAddButton = true;
            this.gridBusinessSchedule.EnableGroupButton = true;
            this.gridBusinessSchedule.EnableUngroupButton = true;
            this.gridBusinessSchedule.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridBusinessSchedule.GroupByNothingText = "";
            this.gridBusinessSchedule.IsInSelectAllCheckboxToggle = false;
            this.gridBusinessSchedule.Name = "gridBusinessSchedule";
            this.gridBusinessSchedule.ShowAddButton = false;
            this.gridBusinessSchedule.ShowCheckBoxesForEachRecord = true;
            this.gridBusinessSchedule.ShowDeleteButton = false;
            this.gridBusinessSchedule.ShowExportButton = false;
            this.gridBusinessSchedule.ShowGroupByToolBar = false;
            this.gridBusinessSchedule.ShowImportButton = false;
            this.gridBusinessSchedule.ShowQuickSetup = false;
            this.gridBusinessSchedule.ShowSearchToolBar = false;
            this.gridBusinessSchedule.ShowToolStripTopContainer = false;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.panel4.Controls.Add(this.btnHolidayClose);
            this.panel4.Controls.Add(this.btnHolidayOK);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            resources.ApplyResources(this.btnHolidayClose, "btnHolidayClose");
            this.btnHolidayClose.Name = "btnHolidayClose";
            this.btnHolidayClose.Values.Text = resources.GetString("btnHolidayClose.Values.Text");
            this.btnHolidayClose.Click += new System.EventHandler(this.btnBusinessScheduleClose_Click);
            resources.ApplyResources(this.btnHolidayOK, "btnHolidayOK");
            this.btnHolidayOK.Name = "btnHolidayOK";
            this.btnHolidayOK.Values.Text = resources.GetString("btnHolidayOK.Values.Text");
            this.btnHolidayOK.Click += new System.EventHandler(this.btnBusinessScheduleOK_Click);
            resources.ApplyResources(this.gridContextMenu, "gridContextMenu");
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllToolStripMenuItem,
            this.uncheckAllToolStripMenuItem});
            this.gridContextMenu.Name = "gridContextMenu";
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            resources.ApplyResources(this.checkAllToolStripMenuItem, "checkAllToolStripMenuItem");
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
            resources.ApplyResources(this.uncheckAllToolStripMenuItem, "uncheckAllToolStripMenuItem");
            this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllToolStripMenuItem_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBusinessSchedule);
            this.Name = "BusinessSchedulePicker";
            this.Load += new System.EventHandler(this.BusinessSchedulePicker_Load);
            this.pnlBusinessSchedule.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
