/*
 * Hosts a ChargeBandCategoryPage in the left panel of a split layout and forwards the parent rate,
 * loading and resetting to it. LoadState gives the inner page this page's data source container
 * before the inner page loads, then runs the base load. Before a grid record is deleted, a charge
 * band whose ID is not found among the app's business object containers causes the inner page's
 * data source to be saved. Any failure of that save is shown in a message box. The layout is
 * always forced to Extended, and selection timer ticks are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Grouping;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class ChargeBandCategorySplitLayoutPage : DataSplitLayoutPageBase
	{
		#region Construction

		public ChargeBandCategorySplitLayoutPage()
		{
			InitializeComponent();
		}

		#endregion

		#region DataSplitLayoutPageBase

		public override CategoryPageBase CategoryPage
		{
			get { return mChargeBandCategoryPage; }
		}

		public override DisplayLayout PageLayout
		{
			get
			{
				return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
			}
		}

		#endregion

		#region IPageState

		public override void LoadState()
		{
			BindingSuspended = true;

			// This must come first, because the inner LoadState reads DataSourceContainer.ID to
			// key its page state.
			mChargeBandCategoryPage.DataSourceContainer = DataSourceContainer;

			mChargeBandCategoryPage.LoadState();

			base.LoadState();
		}

		public override void ResetState()
		{
			// The base resets first, then the inner page clears its grid and reloads the bands.
			base.ResetState();

			mChargeBandCategoryPage.ResetState();
		}

		#endregion

		#region Internal Implementation

		/// <summary>
		/// This must be called before LoadState, because the inner page uses the rate without a
		/// null check.
		/// </summary>
		internal void SetParentRate(Rate aRate)
		{
			mChargeBandCategoryPage.SetParentRate(aRate);
		}

		#endregion

		#region Protected Implementation

		protected override void ChangeDisplayLayout()
		{
			// Always Extended, even though PageLayout also advertises Horizontal and Vertical.
			ChangeDisplayLayout(DisplayLayout.Extended);
		}

		protected override void hookEvents()
		{
			// Guarded so that nothing is attached while the inner page does not exist yet.
			if (mChargeBandCategoryPage != null)
			{
				mChargeBandCategoryPage.GroupingFilteredList.Grid.RecordDeleting += Grid_RecordDeleting;
			}

			base.hookEvents();
		}

		protected override void unhookEvents()
		{
			if (mChargeBandCategoryPage != null
				&& mChargeBandCategoryPage.GroupingFilteredList != null)
			{
				mChargeBandCategoryPage.GroupingFilteredList.Grid.RecordDeleting -= Grid_RecordDeleting;
			}

			base.unhookEvents();
		}

		#endregion

		#region Private Implementation

		#region Grid

		private void Grid_RecordDeleting(Object sender, RecordEventArgs e)
		{
			// A record that is not a ChargeBand yields null and skips the save.
			ChargeBand deletingChargeBand = (e.Record.GetData() as ChargeBand);

			if (deletingChargeBand != null
				&& App.BusinessObjectContainers.FindByID(deletingChargeBand.ID) == null)
			{
				try
				{
					// Errors are not rethrown; only their message is shown, and the handler does
					// not change the deletion.
					mChargeBandCategoryPage.DataSource.Save();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		#endregion

		#region Selection Timer

		/// <summary>
		/// Left empty; the designer also creates the timer disabled.
		/// </summary>
		protected override void handleSelectionTimerElapsed()
		{
			//Do Nothing
		}

		#endregion

		#region Members

		/// <summary>
		/// Created in InitializeComponent and docked to fill Panel1 of the split container.
		/// </summary>
		private ChargeBandCategoryPage mChargeBandCategoryPage;

		#endregion

		#endregion

		#region Releasing Members

		private IContainer components = null;

		/// &lt;summary&gt;
		/// Clean up any resources being used.
		/// &lt;/summary&gt;
		/// &lt;param name="disposing"&gt;true if managed resources should be disposed; otherwise, false.&lt;/param&gt;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// &lt;summary&gt;
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// &lt;/summary&gt;
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeBandCategorySplitLayoutPage));
            this.mChargeBandCategoryPage = new YourSiteExplorer.Pages.ChargeBandCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mChargeBandCategoryPage);
            this.splitContainer.Size = new System.Drawing.Size(1498, 355);
            this.splitContainer.SplitterDistance = 592;
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1498, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(1498, 22);
            // 
            // mChargeBandCategoryPage
            // 
            this.mChargeBandCategoryPage.AutoScroll = true;
            this.mChargeBandCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mChargeBandCategoryPage.BackColor = System.Drawing.Color.White;
            this.mChargeBandCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mChargeBandCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mChargeBandCategoryPage.FillLastColumn = true;
            this.mChargeBandCategoryPage.HeaderVisible = false;
            this.mChargeBandCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.mChargeBandCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.mChargeBandCategoryPage.Name = "mChargeBandCategoryPage";
            this.mChargeBandCategoryPage.Size = new System.Drawing.Size(592, 355);
            this.mChargeBandCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("mChargeBandCategoryPage.StandardColumns")));
            this.mChargeBandCategoryPage.TabIndex = 0;
            this.mChargeBandCategoryPage.UsePagingControl = false;
            // 
            // ChargeBandCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "ChargeBandCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
