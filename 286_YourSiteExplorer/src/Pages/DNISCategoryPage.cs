/*
 * Shows DNIS entities in a grouping grid and works in one of two modes, chosen by InboundDNIS. In
 * the default mode it behaves as the regular paged DNIS category. In inbound mode it lists only
 * the DNIS of the carrier plan or subscriber plan named by CarrierPlanID or SubscriberPlanID:
 * PopulateGrid loads them, narrows them in memory by the search clauses and sorts them by the
 * grid's sort columns. Deleting a row in inbound mode detaches the DNIS from its plan instead of
 * deleting it. The list is kept in the base m_collection through the DnisCollection property. The
 * host should set InboundDNIS and the plan IDs before the grid is initialized and populated,
 * because both steps branch on them.
 */
namespace YourSiteExplorer.Pages
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.CustomControls.Types;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using YourSiteExplorer.Controls;
    using YourSiteExplorer.Dialogs;
    using YourSiteExplorer.ObjectModel.Profile;

    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using YourSiteExplorer.ObjectModel;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;

    using Csla;

    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Windows.Forms.Grid;
    using System.Text.RegularExpressions;

    #endregion

    /// <summary>
    /// Page for the DNIS category that builds on CategoryPageBase, adding DNIS defaults, plan-aware
    /// columns, group captions, lookup cells and the inbound plan mode.
    /// </summary>
    public class DNISCategoryPage : CategoryPageBase
    {
        #region Data Members

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Guid.Empty means no carrier plan. When both plan IDs are set, GetDnisCollection uses the
        /// carrier plan and ignores the subscriber plan.
        /// </summary>
        private Guid m_carrierPlan = Guid.Empty;
        /// <summary>
        /// Guid.Empty means no subscriber plan. During an inbound delete, the DNIS keeps this value
        /// as its original subscriber plan only when it is set.
        /// </summary>
        private Guid m_subscriberPlan = Guid.Empty;
        /// <summary>
        /// These three descriptors supply the column names that changeGridForInbound uses as sort
        /// keys.
        /// </summary>
        private readonly GridColumnDescriptor callTypeColumnDescriptor = new GridColumnDescriptor();
        private readonly GridColumnDescriptor rateColumnDescriptor = new GridColumnDescriptor();
        private readonly GridColumnDescriptor nameColumnDescriptor = new GridColumnDescriptor();

        #endregion

        #region Constructors

        public DNISCategoryPage()
        {
            // The page starts in the regular category mode and switches to the plan mode only when
            // the host sets InboundDNIS to true.
            this.InboundDNIS = false;
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// When true, the page works in plan mode. Paging, row deletion, first-record selection,
        /// grid layout and population all branch on this flag.
        /// </summary>
        public bool InboundDNIS { get; set; }

        public Guid CarrierPlanID
        {
            get
            {
                return this.m_carrierPlan;
            }
            set
            {
                this.m_carrierPlan = value;
            }
        }

        public Guid SubscriberPlanID
        {
            get
            {
                return this.m_subscriberPlan;
            }
            set
            {
                this.m_subscriberPlan = value;
            }
        }

        /// <summary>
        /// The page is always identified by the fixed DNIS category identifier. The inbound delete
        /// path uses the same identifier to find the category it saves.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return App.DNISCategoryIdentifier;
            }
        }

        #endregion

        #region Navigation Handling

        /// <summary>
        /// Binding is suspended and the collection is replaced with an empty DNISCollection before
        /// the base loads its state, so the base starts from a fresh typed list.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            DnisCollection = new DNISCollection();
            base.LoadState();
        }

        /// <summary>
        /// The base resets first, and then any collection it left behind is replaced with a new
        /// empty DNISCollection.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            DnisCollection = new DNISCollection();
        }

        /// <summary>
        /// The import button is enabled before the base page load runs, so the setting is already
        /// in place while the base builds the page.
        /// </summary>
        public override void PageLoad()
        {
            this.groupingFilteredList.ShowImportButton = true;
            base.PageLoad();
        }

        /// <summary>
        /// In plan mode no record is selected automatically. Only the regular category page selects
        /// its first row.
        /// </summary>
        public override void SelectFirstRecord()
        {
            if (!InboundDNIS)
            {
                base.SelectFirstRecord();
            }
        }

        /// <summary>
        /// Removes every sort column, including the three that changeGridForInbound adds for plan
        /// mode.
        /// </summary>
        public void ClearSort()
        {
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// In plan mode, no DNIS is deleted. Each removed row is unlinked from the plan: its call
        /// type, rate and plan references are cleared, it is erased from the carrier plan's inbound
        /// list, and the DNIS category is saved. In the regular mode the base delete runs instead.
        /// </summary>
        protected override void groupingFilteredList_DeletingRow(object aSender, DeleteRowEventArgs aArgs)
        {
            if (InboundDNIS)
            {
                try
                {
                    // DeletedRows is cast to List<object>. If it holds another type, the
                    // InvalidCastException falls to the general handler below and no row is
                    // processed.
                    foreach (var lChild in (List<object>)aArgs.DeletedRows)
                    {
                        var lDNIS = lChild as DNIS;
                        if (lDNIS != null)
                        {
                            lDNIS.SetCallType(null);
                            lDNIS.SetRate(null);
                            var lCarrierPlan = lDNIS.GetCarrierPlan();
                            if (lCarrierPlan != null)
                            {
                                // The page's CarrierPlanID is recorded as the original plan before
                                // the reference is cleared. It is recorded only when the DNIS
                                // reports a carrier plan.
                                lDNIS.SetOrginalCarrierPlan(CarrierPlanID);
                                lDNIS.CarrierPlanRefId = Guid.Empty;
                                lCarrierPlan.GetInboundDNISCollection().Erase(lDNIS);
                            }
                            // The subscriber-plan link is recorded and cleared only when this page
                            // was opened for a subscriber plan.
                            if (SubscriberPlanID != Guid.Empty)
                            {
                                lDNIS.SetOrginalSubscriberPlan(SubscriberPlanID);
                                lDNIS.SubscriberPlanRefId = Guid.Empty;
                            }
                            lDNIS.SetCarrierPlan(null);
                            // The whole DNIS category is saved once per deleted DNIS. If a save
                            // throws, the loop stops at that row, and rows already handled stay
                            // saved.
                            var o = App.Categories.FindByID(App.DNISCategoryIdentifier);
                            o.Save();
                        }
                    }
                }
                catch (ForeignKeyException exception)
                {
                    // The foreign-key message is read as the GUID of the entity that blocks the
                    // delete. The matching deleted row's name is appended to the error text.
                    string lEntityNameWithFkDependency = string.Empty;
                    if (exception.Message != null)
                    {
                        try
                        {
                            // If the message is not GUID text, the constructor throws, the inner
                            // catch swallows it, and the dialog shows the generic text with an
                            // empty name.
                            var lId = new Guid(exception.Message);
                            foreach (var lChild in (List<object>)aArgs.DeletedRows)
                            {
                                var lEntity = lChild as IEntity;
                                if (lEntity != null && lEntity.ID == lId)
                                {
                                    lEntityNameWithFkDependency = lEntity.Name;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                            //ignore if no ID is found.
                        }
                    }
                    Logger.Log(Level.Error, "Error on delete {0}", exception);
                    MessageBox.Show(Properties.Resources.ErrorDeleteForeignKey + Environment.NewLine + lEntityNameWithFkDependency,
                        Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (DataPortalException exception)
                {
                    // For data portal failures, the exception message is shown under the server
                    // error title.
                    Logger.Log(Level.Error, "Error on delete {0}", exception);
                    MessageBox.Show(Properties.Resources.ErrorDeleteForeignKey + Environment.NewLine + exception.Message,
                        Properties.Resources.ErrorServer, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception exception)
                {
                    // Any other failure is logged, and only a generic unknown-error message is
                    // shown.
                    Logger.Log(Level.Error, "Error on delete {0}", exception);
                    MessageBox.Show(Properties.Resources.ErrorUnknown, Properties.Resources.ErrorMessageTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                base.groupingFilteredList_DeletingRow(aSender, aArgs);
            }
        }

        #endregion

        #region Overloaded Methods

        /// <summary>
        /// Each new row starts as a new DNIS with an empty name, a 6-second short abandon and a
        /// 20-second service level. It is added to the data source before the base adds the grid
        /// row, so the grid can bind to it.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            var lDNIS = Entity<DNIS>.New();
            lDNIS.Name = string.Empty;
            lDNIS.ShortAbandon = new TimeSpan(0, 0, 6);
            lDNIS.ServiceLevel = new TimeSpan(0, 0, 20);
            DataSourceContainer.DataSource.Add(lDNIS);
            base.AddRowToGrid(pos);
        }

        protected override void LoadColumns()
        {
            // The plan layout applies when the page's data source, or its child container's data
            // source, is a carrier plan or subscriber plan collection.
            if ((DataSource != null && (DataSource.GetDataSourceType() == typeof(CarrierPlanCollection) || DataSource.GetDataSourceType() == typeof(SubscriberPlanCollection))) ||
                (DataSourceContainer.IsChildContainer && DataSourceContainer.DataSource != null && (DataSourceContainer.DataSource is CarrierPlanCollection || DataSourceContainer.DataSource is SubscriberPlanCollection)))
            {
                // Plan pages take their columns from the saved page view of a fixed category view,
                // not from this page's own view.
                var lCategoryView = App.Options.GetCategoryView(new Guid("{83208DF9-94D8-4e20-9AA5-2EA4DB34CA10}"));
                var lCurrentView = App.Options.GetPageView(lCategoryView);

                foreach (var lColumnInfo in lCurrentView.ColumnInfos)
                {
                    // Each saved column's mapping name is used as the descriptor name, the mapping
                    // and the header, together with the saved cell viewer and width.
                    setColumnDescriptor(lColumnInfo.MappingName, lColumnInfo.MappingName, lColumnInfo.MappingName,
                        lColumnInfo.CellViewer, lColumnInfo.Width);
                }
            }
            else
            {
                base.LoadColumns();
            }
        }

        /// <summary>
        /// Replaces the caption of a group that is grouped on a reference-ID column with the
        /// referenced entity's name and the group's record count. For example, a rate group of 3
        /// records whose rate is named Peak, under a column headed Rate, reads "Rate: Peak - 3 "
        /// followed by the DNIS resource text.
        /// </summary>
        protected override void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
        {
            base.HandleTableQueryCellStyleInfo(e);

            if (e.TableCellIdentity.TableCellType == GridTableCellType.CaptionLabelCell)
            {
                if (e.TableCellIdentity.GroupedColumn != null)
                {
                    if (e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("MediaServerRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("FailOverMediaServerRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("CallTypeRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("RateRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("CarrierPlanRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("SubscriberPlanCallTypeRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("SubscriberPlanRateRefId") ||
                        e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName.Equals("SubscriberPlanRefId"))
                    {
                        // Every record in a group shares the grouped value, so the first record
                        // supplies the GUID for the whole group. The value must unbox to Guid.
                        GridCaptionSection displayElement = e.TableCellIdentity.DisplayElement as GridCaptionSection;
                        var id =
                            (Guid)displayElement.ParentGroup.GetFirstRecord().GetValue(e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName);
                        string name = string.Empty;
                        var lMapping = e.TableCellIdentity.GroupedColumn.FieldDescriptor.MappingName;
                        if (lMapping.Equals("MediaServerRefId") || lMapping.Equals("FailOverMediaServerRefId"))
                        {
                            // The group caption looks up media servers from
                            // WhereIsVoiceOnly, as the MediaServerRefId edit cell does.
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetMediaServerBaseLookupList(new MediaServerCollection().WhereIsVoiceOnly()).FindNameByID(
                                    id);
                        }
                        else if (lMapping.Equals("CallTypeRefId"))
                        {
                            // Guid.Empty shows the not-assigned text. Any other ID is looked up in
                            // the call type list.
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(id);
                        }
                        else if (lMapping.Equals("RateRefId"))
                        {
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(id);
                        }
                        else if (lMapping.Equals("CarrierPlanRefId"))
                        {
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetLookupValueList<CarrierPlanCollection>().FindNameByID(id);
                        }
                        else if (lMapping.Equals("SubscriberPlanCallTypeRefId"))
                        {
                            // The subscriber plan's call type and rate columns use the same call
                            // type and rate lookups as the carrier plan columns.
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(id);
                        }
                        else if (lMapping.Equals("SubscriberPlanRateRefId"))
                        {
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(id);
                        }
                        else if (lMapping.Equals("SubscriberPlanRefId"))
                        {
                            name = id == Guid.Empty
                                ? Properties.Resources.NotAssigned
                                : LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>().FindNameByID(id);
                        }
                        // The header text comes from the grouped column's descriptor, so a renamed
                        // header appears in the caption.
                        e.Style.Text = string.Format("{0}: {1} - {2} {3}", e.TableCellIdentity.Table.TableDescriptor.Columns[e.TableCellIdentity.GroupedColumn.Name].HeaderText, name, displayElement.ParentGroup.GroupTypedListRecords.Count, Properties.Resources.DNIS);
                        // The event is marked handled so the grid keeps this caption text.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Under a Business Reporter and/or Call Accounting-only license, the base hiding runs
        /// first. ShortAbandon and ServiceLevel are then removed from both the visible columns and
        /// mLicensedColumnDescriptionCollection.
        /// </summary>
        protected override void HideNonLicensedColumns()
        {
            base.HideNonLicensedColumns();
            if (App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly)
            {
                groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("ShortAbandon");
                groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Remove("ServiceLevel");
                mLicensedColumnDescriptionCollection.Remove("ShortAbandon");
                mLicensedColumnDescriptionCollection.Remove("ServiceLevel");
            }
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // The column setup runs only while the page is not loaded and the grid has no data
            // source, so later calls leave the layout alone.
            if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
            {
                // The column and toolbar changes are batched between BeginUpdate and EndUpdate.
                // The finally block ends the batch even if column loading throws.
                groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    this.LoadColumns();

                    // The Reporting column is searched in addition to the base search columns.
                    // Plan-mode filtering in PopulateGrid matches on Name and Reporting as well.
                    this.AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
                    
                    this.groupingFilteredList.ShowGroupByToolBar = true;
                    this.groupingFilteredList.ShowSearchToolBar = true;
                    this.groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.DNIS;

                    if(InboundDNIS)
                    {
                        // The plan-mode changes run after LoadColumns because they remove a column
                        // by its position in the loaded set.
                        changeGridForInbound();
                    }
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Registers browse-button lookup cells for every reference column a DNIS row can show:
        /// media server, carrier plan, subscriber plan, and the call type and rate of each plan
        /// member. Each cell gets its own model name even when two cells share a lookup list.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // The media server lookup is built through a lambda so that only voice-only media
            // servers are offered. The same filter drives the media server group caption.
            AddLookupBrowseButtonCell(DNIS.Properties.MediaServerRefId.Name, "MediaServerLookup", 
                new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(this.groupingFilteredList.Grid.TableModel, 
                    () => LookupManagerEx.GetLookupValueList<MediaServerCollection>(new MediaServerCollection().WhereIsVoiceOnly()), 
                    DNIS.Properties.MediaServerRefId.Name), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectMediaServerTitle, new[] { MediaServerBase.Properties.Name.Name }));
            // The lookup list is passed as a method group delegate rather than a list already
            // fetched.
            AddLookupBrowseButtonCell(CarrierPlanInboundDNIS.Properties.CarrierPlanRefId.Name, "CarrierPlanLookup",
                new LookupBrowseButtonCellModel<CarrierPlanCollection, CarrierPlan>(this.groupingFilteredList.Grid.TableModel, 
                    LookupManagerEx.GetLookupValueList<CarrierPlanCollection>, 
                    "CarrierPlanRefId"), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectCarrierPlanTitle, new[] { CarrierPlan.Properties.Name.Name }));

            // The carrier-plan call type and rate cells open their dialogs with the carrier plan
            // title and the plan name column.
            AddLookupBrowseButtonCell(CarrierPlanInboundDNIS.Properties.CallTypeRefId.Name, "CallTypeLookup",
                new LookupBrowseButtonCellModel<CallTypeCollection, CallType>(this.groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<CallTypeCollection>,
                    "CallTypeRefId"), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectCarrierPlanTitle, new[] { CarrierPlan.Properties.Name.Name }));

            AddLookupBrowseButtonCell(CarrierPlanInboundDNIS.Properties.RateRefId.Name, "RateLookup",
                new LookupBrowseButtonCellModel<RateCollection, Rate>(this.groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<RateCollection>,
                    "RateRefId"), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectCarrierPlanTitle, new[] { CarrierPlan.Properties.Name.Name }));


            // The subscriber-plan cells bind to the same CallTypeRefId and RateRefId mapping names
            // as the carrier-plan cells but use different cell model names.
            AddLookupBrowseButtonCell(SubscriberPlanDnisMember.Properties.SubscriberPlanRefId.Name, "SubscriberPlanLookup",
                new LookupBrowseButtonCellModel<SubscriberPlanCollection, SubscriberPlan>(this.groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>,
                    "SubscriberPlanRefId"), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectSubscriberPlanTitle, new[] { SubscriberPlan.Properties.Name.Name }));
            AddLookupBrowseButtonCell(SubscriberPlanDnisMember.Properties.CallTypeRefId.Name, "SubscriberPlanCallTypeLookup",
                new LookupBrowseButtonCellModel<CallTypeCollection, CallType>(this.groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<CallTypeCollection>,
                    "CallTypeRefId"), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectSubscriberPlanTitle, new[] { SubscriberPlan.Properties.Name.Name }));
            AddLookupBrowseButtonCell(SubscriberPlanDnisMember.Properties.RateRefId.Name, "SubscriberPlanRateLookup",
                new LookupBrowseButtonCellModel<RateCollection, Rate>(this.groupingFilteredList.Grid.TableModel,
                    LookupManagerEx.GetLookupValueList<RateCollection>,
                    "RateRefId"), new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectSubscriberPlanTitle, new[] { SubscriberPlan.Properties.Name.Name }));
        }

        protected override void PopulateGrid()
        {
            // In plan mode, the page does not use the base paging load. The collection comes from
            // GetDnisCollection and is then filtered and sorted in memory.
            if (InboundDNIS)
            {
                // Once the grid is bound, a reload happens only when a plan ID is set. With
                // neither ID set, the current collection stays as it is.
                if (groupingFilteredList.Grid.DataSource != null)
                {
                    if (CarrierPlanID != Guid.Empty || SubscriberPlanID != Guid.Empty)
                    {
                        var lDnisCollection = GetDnisCollection();
                        // Filtering and sorting below work on the synchronized collection and
                        // replace it step by step.
                        DnisCollection = (DNISCollection)GetSynchronizedCollection(lDnisCollection, true);

                        if (SearchAndFilterWhereClause != null && SearchAndFilterWhereClause.Any())
                        {
                            // Each clause rebuilds DnisCollection from the previous result, so all
                            // clauses must match, as with a logical AND.
                            foreach (var where in SearchAndFilterWhereClause)
                            {
                                // Only the first parameter of each clause is used as the search
                                // text.
                                var lFindString = where.Parameters.ElementAt(0);
                                if (where.ComparisonOperator == CriteriaOperator.Contains)
                                {
                                    // A search text containing any digit becomes a case-sensitive
                                    // substring match, so "12" matches a name "x123". Text without
                                    // digits becomes a case-insensitive prefix match, so "sa"
                                    // matches "Sales" but not "Visa".
                                    var lRegexForNumber = new Regex(@"\d");
                                    if(lRegexForNumber.IsMatch(lFindString.ToString()))
                                    {
                                        //Searching by number so check if the Name or Reporting is like
                                        Func<DNIS, bool> lWhereFilter = aDnis => aDnis.Name.Contains(lFindString.ToString()) || aDnis.Reporting.Contains(lFindString.ToString());
                                        var lFilteredColl = DnisCollection
                                            .Where(lWhereFilter).Cast<IEntity>().ToList();
                                        DnisCollection =
                                            new DNISCollection();
                                        DnisCollection.AddAll(lFilteredColl);
                                    }
                                    else
                                    {
                                        //Ok do a starts with search wiht the where.ignore casee
                                        Func<DNIS, bool> lWhereFilter = aDnis => aDnis.Name.StartsWith(lFindString.ToString(), true, null) || aDnis.Reporting.StartsWith(lFindString.ToString(), true, null);
                                        var lFilteredColl = DnisCollection.Where(lWhereFilter).Cast<IEntity>().ToList();
                                        DnisCollection = new DNISCollection();
                                        DnisCollection.AddAll(lFilteredColl);
                                    }
                                }
                                else if (where.ComparisonOperator == CriteriaOperator.Like)
                                {    
                                    // A Like clause is a case-insensitive substring match on Name
                                    // or Reporting.
                                    var lFilteredColl = DnisCollection.Where(aDnis => aDnis.Name.ToLower().Contains(lFindString.ToString().ToLower()) || aDnis.Reporting.ToLower().Contains(lFindString.ToString().ToLower())).Cast<IEntity>().ToList();
                                    DnisCollection = new DNISCollection();
                                    DnisCollection.AddAll(lFilteredColl);
                                }
                            }
                        }

                        // For sort columns [A ascending, B descending], the reversed list orders
                        // first by B and then by A. Ties on A therefore keep their B order.
                        if(!ColumnSortOrderByColumns.IsNullOrEmpty())
                        {
                            // Each OrderByInfo is applied in reverse order; the stable sort keeps
                            // the earlier columns as the higher sort priority.
                            var lSortedColl = Enumerable.Reverse(ColumnSortOrderByColumns).Aggregate(DnisCollection.Cast<DNIS>().AsEnumerable(), OrderBy).Cast<IEntity>().ToList();
                            DnisCollection = new DNISCollection();
                            DnisCollection.AddAll(lSortedColl);
                        }
                    }
                }
                else
                {
                    // Before the grid has a data source, the plan's DNIS are loaded without
                    // applying any search or sort.
                    DnisCollection = (DNISCollection)GetSynchronizedCollection(GetDnisCollection(), true);
                }
            }
            else
            {
                // Outside plan mode, if any open tab shows the subscriber plan category or a
                // single subscriber plan, the current page is loaded directly with the grid's sort
                // order instead of through the base load.
                if (App.Tabs.GetAllCategoryContainerTabs().Where(tab => tab.BusinessObjectContainer.ID.Equals(App.SubscriberPlanCategoryIdentifier)).Any() || App.Tabs.GetAllNonCategoryContainerTabs().Where(tab => tab.BusinessObjectContainer.GetDataSourceType().Equals(typeof(SubscriberPlan))).Any())
                {
                    DnisCollection =
                        DnisCollection.OrderBy(ColumnSortOrderByColumns).Load(m_currentPage,
                                                                              pagingControl.CurrentPageSize);
                }
                else
                {
                    base.PopulateGrid();
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// A typed view of the base m_collection. The getter cast throws if m_collection holds
        /// another collection type, and the setter replaces the list the base binds.
        /// </summary>
        private DNISCollection DnisCollection
        {
            get
            {
                return (DNISCollection)m_collection;
            }
            set
            {
                m_collection = value;
            }
        }

        private void changeGridForInbound()
        {
            // The column is removed by position, so this depends on the column order LoadColumns
            // produced.
            groupingFilteredList.Grid.TableDescriptor.Columns.RemoveAt(3);
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();
            // Plan mode sorts by call type descending, then rate descending, then name ascending.
            // ClearSort removes this order.
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(callTypeColumnDescriptor.Name,
                                                                        ListSortDirection.Descending);
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(rateColumnDescriptor.Name,
                                                                        ListSortDirection.Descending);
            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(nameColumnDescriptor.Name,
                                                                        ListSortDirection.Ascending);
            //Call Central has a problem where it needs a callview to atach to so turn qs off.
            groupingFilteredList.ShowQuickSetup = false;
        }

        private DNISCollection GetDnisCollection()
        {
            // The carrier plan takes precedence. When CarrierPlanID is empty, the subscriber plan
            // query runs with SubscriberPlanID, even if that ID is also empty.
            if (CarrierPlanID != Guid.Empty)
            {
                // Only the first page is requested, sized by the paging control, so plan mode
                // filters and sorts at most one page of DNIS.
                return DnisCollection.GetAllDNISWithCarrierPlanOrNull(CarrierPlanID, 1, pagingControl.CurrentPageSize);
            }
            return DnisCollection.GetAllDNISWithSubscriberPlanOrNull(SubscriberPlanID, 1, pagingControl.CurrentPageSize);
        }

        /// <summary>
        /// Called by apply order by(s) this method orders the sequence based on a caller provide property name
        /// </summary>
        private static IEnumerable<DNIS> OrderBy(IEnumerable<DNIS> aDnisEnumerable, OrderByInfo aOrderBy)
        {
            // Each call wraps the sequence it receives in another ordering by the property's
            // value. Nothing is sorted until the caller's ToList runs. A direction other than
            // ascending or descending throws ArgumentException.
            switch (aOrderBy.SortDirection)
            {
                case ListSortDirection.Ascending:
                    return aDnisEnumerable.OrderBy(aDnis => aDnis.GetPropertyValue(aOrderBy.PropertyInfo));
                case ListSortDirection.Descending:
                    return aDnisEnumerable.OrderByDescending(aDnis => aDnis.GetPropertyValue(aOrderBy.PropertyInfo));
                default:
                    throw new ArgumentException(string.Format("Encounter unknown value of {0} for SortDirection", aOrderBy.SortDirection));
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base dispose
            // always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer Methods

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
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
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // DNISCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "DNISCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
