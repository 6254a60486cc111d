namespace jaltaRen.WinForms.Chat
{
    partial class ChatClientStatusPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatClientStatusPanel));
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lblMyStatusIcon = new System.Windows.Forms.Label();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.lblMyStatusUserName = new System.Windows.Forms.Label();
            this.pictureBoxDownArrow = new System.Windows.Forms.PictureBox();
            this.lblMyStatusDescription = new System.Windows.Forms.Label();
            this.contextMenuStripMyStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemMyStatusOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusAway = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusDND = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusBRB = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusOffline = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelStatus.SuspendLayout();
            this.contextMenuStripMyStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelStatus
            // 
            this.tableLayoutPanelStatus.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelStatus.ColumnCount = 3;
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelStatus.Controls.Add(this.lblMyStatusIcon, 0, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.lblMyStatusUserName, 1, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxDownArrow, 2, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.lblMyStatusDescription, 1, 1);
            this.tableLayoutPanelStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tableLayoutPanelStatus.Location = new System.Drawing.Point(0, 3);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            this.tableLayoutPanelStatus.RowCount = 2;
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStatus.Size = new System.Drawing.Size(144, 42);
            this.tableLayoutPanelStatus.TabIndex = 7;
            // 
            // lblMyStatusIcon
            // 
            this.lblMyStatusIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMyStatusIcon.ImageIndex = 1;
            this.lblMyStatusIcon.ImageList = this.imageListStatus;
            this.lblMyStatusIcon.Location = new System.Drawing.Point(3, 5);
            this.lblMyStatusIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.lblMyStatusIcon.Name = "lblMyStatusIcon";
            this.lblMyStatusIcon.Size = new System.Drawing.Size(10, 10);
            this.lblMyStatusIcon.TabIndex = 1;
            this.lblMyStatusIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowMyStatusContextMenu);
            // 
            // imageListStatus
            // 
            this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListStatus.Images.SetKeyName(0, "offlinestatus.png");
            this.imageListStatus.Images.SetKeyName(1, "onlinestatus.png");
            this.imageListStatus.Images.SetKeyName(2, "awaystatus.png");
            this.imageListStatus.Images.SetKeyName(3, "unknownstatus.png");
            this.imageListStatus.Images.SetKeyName(4, "busystatus.png");
            this.imageListStatus.Images.SetKeyName(5, "dndstatus.png");
            // 
            // lblMyStatusUserName
            // 
            this.lblMyStatusUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMyStatusUserName.AutoSize = true;
            this.lblMyStatusUserName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMyStatusUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMyStatusUserName.Location = new System.Drawing.Point(19, 3);
            this.lblMyStatusUserName.Name = "lblMyStatusUserName";
            this.lblMyStatusUserName.Size = new System.Drawing.Size(57, 13);
            this.lblMyStatusUserName.TabIndex = 2;
            this.lblMyStatusUserName.Text = "My name";
            this.lblMyStatusUserName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowMyStatusContextMenu);
            // 
            // pictureBoxDownArrow
            // 
            this.pictureBoxDownArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxDownArrow.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDownArrow.Image")));
            this.pictureBoxDownArrow.Location = new System.Drawing.Point(82, 3);
            this.pictureBoxDownArrow.Name = "pictureBoxDownArrow";
            this.pictureBoxDownArrow.Size = new System.Drawing.Size(20, 14);
            this.pictureBoxDownArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDownArrow.TabIndex = 3;
            this.pictureBoxDownArrow.TabStop = false;
            this.pictureBoxDownArrow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowMyStatusContextMenu);
            // 
            // lblMyStatusDescription
            // 
            this.lblMyStatusDescription.AutoSize = true;
            this.tableLayoutPanelStatus.SetColumnSpan(this.lblMyStatusDescription, 2);
            this.lblMyStatusDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMyStatusDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblMyStatusDescription.Location = new System.Drawing.Point(19, 20);
            this.lblMyStatusDescription.Name = "lblMyStatusDescription";
            this.lblMyStatusDescription.Size = new System.Drawing.Size(37, 13);
            this.lblMyStatusDescription.TabIndex = 4;
            this.lblMyStatusDescription.Text = "Online";
            this.lblMyStatusDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowMyStatusContextMenu);
            // 
            // contextMenuStripMyStatus
            // 
            this.contextMenuStripMyStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemMyStatusOnline,
            this.contextMenuItemMyStatusAway,
            this.contextMenuItemMyStatusBusy,
            this.contextMenuItemMyStatusDND,
            this.contextMenuItemMyStatusBRB,
            this.contextMenuItemMyStatusOffline});
            this.contextMenuStripMyStatus.Name = "contextMenuStripMyStatus";
            this.contextMenuStripMyStatus.Size = new System.Drawing.Size(154, 158);
            // 
            // contextMenuItemMyStatusOnline
            // 
            this.contextMenuItemMyStatusOnline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contextMenuItemMyStatusOnline.Name = "contextMenuItemMyStatusOnline";
            this.contextMenuItemMyStatusOnline.Size = new System.Drawing.Size(153, 22);
            this.contextMenuItemMyStatusOnline.Text = "Available";
            this.contextMenuItemMyStatusOnline.Click += new System.EventHandler(this.contextMenuItemMyStatusOnline_Click);
            // 
            // contextMenuItemMyStatusAway
            // 
            this.contextMenuItemMyStatusAway.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contextMenuItemMyStatusAway.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contextMenuItemMyStatusAway.Name = "contextMenuItemMyStatusAway";
            this.contextMenuItemMyStatusAway.Size = new System.Drawing.Size(153, 22);
            this.contextMenuItemMyStatusAway.Text = "Away";
            this.contextMenuItemMyStatusAway.Click += new System.EventHandler(this.contextMenuItemMyStatusAway_Click);
            // 
            // contextMenuItemMyStatusBusy
            // 
            this.contextMenuItemMyStatusBusy.Name = "contextMenuItemMyStatusBusy";
            this.contextMenuItemMyStatusBusy.Size = new System.Drawing.Size(153, 22);
            this.contextMenuItemMyStatusBusy.Text = "Busy";
            this.contextMenuItemMyStatusBusy.Visible = false;
            this.contextMenuItemMyStatusBusy.Click += new System.EventHandler(this.contextMenuItemMyStatusBusy_Click);
            // 
            // contextMenuItemMyStatusDND
            // 
            this.contextMenuItemMyStatusDND.Name = "contextMenuItemMyStatusDND";
            this.contextMenuItemMyStatusDND.Size = new System.Drawing.Size(153, 22);
            this.contextMenuItemMyStatusDND.Text = "Do Not Disturb";
            this.contextMenuItemMyStatusDND.Visible = false;
            this.contextMenuItemMyStatusDND.Click += new System.EventHandler(this.contextMenuItemMyStatusDND_Click);
            // 
            // contextMenuItemMyStatusBRB
            // 
            this.contextMenuItemMyStatusBRB.Name = "contextMenuItemMyStatusBRB";
            this.contextMenuItemMyStatusBRB.Size = new System.Drawing.Size(153, 22);
            this.contextMenuItemMyStatusBRB.Text = "Be right back";
            this.contextMenuItemMyStatusBRB.Visible = false;
            // 
            // contextMenuItemMyStatusOffline
            // 
            this.contextMenuItemMyStatusOffline.Name = "contextMenuItemMyStatusOffline";
            this.contextMenuItemMyStatusOffline.Size = new System.Drawing.Size(153, 22);
            this.contextMenuItemMyStatusOffline.Text = "Appear offline";
            this.contextMenuItemMyStatusOffline.Visible = false;
            // 
            // ChatClientStatusPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelStatus);
            this.Name = "ChatClientStatusPanel";
            this.Size = new System.Drawing.Size(147, 48);
            this.tableLayoutPanelStatus.ResumeLayout(false);
            this.tableLayoutPanelStatus.PerformLayout();
            this.contextMenuStripMyStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;
        private System.Windows.Forms.Label lblMyStatusIcon;
        private System.Windows.Forms.Label lblMyStatusUserName;
        private System.Windows.Forms.PictureBox pictureBoxDownArrow;
        private System.Windows.Forms.Label lblMyStatusDescription;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMyStatus;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusOnline;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusAway;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusBusy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusDND;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusBRB;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusOffline;
    }
}
