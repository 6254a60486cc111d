/*
 * Sets up the callflow page's four dual-grid membership controls (hunt groups, ports, media
 * servers and queues) and provides two helpers used while those grids are shown and edited.
 * createMembershipControls registers named lookup cell models on all eight grids' table models. It
 * also rebuilds their columns from a few template column descriptors and sets toolbar, search,
 * group-by and filter options. A column's CellType string must match a key registered in that
 * grid's CellModels. The static QueryCellStyleInfo handler bolds rows whose business object is
 * dirty or is a new group member. AddingToSelectedListFiltered reruns the active searches on a
 * control's two grids and merges in the members being added that match the members search.
 */
using YourSiteExplorer.Controls;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.ContactCenterManagement;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.CheckBoxGroup;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using static jaltaRen.CustomControls.WorkflowsRelatedGridHelper;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Summary description for CallflowPage.
    /// </summary>
    public partial class CallflowPage : WorkflowBasePage
    {
        #region PrairiePage Members  

        /// <summary>
        /// Rerunning this adds no lookup model twice and stacks no columns. Every CellModels.Add is
        /// guarded by ContainsKey, and every grid's column collection is cleared before it is
        /// refilled.
        /// </summary>
        private void createMembershipControls()
        {
            //Create HuntGroups Dual Membership grid
            MediaServerCollection availableMediaServers = LookUpManager.MediaServerVoiceOnly;

            // Hunt group and port grids resolve MediaServerRefId through availableMediaServers,
            // the voice-only list from LookUpManager. The media server grids further down get an
            // empty collection instead.
            if (!this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableModel.CellModels.ContainsKey("MediaServerLookup"))
                this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableModel.CellModels.Add("MediaServerLookup", new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableModel, availableMediaServers));

            if (!this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableModel.CellModels.ContainsKey("MediaServerLookup"))
                this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableModel.CellModels.Add("MediaServerLookup", new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableModel, availableMediaServers));


            // Both grids show the top tool strip with its search bar. The search text typed there
            // is what isSearchCriteriaPresent and AddingToSelectedListFiltered later read.
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowSearchToolBar = true;

            this.dualGridHuntGroupMembershipControl.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowSearchToolBar = true;

            // Turning off BindToCurrencyManager stops the grid following the form's
            // CurrencyManager position. Turning off AutoPopulateRelations stops it building nested
            // child tables from the bound objects. All eight grids get both settings.
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridHuntGroupMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridHuntGroupMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;

            // Clearing first means the grid shows only the descriptors added below, in that order,
            // instead of columns left from before or taken from the data source.
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Clear();

            // These four descriptors are templates for all four controls. Every column built here
            // is read-only, so the grids only show entities and never edit them.
            GridColumnDescriptor nameHGPGColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = "Name",
                Name = "Name",
                HeaderText = Properties.Resources.Name,
                ReadOnly = true,
            };

            GridColumnDescriptor dialableHGPGColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = "Dialable",
                Name = "Dialable",
                HeaderText = Properties.Resources.Dialable,
                ReadOnly = true,
            };

            GridColumnDescriptor reportingHGPGColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = "Reporting",
                Name = "Reporting",
                HeaderText = Properties.Resources.Reporting,
                ReadOnly = true,
            };

            GridColumnDescriptor mediaServerHGPGColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = "MediaServerRefId",
                Name = "MediaServerRefId",
                HeaderText = Properties.Resources.MediaServer,
                ReadOnly = true,
            };
            // This CellType string picks the cell model registered above under the same
            // "MediaServerLookup" key. That lookup model, not a plain text cell, draws the
            // reference id.
            mediaServerHGPGColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = "MediaServerLookup";

            // The hunt group non-member grid gets the original descriptor instances, and the other
            // grids get Clone() copies. The one exception is the media server non-member grid,
            // which also takes the original family type descriptor.
            this.dualGridHuntGroupMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor,
                                    dialableHGPGColumnDescriptor, mediaServerHGPGColumnDescriptor });
            this.dualGridHuntGroupMembershipControl.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(),
                                    dialableHGPGColumnDescriptor.Clone(), mediaServerHGPGColumnDescriptor.Clone() });

            // The group-by and filter lists of all eight grids receive these original instances
            // rather than clones. Hunt group searches then filter on Name and Dialable in both
            // grids, and Name can't be grouped on.
            this.dualGridHuntGroupMembershipControl.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridHuntGroupMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridHuntGroupMembershipControl.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridHuntGroupMembershipControl.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridHuntGroupMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridHuntGroupMembershipControl.GridMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridHuntGroupMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(dialableHGPGColumnDescriptor);
            this.dualGridHuntGroupMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(dialableHGPGColumnDescriptor);
            #region "Port Grids"

            // Each port lookup is built on its own grid's table model, and both use the shared
            // voice-only media server list.
            if (!this.dualGridPortMembershipControl.GridMembers.Grid.TableModel.CellModels.ContainsKey("MediaServerLookup"))
                this.dualGridPortMembershipControl.GridMembers.Grid.TableModel.CellModels.Add("MediaServerLookup", new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(this.dualGridPortMembershipControl.GridMembers.Grid.TableModel, availableMediaServers));

            if (!this.dualGridPortMembershipControl.GridNonMembers.Grid.TableModel.CellModels.ContainsKey("MediaServerLookup"))
                this.dualGridPortMembershipControl.GridNonMembers.Grid.TableModel.CellModels.Add("MediaServerLookup", new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(this.dualGridPortMembershipControl.GridNonMembers.Grid.TableModel, availableMediaServers));

            // The mapping uses Extension's declared ComputerRefID property name, so the column
            // tracks that property's name. The "ComputerLookup" cell model registered just below
            // draws it.
            GridColumnDescriptor serverGColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = Extension.Properties.ComputerRefID.Name,
                Name = Extension.Properties.ComputerRefID.Name,
                HeaderText = Properties.Resources.Server,
                ReadOnly = true,
            };

            serverGColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = "ComputerLookup";

            // The computer lookup starts from a new, empty ComputerCollection, not from a loaded
            // list like the media server lookup above.
            if (!this.dualGridPortMembershipControl.GridMembers.Grid.TableModel.CellModels.ContainsKey("ComputerLookup"))
                this.dualGridPortMembershipControl.GridMembers.Grid.TableModel.CellModels.Add("ComputerLookup", new EntityCollectionLookupCellModel<ComputerCollection, Computer>(this.dualGridPortMembershipControl.GridMembers.Grid.TableModel, new ComputerCollection()));

            if (!this.dualGridPortMembershipControl.GridNonMembers.Grid.TableModel.CellModels.ContainsKey("ComputerLookup"))
                this.dualGridPortMembershipControl.GridNonMembers.Grid.TableModel.CellModels.Add("ComputerLookup", new EntityCollectionLookupCellModel<ComputerCollection, Computer>(this.dualGridPortMembershipControl.GridMembers.Grid.TableModel, new ComputerCollection()));

            // When App.VwmPortCallflowDeviceReadOnlyEnabled is true, Add and Add All are hidden.
            // Remove All stays visible in either case.
            this.dualGridPortMembershipControl.AddAllButtonVisible = !App.VwmPortCallflowDeviceReadOnlyEnabled;
            this.dualGridPortMembershipControl.ShowAddButton = !App.VwmPortCallflowDeviceReadOnlyEnabled;
            this.dualGridPortMembershipControl.RemoveAllButtonVisible = true;

            this.dualGridPortMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridPortMembershipControl.GridNonMembers.ShowSearchToolBar = true;

            this.dualGridPortMembershipControl.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridPortMembershipControl.GridMembers.ShowSearchToolBar = true;

            this.dualGridPortMembershipControl.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridPortMembershipControl.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridPortMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridPortMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;

            this.dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Clear();

            // The Realtime column is mapped by Extension's declared IsRealTime property name, the
            // same way as the Server column.
            GridColumnDescriptor isRealTimeGridColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = Extension.Properties.IsRealTime.Name,
                Name = Extension.Properties.IsRealTime.Name,
                HeaderText = Properties.Resources.Realtime,
                ReadOnly = true,
            };

            // Both port grids show Name, Reporting, Realtime, Media Server and Server in that
            // order, each grid with its own clones.
            this.dualGridPortMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(), reportingHGPGColumnDescriptor.Clone(),
                            isRealTimeGridColumnDescriptor.Clone(), mediaServerHGPGColumnDescriptor.Clone(), serverGColumnDescriptor.Clone() });
            this.dualGridPortMembershipControl.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(), reportingHGPGColumnDescriptor.Clone(),
                            isRealTimeGridColumnDescriptor.Clone(), mediaServerHGPGColumnDescriptor.Clone(), serverGColumnDescriptor.Clone() });

            // Port searches filter on Name and Reporting, and Name can't be grouped on.
            this.dualGridPortMembershipControl.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridPortMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridPortMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(reportingHGPGColumnDescriptor);
            this.dualGridPortMembershipControl.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridPortMembershipControl.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridPortMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridPortMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(reportingHGPGColumnDescriptor);
            this.dualGridPortMembershipControl.GridMembers.ShowCheckBoxesForEachRecord = false;
            #endregion

            #region "MediaServer Grids"
            // Unlike the hunt group and port grids, these media server lookups are built on a new,
            // empty MediaServerCollection.
            if (!this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableModel.CellModels.ContainsKey("MediaServerLookup"))
                this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableModel.CellModels.Add("MediaServerLookup", new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableModel, new MediaServerCollection()));

            if (!this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableModel.CellModels.ContainsKey("MediaServerLookup"))
                this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableModel.CellModels.Add("MediaServerLookup", new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableModel, new MediaServerCollection()));

            // The read-only rule matches the port grids: the flag hides Add and Add All, and
            // Remove All always shows.
            this.dualGridMediaServerMembershipControl.AddAllButtonVisible = !App.VwmPortCallflowDeviceReadOnlyEnabled;
            this.dualGridMediaServerMembershipControl.ShowAddButton = !App.VwmPortCallflowDeviceReadOnlyEnabled;
            this.dualGridMediaServerMembershipControl.RemoveAllButtonVisible = true;

            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowSearchToolBar = true;

            this.dualGridMediaServerMembershipControl.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridMediaServerMembershipControl.GridMembers.ShowSearchToolBar = true;

            this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMediaServerMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMediaServerMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Clear();

            // The family type column maps MediaServerBase's MediaServerFamilyType by its declared
            // property name.
            GridColumnDescriptor familyTypeGColumnDescriptor = new GridColumnDescriptor()
            {
                MappingName = MediaServerBase.Properties.MediaServerFamilyType.Name,
                Name = MediaServerBase.Properties.MediaServerFamilyType.Name,
                HeaderText = Properties.Resources.MediaServerFamilyType,
                ReadOnly = true,
            };

            // Media server grids show only Name and family type. None of their columns uses the
            // MediaServerLookup cell type registered above.
            this.dualGridMediaServerMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(),
                                familyTypeGColumnDescriptor});
            this.dualGridMediaServerMembershipControl.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(),
                                familyTypeGColumnDescriptor.Clone()});

            // Media server searches filter on Name alone.
            this.dualGridMediaServerMembershipControl.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridMediaServerMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridMediaServerMembershipControl.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridMediaServerMembershipControl.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridMediaServerMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridMediaServerMembershipControl.GridMembers.ShowCheckBoxesForEachRecord = false;
            #endregion
            #region "Queue Grids"
            // The queue lookups start from an empty QueueCollection. None of the queue columns
            // added below sets QueueLookup as its cell type.
            if (!this.dualGridQueueMembershipControl.GridMembers.Grid.TableModel.CellModels.ContainsKey("QueueLookup"))
                this.dualGridQueueMembershipControl.GridMembers.Grid.TableModel.CellModels.Add("QueueLookup", new EntityCollectionLookupCellModel<QueueCollection, QueueBase>(this.dualGridQueueMembershipControl.GridMembers.Grid.TableModel, new QueueCollection()));

            if (!this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableModel.CellModels.ContainsKey("QueueLookup"))
                this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableModel.CellModels.Add("QueueLookup", new EntityCollectionLookupCellModel<QueueCollection, QueueBase>(this.dualGridQueueMembershipControl.GridMembers.Grid.TableModel, new QueueCollection()));

            // Add All needs the read-only flag off and ShouldShareQueueWorkflows(DataSource) true.
            // Add depends on the flag alone, and Remove and Remove All on
            // ShouldShareQueueWorkflows alone. Example: flag off and sharing false leaves only Add
            // visible, so queues can be added one at a time but not removed.
            this.dualGridQueueMembershipControl.AddAllButtonVisible = !App.VwmPortCallflowDeviceReadOnlyEnabled && ShouldShareQueueWorkflows(DataSource);
            this.dualGridQueueMembershipControl.ShowAddButton = !App.VwmPortCallflowDeviceReadOnlyEnabled;
            this.dualGridQueueMembershipControl.ShowRemoveButton = ShouldShareQueueWorkflows(DataSource);
            this.dualGridQueueMembershipControl.RemoveAllButtonVisible = ShouldShareQueueWorkflows(DataSource);

            this.dualGridQueueMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridQueueMembershipControl.GridNonMembers.ShowSearchToolBar = true;

            this.dualGridQueueMembershipControl.GridMembers.ShowToolStripTopContainer = true;
            this.dualGridQueueMembershipControl.GridMembers.ShowSearchToolBar = true;

            this.dualGridQueueMembershipControl.GridNonMembers.Grid.BindToCurrencyManager = false;
            this.dualGridQueueMembershipControl.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridQueueMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridQueueMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;

            this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.Clear();
            this.dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Clear();

            // Queue grids show Name, Dialable and Reporting, but searches below filter on Name
            // only.
            this.dualGridQueueMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(),
                            dialableHGPGColumnDescriptor.Clone(), reportingHGPGColumnDescriptor.Clone() });
            this.dualGridQueueMembershipControl.GridMembers.Grid.TableDescriptor.Columns.AddRange(new GridColumnDescriptor[] { nameHGPGColumnDescriptor.Clone(),
                            dialableHGPGColumnDescriptor.Clone(), reportingHGPGColumnDescriptor.Clone()});

            this.dualGridQueueMembershipControl.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridQueueMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridQueueMembershipControl.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            this.dualGridQueueMembershipControl.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameHGPGColumnDescriptor);
            this.dualGridQueueMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(nameHGPGColumnDescriptor);
            this.dualGridQueueMembershipControl.GridMembers.ShowCheckBoxesForEachRecord = false; 
            #endregion
        }

        /// <summary>
        /// Returns true when the grid's search text, with leading and trailing spaces trimmed,
        /// differs from the Resources.Search text. So that resource text padded with spaces still
        /// counts as no search.
        /// </summary>
        private bool isSearchCriteriaPresent(GroupingFilteredList gfl)
        {
            return (gfl.SearchText.Trim() != Resources.Search);
        }

        /// <summary>
        /// This is a static handler for the dual membership grids' QueryCellStyleInfo event, so it
        /// keeps no page state. It decides per cell whether the text is bold.
        /// </summary>
        public static void DualMembershipGrids_Table_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                // GetRecord returns null for display elements that aren't records, such as
                // captions and headers. Their style is left untouched.
                Syncfusion.Grouping.Record record = e.TableCellIdentity.DisplayElement.GetRecord();
                if (record != null)
                {
                    IEditableBusinessObject editableCallflow = record.GetData() as IEditableBusinessObject;
                    // If the object implements IEditableBusinessObject but not IEntity, the cast
                    // throws. The empty catch then swallows it, and the cell keeps whatever bold
                    // setting its style already had.
                    if (editableCallflow != null && (editableCallflow.IsDirty || ((IEntity)editableCallflow).IsNewGroupMember))
                    {
                        // Bold is also set to false explicitly in the else branch. So a row drawn
                        // bold while dirty goes back to normal once IsDirty and IsNewGroupMember
                        // are both false.
                        e.Style.Font.Bold = true;
                    }
                    else
                        e.Style.Font.Bold = false;
                }
            }
            catch (Exception)
            {
                //Do nothing..
            }
        }

        /// <summary>
        /// Refreshes a dual grid while members are being added and a search is active. A grid whose
        /// search box holds no criteria is left alone. dirtyMembers is passed by ref and only
        /// appended to, so it keeps whatever the caller already put in it. The page numbers pick
        /// which page of the new search results each grid loads, at App.Options.PageSize rows per
        /// page.
        /// </summary>
        private void AddingToSelectedListFiltered(DualGridMembershipControl dgmc, List<IEntity> membersToAdd, int pageNumberMember, int pageNumberNonMember, GridEntityType entityType,
            ref IEntityCollection dirtyMembers, IEntityCollection dsUnassigned, IEntityCollection dsAssigned)
        {
            IEntityCollection entities = null;
            PerformSearchEventArgs request = null;
            IEnumerable<IEntity> delte = null;

            // The non-member search runs against dsUnassigned and loads the requested page.
            // Results already in dsAssigned are then dropped, so assigned entities don't show up
            // again as non-members.
            if (isSearchCriteriaPresent(dgmc.GridNonMembers))
            {
                request = dgmc.GridNonMembers.BuildSearchRequest();
                PerformMembershipSearch(request, ref entities, dgmc.GridNonMembers, dsUnassigned);
                entities.Load(pageNumberNonMember, App.Options.PageSize);
                // Where is lazy and enumerates entities itself. ToArray on the next line runs it
                // fully before Remove changes that same collection.
                delte = entities.Where(a => dsAssigned.Contains(a));
                entities.Remove(delte.ToArray());
                dgmc.GridNonMembers.Grid.DataSource = entities;
            }

            // The members grid is searched against dsAssigned. Then the items being added that
            // match the same search text are merged into the loaded page.
            if (isSearchCriteriaPresent(dgmc.GridMembers))
            {
                request = dgmc.GridMembers.BuildSearchRequest();
                PerformMembershipSearch(request, ref entities, dgmc.GridMembers, dsAssigned);
                entities.Load(pageNumberMember, App.Options.PageSize);
                // Extensions match on Name or Reporting, hunt groups on Name or Dialable, and any
                // other type on Name only. string.Contains is ordinal and case-sensitive and uses
                // the untrimmed search text. Example: a search of "Sales" matches a hunt group
                // named "Sales East" but not "sales east", and "Sales " with a trailing space
                // misses "Sales".
                if (entityType == GridEntityType.Extension)
                {
                    dirtyMembers.AddAll(membersToAdd.Where(a => ((Extension)a).Name.Contains(dgmc.GridMembers.SearchText) || ((Extension)a).Reporting.Contains(dgmc.GridMembers.SearchText)));
                }
                else if (entityType == GridEntityType.HuntGroup)
                    dirtyMembers.AddAll(membersToAdd.Where(a => ((HuntGroup)a).Name.Contains(dgmc.GridMembers.SearchText) || ((HuntGroup)a).Dialable.Contains(dgmc.GridMembers.SearchText)));
                else
                    dirtyMembers.AddAll(membersToAdd.Where(a => a.Name.Contains(dgmc.GridMembers.SearchText)));

                // All of dirtyMembers is appended to the loaded page before binding, including
                // items that were in it before this call. Newly added members therefore show next
                // to the saved results that match the search.
                entities.AddAll(dirtyMembers);
                dgmc.GridMembers.Grid.DataSource = entities;
            }

        }
        #endregion
    }
}
