/*
 * Declares and lays out the date-selection dialog's controls and wires the calendar, list box,
 * context menu, key and OK handlers to the logic in the other part of the class. OK and Cancel are
 * the accept and cancel buttons and set the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    public partial class frmDateSelection
    {
        #region Designer Members
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private MonthCalendar dateChooser;
        private Label label1;
        private ListBox selectedDatesList;
        private Label label2;
        private ContextMenuStrip datesListMenuStrip;
        private ToolStripMenuItem deleteSelectedDatesToolStripMenuItem;
        /// <summary>
        /// Its Text supplies the message shown when confirming deletion of the selected dates.
        /// </summary>
        private Label lblConfirmDelete;
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases components held in the container, including the context menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDateSelection));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dateChooser = new System.Windows.Forms.MonthCalendar();
            this.label1 = new System.Windows.Forms.Label();
            this.selectedDatesList = new System.Windows.Forms.ListBox();
            this.datesListMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSelectedDatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.lblConfirmDelete = new System.Windows.Forms.Label();
            this.datesListMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dateChooser
            // 
            resources.ApplyResources(this.dateChooser, "dateChooser");
            this.dateChooser.MaxSelectionCount = 1;
            this.dateChooser.Name = "dateChooser";
            this.dateChooser.ShowToday = false;
            this.dateChooser.ShowTodayCircle = false;
            this.dateChooser.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.dateChooser_DateSelected);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // selectedDatesList
            // 
            this.selectedDatesList.ContextMenuStrip = this.datesListMenuStrip;
            this.selectedDatesList.FormattingEnabled = true;
            resources.ApplyResources(this.selectedDatesList, "selectedDatesList");
            this.selectedDatesList.Name = "selectedDatesList";
            this.selectedDatesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.selectedDatesList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.selectedDatesList_KeyUp);
            // 
            // datesListMenuStrip
            // 
            this.datesListMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSelectedDatesToolStripMenuItem});
            this.datesListMenuStrip.Name = "datesListMenuStrip";
            resources.ApplyResources(this.datesListMenuStrip, "datesListMenuStrip");
            this.datesListMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.datesListMenuStrip_Opening);
            // 
            // deleteSelectedDatesToolStripMenuItem
            // 
            this.deleteSelectedDatesToolStripMenuItem.Name = "deleteSelectedDatesToolStripMenuItem";
            resources.ApplyResources(this.deleteSelectedDatesToolStripMenuItem, "deleteSelectedDatesToolStripMenuItem");
            this.deleteSelectedDatesToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedDatesToolStripMenuItem_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblConfirmDelete
            // 
            resources.ApplyResources(this.lblConfirmDelete, "lblConfirmDelete");
            this.lblConfirmDelete.Name = "lblConfirmDelete";
            // 
            // frmDateSelection
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblConfirmDelete);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.selectedDatesList);
            this.Controls.Add(this.dateChooser);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDateSelection";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDateSelection_Load);
            this.datesListMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
