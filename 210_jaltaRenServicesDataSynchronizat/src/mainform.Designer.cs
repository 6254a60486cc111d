namespace jaltaRen.Services.DataSynchronizationService
{
    partial class Mainform
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip mToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton mPostSyncMessageMenu;
        private System.Windows.Forms.ToolStripDropDownButton mOptionsDropDown;
        private System.Windows.Forms.ToolStripMenuItem mTailLogsCheckButton;
        private System.Windows.Forms.ToolStripMenuItem mSyncDevicesCheckButton;
        private System.Windows.Forms.ToolStripMenuItem mCommitChangesButton;
        private System.Windows.Forms.Timer mFlushTimer;
        private System.Windows.Forms.ToolStripButton mPurgeQueueButton;
        private System.Windows.Forms.ToolStripMenuItem mRunSyncEnginesMenuItem;
        private System.Windows.Forms.RichTextBox mLogTextBox;
        private System.ComponentModel.BackgroundWorker mLoginWorker;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mainform));
            this.mToolStrip = new System.Windows.Forms.ToolStrip();
            this.mOptionsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.mTailLogsCheckButton = new System.Windows.Forms.ToolStripMenuItem();
            this.mSyncDevicesCheckButton = new System.Windows.Forms.ToolStripMenuItem();
            this.mCommitChangesButton = new System.Windows.Forms.ToolStripMenuItem();
            this.mRunSyncEnginesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPostSyncMessageMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.mPurgeQueueButton = new System.Windows.Forms.ToolStripButton();
            this.mFlushTimer = new System.Windows.Forms.Timer( this.components );
            this.mLogTextBox = new System.Windows.Forms.RichTextBox();
            this.mLoginWorker = new System.ComponentModel.BackgroundWorker();
            this.mToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolStrip
            // 
            this.mToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mOptionsDropDown,
            this.mPostSyncMessageMenu,
            this.mPurgeQueueButton} );
            this.mToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mToolStrip.Location = new System.Drawing.Point( 0, 0 );
            this.mToolStrip.Name = "mToolStrip";
            this.mToolStrip.Size = new System.Drawing.Size( 987, 22 );
            this.mToolStrip.TabIndex = 2;
            this.mToolStrip.Text = "toolStrip2";
            // 
            // mOptionsDropDown
            // 
            this.mOptionsDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mOptionsDropDown.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mTailLogsCheckButton,
            this.mSyncDevicesCheckButton,
            this.mCommitChangesButton,
            this.mRunSyncEnginesMenuItem} );
            this.mOptionsDropDown.Image = ((System.Drawing.Image)(resources.GetObject( "mOptionsDropDown.Image" )));
            this.mOptionsDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mOptionsDropDown.Name = "mOptionsDropDown";
            this.mOptionsDropDown.Size = new System.Drawing.Size( 62, 19 );
            this.mOptionsDropDown.Text = "Options";
            // 
            // mTailLogsCheckButton
            // 
            this.mTailLogsCheckButton.Checked = true;
            this.mTailLogsCheckButton.CheckOnClick = true;
            this.mTailLogsCheckButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTailLogsCheckButton.Name = "mTailLogsCheckButton";
            this.mTailLogsCheckButton.Size = new System.Drawing.Size( 166, 22 );
            this.mTailLogsCheckButton.Text = "Tail logs";
            this.mTailLogsCheckButton.CheckedChanged += new System.EventHandler( this.OnTailButtonCheckedChanged );
            // 
            // mSyncDevicesCheckButton
            // 
            this.mSyncDevicesCheckButton.Checked = true;
            this.mSyncDevicesCheckButton.CheckOnClick = true;
            this.mSyncDevicesCheckButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mSyncDevicesCheckButton.Name = "mSyncDevicesCheckButton";
            this.mSyncDevicesCheckButton.Size = new System.Drawing.Size( 166, 22 );
            this.mSyncDevicesCheckButton.Text = "Sync devices";
            // 
            // mCommitChangesButton
            // 
            this.mCommitChangesButton.Checked = true;
            this.mCommitChangesButton.CheckOnClick = true;
            this.mCommitChangesButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mCommitChangesButton.Name = "mCommitChangesButton";
            this.mCommitChangesButton.Size = new System.Drawing.Size( 166, 22 );
            this.mCommitChangesButton.Text = "Commit changes";
            // 
            // mRunSyncEnginesMenuItem
            // 
            this.mRunSyncEnginesMenuItem.Checked = true;
            this.mRunSyncEnginesMenuItem.CheckOnClick = true;
            this.mRunSyncEnginesMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mRunSyncEnginesMenuItem.Name = "mRunSyncEnginesMenuItem";
            this.mRunSyncEnginesMenuItem.Size = new System.Drawing.Size( 166, 22 );
            this.mRunSyncEnginesMenuItem.Text = "Run sync engines";
            // 
            // mPostSyncMessageMenu
            // 
            this.mPostSyncMessageMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mPostSyncMessageMenu.Enabled = false;
            this.mPostSyncMessageMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mPostSyncMessageMenu.Name = "mPostSyncMessageMenu";
            this.mPostSyncMessageMenu.Size = new System.Drawing.Size( 120, 19 );
            this.mPostSyncMessageMenu.Text = "Post Sync Message";
            // 
            // mPurgeQueueButton
            // 
            this.mPurgeQueueButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mPurgeQueueButton.Image = ((System.Drawing.Image)(resources.GetObject( "mPurgeQueueButton.Image" )));
            this.mPurgeQueueButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mPurgeQueueButton.Name = "mPurgeQueueButton";
            this.mPurgeQueueButton.Size = new System.Drawing.Size( 80, 19 );
            this.mPurgeQueueButton.Text = "Purge Queue";
            this.mPurgeQueueButton.Click += new System.EventHandler( this.OnPurgeQueueButtonClick );
            // 
            // mFlushTimer
            // 
            this.mFlushTimer.Interval = 1000;
            this.mFlushTimer.Tick += new System.EventHandler( this.OnFlushTimerTick );
            // 
            // mLogTextBox
            // 
            this.mLogTextBox.BackColor = System.Drawing.Color.Black;
            this.mLogTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLogTextBox.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
            this.mLogTextBox.ForeColor = System.Drawing.Color.White;
            this.mLogTextBox.Location = new System.Drawing.Point( 0, 22 );
            this.mLogTextBox.Name = "mLogTextBox";
            this.mLogTextBox.ReadOnly = true;
            this.mLogTextBox.Size = new System.Drawing.Size( 987, 603 );
            this.mLogTextBox.TabIndex = 6;
            this.mLogTextBox.Text = "";
            this.mLogTextBox.WordWrap = false;
            // 
            // mLoginWorker
            // 
            this.mLoginWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.mLoginWorker_DoWork );
            this.mLoginWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.mLoginWorker_RunWorkerCompleted );
            // 
            // Mainform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 987, 625 );
            this.Controls.Add( this.mLogTextBox );
            this.Controls.Add( this.mToolStrip );
            this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
            this.Name = "Mainform";
            this.Text = "Main Form";
            this.Load += new System.EventHandler( this.Mainform_Load );
            this.mToolStrip.ResumeLayout( false );
            this.mToolStrip.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
