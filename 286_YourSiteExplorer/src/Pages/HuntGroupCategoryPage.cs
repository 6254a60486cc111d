/*
 * Shows hunt groups in a filterable, searchable grid page, with lookup and enum cell editors for
 * some columns. LoadState and ResetState give the page a fresh HuntGroupCollection, and
 * InitializeGrid then sets up columns, two predefined filters and a search toolbar, unless the
 * grid is already set up. InitializeCustomCellModels registers lookup-with-browse cells for the
 * callflow and media server references, plus localized enum viewers for mode and type. New rows
 * are created through the shared DataSourceContainer, so whoever hosts the page must assign that
 * container before rows are added.
 */
using System;
using System.Resources;

using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

using jaltaRen.CustomControls.CellModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Summary description for HuntGroupCategoryPage.
    /// </summary>
    public class HuntGroupCategoryPage : CategoryPageBase
    {
        /// <summary>
        /// Designer component container. Dispose releases it when it has been created.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="HuntGroupCategoryPage"/> class.
        /// </summary>
        public HuntGroupCategoryPage()
            : base()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region properties

        /// <summary>
        /// Identifier the page reports for the hunt group category.
        /// </summary>
        public override Guid ID
        {
            get { return App.HuntGroupCategoryIdentifier; }
        }

        #endregion


        #region public methods

        /// <summary>
        /// Binding stays suspended while the collection is replaced. The new collection is assigned
        /// before base.LoadState runs, so the base loads into it rather than into the previous one.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new HuntGroupCollection();

            base.LoadState();
        }

        /// <summary>
        /// The base state is reset first, and only then is a fresh empty collection created, so the
        /// page does not keep the old records.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            m_collection = new HuntGroupCollection();
        }

        #endregion

        #region protected methods
        /// <summary>
        /// A new HuntGroup entity is appended to the shared data source before the base creates the
        /// grid row at pos, so the row has an object behind it.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            DataSourceContainer.DataSource.Add(HuntGroup.New());
            base.AddRowToGrid(pos);
        }
        /// <summary>
        /// Runs the base setup first, then returns early once the page is loaded or the grid
        /// already has a data source. Without that check, columns and filters would be added a
        /// second time.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            // BeginUpdate batches the column and filter changes. The finally block pairs it with
            // EndUpdate, so the grid resumes drawing even if setup throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                // Registers two fixed filters built from HuntGroupCollection's predicates. Users
                // choose between these instead of writing their own rules.
                AddFilterBy(Properties.Resources.FilterByRad, HuntGroupCollection.WhereIsRad());
                AddFilterBy(Properties.Resources.FilterByVoice, HuntGroupCollection.WhereIsVoice());

                //Seeing as we're using predefined filters, remove the Add rule button
                groupingFilteredList.ShowGroupByToolBar = false;

                //Only show search Toolbar
                groupingFilteredList.ShowSearchToolBar = true;
                // Restricts the search box to the Dialable column. This column must already exist,
                // so LoadColumns has to run first.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Dialable"]);

                groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.HuntGroups;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }


        /// <summary>
        /// The base cell models are registered first, then the page-specific editors are added to
        /// the same table model.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The delegate is called when the lookup list is needed rather than once here, so it
            // reflects the callflows current at that time.
            LookupBrowseButtonCellModel<CallflowCollection, Callflow> model
                = new LookupBrowseButtonCellModel<CallflowCollection, Callflow>(
                    groupingFilteredList.Grid.TableModel,
                    delegate { return LookupManagerEx.GetLookupValueList<CallflowCollection>(); },
                    HuntGroup.Properties.CallflowRefId.Name
                    );
            AddLookupBrowseButtonCell(HuntGroup.Properties.CallflowRefId.Name, "CallflowLookup", model,
                new BrowseEntityCollectionDialogInfo(
                    Resources.SelectCallflowTitle,
                    Callflow.Properties.Name.Name
                    )
            );

            // The media server lookup offers only servers passing WhereIsDeviceMediaOnly. The cell
            // is keyed by the property name taken from Agent.
            LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase> msModel
                = new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(
                    groupingFilteredList.Grid.TableModel,
                    delegate { return LookupManagerEx.GetLookupValueList<MediaServerCollection> (new MediaServerCollection().WhereIsDeviceMediaOnly()); },
                    Agent.Properties.MediaServerRefId.Name
                    );
            AddLookupBrowseButtonCell(Agent.Properties.MediaServerRefId.Name, "MediaServerLookup", msModel,
                new BrowseEntityCollectionDialogInfo(
                    Resources.SelectMediaServerTitle,
                    MediaServerBase.Properties.Name.Name
                    )
            );

            Syncfusion.Windows.Forms.Grid.Grouping.GridTableModel tableModel = groupingFilteredList.Grid.TableModel;

            // The enum cell models are registered under the names ModeViewer and TypeViewer, so
            // columns that refer to those names show localized enum text.
            GenericEnumCellModel<HuntGroupMode> modeCellModel
                = new LocalizedEnumCellModel<HuntGroupMode>(tableModel, true);
            tableModel.CellModels.Add("ModeViewer", modeCellModel);

            GenericEnumCellModel<HuntGroupType> typeCellModel
                = new LocalizedEnumCellModel<HuntGroupType>(tableModel, true);
            tableModel.CellModels.Add("TypeViewer", typeCellModel);

        }
        #endregion

        #region event handlers
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Opens the entity for the current row in a separate window, using the base
        /// implementation.
        /// </summary>
        private void openInNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenEntityInNewWindow();
        }
        #endregion
        #region IDisposable methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HuntGroupCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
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
            this.groupingFilteredList.ShowFilterDropDown = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // HuntGroupCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "PortGroupCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
