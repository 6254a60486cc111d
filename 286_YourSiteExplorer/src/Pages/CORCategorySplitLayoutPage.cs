/*
 * Lays out a COR grid page and a COR property page in the two panels of a split container, and
 * forwards loading to the grid page. The constructor must run InitializeComponent first, because
 * corPage exists only after that call and is then stored as m_propertyPage. LoadState hands this
 * page's DataSourceContainer to the grid page and loads the grid page before the base page loads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
   public class CORCategorySplitLayoutPage : DataSplitLayoutPageBase
   {
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Grid page hosted in the first panel of splitContainer.
      /// </summary>
      private CORCategoryPage corCategoryPage;
      /// <summary>
      /// Property page hosted in the second panel, and also held as m_propertyPage.
      /// </summary>
      private CORPage corPage;

      /// <summary>
      /// COR category page property.
      /// </summary>
      public CORCategoryPage CORCategoryPropertyPage
      {
         get { return this.corCategoryPage; }
      }

      /// <summary>
      /// Returns the Business object category page control
      /// </summary>
      public override CategoryPageBase CategoryPage
      {
         get { return corCategoryPage; }
      }

      /// <summary>
      /// Constructor
      /// </summary>
      public CORCategorySplitLayoutPage()
      {
         //
         // Required for Win Form Designer support
         //
         InitializeComponent();
         // This must follow InitializeComponent; before it, corPage is null.
         m_propertyPage = corPage;
      }

      #region Overrides
      public override void LoadState()
      {
         BindingSuspended = true;

         // Assigned before the child's LoadState, so the child loads with this page's container
         // already set.
         corCategoryPage.DataSourceContainer = DataSourceContainer;
         corCategoryPage.LoadState();
         
         base.LoadState();
      }

      /// <summary>
      /// This method is called everytime this page is displayed.
      /// </summary>
      public override void PageLoad()
      {
         base.PageLoad();

         // The splitter is placed halfway along the direction of the split every time the page is
         // shown, so any splitter drag by the user is undone. For example, a split 800 high puts the
         // splitter at 400.
         splitContainer.SplitterDistance = ((splitContainer.Orientation == Orientation.Horizontal ? splitContainer.Height : splitContainer.Width) / 2);
      }

      /// <summary>
      /// Changes the display layout of the page.
      /// </summary>
      protected override void ChangeDisplayLayout()
      {
         // Whatever layout is requested, the split is always set to Horizontal, so the two panels
         // are stacked top and bottom.
         splitContainer.Orientation = Orientation.Horizontal;
      }

      public override void ResetState()
      {
         base.ResetState();

      }
      #endregion

      #region Overridden Properties

      /// <summary>
      /// Gets the different layouts the custom page supports.
      /// </summary>
      public override DisplayLayout PageLayout
      {
         // The flags are combined with bitwise OR, so the page reports support for all three
         // layouts at once.
         get { return DisplayLayout.Extended | DisplayLayout.Horizontal | DisplayLayout.Vertical; }
      }
      #endregion

      #region Dispose Generated Code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Designer Generated Code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CORCategorySplitLayoutPage));
         this.corCategoryPage = new YourSiteExplorer.Pages.CORCategoryPage();
         this.corPage = new YourSiteExplorer.Pages.CORPage();
         this.splitContainer.SuspendLayout();
         this.panelContentContainer.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_selectionTimer
         // 
         this.m_selectionTimer.Enabled = false;
         // 
         // splitContainer.Panel1
         // 
         this.splitContainer.Panel1.Controls.Add(this.corCategoryPage);
         // 
         // splitContainer.Panel2
         // 
         this.splitContainer.Panel2.Controls.Add(this.corPage);
         // 
         // splitContainer
         // 
         resources.ApplyResources(this.splitContainer, "splitContainer");
         // 
         // kryptonHeader
         // 
         resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
         this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
         this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterLeft;
         this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
         this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
         this.kryptonHeader.Values.Image = null;
         // 
         // informationBarControl
         // 
         this.informationBarControl.CloseVisible = false;
         resources.ApplyResources(this.informationBarControl, "informationBarControl");
         // 
         // corCategoryPage
         // 
         resources.ApplyResources(this.corCategoryPage, "corCategoryPage");
         this.corCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
         this.corCategoryPage.BackColor = System.Drawing.Color.White;
         this.corCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.corCategoryPage.corCol = null;
         this.corCategoryPage.FillLastColumn = true;
         this.corCategoryPage.HeaderVisible = false;
         this.corCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
         this.corCategoryPage.Name = "corCategoryPage";
         this.corCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("corCategoryPage.StandardColumns")));
         this.corCategoryPage.UsePagingControl = false;
         // 
         // corPage
         // 
         resources.ApplyResources(this.corPage, "corPage");
         this.corPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
         this.corPage.BackColor = System.Drawing.Color.White;
         this.corPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.corPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
         this.corPage.GradientStartColor = System.Drawing.Color.White;
         this.corPage.MinimumSize = new System.Drawing.Size(2, 2);
         this.corPage.Name = "corPage";
         // 
         // CORCategorySplitLayoutPage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.HeaderVisible = true;
         this.Name = "CORCategorySplitLayoutPage";
         this.splitContainer.ResumeLayout(false);
         this.panelContentContainer.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
