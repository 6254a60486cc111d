using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    partial class PBXConfigSyncTree : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeViewAdv;
        public ImageList imageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PBXConfigSyncTree));
            this.treeViewAdv = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeViewAdv
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.treeViewAdv.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
            // 
            // 
            // 
            this.treeViewAdv.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewAdv.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeViewAdv.HelpTextControl.Location")));
            this.treeViewAdv.HelpTextControl.Name = "helpText";
            this.treeViewAdv.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeViewAdv.HelpTextControl.Size")));
            this.treeViewAdv.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeViewAdv.HelpTextControl.TabIndex")));
            this.treeViewAdv.HelpTextControl.Text = resources.GetString("treeViewAdv.HelpTextControl.Text");
            this.treeViewAdv.LeftImageList = this.imageList;
            this.treeViewAdv.Name = "treeViewAdv";
            // 
            // 
            // 
            this.treeViewAdv.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeViewAdv.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewAdv.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("treeViewAdv.ToolTipControl.Location")));
            this.treeViewAdv.ToolTipControl.Name = "toolTip";
            this.treeViewAdv.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("treeViewAdv.ToolTipControl.Size")));
            this.treeViewAdv.ToolTipControl.TabIndex = ((int)(resources.GetObject("treeViewAdv.ToolTipControl.TabIndex")));
            this.treeViewAdv.ToolTipControl.Text = resources.GetString("treeViewAdv.ToolTipControl.Text");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "zenvafenAgentGroupSymbolSmallIcon.png");
            this.imageList.Images.SetKeyName(1, "zenvafenAgentSymbolSmallIcon.png");
            this.imageList.Images.SetKeyName(2, "zenvafenMediaServerSymbolSmallIcon.png");
            this.imageList.Images.SetKeyName(3, "zenvafenQueueSymbolSmallIcon.png");
            this.imageList.Images.SetKeyName(4, "enterpriseIcon16x16.png");
            this.imageList.Images.SetKeyName(5, "extensionIcon16x16.png");
            this.imageList.Images.SetKeyName(6, "port_16x16.png");
            this.imageList.Images.SetKeyName(7, "trunkIcon16x16.png");
            this.imageList.Images.SetKeyName(8, "trunkGroupIcon24x24.png");
            this.imageList.Images.SetKeyName(9, "Cluster16x16.png");
            this.imageList.Images.SetKeyName(10, "huntGroupIcon16x16.png");
            // 
            // PBXConfigSyncTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewAdv);
            this.Name = "PBXConfigSyncTree";
            this.ResumeLayout(false);
        }
    }
}
