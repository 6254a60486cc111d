namespace jaltaRen.WinForms.Chat
{
    partial class ChatClientUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMyStatus;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusOnline;
        private System.Windows.Forms.Label lblMyStatusIcon;
        private System.Windows.Forms.Label lblMyStatusDescription;
        private System.Windows.Forms.PictureBox picDownArrow;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusAway;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemSendMessage;
        private System.Windows.Forms.ToolStripMenuItem menuItemMyStatus;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusBusy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusDND;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusBRB;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatClientUserControl));
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lblMyStatusIcon = new System.Windows.Forms.Label();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.picDownArrow = new System.Windows.Forms.PictureBox();
            this.lblMyStatusDescription = new System.Windows.Forms.Label();
            this.contextMenuStripMyStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemMyStatusOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusBusy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusDND = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusBRB = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusAway = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMyStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemSendMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDownArrow)).BeginInit();
            this.contextMenuStripMyStatus.SuspendLayout();
            this.contextMenuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelStatus
            // 
            this.tableLayoutPanelStatus.AutoSize = true;
            this.tableLayoutPanelStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelStatus.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelStatus.ColumnCount = 6;
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.Controls.Add(this.lblMyStatusIcon, 0, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.picDownArrow, 5, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.lblMyStatusDescription, 4, 0);
            this.tableLayoutPanelStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tableLayoutPanelStatus.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            this.tableLayoutPanelStatus.RowCount = 1;
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelStatus.Size = new System.Drawing.Size(60, 20);
            this.tableLayoutPanelStatus.TabIndex = 7;
            this.tableLayoutPanelStatus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowStatusContextMenu);
            // 
            // lblMyStatusIcon
            // 
            this.lblMyStatusIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMyStatusIcon.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMyStatusIcon.ImageIndex = 1;
            this.lblMyStatusIcon.ImageList = this.imageListStatus;
            this.lblMyStatusIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMyStatusIcon.Location = new System.Drawing.Point(3, 5);
            this.lblMyStatusIcon.MaximumSize = new System.Drawing.Size(10, 10);
            this.lblMyStatusIcon.Name = "lblMyStatusIcon";
            this.lblMyStatusIcon.Size = new System.Drawing.Size(10, 10);
            this.lblMyStatusIcon.TabIndex = 1;
            this.lblMyStatusIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowStatusContextMenu);
            this.lblMyStatusIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserDoubledClicked);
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
            // picDownArrow
            // 
            this.picDownArrow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picDownArrow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picDownArrow.Location = new System.Drawing.Point(53, 8);
            this.picDownArrow.Margin = new System.Windows.Forms.Padding(0);
            this.picDownArrow.Name = "picDownArrow";
            this.picDownArrow.Size = new System.Drawing.Size(7, 4);
            this.picDownArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picDownArrow.TabIndex = 3;
            this.picDownArrow.TabStop = false;
            this.picDownArrow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowStatusContextMenu);
            this.picDownArrow.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserDoubledClicked);
            // 
            // lblMyStatusDescription
            // 
            this.lblMyStatusDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMyStatusDescription.AutoSize = true;
            this.lblMyStatusDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMyStatusDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMyStatusDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblMyStatusDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMyStatusDescription.Location = new System.Drawing.Point(16, 3);
            this.lblMyStatusDescription.Margin = new System.Windows.Forms.Padding(0);
            this.lblMyStatusDescription.Name = "lblMyStatusDescription";
            this.lblMyStatusDescription.Size = new System.Drawing.Size(37, 13);
            this.lblMyStatusDescription.TabIndex = 4;
            this.lblMyStatusDescription.Text = this.contextMenuItemMyStatusOnline.Text;
            this.lblMyStatusDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMyStatusDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowStatusContextMenu);
            this.lblMyStatusDescription.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UserDoubledClicked);
            // 
            // contextMenuStripMyStatus
            // 
            this.contextMenuStripMyStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripMyStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemMyStatusOnline,
            this.contextMenuItemMyStatusBusy,
            this.contextMenuItemMyStatusDND,
            this.contextMenuItemMyStatusBRB,
            this.contextMenuItemMyStatusAway});
            this.contextMenuStripMyStatus.Name = "contextMenuStripMyStatus";
            this.contextMenuStripMyStatus.OwnerItem = this.menuItemMyStatus;
            this.contextMenuStripMyStatus.Size = new System.Drawing.Size(145, 114);
            // 
            // contextMenuItemMyStatusOnline
            // 
            this.contextMenuItemMyStatusOnline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contextMenuItemMyStatusOnline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.contextMenuItemMyStatusOnline.Name = "contextMenuItemMyStatusOnline";
            this.contextMenuItemMyStatusOnline.Size = new System.Drawing.Size(144, 22);
            this.contextMenuItemMyStatusOnline.Text = "Available";
            this.lblMyStatusDescription.Text = this.contextMenuItemMyStatusOnline.Text;
            this.contextMenuItemMyStatusOnline.Click += new System.EventHandler(this.contextMenuItemMyStatusOnline_Click);
            // 
            // contextMenuItemMyStatusBusy
            // 
            this.contextMenuItemMyStatusBusy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contextMenuItemMyStatusBusy.Name = "contextMenuItemMyStatusBusy";
            this.contextMenuItemMyStatusBusy.Size = new System.Drawing.Size(144, 22);
            this.contextMenuItemMyStatusBusy.Text = "Busy";
            this.contextMenuItemMyStatusBusy.Visible = false;
            this.contextMenuItemMyStatusBusy.Click += new System.EventHandler(this.contextMenuItemMyStatusBusy_Click);
            // 
            // contextMenuItemMyStatusDND
            // 
            this.contextMenuItemMyStatusDND.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contextMenuItemMyStatusDND.Name = "contextMenuItemMyStatusDND";
            this.contextMenuItemMyStatusDND.Size = new System.Drawing.Size(144, 22);
            this.contextMenuItemMyStatusDND.Text = "Do Not Disturb";
            this.contextMenuItemMyStatusDND.Visible = false;
            this.contextMenuItemMyStatusDND.Click += new System.EventHandler(this.contextMenuItemMyStatusDND_Click);
            // 
            // contextMenuItemMyStatusBRB
            // 
            this.contextMenuItemMyStatusBRB.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contextMenuItemMyStatusBRB.Name = "contextMenuItemMyStatusBRB";
            this.contextMenuItemMyStatusBRB.Size = new System.Drawing.Size(144, 22);
            this.contextMenuItemMyStatusBRB.Text = "Be right back";
            this.contextMenuItemMyStatusBRB.Visible = false;
            this.contextMenuItemMyStatusBRB.Click += new System.EventHandler(this.contextMenuItemMyStatusBRB_Click);
            // 
            // contextMenuItemMyStatusAway
            // 
            this.contextMenuItemMyStatusAway.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.contextMenuItemMyStatusAway.Name = "contextMenuItemMyStatusAway";
            this.contextMenuItemMyStatusAway.Size = new System.Drawing.Size(144, 22);
            this.contextMenuItemMyStatusAway.Text = "Away";
            this.contextMenuItemMyStatusAway.Click += new System.EventHandler(this.contextMenuItemMyStatusAway_Click);
            // 
            // menuItemMyStatus
            // 
            this.menuItemMyStatus.DropDown = this.contextMenuStripMyStatus;
            this.menuItemMyStatus.Name = "menuItemMyStatus";
            this.menuItemMyStatus.Size = new System.Drawing.Size(169, 22);
            this.menuItemMyStatus.Text = "My status";
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSendMessage,
            this.menuItemMyStatus});
            this.contextMenuStripMain.Name = "contextMenuStripMyStatus";
            this.contextMenuStripMain.ShowImageMargin = false;
            this.contextMenuStripMain.Size = new System.Drawing.Size(170, 48);
            // 
            // menuItemSendMessage
            // 
            this.menuItemSendMessage.Name = "menuItemSendMessage";
            this.menuItemSendMessage.Size = new System.Drawing.Size(169, 22);
            this.menuItemSendMessage.Text = "Send an instant message";
            this.menuItemSendMessage.Click += new System.EventHandler(this.menuItemSendMessage_Click);
            // 
            // ChatClientUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelStatus);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ChatClientUserControl";
            this.Size = new System.Drawing.Size(273, 23);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowStatusContextMenu);
            this.tableLayoutPanelStatus.ResumeLayout(false);
            this.tableLayoutPanelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDownArrow)).EndInit();
            this.contextMenuStripMyStatus.ResumeLayout(false);
            this.contextMenuStripMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
