using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using System.ComponentModel;
using Syncfusion.Grouping;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class EmployeeDivisionCategoryPage : CategoryPageBase
    {
        #region Private Data Members
        private IContainer components;
        #endregion

        public EmployeeDivisionCategoryPage()
        {
            InitializeComponent();
        }

        public override System.Guid ID
        {
            get { return App.EmployeeDivisionCategoryIdentifier; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            m_collection = new EmployeeDivisionCollection();            
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();

            m_collection = new EmployeeDivisionCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            DataSourceContainer.DataSource.Add(Entity<EmployeeDivision>.New());
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
            {
                groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    LoadColumns();

                    AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);

                    groupingFilteredList.ShowGroupByToolBar = false;
                    groupingFilteredList.ShowSearchToolBar = true;
                    ((SourceListDescriptor)groupingFilteredList.Grid.TableDescriptor).Name = "Division";
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeDivisionCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowQuickSetup = true;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottomLeft;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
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
            // this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "DivisionCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);

            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion        
    }
}
