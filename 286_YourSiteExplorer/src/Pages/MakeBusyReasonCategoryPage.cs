/*
 * Shows the make-busy reason list as a grid page and guards what can be added, deleted and loaded
 * in it. LoadState and ResetState each put a new, empty MakeBusyReasonCollection into m_collection
 * while binding is suspended. InitializeGrid may swap that for a filtered, loaded collection
 * before it sets up the columns once. New rows are created as MakeBusyReason entities in the
 * shared DataSourceContainer. Deletes get an error message when any chosen reason is a system
 * reason code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using jaltaRen.CustomControls.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class MakeBusyReasonCategoryPage : CategoryPageBase
    {
        #region [ Variables ]
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region [ Properties ]
        #region [ Unique ]
        /// <summary>
        /// Returns the make-busy reason category identifier held on App.
        /// </summary>
        public override Guid ID
        {
            get { return App.MakeBusyReasonCategoryIdentifier; }
        }
        #endregion
        #endregion

        #region [ Constructors ]
        public MakeBusyReasonCategoryPage()
        {
            InitializeComponent();
        }
        #endregion

        #region [ Methods ]
        #region [ CategoryPage ]
        public override void LoadState()
        {
            // suspend binding to work around the fact that CollectionChanged is getting thrown even with empty
            // data sources
            BindingSuspended = true;

            // This collection is created empty here, and InitializeGrid may replace it with a
            // filtered, loaded one.
            m_collection = new MakeBusyReasonCollection();

            base.LoadState();
        }

        public override void ResetState()
        {
            // The base reset runs first, so the new empty collection below is not overwritten by
            // it.
            base.ResetState();

            // suspend binding to work around the fact that CollectionChanged is getting thrown even with empty
            // data sources
            BindingSuspended = true;

            m_collection = new MakeBusyReasonCollection();

            // resume binding
            BindingSuspended = false;
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new entity goes into the data source before the base class adds the grid row at
            // pos.
            DataSourceContainer.DataSource.Add(Entity<MakeBusyReason>.New());
            base.AddRowToGrid(pos);
        }

        public override void PageLoad()
        {
            // set ImportButton visible on the GridFilteredList.
            groupingFilteredList.ShowImportButton = true;

            base.PageLoad();
        }

        /// <summary>
        /// Every entity passed in must be a MakeBusyReason, because any other type throws on the
        /// cast. The names of the system codes are joined with ", ", so "A" and "B" give "A, B".
        /// Aggregate throws on an empty sequence, and the Count() &gt; 0 check is what keeps it
        /// from running in that case.
        /// </summary>
        protected override void OnBeforeDelete(object sender, BeforeDeleteEventArgs aArgs)
        {
            if (aArgs != null && aArgs.Entities != null)
            {
                // Check the deleted items for any system codes
                var systemReasonCodes = from entity in aArgs.Entities
                                        where ((MakeBusyReason)entity).IsSystemReasonCode()
                                        select entity.Name;

                // Cancel the delete if so
                if (systemReasonCodes.Count() > 0)
                    aArgs.ErrorMessages.Add(string.Format(Properties.Resources.ErrorCannotDeleteSystemMakeBusyCode, systemReasonCodes.Aggregate((current, next) => { return current + ", " + next; })));
            }

            base.OnBeforeDelete(sender, aArgs);
        }
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Without that license, m_collection becomes a loaded collection that leaves out rows
            // whose Reporting value is "-3" or "-2". This happens on every call, before the early
            // return below.
            if (!App.LicenseInfo.IsLicensedForElderixCC)
            {
                List<string> excludedSources = new List<string> { "-3", "-2" };
                m_collection = new MakeBusyReasonCollection().WhereNotIn(MakeBusyReason.Properties.Reporting, excludedSources).Load();
            }
            
            // Columns are built only once: the method stops here when the page is already loaded
            // or the grid already has a data source.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
                return;

            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();
                // Makes the Reporting column searchable along with the default search columns.
                AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }
        #endregion
        #region [ System ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region [ Designer Generated Code ]
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeBusyReasonCategoryPage));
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "MakeBusyReasonCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
