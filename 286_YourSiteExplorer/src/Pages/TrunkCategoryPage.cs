/*
 * Shows trunk records in a grid-based category page. LoadState and ResetState each put a new
 * TrunkCollection in place before calling the base. A new grid row first gets a new Trunk with an
 * empty name, added to the shared data source before the base adds the row. Grid columns are
 * loaded only when the page isn't loaded and the grid has no data source. The media server
 * reference gets a lookup-browse cell limited to voice-only media servers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Syncfusion.Grouping;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;

namespace YourSiteExplorer.Pages
{
    public class TrunkCategoryPage : CategoryPageBase
    {
        private IContainer components;
        public TrunkCategoryPage() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixed per class: every instance returns the same app-wide trunk category identifier.
        /// </summary>
        public override Guid ID
        {
            get 
            { 
                return YourSiteExplorer.ObjectModel.App.TrunkCategoryIdentifier; 
            }
        }

        public override void LoadState()
        {
            // suspend binding
            this.BindingSuspended = true;
            // The collection is replaced before base.LoadState, so the base load works with the
            // new collection and not an earlier one.
            m_collection = new TrunkCollection();
            base.LoadState();
        }

        #region Public methods


        public override void ResetState()
        {
            base.ResetState();
            m_collection = new TrunkCollection();
        }

        #endregion Public methods

        #region Protected methods

        protected override void AddRowToGrid(int pos)
        {
            // The record goes into DataSourceContainer.DataSource before base.AddRowToGrid(pos)
            // runs, so it is already in the source when the base adds the row.
            jaltaRen.Configuration.BusinessObjects.Trunk item = jaltaRen.Configuration.BusinessObjects.Trunk.New();
            item.Name = string.Empty;
            this.DataSourceContainer.DataSource.Add(item);
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            // Set before base.PageLoad so the import button setting is in place when the base load
            // runs.
            this.groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Base initialization always runs, but columns are loaded only once: a loaded page or
            // a grid that already has a data source skips the rest.
            if (this.IsLoaded || this.groupingFilteredList.Grid.DataSource != null) return;
            this.groupingFilteredList.Grid.BeginUpdate();
            try
            {
                this.LoadColumns();
                this.AddColumnsToSearchOn(this.groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
            }
            finally
            {
                // In finally, so the grid leaves update mode even when LoadColumns or the search
                // column call throws.
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            // The value list is built inside a delegate, so the voice-only media server query runs
            // when the cell model calls it, not at registration; the browse dialog shows only the
            // Name field.
            this.AddLookupBrowseButtonCell(Trunk.Properties.MediaServerRefId.Name, "MediaServerLookup", 
                //  browse dialog editor
                new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(this.groupingFilteredList.Grid.TableModel,
                new Func<IBindingList>(() =>{ return LookupManagerEx.GetLookupValueList<MediaServerCollection>(new MediaServerCollection().WhereIsVoiceOnly());}), Trunk.Properties.MediaServerRefId.Name),
                //  dialog info for browse dialog editor
                new BrowseEntityCollectionDialogInfo(YourSiteExplorer.Properties.Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }));
        }

        #endregion Protected methods

        #region handleDispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion handleDispose

        #region Windows Form Designer


        /// <summary>
        /// The header uses the AnswerByPosition resource for both heading and description; the grid
        /// shows quick-setup and edit buttons, and paging is on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrunkCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Stretch;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowQuickSetup = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // TrunkCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "TrunkCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion




    }
}
