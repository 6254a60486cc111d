/*
 * A grid page for editing the variable-compare conditions owned by a parent entity, where each row
 * picks a call variable, an operator, a value to evaluate and an And/Or combination. The
 * constructor builds the cell models for these columns (1 to 4) and hands them to a
 * DynamicGridManager, which SelectFirstRecord initialises after making sure at least one row
 * exists. SetParent must run before LoadState, ResetState or row deletion, because those read the
 * stored condition collection and parent. Deleting rows removes conditions from the shared
 * collection by ID, after which the parent is revalidated.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Configuration.BusinessObjects;
using System.ComponentModel;
using Syncfusion.Linq;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using Syncfusion.Windows.Forms.Grid;
using Elderix.Routing.Workflow.Common;
using YourSiteExplorer.Dialogs;
using System.Linq.Expressions;

namespace YourSiteExplorer.Controls
{
    public partial class VariableCompareControl : CategoryPageBase
    {
        /// <summary>
        /// Owner of the conditions, set by SetParent; OnAfterDeleteRows calls Validate on it, so it
        /// must be set before any row is deleted.
        /// </summary>
        IEntity m_parent;
        #region Initialization

        /// <summary>
        /// Cell model for column 1, where a row's call variable is picked; its selection-changed
        /// event resets the rest of that row.
        /// </summary>
        private DynamicCallVariableLookupCellModel<CallVariableCollection, CallVariable> m_dynamicLookupCell;
        /// <summary>
        /// Built at the end of the constructor from the column 1 lookup cell and the list of
        /// dynamic cell types; SelectFirstRecord calls its Init.
        /// </summary>
        private DynamicGridManager m_gridManager;
        /// <summary>
        /// Condition collection passed to SetParent; LoadState and ResetState assign it to
        /// m_collection, which the grid edits.
        /// </summary>
        private VariableCompareConditionCollection m_variableCompareConditions;

        /// <summary>
        /// Optional; App_AfterSave resets it only after a save with no errors and no broken rules,
        /// and does nothing when it is null.
        /// </summary>
        public IPageStateInfo PageStateInfo { get; set; }
        /// <summary>
        /// Fixed at Extended whatever the page's current mode is.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended;
            }
        }

        /// <summary>
        /// Application-level identifier for the variable-compare category.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return YourSiteExplorer.ObjectModel.App.VariableCompareCategoryIdentifier;
            }
        }

        /// <summary>
        /// Builds every cell model the rows can use, then the grid manager; column indices passed
        /// below are 1 for the variable, 2 for the operator, 3 for the value and 4 for the
        /// combination operator.
        /// </summary>
        public VariableCompareControl()
        {

            InitializeComponent();
            // Cells may show drop-downs and accept edits, but drag and drop cannot start from an
            // arbitrary cell.
            this.groupingFilteredList.AllowDragAndDropFromAnyCell = false;
            this.groupingFilteredList.Grid.TableOptions.AllowDropDownCell = true;
            this.groupingFilteredList.Grid.TableDescriptor.AllowEdit = true;
            // A paging control is created with the configured page size but kept hidden.
            this.pagingControl = new PagingControl();
            this.pagingControl.CurrentPageSize = YourSiteExplorer.ObjectModel.App.Options.PageSize;
            this.pagingControl.Visible = false;
            if (YourSiteExplorer.ObjectModel.App.VwmPortCallflowDeviceReadOnlyEnabled)
            {
                ExecuteReadOnlyHiding();
            }

            // Looks up call variables bound to the condition's Variable property, limited by a
            // WhereInfo to variables whose CategoryType is Dialplan.
            this.m_dynamicLookupCell = new DynamicCallVariableLookupCellModel<CallVariableCollection, CallVariable>(1, this.groupingFilteredList.Grid.TableModel, () =>
            {
                return LookupManagerEx.GetLookupValueList<CallVariableCollection>();
            }, VariableCompareCondition.Properties.Variable.Name, new List<WhereInfo> { new WhereInfo(CallVariable.Properties.CategoryType, Elderix.Routing.Workflow.Common.Variable.CategoryType.Dialplan) });

            // Each entry pairs a cell model with a name and a type; all are passed to the grid
            // manager together with the column 1 lookup cell.
            List<IDynamicCellType> dynamicCellTypes = new List<IDynamicCellType>();

            // String values get Equal, NotEqual and CompareVariable in column 2, defaulting to
            // Equal.
            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual, eOperator.CompareVariable }, "StringOperatorList", typeof(string), eOperator.Equal));
            
            // Numeric values also get the four ordering comparisons in addition to Equal and
            // NotEqual.
            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual, eOperator.GreaterThan, eOperator.GreaterThanOrEqual, eOperator.LessThan, eOperator.LessThanOrEqual }, "NumericOperatorList", typeof(int), eOperator.Equal));

            // The entity-backed types (queues, prompts, extensions, subroutines, hunt groups) only
            // allow Equal and NotEqual.
            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual }, "QueueOperatorList", typeof(QueueCollection), eOperator.Equal));

            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual }, "PromptOperatorList", typeof(PromptCollection), eOperator.Equal));

            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual }, "ExtensionOperatorList", typeof(ExtensionCollection), eOperator.Equal));

            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual }, "SubroutineOperatorList", typeof(SubroutineCollection), eOperator.Equal));

            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual }, "HuntgroupOperatorList", typeof(HuntGroupCollection), eOperator.Equal));

            // DateTime values get the same six operators as numeric ones.
            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 2, new List<Enum> { eOperator.Equal, eOperator.NotEqual, eOperator.GreaterThan, eOperator.GreaterThanOrEqual, eOperator.LessThan, eOperator.LessThanOrEqual }, "DateTimeOperatorList", typeof(DateTime), eOperator.Equal));

            // Fires when the column 1 variable changes; see the handler for which cells are reset.
            this.m_dynamicLookupCell.LookupCellSelectedValueChanged += new EventHandler<LookupBrowseButtonCellSelectedValueChangedArgs>(m_dynamicLookupCell_LookupCellSelectedValueChanged);

            // Each key is a pre-filtered collection and each value gives the columns shown in the
            // browse dialog, the entity type and a new instance; the call variable entry also
            // takes a Filter that returns the Date variable type.
            var queueLookupDialogMembers
              = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>
              {
                {new QueueCollection().WhereVoiceQueuesOnly().WhereIsRealTime().WhereIsActive(), new BrowseDualEntityCollectionDialogMember(
                  new string[]{QueueBase.Properties.Reporting.Name, QueueBase.Properties.Dialable.Name, QueueBase.Properties.Name.Name},
                  typeof (VoiceQueue),
                  VoiceQueue.New())},

                {new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup(), new BrowseDualEntityCollectionDialogMember(
                  new string[]{QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name},
                  typeof (QueueGroup),
                  QueueGroup.New())},
                
                {new CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.Date), new BrowseDualEntityCollectionDialogMember(
                    new string[] { CallVariable.Properties.Name.Name },
                    typeof(CallVariable),
                    CallVariable.New(),
                    true,
                    new Filter(() =>
                    {
                        return Elderix.Routing.Workflow.Common.Variable.VariableType.Date;
                    }))}
              };

            // One label per dialog member, written in the same order as the entries above: queue,
            // queue group, call variable.
            string[] queueLookupType = new string[] { YourSiteExplorer.Properties.Resources.Queue, YourSiteExplorer.Properties.Resources.QueueGroup, YourSiteExplorer.Properties.Resources.CallVariable };
            // Value cell in column 3 bound to ValueToEvaluate and named "QueueLookup"; the click
            // handler opens the dialog.
            DualLookupBrowseButtonCellModel queueLookup = new DualLookupBrowseButtonCellModel(this.groupingFilteredList.Grid.TableModel, queueLookupType, queueLookupDialogMembers, VariableCompareCondition.Properties.ValueToEvaluate.Name, "QueueLookup", 3);
            queueLookup.GridDualButtonClick += new EventHandler<DualLookupButtonEditCellClickedEventArgs>(lookup_GridDualButtonClick);

            // Prompts can be compared against a prompt or a call variable of type GreetingPrompt.
            var promptLookupDialogMembers     = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>{ { new PromptCollection(),            new BrowseDualEntityCollectionDialogMember(new string[] { Prompt.Properties.Name.Name }, typeof(Prompt), Prompt.New()) },
                                                                                                                             { new CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.GreetingPrompt), new BrowseDualEntityCollectionDialogMember (new string[] { CallVariable.Properties.Name.Name }, typeof(CallVariable), CallVariable.New(), true, new Filter(()=> { return Elderix.Routing.Workflow.Common.Variable.VariableType.GreetingPrompt; })) } };

            string[] promptLookupType = new string[] { YourSiteExplorer.Properties.Resources.Prompt, YourSiteExplorer.Properties.Resources.CallVariable };
            DualLookupBrowseButtonCellModel promptLookup = new DualLookupBrowseButtonCellModel(this.groupingFilteredList.Grid.TableModel, promptLookupType, promptLookupDialogMembers, VariableCompareCondition.Properties.ValueToEvaluate.Name, "PromptLookup", 3);
            promptLookup.GridDualButtonClick += new EventHandler<DualLookupButtonEditCellClickedEventArgs>(lookup_GridDualButtonClick);

            // Extensions pair with call variables of type Integer.
            var extensionLookupDialogMembers  = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>{ { new ExtensionCollection(),           new BrowseDualEntityCollectionDialogMember(new string[] { Extension.Properties.Name.Name, Extension.Properties.Reporting.Name }, typeof(Extension), Extension.New()) },
                                                                                                                             { new CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.Integer), new BrowseDualEntityCollectionDialogMember (new string[] { CallVariable.Properties.Name.Name }, typeof(CallVariable), CallVariable.New(), true, new Filter(()=> { return Elderix.Routing.Workflow.Common.Variable.VariableType.Integer; })) } };

            string[] extensionLookupType = new string[] { YourSiteExplorer.Properties.Resources.Extension, YourSiteExplorer.Properties.Resources.CallVariable };
            DualLookupBrowseButtonCellModel extensionLookup = new DualLookupBrowseButtonCellModel(this.groupingFilteredList.Grid.TableModel, extensionLookupType, extensionLookupDialogMembers, VariableCompareCondition.Properties.ValueToEvaluate.Name, "ExtensionLookup", 3);
            extensionLookup.GridDualButtonClick += new EventHandler<DualLookupButtonEditCellClickedEventArgs>(lookup_GridDualButtonClick);

            // Subroutines pair with call variables of type Subroutine.
            var subroutineLookupDialogMembers = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>{ { new SubroutineCollection(),          new BrowseDualEntityCollectionDialogMember(new string[] { Subroutine.Properties.Name.Name }, typeof(Subroutine), Subroutine.New()) },
                                                                                                                             { new CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.Subroutine), new BrowseDualEntityCollectionDialogMember (new string[] { CallVariable.Properties.Name.Name }, typeof(CallVariable), CallVariable.New(), true, new Filter(()=> { return Elderix.Routing.Workflow.Common.Variable.VariableType.Subroutine; })) } };

            string[] subroutineLookupType = new string[] { YourSiteExplorer.Properties.Resources.Subroutines, YourSiteExplorer.Properties.Resources.CallVariable };
            DualLookupBrowseButtonCellModel subroutineLookup = new DualLookupBrowseButtonCellModel(this.groupingFilteredList.Grid.TableModel, subroutineLookupType, subroutineLookupDialogMembers, VariableCompareCondition.Properties.ValueToEvaluate.Name, "SubroutineLookup", 3);
            subroutineLookup.GridDualButtonClick += new EventHandler<DualLookupButtonEditCellClickedEventArgs>(lookup_GridDualButtonClick);

            // Hunt groups pair with call variables of type HuntGroup.
            var huntgroupLookupDialogMembers  = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>{ { new HuntGroupCollection(),         new BrowseDualEntityCollectionDialogMember(new string[] { HuntGroup.Properties.Name.Name }, typeof(HuntGroup), HuntGroup.New()) },
                                                                                                                             { new CallVariableCollection().WhereIsSpecificType(Elderix.Routing.Workflow.Common.Variable.VariableType.HuntGroup), new BrowseDualEntityCollectionDialogMember (new string[] { CallVariable.Properties.Name.Name }, typeof(CallVariable), CallVariable.New(), true, new Filter(()=> { return Elderix.Routing.Workflow.Common.Variable.VariableType.HuntGroup; })) } };

            string[] huntgroupLookupType = new string[] { YourSiteExplorer.Properties.Resources.HuntGroups, YourSiteExplorer.Properties.Resources.CallVariable };
            // Like the other lookups, this one binds to ValueToEvaluate and opens its browse
            // dialog through the dual-button click handler.
            DualLookupBrowseButtonCellModel huntgroupLookup = new DualLookupBrowseButtonCellModel(this.groupingFilteredList.Grid.TableModel, huntgroupLookupType, huntgroupLookupDialogMembers, VariableCompareCondition.Properties.ValueToEvaluate.Name, "HuntGroupLookup", 3);
            huntgroupLookup.GridDualButtonClick += new EventHandler<DualLookupButtonEditCellClickedEventArgs>(lookup_GridDualButtonClick);

            // A list of String-type call variables taken once, at construction; variables added
            // afterwards are not in it.
            var textBoxValues  = System.Linq.Enumerable.Where<CallVariable>(CallVariableCollection.GetAll(), n => n.VariableType == Elderix.Routing.Workflow.Common.Variable.VariableType.String).ToList();

            // Free-text value cell for column 3 typed as string, offering the string variables
            // above.
            CollectionDropDownCellModel<CallVariable> textLookup = new CollectionDropDownCellModel<CallVariable>(this.groupingFilteredList.Grid.TableModel, "TextBox", textBoxValues, 3, typeof(string), true);

            // Variable types whose values are offered in the digit value cell: Service,
            // DialString, Dtmf, Address and CommunicationProfile.
            List<Elderix.Routing.Workflow.Common.Variable.VariableType> digitSupportedTypes = new List<Elderix.Routing.Workflow.Common.Variable.VariableType> { Elderix.Routing.Workflow.Common.Variable.VariableType.Service, Elderix.Routing.Workflow.Common.Variable.VariableType.DialString, Elderix.Routing.Workflow.Common.Variable.VariableType.Dtmf, Elderix.Routing.Workflow.Common.Variable.VariableType.Address, Elderix.Routing.Workflow.Common.Variable.VariableType.CommunicationProfile };
            var digitLookupValues = System.Linq.Enumerable.Where<CallVariable>(CallVariableCollection.GetAll(), n => digitSupportedTypes.Contains(n.VariableType)).ToList();

            // Digit value cell for column 3 typed as int, passing false where the text cell passes
            // true.
            CollectionDropDownCellModel<CallVariable> digitLookup = new CollectionDropDownCellModel<CallVariable>(this.groupingFilteredList.Grid.TableModel, "DigitTextBox", digitLookupValues, 3, typeof(int), false);

            // DateTime-type variables, with a placeholder inserted at index 0 whose ID is
            // Guid.Empty and whose display name invites picking from a calendar; with two DateTime
            // variables the list ends up with three entries, the placeholder first.
            var dtValuesAll = System.Linq.Enumerable.Where<CallVariable>(CallVariableCollection.GetAll(), n => n.VariableType == Elderix.Routing.Workflow.Common.Variable.VariableType.DateTime).ToList();
            CallVariable dtValueNew = CallVariable.New(Guid.Empty);
            dtValueNew.DisplayName = YourSiteExplorer.Properties.Resources.SelectFromCalendar;
            dtValuesAll.Insert(0, dtValueNew);

            // Uses the list above together with a DateTimeControl for entering a date and time.
            var DateTimeLookup = new DateTimeDropDownCellModel<CallVariable>(this.groupingFilteredList.Grid.TableModel, "DateTimeLookup", dtValuesAll, 3, typeof(DateTime), false, new YourSiteExplorer.Dialogs.VWM.DateTimeControl());

            // The value lookups are added after the operator lists, so all column 2 and column 3
            // choices are in the list before the manager is built.
            dynamicCellTypes.Add(queueLookup);
            dynamicCellTypes.Add(promptLookup);
            dynamicCellTypes.Add(extensionLookup);
            dynamicCellTypes.Add(subroutineLookup);
            dynamicCellTypes.Add(textLookup);
            dynamicCellTypes.Add(digitLookup);
            dynamicCellTypes.Add(DateTimeLookup);
            dynamicCellTypes.Add(huntgroupLookup);

            // Column 4 offers And and Or, defaulting to And.
            dynamicCellTypes.Add(new EnumDropDownCellModel(this.groupingFilteredList.Grid.TableModel, 4, new List<Enum> { CombinationOperator.And, CombinationOperator.Or }, "CombinationOperatorType", typeof(CallVariable), CombinationOperator.And));

            // Created last so it receives every cell type assembled above.
            this.m_gridManager = new DynamicGridManager(this.groupingFilteredList.Grid, this.m_dynamicLookupCell, dynamicCellTypes);
        }

        /// <summary>
        /// Shows the browse dialog modally, owned by the main form; nothing happens when the event
        /// carries no dialog.
        /// </summary>
        private void lookup_GridDualButtonClick(object sender, DualLookupButtonEditCellClickedEventArgs e)
        {
            if (e.BrowseDialog != null)
            {
                e.BrowseDialog.ShowDialog(ObjectModel.App.ApplicationContext.MainForm);
            }
        }

        /// <summary>
        /// When a row's variable changes, its operator returns to Equal, its value is cleared and
        /// its combination returns to And, so the row does not keep choices made for the previous
        /// variable.
        /// </summary>
        void m_dynamicLookupCell_LookupCellSelectedValueChanged(object sender, LookupBrowseButtonCellSelectedValueChangedArgs e)
        {
            this.groupingFilteredList.Grid.TableModel[e.RowIndex, 2].CellValue = eOperator.Equal;
            this.groupingFilteredList.Grid.TableModel[e.RowIndex, 3].CellValue = string.Empty;
            this.groupingFilteredList.Grid.TableModel[e.RowIndex, 4].CellValue = CombinationOperator.And;
        }
        /// <summary>
        /// Only stores the references; the grid is not touched until LoadState or ResetState
        /// assigns the collection.
        /// </summary>
        internal void SetParent(IEntity aParent, VariableCompareConditionCollection aVariableCompareConditions)
        {
            m_variableCompareConditions = aVariableCompareConditions;
            m_parent = aParent;
        }
        #endregion

        #region View Modes

        /// <summary>
        /// Switches the grid to the extended layout, wires column sizing, then shows the extended
        /// column set.
        /// </summary>
        public void SetVariableCompareControlGridMode()
        {
            SetGridToMode(DisplayLayout.Extended);
            ColumnSizeHelper.WireGrid(this.groupingFilteredList.Grid);
            DisplayColumns(DisplayLayout.Extended);
        }

        #endregion

        #region CategoryBase Overrides

        /// <param name="displayLayout"></param>
        public override void DisplayColumns(DisplayLayout displayLayout)
        {
            // After the base picks the columns for the layout, time and user fields are removed.
            base.DisplayColumns(displayLayout);

                RemoveTimeUserFields();
        }

        /// <summary>
        /// An empty collection gets one new row before the manager initialises, so the grid never
        /// opens with zero conditions.
        /// </summary>
        public override void SelectFirstRecord()
        {
            if (this.m_collection.Count == 0)
            {
                AddRow();
            }

            m_gridManager.Init(false);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Binding is suspended before the collection is swapped in, then the base performs the
        /// load.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = m_variableCompareConditions;
            base.LoadState();
        }

        /// <summary>
        /// Clearing the DataSource unbinds the grid; m_collection is set back to the stored
        /// conditions so a later load finds them.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            this.groupingFilteredList.Grid.DataSource = null;
            m_collection = m_variableCompareConditions;
        }

        /// <summary>
        /// Returns true if the controls within this view support editing;
        /// otherwise, false.
        /// </summary>
        protected override bool ViewSupportsEditing()
        {
            return true;
        }

        /// <summary>
        /// The base handling always runs first; the page state is reset only when the save reported
        /// neither errors nor broken rules.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);

            if (this.PageStateInfo != null && !e.SaveResponse.HasErrors && !e.SaveResponse.HasBrokenRules)
            {
                PageStateInfo.ResetState();
            }
        }
        #endregion

        #region EntityGridViewBase Overrides
        protected override void PopulateGrid()
        {

        }

        protected override void EntityCollectionLookupCell_LookupCellSelectedValueChanged(object sender, LookupCellSelectedValueChangedArgs e)
        {
            base.EntityCollectionLookupCell_LookupCellSelectedValueChanged(sender, e);
        }

        /// <summary>
        /// The base runs and the search toolbar is hidden every time; columns are loaded only while
        /// the page is not yet loaded and the grid has no data source.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            this.groupingFilteredList.ShowSearchToolBar = false;

            if (IsLoaded || this.groupingFilteredList.Grid.DataSource != null)
                return;

            // EndUpdate sits in finally so the grid leaves update mode even if LoadColumns throws.
            this.groupingFilteredList.Grid.BeginUpdate();

            try
            {
                LoadColumns();
                this.groupingFilteredList.Grid.TableDescriptor.Name = YourSiteExplorer.Properties.Resources.Variables;
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Registers the column 1 lookup cell for the Variable property under "VariableLookup",
        /// with a browse dialog listing DisplayName and VariableType that also allows adding a
        /// CallVariable.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            BrowseEntityCollectionDialogInfo dialogInfo = new BrowseEntityCollectionDialogInfo(YourSiteExplorer.Properties.Resources.SelectVariable, new string[] { CallVariable.Properties.DisplayName.Name, CallVariable.Properties.VariableType.Name });
            dialogInfo.AllowAdd = true;
            dialogInfo.BusinessObjectType = typeof(CallVariable);

            AddDynamicLookupBrowseButtonCell(VariableCompareCondition.Properties.Variable.Name, "VariableLookup", this.m_dynamicLookupCell, dialogInfo);
        }

        /// <summary>
        /// The pos argument is ignored: a new condition is added to the data source and the base is
        /// given the last record's index, e.g. 3 when the grid holds four records.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            VariableCompareCondition obj = VariableCompareCondition.New();
            this.DataSourceContainer.DataSource.Add(obj);
            base.AddRowToGrid(this.groupingFilteredList.Grid.Table.Records.Count - 1);
            // The current cell is put through a begin-edit, refresh, end-edit cycle right after
            // the row is added.
            this.groupingFilteredList.Grid.TableControl.CurrentCell.BeginEdit();
            this.groupingFilteredList.Grid.TableControl.CurrentCell.Refresh();
            this.groupingFilteredList.Grid.TableControl.CurrentCell.EndEdit();
        }

        /// <summary>
        /// The parent is revalidated after rows go, which needs SetParent to have been called.
        /// </summary>
        protected override void OnAfterDeleteRows()
        {
            base.OnAfterDeleteRows();
            this.m_parent.Validate();
        }

        /// <summary>
        /// Removes each selected condition from m_collection by its entity ID without calling the
        /// base; every item must be an IEntity or the cast throws.
        /// </summary>
        protected override void DeleteRows(List<object> gridRowsToDelete)
        {
            try
            {
                this.groupingFilteredList.Grid.BeginUpdate();

                for (int i = 0; i < gridRowsToDelete.Count; i++)
                {
                    IEntity entity = (IEntity)gridRowsToDelete[i];
                    m_collection.Remove(entity.ID);
                }
            }
            finally
            {
                // EndUpdate runs in finally so a failed removal still ends the grid update.
                this.groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        /// <summary>
        /// Neither sorting handler calls its base, so changes to the sorted columns get no handling
        /// from this page.
        /// </summary>
        protected override void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {

        }

        protected override void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {

        }

        #endregion


    }
}
