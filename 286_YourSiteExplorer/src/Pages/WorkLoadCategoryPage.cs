/*
 * Shows work load records in the category page grid and manages their lifecycle. LoadState and
 * ResetState each replace the backing collection with a new WorkLoadCollection. Each new grid row
 * gets a fresh WorkLoad with an empty name, and columns are loaded only when the grid has not been
 * set up yet. Deleting a default work load is blocked: every default in the selection is named in
 * an error message before the base delete logic runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class WorkLoadCategoryPage : CategoryPageBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructors

        public WorkLoadCategoryPage()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties
        public override Guid ID 
        {
            get { return App.WorkLoadCategoryIdentifier; }
        }
        #endregion Properties

        #region Methods

        public override void LoadState()
        {
            // Binding is suspended and the collection is replaced before base.LoadState runs, so
            // the base load works against the new collection.
            BindingSuspended = true;
            m_collection = new WorkLoadCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The collection is replaced after the base reset, so the page ends up with a new
            // collection rather than the one used before.
            m_collection = new WorkLoadCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            var workLoad = WorkLoad.New();
            // The name is set to empty, and the entity is added to the data source before
            // base.AddRowToGrid runs for position pos.
            workLoad.Name = string.Empty;
            DataSourceContainer.DataSource.Add(workLoad);
            base.AddRowToGrid(pos);
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are built only once: if the page is already loaded or the grid already has a
            // data source, only the base initialization runs.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            // The finally block ends the update even if LoadColumns throws, so the grid is not
            // left in update mode.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void OnBeforeDelete(object sender,
            BeforeDeleteEventArgs aArgs)
        {
            if (aArgs != null && aArgs.Entities != null)
            {
                // Cast throws if an entity is not a WorkLoad; the query is deferred, so it is
                // evaluated once by Any and again by Aggregate.
                var defaultWorkLoads = (from w in aArgs.Entities.Cast<WorkLoad>()
                                        where w.IsDefault
                                        select w.Name);
                if (defaultWorkLoads.Any())
                {
                    // Aggregate without a seed needs at least one item, which the Any check
                    // guarantees; default names "A" and "B" are joined into "A, B" for the
                    // resource format string.
                    aArgs.ErrorMessages.Add(
                        string.Format(Resources.ErrorCannotDeleteDefaultWorkload,
                                      defaultWorkLoads.Aggregate(
                                          (string current, string next) =>
                                          current + ", " + next)));
                }
            }

            // The base method runs even after an error is added, and it receives the same aArgs
            // holding the collected messages.
            base.OnBeforeDelete(sender, aArgs);
        }

        #endregion Methods

        #region Component Designer Generated Methods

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkLoadCategoryPage));
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(714, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(714, 427);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.Size = new System.Drawing.Size(714, 405);
            // 
            // WorkLoadCategoryPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "WorkLoadCategoryPage";
            this.Size = new System.Drawing.Size(714, 467);
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceChangedTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer Generated Methods
    }
}
