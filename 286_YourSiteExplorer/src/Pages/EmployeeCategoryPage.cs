/*
 * Configures the employee grid page: its columns, lookup editors, context menu, group captions,
 * licence-based column hiding and delete checks, all layered on CategoryPageBase overrides that
 * each call the base first or last. LoadState and ResetState give the page a fresh
 * EmployeeCollection. InitializeGrid configures the grid once, while the cell models back the
 * Site, Supervisor, Security Role and Country columns with lookup lists. Group captions for those
 * four columns are built from lookups and stored in m_cachedGroupCaptions, which
 * OnDataSourceChanged clears when one of the same four properties changes. The two menu items set
 * IsActive on every selected employee.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jaltaRen.Common;
using static jaltaRen.Common.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;

using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    ///   Employee Page which deals with Employees
    /// </summary>
    public class EmployeeCategoryPage : CategoryPageBase
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Built in InitializeComponent as the first owner of the two activation menu items;
        /// InitializeContextMenu later moves those items into the grid's menu.
        /// </summary>
        private ContextMenuStrip extendedContextMenuStrip;

        /// <summary>
        /// Shown only when the current employee is active; its click handler clears IsActive on the
        /// selected rows.
        /// </summary>
        private ToolStripMenuItem markDeviceInactiveToolStripMenuItem;
        /// <summary>
        /// The counterpart of the item above: shown only for an inactive current employee, and its
        /// click handler sets IsActive on the selected rows.
        /// </summary>
        private ToolStripMenuItem markDeviceActiveToolStripMenuItem;

        /// <summary>
        ///   Create Employee Page.
        /// </summary>
        public EmployeeCategoryPage()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override Guid ID
        {
            // Fixed category key shared with App, so every instance of this page reports the same
            // ID.
            get { return App.EmployeeCategoryIdentifier; }
        }

        #endregion

        /// <summary>
        /// Pages the load.
        /// </summary>
        public override void PageLoad()
        {
            // Set before base.PageLoad so the base sees them; ShowQuickSetup here overrides the
            // true value set in InitializeComponent.
            this.groupingFilteredList.ShowImportButton = true;
            this.groupingFilteredList.ShowQuickSetup = false;
            base.PageLoad();
        }

        /// <summary>
        ///   Load the state of the page
        /// </summary>
        public override void LoadState()
        {
            // Binding is suspended before the base loads state, so the grid does not bind while
            // the collection is replaced.
            BindingSuspended = true;
            m_collection = new EmployeeCollection();
            base.LoadState();
        }

        /// <summary>
        ///   Resets the state.
        /// </summary>
        public override void ResetState()
        {
            // Unlike LoadState, the base runs first here, and the fresh collection is assigned
            // after it has reset.
            base.ResetState();
            m_collection = new EmployeeCollection();
        }

        /// <summary>
        ///   Get the employee before deleting.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "aArgs"></param>
        protected override void OnBeforeDelete(object sender, BeforeDeleteEventArgs aArgs)
        {
            // With null arguments or no entities, no checks run, but the base handler is still
            // called below.
            if (aArgs != null && aArgs.Entities != null)
            {
                // The hard cast assumes the current identity is a UserIdentity; its EmployeeID is
                // matched against the entities being deleted.
                Guid currentEmployeeID = ((UserIdentity)Authentication.Instance.CurrentIdentity).EmployeeID;

                // Check if you are deleting your self
                IEntity employee = aArgs.Entities.Find(aEntity => aEntity.ID == currentEmployeeID);

                // Only the first match from Find is reported, so at most one self-deletion message
                // is added per delete.
                if (employee != null)
                {
                    // Two resource strings joined by a space; the first has the employee's name
                    // inserted into it.
                    aArgs.ErrorMessages.Add(string.Format("{0} {1}", string.Format(Resources.ErrorDeletingCurrentLoggedInEmployee, employee.Name),
                                                          Resources.ErrorCannotDeleteLoggedInUser));
                }

                // Each entity is cast to Employee, so this check assumes the delete list holds
                // only employees.
                foreach (Employee item in aArgs.Entities)
                {
                    // Flags a supervisor whose SupervisorID is its own ID; a non-supervisor
                    // pointing to itself passes this check.
                    if (item.IsSupervisor && item.SupervisorID == item.ID)
                    {
                        aArgs.ErrorMessages.Add(string.Format(Resources.ErrorCannotDeleteEmployeeWithSupervisorEqualToItself
                                                           , item.Name + Environment.NewLine));
                    }
                }
            }

            // Runs after the error messages are collected, so the base sees them in aArgs.
            base.OnBeforeDelete(sender, aArgs);
        }

        #region Events

        /// <summary>
        ///   Create the grid for the employees
        /// </summary>
        protected override void InitializeGrid()
        {
            // The base always runs; the employee-specific setup below is skipped once the page is
            // loaded or a data source is bound, so it happens at most once per grid.
            base.InitializeGrid();

            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // Batches all the option changes into one repaint; the finally block always ends the
            // update, even if LoadColumns throws.
            groupingFilteredList.Grid.BeginUpdate();

            try
            {
                // Both add-new rows are hidden; new employees come through AddRowToGrid instead.
                this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
                this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
                groupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
                groupingFilteredList.Grid.AutoPopulateRelations = false;
                groupingFilteredList.Grid.BindToCurrencyManager = false;
                // Any insert or remove that changes sort position repaints the whole grid rather
                // than single rows.
                groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.InvalidateAll;
                groupingFilteredList.ShowCheckBoxesForEachRecord = false;
                groupingFilteredList.ShowSearchToolBar = true;
                groupingFilteredList.ShowGroupByToolBar = true;

                // Gives the table descriptor the localized Employee name.
                groupingFilteredList.Grid.TableDescriptor.Name = Resources.Employee;

                // Must run before the column lookups below, which index columns by name and need
                // them to exist.
                LoadColumns();

                GridColumnDescriptorCollection columns = groupingFilteredList.Grid.TableDescriptor.Columns;
                // Search covers first name, last name and Reporting only.
                AddColumnsToSearchOn(columns[Employee.Properties.FirstName.Name]);
                AddColumnsToSearchOn(columns[Employee.Properties.LastName.Name]);
                AddColumnsToSearchOn(columns[Employee.Properties.Reporting.Name]);

                // Needs the Password column loaded by LoadColumns.
                hideColumnsForGrouping();
            }
            finally
            {
                // The true argument asks the grid to refresh once the batch ends.
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Initializes the custom cell models.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            // Each lookup cell pairs a column with a cell-type name, a model that resolves IDs
            // through LookupManagerEx lists, and a browse dialog that lists the named display
            // columns.
            base.InitializeCustomCellModels();

            GridTableModel tableModel = groupingFilteredList.Grid.TableModel;

            // The Site column shows the Sites lookup, and its browse dialog lists site names.
            AddLookupBrowseButtonCell(Employee.Properties.SiteRefId.Name, "SiteLookup",
                                      new LookupBrowseButtonCellModel<SiteCollection, Sites>(
                                          tableModel,
                                          LookupManagerEx.GetLookupValueList<SiteCollection>,
                                          Employee.Properties.SiteRefId.Name),
                                          new BrowseEntityCollectionDialogInfo(Resources.SelectSiteTitle, new[] { Sites.Properties.Name.Name }));

            // Supervisor choices come from the employee lookup list, so the pool of supervisors is
            // all employees known to LookupManagerEx.
            AddLookupBrowseButtonCell(Employee.Properties.SupervisorID.Name, "SupervisorLookup",
                                      new LookupBrowseButtonCellModel<EmployeeCollection, Employee>(
                                          tableModel,
                                          LookupManagerEx.GetLookupValueList<EmployeeCollection>,
                                          "SupervisorID"),
                                          new BrowseEntityCollectionDialogInfo(Resources.SelectSupervisorTitle, new[] { Employee.Properties.Name.Name }));

            // Only the security role dialog sets SortByColumnName, so only its rows are sorted, by
            // role name.
            AddLookupBrowseButtonCell(Employee.Properties.SecurityRoleRefId.Name, "SecurityLookup",
                                      new LookupBrowseButtonCellModel<SecurityRoleCollection, SecurityRole>(
                                          tableModel,
                                          LookupManagerEx.GetLookupValueList<SecurityRoleCollection>,
                                          "SecurityRoleRefId"),
                                          new BrowseEntityCollectionDialogInfo(Resources.SelectSecurityRoleTitle, new[] { SecurityRole.Properties.Name.Name })
                                          {
                                              SortByColumnName = SecurityRole.Properties.Name.Name
                                          });

            // The Country column is bound the same way, using the country lookup list and names.
            AddLookupBrowseButtonCell(Employee.Properties.Country.Name, "CountryLookup",
                                      new LookupBrowseButtonCellModel<CountryCollection, Country>(
                                          tableModel,
                                          LookupManagerEx.GetLookupValueList<CountryCollection>,
                                          "Country"),
                                          new BrowseEntityCollectionDialogInfo(Resources.SelectCountryTitle, new[] { Country.Properties.Name.Name }));

            // The supervisor licence column lists enum values, keeping only those in
            // LicensingUtil.CreateSupervisorChoices(); unlicensed choices are not offered.
            tableModel.CellModels.Add("SupervisorLicenseViewer", new LocalizedEnumCellModel<EmployeeSupervisorLicenseType>(tableModel,
                                      aContents => FilterContentsBy(aContents, (IList)LicensingUtil.CreateSupervisorChoices())));
            // The telephony end-point column shows every localized enum value, with no filter.
            tableModel.CellModels.Add("TelephonyEndPointLicenseViewer", new LocalizedEnumCellModel<TelephonyEndPointType>(tableModel));
        }

        /// <summary>
        ///   Initialize custom context menus for the grid
        /// </summary>
        protected override void InitializeContextMenu()
        {
            // The base menu is built first, so the two activation items are appended after its
            // items.
            base.InitializeContextMenu();
            // A ToolStripItem has one owner at a time, so adding the items here moves them out of
            // extendedContextMenuStrip.
            GridContextMenu.Items.AddRange(new ToolStripItem[] { markDeviceInactiveToolStripMenuItem, markDeviceActiveToolStripMenuItem });
        }

        /// <summary>
        ///   Handles the Opening event of the GridContextMenuStrip control.
        /// </summary>
        /// <param name = "sender">The source of the event.</param>
        /// <param name = "e">The <see cref = "System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        protected override void GridContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // Visibility is only changed when there is a current record holding an Employee;
            // otherwise the items keep their last state.
            base.GridContextMenuStripOpening(sender, e);

            if (groupingFilteredList.Grid.Table.CurrentRecord != null)
            {
                var emp = groupingFilteredList.Grid.Table.CurrentRecord.GetData() as Employee;

                if (emp != null)
                {
                    // Exactly one of the two items is shown, the one that would flip the current
                    // employee's IsActive.
                    markDeviceInactiveToolStripMenuItem.Visible = emp.IsActive;
                    markDeviceActiveToolStripMenuItem.Visible = !emp.IsActive;
                }
            }
        }

        /// <summary>
        ///   Set default properties for new employee
        /// </summary>
        /// <param name = "pos"></param>
        protected override void AddRowToGrid(int pos)
        {
            // A new employee starts active with today's hire date before it is added to the data
            // source.
            Employee time = Employee.New();
            time.HiredDate = DateTime.Now;
            time.IsActive = true;

            // The record goes into the data source before the base adds the grid row at pos.
            DataSourceContainer.DataSource.Add(time);
            // The base is called after the employee is added, so the row it adds has that employee
            // behind it.
            base.AddRowToGrid(pos);
        }

        /// <summary>
        ///   Fires when a binding list of records are changed
        ///   Performs an update to group captions for visible records
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // Cached captions are dropped when SupervisorID, SiteRefId, SecurityRoleRefId or
            // Country changes, since a changed relation can change a group's name; other property
            // edits and list changes without a property descriptor keep the cache.
            base.OnDataSourceChanged(sender, e);
            //if list is manipulated updated caption
            if ((e.ListChangedArgs != null) && e.ListChangedArgs.PropertyDescriptor != null)
            {
                // Apply new caption if supervisor has changed
                if (e.ListChangedArgs.PropertyDescriptor.Name == "SupervisorID" ||
                    e.ListChangedArgs.PropertyDescriptor.Name == Employee.Properties.SiteRefId.Name ||
                    e.ListChangedArgs.PropertyDescriptor.Name == "SecurityRoleRefId" ||
                    e.ListChangedArgs.PropertyDescriptor.Name == "Country")
                {
                    //cache row changed
                    m_cachedGroupCaptions.Clear();
                }
            }
            // Once PageIsDirty is true it stays true here; a clean data source cannot reset it.
            PageIsDirty = PageIsDirty || DataSource.IsDirty;
        }

        /// <summary>
        ///   Renders the group captions for employee category grid.
        ///   Handles the QueryCellStyleInfo of group captions and modify them
        /// </summary>
        /// <param name = "e"></param>
        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            // Only group caption cells for the four lookup columns are rewritten; every other cell
            // keeps the base styling.
            base.HandleTableQueryCellStyleInfo(e);
            //draw custom captions
            if (e.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell &&
                e.TableCellIdentity.GroupedColumn != null)
            {
                if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName == Employee.Properties.SupervisorID.Name ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName == Employee.Properties.SiteRefId.Name ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName == Employee.Properties.SecurityRoleRefId.Name ||
                    e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName == Employee.Properties.Country.Name)
                {
                    // Caption cells of a grouped column are GridCaptionSection elements, and their
                    // ParentGroup is the group being labelled.
                    var element = (GridCaptionSection)e.TableCellIdentity.DisplayElement;
                    // The key joins the column mapping name and the group's IDs, so the same group
                    // under two grouped columns gets separate cache entries.
                    var key = string.Format("{0}:{1}", e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName, element.ParentGroup.UniqueGroupIdsToString());
                    string caption;
                    //if we already have part of caption text don't query database again
                    if (m_cachedGroupCaptions.TryGetValue(key, out caption))
                    {
                        // A cache hit skips the lookup queries and reuses the stored text, record
                        // count included.
                        e.Style.Text = caption;
                    }

                    else
                    {
                        //get the relationID
                        Guid relationID = (Guid)element.ParentGroup.GetFirstRecord().GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);
                        //get the part of caption string
                        string relationName = string.Empty;
                        // The group's relation ID is read from its first record, since all records
                        // in a group share the grouped value.
                        string columnName = e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName;
                        // These branches map the column name to its lookup collection; a column
                        // not matched here leaves relationName empty.
                        if (columnName == "SupervisorID")
                        {
                            var supervisor = LookupManagerEx.GetLookupValueList<EmployeeCollection>().FindByID(relationID);
                            // An unknown supervisor ID shows the NotAssigned resource instead of a
                            // name.
                            relationName = supervisor == null ? Resources.NotAssigned : supervisor.Name;
                        }
                        else if (columnName == Employee.Properties.SiteRefId.Name)
                        {
                            var site = LookupManagerEx.GetLookupValueList<SiteCollection>().FindByID(relationID);
                            // An unknown site ID also shows NotAssigned.
                            relationName = site == null ? Resources.NotAssigned : site.Name;
                        }
                        else if (columnName == "SecurityRoleRefId")
                        {
                            var role = LookupManagerEx.GetLookupValueList<SecurityRoleCollection>().FindByID(relationID);
                            // An unknown security role ID shows NotAssigned.
                            relationName = role == null ? Resources.NotAssigned : role.Name;
                        }
                        else if (columnName == "Country")
                        {
                            var country = LookupManagerEx.GetLookupValueList<CountryCollection>().FindByID(relationID);
                            // Unlike the other three, a missing country leaves the name empty
                            // rather than showing NotAssigned.
                            relationName = country != null ? country.Name : string.Empty;
                        }

                        //get the final string
                        e.Style.Text = string.Format("{0}: {1} - {2} {3}"
                                                     , e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name].HeaderText
                                                     , relationName
                                                     , element.ParentGroup.GetChildCount()
                                                     , element.ParentGroup.GetChildCount() == 1 ? Resources.Agent : Resources.Agents);

                        //cache the strings
                        m_cachedGroupCaptions.Add(key, e.Style.Text);
                    }

                    // The text reads "header: name - count" plus Resources.Agent when the count is
                    // 1 and Resources.Agents otherwise, for example "Supervisor: Smith - 3" plus
                    // Agents; Handled stops further default caption text.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        ///   Remove license info from the gird based on what is licensed
        ///   Also removes the localized values for the removed columns from the
        ///   dictionary
        /// </summary>
        protected override void HideNonLicensedColumns()
        {
            // Columns are taken out of the visible set and out of
            // mLicensedColumnDescriptionCollection, so they neither show nor keep localized
            // descriptions.
            base.HideNonLicensedColumns();

            GridVisibleColumnDescriptorCollection visibleColumns = groupingFilteredList.Grid.TableDescriptor.VisibleColumns;

            // IsFullTime is removed by FieldName while the columns below are removed by Name.
            if (!App.LicenseInfo.IsLicensedForContactCentreScheduling)
            {
                visibleColumns.Remove(Employee.Properties.IsFullTime.FieldName);
                mLicensedColumnDescriptionCollection.Remove(Employee.Properties.IsFullTime.FieldName);
            }

            // With logging control off, the login and security columns (username, password, role,
            // site) are hidden.
            if (!App.LoggingControlEnabled)
            {
                visibleColumns.Remove(Employee.Properties.Username.Name);
                visibleColumns.Remove(Employee.Properties.Password.Name);
                visibleColumns.Remove(Employee.Properties.SecurityRoleRefId.Name);
                visibleColumns.Remove(Employee.Properties.SiteRefId.Name);

                // Removed with the same keys as the visible columns above, so the two collections
                // stay in step.
                mLicensedColumnDescriptionCollection.Remove(Employee.Properties.Username.Name);
                mLicensedColumnDescriptionCollection.Remove(Employee.Properties.Password.Name);
                mLicensedColumnDescriptionCollection.Remove(Employee.Properties.SecurityRoleRefId.Name);
                mLicensedColumnDescriptionCollection.Remove(Employee.Properties.SiteRefId.Name);
            }
        }
        #endregion

        /// <summary>
        /// Acts on every selected record, not only the current record that set the menu item's
        /// visibility.
        /// </summary>
        private void markDeviceInactiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (SelectedRecord record in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                // Records that are not Employee objects are skipped.
                var dev = record.Record.GetData() as Employee;

                if (dev != null)
                {
                    // Only the property is set; nothing here saves it, and the data source change
                    // events mark the page dirty.
                    dev.IsActive = false;
                }
            }
        }

        /// <summary>
        /// The mirror of the handler above: every selected employee is set active.
        /// </summary>
        private void markDeviceActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (SelectedRecord record in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                // Non-employee records are skipped here too.
                var dev = record.Record.GetData() as Employee;

                if (dev != null)
                {
                    // This change goes through the same data source events as the inactive handler
                    // above.
                    dev.IsActive = true;
                }
            }
        }

        /// <summary>
        /// Keeps the entries whose key is among the valid options, in their original order; an
        /// empty options list returns an empty list.
        /// </summary>
        static List<KeyValuePair<T, string>> FilterContentsBy<T>(IEnumerable<KeyValuePair<T,string>> aContents, IList aValidOptions)
        {
            // IList.Contains compares with Equals, so boxed enum keys match boxed options of the
            // same enum value.
            return aContents.Where(aEntry => aValidOptions.Contains(aEntry.Key)).ToList();
        }

        /// <summary>
        /// Keeps the grid from grouping records by password.
        /// </summary>
        private void hideColumnsForGrouping()
        {
            var columns = groupingFilteredList.Grid.TableDescriptor.Columns;

            // Needs the Password column to be loaded already, so it runs after LoadColumns in
            // InitializeGrid.
            groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(columns[Employee.Properties.Password.Name]);
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base is always disposed, whether or not components exist.
            base.Dispose(disposing);
        }

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeCategoryPage));
            this.extendedContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.markDeviceInactiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markDeviceActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelContentContainer.SuspendLayout();
            this.extendedContextMenuStrip.SuspendLayout();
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
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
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
            // extendedContextMenuStrip
            // 
            resources.ApplyResources(this.extendedContextMenuStrip, "extendedContextMenuStrip");
            this.extendedContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markDeviceInactiveToolStripMenuItem,
            this.markDeviceActiveToolStripMenuItem});
            this.extendedContextMenuStrip.Name = "contextMenuStrip";
            this.extendedContextMenuStrip.Tag = "do not attach";
            // 
            // markDeviceInactiveToolStripMenuItem
            // 
            this.markDeviceInactiveToolStripMenuItem.Name = "markDeviceInactiveToolStripMenuItem";
            resources.ApplyResources(this.markDeviceInactiveToolStripMenuItem, "markDeviceInactiveToolStripMenuItem");
            this.markDeviceInactiveToolStripMenuItem.Click += new System.EventHandler(this.markDeviceInactiveToolStripMenuItem_Click);
            // 
            // markDeviceActiveToolStripMenuItem
            // 
            this.markDeviceActiveToolStripMenuItem.Name = "markDeviceActiveToolStripMenuItem";
            resources.ApplyResources(this.markDeviceActiveToolStripMenuItem, "markDeviceActiveToolStripMenuItem");
            this.markDeviceActiveToolStripMenuItem.Click += new System.EventHandler(this.markDeviceActiveToolStripMenuItem_Click);
            // 
            // EmployeeCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "EmployeeCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.extendedContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
