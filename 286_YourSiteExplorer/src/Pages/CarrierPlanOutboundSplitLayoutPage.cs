/*
 * Shows a carrier plan's digit-pattern tree in the first pane of a split layout and binds what the
 * tree selects to a property page beside it. LoadState gives the shared data source container to
 * the tree page, loads it, and for a CarrierPlan source preselects the plan's outbound pattern
 * root. Tree selection changes go through processSelectedRecords into
 * bindSelectionsToPropertyPage. When the property page is a DigitPatternPropertiesPage, its
 * breadcrumb clicks come back here and highlight that pattern in the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
   public class CarrierPlanOutboundSplitLayoutPage : DataSplitLayoutPageBase
   {
      private IContainer components;
      private CarrierPlanTreeViewPage carrierPlanPage2;

      public CarrierPlanTreeViewPage carrierPlanPage => this.carrierPlanPage2;

      /// <summary>
      /// Null whenever the current property page is not a DigitPatternPropertiesPage, so callers
      /// check it before use.
      /// </summary>
      public DigitPatternPropertiesPage digitPatternPropertyPage => this.m_propertyPage as DigitPatternPropertiesPage;

      public CarrierPlanOutboundSplitLayoutPage()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// Empty override: no layout change is made here.
      /// </summary>
      protected override void ChangeDisplayLayout(DisplayLayout layout)
      {
      }

      public override void LoadState()
      {
         this.BindingSuspended = true;
         this.carrierPlanPage.DataSourceContainer = this.DataSourceContainer;
         this.carrierPlanPage.LoadState();
         // Only the first item of the data source is used; its outbound pattern root becomes the
         // initial selection.
         if (this.DataSourceContainer.GetDataSourceType() == typeof(CarrierPlan))
         {
            List<object> objects = new List<object>();
            objects.Add((this.DataSourceContainer.DataSource[0] as CarrierPlan).GetOutboundPatternRoot());
            this.processSelectedRecords(objects);
         }
         base.LoadState();
      }

      public override void ResetState()
      {
         base.ResetState();
         if (this.carrierPlanPage != null)
            this.carrierPlanPage.ResetState();
         if (this.m_propertyPage != null)
            this.m_propertyPage.ResetState();
      }

      public override DisplayLayout PageLayout
      {
         get
         {
            // All three layout flags are combined into one value.
            return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
         }
      }

      public override void DataSplitLayoutPageBase_Resize(object sender, EventArgs e)
      {
         // Skips resizing when there is no parent, or when Panel1's minimum width already reaches
         // the parent's width.
         if (this.Parent == null || ((Control)this.splitContainer.Panel1).MinimumSize.Width >= this.Parent.Width)
            return;
         // The splitter sits at 60% of the parent's size along the split axis; for example, a
         // vertical split in a 1000-pixel-wide parent gives a distance of 600.
         if (this.splitContainer.Orientation == Orientation.Horizontal)
            this.splitContainer.SplitterDistance = Convert.ToInt32((double)this.Parent.Height * 0.6);
         else
            this.splitContainer.SplitterDistance = Convert.ToInt32((double)this.Parent.Width * 0.6);
      }

      private void TreeView_SelectedEntityChanged(object sender, SelectedItemChangedEventArgs e)
      {
         this.processSelectedRecords(e.SelectedItems);
      }

      private void digitPatternPropertiesPage_DigitPatternBreadCrumbButtonClick(object sender, DigitPatternBreadCrumbButtonClickEventArgs e)
      {
         // Breadcrumb clicks pass a pattern ID back to the tree, which highlights the matching
         // node.
         this.carrierPlanPage.DigitTreeView.HighlightPattern(e.DigitPatternId);
      }

      protected override void bindSelectionsToPropertyPage(Type selectionType, List<object> selectedObjects)
      {
         // digitPatternPropertyPage is read from m_propertyPage on each access. Unhooking before
         // the base rebind and hooking after it moves the breadcrumb handler from the old page to
         // the current one.
         this.unhookDigitPatternPropertyPageEvents();
         base.bindSelectionsToPropertyPage(selectionType, selectedObjects);
         // Hides the digit-pattern label when the shown pattern is the plan's outbound root.
         if (this.digitPatternPropertyPage != null && ((CarrierPlan)(object)this.carrierPlanPage.DataSource).OutboundPatternRootRefId.Equals(((Entity<DigitPattern>)this.digitPatternPropertyPage.DataSource).ID))
            this.digitPatternPropertyPage.LabelDigitPatternVisibilty = false;
         this.hookDigitPatternPropertyPageEvents();
      }

      protected override void initializeSplitterLayout(DisplayLayout layout)
      {
      }

      protected override void hookEvents()
      {
         // Tree selection is the only source of later rebinding after the initial selection made
         // in LoadState.
         this.carrierPlanPage.DigitTreeView.SelectedEntityChanged += new EventHandler<SelectedItemChangedEventArgs>(this.TreeView_SelectedEntityChanged);
         base.hookEvents();
      }

      private void hookDigitPatternPropertyPageEvents()
      {
         if (this.digitPatternPropertyPage == null)
            return;
         this.digitPatternPropertyPage.DigitPatternBreadCrumbButtonClick += new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(this.digitPatternPropertiesPage_DigitPatternBreadCrumbButtonClick);
      }

      protected override void unhookEvents()
      {
         this.unhookDigitPatternPropertyPageEvents();
         this.carrierPlanPage.DigitTreeView.SelectedEntityChanged -= new EventHandler<SelectedItemChangedEventArgs>(this.TreeView_SelectedEntityChanged);
         base.unhookEvents();
      }

      private void unhookDigitPatternPropertyPageEvents()
      {
         if (this.digitPatternPropertyPage == null)
            return;
         this.digitPatternPropertyPage.DigitPatternBreadCrumbButtonClick -= new EventHandler<DigitPatternBreadCrumbButtonClickEventArgs>(this.digitPatternPropertiesPage_DigitPatternBreadCrumbButtonClick);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
            this.components.Dispose();
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CarrierPlanOutboundSplitLayoutPage));
         this.carrierPlanPage2 = new CarrierPlanTreeViewPage();
         ((Control)this.splitContainer.Panel1).SuspendLayout();
         this.splitContainer.SuspendLayout();
         this.panelContentContainer.SuspendLayout();
         this.SuspendLayout();
         this.m_selectionTimer.Enabled = false;
         ((Control)this.splitContainer.Panel1).Controls.Add((Control)this.carrierPlanPage2);
         componentResourceManager.ApplyResources((object)this.splitContainer, "splitContainer");
         componentResourceManager.ApplyResources((object)this.kryptonHeader, "kryptonHeader");
         this.kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
         this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
         this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
         this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
         this.kryptonHeader.Values.Image = (Image)null;
         this.informationBarControl.CloseVisible = false;
         componentResourceManager.ApplyResources((object)this.informationBarControl, "informationBarControl");
         componentResourceManager.ApplyResources((object)this.panelContentContainer, "panelContentContainer");
         componentResourceManager.ApplyResources((object)this.carrierPlanPage2, "carrierPlanPage2");
         this.carrierPlanPage2.AutoValidate = AutoValidate.EnableAllowFocusChange;
         this.carrierPlanPage2.BackColor = Color.White;
         this.carrierPlanPage2.BorderStyle = BorderStyle.FixedSingle;
         this.carrierPlanPage2.DataSourceContainer = null;
         this.carrierPlanPage2.GradientEndColor = SystemColors.ControlLight;
         this.carrierPlanPage2.GradientStartColor = Color.White;
         this.carrierPlanPage2.HeaderVisible = false;
         this.carrierPlanPage2.Image = (Image)null;
         this.carrierPlanPage2.MinimumSize = new Size(2, 2);
         this.carrierPlanPage2.Name = "carrierPlanPage2";
         componentResourceManager.ApplyResources((object)this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Name = "CarrierPlanOutboundSplitLayoutPage";
         ((Control)this.splitContainer.Panel1).ResumeLayout(false);
         this.splitContainer.ResumeLayout(false);
         this.panelContentContainer.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
