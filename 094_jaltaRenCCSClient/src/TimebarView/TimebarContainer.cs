using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using jaltaRen.CCS.Client;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using RecurrenceServices = jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;

namespace jaltaRen.CCS.Client.TimebarView
{
    #region TimebarContainer class


    /// <summary>
    /// This usercontrol handles all the visual entities of a collection of timebars. Its role is 
    /// to calculate and set the mappings of timebars to the gridview, and to render lines, callouts, 
    /// etc. It also handles mouse moves and clicks on the usercontrol.
    /// </summary>
    [System.ComponentModel.Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner))]
    public partial class TimebarContainer : System.Windows.Forms.UserControl
    {
        public event BeginSuspendGridViewSynchHandler BeginSuspendGridViewSynch;
        protected virtual void OnBeginSuspendGridViewSynch()
        {
            if (this.BeginSuspendGridViewSynch != null)
            {
                this.BeginSuspendGridViewSynch();
            }
        }
        public event EndSuspendGridViewSynchHandler EndSuspendGridViewSynch;
        protected virtual void OnEndSuspendGridViewSynch()
        {
            if (this.EndSuspendGridViewSynch != null)
            {
                this.EndSuspendGridViewSynch();
            }
        }
        public event RecurrenceDialogAbortedHandler RecurrenceDialogAborted;
        protected virtual void OnRecurrenceDialogAborted()
        {
            if (this.RecurrenceDialogAborted != null)
            {
                this.RecurrenceDialogAborted();
            }
        }
        public event TimebarSelectionChangedHandler TimebarSelectionChanged;
        protected virtual void OnTimebarSelectionChanged()
        {
            if (this.TimebarSelectionChanged != null)
            {
                // The TimeEvent array is built only when there is at least one subscriber.
                List<TimeEvent> selectedTimeEvents = new List<TimeEvent>();
                foreach (Timebar timebar in m_selectedTimebars)
                {
                    selectedTimeEvents.Add(timebar.TimeEvent);
                }
                this.TimebarSelectionChanged(selectedTimeEvents.ToArray());
            }
        }
        public event CanPasteStatusChangedHandler CanPasteStatusChanged;
        protected virtual void OnCanPasteStatusChanged(bool canPaste)
        {
            if (this.CanPasteStatusChanged != null)
            {
                this.CanPasteStatusChanged(canPaste);
            }
        }
        public event ContextMenuInsertModeSelectedHandler ContextMenuInsertModeSelected;
        protected virtual void OnContextMenuInsertModeSelected(InsertMode insertMode, InsertType insertType)
        {
            if (this.ContextMenuInsertModeSelected != null)
            {
                this.ContextMenuInsertModeSelected(insertMode, insertType);
            }
        }
        public event TimebarInsertedHandler TimebarInserted;
        protected virtual void OnTimebarInserted(Timebar timebar)
        {
            if (this.TimebarInserted != null)
            {
                this.TimebarInserted(timebar);
            }
        }
        public event TimebarRemovedHandler TimebarRemoved;
        protected virtual void OnTimebarRemoved(Timebar timebar)
        {
            if (this.TimebarRemoved != null)
            {
                this.TimebarRemoved(timebar);
            }
        }
        public event EditRecurrenceHandler EditRecurrence;
        protected virtual void OnEditRecurrence(System.Guid primaryTimeEventID, RecurrenceServices.RecurrenceChoice recurrenceChoice)
        {
            if (this.EditRecurrence != null)
            {
                this.EditRecurrence(primaryTimeEventID, recurrenceChoice);
            }
        }
        public event SelectedTimebarLockChangedHandler SelectedTimebarLockChanged;
        protected virtual void OnSelectedTimebarLockChanged(bool locked)
        {
            // Raised only for a single selected primary time event, and it reports that event's
            // Locked value, not the locked argument.
            if (this.SelectedTimebarLockChanged != null && m_selectedTimebars.Count == 1 &&
                m_selectedTimebars[0].TimeEvent is PrimaryTimeEvent)
            {
                PrimaryTimeEvent primaryTimeEvent = m_selectedTimebars[0].TimeEvent as PrimaryTimeEvent;
                this.SelectedTimebarLockChanged(primaryTimeEvent.Locked);
            }
        }
        public event VisibleTimebarListChangedHandler VisibleTimebarListChanged;
        protected virtual void OnVisibleTimebarListChanged(System.Guid[] removedTimebars, System.Guid[] addedTimebars)
        {
            if (this.VisibleTimebarListChanged != null)
            {
                this.VisibleTimebarListChanged(removedTimebars, addedTimebars);
            }
        }

        private const TimebarToolTipData c_allFieldsExceptNotesMask = TimebarToolTipData.ScheduleName | TimebarToolTipData.IsRecurring |
            TimebarToolTipData.Type | TimebarToolTipData.TypeName | TimebarToolTipData.StartEndTime;

        /// <summary>
        /// One week is 7 × 24 = 168 hours.
        /// </summary>
        private System.TimeSpan c_oneWeekTimeSpan = new TimeSpan(7 * 24, 0 , 0);

        private bool m_timebarContainerLocked;
        private System.Guid c_unavailableEventTypeID = System.Guid.Empty;
        private System.Drawing.Bitmap m_backbuffer;
        private System.Object m_backbufferLock = new Object();        
        private jaltaRen.CCS.Common.ScheduleView m_scheduleView = ScheduleView.OneDay;
        private float m_cellWidth = 60.0F;
        private float m_cellHeight = 20.0F;
        private int m_snapToGridMinutes;
        private System.Drawing.Color m_darkDividerColor;
        private System.Drawing.Color m_lightDividerColor;
        private bool m_paintEmbeddedTimebars = true;
        private bool m_paintOutOfBusinessHoursRegions;
        private List<Rectangle> m_outOfBusinessHoursRects;
        private int m_minutesPerCell = 30;
        private int m_rowOffset = 0;

        private List<Timebar> m_visibleTimebarsList;
        private Dictionary<System.Guid, Timebar> m_visibleTimebarsByTimeEventID;
        private SortedList<int, SortedList<DateTime, Timebar>> m_timebarsByEmployeeRowSortedByDateTime;
        private Dictionary<System.Guid, int> m_employeeRowMappings;
        private Dictionary<int, System.Guid> m_rowEmployeeMappings;
        private int[] m_supervisorRowIndexes;
        private DateTime m_startDateTime;
        private Dictionary<Guid, int> m_colorChangesByEventTypeID;
        private Dictionary<Guid, string> m_eventTypeNameChangesByEventTypeID;
        private InsertMode m_insertMode = InsertMode.None;
        private System.Guid m_insertEventTypeID = System.Guid.Empty;
        private EventType m_insertEventType;
        private System.Guid m_insertSchedID = System.Guid.Empty;
        private System.TimeSpan m_insertEventTypeDuration = new TimeSpan();
        private Timebar m_insertTimebar;
        private Timebar m_insertParentTimebar;
        private List<Timebar> m_selectedTimebars;

        private bool m_fixedShiftInsertEnabled;
        private bool m_variableShiftInsertEnabled;
        private bool m_timeoffInsertEnabled;
        private bool m_unavailableInsertEnabled;
        private bool m_breakInsertEnabled;
        private bool m_jobInsertEnabled;
        private bool m_embeddedsSelected;

        private bool m_use12HourFormat;
        private ToolTip m_toolTip;
        private bool m_ignoreEmbeddedTimeEventsChanged;

        private bool m_clipBoardSet;
        private DateTime m_clipBoardStartDT;
        private TimeSpan m_clipBoardDuration;
        private EventType m_clipBoardEventType;
        private Guid m_clipBoardEventTypeID;
        private Guid m_clipBoardScheduleID;
        List<EmbeddedClipboardItem> m_clipBoardEmbeddeds = new List<EmbeddedClipboardItem>();

        private Dictionary<ToolStripItem, Guid> m_convertToTimeoffDropDownItemsDict;

        private bool m_showVerticalTimeMarker = false; // Show the locator marker (not timebar locator)
        private System.DateTime m_verticalTimeMarkerLocation = System.DateTime.Now; // This is the location of the marker

        private List<System.Data.DataRow> m_insertFixedShiftEmbeddedRows = new List<System.Data.DataRow>();

        private TimebarContainerAction m_currentAction;
        private System.Drawing.Point m_rightClickLocation;
        private System.Drawing.Point m_leftClickLocation;
        private System.Drawing.Point m_prevSnappedLocation;
        private System.Drawing.Point m_prevCursorLocation;

        private jaltaRen.CCS.Common.DisplayedTimebarTypesFlag m_displayedTimebarTypes;

        public EmployeeListDataType Employees;

        private bool m_inited;

        /// <summary>
        /// This constructor initializes the internal collections and adds listeners to changes to the 
        /// <c>PrimaryTimeEventCollection</c>, the <c>tblPreference</c> and the collection of business hours datatables.
        /// </summary>
        public TimebarContainer()
        {
            m_visibleTimebarsList = new List<Timebar>();
            m_visibleTimebarsByTimeEventID = new Dictionary<Guid, Timebar>();
            m_timebarsByEmployeeRowSortedByDateTime = new SortedList<int, SortedList<DateTime, Timebar>>();
            m_convertToTimeoffDropDownItemsDict = new Dictionary<ToolStripItem, Guid>();
            // The array starts empty rather than null because the SupervisorRowIndexes setter
            // reads its Length.
            m_supervisorRowIndexes = new int[0];
            m_employeeRowMappings = new Dictionary<Guid, int>();
            m_outOfBusinessHoursRects = new List<Rectangle>();
            m_selectedTimebars = new List<Timebar>();
            m_colorChangesByEventTypeID = new Dictionary<Guid, int>();
            m_eventTypeNameChangesByEventTypeID = new Dictionary<Guid, string>();

            InitializeComponent();

            // Painting goes through the m_backbuffer bitmap maintained by
            // repaintEntireControlToBackBuffer, so the control's own double buffering is turned
            // off.
            this.DoubleBuffered = false;
            this.SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint, true);

            // These are handlers on long-lived SchedulingData and static manager events that this
            // constructor attaches; none of the code here detaches them.
            SchedulingData.Instance.SchedulesLoading += new SchedulesLoadedEventHandler(SchedulingData_SchedulesLoading);
            SchedulingData.Instance.SchedulesLoaded += new SchedulesLoadedEventHandler(SchedulingData_SchedulesLoaded);
            SchedulingData.Instance.SchedulesUnLoaded += new SchedulesUnLoadedEventHandler(SchedulingData_SchedulesUnloaded);
            SchedulingData.Instance.SpanLoading += new SpanLoadedEventHandler(SchedulingData_SpanLoading);
            SchedulingData.Instance.SpanLoaded += new SpanLoadedEventHandler(SchedulingData_SpanLoaded);
            SchedulingData.Instance.TimeEventMassChangesStarting += new TimeEventMassChangesEventHandler(SchedulingData_TimeEventMassChangesStarting);
            SchedulingData.Instance.TimeEventMassChangesCompleted += new TimeEventMassChangesEventHandler(SchedulingData_TimeEventMassChangesCompleted);
            SchedulingData.Instance.FilteredPrimaryTimeEventList.ListChanged += new System.ComponentModel.ListChangedEventHandler(FilteredPrimaryTimeEventList_ListChanged);
            SchedulingData.Instance.FilteredPrimaryTimeEventList.EndFilter += new EventHandler(FilteredPrimaryTimeEventList_EndFilter);

            SchedulingData.Instance.ConfigurationData.tblPreference.RowChanged += new DataRowChangeEventHandler(tblPreference_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.RowChanged += new DataRowChangeEventHandler(tblScheduleBusinessHours_RowChanged);

            SchedulingData.Instance.ConfigurationChanging += new EventHandler(SchedulingData_ConfigurationChanging);
            SchedulingData.Instance.ConfigurationChanged += new EventHandler(SchedulingData_ConfigurationChanged);            
            SchedulingData.Instance.ConfigurationData.tblShiftType.RowChanged += new DataRowChangeEventHandler(tblShiftType_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblTimeOffType.RowChanged += new DataRowChangeEventHandler(tblTimeOffType_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblBreakType.RowChanged += new DataRowChangeEventHandler(tblBreakType_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblJobType.RowChanged += new DataRowChangeEventHandler(tblJobType_RowChanged);
            // Runs before m_toolTip is created, so the initial repaint must not depend on it.
            repaintEntireControlToBackBuffer();

            this.m_toolTip = new ToolTip();
        	
            // UndoManager and ServerUpdateManager are accessed through the type, so these are
            // static events.
            UndoManager.UndoRedoPerforming += new EventHandler(UndoManager_UndoRedoPerforming);
            ServerUpdateManager.BeginServerSynch +=new ServerUpdateManager.BeginServerSynchHandler(ServerUpdateManager_BeginServerSynch);
        }

        private void Employees_SelectedRowChanged(List<Guid> selectedRows)
        {
            this.repaintEntireControlToBackBuffer();
            this.updateToolStripMenuItems();

            // Paste state is recalculated on row selection only while something is on the
            // clipboard and accept/reject mode is off. Otherwise pasteToolStripMenuItem keeps its
            // previous Enabled state.
            if (m_clipBoardSet && !SchedulingData.Instance.IsInAcceptRejectMode)
            {
                bool value = false;
                // Paste is enabled only when exactly one row is selected. That employee must
                // either belong to the copied item's schedule, or the item must be time off or
                // unavailable with that insert kind enabled.
                if (selectedRows.Count == 1)
                {
                    // Reads the row from SelectedRows (Employees.SelectedRows) rather than from
                    // the selectedRows argument, and assumes both agree.
                    Guid employeeID = this.SelectedRows[0];
                    if (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(m_clipBoardScheduleID, employeeID) != null ||
                        (m_clipBoardEventType == EventType.Timeoff && m_timeoffInsertEnabled) || 
                        (m_clipBoardEventType == EventType.Unavailable && m_unavailableInsertEnabled))
                    {
                        value = true;
                    }
                }
                pasteToolStripMenuItem.Enabled = value;
                OnCanPasteStatusChanged(value);
            }
        }

        /// <summary>
        /// This property gets/sets the current cell height in pixels. The cell height is the height of 
        /// one row in the GridView. The default is 20px.
        /// </summary>
        [System.ComponentModel.DefaultValue(20.0)]
        public float CellHeight
        {
            get { return m_cellHeight; }
            set
            {
                // If the value has not changed, exit
                if (m_cellHeight == value) { return; }
                
                m_cellHeight = value;
                // Adjust the list of visible Timebars so data can be rendered properly
                this.adjustTimebarList(false);
                repaintEntireControlToBackBuffer();
            }
        }

        /// <summary>
        /// This property gets/sets the current cell width in pixels. The cell width is the width of 
        /// one column in the GridView. The default is 60px (based on a half-hour view).
        /// </summary>
        [System.ComponentModel.DefaultValue(60.0)]
        public float CellWidth
        {
            get { return m_cellWidth; }
            set
            {
                // If the value has not changed, exit
                if (m_cellWidth == value) { return; }

                m_cellWidth = value;
                // Width and minutes-per-cell changes only reposition existing timebars; the
                // visible set is not recomputed.
                setAllTimebarsLocationsAndSizes();
                repaintEntireControlToBackBuffer();
            }
        }
        
        /// <summary>
        /// This property gets/sets the color used for drawing day/shift separators (half-hour intervals).
        /// </summary>
        public System.Drawing.Color DarkDividerColor
        {
            get { return m_darkDividerColor; }
            set
            {
                if (m_darkDividerColor != value)
                {
                    m_darkDividerColor = value;
                    repaintEntireControlToBackBuffer();
                }
            }
        }

        /// <summary>
        /// This property gets/sets the Dictionary that maps an employee's UUID to their position in the gridview.
        /// </summary>
        public Dictionary<Guid, int> EmployeeRowMappings
        {
            get { return m_employeeRowMappings; }
            set
            {
                // See whether the new dictionary is different from the old
                if (m_employeeRowMappings != value)
                {
                    // Set the new dictionary
                    m_employeeRowMappings = value;

                    // Adjust the list of visible Timebars so data can be rendered properly
                    this.adjustTimebarList();
                    repaintEntireControlToBackBuffer();
                }
            }
        }        

        /// <summary>
        /// This property gets/sets whether the context menu is available to the user.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool EnableContextMenu
        {
            get { return this.ContextMenuStrip != null; }
            set 
            {
                if (value == true && this.ContextMenuStrip == null)
                {
                    this.ContextMenuStrip = contextMenuStrip;
                }
                else if (value == false && this.ContextMenuStrip != null)
                {
                    this.ContextMenuStrip = null;
                }
            }
        }

        /// <summary>
        /// This property gets/sets the Dictionary that maps a row index to the employee in the gridview.
        /// </summary>
        public Dictionary<int, Guid> RowEmployeeMappings
        {
            get { return m_rowEmployeeMappings; }
            set { m_rowEmployeeMappings = value; }
        }
        
        /// <summary>
        /// This property gets/sets the current insert mode. The insert mode can be drag or drop; default is none
        /// </summary>
        [System.ComponentModel.DefaultValue(InsertMode.None)]
        public InsertMode InsertMode
        {
            get { return m_insertMode; }
            set
            {
                if (m_insertMode != value)
                {
                    m_insertMode = value;

                    // Set the selected Timebars to nothing
                    if (m_insertMode != InsertMode.None) // in insert mode
                    {
                        // Insert mode starts with no timebars and no rows selected. The false
                        // argument is passed to DeSelectTimebars; the note on this call ties it to
                        // faster movement of the insert timebar.
                        DeSelectTimebars(false); // produces speedups in movement of insert timebars
                        this.SelectedRows = new List<Guid>();
                        repaintEntireControlToBackBuffer();
                    }
                    else
                    {   // revert from insert mode
                        // Only an in-progress insert action is cancelled; any other current action
                        // is left as it is.
                        if (m_currentAction == TimebarContainerAction.DragInserting)
                        {
                            m_currentAction = TimebarContainerAction.None;
                        }
                        // Removes the temporary insert timebar when insert mode ends without a
                        // drop.
                        DeleteInsertTimebar(); // insert mode was canceled before a drop occurred
                    }                    
                }
            }
        }

        /// <summary>
        /// This property gets/sets the color used for drawing hour separators.
        /// </summary>     
        public System.Drawing.Color LightDividerColor
        {
            get { return m_lightDividerColor; }
            set
            {
                if (m_lightDividerColor != value)
                {
                    m_lightDividerColor = value;
                    repaintEntireControlToBackBuffer();
                }
            }
        }
        
        /// <summary>
        /// This property gets/sets how many minutes each cell represents. This will affect how many 
        /// cells each Timebar object occupies, and affects the rendering of timebars.
        /// </summary>
        [System.ComponentModel.DefaultValue(30)]
        public int MinutesPerCell
        {
            get { return m_minutesPerCell; }
            set
            {
                if (m_minutesPerCell != value)
                {
                    m_minutesPerCell = value;
                    setAllTimebarsLocationsAndSizes();
                    repaintEntireControlToBackBuffer();
                }
            }
        } 

        /// <summary>
        /// This property gets/sets whether timebars for embedded time events will be rendered in the 
        /// gridview.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool PaintEmbeddedTimebars
        {
            get { return m_paintEmbeddedTimebars; }
            set
            {
                if (m_paintEmbeddedTimebars != value)
                {
                    m_paintEmbeddedTimebars = value;
                    // Update the PaintEmbeddedTimebars property use of each Timebar
                    foreach (Timebar timebar in m_visibleTimebarsList)
                    {
                        timebar.PaintEmbeddedTimebars = m_paintEmbeddedTimebars;
                    }
                    repaintEntireControlToBackBuffer();
                }
            }
        }

        /// <summary>
        /// This property gets/sets the first visible row in the gridview. 
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int RowOffset
        {
            get { return m_rowOffset; }
            set
            {
                // If the value has not changed, exit
                if (m_rowOffset == value) { return; }
                m_rowOffset = value;

                // Scrolling changes which rows are visible, so the visible timebar list is rebuilt
                // before repainting.
                this.adjustTimebarList(false);
                repaintEntireControlToBackBuffer();
            }
        }

        public List<Guid> SelectedRows
        {
            get
            {
                return this.Employees.SelectedRows;
            }
            set
            {
                this.Employees.SelectedRows = value;
            }
        }
        /// <summary>
        /// This property shows/hides the locator used to mark time on the current day
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowVerticalTimeMarker
        {
            get { return m_showVerticalTimeMarker; }
            set
            {
                if (m_showVerticalTimeMarker != value)
                {
                    m_showVerticalTimeMarker = value;
                    repaintEntireControlToBackBuffer();
                }
            }
        }

        /// <summary>
        /// This property gets/sets the first day represented in the gridview.
        /// </summary>
        [Browsable(false)]
        public DateTime StartDateTime
        {
            get { return m_startDateTime; }
            set
            {
                if (m_startDateTime != value)
                {
                    m_startDateTime = value;
                    // The business-hours regions are recalculated before timebars are
                    // repositioned, using the new start date.
                    calculateBusinessHoursRegions(false);
                    setAllTimebarsLocationsAndSizes();
                    repaintEntireControlToBackBuffer();
                }
            }
        }

        /// <summary>
        /// A read-only property that returns the last day represented in the gridview.
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                // Minutes in view = width × minutes per cell / cell width. For example, a width of
                // 600px with 30 minutes per cell and a 60px cell gives 300 minutes, so EndDateTime
                // is StartDateTime + 5 hours.
                int NoOfMinutesInView = Convert.ToInt32(this.Width * this.MinutesPerCell / this.CellWidth);
                return m_startDateTime.AddMinutes(NoOfMinutesInView);
            }
        }

        /// <summary>
        /// The array of rownumbers that contain supervisors should be passed in to a TimeBarContainer with this property.
        /// The TimebarContainer will set all the supervisor timebars visible with no respect to employee rownumber.
        /// Anytime this is called, the TimebarContainer is repainted and we should be good to go.
        /// </summary>
        public int[] SupervisorRowIndexes
        {
            get { return m_supervisorRowIndexes; }
            set
            {
                bool bSame = true;
                // The comparison is element by element and in order, so the same indexes in a
                // different order count as a change. A null value throws on Length.
                if (m_supervisorRowIndexes.Length != value.Length) { bSame = false; }
                else
                {
                    for (int i = 0; i < m_supervisorRowIndexes.Length; i++)
                    {
                        if (m_supervisorRowIndexes[i] != value[i]) { bSame = false; break; }
                    }
                }

                if (!bSame)
                {
                    m_supervisorRowIndexes = value;
                    // Every visible, indexed and selected timebar is dropped and rebuilt from
                    // scratch, because supervisor rows are shown regardless of the employee row
                    // range. Selection is lost without raising TimebarSelectionChanged.
                    m_visibleTimebarsList.Clear();
                    m_visibleTimebarsByTimeEventID.Clear();
                    m_timebarsByEmployeeRowSortedByDateTime.Clear();
                    m_selectedTimebars.Clear();
                    addMissingVisibleTimebars();
                    repaintEntireControlToBackBuffer();
                }
            }
        }

        /// <summary>
        /// Indicates whether to use 12-hour format or 24-hour format.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool Use12HourFormat
        {
            get
            {
                return this.m_use12HourFormat;
            }
            set
            {
                if (this.m_use12HourFormat != value)
                {
                    this.m_use12HourFormat = value;
                }
            }
        }

        /// <summary>
        /// This property indicates the current time on the locator line
        /// </summary>
        public DateTime VerticalTimeMarkerLocation
        {
            get { return m_verticalTimeMarkerLocation; }
            set
            {
                if (m_verticalTimeMarkerLocation != value)
                {
                    m_verticalTimeMarkerLocation = value;
                    // Moving the marker repaints only while the marker is shown.
                    if (m_showVerticalTimeMarker)
                    {
                        repaintEntireControlToBackBuffer();                        
                    }
                }
            }
        }

        /// <summary>
        /// This read-only property returns the number of columns of the table that are visible in the current 
        /// display (includes partially displayed columns).
        /// </summary>
        public int VisibleColumnsCount
        {
            // Partially visible columns count: 610px / 60px = 10.17, which rounds up to 11
            // columns. VisibleWholeColumnsCount gives 10.
            get { return (int)System.Math.Ceiling(this.Width / this.CellWidth); }
        }

        /// <summary>
        /// This read-only property returns the number of rows of the table that are visible in the current 
        /// display (includes partially displayed rows).
        /// </summary>
        public int VisibleRowsCount
        {
            get { return (int)System.Math.Ceiling(this.Height / this.CellHeight); }
        }

        /// <summary>
        /// This read-only property returns the number of "whole" columns of the table that are visible in the 
        /// current display (excludes partially displayed columns).
        /// </summary>
        public int VisibleWholeColumnsCount
        {
            get { return (int)System.Math.Floor(this.Width / this.CellWidth); }
        }

        /// <summary>
        /// This read-only property returns the number of "whole" rows of the table that are visible in the current 
        /// display (excludes partially displayed rows).
        /// </summary>
        public int VisibleWholeRowsCount
        {
            get { return (int)System.Math.Floor(this.Height / this.CellHeight); }
        }
               
        /// <summary>
        /// This function gets / sets DisplayedTimebarTypesFlags.
        /// </summary>
        /// <returns> Gets / Sets the DisplayedTimebarTypesFlags</returns>
        public jaltaRen.CCS.Common.DisplayedTimebarTypesFlag DisplayedTimebarTypes
        {
            get { return m_displayedTimebarTypes; }
            set
            {
                // The old flags are kept so that only the event types whose bit actually flipped
                // get shown or hidden.
                DisplayedTimebarTypesFlag tempDispFlags = m_displayedTimebarTypes;
                m_displayedTimebarTypes = value;

                // A fixed-shift visibility change forces breaks and jobs to be re-evaluated as
                // well. Their visibility is tested through canShowEventType, which may depend on
                // the shift flag too.
                bool changeInShift = ((tempDispFlags & DisplayedTimebarTypesFlag.Shifts) != (value & DisplayedTimebarTypesFlag.Shifts));
                bool changeInBreak = changeInShift || ((tempDispFlags & DisplayedTimebarTypesFlag.Breaks) != (value & DisplayedTimebarTypesFlag.Breaks));
                bool changeInJob = changeInShift || ((tempDispFlags & DisplayedTimebarTypesFlag.Jobs) != (value & DisplayedTimebarTypesFlag.Jobs));
                bool changeInTimeOff = ((tempDispFlags & DisplayedTimebarTypesFlag.Timeoffs) != (value & DisplayedTimebarTypesFlag.Timeoffs));
                bool changeInUnavailable = ((tempDispFlags & DisplayedTimebarTypesFlag.Unavailables) != (value & DisplayedTimebarTypesFlag.Unavailables));
                bool changeInVariableShift = ((tempDispFlags & DisplayedTimebarTypesFlag.Shifts) != (value & DisplayedTimebarTypesFlag.Shifts));

                if (changeInShift)
                {
                    this.showHideTimebars(EventType.Shift, canShowEventType(EventType.Shift));
                    this.showHideTimebars(EventType.FixedShiftEmbedded, canShowEventType(EventType.FixedShiftEmbedded));
                }
                if (changeInBreak)
                {
                    this.showHideTimebars(EventType.Break, this.canShowEventType(EventType.Break));
                }
                if (changeInJob)
                {
                    this.showHideTimebars(EventType.Job, this.canShowEventType(EventType.Job));
                }
                if (changeInTimeOff)
                {
                    this.showHideTimebars(EventType.Timeoff, this.canShowEventType(EventType.Timeoff));
                }
                if (changeInUnavailable)
                {
                    this.showHideTimebars(EventType.Unavailable, this.canShowEventType(EventType.Unavailable));
                }
                if (changeInVariableShift)
                {
                    this.showHideTimebars(EventType.Shift, this.canShowEventType(EventType.Shift));
                }

                // Repaints unconditionally, even when no flag changed and no showHideTimebars call
                // ran.
                repaintEntireControlToBackBuffer(true);
            }
        }

        #region Private methods Listening to configuration, data and preference changes
        /// <summary>
        /// This handler responds when Schedules start loading so that time event listeners are removed.
        /// </summary>
        private void SchedulingData_SchedulesLoading(System.Guid[] loadedSchedules)
        {
            // Listeners stay detached until SchedulingData_SchedulesLoaded re-adds them.
            removeTimeEventListeners();
        }

        /// <summary>
        /// This handler responds when Schedules are loaded so that an appropriate refresh can be performed.
        /// </summary>
        private void SchedulingData_SchedulesLoaded(System.Guid[] loadedSchedules)
        {
            // Load the visible time event timebars
            addTimeEventListenersAndRepaintTimebars();
            // Set business hours
            this.calculateBusinessHoursRegions(true);
        }

        /// <summary>
        /// This handler responds when Schedules are unloaded so that an appropriate refresh can be performed.
        /// </summary>
        private void SchedulingData_SchedulesUnloaded(bool allUnloaded)
        {
            // Set business hours
            this.calculateBusinessHoursRegions(true);
        }

        /// <summary>
        /// This handler responds when a Span starts loading so that time event listeners are removed.
        /// </summary>
        private void SchedulingData_SpanLoading()
        {
            // Listeners stay detached until SchedulingData_SpanLoaded re-adds them.
            removeTimeEventListeners();            
        }

        /// <summary>
        /// This handler responds when a Span has finished loading so that an appropriate refresh can be performed.
        /// </summary>
        private void SchedulingData_SpanLoaded()
        {
            // Load the visible time event timebars
            addTimeEventListenersAndRepaintTimebars();
        }

        /// <summary>
        /// This handler responds when a mass TimeEvent change deletes and uploads data etc.
        /// </summary>
        private void SchedulingData_TimeEventMassChangesStarting()
        {
            // Unregister for notifications about spanchanges since nothing is done
            // while SchedulingData is in the midst of updating Server and Local Versions(write lock)
            SchedulingData.Instance.SpanLoading -= new SpanLoadedEventHandler(SchedulingData_SpanLoading);
            // Unhooked for the whole mass change and re-added in
            // SchedulingData_TimeEventMassChangesCompleted; the two handlers must stay paired, or
            // a second SpanLoaded subscription makes every later span load rebuild the timebars
            // twice.
            SchedulingData.Instance.SpanLoaded -= new SpanLoadedEventHandler(SchedulingData_SpanLoaded);

            removeTimeEventListeners();
            // Tells subscribers to suspend grid synchronisation until OnEndSuspendGridViewSynch in
            // the completion handler.
            OnBeginSuspendGridViewSynch();
        }

        /// <summary>
        /// This handler responds when a mass TimeEvent deletes and uploads data etc.
        /// </summary>
        private void SchedulingData_TimeEventMassChangesCompleted()
        {
            // Register for notifications about spanchanges since new data from the server can
            // now be manipulated well here
            SchedulingData.Instance.SpanLoading += new SpanLoadedEventHandler(SchedulingData_SpanLoading);
            // Re-subscribes exactly what SchedulingData_TimeEventMassChangesStarting removed. If
            // Completed can ever fire without a matching Starting, these handlers end up attached
            // twice.
            SchedulingData.Instance.SpanLoaded += new SpanLoadedEventHandler(SchedulingData_SpanLoaded);

            // Fix any coloring problems early
            foreach (Timebar timebar in m_visibleTimebarsList)
            {
                if ((timebar.TimeEvent is PrimaryTimeEvent) &&
                    (timebar.Locked != (timebar.TimeEvent as PrimaryTimeEvent).Locked))
                {
                    timebar.Locked = (timebar.TimeEvent as PrimaryTimeEvent).Locked;
                }
            }
            
            // Must run before OnEndSuspendGridViewSynch so the visible timebar list is rebuilt
            // before grid synchronisation resumes.
            addTimeEventListenersAndRepaintTimebars();
            OnEndSuspendGridViewSynch();
        }

        /// <summary>
        /// This helper function removes all listeners to time event changes.
        /// </summary>
        void removeTimeEventListeners()
        {
            // Stop listening to scheduling data changes
            SchedulingData.Instance.FilteredPrimaryTimeEventList.ListChanged -= new System.ComponentModel.ListChangedEventHandler(FilteredPrimaryTimeEventList_ListChanged);
            SchedulingData.Instance.FilteredPrimaryTimeEventList.EndFilter -= new EventHandler(FilteredPrimaryTimeEventList_EndFilter);
            OvertimeManager.OvertimeChangedForTimeEvent -= new OvertimeChangedForTimeEventHandler(OvertimeManager_OvertimeChangedForTimeEvent);
            // While this is set, embedded time event change notifications are ignored;
            // addTimeEventListenersAndRepaintTimebars clears it together with re-adding the
            // handlers.
            m_ignoreEmbeddedTimeEventsChanged = true;
        }

        /// <summary>
        /// This helper function adds all listeners to time event changes and repaints the control.
        /// </summary>
        void addTimeEventListenersAndRepaintTimebars()
        {
            // Listen to scheduling data changes
            SchedulingData.Instance.FilteredPrimaryTimeEventList.ListChanged += new System.ComponentModel.ListChangedEventHandler(FilteredPrimaryTimeEventList_ListChanged);
            SchedulingData.Instance.FilteredPrimaryTimeEventList.EndFilter += new EventHandler(FilteredPrimaryTimeEventList_EndFilter);
            OvertimeManager.OvertimeChangedForTimeEvent += new OvertimeChangedForTimeEventHandler(OvertimeManager_OvertimeChangedForTimeEvent);
            m_ignoreEmbeddedTimeEventsChanged = false;
            // Listeners are attached before the list is rebuilt so that changes raised during
            // adjustTimebarList are not missed.
            adjustTimebarList();
            repaintEntireControlToBackBuffer(true);
        }

        /// <summary>
        /// Handler for Scheduling Data Overtime Changed for timeevent 
        /// </summary>
        private void OvertimeManager_OvertimeChangedForTimeEvent(Guid timeEventID)
        {
            if (this.m_visibleTimebarsByTimeEventID.ContainsKey(timeEventID))
            {
                 Timebar timebar = this.m_visibleTimebarsByTimeEventID[timeEventID];
                // Assumes every visible timebar's employee is still in m_employeeRowMappings; a
                // missing employee makes the indexer throw KeyNotFoundException.
                int row = this.m_employeeRowMappings[timebar.TimeEvent.EmployeeID];
                // Repaint the row
                this.repaintRowToBackBuffer(row, true);
            }            
        }
        #endregion
    }
    #endregion
}
