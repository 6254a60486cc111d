namespace jaltaRen.CCS.Client.TimebarView
{
    partial class TimebarContainer
    {

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.insertTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.massToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dropInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fixedShiftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variableShiftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unavailableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeoffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.breakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dragInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variableShiftToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.unavailableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timeoffToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.jobToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.recurringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unavailableToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.timeoffToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.clearClipboardToolStripMenuItem,
            this.massToolStripMenuItem,
            this.lockToolStripMenuItem,
            this.insertToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(169, 250);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // clearClipboardToolStripMenuItem
            // 
            this.clearClipboardToolStripMenuItem.Name = "clearClipboardToolStripMenuItem";
            this.clearClipboardToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.clearClipboardToolStripMenuItem.Text = "Clear Clipboard";
            this.clearClipboardToolStripMenuItem.Click += new System.EventHandler(this.clearClipboardToolStripMenuItem_Click);
            // 
            // massToolStripMenuItem
            // 
            this.massToolStripMenuItem.Name = "massToolStripMenuItem";
            this.massToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.massToolStripMenuItem.Text = "Mass Edit/Delete";
            this.massToolStripMenuItem.Click += new System.EventHandler(this.massToolStripMenuItem_Click);
            // 
            // lockToolStripMenuItem
            // 
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.lockToolStripMenuItem.Text = "Lock";
            this.lockToolStripMenuItem.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropInsertToolStripMenuItem,
            this.dragInsertToolStripMenuItem,
            this.recurringToolStripMenuItem});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.insertToolStripMenuItem.Text = "Insert";
            // 
            // dropInsertToolStripMenuItem
            // 
            this.dropInsertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fixedShiftToolStripMenuItem,
            this.variableShiftToolStripMenuItem,
            this.unavailableToolStripMenuItem,
            this.timeoffToolStripMenuItem,
            this.breakToolStripMenuItem,
            this.jobToolStripMenuItem});
            this.dropInsertToolStripMenuItem.Name = "dropInsertToolStripMenuItem";
            this.dropInsertToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.dropInsertToolStripMenuItem.Text = "Drop Insert";
            // 
            // fixedShiftToolStripMenuItem
            // 
            this.fixedShiftToolStripMenuItem.Name = "fixedShiftToolStripMenuItem";
            this.fixedShiftToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.fixedShiftToolStripMenuItem.Text = "Fixed Shift";
            this.fixedShiftToolStripMenuItem.Click += new System.EventHandler(this.fixedShiftToolStripMenuItem_Click);
            // 
            // variableShiftToolStripMenuItem
            // 
            this.variableShiftToolStripMenuItem.Name = "variableShiftToolStripMenuItem";
            this.variableShiftToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.variableShiftToolStripMenuItem.Text = "Variable Shift";
            this.variableShiftToolStripMenuItem.Click += new System.EventHandler(this.variableShiftToolStripMenuItem_Click);
            // 
            // unavailableToolStripMenuItem
            // 
            this.unavailableToolStripMenuItem.Name = "unavailableToolStripMenuItem";
            this.unavailableToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.unavailableToolStripMenuItem.Text = "Unavailable";
            this.unavailableToolStripMenuItem.Click += new System.EventHandler(this.unavailableToolStripMenuItem_Click);
            // 
            // timeoffToolStripMenuItem
            // 
            this.timeoffToolStripMenuItem.Name = "timeoffToolStripMenuItem";
            this.timeoffToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.timeoffToolStripMenuItem.Text = "Time Off";
            this.timeoffToolStripMenuItem.Click += new System.EventHandler(this.timeoffToolStripMenuItem_Click);
            // 
            // breakToolStripMenuItem
            // 
            this.breakToolStripMenuItem.Name = "breakToolStripMenuItem";
            this.breakToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.breakToolStripMenuItem.Text = "Break";
            this.breakToolStripMenuItem.Click += new System.EventHandler(this.breakToolStripMenuItem_Click);
            // 
            // jobToolStripMenuItem
            // 
            this.jobToolStripMenuItem.Name = "jobToolStripMenuItem";
            this.jobToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.jobToolStripMenuItem.Text = "Job";
            this.jobToolStripMenuItem.Click += new System.EventHandler(this.jobToolStripMenuItem_Click);
            // 
            // dragInsertToolStripMenuItem
            // 
            this.dragInsertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.variableShiftToolStripMenuItem1,
            this.unavailableToolStripMenuItem1,
            this.timeoffToolStripMenuItem1,
            this.jobToolStripMenuItem1});
            this.dragInsertToolStripMenuItem.Name = "dragInsertToolStripMenuItem";
            this.dragInsertToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.dragInsertToolStripMenuItem.Text = "Drag Insert";
            // 
            // variableShiftToolStripMenuItem1
            // 
            this.variableShiftToolStripMenuItem1.Name = "variableShiftToolStripMenuItem1";
            this.variableShiftToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.variableShiftToolStripMenuItem1.Text = "Variable Shift";
            this.variableShiftToolStripMenuItem1.Click += new System.EventHandler(this.variableShiftToolStripMenuItem_Click);
            // 
            // unavailableToolStripMenuItem1
            // 
            this.unavailableToolStripMenuItem1.Name = "unavailableToolStripMenuItem1";
            this.unavailableToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.unavailableToolStripMenuItem1.Text = "Unavailable";
            this.unavailableToolStripMenuItem1.Click += new System.EventHandler(this.unavailableToolStripMenuItem_Click);
            // 
            // timeoffToolStripMenuItem1
            // 
            this.timeoffToolStripMenuItem1.Name = "timeoffToolStripMenuItem1";
            this.timeoffToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.timeoffToolStripMenuItem1.Text = "Time Off";
            this.timeoffToolStripMenuItem1.Click += new System.EventHandler(this.timeoffToolStripMenuItem_Click);
            // 
            // jobToolStripMenuItem1
            // 
            this.jobToolStripMenuItem1.Name = "jobToolStripMenuItem1";
            this.jobToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.jobToolStripMenuItem1.Text = "Job";
            this.jobToolStripMenuItem1.Click += new System.EventHandler(this.jobToolStripMenuItem_Click);
            // 
            // recurringToolStripMenuItem
            // 
            this.recurringToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertToToolStripMenuItem});
            this.recurringToolStripMenuItem.Name = "recurringToolStripMenuItem";
            this.recurringToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.recurringToolStripMenuItem.Text = "Recurring";
            // 
            // convertToToolStripMenuItem
            // 
            this.convertToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unavailableToolStripMenuItem2,
            this.timeoffToolStripMenuItem2});
            this.convertToToolStripMenuItem.Name = "convertToToolStripMenuItem";
            this.convertToToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.convertToToolStripMenuItem.Text = "Convert To";
            // 
            // unavailableToolStripMenuItem2
            // 
            this.unavailableToolStripMenuItem2.Name = "unavailableToolStripMenuItem2";
            this.unavailableToolStripMenuItem2.Size = new System.Drawing.Size(168, 22);
            this.unavailableToolStripMenuItem2.Text = "Unavailable";
            this.unavailableToolStripMenuItem2.Click += new System.EventHandler(this.unavailableToolStripMenuItem_Click);
            // 
            // timeoffToolStripMenuItem2
            // 
            this.timeoffToolStripMenuItem2.Name = "timeoffToolStripMenuItem2";
            this.timeoffToolStripMenuItem2.Size = new System.Drawing.Size(168, 22);
            this.timeoffToolStripMenuItem2.Text = "Time Off";
            this.timeoffToolStripMenuItem2.Click += new System.EventHandler(this.timeoffToolStripMenuItem_Click);
            // 
            // TimebarContainer
            // 
            this.CausesValidation = false;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "TimebarContainer";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
