namespace YourSiteExplorer.Pages
{
    partial class DataSplitLayoutPageBase
    {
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
            BeforeDispose();
            base.Dispose(disposing);
            AfterDispose();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSplitLayoutPageBase));
            this.kryptonHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.panelContentContainer = new System.Windows.Forms.Panel();
            this.splitContainer = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.informationBarControl = new jaltaRen.Windows.Forms.Controls.InformationDisplayControl();
            this.panelContentContainer.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            // 
            // 
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassPlanar;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.splitContainer);
            this.panelContentContainer.Controls.Add(this.informationBarControl);
            this.panelContentContainer.Name = "panelContentContainer";
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.GripDark = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252))))), System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255))))));
            this.splitContainer.Panel1MinSize = 0;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252))))), System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255))))));
            this.splitContainer.Panel2MinSize = 0;
            this.splitContainer.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007;
            // 
            // informationBarControl
            // 
            this.informationBarControl.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.ErrorBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.HighlightBackColorError = System.Drawing.Color.Red;
            this.informationBarControl.HighlightBackColorInformation = System.Drawing.SystemColors.Highlight;
            this.informationBarControl.HighlightBackColorWarning = System.Drawing.Color.Yellow;
            this.informationBarControl.HighlightForeColorError = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightForeColorInformation = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightForeColorWarning = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightLinkLabelColor = System.Drawing.Color.Black;
            this.informationBarControl.Icon = null;
            this.informationBarControl.InformationBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.Name = "informationBarControl";
            this.informationBarControl.NormalBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.NormalForeColor = System.Drawing.SystemColors.ControlText;
            this.informationBarControl.NormalLinkLabelColor = System.Drawing.Color.Blue;
            this.informationBarControl.WarningBackColor = System.Drawing.Color.Yellow;
            // 
            // DataSplitLayoutPageBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelContentContainer);
            this.Controls.Add(this.kryptonHeader);
            this.MinimumSize = new System.Drawing.Size(2, 2);
            this.Name = "DataSplitLayoutPageBase";
            this.Resize += new System.EventHandler(this.DataSplitLayoutPageBase_Resize);
            this.panelContentContainer.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
