/*
 * Grid page for editing alarm configurations: it supplies the page's category identifier, gives
 * the page a new AlarmConfigCollection on load and reset, and sets up the grid's columns and
 * custom cells. The AllowFullAlarmEditing setting decides whether the add and delete buttons
 * appear. Each new row is an AlarmConfig with an empty name, added to the shared data source
 * before the base class places the grid row.
 */
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Monitoring.Client.Alarms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;

    /// <summary>
    /// AlarmConfigCategoryPage
    /// </summary>
    public class AlarmConfigCategoryPage : CategoryPageBase
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public AlarmConfigCategoryPage() : base()
        {
            InitializeComponent();

            // When AllowFullAlarmEditing is false, both buttons are hidden, so users can edit
            // existing rows but cannot add or remove them from this list.
            var showAddRemoveButtons = Settings.Default.AllowFullAlarmEditing;
            this.groupingFilteredList.ShowAddButton = showAddRemoveButtons;
            this.groupingFilteredList.ShowDeleteButton = showAddRemoveButtons;
        }
        #endregion

        #region Overridden properties
        public override System.Guid ID
        {
            get
            {
                return App.AlarmConfigCategoryIdentifier;
            }
        }
        #endregion

        #region Public methods
        public override void LoadState()
        {
            // Binding is suspended and m_collection is replaced before base.LoadState runs, so the
            // base load works with the new collection.
            BindingSuspended = true;

            m_collection = new AlarmConfigCollection();
            base.LoadState();
        }
        public override void ResetState()
        {
            // Unlike LoadState, the base reset runs first and the new collection is assigned
            // afterwards.
            base.ResetState();
            m_collection = new AlarmConfigCollection();
        }

        protected override void AddRowToGrid(int aPosition)
        {
            // The config is in the data source before the base call inserts the grid row.
            var lAlarmConfigNew = AlarmConfig.New();
            lAlarmConfigNew.Name = string.Empty;
            DataSourceContainer.DataSource.Add(lAlarmConfigNew);
            base.AddRowToGrid(aPosition);
        }
        #endregion Public methods

        #region Protected methods

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Columns are loaded only while the page is not yet loaded and the grid has no data
            // source; later calls run only the base setup.
            if (!IsLoaded && this.groupingFilteredList.Grid.DataSource == null)
            {
                this.groupingFilteredList.Grid.BeginUpdate();
                // The finally block pairs EndUpdate with BeginUpdate even if LoadColumns throws,
                // so the grid does not stay in update mode.
                try
                {
                    this.LoadColumns();
                }
                finally
                {
                    this.groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // Registers three cell models on the grid's table model. Business hours get a lookup
            // cell filled from the BusinessScheduleCollection lookup list, with a browse dialog
            // that shows schedule names. The ClassifierType and AlarmCategory enums get localized
            // cells under their own keys.
            var lTableModel = this.groupingFilteredList.Grid.TableModel;

            // Business hours lookup cell
            this.AddLookupBrowseButtonCell(AlarmConfig.Properties.BusinessHoursRefId.Name,
                "BusinessHoursLookup",
                new LookupBrowseButtonCellModel<BusinessScheduleCollection, BusinessSchedule>(lTableModel,
                                        LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>,
                                        AlarmConfig.Properties.BusinessHoursRefId.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectScheduleTitle,
                    new[] { BusinessSchedule.Properties.Name.Name }));

            lTableModel.CellModels.Add("ClassifierTypeLookup", new LocalizedEnumCellModel<ClassifierType>(lTableModel, true));
            lTableModel.CellModels.Add("AlarmCategoryLookup", new LocalizedEnumCellModel<AlarmCategory>(lTableModel, true));
        }

        protected override void PopulateGrid()
        {
            base.PopulateGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmConfigCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.BottomRight;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // AlarmConfigCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "AlarmConfigCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
