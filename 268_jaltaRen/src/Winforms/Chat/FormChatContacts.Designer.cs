namespace jaltaRen.WinForms.Chat
{
   partial class FormChatContacts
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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChatContacts));
         this.toolTips = new System.Windows.Forms.ToolTip(this.components);
         this.gradientPanelAllContent = new jaltaRen.WinForms.Chat.GradientPanel();
         this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
         this.panelHeader = new jaltaRen.WinForms.Chat.GradientPanel();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.lblInstructions = new System.Windows.Forms.Label();
         this.pictureBoxAddParticipant = new System.Windows.Forms.PictureBox();
         this.taskPaneContacts = new XPExplorerBar.TaskPane();
         this.expandoAllContacts = new XPExplorerBar.Expando();
         this.panelButtons = new System.Windows.Forms.Panel();
         this.btnCancel = new System.Windows.Forms.Button();
         this.btnOk = new System.Windows.Forms.Button();
         this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
         this.gradientPanelAllContent.SuspendLayout();
         this.tableLayoutPanel.SuspendLayout();
         this.panelHeader.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         this.taskPaneContacts.SuspendLayout();
         this.panelButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // toolTips
         // 
         this.toolTips.AutoPopDelay = 5000;
         this.toolTips.InitialDelay = 500;
         this.toolTips.ReshowDelay = 100;
         // 
         // gradientPanelAllContent
         // 
         this.gradientPanelAllContent.Controls.Add(this.tableLayoutPanel);
         resources.ApplyResources(this.gradientPanelAllContent, "gradientPanelAllContent");
         this.gradientPanelAllContent.Flip = false;
         this.gradientPanelAllContent.FloatingImage = null;
         this.gradientPanelAllContent.GradientAngle = 90;
         this.gradientPanelAllContent.GradientEndColor = System.Drawing.Color.Gray;
         this.gradientPanelAllContent.GradientStartColor = System.Drawing.Color.White;
         this.gradientPanelAllContent.HorizontalFillPercent = 100F;
         this.gradientPanelAllContent.imageXOffset = 0;
         this.gradientPanelAllContent.imageYOffset = 0;
         this.gradientPanelAllContent.Name = "gradientPanelAllContent";
         this.gradientPanelAllContent.VerticalFillPercent = 100F;
         // 
         // tableLayoutPanel
         // 
         resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
         this.tableLayoutPanel.Controls.Add(this.panelHeader, 0, 0);
         this.tableLayoutPanel.Controls.Add(this.taskPaneContacts, 0, 1);
         this.tableLayoutPanel.Controls.Add(this.panelButtons, 0, 2);
         this.tableLayoutPanel.Name = "tableLayoutPanel";
         // 
         // panelHeader
         // 
         this.panelHeader.Controls.Add(this.tableLayoutPanel1);
         resources.ApplyResources(this.panelHeader, "panelHeader");
         this.panelHeader.Flip = false;
         this.panelHeader.FloatingImage = null;
         this.panelHeader.GradientAngle = 90;
         this.panelHeader.GradientEndColor = System.Drawing.Color.Gray;
         this.panelHeader.GradientStartColor = System.Drawing.Color.White;
         this.panelHeader.HorizontalFillPercent = 100F;
         this.panelHeader.imageXOffset = 0;
         this.panelHeader.imageYOffset = 0;
         this.panelHeader.Name = "panelHeader";
         this.panelHeader.VerticalFillPercent = 100F;
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
         this.tableLayoutPanel1.Controls.Add(this.lblInstructions, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.pictureBoxAddParticipant, 0, 0);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // lblInstructions
         // 
         this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.lblInstructions, "lblInstructions");
         this.lblInstructions.Name = "lblInstructions";
         // 
         // pictureBoxAddParticipant
         // 
         resources.ApplyResources(this.pictureBoxAddParticipant, "pictureBoxAddParticipant");
         this.pictureBoxAddParticipant.ErrorImage = null;
         this.pictureBoxAddParticipant.Image = global::jaltaRen.WinForms.Chat.Properties.Resources.AddParticipant;
         this.pictureBoxAddParticipant.Name = "pictureBoxAddParticipant";
         this.pictureBoxAddParticipant.TabStop = false;
         // 
         // taskPaneContacts
         // 
         resources.ApplyResources(this.taskPaneContacts, "taskPaneContacts");
         this.taskPaneContacts.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expandoAllContacts});
         this.taskPaneContacts.Name = "taskPaneContacts";
         // 
         // expandoAllContacts
         // 
         resources.ApplyResources(this.expandoAllContacts, "expandoAllContacts");
         this.expandoAllContacts.AutoLayout = true;
         this.expandoAllContacts.CanCollapse = false;
         this.expandoAllContacts.ExpandedHeight = 54;
         this.expandoAllContacts.Name = "expandoAllContacts";
         this.expandoAllContacts.Resize += new System.EventHandler(this.expandoAllContacts_Resize);
         // 
         // panelButtons
         // 
         this.panelButtons.Controls.Add(this.btnCancel);
         this.panelButtons.Controls.Add(this.btnOk);
         resources.ApplyResources(this.panelButtons, "panelButtons");
         this.panelButtons.Name = "panelButtons";
         // 
         // btnCancel
         // 
         resources.ApplyResources(this.btnCancel, "btnCancel");
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseClick);
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_ClickNonMouse);
         // 
         // btnOk
         // 
         resources.ApplyResources(this.btnOk, "btnOk");
         this.btnOk.Name = "btnOk";
         this.btnOk.UseVisualStyleBackColor = true;
         this.btnOk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnOk_MouseClick);
         this.btnOk.Click += new System.EventHandler(this.btnOk_ClickNonMouse);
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
         // FormChatContacts
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.gradientPanelAllContent);
         this.Name = "FormChatContacts";
         this.ShowIcon = true;
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormChatContacts_FormClosed);
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChatContacts_FormClosing);
         this.Load += new System.EventHandler(this.FormChatContacts_Load);
         this.gradientPanelAllContent.ResumeLayout(false);
         this.gradientPanelAllContent.PerformLayout();
         this.tableLayoutPanel.ResumeLayout(false);
         this.panelHeader.ResumeLayout(false);
         this.panelHeader.PerformLayout();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.taskPaneContacts.ResumeLayout(false);
         this.panelButtons.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.ToolTip toolTips;
      private GradientPanel gradientPanelAllContent;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
      private GradientPanel panelHeader;
      private System.Windows.Forms.Label lblInstructions;
      private XPExplorerBar.TaskPane taskPaneContacts;
      private XPExplorerBar.Expando expandoAllContacts;
      private System.Windows.Forms.Panel panelButtons;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOk;
      private System.Windows.Forms.ImageList imageListStatus;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.PictureBox pictureBoxAddParticipant;

      private void btnCancel_ClickNonMouse(object sender, System.EventArgs e)
      {
         if (!(e is System.Windows.Forms.MouseEventArgs))
         {
            this.btnCancel_MouseClick(sender, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
         }
      }

      private void btnOk_ClickNonMouse(object sender, System.EventArgs e)
      {
         if (!(e is System.Windows.Forms.MouseEventArgs))
         {
            this.btnOk_MouseClick(sender, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
         }
      }
   }
}
