/*
 * Shows employee groups in a filtered grid. LoadState and ResetState each put a newly constructed
 * EmployeeGroupCollection into m_collection, one before the base call and one after it.
 * AddRowToGrid puts a new EmployeeGroup into the shared data source before the base method places
 * the row. InitializeGrid sets up columns, search and the table name only when the page is not yet
 * loaded and the grid is still unbound.
 */
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class EmployeeGroupCategoryPage : CategoryPageBase
	{
		#region "Constructor / Destructor"

        public EmployeeGroupCategoryPage()
        {
            InitializeComponent();
        }

        public override Guid ID
        {
            get { return App.EmployeeGroupCategoryIdentifier; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = new EmployeeGroupCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The collection is assigned after the base reset, so the page ends a reset holding a
            // new collection whatever the base method left in place.
            m_collection = new EmployeeGroupCollection();
        }

        protected override void AddRowToGrid(int pos)
        {
            DataSourceContainer.DataSource.Add(Entity<EmployeeGroup>.New());
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            // Set before base.PageLoad so the import button is already enabled when the base load
            // runs.
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Base initialization runs on every call, but the column setup below runs only while
            // the page is unloaded and the grid has no data source, so repeated calls skip it.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            { return; }

			this.groupingFilteredList.Grid.BeginUpdate();
			// EndUpdate sits in finally so the grid leaves update mode even if loading columns or
			// looking up the Reporting column throws.
			try
			{
				this.LoadColumns();
				// Makes the Reporting column one of the columns used by the search toolbar enabled
				// two lines below.
				this.AddColumnsToSearchOn(this.groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
				this.groupingFilteredList.ShowGroupByToolBar = false;
				this.groupingFilteredList.ShowSearchToolBar = true;
				this.groupingFilteredList.Grid.TableDescriptor.Name = YourSiteExplorer.Properties.Resources.EmployeeGroup;
			}
			finally
			{
				this.groupingFilteredList.Grid.EndUpdate(true);
			}
           
        }
	    #endregion
		#region "Windows Form Designer generated code"

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeGroupCategoryPage));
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
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			this.kryptonHeader.Values.Image = null;
			// 
			// informationBarControl
			// 
			this.informationBarControl.CloseVisible = false;
			// 
			// panelContentContainer
			// 
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			// 
			// this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.HeaderVisible = true;
			this.Name = "EmployeeGroupCategoryPage";
			this.UsePagingControl = true;
			this.Controls.SetChildIndex(this.kryptonHeader, 0);
			this.Controls.SetChildIndex(this.panelContentContainer, 0);
			this.panelContentContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
