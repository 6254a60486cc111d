using System;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Grid page listing automatic number identifiers (ANI), with paging and search on the Name column (as the other
    /// category pages).
    /// </summary>
    public class AutomaticNumberIdentifierCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components = null;

        public AutomaticNumberIdentifierCategoryPage()
        {
            InitializeComponent();
        }

        public override Guid ID
        {
            get { return YourSiteExplorer.ObjectModel.App.AutomaticNumberIdentifierCategoryIdentifier; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new AutomaticNumberIdentifierCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            BindingSuspended = true;
            m_collection = new AutomaticNumberIdentifierCollection();
            BindingSuspended = false;
        }

        protected override void AddRowToGrid(int pos)
        {
            DataSourceContainer.DataSource.Add(Entity<AutomaticNumberIdentifier>.New());
            base.AddRowToGrid(pos);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns[AutomaticNumberIdentifier.Properties.Name.Name]);
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AutomaticNumberIdentifier;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AutomaticNumberIdentifier;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "AutomaticNumberIdentifierCategoryPage";
            this.UsePagingControl = true;
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
