/*
 * Shows extensions, minus those of agent type, in the inherited grouping grid, and adapts it to
 * the current license, its group captions, its lookup cells and its context menu. LoadState and
 * ResetState put a fresh ExtensionCollection in m_collection, and PopulateGrid narrows it with a
 * Where filter before the base class fills the grid. InitializeGrid, LoadColumns,
 * HideNonLicensedColumns and DisplayColumns each call the base first and then remove or add
 * columns by license. Lookup cells for the media-server columns are registered when a background
 * load finishes; the computer, callflow and type cells are registered at once. Four context-menu
 * items change IsActive or IsMitaiEnabled on every selected record.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla.Validation;
using ComponentFactory.Krypton.Toolkit;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools.GridBar;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Routing.Common;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using Syncfusion.Grouping;
using System.Resources;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Application.Data;

#endregion

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class ExtensionCategoryPage : CategoryPageBase
    {
        #region Initialization
        /// <summary>
        /// The designer code creates the four menu items and wires their Click handlers;
        /// InitializeContextMenu later moves them into the grid's own context menu.
        /// </summary>
        public ExtensionCategoryPage()
            : base()
        {
            InitializeComponent();

        }


        #endregion


        #region Overridden Methods

        public override Guid ID
        {
            get { return App.ExtensionCategoryIdentifier; }
        }

        public override void LoadState()
        {
            // Binding is suspended before the new collection is assigned and before base.LoadState
            // runs.
            BindingSuspended = true;
            m_collection = new ExtensionCollection();

            base.LoadState();
        }

        public override void ResetState()
        {
            // The base reset runs first; a new, unfiltered collection then replaces the old one,
            // so the next PopulateGrid filters from scratch.
            base.ResetState();
            m_collection = new ExtensionCollection();         
        }

        public override void PageLoad()
        {
            // Set before base.PageLoad, so the import button flag is already in place when the
            // base page load runs.
            groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        #endregion

        #region Overrides

        protected override void PopulateGrid()
        {
            // Keeps only extensions whose ExtType is not ExtensionType.Agent, with the condition
            // wrapped in a begin/end group. The result replaces m_collection, which
            // base.PopulateGrid then uses.
            m_collection = m_collection.Where(new List<WhereInfo>
                                              {
                                                  WhereInfo.BeginGroup(),
                                                  new WhereInfo(Extension.Properties.ExtType, new List<Object> {ExtensionType.Agent},
                                                                CriteriaOperator.NotEqual),
                                                  WhereInfo.EndGroup()
                                              });

            base.PopulateGrid();
        }

        public override void DisplayColumns(DisplayLayout displayLayout)
        {
            base.DisplayColumns(displayLayout);

            // Without an IVR license, the computer and callflow columns are taken out of the
            // visible columns after the base has applied the layout.
            if (App.LicenseInfo.IsLicensedForIVR == false)
            {
                groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("ComputerRefID");
                groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("CallflowRefId");
            }
        }

        protected override void HideNonLicensedColumns()
        {
            base.HideNonLicensedColumns();
            // IsCosted stays only if at least one of Business Reporter or Call Accounting is
            // licensed. It is also dropped from mLicensedColumnDescriptionCollection, not just
            // from the visible columns.
            if (!App.LicenseInfo.IsLicensedForBusinessReporter && !App.LicenseInfo.IsLicensedForCallAccounting)
            {
                groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("IsCosted");
                mLicensedColumnDescriptionCollection.Remove("IsCosted");
            }
        }

        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);
            // Only group caption cells are rewritten, and only when grouping by one of the four
            // reference-id columns. Every other cell keeps the base styling.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell)
            {
                if (e.TableCellIdentity.GroupedColumn != null && e.TableCellIdentity.GroupedColumn.FieldDescriptor != null)
                {
                    if (
                       e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("MediaServerRefId")
                          || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("FailOverMediaServerRefId")
                          || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("ComputerRefID")
                          || e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("CallflowRefId")
                       )
                    {
                        var groupCaption = e.TableCellIdentity.DisplayElement as GridCaptionSection;
                        var groupedRows = groupCaption.ParentSection as GridGroupsDetails;
                        // Every record in a group shares the grouped value, so the first record's
                        // Guid identifies the entity for the whole group.
                        var deviceId = (Guid)groupCaption.ParentGroup.GetFirstRecord().GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);
                        string entityName = string.Empty;
                        String columnName = e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName;

                        if (columnName.Equals("MediaServerRefId") || columnName.Equals("FailOverMediaServerRefId"))
                        {
                            // Guid.Empty shows the NotAssigned text. Primary and failover
                            // media-server ids are both resolved against the media-only
                            // media-server list.
                            entityName = deviceId == Guid.Empty ? Resources.NotAssigned : jaltaRen.Configuration.BusinessObjects.LookupManagerExtensions.FindNameByID(LookupManagerEx.GetMediaServerBaseLookupList(LookUpManager.MediaServerDevicesMediaOnly), deviceId);
                        }
                        else if (columnName.Equals("ComputerRefID"))
                        {
                            // A new ComputerCollection is built each time such a caption cell is
                            // styled, and the name is looked up in it.
                            entityName = deviceId == Guid.Empty ? Resources.NotAssigned : jaltaRen.Configuration.BusinessObjects.LookupManagerExtensions.FindNameByID(LookupManagerEx.GetLookupValueList(new ComputerCollection()), deviceId);
                        }
                        else if (columnName.Equals("CallflowRefId"))
                        {
                            entityName = deviceId == Guid.Empty ? Resources.NotAssigned : jaltaRen.Configuration.BusinessObjects.LookupManagerExtensions.FindNameByID(LookupManagerEx.GetLookupValueList(new CallflowCollection()), deviceId);
                        }                        

                        // With header text H, resolved name N and three records in the group, the
                        // caption reads "H: N - 3 " followed by Resources.Extensions. With one
                        // record it uses the singular Resources.Extension.
                        e.Style.Text = string.Format("{0}: {1} - {2} {3}",
                                                        e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name].HeaderText,
                                                        entityName,
                                                        groupCaption.ParentGroup.GroupTypedListRecords.Count,
                                                        groupCaption.ParentGroup.GroupTypedListRecords.Count == 1 ? Resources.Extension : Resources.Extensions);
                        // Marked handled once the caption text is set.
                        e.Handled = true;

                    }
                }
            }
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // Column setup runs only on the first initialization, before the page is loaded and
            // before the grid has a data source.
            if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
            {
                // The try/finally makes sure EndUpdate runs even if column setup throws, so the
                // grid does not stay frozen in update mode.
                groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    LoadColumns();
                    // The Reporting column is added to the columns the search toolbar filters on.
                    AddColumnsToSearchOn(
                        groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]
                    );

                    groupingFilteredList.ShowGroupByToolBar = true;
                    groupingFilteredList.ShowSearchToolBar = true;

                    groupingFilteredList.Grid.TableDescriptor.Name = Resources.Extensions;

                    // NoAction leaves a record where it is when its sort value changes, rather
                    // than moving it at once.
                    groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.NoAction;
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new Extension is added to the data source before the base adds the grid row at
            // pos.
            DataSourceContainer.DataSource.Add(Extension.New());
            base.AddRowToGrid(pos);
        }

        protected override void OnAfterDeleteRows()
        {
            base.OnAfterDeleteRows();
            // License allocation info is refreshed only after the base deletion has finished.
            App.LicenseInfo.RefreshAllocationInfo();
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();

            // These are the same item instances the designer put in extendedContextMenuStrip; here
            // they are added to the grid's context menu.
            GridContextMenu.Items.AddRange(new ToolStripItem[] { markDeviceInactiveToolStripMenuItem,
                                                                 markDeviceActiveToolStripMenuItem,
                                                                 enableMitaiToolStripMenuItem,
                                                                 disableMitaiToolStripMenuItem
                                                                });            
        }

        protected override void GridContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            base.GridContextMenuStripOpening(sender, e);
            // Visibility follows only the current record, but the click handlers act on every
            // selected record. Each pair shows exactly one of its two items.
            if (groupingFilteredList.Grid.Table.CurrentRecord != null)
            {
                var extension = groupingFilteredList.Grid.Table.CurrentRecord.GetData() as Extension;
                if (extension != null)
                {
                    markDeviceInactiveToolStripMenuItem.Visible = extension.IsActive;
                    markDeviceActiveToolStripMenuItem.Visible = !extension.IsActive;

                    enableMitaiToolStripMenuItem.Visible = !extension.IsMitaiEnabled;
                    disableMitaiToolStripMenuItem.Visible = extension.IsMitaiEnabled;
                }
            }
        }

        protected override void LoadColumns()
        {
            base.LoadColumns();
            // PreviousOwner is looked up before the failover column is removed. If the column is
            // missing, the lookup gives null and the search step is skipped.
            GridColumnDescriptor previousOwnerDescriptor = groupingFilteredList.Grid.TableDescriptor.Columns["PreviousOwner"];

            // The failover media-server column is removed when resiliency is not licensed or when
            // the edition is Workgroup.
            if (!App.LicenseInfo.IsLicensedForResiliency || App.LicenseInfo.IsWorkgroupEdition)
            {
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove("FailOverMediaServerRefId");
            }

            // The Contains check keeps PreviousOwner from being added to the search columns a
            // second time if LoadColumns runs again.
            if (previousOwnerDescriptor != null && !groupingFilteredList.GridColumnDescriptorsToFilterOn.Contains(previousOwnerDescriptor))
            {
                AddColumnsToSearchOn(previousOwnerDescriptor);
            }
        }
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The voice-only media-server collection is fetched on a LoadWorker. Both media-server
            // cells are registered in the completion callback, after the computer and callflow
            // cells registered further down.
            new LoadWorker().OnDoWork((o, args) =>
            {
                args.Result = LookUpManager.MediaServerVoiceOnly;
            }).OnWorkComplete((o, args) =>
            {
                // Both lookup cells capture this one collection, so they offer the same list of
                // media servers.
                MediaServerCollection voiceMediaServerOnly = (MediaServerCollection)args.Result;

                AddLookupBrowseButtonCell(Extension.Properties.MediaServerRefId.Name, "MediaServerLookup",
                new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(groupingFilteredList.Grid.TableModel,
                    () =>
                    {
                        // Called by the cell model whenever it needs the lookup list; it builds
                        // the list from the collection captured above.
                        return LookupManagerEx.GetLookupValueList(voiceMediaServerOnly);
                    }, Extension.Properties.MediaServerRefId.Name),
                    new BrowseEntityCollectionDialogInfo(Resources.SelectMediaServerTitle, MediaServerBase.Properties.Name.Name));

                AddLookupBrowseButtonCell(Extension.Properties.FailOverMediaServerRefId.Name, "FailOverMediaServerLookup",
                    new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(groupingFilteredList.Grid.TableModel,
                        () =>
                        {
                            return LookupManagerEx.GetLookupValueList(voiceMediaServerOnly);
                        }, Extension.Properties.FailOverMediaServerRefId.Name),
                        new BrowseEntityCollectionDialogInfo(Resources.SelectFailOverMediaServerTitle, MediaServerBase.Properties.Name.Name));
            }).RunWorkerAsyncWithBeforeAction();


            AddLookupBrowseButtonCell(Extension.Properties.ComputerRefID.Name, "ComputerLookup",
                new LookupBrowseButtonCellModel<ComputerCollection, Computer>(groupingFilteredList.Grid.TableModel,
                    () =>
                    {
                        // Unlike the media-server cells, this one fetches LookUpManager.Computers
                        // each time the delegate runs.
                        return LookupManagerEx.GetLookupValueList(LookUpManager.Computers);
                    }, Extension.Properties.ComputerRefID.Name),
                    new BrowseEntityCollectionDialogInfo(Resources.SelectComputerTitle, Computer.Properties.Name.Name));

            AddLookupBrowseButtonCell(Extension.Properties.CallflowRefId.Name, "CallflowLookup",
              new LookupBrowseButtonCellModel<CallflowCollection, Callflow>(groupingFilteredList.Grid.TableModel,
                  () =>
                  {
                      return LookupManagerEx.GetLookupValueList(LookUpManager.CallFlowAll);
                  }, Extension.Properties.CallflowRefId.Name),
                  new BrowseEntityCollectionDialogInfo(Resources.SelectCallflowTitle, Callflow.Properties.Name.Name));

            //Ext Type
            GridHelper.InitializeCellModel(groupingFilteredList.Grid, "ExtensionTypeLookup",
                new LocalizedEnumCellModel<ExtensionType>(groupingFilteredList.Grid.TableModel));
        }
        #endregion

        #region Toolstrip Menu Event Handlers

        /// <summary>
        /// Records whose data is not an Extension are skipped. Every selected Extension becomes
        /// inactive, whatever the current record showed.
        /// </summary>
        private void markDeviceInactiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (SelectedRecord selectedRecord in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var extension = selectedRecord.Record.GetData() as Extension;
                if (extension != null)
                {
                    extension.IsActive = false;
                }
            }
        }

        /// <summary>
        /// The same as the inactive handler, but it sets IsActive to true on each selected
        /// Extension.
        /// </summary>
        private void markDeviceActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (SelectedRecord selectedRecord in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var extension = selectedRecord.Record.GetData() as Extension;
                if (extension != null)
                {
                    extension.IsActive = true;
                }
            }
        }

        /// <summary>
        /// The enable and disable handlers differ only in the flag they pass to toggleMitai.
        /// </summary>
        private void enableMitaiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleMitai(true);
        }

        private void disableMitaiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleMitai(false);
        }

        /// <summary>
        /// Sets IsMitaiEnabled to the given flag on every selected record's Extension and skips
        /// records with null data.
        /// </summary>
        private void toggleMitai(Boolean toggle)
        {
            foreach (SelectedRecord selectedRecord in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                var extension = (Extension)selectedRecord.Record.GetData();
                if (extension != null)
                {
                    extension.IsMitaiEnabled = toggle;
                }
            }
        }
        #endregion

    }
}
