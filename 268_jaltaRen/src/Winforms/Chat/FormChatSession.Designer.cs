namespace jaltaRen.WinForms.Chat
{
  partial class FormChatSession
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChatSession));
      this.splitContainerChatSessionAll = new System.Windows.Forms.SplitContainer();
      this.toolStripChatSession = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonAddParticipants = new System.Windows.Forms.ToolStripButton();
      this.menuStripMainMenu = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
      this.panelInstantMessaging = new System.Windows.Forms.Panel();
      this.taskPaneInstantMessaging = new XPExplorerBar.TaskPane();
      this.expandoInstantMessage = new XPExplorerBar.Expando();
      this.splitContainerInstantMessage = new System.Windows.Forms.SplitContainer();
      this.txtConversation = new System.Windows.Forms.RichTextBox();
      this.panelMessageToSend = new System.Windows.Forms.Panel();
      this.txtMessageToSend = new System.Windows.Forms.RichTextBox();
      this.panelSendButton = new System.Windows.Forms.Panel();
      this.btnSendMessage = new System.Windows.Forms.Button();
      this.panelParticipants = new System.Windows.Forms.Panel();
      this.taskPaneParticipants = new XPExplorerBar.TaskPane();
      this.expandoParticipants = new XPExplorerBar.Expando();
      this.statusStripChatSession = new System.Windows.Forms.StatusStrip();
      this.toolTips = new System.Windows.Forms.ToolTip(this.components);
      this.toasterPanel = new Syncfusion.Windows.Forms.Tools.SplashPanel();
      this.gradientPanelHeader = new GradientPanel();
      this.btnClose = new System.Windows.Forms.Button();
      this.lblContactName = new System.Windows.Forms.Label();
      this.lblStatusIcon = new System.Windows.Forms.Label();
      this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
      this.lblMessage = new System.Windows.Forms.LinkLabel();
      this.panelToaster = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerChatSessionAll)).BeginInit();
      this.splitContainerChatSessionAll.Panel1.SuspendLayout();
      this.splitContainerChatSessionAll.Panel2.SuspendLayout();
      this.splitContainerChatSessionAll.SuspendLayout();
      this.toolStripChatSession.SuspendLayout();
      this.menuStripMainMenu.SuspendLayout();
      this.panelInstantMessaging.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.taskPaneInstantMessaging)).BeginInit();
      this.taskPaneInstantMessaging.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expandoInstantMessage)).BeginInit();
      this.expandoInstantMessage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerInstantMessage)).BeginInit();
      this.splitContainerInstantMessage.Panel1.SuspendLayout();
      this.splitContainerInstantMessage.Panel2.SuspendLayout();
      this.splitContainerInstantMessage.SuspendLayout();
      this.panelMessageToSend.SuspendLayout();
      this.panelSendButton.SuspendLayout();
      this.panelParticipants.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.taskPaneParticipants)).BeginInit();
      this.taskPaneParticipants.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expandoParticipants)).BeginInit();
      this.toasterPanel.SuspendLayout();
      this.gradientPanelHeader.SuspendLayout();
      this.panelToaster.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainerChatSessionAll
      // 
      this.splitContainerChatSessionAll.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.splitContainerChatSessionAll, "splitContainerChatSessionAll");
      this.splitContainerChatSessionAll.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainerChatSessionAll.Name = "splitContainerChatSessionAll";
      this.splitContainerChatSessionAll.Panel1.Controls.Add(this.toolStripChatSession);
      this.splitContainerChatSessionAll.Panel1.Controls.Add(this.menuStripMainMenu);
      this.splitContainerChatSessionAll.Panel2.Controls.Add(this.panelInstantMessaging);
      this.splitContainerChatSessionAll.Panel2.Controls.Add(this.panelParticipants);
      // 
      // toolStripChatSession
      // 
      this.toolStripChatSession.ImageScalingSize = new System.Drawing.Size(36, 36);
      this.toolStripChatSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddParticipants});
      resources.ApplyResources(this.toolStripChatSession, "toolStripChatSession");
      this.toolStripChatSession.Name = "toolStripChatSession";
      this.toolStripChatSession.Stretch = true;
      // 
      // toolStripButtonAddParticipants
      // 
      this.toolStripButtonAddParticipants.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonAddParticipants.Image = global::jaltaRen.WinForms.Chat.Properties.Resources.AddParticipant;
      resources.ApplyResources(this.toolStripButtonAddParticipants, "toolStripButtonAddParticipants");
      this.toolStripButtonAddParticipants.Name = "toolStripButtonAddParticipants";
      this.toolStripButtonAddParticipants.Click += new System.EventHandler(this.toolStripButtonAddParticipants_Click);
      // 
      // menuStripMainMenu
      // 
      this.menuStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
      resources.ApplyResources(this.menuStripMainMenu, "menuStripMainMenu");
      this.menuStripMainMenu.Name = "menuStripMainMenu";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileClose});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
      // 
      // menuItemFileClose
      // 
      this.menuItemFileClose.Name = "menuItemFileClose";
      resources.ApplyResources(this.menuItemFileClose, "menuItemFileClose");
      this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
      // 
      // panelInstantMessaging
      // 
      this.panelInstantMessaging.Controls.Add(this.taskPaneInstantMessaging);
      resources.ApplyResources(this.panelInstantMessaging, "panelInstantMessaging");
      this.panelInstantMessaging.Name = "panelInstantMessaging";
      // 
      // taskPaneInstantMessaging
      // 
      resources.ApplyResources(this.taskPaneInstantMessaging, "taskPaneInstantMessaging");
      this.taskPaneInstantMessaging.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expandoInstantMessage});
      this.taskPaneInstantMessaging.Name = "taskPaneInstantMessaging";
      // 
      // expandoInstantMessage
      // 
      resources.ApplyResources(this.expandoInstantMessage, "expandoInstantMessage");
      this.expandoInstantMessage.Animate = true;
      this.expandoInstantMessage.ExpandedHeight = 300;
      this.expandoInstantMessage.Items.AddRange(new System.Windows.Forms.Control[] {
            this.splitContainerInstantMessage});
      this.expandoInstantMessage.Name = "expandoInstantMessage";
      this.expandoInstantMessage.StateChanged += new XPExplorerBar.ExpandoEventHandler(this.expandoInstantMessage_StateChanged);
      // 
      // splitContainerInstantMessage
      // 
      resources.ApplyResources(this.splitContainerInstantMessage, "splitContainerInstantMessage");
      this.splitContainerInstantMessage.Name = "splitContainerInstantMessage";
      this.splitContainerInstantMessage.Panel1.Controls.Add(this.txtConversation);
      this.splitContainerInstantMessage.Panel2.Controls.Add(this.panelMessageToSend);
      // 
      // txtConversation
      // 
      this.txtConversation.BackColor = System.Drawing.Color.White;
      this.txtConversation.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.txtConversation, "txtConversation");
      this.txtConversation.Name = "txtConversation";
      this.txtConversation.ReadOnly = true;
      this.txtConversation.TextChanged += new System.EventHandler(this.txtConversation_TextChanged);
      // 
      // panelMessageToSend
      // 
      this.panelMessageToSend.Controls.Add(this.txtMessageToSend);
      this.panelMessageToSend.Controls.Add(this.panelSendButton);
      resources.ApplyResources(this.panelMessageToSend, "panelMessageToSend");
      this.panelMessageToSend.Name = "panelMessageToSend";
      // 
      // txtMessageToSend
      // 
      this.txtMessageToSend.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.txtMessageToSend, "txtMessageToSend");
      this.txtMessageToSend.Name = "txtMessageToSend";
      this.txtMessageToSend.TextChanged += new System.EventHandler(this.txtMessageToSend_TextChanged);
      this.txtMessageToSend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMessageToSend_KeyPress);
      // 
      // panelSendButton
      // 
      this.panelSendButton.BackColor = System.Drawing.Color.White;
      this.panelSendButton.Controls.Add(this.btnSendMessage);
      resources.ApplyResources(this.panelSendButton, "panelSendButton");
      this.panelSendButton.Name = "panelSendButton";
      // 
      // btnSendMessage
      // 
      resources.ApplyResources(this.btnSendMessage, "btnSendMessage");
      this.btnSendMessage.Name = "btnSendMessage";
      this.btnSendMessage.UseVisualStyleBackColor = false;
      this.btnSendMessage.Click += new System.EventHandler(this.btnSend_Click);
      // 
      // panelParticipants
      // 
      this.panelParticipants.Controls.Add(this.taskPaneParticipants);
      resources.ApplyResources(this.panelParticipants, "panelParticipants");
      this.panelParticipants.Name = "panelParticipants";
      // 
      // taskPaneParticipants
      // 
      resources.ApplyResources(this.taskPaneParticipants, "taskPaneParticipants");
      this.taskPaneParticipants.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expandoParticipants});
      this.taskPaneParticipants.Name = "taskPaneParticipants";
      // 
      // expandoParticipants
      // 
      resources.ApplyResources(this.expandoParticipants, "expandoParticipants");
      this.expandoParticipants.Animate = true;
      this.expandoParticipants.AutoLayout = true;
      this.expandoParticipants.ExpandedHeight = 44;
      this.expandoParticipants.Name = "expandoParticipants";
      this.expandoParticipants.StateChanged += new XPExplorerBar.ExpandoEventHandler(this.expandoParticipants_StateChanged);
      // 
      // statusStripChatSession
      // 
      this.statusStripChatSession.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
      resources.ApplyResources(this.statusStripChatSession, "statusStripChatSession");
      this.statusStripChatSession.Name = "statusStripChatSession";
      // 
      // toasterPanel
      // 
      this.toasterPanel.AnimationDirection = Syncfusion.Windows.Forms.Tools.AnimationDirection.Default;
      this.toasterPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.LightSteelBlue, System.Drawing.Color.Lavender);
      this.toasterPanel.Controls.Add(this.gradientPanelHeader);
      this.toasterPanel.Controls.Add(this.lblMessage);
      this.toasterPanel.DesktopAlignment = Syncfusion.Windows.Forms.Tools.SplashAlignment.SystemTray;
      this.toasterPanel.DiscreetLocation = new System.Drawing.Point(0, 0);
      resources.ApplyResources(this.toasterPanel, "toasterPanel");
      this.toasterPanel.MarqueeDirection = Syncfusion.Windows.Forms.Tools.SplashPanelMarqueeDirection.BottomToTop;
      this.toasterPanel.MarqueePosition = Syncfusion.Windows.Forms.Tools.MarqueePosition.BottomRight;
      this.toasterPanel.Name = "toasterPanel";
      this.toasterPanel.SlideStyle = Syncfusion.Windows.Forms.Tools.SlideStyle.FadeIn;
      this.toasterPanel.SuspendAutoCloseWhenMouseOver = true;
      // 
      // gradientPanelHeader
      // 
      this.gradientPanelHeader.Controls.Add(this.btnClose);
      this.gradientPanelHeader.Controls.Add(this.lblContactName);
      this.gradientPanelHeader.Controls.Add(this.lblStatusIcon);
      resources.ApplyResources(this.gradientPanelHeader, "gradientPanelHeader");
      this.gradientPanelHeader.Flip = false;
      this.gradientPanelHeader.FloatingImage = null;
      this.gradientPanelHeader.GradientAngle = 90;
      this.gradientPanelHeader.GradientEndColor = System.Drawing.Color.DarkBlue;
      this.gradientPanelHeader.GradientStartColor = System.Drawing.Color.LightSteelBlue;
      this.gradientPanelHeader.HorizontalFillPercent = 100F;
      this.gradientPanelHeader.imageXOffset = 0;
      this.gradientPanelHeader.imageYOffset = 0;
      this.gradientPanelHeader.Name = "gradientPanelHeader";
      this.gradientPanelHeader.VerticalFillPercent = 100F;
      // 
      // btnClose
      // 
      this.btnClose.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnClose.FlatAppearance.BorderSize = 0;
      this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGray;
      this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = false;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // lblContactName
      // 
      this.lblContactName.AutoEllipsis = true;
      this.lblContactName.BackColor = System.Drawing.Color.Transparent;
      this.lblContactName.ForeColor = System.Drawing.Color.White;
      resources.ApplyResources(this.lblContactName, "lblContactName");
      this.lblContactName.Name = "lblContactName";
      // 
      // lblStatusIcon
      // 
      resources.ApplyResources(this.lblStatusIcon, "lblStatusIcon");
      this.lblStatusIcon.BackColor = System.Drawing.Color.Transparent;
      this.lblStatusIcon.ImageList = this.imageListStatus;
      this.lblStatusIcon.Name = "lblStatusIcon";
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
      // lblMessage
      // 
      this.lblMessage.AutoEllipsis = true;
      this.lblMessage.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.lblMessage, "lblMessage");
      this.lblMessage.LinkColor = System.Drawing.Color.DarkSlateBlue;
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.TabStop = true;
      this.lblMessage.VisitedLinkColor = System.Drawing.Color.DarkGray;
      this.lblMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMessage_LinkClicked);
      // 
      // panelToaster
      // 
      this.panelToaster.Controls.Add(this.toasterPanel);
      resources.ApplyResources(this.panelToaster, "panelToaster");
      this.panelToaster.Name = "panelToaster";
      // 
      // FormChatSession
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.statusStripChatSession);
      this.Controls.Add(this.splitContainerChatSessionAll);
      this.Controls.Add(this.panelToaster);
      this.MainMenuStrip = this.menuStripMainMenu;
      this.Name = "FormChatSession";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Activated += new System.EventHandler(this.ChatSession_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChatSession_FormClosing);
      this.Shown += new System.EventHandler(this.FormChatSession_Shown);
      this.ResizeBegin += new System.EventHandler(this.FormChatSession_ResizeBegin);
      this.ResizeEnd += new System.EventHandler(this.FormChatSession_ResizeEnd);
      this.Enter += new System.EventHandler(this.FormChatSession_Enter);
      this.Resize += new System.EventHandler(this.FormChatSession_Resize);
      this.splitContainerChatSessionAll.Panel1.ResumeLayout(false);
      this.splitContainerChatSessionAll.Panel1.PerformLayout();
      this.splitContainerChatSessionAll.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerChatSessionAll)).EndInit();
      this.splitContainerChatSessionAll.ResumeLayout(false);
      this.toolStripChatSession.ResumeLayout(false);
      this.toolStripChatSession.PerformLayout();
      this.menuStripMainMenu.ResumeLayout(false);
      this.menuStripMainMenu.PerformLayout();
      this.panelInstantMessaging.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.taskPaneInstantMessaging)).EndInit();
      this.taskPaneInstantMessaging.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.expandoInstantMessage)).EndInit();
      this.expandoInstantMessage.ResumeLayout(false);
      this.splitContainerInstantMessage.Panel1.ResumeLayout(false);
      this.splitContainerInstantMessage.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerInstantMessage)).EndInit();
      this.splitContainerInstantMessage.ResumeLayout(false);
      this.panelMessageToSend.ResumeLayout(false);
      this.panelSendButton.ResumeLayout(false);
      this.panelSendButton.PerformLayout();
      this.panelParticipants.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.taskPaneParticipants)).EndInit();
      this.taskPaneParticipants.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.expandoParticipants)).EndInit();
      this.toasterPanel.ResumeLayout(false);
      this.gradientPanelHeader.ResumeLayout(false);
      this.panelToaster.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.StatusStrip statusStripChatSession;
    private System.Windows.Forms.SplitContainer splitContainerChatSessionAll;
    private System.Windows.Forms.MenuStrip menuStripMainMenu;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStrip toolStripChatSession;
    private System.Windows.Forms.ToolStripButton toolStripButtonAddParticipants;
    private System.Windows.Forms.ToolTip toolTips;
    private System.Windows.Forms.Panel panelInstantMessaging;
    private XPExplorerBar.TaskPane taskPaneInstantMessaging;
    private XPExplorerBar.Expando expandoInstantMessage;
    private System.Windows.Forms.SplitContainer splitContainerInstantMessage;
    private System.Windows.Forms.RichTextBox txtConversation;
    private System.Windows.Forms.Panel panelMessageToSend;
    private System.Windows.Forms.RichTextBox txtMessageToSend;
    private System.Windows.Forms.Panel panelSendButton;
    private System.Windows.Forms.Button btnSendMessage;
    private System.Windows.Forms.Panel panelParticipants;
    private XPExplorerBar.TaskPane taskPaneParticipants;
    private XPExplorerBar.Expando expandoParticipants;
    private System.Windows.Forms.ImageList imageListStatus;
    private Syncfusion.Windows.Forms.Tools.SplashPanel toasterPanel;
    private GradientPanel gradientPanelHeader;
    private System.Windows.Forms.Label lblContactName;
    private System.Windows.Forms.Label lblStatusIcon;
    private System.Windows.Forms.LinkLabel lblMessage;
    private System.Windows.Forms.Panel panelToaster;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
  }
}
