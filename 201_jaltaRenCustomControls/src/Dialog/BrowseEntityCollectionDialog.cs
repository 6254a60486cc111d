/*
 * A modal picker that shows an entity collection in a paged, filterable grid and returns the
 * entity the user chose. The constructors build one grid column per name and wire the grid's
 * selection, check, double-click, add-row and load events. They also cover the grid with a loading
 * panel until the grid reports it is ready or fails to load. A caller then supplies rows through a
 * SetDataSource overload, shows the dialog and reads GetSelectedRecord after an OK result.
 * Double-clicking a record, or adding one through the property page, stores it in EntityAdded and
 * closes with OK, and that stored entity takes priority over any grid selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.EventBroker;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.CustomControls.Dialog;

public class BrowseEntityCollectionDialog : Office2007Form
{
    /// <summary>
    /// Covers the whole client area while rows load. The GridReady and ErrorDuringLoad handlers
    /// remove it from Controls, and Dispose disposes it.
    /// </summary>
    private LoadingStatusPanel mLoadingStatusPanel = null;
    private System.ComponentModel.IContainer components;
    private KryptonButton buttonOk;
    private KryptonButton buttonCancel;
    private Panel panelBottom;
    /// <summary>
    /// Holds every row, and keeps the selection, checks, sort column and data source, which the
    /// dialog reads from it rather than keeping its own copies.
    /// </summary>
    private GroupingFilteredPagedList mGroupingFilteredPagedList;
    //---------------------------------------------------------------
    // The IEntity returned when the user has double-clicked on a row
    public IEntity EntityAdded { get; private set; }
    //---------------------------------------------------------------
    public UserControl PropertyPage { get; set; }
    //---------------------------------------------------------------
    public IEntity Entity { get; set; }
    //---------------------------------------------------------------
    public GroupingFilteredPagedList GroupingFilteredpagedList
    {
        get
        {
            return mGroupingFilteredPagedList;
        }
    }
    //---------------------------------------------------------------
    public bool DisableOkButtonWhenNothingChecked { get; set; }
    //---------------------------------------------------------------
    public string SortByColumnName
    {
        // Nothing is stored here; reads and writes go straight to the grid list.
        get
        {
            return mGroupingFilteredPagedList.SortByColumnName;
        }
        set
        {
            mGroupingFilteredPagedList.SortByColumnName = value;
        }
    }
    //---------------------------------------------------------------
    public BrowseEntityCollectionDialogInfo Info { get; private set; }
    //---------------------------------------------------------------
    public BrowseEntityCollectionDialog(string headerText, string[] columns, bool allowAdd, bool allowEdit, bool allowMultiSelect, UserControl propertypage, BrowseEntityCollectionDialogInfo info = default)
    {
        // Must run first, because every later line works on the grid list and buttons it creates.
        InitializeComponent();
        // While this is true, the OK button follows the number of checked entities in
        // mGroupingFilteredPagedList_CheckedEntitiesChanged; callers may change it after
        // construction.
        DisableOkButtonWhenNothingChecked = true;

        foreach (string name in columns)
        {
            // Each name serves as both the binding path into the entity (MappingName) and the
            // column name, and the header text is looked up in the resources under that name.
            var columnDescriptor = new GridColumnDescriptor();
            columnDescriptor.MappingName = name;
            columnDescriptor.Name = name;
            //-----------------------------------
            // This is a special case for call variables
            if (info.BusinessObjectType == typeof(CallVariable) && name == "DisplayName")
            {
                // For call variables, the DisplayName column takes the header stored for "Name";
                // for example, columns {"DisplayName","Value"} look up the resources "Name" and
                // "Value". A missing resource gives an empty header instead of null.
                columnDescriptor.HeaderText = Properties.Resources.ResourceManager.GetString(nameof(IEntity.Name)) ?? string.Empty;
            }
            else
            {
                columnDescriptor.HeaderText = Properties.Resources.ResourceManager.GetString(name) ?? string.Empty;
            }
            //-----------------------------------
            columnDescriptor.ReadOnly = !allowEdit;
            // Both flags follow allowEdit, so a read-only dialog also shows its record cells as
            // disabled.
            columnDescriptor.Appearance.AnyRecordFieldCell.Enabled = allowEdit;
            mGroupingFilteredPagedList.TableDescriptor.Columns.Add(columnDescriptor);
            // Every displayed column is also searched by the list's filter.
            mGroupingFilteredPagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
        }

        mGroupingFilteredPagedList.AllowMultiSelect = allowMultiSelect;
        // Overrides the page size of 0 set in InitializeComponent, so rows are shown 100 per page.
        mGroupingFilteredPagedList.PageSize = 100;
        // With checkboxes off, the selection handler drives the OK button, unless a caller turns
        // ShowCheckBoxes on through GroupingFilteredpagedList.
        mGroupingFilteredPagedList.ShowCheckBoxes = false;
        mGroupingFilteredPagedList.SynchronizeSelectedAndCheckedRecords = true;
        mGroupingFilteredPagedList.SelectionChanged += new GroupingFilteredPagedList.SenderHandler(mGroupingFilteredPagedList_SelectionChanged);
        mGroupingFilteredPagedList.CheckedEntitiesChanged += new GroupingFilteredPagedList.CheckedChangedHandler(mGroupingFilteredPagedList_CheckedEntitiesChanged);
        mGroupingFilteredPagedList.GroupingFilteredList.Grid.TableControl.CellDoubleClick += new GridCellClickEventHandler(TableControl_CellDoubleClick);
        Text = headerText;
        // OK starts disabled and is enabled only by the selection, check or double-click handlers.
        buttonOk.Enabled = false;
        //-------------------------
        mGroupingFilteredPagedList.GroupingFilteredList.ShowEditButton = allowEdit;
        // The edit button appears only when editing is allowed, and even then it starts disabled.
        mGroupingFilteredPagedList.GroupingFilteredList.EnableEditButton = false;
        mGroupingFilteredPagedList.GroupingFilteredList.EditRow += new EventHandler<EditRowEventArgs>(GroupingFilteredList_EditRow);
        mGroupingFilteredPagedList.GroupingFilteredList.ShowAddButton = allowAdd;
        mGroupingFilteredPagedList.GroupingFilteredList.AddRow += new EventHandler<AddRowEventArgs>(GroupingFilteredList_AddRow);
        // Both this handler and the error handler remove the loading panel, so the grid is
        // uncovered whether the load succeeds or fails.
        mGroupingFilteredPagedList.GridReady += new GroupingFilteredPagedList.SenderHandler(mGroupingFilteredPagedList_GridReady);
        mGroupingFilteredPagedList.ErrorDuringLoad += new GroupingFilteredPagedList.ErrorHandler(mGroupingFilteredPagedList_ErrorDuringLoad);
        //-------------------------
        PropertyPage = propertypage;
        // GroupingFilteredList_AddRow reads Info for the type whose property page it requests;
        // with a default or empty info, that type is null.
        Info = info;
        mLoadingStatusPanel = new LoadingStatusPanel();
        mLoadingStatusPanel.ProgressBar.Visible = false;
        this.Controls.Add(mLoadingStatusPanel);
        mLoadingStatusPanel.Dock = DockStyle.Fill;
        // The panel is added after the grid and the bottom panel, so BringToFront places it above
        // both until it is removed.
        mLoadingStatusPanel.BringToFront();
    }
    //---------------------------------------------------------------
    public BrowseEntityCollectionDialog(BrowseEntityCollectionDialogInfo info)
         : this(info.HeaderText, info.ColumnNames.ToArray(), info.AllowAdd, info.AllowEdit, info.AllowMultiSelect, null, info)
    {
        // Only this constructor requires a business object type, because the add-row handler
        // builds its event arguments from it.
        Debug.Assert(info.BusinessObjectType != null);
        //---------------------------------------------
        this.SortByColumnName = info.SortByColumnName;
        // Info is also set by the chained constructor. The other constructors pass an empty info,
        // where BusinessObjectType is null.
        this.Info = info;
    }
    //---------------------------------------------------------------
    public BrowseEntityCollectionDialog(string headerText, string[] columns, bool allowAdd, bool allowEdit, UserControl propertypage)
         : this(headerText, columns, allowAdd, allowEdit, false, propertypage, new BrowseEntityCollectionDialogInfo())
    {
    }
    //---------------------------------------------------------------
    public BrowseEntityCollectionDialog(string headerText, params string[] columns)
         : this(headerText, columns, false, false, false, null, new BrowseEntityCollectionDialogInfo())
    {
    }
    //---------------------------------------------------------------
    public void SetDataSource<T, C>(C entity)
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        // Passes an empty condition list to the overload that builds the query.
        SetDataSource<T, C>(entity, new List<WhereInfo>());
    }
    //---------------------------------------------------------------
    public void SetDataSource<T, C>(C entity, EntityCollection<T, C> aCollection)
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        // A null collection falls back to an empty condition list; otherwise the collection's own
        // conditions are reused on a fresh collection.
        SetDataSource<T, C>(entity, aCollection?.GetWhereInfos() ?? new List<WhereInfo>());
    }
    //---------------------------------------------------------------
    public void SetDataSource<T, C>(C entity, IEnumerable<WhereInfo> whereClause)
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        // A new, empty T only starts the query, and the result of Where with the given conditions
        // becomes the grid's data source. Entity is only stored for callers and is not read
        // anywhere else in this dialog.
        mGroupingFilteredPagedList.DataSource = new T().Where(whereClause);
        //---
        Entity = entity;
    }
    //---------------------------------------------------------------------
    public IEntity GetSelectedRecord()
    {
        // Priority order: an entity from a double-click or add-row first, then the first checked
        // entity in checkbox mode, then the first selected record. Null is returned when none of
        // these apply.
        if (EntityAdded != null)
        {
            return EntityAdded;
        }
        //--
        if (mGroupingFilteredPagedList.ShowCheckBoxes && mGroupingFilteredPagedList.CheckedEntities.Count > 0)
        {
            // Checked entities are held as IDs, so the first ID is mapped back to its grid record
            // before the data is read.
            return mGroupingFilteredPagedList.GetRecordFor(mGroupingFilteredPagedList.CheckedEntities[0]).GetData() as IEntity;
        }
        //--
        if (mGroupingFilteredPagedList.ShowCheckBoxes == false && mGroupingFilteredPagedList.SelectedRecords.Count > 0)
        {
            // The cast yields null when the row's data is not an IEntity.
            return mGroupingFilteredPagedList.SelectedRecords[0].Record.GetData() as IEntity;
        }
        //--
        return null;
    }
    //---
    #region Event Handlers
    //---
    private void BrowseEntityCollectionDialog_Load(object sender, EventArgs e)
    {
    }
    //---
    private void buttonOk_Click(object sender, EventArgs e)
    {
        // Setting DialogResult before Close makes a ShowDialog caller see OK.
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }
    //---
    private void buttonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Close();
    }
    //---
    private void GroupingFilteredList_EditRow(object sender, EditRowEventArgs e)
    {
    }
    //---
    // We are adding a row by clicking on + button. We need to bring property page for the type
    private void GroupingFilteredList_AddRow(object sender, AddRowEventArgs e)
    {
        // The type comes from Info, which stays null for the constructors that pass an empty info.
        var eventBrokerEventArgs = new GlobalEventEventArgs(Info.BusinessObjectType);
        // If the broker's handler puts a new entity into Data, the dialog treats it as the chosen
        // record and closes with OK; if Data stays null, the dialog stays open.
        EventBroker.Execute("event://EventBrokerTests/ShowPropertyPage", sender, eventBrokerEventArgs);
        if (eventBrokerEventArgs != null && eventBrokerEventArgs.Data != null)
        {
            EntityAdded = eventBrokerEventArgs.Data as IEntity;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
    //---
    private void TableControl_CellDoubleClick(object sender, GridCellClickEventArgs e)
    {
        var tableControl = mGroupingFilteredPagedList.GroupingFilteredList.Grid.TableControl;
        var currentRecord = mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.CurrentRecord;
        // Double-clicks on headers, captions or other cells that are not records are ignored, as
        // are double-clicks with no current record, so only a real row can pick an entity.
        if (currentRecord == null || tableControl.Model[e.RowIndex, e.ColIndex].TableCellIdentity.DisplayElement?.Kind != DisplayElementKind.Record)
        {
            return;
        }
        // The current record's data becomes EntityAdded, so GetSelectedRecord returns it ahead of
        // any selection.
        EntityAdded = ((Element)currentRecord.GetRecord()).GetData() as IEntity;
        buttonOk.Enabled = true;
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }
    //---------------------------------------------------------------------
    private void DataSourceContainer_Refreshed(object sender, RefreshEventArgs e)
    {
        // The clone is taken before Clear so the rows survive it. For example, with [A, B, C] and
        // OldEntity B at index 1, the item with RefreshedItemID is erased and OldEntity is
        // reinserted at index 1 before the list goes back to the grid; if OldEntity is absent, the
        // clone is reassigned unchanged.
        var entities = mGroupingFilteredPagedList.DataSource.Clone();
        mGroupingFilteredPagedList.DataSource.Clear();
        var index = entities.IndexOf(e.OldEntity);
        if (index != -1)
        {
            entities.Erase(e.RefreshedItemID);
            entities.Insert(index, e.OldEntity);
        }
        mGroupingFilteredPagedList.DataSource = entities;
    }
    //---------------------------------------------------------------------
    private void mGroupingFilteredPagedList_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
    {
        // With the flag set, OK is enabled only while at least one entity is checked; with it
        // cleared, any check change enables OK.
        buttonOk.Enabled = DisableOkButtonWhenNothingChecked ? mGroupingFilteredPagedList.CheckedEntities.Count > 0 : true;
    }
    //---------------------------------------------------------------------
    private void mGroupingFilteredPagedList_SelectionChanged(object aSender)
    {
        // In checkbox mode this handler leaves OK alone, so the check handler alone decides its
        // state.
        if (mGroupingFilteredPagedList.ShowCheckBoxes == false)
        {
            buttonOk.Enabled = mGroupingFilteredPagedList.GroupingFilteredList.Grid.Table.SelectedRecords.Count > 0;
        }
    }
    //---------------------------------------------------------------------
    private void mGroupingFilteredPagedList_ErrorDuringLoad(object aSender, Exception aError)
    {
        // Removing the panel on error as well keeps a failed load from leaving the grid hidden
        // behind it.
        lock (mGroupingFilteredPagedList)
        {
            Controls.Remove(mLoadingStatusPanel);
        }
    }
    //---------------------------------------------------------------------
    private void mGroupingFilteredPagedList_GridReady(object aSender)
    {
        lock (mGroupingFilteredPagedList)
        {
            Controls.Remove(mLoadingStatusPanel);
        }
    }
    //---
    #endregion
    //---------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        if (disposing)
        {
            // The panel is not in components, and once it is removed from Controls the form no
            // longer disposes it with its child controls, so it is disposed here.
            mLoadingStatusPanel?.Dispose();
        }
        base.Dispose(disposing);
    }
    //---------------------------------------------------------------------
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseEntityCollectionDialog));
        buttonOk = new KryptonButton();
        buttonCancel = new KryptonButton();
        panelBottom = new Panel();
        mGroupingFilteredPagedList = new GroupingFilteredPagedList();
        panelBottom.SuspendLayout();
        SuspendLayout();
        //---
        // buttonOk
        //---
        resources.ApplyResources(buttonOk, "buttonOk");
        buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        buttonOk.Name = "buttonOk";
        buttonOk.Values.Image = null;
        buttonOk.Values.ImageStates.ImageCheckedNormal = null;
        buttonOk.Values.ImageStates.ImageCheckedPressed = null;
        buttonOk.Values.ImageStates.ImageCheckedTracking = null;
        buttonOk.Values.Text = resources.GetString("buttonOk.Values.Text");
        buttonOk.Click += new EventHandler(buttonOk_Click);
        //---
        // buttonCancel
        //---
        resources.ApplyResources(buttonCancel, "buttonCancel");
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Values.Image = null;
        buttonCancel.Values.ImageStates.ImageCheckedNormal = null;
        buttonCancel.Values.ImageStates.ImageCheckedPressed = null;
        buttonCancel.Values.ImageStates.ImageCheckedTracking = null;
        buttonCancel.Values.Text = resources.GetString("buttonCancel.Values.Text");
        buttonCancel.Click += new EventHandler(buttonCancel_Click);
        //---
        // panelBottom
        //---
        resources.ApplyResources(panelBottom, "panelBottom");
        panelBottom.BackColor = System.Drawing.Color.Transparent;
        panelBottom.Controls.Add(buttonOk);
        panelBottom.Controls.Add(buttonCancel);
        panelBottom.Name = "panelBottom";
        //---
        // mGroupingFilteredPagedList
        //---
        resources.ApplyResources(mGroupingFilteredPagedList, "mGroupingFilteredPagedList");
        mGroupingFilteredPagedList.HeaderText = "Page Header";
        mGroupingFilteredPagedList.HeaderVisible = false;
        mGroupingFilteredPagedList.Name = "mGroupingFilteredPagedList";
        mGroupingFilteredPagedList.PageSize = 0;
        mGroupingFilteredPagedList.ShowCheckBoxes = false;
        mGroupingFilteredPagedList.SortByColumnName = null;
        //---
        // BrowseEntityCollectionDialog
        //---
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(mGroupingFilteredPagedList);
        Controls.Add(panelBottom);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "BrowseEntityCollectionDialog";
        ShowIcon = false;
        ShowInTaskbar = false;
        UseOffice2007SchemeBackColor = true;
        Load += new EventHandler(BrowseEntityCollectionDialog_Load);
        panelBottom.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
