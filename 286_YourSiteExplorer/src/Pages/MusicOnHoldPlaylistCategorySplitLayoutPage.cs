/*
 * Builds a split layout page with the music-on-hold playlist category page docked in the first
 * panel of the inherited split container. LoadState suspends binding, passes this page's
 * DataSourceContainer to the category page, loads the child, and then runs the base load.
 * ResetState resets the base first and then the child.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using jaltaRen.Application.Data;
using jaltaRen.Framework.Common.Interfaces;


using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
  public class MusicOnHoldPlaylistCategorySplitLayoutPage : DataSplitLayoutPageBase
  {
    private System.ComponentModel.IContainer components = null;
    private MusicOnHoldPlaylistCategoryPage musicOnHoldPlaylistCategoryPage;
    private MusicOnHoldPlaylistPage musicOnHoldPlaylistPage;

    public MusicOnHoldPlaylistCategorySplitLayoutPage()
    {
      InitializeComponent();
    }

    public override CategoryPageBase CategoryPage
    {
      get { return musicOnHoldPlaylistCategoryPage; }
    }

    public override void LoadState()
    {
      BindingSuspended = true;
      // The container is assigned before the child's LoadState, so the child loads from the same
      // data source as this page.
      musicOnHoldPlaylistCategoryPage.DataSourceContainer = DataSourceContainer;

      musicOnHoldPlaylistCategoryPage.LoadState();

      base.LoadState();
    }

    public override void ResetState()
    {
      base.ResetState();
      musicOnHoldPlaylistCategoryPage.ResetState();
    }

    public override DisplayLayout PageLayout
    {
      // The flags are combined with bitwise OR, so this page offers all three layouts.
      get { return DisplayLayout.Vertical | DisplayLayout.Horizontal | DisplayLayout.Extended; }
    }

    protected override void Dispose( bool disposing )
    {
      // The designer components are released only on an explicit Dispose call, not when disposing
      // is false.
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicOnHoldPlaylistCategorySplitLayoutPage));
      this.musicOnHoldPlaylistPage = new YourSiteExplorer.MusicOnHoldPlaylistPage();
      this.musicOnHoldPlaylistCategoryPage = new YourSiteExplorer.MusicOnHoldPlaylistCategoryPage();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.panelContentContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainer
      // 
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.musicOnHoldPlaylistCategoryPage);
      this.splitContainer.Size = new System.Drawing.Size(1494, 391);
      this.splitContainer.SplitterDistance = 590;
      // 
      // kryptonHeader
      // 
      this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
      this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
      this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
      this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
      this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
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
      // m_selectionTimer
      // 
      this.m_selectionTimer.Enabled = false;
      // 
      // musicOnHoldPlaylistCategoryPage
      // 
      this.musicOnHoldPlaylistCategoryPage.AutoScroll = true;
      this.musicOnHoldPlaylistCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.musicOnHoldPlaylistCategoryPage.BackColor = System.Drawing.Color.White;
      this.musicOnHoldPlaylistCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.musicOnHoldPlaylistCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.musicOnHoldPlaylistCategoryPage.FillLastColumn = true;
      this.musicOnHoldPlaylistCategoryPage.HeaderVisible = false;
      this.musicOnHoldPlaylistCategoryPage.Location = new System.Drawing.Point(0, 0);
      this.musicOnHoldPlaylistCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
      this.musicOnHoldPlaylistCategoryPage.Name = "musicOnHoldPlaylistCategoryPage1";
      this.musicOnHoldPlaylistCategoryPage.Size = new System.Drawing.Size(590, 391);
      this.musicOnHoldPlaylistCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("musicOnHoldPlaylistCategoryPage1.StandardColumns")));
      this.musicOnHoldPlaylistCategoryPage.TabIndex = 0;
      // 
      // MusicOnHoldPlaylistCategorySplitLayoutPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "musicOnHoldPlaylistCategorySplitLayoutPage";
      this.Size = new System.Drawing.Size(1494, 453);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.ResumeLayout(false);
      this.panelContentContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
