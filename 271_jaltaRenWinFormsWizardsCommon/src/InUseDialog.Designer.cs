namespace jaltaRen.WinForms.Wizards.Common {
    partial class InUseDialog {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lbProcesses = new System.Windows.Forms.ListBox();
            this.btnEndAll = new System.Windows.Forms.Button();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnEndSelected = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbProcesses
            // 
            this.lbProcesses.FormattingEnabled = true;
            this.lbProcesses.Location = new System.Drawing.Point(12, 57);
            this.lbProcesses.Name = "lbProcesses";
            this.lbProcesses.Size = new System.Drawing.Size(326, 251);
            this.lbProcesses.TabIndex = 0;
            this.lbProcesses.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbProcesses_KeyUp);
            this.lbProcesses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbProcesses_KeyDown);
            // 
            // btnEndAll
            // 
            this.btnEndAll.Location = new System.Drawing.Point(182, 322);
            this.btnEndAll.Name = "btnEndAll";
            this.btnEndAll.Size = new System.Drawing.Size(75, 23);
            this.btnEndAll.TabIndex = 1;
            this.btnEndAll.Text = "End all";
            this.btnEndAll.UseVisualStyleBackColor = true;
            this.btnEndAll.Click += new System.EventHandler(this.BtnEndAllClick);
            // 
            // btnRetry
            // 
            this.btnRetry.Location = new System.Drawing.Point(12, 322);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(75, 23);
            this.btnRetry.TabIndex = 2;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Click += new System.EventHandler(this.BtnRetryClick);
            // 
            // btnEndSelected
            // 
            this.btnEndSelected.Location = new System.Drawing.Point(93, 322);
            this.btnEndSelected.Name = "btnEndSelected";
            this.btnEndSelected.Size = new System.Drawing.Size(83, 23);
            this.btnEndSelected.TabIndex = 3;
            this.btnEndSelected.Text = "End selected";
            this.btnEndSelected.UseVisualStyleBackColor = true;
            this.btnEndSelected.Click += new System.EventHandler(this.BtnEndSelectedClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(325, 38);
            this.label1.TabIndex = 4;
            this.label1.Text = "The following processes are still running, and must be shut down before the software configuration can continue.";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(263, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 5000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // InUseDialog
            // 
            this.AcceptButton = this.btnEndAll;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 357);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEndSelected);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnEndAll);
            this.Controls.Add(this.lbProcesses);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InUseDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Processes in use";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lbProcesses;
        private System.Windows.Forms.Button btnEndAll;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnEndSelected;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer refreshTimer;
    }
}
