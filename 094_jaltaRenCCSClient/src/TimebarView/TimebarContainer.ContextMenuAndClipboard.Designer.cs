using System;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Client.TimebarView {
    partial class TimebarContainer {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.insertTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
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
            this.massToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // insertTooltip
            // 
            this.insertTooltip.AutomaticDelay = 0;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.recurringToolStripMenuItem,
            this.convertToToolStripMenuItem,
            this.lockToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.clearClipboardToolStripMenuItem,
            this.toolStripSeparator2,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(157, 280);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropInsertToolStripMenuItem,
            this.dragInsertToolStripMenuItem});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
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
            this.dropInsertToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.dropInsertToolStripMenuItem.Text = "Drop Insert";
            this.dropInsertToolStripMenuItem.DropDownOpening += new System.EventHandler(this.dropInsertToolStripMenuItem_DropDownOpening);
            // 
            // fixedShiftToolStripMenuItem
            // 
            this.fixedShiftToolStripMenuItem.Name = "fixedShiftToolStripMenuItem";
            this.fixedShiftToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.fixedShiftToolStripMenuItem.Text = "Fixed Shift";
            this.fixedShiftToolStripMenuItem.Click += new System.EventHandler(this.fixedShiftToolStripMenuItem_Click);
            // 
            // variableShiftToolStripMenuItem
            // 
            this.variableShiftToolStripMenuItem.Name = "variableShiftToolStripMenuItem";
            this.variableShiftToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.variableShiftToolStripMenuItem.Text = "Variable Shift";
            this.variableShiftToolStripMenuItem.Click += new System.EventHandler(this.variableShiftToolStripMenuItem_Click);
            // 
            // unavailableToolStripMenuItem
            // 
            this.unavailableToolStripMenuItem.Name = "unavailableToolStripMenuItem";
            this.unavailableToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.unavailableToolStripMenuItem.Text = "Unavailable";
            this.unavailableToolStripMenuItem.Click += new System.EventHandler(this.unavailableToolStripMenuItem_Click);
            // 
            // timeoffToolStripMenuItem
            // 
            this.timeoffToolStripMenuItem.Name = "timeoffToolStripMenuItem";
            this.timeoffToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.timeoffToolStripMenuItem.Text = "Time-off";
            this.timeoffToolStripMenuItem.Click += new System.EventHandler(this.timeoffToolStripMenuItem_Click);
            // 
            // breakToolStripMenuItem
            // 
            this.breakToolStripMenuItem.Name = "breakToolStripMenuItem";
            this.breakToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.breakToolStripMenuItem.Text = "Break";
            this.breakToolStripMenuItem.Click += new System.EventHandler(this.breakToolStripMenuItem_Click);
            // 
            // jobToolStripMenuItem
            // 
            this.jobToolStripMenuItem.Name = "jobToolStripMenuItem";
            this.jobToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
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
            this.dragInsertToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.dragInsertToolStripMenuItem.Text = "Drag Insert";
            this.dragInsertToolStripMenuItem.DropDownOpening += new System.EventHandler(this.dragInsertToolStripMenuItem_DropDownOpening);
            // 
            // variableShiftToolStripMenuItem1
            // 
            this.variableShiftToolStripMenuItem1.Name = "variableShiftToolStripMenuItem1";
            this.variableShiftToolStripMenuItem1.Size = new System.Drawing.Size(143, 22);
            this.variableShiftToolStripMenuItem1.Text = "Variable Shift";
            this.variableShiftToolStripMenuItem1.Click += new System.EventHandler(this.variableShiftToolStripMenuItem1_Click);
            // 
            // unavailableToolStripMenuItem1
            // 
            this.unavailableToolStripMenuItem1.Name = "unavailableToolStripMenuItem1";
            this.unavailableToolStripMenuItem1.Size = new System.Drawing.Size(143, 22);
            this.unavailableToolStripMenuItem1.Text = "Unavailable";
            this.unavailableToolStripMenuItem1.Click += new System.EventHandler(this.unavailableToolStripMenuItem1_Click);
            // 
            // timeoffToolStripMenuItem1
            // 
            this.timeoffToolStripMenuItem1.Name = "timeoffToolStripMenuItem1";
            this.timeoffToolStripMenuItem1.Size = new System.Drawing.Size(143, 22);
            this.timeoffToolStripMenuItem1.Text = "Time-off";
            this.timeoffToolStripMenuItem1.Click += new System.EventHandler(this.timeoffToolStripMenuItem1_Click);
            // 
            // jobToolStripMenuItem1
            // 
            this.jobToolStripMenuItem1.Name = "jobToolStripMenuItem1";
            this.jobToolStripMenuItem1.Size = new System.Drawing.Size(143, 22);
            this.jobToolStripMenuItem1.Text = "Job";
            this.jobToolStripMenuItem1.Click += new System.EventHandler(this.jobToolStripMenuItem1_Click);
            // 
            // recurringToolStripMenuItem
            // 
            this.recurringToolStripMenuItem.Name = "recurringToolStripMenuItem";
            this.recurringToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.recurringToolStripMenuItem.Text = "Recurring";
            this.recurringToolStripMenuItem.DropDownOpening += new System.EventHandler(this.recurringToolStripMenuItem_DropDownOpening);
            // 
            // convertToToolStripMenuItem
            // 
            this.convertToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unavailableToolStripMenuItem2,
            this.timeoffToolStripMenuItem2,
            this.massToolStripMenuItem});
            this.convertToToolStripMenuItem.Name = "convertToToolStripMenuItem";
            this.convertToToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.convertToToolStripMenuItem.Text = "Convert To";
            this.convertToToolStripMenuItem.DropDownOpening += new System.EventHandler(this.convertToToolStripMenuItem_DropDownOpening);
            // 
            // unavailableToolStripMenuItem2
            // 
            this.unavailableToolStripMenuItem2.Enabled = false;
            this.unavailableToolStripMenuItem2.Name = "unavailableToolStripMenuItem2";
            this.unavailableToolStripMenuItem2.Size = new System.Drawing.Size(146, 22);
            this.unavailableToolStripMenuItem2.Text = "Unavailable";
            this.unavailableToolStripMenuItem2.Click += new System.EventHandler(this.unavailableToolStripMenuItem2_Click);
            // 
            // timeoffToolStripMenuItem2
            // 
            this.timeoffToolStripMenuItem2.Enabled = false;
            this.timeoffToolStripMenuItem2.Name = "timeoffToolStripMenuItem2";
            this.timeoffToolStripMenuItem2.Size = new System.Drawing.Size(146, 22);
            this.timeoffToolStripMenuItem2.Text = "Time-off";
            this.timeoffToolStripMenuItem2.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.timeoffToolStripMenuItem2DropDown_ItemClicked);
            // 
            // massToolStripMenuItem
            // 
            this.massToolStripMenuItem.Name = "massToolStripMenuItem";
            this.massToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.massToolStripMenuItem.Text = "Mass Convert";
            this.massToolStripMenuItem.Click += new System.EventHandler(this.massConvertToolStripMenuItem_Click);
            // 
            // lockToolStripMenuItem
            // 
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.lockToolStripMenuItem.Text = "Lock / Unlock";
            this.lockToolStripMenuItem.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(153, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // clearClipboardToolStripMenuItem
            // 
            this.clearClipboardToolStripMenuItem.Name = "clearClipboardToolStripMenuItem";
            this.clearClipboardToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.clearClipboardToolStripMenuItem.Text = "Clear Clipboard";
            this.clearClipboardToolStripMenuItem.Click += new System.EventHandler(this.clearClipboardToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // TimebarContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "TimebarContainer";
            this.Size = new System.Drawing.Size(852, 246);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

            }
        #endregion

        private System.Windows.Forms.ToolTip insertTooltip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dropInsertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fixedShiftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem variableShiftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unavailableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeoffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem breakToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jobToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dragInsertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem variableShiftToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem unavailableToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem timeoffToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem jobToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem recurringToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unavailableToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem timeoffToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem massToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockToolStripMenuItem;

        private struct TimeEventValues
        {
            public DateTime Start;
            public DateTime End;
            public Guid EmployeeID;

            public TimeEventValues(DateTime start, DateTime end, Guid employeeID)
            {
                Start = start;
                End = end;
                EmployeeID = employeeID;
            }
        }


        private struct EmbeddedClipboardItem
        {
            public EventType EventType;
            public Guid EventTypeID;
            public TimeSpan StartDelta;
            public TimeSpan Duration;

            public EmbeddedClipboardItem(EventType eventType, Guid eventTypeID, TimeSpan startDelta, TimeSpan duration)
            {
                EventType = eventType;
                EventTypeID = eventTypeID;
                StartDelta = startDelta;
                Duration = duration;
            }
        }
	}
}
