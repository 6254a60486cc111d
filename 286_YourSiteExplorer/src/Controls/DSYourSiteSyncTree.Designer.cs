namespace YourSiteExplorer.Controls
{
  partial class DSYourSiteSyncTree
  {
    private System.ComponentModel.IContainer components;

    private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeViewAdv;

    public System.Windows.Forms.ImageList imageList;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DSYourSiteSyncTree));
      this.treeViewAdv = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // treeViewAdv
      // 
      resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
      this.treeViewAdv.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.treeViewAdv.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeViewAdv.HelpTextControl.Location")));
      this.treeViewAdv.HelpTextControl.Name = "helpText";
      this.treeViewAdv.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeViewAdv.HelpTextControl.Size")));
      this.treeViewAdv.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeViewAdv.HelpTextControl.TabIndex")));
      this.treeViewAdv.HelpTextControl.Text = resources.GetString("treeViewAdv.HelpTextControl.Text");
      this.treeViewAdv.LeftImageList = this.imageList;
      this.treeViewAdv.Name = "treeViewAdv";
      this.treeViewAdv.RightImageList = this.imageList;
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
      this.imageList.Images.SetKeyName(0, "AgentGroup");
      this.imageList.Images.SetKeyName(1, "Agent");
      this.imageList.Images.SetKeyName(2, "MediaServer");
      this.imageList.Images.SetKeyName(3, "Queue");
      this.imageList.Images.SetKeyName(4, "Enterprise");
      this.imageList.Images.SetKeyName(5, "Extension");
      this.imageList.Images.SetKeyName(6, "Port");
      this.imageList.Images.SetKeyName(7, "Trunk");
      this.imageList.Images.SetKeyName(8, "TrunkGroup");
      this.imageList.Images.SetKeyName(9, "Cluster");
      this.imageList.Images.SetKeyName(10, "Employee");
      this.imageList.Images.SetKeyName(11, "Add");
      this.imageList.Images.SetKeyName(12, "Edit");
      this.imageList.Images.SetKeyName(13, "HuntGroup");
      this.imageList.Images.SetKeyName(14, "EmployeeGroup");
      // 
      // DSYourSiteSyncTree
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.treeViewAdv);
      this.Name = "DSYourSiteSyncTree";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
