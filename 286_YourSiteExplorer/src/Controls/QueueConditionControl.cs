/*
 * Edits a collection of queue conditions in a grid. Each row pairs a queue statistic with an
 * operator, a value and an And/Or combinator. The cell models are built in
 * InitializeCustomCellModels and handed to a DynamicGridManager. The statistic column uses
 * DATA_TYPE_MAPPING to tie each statistic to a value type, and the operator and value cells are
 * registered per type. SetParent must run before LoadState or ResetState, because both copy the
 * collection it stores into m_collection. New rows take the parent's ID and the next sequence
 * number, and deleting rows triggers validation of the parent.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using YourSiteExplorer.Utils;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class QueueConditionControl : CategoryPageBase
    {
        /// <summary>
        /// Signature for subscribers notified when the grid's context menu is about to open; it
        /// takes no arguments.
        /// </summary>
        public delegate void ContextMenuOpenedEventHandler();
        /// <summary>
        /// Raised from GridContextMenuStripOpening before the base class builds or handles the
        /// menu.
        /// </summary>
        public event ContextMenuOpenedEventHandler ContextMenuOpenedEvent;

        /// <summary>
        /// Collection supplied by SetParent; LoadState and ResetState assign it to the base class's
        /// m_collection, which DeleteRows removes from.
        /// </summary>
        QueueConditionCollection mQueueConditionCollection;
        /// <summary>
        /// Parent entity supplied by SetParent; when set, its ID becomes the QueueConditionId of
        /// every row added, and it is validated after rows are deleted.
        /// </summary>
        IEntity mParent = null;
        /// <summary>
        /// Held as a field and given to the statistic-type cell model; it points at
        /// FilterStatTypeCell, so a filter assigned later through StatTypeFilter still takes
        /// effect.
        /// </summary>
        private LocalizedEnumCellModel<eQueueStatType>.FilterCellContents m_StatTypeCellFilterDelegate;
        /// <summary>
        /// Optional external filter over the statistic choices; null leaves the list unchanged.
        /// </summary>
        private StatTypeFilterCellContents m_StatTypeFilter;
        /// <summary>
        /// Created in InitializeCustomCellModels; SelectFirstRecord calls Init on it, so that
        /// method must not run before the cell models are initialized.
        /// </summary>
        private DynamicGridManager m_dynamicGridManager;
        /// <summary>
        /// Row comparer passed to the DynamicGridManager; it points at ObjectsEqual, which treats
        /// two rows as equal when their StatType matches.
        /// </summary>
        private DynamicGridManager.MasterColumnEqualDelegate m_objectComparer;

        #region Properties

        /// <summary>
        /// Receives the statistic choices as enum/label pairs and returns the subset to offer,
        /// possibly reordered or relabelled.
        /// </summary>
        public delegate List<KeyValuePair<Enum, string>> StatTypeFilterCellContents(List<KeyValuePair<Enum, string>> contents);

        /// <summary>
        /// Write-only; because FilterStatTypeCell reads the field on each call, it can be set
        /// before or after the grid is initialized.
        /// </summary>
        public StatTypeFilterCellContents StatTypeFilter
        {
            set { m_StatTypeFilter = value; }
        }
	
        /// <summary>
        /// Fixed to the extended layout; SetQueueControlGridMode uses the same layout explicitly.
        /// </summary>
        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            get { return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended;}
        }

        /// <summary>
        /// Identifies this page through the application-wide queue-condition category identifier.
        /// </summary>
        public override Guid ID
        {
            get
            {
                return App.QueueConditionCategoryIdentifier;
            }
        }
        #endregion

        #region Initialization and State
        /// <summary>
        /// The paging control is created hidden with the application's page size, since rows are
        /// added one at a time rather than paged.
        /// </summary>
        public QueueConditionControl()
        {
            InitializeComponent();

            pagingControl = new PagingControl();
            pagingControl.CurrentPageSize = App.Options.PageSize;
            pagingControl.Visible = false;

            // Binding the method group here gives the cell model a single delegate instance that
            // forwards to whatever filter is current.
            m_StatTypeCellFilterDelegate = FilterStatTypeCell;
            m_StatTypeFilter = null;
        }

        /// <summary>
        /// Order matters: the grid mode is set first, then column sizing is wired, then the columns
        /// are displayed, which also strips the time/user fields.
        /// </summary>
        public void SetQueueControlGridMode()
        {
            SetGridToMode(YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended);
            ColumnSizeHelper.WireGrid(GroupingFilteredList.Grid);
            DisplayColumns(YourSiteExplorer.ObjectModel.Types.DisplayLayout.Extended);
        }

        /// <summary>
        /// Here, selecting the first record means initializing the dynamic grid manager, which
        /// relies on m_dynamicGridManager having been created.
        /// </summary>
        public override void SelectFirstRecord()
        {
            m_dynamicGridManager.Init();
        }

        /// <summary>
        /// When no external filter is set, the input list is returned unchanged; otherwise the
        /// result is whatever the filter returns.
        /// </summary>
        public List<KeyValuePair<Enum, string>> FilterStatTypeCell(List<KeyValuePair<Enum, string>> listToFilter)
        {
            if (m_StatTypeFilter != null)
            {
                return m_StatTypeFilter(listToFilter);
            }
            return listToFilter;
        }

        /// <summary>
        /// Shrinks every column to 70% of its current width; the container argument is not read.
        /// For example, a width of 105 gives 73.5, and Convert.ToInt16 rounds that to the even
        /// value 74. Each call shrinks the columns again.
        /// </summary>
        public void ResizeGridToFitContainer(Control container)
        {
            foreach (GridColumnDescriptor columnDescriptor in this.groupingFilteredList.Grid.TableDescriptor.Columns)
            {
                columnDescriptor.Width = Convert.ToInt16(columnDescriptor.Width * 0.7);
            }
        }
        /// <summary>
        /// Binding is suspended before the base load, and the parent's collection is installed as
        /// the active collection for the base class to load.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            m_collection = mQueueConditionCollection;
            base.LoadState();
        }

        /// <summary>
        /// The base reset runs first, then the grid is detached from its data source, then the
        /// parent's collection is reinstated so a later load uses it again.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            this.groupingFilteredList.Grid.DataSource = null;
            m_collection = mQueueConditionCollection;
        }
        /// <summary>
        /// RemoveTimeUserFields runs after the base call, so any time/user columns that the layout
        /// shows are taken out again.
        /// </summary>
        public override void DisplayColumns(YourSiteExplorer.ObjectModel.Types.DisplayLayout displayLayout)
        {
            base.DisplayColumns(displayLayout);
            RemoveTimeUserFields();
        }
        #endregion




        #region Event Handlers

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            // Refreshing the datasource would reset the selected after loading. Changes the behaviour for this grid. 
            base.App_AfterSave(sender, e);
        }

        #endregion

        #region methods

        /// <summary>
        /// Must be called before LoadState, otherwise m_collection is set to null. The collection
        /// and parent passed here are kept for the control's lifetime.
        /// </summary>
        internal void SetParent(IEntity aParent, QueueConditionCollection aQueueConditionCol)
        {
            mQueueConditionCollection = aQueueConditionCol;
            mParent = aParent;
        }
        #endregion

        #region Toolbar methods
        protected override void groupingFilteredList_ImportClicked(object sender, EventArgs e)
        {
            // Left blank so that nothing happens if import is clicked.
        }

        /// <summary>
        /// Editing is always enabled for this view.
        /// </summary>
        protected override bool ViewSupportsEditing()
        {
            return true;
        }

        /// <summary>
        /// Column setup runs only on the first initialization, while the grid still has no data
        /// source. EndUpdate is in a finally block so the grid resumes painting even if LoadColumns
        /// throws.
        /// </summary>
        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
            {
                groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    LoadColumns();
                    this.groupingFilteredList.Grid.TableDescriptor.Name = YourSiteExplorer.Properties.Resources.QueueCondition;

                    this.groupingFilteredList.Grid.AllowDrop = false;
                    this.groupingFilteredList.ShowSearchToolBar = false;

                    // The current cell is not forced to move, and a mouse press does not take
                    // focus.
                    this.groupingFilteredList.Grid.TableControl.ForceCurrentCellMoveTo = false;
                    this.groupingFilteredList.Grid.TableControl.FocusOnMouseDown = false;
                }

                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }
        #endregion

        #region Grid methods
        protected override void hookEvents()
        {
            base.hookEvents();
        }
        protected override void unhookEvents()
        {
            base.unhookEvents();
        }

        /// <summary>
        /// Builds operator editors (first argument 2) and value editors (3), each keyed by the
        /// value type they serve: bool, call count, time duration or percentage. It also builds the
        /// statistic chooser (1), and registers the And/Or combinator (4) separately.
        /// </summary>
        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            List<IDynamicCellType> defaultCellModels = new List<IDynamicCellType>();

            // Boolean statistics allow only Equal and NotEqual, while the other three value types
            // below also allow the four ordering comparisons; every operator list defaults to
            // Equal.
            defaultCellModels.Add(new EnumDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                            2,
                            new List<Enum>() { eOperator.Equal, eOperator.NotEqual },
                            "BoolDropDownOperatorList",
                            typeof(bool),
                            eOperator.Equal)
                            {
                                ChoiceConverter = new LocalizableEnumConverter<eOperator>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager)
                            });

            defaultCellModels.Add(new EnumDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                            2,
                            new List<Enum>() { eOperator.Equal, eOperator.NotEqual, eOperator.GreaterThan, eOperator.GreaterThanOrEqual, eOperator.LessThan, eOperator.LessThanOrEqual },
                            "CallDropDownOperatorList",
                            typeof(QueueConditionCallVariableType),
                            eOperator.Equal)
                            {
                                ChoiceConverter = new LocalizableEnumConverter<eOperator>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager)
                            });

            defaultCellModels.Add(new EnumDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                            2,
                            new List<Enum>() { eOperator.Equal, eOperator.NotEqual, eOperator.GreaterThan, eOperator.GreaterThanOrEqual, eOperator.LessThan, eOperator.LessThanOrEqual },
                            "TimeDropDownOperatorList",
                            typeof(QueueConditionTimeVariableType),
                            eOperator.Equal)
                            {
                                ChoiceConverter = new LocalizableEnumConverter<eOperator>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager)
                            });

            defaultCellModels.Add(new EnumDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                            2,
                            new List<Enum>() { eOperator.Equal, eOperator.NotEqual, eOperator.GreaterThan, eOperator.GreaterThanOrEqual, eOperator.LessThan, eOperator.LessThanOrEqual },
                            "PercentageDropDownOperatorList",
                            typeof(QueueConditionPercentageType),
                            eOperator.Equal)
                            {
                                ChoiceConverter = new LocalizableEnumConverter<eOperator>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager)
                            });

            // Value dropdown for the call-count type, built from five statistic enum values and an
            // empty default.
            defaultCellModels.Add(new IntDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                            3,
                            new List<Enum>() { eQueueStatType.CallsOnQueue, eQueueStatType.MaxWaitingCalls, eQueueStatType.LoggedInAgents, eQueueStatType.AvailableAgents, eQueueStatType.CallsWaitingInRinging },
                            "AgentAndCallsDropDown",
                            typeof(QueueConditionCallVariableType),
                            string.Empty));
            defaultCellModels.Add(new DynamicTimeDurationCellModel(GroupingFilteredList.Grid.TableModel,
                            3,
                            typeof(QueueConditionTimeVariableType)));
            defaultCellModels.Add(new DynamicUpDownCellModel(GroupingFilteredList.Grid.TableModel,
                            3,
                            typeof(QueueConditionPercentageType)));
            // Boolean value choices default to the localized text for TRUE rather than the enum
            // value itself.
            defaultCellModels.Add(new EnumDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                            3,
                            new List<Enum>() { eTrueFalse.FALSE, eTrueFalse.TRUE },
                            "BoolDropDownList",
                            typeof(bool),
                            ResourceEnumConverter.ConvertToString(eTrueFalse.TRUE)));




            // The statistic chooser receives the type mapping and the filter delegate; the manager
            // uses it together with the default models for the other cells in a row.
            DynamicQueueConditionDropDownCellModel<eQueueStatType> dynamicCellModel =
            new DynamicQueueConditionDropDownCellModel<eQueueStatType>(1, GroupingFilteredList.Grid.TableModel, DATA_TYPE_MAPPING, m_StatTypeCellFilterDelegate);
            GroupingFilteredList.Grid.TableModel.CellModels.Add("DynamicGridControllerCellModel", dynamicCellModel);

            m_objectComparer = ObjectsEqual;
            m_dynamicGridManager = new DynamicGridManager(GroupingFilteredList.Grid, dynamicCellModel, defaultCellModels, m_objectComparer);

            // The And/Or combinator column is registered through GridHelper under its own name,
            // defaulting to the localized text for And.
            GridHelper.InitializeCellModel(
                groupingFilteredList.Grid,
                "DecisionTypeLookup",
                new EnumDropDownCellModel(GroupingFilteredList.Grid.TableModel,
                                          4,
                                          new List<Enum>() { CombinationOperator.And, CombinationOperator.Or },
                                          "DecisionTypeLookup",
                                          typeof(bool),
                                          ResourceEnumConverter.ConvertToString(CombinationOperator.And))
                { ChoiceConverter = new LocalizableEnumConverter<CombinationOperator>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager) });
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Subscribers are notified first, so they can change state before the base menu handling
        /// runs.
        /// </summary>
        protected override void GridContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            if (ContextMenuOpenedEvent != null)
            {
                ContextMenuOpenedEvent();
            }
            base.GridContextMenuStripOpening(sender, e);
        }



        #endregion

        #region Adding/Deleting rows

        protected override void PopulateGrid()
        {
            // Do Nothing on purpose, this is an incremental grid that has no fixed size
        }

        /// <summary>
        /// Takes the ID from the parent when there is one, otherwise a fresh Guid. The sequence
        /// number is one more than the current maximum: existing values 0, 1 and 4 give 5, and an
        /// empty or null collection gives 0. The pos argument is not used.
        /// </summary>
        protected override void AddRowToGrid(int pos)
        {
            QueueCondition newQueueCondition = QueueCondition.New();
            if (mParent != null)
            {
                newQueueCondition.QueueConditionId = mParent.ID;
            }
            else
            {
                newQueueCondition.QueueConditionId = Guid.NewGuid();
            }

            // Direct cast, so a data source of any other type throws here rather than producing
            // null.
            QueueConditionCollection queueCondition = (QueueConditionCollection)DataSourceContainer.DataSource;
            if (queueCondition == null || !queueCondition.Any())
            {
                newQueueCondition.SequenceNumber = 0;
            }
            else
            {
                newQueueCondition.SequenceNumber = queueCondition.Max(qc => qc.SequenceNumber) + 1;
            }

            DataSourceContainer.DataSource.Add(newQueueCondition);

            // After the row is added, the current cell goes through a full edit cycle: the
            // dropdown is opened and closed with Done, then the cell is refreshed and the edit is
            // ended.
            groupingFilteredList.Grid.TableControl.CurrentCell.BeginEdit();
            groupingFilteredList.Grid.TableControl.CurrentCell.ShowDropDown();
            groupingFilteredList.Grid.TableControl.CurrentCell.CloseDropDown(Syncfusion.Windows.Forms.PopupCloseType.Done);
            groupingFilteredList.Grid.TableControl.CurrentCell.Refresh();
            groupingFilteredList.Grid.TableControl.CurrentCell.EndEdit();

        }

        /// <summary>
        /// Once the base deletion handling finishes, the parent is revalidated against its
        /// remaining conditions.
        /// </summary>
        protected override void OnAfterDeleteRows()
        {
            base.OnAfterDeleteRows();
            mParent.Validate();
        }

        /// <summary>
        /// Each grid row is cast to QueueCondition and removed from m_collection by ID. The finally
        /// block ends the update, then reinitializes and refreshes the grid even if a removal
        /// throws.
        /// </summary>
        protected override void DeleteRows(List<object> gridRowsToDelete)
        {
            try
            {
                groupingFilteredList.Grid.BeginUpdate();
                for (int i = 0; i < gridRowsToDelete.Count; i++)
                {
                    QueueCondition queCondition = (QueueCondition)gridRowsToDelete[i];
                    m_collection.Remove(queCondition.ID);
                }
            }
            finally
            {
                this.groupingFilteredList.Grid.EndUpdate(true);
                this.groupingFilteredList.Grid.Reinitialize();
                this.groupingFilteredList.Grid.Refresh();
            }
        }
        #endregion

        #region Sorting
        /// <summary>
        /// Empty overrides: sort changes get no handling from the base class here.
        /// </summary>
        protected override void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e) { }
        protected override void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e) { }
        #endregion

        #region Client Exportable Columns
        /// <summary>
        /// Compares by StatType only, so two rows with the same statistic but different operators
        /// or values count as equal.
        /// </summary>
        private bool ObjectsEqual(object obj1, object obj2)
        {
            QueueCondition queueCondition1 = obj1 as QueueCondition;
            QueueCondition queueCondition2 = obj2 as QueueCondition;
            return queueCondition1.StatType == queueCondition2.StatType;
        }

        /// <summary>
        /// Maps each statistic to the type of value it compares against. For example,
        /// LongestWaitingTime maps to the time type, so its row uses the cell models registered for
        /// QueueConditionTimeVariableType; ResourcesAvailable maps to bool.
        /// </summary>
        private static Dictionary<Enum, Type> DATA_TYPE_MAPPING = new Dictionary<Enum, Type>() 
        { 
                { eQueueStatType.CallsOnQueue, typeof(QueueConditionCallVariableType)},
                { eQueueStatType.MaxWaitingCalls, typeof(QueueConditionCallVariableType)},
                { eQueueStatType.LoggedInAgents, typeof(QueueConditionCallVariableType) },
                
                { eQueueStatType.LongestCallTimeOnQueue, typeof(QueueConditionTimeVariableType)},
                { eQueueStatType.LongestWaitingTime, typeof(QueueConditionTimeVariableType)},
                { eQueueStatType.AvailableAgents, typeof(QueueConditionCallVariableType)},
                
                { eQueueStatType.SERVICE_LEVEL, typeof(QueueConditionTimeVariableType) },
                { eQueueStatType.NotandoneTime, typeof(QueueConditionTimeVariableType)},
                { eQueueStatType.CallsWaitingInRinging, typeof(QueueConditionCallVariableType)},
                { eQueueStatType.ResourcesAvailable, typeof(bool) },
                
                { eQueueStatType.ServiceLevelPercentage, typeof(QueueConditionPercentageType)},
                { eQueueStatType.NotandoneTimeInHuntGroup, typeof(QueueConditionTimeVariableType)},
                
        };

        /// <summary>
        /// Replaces the visible columns with the given names, in the given order; an empty sequence
        /// leaves no column visible. The grid popup is hidden afterwards.
        /// </summary>
        private void ShowColumns(IEnumerable<string> aColumns)
        {
            GridVisibleColumnDescriptorCollection gridVisibleColumn = groupingFilteredList.Grid.TableDescriptor.VisibleColumns;
            gridVisibleColumn.Clear();

            foreach (string s in aColumns)
            {
                gridVisibleColumn.Add(s);
            }

            HideGridPopup();
        }
        #endregion

        /// <summary>
        /// Designer layout: sets the header text and colour, control sizes, hides the group-by
        /// toolbar and leaves the data-source timer disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueConditionControl));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(714, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(714, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(714, 377);
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.ShowGroupByToolBar = false;
            this.groupingFilteredList.Size = new System.Drawing.Size(714, 355);
            // 
            // mDataSourceChangedTimer
            // 
            this.mDataSourceChangedTimer.Enabled = false;
            // 
            // QueueConditionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.HeaderVisible = true;
            this.Name = "QueueConditionControl";
            this.Size = new System.Drawing.Size(714, 467);
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
