using System.Collections.Generic;
namespace YourSiteExplorer.Pages
{
    partial class WorkLoadSplitLayoutPage
{

			private global::System.ComponentModel.IContainer components;
			private WorkLoadCategoryPage workLoadCategoryPage;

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
		
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
			private void InitializeComponent()
			{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkLoadSplitLayoutPage));
      this.workLoadCategoryPage = new WorkLoadCategoryPage();
      ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.panelContentContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.workLoadCategoryPage);
      this.splitContainer.Size = new System.Drawing.Size(1494, 391);
      this.splitContainer.SplitterDistance = 590;
      // 
      // kryptonHeader
      // 
      this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
      this.kryptonHeader.Values.Description = "";
      this.kryptonHeader.Values.Heading = "";
      this.kryptonHeader.Values.Image = null;
      // 
      // informationBarControl
      // 
      this.informationBarControl.Size = new System.Drawing.Size(1494, 22);
      // 
      // panelContentContainer
      // 
      this.panelContentContainer.Size = new System.Drawing.Size(1494, 413);
      // 
      // workLoadCategoryPage
      // 
      this.workLoadCategoryPage.AutoScroll = true;
      this.workLoadCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.workLoadCategoryPage.BackColor = System.Drawing.Color.White;
      this.workLoadCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.workLoadCategoryPage.Cursor = System.Windows.Forms.Cursors.Default;
      this.workLoadCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.workLoadCategoryPage.FillLastColumn = true;
      this.workLoadCategoryPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.workLoadCategoryPage.HeaderVisible = false;
      this.workLoadCategoryPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.workLoadCategoryPage.Location = new System.Drawing.Point(0, 0);
      this.workLoadCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
      this.workLoadCategoryPage.Name = "workLoadCategoryPage";
      this.workLoadCategoryPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.workLoadCategoryPage.Size = new System.Drawing.Size(590, 391);
      this.workLoadCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("workLoadCategoryPage.StandardColumns")));
      this.workLoadCategoryPage.TabIndex = 0;
      // 
      // WorkLoadSplitLayoutPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "WorkLoadSplitLayoutPage";
      this.Size = new System.Drawing.Size(1494, 453);
      ((System.ComponentModel.ISupportInitialize)(this.m_selectionTimer)).EndInit();
      this.splitContainer.Panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.panelContentContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
}
}
