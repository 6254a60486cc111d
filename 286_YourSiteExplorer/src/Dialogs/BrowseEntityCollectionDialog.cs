/*
 * Shows an entity collection in a paged, filterable, read-only grid so the user can pick one or
 * more entities, and can optionally add, edit or delete entries. The main constructor builds one
 * column per given name, wires the grid events and covers the form with a loading panel until the
 * grid reports that it is ready or failed. Callers then pass a filtered collection through
 * SetDataSource, show the dialog, and read GetSelectedRecord after it closes with OK. Adding and
 * editing open a PropertyForm over a DataPageBase editor, and the entity they return is kept in
 * EntityAdded, which takes priority over the grid selection. Every selection, check or load change
 * runs UpdateOKButtonAvailability to enable or disable the OK button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Common;
using jaltaRen.CustomControls.Types;
using RefreshEventArgs = YourSiteExplorer.ObjectModel.Types.RefreshEventArgs;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using Syncfusion.Linq;
using Syncfusion.Grouping;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.Dialogs
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class BrowseEntityCollectionDialog : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Overlay shown while the grid loads. It is docked to fill and brought to the front in the
        /// constructor, its progress bar is hidden, and it is removed and disposed by the GridReady
        /// or ErrorDuringLoad handler.
        /// </summary>
        readonly jaltaRen.CustomControls.LoadingStatusPanel mLoadingStatusPanel;

        #region Constructors
        /// <summary>
        /// Every other constructor chains here. getMappingName turns a display column name into the
        /// bound member name, and null means the column name is used as the mapping name.
        /// disableCloseOnRowDoubleClick decides whether the double-click handler is attached at
        /// all.
        /// </summary>
        public BrowseEntityCollectionDialog(string headerText, string[] columns, bool allowAdd, bool allowEdit, bool allowMultiSelect, DataPageBase propertypage, YourSiteExplorer.Controls.MenuAddControl addMenu, bool disableCloseOnRowDoubleClick = false, Func<string, string> getMappingName = null)
        {
            // Must run first, because it creates mGroupingFilteredPagedList, buttonOk and
            // pnlAddMenu, which every following line uses.
            InitializeComponent();

            // Both flags start true, so OK stays disabled until something is selected or checked.
            // They are read on each call of UpdateOKButtonAvailability, so a caller can clear them
            // after construction.
            DisableOkButtonWhenNothingChecked = true;
            DisableOkButtonWhenNothingSelected = true;
            DisableCloseOnRowDoubleClick = disableCloseOnRowDoubleClick;


            // Each name becomes a read-only column and is also added to the filter list, so the
            // filter searches every shown column. For example, columns {"Name","Address"} give two
            // columns that are both filterable.
            foreach (string col in columns)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor gridColumnDescriptor = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor
                {
                    MappingName = getMappingName == null ? col : getMappingName(col),
                    Name = col,
                    HeaderText = Properties.Resources.ResourceManager.GetString(col),
                    ReadOnly = true
                };
                // GetString returns null when the resource key is missing, so the raw column name
                // is used as the header and the gap is logged.
                if (gridColumnDescriptor.HeaderText == null)
                {
                    gridColumnDescriptor.HeaderText = col;
                    Logger.Log(this, Level.DevMonitoring, "BrowseEntityCollectionDialog - BrowseEntityCollectionDialog: Missing column header resource string for column {0}", col);
                }
                // Cells are disabled so the grid is only for selection; changes go through the
                // EditRow form.
                gridColumnDescriptor.Appearance.AnyRecordFieldCell.Enabled = false;
                mGroupingFilteredPagedList.TableDescriptor.Columns.Add(gridColumnDescriptor);
                mGroupingFilteredPagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptor);
            }

            mGroupingFilteredPagedList.AllowMultiSelect = allowMultiSelect;
            // Overrides the page size of 0 set in InitializeComponent with the application-wide
            // option.
            mGroupingFilteredPagedList.PageSize = App.Options.PageSize;
            mGroupingFilteredPagedList.ShowCheckBoxes = false;
            mGroupingFilteredPagedList.SynchronizeSelectedAndCheckedRecords = true;
            mGroupingFilteredPagedList.SelectionChanged += new jaltaRen.CustomControls.GroupingFilteredPagedList.SenderHandler(mGroupingFilteredPagedList_SelectionChanged);
            mGroupingFilteredPagedList.CheckedEntitiesChanged += new jaltaRen.CustomControls.GroupingFilteredPagedList.CheckedChangedHandler(mGroupingFilteredPagedList_CheckedEntitiesChanged);

            // The handler is attached only for the value the flag has here. Changing
            // DisableCloseOnRowDoubleClick later does not attach or detach it. UnhookEvents checks
            // the same flag to match this step.
            if (!DisableCloseOnRowDoubleClick)
            {
                mGroupingFilteredPagedList.GroupingFilteredList.Grid.TableControl.CellDoubleClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(TableControl_CellDoubleClick);
            }

            this.Text = headerText;
            // OK starts disabled and is re-evaluated once the grid is ready or the selection
            // changes.
            buttonOk.Enabled = false;

            mGroupingFilteredPagedList.GroupingFilteredList.ShowEditButton = allowEdit;
            // The edit button is shown when allowEdit is true, but it starts disabled.
            mGroupingFilteredPagedList.GroupingFilteredList.EnableEditButton = false;
            mGroupingFilteredPagedList.GroupingFilteredList.EditRow += new EventHandler<EditRowEventArgs>(GroupingFilteredList_EditRow);
            mGroupingFilteredPagedList.GroupingFilteredList.BeforeDelete += new EventHandler<BeforeDeleteEventArgs>(GroupingFilteredList_BeforeDelete);
            mGroupingFilteredPagedList.GroupingFilteredList.ShowAddButton = allowAdd;
            mGroupingFilteredPagedList.GroupingFilteredList.AddRow += new EventHandler<AddRowEventArgs>(GroupingFilteredList_AddRow);
            mGroupingFilteredPagedList.GridReady += new jaltaRen.CustomControls.GroupingFilteredPagedList.SenderHandler(mGroupingFilteredPagedList_GridReady);
            mGroupingFilteredPagedList.ErrorDuringLoad += new jaltaRen.CustomControls.GroupingFilteredPagedList.ErrorHandler(mGroupingFilteredPagedList_ErrorDuringLoad);
            // May be null. AddRow then skips its form, while EditRow creates an editor from the
            // default UI editor type of the clicked entity.
            PropertyPage = propertypage;
            // Added last and brought to front so it covers the grid and buttons until loading
            // ends.
            mLoadingStatusPanel = new jaltaRen.CustomControls.LoadingStatusPanel();
            mLoadingStatusPanel.ProgressBar.Visible = false;
            this.Controls.Add(mLoadingStatusPanel);
            mLoadingStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mLoadingStatusPanel.BringToFront();

            // Sorts by "Name" only when a column has exactly that name (a case-sensitive match).
            // Otherwise FirstOrDefault gives null and no sort column is set.
            mGroupingFilteredPagedList.SortByColumnName = columns.FirstOrDefault(ms=>ms.Equals("Name"));

            mGroupingFilteredPagedList.GroupingFilteredList.Grid.TableDescriptor.AllowEdit = false;
            mGroupingFilteredPagedList.GroupingFilteredList.AllowDragAndDropFromAnyCell = true;
            mGroupingFilteredPagedList.GroupingFilteredList.Grid.TableOptions.AllowDropDownCell = false;
            // The add menu is hosted in pnlAddMenu and fills it. AddRow shows the panel at the add
            // button's location, and it is hidden again on LostFocus or Leave.
            AddMenuControl = addMenu;
            if (AddMenuControl != null)
            {
                AddMenuControl.MenuItemClicked += new EventHandler<YourSiteExplorer.Controls.PropertyPageEventArgs>(BrowseEntityCollectionDialog_MenuItemClicked);
                pnlAddMenu.LostFocus += new EventHandler(pnlAddMenu_LostFocus);
                
                pnlAddMenu.Controls.Add(AddMenuControl);
                pnlAddMenu.Controls[0].Dock = DockStyle.Fill;
                
            }
        }
        
        /// <summary>
        /// Passes no add menu. The double-click close stays enabled and column names are used
        /// directly as mapping names.
        /// </summary>
        public BrowseEntityCollectionDialog(string headerText, string[] columns, bool allowAdd, bool allowEdit, bool allowMultiSelect, DataPageBase propertypage) : this(headerText, columns, allowAdd, allowEdit, allowMultiSelect, propertypage,null)
        {
        }

        /// <summary>
        /// Starts with no property page, then creates one from the default UI editor type of
        /// info.BusinessObjectType when there is one. The as-cast leaves PropertyPage null if the
        /// instance is not a DataPageBase. SortByColumnName then replaces the "Name" default, even
        /// when the value is null.
        /// </summary>
        public BrowseEntityCollectionDialog(BrowseEntityCollectionDialogInfo info) : this(info.HeaderText, info.ColumnNames.ToArray(), info.AllowAdd, info.AllowEdit, info.AllowMultiSelect, null)
        {
            if (info.BusinessObjectType != null)
            {
                var uieditorType = App.GetDefaultUIEditorTypeFor(info.BusinessObjectType);
                if (uieditorType != null)
                {
                    PropertyPage = Activator.CreateInstance(uieditorType) as DataPageBase;
                }
            }
            SortByColumnName = info.SortByColumnName;
            Info = info;
        }

        /// <summary>
        /// Single-select variant.
        /// </summary>
        public BrowseEntityCollectionDialog(string headerText, string[] columns, bool allowAdd, bool allowEdit, DataPageBase propertypage) : this(headerText, columns, allowAdd, allowEdit, false, propertypage)
        {          
        }

        /// <summary>
        /// Browse-only variant: no add, no edit, single-select, no property page.
        /// </summary>
        public BrowseEntityCollectionDialog(string headerText, string[] columns) : this(headerText, columns, false, false, false, null)
        {
        } 
        #endregion Constructors

        /// <summary>
        /// Called from Dispose so the grid, add menu and panel no longer call back into this form.
        /// </summary>
        protected void BeforeDispose()
        {
            UnhookEvents();
        }
        /// <summary>
        /// Removes each handler the constructor attached. A new delegate built from the same method
        /// and target compares equal, so -= removes the original. The Grid null check and the
        /// DisableCloseOnRowDoubleClick check mirror the conditions used when attaching.
        /// </summary>
        void UnhookEvents()
        {
            mGroupingFilteredPagedList.SelectionChanged -= new jaltaRen.CustomControls.GroupingFilteredPagedList.SenderHandler(mGroupingFilteredPagedList_SelectionChanged);
            mGroupingFilteredPagedList.CheckedEntitiesChanged -= new jaltaRen.CustomControls.GroupingFilteredPagedList.CheckedChangedHandler(mGroupingFilteredPagedList_CheckedEntitiesChanged);
            var groupingFilteredList = mGroupingFilteredPagedList.GroupingFilteredList;
            groupingFilteredList.EditRow -= new EventHandler<EditRowEventArgs>(GroupingFilteredList_EditRow);
            if (groupingFilteredList.Grid != null && !DisableCloseOnRowDoubleClick)
            {
                groupingFilteredList.Grid.TableControl.CellDoubleClick -= new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(TableControl_CellDoubleClick);
            }
            groupingFilteredList.BeforeDelete -= new EventHandler<BeforeDeleteEventArgs>(GroupingFilteredList_BeforeDelete);
            groupingFilteredList.AddRow -= new EventHandler<AddRowEventArgs>(GroupingFilteredList_AddRow);
            mGroupingFilteredPagedList.GridReady -= new jaltaRen.CustomControls.GroupingFilteredPagedList.SenderHandler(mGroupingFilteredPagedList_GridReady);
            mGroupingFilteredPagedList.ErrorDuringLoad -= new jaltaRen.CustomControls.GroupingFilteredPagedList.ErrorHandler(mGroupingFilteredPagedList_ErrorDuringLoad);
            if (AddMenuControl != null)
            {
                AddMenuControl.MenuItemClicked -= new EventHandler<YourSiteExplorer.Controls.PropertyPageEventArgs>(BrowseEntityCollectionDialog_MenuItemClicked);
                pnlAddMenu.LostFocus -= new EventHandler(pnlAddMenu_LostFocus);
            }
        }

        /// <summary>
        /// Raises this dialog's own BeforeDelete with fresh args so subscribers can cancel; the
        /// incoming e is left untouched. If not cancelled, the user confirms with custom or default
        /// text, and each selected record is then removed from the grid and from the collection
        /// bound to it.
        /// </summary>
        private void GroupingFilteredList_BeforeDelete(object sender, jaltaRen.CustomControls.Types.BeforeDeleteEventArgs e)
        {
            var newe = new BeforeDeleteEventArgs();
            this.OnBeforeDeleteRow(sender, newe);      
            if(!newe.Cancel)
            {
                DialogResult result = MessageBox.Show(CustomWarningDeletionMessage ?? Properties.Resources.WarningDeviceDeletionMessage, CustomWarningDeletionCaption ?? Properties.Resources.WarningDeviceDeletionCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.OK && mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.SelectedRecords != null)
                {
                    try
                    {
                        // The grid's DataSource is the collection set by SetDataSource, cast here
                        // so deletions reach the entity collection too.
                        IEntityCollection lCollection = (IEntityCollection)mGroupingFilteredPagedList.GroupingFilteredList.Grid.DataSource;
                        mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.SelectedRecords.ForEach((SelectedRecord record) =>
                        {
                            // The entity is read before record.Delete removes the row, so the
                            // collection delete still has it.
                            IEntity device = ((record.Record.GetRecord().GetData()) as IEntity);
                            record.Record.Delete();
                            lCollection.Delete(device);

                            
                        });
                    }
                    catch (WorkLoadDeleteException ex)
                    {
                        // A WorkLoadDeleteException stops the loop at that record, leaves records
                        // already deleted as they are, and shows the message. Other exceptions are
                        // not caught here.
                        MessageBox.Show(ex.Message, Properties.Resources.WorkLoadDeleteErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Runs after a delete or a caught failure. Lookups are refreshed and OK is
                    // re-evaluated, since the selection may now be empty.
                    LookUpManager.RefreshAll();
                    this.UpdateOKButtonAvailability();
                }
            }

        }

        /// <summary>
        /// All SetDataSource overloads end in the one taking a where clause; this one passes no
        /// filter.
        /// </summary>
        public void SetDataSource<T, C>(C entity) where C : Entity<C> where T : EntityCollection<T, C>, new()
        {
            this.SetDataSource<T, C>(entity, new List<WhereInfo>());
        }

        /// <summary>
        /// Reuses the where infos of the given collection, or no filter when it is null.
        /// </summary>
        public void SetDataSource<T,C>(C entity,EntityCollection<T, C> aCollection) where C : Entity<C> where T : EntityCollection<T, C>, new()
        {
            this.SetDataSource<T, C>(entity, aCollection == null? new List<WhereInfo>() : aCollection.GetWhereInfos());
        }

        /// <summary>
        /// A new empty T, filtered by the where clause, becomes the grid source. The entity is kept
        /// as Entity, which AddRow uses as the new object's type and starting data.
        /// </summary>
        public void SetDataSource<T, C>(C entity, IEnumerable<WhereInfo> whereClause) where C : Entity<C> where T : EntityCollection<T, C>, new()
        {
            mGroupingFilteredPagedList.DataSource = new T().Where(whereClause);
            this.Entity = entity;
        }

        /// <summary>
        /// Raised before the delete confirmation; setting Cancel skips both the prompt and the
        /// delete.
        /// </summary>
        public event EventHandler<jaltaRen.CustomControls.Types.BeforeDeleteEventArgs> BeforeDelete;

        /// <summary>
        /// Set by add, edit, add-menu and double-click. GetSelectedRecord returns it before any
        /// grid selection.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IEntity EntityAdded { get; private set; }

        public YourSiteExplorer.Controls.MenuAddControl AddMenuControl { get; set; }

        public DataPageBase PropertyPage { get; set; }

        /// <summary>
        /// Context entity for AddRow. AddRow may replace it with a fresh instance of the same type.
        /// </summary>
        public IEntity Entity { get; set;  }


        public jaltaRen.CustomControls.GroupingFilteredPagedList GroupingFilteredpagedList
        {
            get
            {
                return mGroupingFilteredPagedList;
            }
        }

        public bool DisableOkButtonWhenNothingChecked { get; set; }
        public bool DisableOkButtonWhenNothingSelected { get; set; }

        public string SortByColumnName
        {
            get
            {
                return mGroupingFilteredPagedList.SortByColumnName;
            }
            set
            {
                mGroupingFilteredPagedList.SortByColumnName = value;
            }
        }

        /// <summary>
        /// Write-only; shows and enables the delete button together.
        /// </summary>
        public bool EnableDelete
        {
            set
            {
                mGroupingFilteredPagedList.GroupingFilteredList.ShowDeleteButton = value;
                mGroupingFilteredPagedList.GroupingFilteredList.EnableDeleteButton = value;
            }
        }
        /// <summary>
        /// When null, the default device-deletion message and caption resources are used.
        /// </summary>
        public string CustomWarningDeletionMessage { get; set; }
        public string CustomWarningDeletionCaption { get; set; }

        /// <summary>
        /// Write-only; shows and enables the add button together.
        /// </summary>
        public bool EnableAdd
        {
            set
            {
                mGroupingFilteredPagedList.GroupingFilteredList.ShowAddButton = value;
                mGroupingFilteredPagedList.GroupingFilteredList.EnableAddButton = value;
            }
        }


        public bool DisableCloseOnRowDoubleClick { get; set; }

        public BrowseEntityCollectionDialogInfo Info { get; private set; }

        /// <summary>
        /// Returns EntityAdded if set. Otherwise, in checkbox mode it returns the first checked
        /// entity, and otherwise the first selected record; null when none. Only one entity is
        /// returned even with multi-select.
        /// </summary>
        public IEntity GetSelectedRecord()
        {
            if (this.EntityAdded != null)
            {
                return this.EntityAdded;
            }
            else if (mGroupingFilteredPagedList.ShowCheckBoxes && mGroupingFilteredPagedList.CheckedEntities.Count > 0)
            {
              return mGroupingFilteredPagedList.GetRecordFor(mGroupingFilteredPagedList.CheckedEntities[0]).GetData() as IEntity;
            }
            else if (!mGroupingFilteredPagedList.ShowCheckBoxes && mGroupingFilteredPagedList.SelectedRecords.Count > 0)
            {
                return mGroupingFilteredPagedList.SelectedRecords[0].Record.GetData() as IEntity;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards the delete notification to BeforeDelete subscribers with the caller's sender
        /// and args.
        /// </summary>
        protected void OnBeforeDeleteRow(object sender, jaltaRen.CustomControls.Types.BeforeDeleteEventArgs e)
        {
            BeforeDelete.Fire(sender,e);
        }

        #region Event Handlers
        void BrowseEntityCollectionDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// OK and Cancel set DialogResult before closing so the ShowDialog caller sees it.
        /// </summary>
        void buttonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Binds the menu's entity to its property page and edits it in a modal PropertyForm. On OK
        /// the result becomes EntityAdded and this dialog closes with OK.
        /// </summary>
        void BrowseEntityCollectionDialog_MenuItemClicked(object sender, YourSiteExplorer.Controls.PropertyPageEventArgs e)
        {
            e.PropertyPage.DataSourceContainer = new BusinessObjectContainer(e.Entity);

            using (PropertyForm propForm = new PropertyForm(e.PropertyPage))
            {
                if (propForm.ShowDialog() == DialogResult.OK)
                {
                    this.EntityAdded = propForm.PropertyControl.DataSource;
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }           
        }

        /// <summary>
        /// The new entity's type comes from the first grid record, otherwise from Entity, otherwise
        /// it stays null. The page is disposed after each use, so a disposed page is recreated from
        /// that type. On OK in multi-select mode, the result is appended to the grid collection and
        /// checked while the dialog stays open; in single-select mode the dialog closes with OK.
        /// </summary>
        void GroupingFilteredList_AddRow(object sender, AddRowEventArgs e)
        {
            Type type = null;

            if (mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.Records != null && mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.Records.Count >= 1)
            {
                type = ((mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.Records[0].GetRecord().GetData()) as IEntity)?.GetType();
            }
            else if (Entity != null)
            {
                type = Entity.GetType();
            }

            if (PropertyPage != null)
            {
                if (PropertyPage.IsDisposed)
                {
                    var uieditorType = type == null ? null : App.GetDefaultUIEditorTypeFor(type);
                    if (uieditorType != null)
                    {
                        PropertyPage = (DataPageBase)Activator.CreateInstance(uieditorType);
                    }
                }
                // A saved context entity is replaced with a fresh instance of the same type, so
                // the form creates a new object instead of editing the existing one.
                if (this.Entity != null && !this.Entity.IsNew)
                {
                    this.CreateNewTypeInstance(type);
                }



                PropertyPage.DataSourceContainer = new BusinessObjectContainer(Entity); 
                using (PropertyForm propForm = new PropertyForm(this.Text, PropertyPage))
                {
                    if (propForm.ShowDialog() == DialogResult.OK)
                    {
                        // Resets the lookup cache after a save so later lookups see the new
                        // entity.
                        jaltaRen.Configuration.BusinessObjects.LookupManagerEx.Reset();
                        this.EntityAdded = propForm.PropertyControl.DataSource;
                        if (mGroupingFilteredPagedList.AllowMultiSelect)
                        {
                            var lmCollection = (IEntityCollection)mGroupingFilteredPagedList.GroupingFilteredList.Grid.DataSource;
                            lmCollection.Add(this.EntityAdded);

                            this.mGroupingFilteredPagedList.CheckEntity(EntityAdded.ID);
                        }
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                            Close();
                        }
                    }
                }
                PropertyPage.Dispose();
            }
            // When an add menu exists, its panel is shown over the add button and focused so
            // LostFocus can hide it.
            if(this.AddMenuControl != null)
            {
                this.pnlAddMenu.Location = mGroupingFilteredPagedList.GroupingFilteredList.AddButtonLocation;
                this.pnlAddMenu.Visible = true;
                this.pnlAddMenu.Focus();
            }
        }



        /// <summary>
        /// Looks for a public static parameterless New on the base type; FlattenHierarchy also
        /// finds inherited statics. For a type declared as Foo : Entity&lt;Foo&gt;, the lookup runs
        /// on Entity&lt;Foo&gt;. If no such method is found, Entity is left unchanged, and a result
        /// that is not an IEntity makes Entity null.
        /// </summary>
        void CreateNewTypeInstance(Type deviceType)
        {
            var methodInfo = deviceType.BaseType.GetMethod("New", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, Type.EmptyTypes, null);
            if(methodInfo != null)
            {
                this.Entity = (methodInfo.Invoke(null, null) as IEntity);
            }

        }

        /// <summary>
        /// Edits the current record in a modal PropertyForm, creating the editor from the record's
        /// type if the page is missing or disposed, and returns when no editor type exists. On OK
        /// in multi-select mode the source is reloaded and the edited entity is checked; in
        /// single-select mode the dialog closes with OK.
        /// </summary>
        void GroupingFilteredList_EditRow(object sender, EditRowEventArgs e)
        {
            var businessObject = ((mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.CurrentRecord.GetRecord().GetData()) as IEntity);
            if (PropertyPage == null || PropertyPage.IsDisposed)
            {
                var uieditorType = App.GetDefaultUIEditorTypeFor(businessObject.GetType());
                if (uieditorType != null)
                {
                    PropertyPage = (DataPageBase)Activator.CreateInstance(uieditorType);
                }
            }
            if (PropertyPage == null)
            {
                return;
            }


            PropertyPage.DataSourceContainer = new BusinessObjectContainer(businessObject); 
            // Subscribed only while the form is open, so a refresh inside the form updates this
            // grid; it is removed before the page is disposed.
            PropertyPage.DataSourceContainer.Refreshed += new EventHandler<RefreshEventArgs>(DataSourceContainer_Refreshed);
            using (PropertyForm propForm = new PropertyForm(this.Text, PropertyPage))
            {
                if (propForm.ShowDialog() == DialogResult.OK)
                {
                    this.EntityAdded = propForm.PropertyControl.DataSource;
                    if (mGroupingFilteredPagedList.AllowMultiSelect)
                    {
                        mGroupingFilteredPagedList.DataSource.Load();

                        this.mGroupingFilteredPagedList.CheckEntity(EntityAdded.ID);
                    }
                    else
                    {
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            PropertyPage.DataSourceContainer.Refreshed -= new EventHandler<RefreshEventArgs>(DataSourceContainer_Refreshed);
            PropertyPage.Dispose();
        }

        /// <summary>
        /// Double-click picks the current record as EntityAdded and closes with OK. With no current
        /// record nothing happens.
        /// </summary>
        void TableControl_CellDoubleClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            if (mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.CurrentRecord != null)
            {
                this.EntityAdded = mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.CurrentRecord.GetRecord().GetData() as IEntity;
                this.buttonOk.Enabled = true;
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }



        /// <summary>
        /// Clones the list, empties the live source, and in the copy erases the item with
        /// RefreshedItemID and inserts OldEntity at the index OldEntity had. For example, an entity
        /// at index 2 stays at 2. If OldEntity is not found, the copy is reassigned unchanged; the
        /// reassignment rebinds the grid.
        /// </summary>
        void DataSourceContainer_Refreshed(object sender, RefreshEventArgs e)
        {
            var tempCollection = mGroupingFilteredPagedList.DataSource.Clone();
            mGroupingFilteredPagedList.DataSource.EraseAll();
            var index = tempCollection.IndexOf(e.OldEntity);
            if (index != -1)
            {
                tempCollection.Erase(e.RefreshedItemID);
                tempCollection.Insert(index, e.OldEntity);
            }

            mGroupingFilteredPagedList.DataSource = tempCollection;
        }


        /// <summary>
        /// Checks and selection both feed the OK state, so each change re-evaluates it.
        /// </summary>
        void mGroupingFilteredPagedList_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            this.UpdateOKButtonAvailability();
        }

        void mGroupingFilteredPagedList_SelectionChanged(object aSender)
        {
            this.UpdateOKButtonAvailability();
        }

        /// <summary>
        /// On a load failure the overlay is removed so the form can still be used or cancelled. The
        /// lock on the list serializes this with GridReady, which does the same removal.
        /// </summary>
        void mGroupingFilteredPagedList_ErrorDuringLoad(object aSender, Exception aError)
        {
            lock (mGroupingFilteredPagedList)
            {
                this.Controls.Remove(mLoadingStatusPanel);
                mLoadingStatusPanel.Dispose();
            }
        }

        /// <summary>
        /// Removes the overlay once data is shown, then sets the OK state for the initial
        /// selection.
        /// </summary>
        void mGroupingFilteredPagedList_GridReady(object aSender)
        {
            lock (mGroupingFilteredPagedList)
            {
                this.Controls.Remove(mLoadingStatusPanel);
                mLoadingStatusPanel.Dispose();
            }
            this.UpdateOKButtonAvailability();
        }

        /// <summary>
        /// In checkbox mode OK depends on the checked count, otherwise on the selected-record
        /// count. For example, with checkboxes off, DisableOkButtonWhenNothingSelected true and 0
        /// rows selected, OK is disabled; with that flag false, OK is always enabled.
        /// </summary>
        void UpdateOKButtonAvailability()
        {
            if (mGroupingFilteredPagedList.ShowCheckBoxes)
                buttonOk.Enabled = !this.DisableOkButtonWhenNothingChecked || mGroupingFilteredPagedList.CheckedEntities.Count > 0;
            else if (!mGroupingFilteredPagedList.ShowCheckBoxes)
                buttonOk.Enabled = !this.DisableOkButtonWhenNothingSelected || mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0;
        }
        #endregion

        /// <summary>
        /// Hides the add menu once it loses focus, as the Leave handler does.
        /// </summary>
        void pnlAddMenu_LostFocus(object sender, EventArgs e)
        {
            this.pnlAddMenu.Visible = false;
        }

        void BrowseEntityCollectionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        
        }

        private void pnlAddMenu_Leave(object sender, EventArgs e)
        {
            this.pnlAddMenu.Visible = false;
        }
        #region Dispose and Implementation details

        /// <summary>
        /// Unhooks event handlers through BeforeDispose whatever the value of disposing, then lets
        /// the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            BeforeDispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseEntityCollectionDialog));
            this.buttonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.mGroupingFilteredPagedList = new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.pnlAddMenu = new System.Windows.Forms.Panel();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.buttonOk.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Values.Image")));
            this.buttonOk.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonOk.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonOk.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonOk.Values.Text = resources.GetString("buttonOk.Values.Text");
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.buttonCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Values.Image")));
            this.buttonCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonCancel.Values.Text = resources.GetString("buttonCancel.Values.Text");
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.buttonOk);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Name = "panelBottom";
            //
            // mGroupingFilteredPagedList
            // 
            resources.ApplyResources(this.mGroupingFilteredPagedList, "mGroupingFilteredPagedList");
            this.mGroupingFilteredPagedList.HeaderText = "Page Header";
            this.mGroupingFilteredPagedList.HeaderVisible = false;
            this.mGroupingFilteredPagedList.Name = "mGroupingFilteredPagedList";
            this.mGroupingFilteredPagedList.PageSize = 0;
            this.mGroupingFilteredPagedList.ShowCheckBoxes = false;
            this.mGroupingFilteredPagedList.SortByColumnName = null;
            // 
            // pnlAddMenu
            // 
            resources.ApplyResources(this.pnlAddMenu, "pnlAddMenu");
            this.pnlAddMenu.Name = "pnlAddMenu";
            this.pnlAddMenu.Leave += new System.EventHandler(this.pnlAddMenu_Leave);
            //
            // BrowseEntityCollectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddMenu);
            this.Controls.Add(this.mGroupingFilteredPagedList);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowseEntityCollectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.UseOffice2007SchemeBackColor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BrowseEntityCollectionDialog_FormClosing);
            this.Load += new System.EventHandler(this.BrowseEntityCollectionDialog_Load);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code

        IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonOk;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonCancel;
        private Panel panelBottom;
        /// <summary>
        /// The paged grid at the centre of this dialog; the constructor configures its columns,
        /// paging and events after InitializeComponent creates it.
        /// </summary>
        private jaltaRen.CustomControls.GroupingFilteredPagedList mGroupingFilteredPagedList;
        /// <summary>
        /// Hosts AddMenuControl. It is hidden until AddRow shows it and hidden again on LostFocus
        /// or Leave.
        /// </summary>
        private System.Windows.Forms.Panel pnlAddMenu;
        #endregion Dispose and Implementation details
    }
}
