using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;

namespace jaltaRen.CCS.Client.TimebarView
{
	/// <summary>
	/// This control displays the Schedular2 PeopleGridView equivalent where
	/// all Employees are listed in a rather large grid. However, to aid performance a
	/// complete rewrite was not done.
	/// </summary>
	public class TimebarView : UserControl
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private SplitContainer splitContainer1;
		private TimeHeader timeHeader;
		private EmployeeList employeeList;
		private EmployeeListDataType m_employees;
		private VScrollBar verticalScroll;
		private CustomControls.HScrollBarDateTracker horizontalScroll;
		private TimebarContainer timebarContainer;
		private float m_cellWidth = 50f;
		private ScheduleView m_scheduleView = ScheduleView.OneWeek; // default
		private DateTime m_baseDateTime;
		private DateTime m_firstVisibleDateTime;
		private bool m_scrolling;
		private bool m_use12HourFormat = false;
		private bool m_enableHorizontalScrolling = true;

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the Splitter is moved, PeopleListWidth argument is adjusted
		/// to match the proper location, just past the divider.
		/// </summary>
		public event PeopleListWidthChangedHandler PeopleListWidthChanged;

		/// <summary>
		/// Raised when the firstvisibledatetime changes via local horizontal scrolling.
		/// Handlers of this event should use the value to keep SynchronizeViews
		/// enabled TimebarViews on the same datetime.
		/// </summary>
		public event FirstVisibleDateTimeChangedHandler FirstVisibleDateTimeChanged;

		/// <summary>
		/// Occurs when the horizontalscrollbar on this timebarview starts to scroll
		/// when the thumb button is dragged.
		/// </summary>
		public event EventHandler BeginScrolling;

		/// <summary>
		/// Raised any time the employee list is modified, to update all receiving listviews
		/// or timebarview employee index references.
		/// </summary>
		public event EmployeeRowMappingResetHandler EmployeeRowMappingReset;
		/// <summary>
		/// Raises the EmployeeRowMappingReset event
		/// </summary>
		/// <param name="newMappings"></param>
		protected void OnEmployeeRowMappingReset(Dictionary<Guid, int> newMappings)
		{
			if (EmployeeRowMappingReset != null)
				EmployeeRowMappingReset(newMappings);
		}

		/// <summary>
		/// Raises the BeginScrolling event
		/// </summary>
		protected void OnBeginScrolling()
		{
			if (BeginScrolling != null)
				BeginScrolling(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the horizontal scrollbar on this timebarview ends a slow scroll
		/// when the thumb button is dragged.
		/// </summary>
		public event EventHandler EndScrolling;
		/// <summary>
		/// Raises the EndScrolling event
		/// </summary>
		protected void OnEndScrolling()
		{
			if (EndScrolling != null)
				EndScrolling(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the ContextMenuInsertModeSelected event.
		/// </summary>
		/// <param name="insertMode"></param>
		/// <param name="insertType"></param>
		protected virtual void OnContextMenuInsertModeSelected(InsertMode insertMode, InsertType insertType)
		{
			if (ContextMenuInsertModeSelected != null)
				ContextMenuInsertModeSelected(insertMode, insertType);
		}

		/// <summary>
		/// Occurs when the insert mode somehow changes and the deleted insert timebar needs
		/// to update anything and everything that dealt w/ it.
		/// </summary>
		public event ContextMenuInsertModeSelectedHandler ContextMenuInsertModeSelected;

		/// <summary>
		/// Raises the TimebarSelectionChangedEvent.
		/// </summary>
		/// <param name="selectedTimeEvents"></param>
		protected virtual void OnTimebarSelectionChanged(TimeEvent[] selectedTimeEvents)
		{
			if (TimebarSelectionChanged != null)
				TimebarSelectionChanged(selectedTimeEvents);
		}

		/// <summary>
		/// Occus when the GridView (timebarcontainer) Selection changes.
		/// Routed via Forms to update ribbon states.
		/// </summary>
		public event TimebarSelectionChangedHandler TimebarSelectionChanged;

		/// <summary>
		/// Raises the SelectedTimebarLockChanged event.
		/// </summary>
		/// <param name="locked"></param>
		protected virtual void OnSelectedTimebarLockChanged(bool locked)
		{
			if (SelectedTimebarLockChanged != null)
				SelectedTimebarLockChanged(locked);
		}

		/// <summary>
		/// Occurs when the status (locked, unlocked) of the timebar(s) currently
		/// selected changes. May be utilized to update the ribbon and context menu states.
		/// All selected timebars are set together so checking the first one is all that is required.
		/// </summary>
		public event SelectedTimebarLockChangedHandler SelectedTimebarLockChanged;

		/// <summary>
		/// Raises the CanPasteChanged event.
		/// </summary>
		/// <param name="canPaste"></param>
		protected virtual void OnCanPasteChanged(bool canPaste)
		{
			if (CanPasteChanged != null)
				CanPasteChanged(canPaste);
		}

		/// <summary>
		/// Occurs when the ioTimebarClipboard is filled or emptied. Used
		/// by Form to update the ribbon's Paste button.
		/// </summary>
		public event CanPasteStatusChangedHandler CanPasteChanged;

		/// <summary>
		/// Raises the TopEmployeeChanged event.
		/// </summary>
		/// <param name="topEmployeeID"></param>
		protected virtual void OnTopEmployeeChanged(Guid topEmployeeID)
		{
			if (TopEmployeeChanged != null)
				TopEmployeeChanged(topEmployeeID);
		}

		/// <summary>
		/// Occurs when grid selections are made and the first available grid selection changes.
		/// This is raised if the change is made for one view or another.
		/// The scheduling form is setup to set the topemployee on all timebarviews that
		/// share the same schedule.
		/// </summary>
		public event TopEmployeeChangedHandler TopEmployeeChanged;

		/// <summary>
		/// Raises the BeginSuspendGridViewSynch event.
		/// </summary>
		protected virtual void OnBeginSuspendGridViewSynch()
		{
			if (BeginSuspendGridViewSynch != null)
				BeginSuspendGridViewSynch();
		}

		/// <summary>
		/// Occurs when the timebar is moved up or down and the view momentarily
		/// looses contact with the grid base.  This event allows other views to
		/// suspend their reaction to the event, as the original should be on top of
		/// the stack.
		/// </summary>
		public event BeginSuspendGridViewSynchHandler BeginSuspendGridViewSynch;

		/// <summary>
		/// Raises the EndSuspendGridViewSynch event.
		/// </summary>
		protected virtual void OnEndSuspendGridViewSynch()
		{
			if (EndSuspendGridViewSynch != null)
				EndSuspendGridViewSynch();
		}

		/// <summary>
		/// Occurs after the timebar has been moved up or down and the view back
		/// in touch with the grid base.  This event allows other views to resume
		/// their reaction to events, as the original has taken its proper place.
		/// </summary>
		public event EndSuspendGridViewSynchHandler EndSuspendGridViewSynch;

		protected virtual void OnEditRecurrence(Guid primaryTimeEventID, RecurrenceChoice recurrenceChoice)
		{
			if (EditRecurrence != null)
				EditRecurrence(primaryTimeEventID, recurrenceChoice);
		}

		/// <summary>
		/// Occurs when user uses the timebars context menu to launch the shift or timeoff dialog
		/// to begin editing a recurring shift or timeoff.  
		/// </summary>
		public event EditRecurrenceHandler EditRecurrence;

		/// <summary>
		/// Raises the VisibleTimebarListChangedEvent.
		/// </summary>
		/// <param name="removedTimebars"></param>
		/// <param name="addedTimebars"></param>
		protected virtual void OnVisibleTimebarListChanged(Guid[] removedTimebars, Guid[] addedTimebars)
		{
			if (VisibleTimebarListChanged != null)
				VisibleTimebarListChanged(removedTimebars, addedTimebars);
		}

		/// <summary>
		/// Occurs when the timebar instance list for the current schedule changes.  Typically
		/// this can be when a new Shift is added and timebars are created, or a shift is deleted etc.
		/// Used to notify the timegrid to reload employee list data from the changed
		/// timebar^primaryshift list. For the most part the timegtrid will not keep
		/// a shift list.
		/// </summary>
		public event VisibleTimebarListChangedHandler VisibleTimebarListChanged;
		#endregion

		#region Properties

		/// <summary>
		/// Used to prevent unwanted Eventing - Form level
		/// </summary>
		public bool SuppressSynchedViewsEventing { get; set; }

		/// <summary>
		/// Used to reference the ClientForm container to prevent loss of late datetimeschedule dependant data. All grid views should be set at once.
		/// </summary>
		internal CCSClientForm ClientForm { get; set; }

		/// <summary>
		/// This allows the attendants to see their name as it appears in the EmployeeName 
		/// field instead of the LastName, FirstName fields
		/// </summary>
		public bool ShowName_FirstLastFormat
		{
			set
			{
				this.employeeList.ShowName_FirstLastFormat = value;
			}
		}

		/// <summary>
		/// Determines if Scrolling via the HScrollBar is enabled.
		/// It is used to disabled scrolling until after
		/// BaseDateTime is set.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool EnableHorizontalScrolling
		{
			get { return this.m_enableHorizontalScrolling; }
			set
			{
				if (this.m_enableHorizontalScrolling != value)
				{
					this.m_enableHorizontalScrolling = value;
					this.AdjustHorizontalScrollbars();
				}
			}
		}

		/// <summary>
		/// Schedule start time. Same for all timebarviews.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DateTime BaseDateTime
		{
			get { return m_baseDateTime; }
			set
			{
				// drop the minutes and seconds
				value = new DateTime(value.Year, value.Month, value.Day, value.Hour, 0, 0);

				if (m_baseDateTime != value)
				{
					m_baseDateTime = value;
					// use hour as the increment anchor
					this.horizontalScroll.SetEarliestDate(this.m_baseDateTime);

					this.SetFilterRange();
					this.AdjustHorizontalScrollbars();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether context menu of timebarcontainer is enabled (Still ignores insertmode for the most part)
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool EnableContextMenu
		{
			get { return this.timebarContainer.EnableContextMenu; }
			set { this.timebarContainer.EnableContextMenu = value; }
		}

		/// <summary>
		/// Gets date and time of first column, row 0
		/// </summary>
		public DateTime FirstVisibleDateTime
		{
			get { return this.m_firstVisibleDateTime; }
		}

		/// <summary>
		/// Gets date and time of last column, row #
		/// </summary>
		public DateTime LastVisibleDateTime
		{
			get { return this.timebarContainer.EndDateTime; }
		}

		/// <summary>
		/// Type of view displayed; set type = ScheduleView.OneWeek for new control
		/// </summary>
		[System.ComponentModel.DefaultValue(ScheduleView.OneWeek)]
		public ScheduleView ScheduleView
		{
			get { return m_scheduleView; }
			set
			{
				if (m_scheduleView != value)
				{
					m_scheduleView = value;
					// Cell width must be recalculated for the new view before the filter range and
					// scrollbars, which depend on the visible column count.
					this.AdjustTimebarView();
					this.SetFilterRange();
					this.AdjustHorizontalScrollbars();

					// A view change during a thumb drag ends the drag here, raising EndScrolling
					// so BeginScrolling is not left unpaired.
					if (m_scrolling)
					{
						m_scrolling = false;
						if (this.SynchronizeViewsEnabled)
							this.SetRowToTop(0);
						OnEndScrolling();
					}

                    //Recalculate the Green BusinessHours bars on the TimeBarView.
                    this.timebarContainer.calculateBusinessHoursRegions(true);
				}
			}
		}

		/// <summary>
		/// Get or set insert mode, None, Shift(s), or TimeOff and used to view/hide
		/// or edit timebars of the given le type
		/// </summary>
		[System.ComponentModel.DefaultValue(InsertMode.None)]
		public InsertMode InsertMode
		{
			get { return this.timebarContainer.InsertMode; }
			set
			{
				if (this.timebarContainer.InsertMode != value)
				{
					// if changing to None, clean up temp color timebar for the time being
					if (value == InsertMode.None)
						this.timebarContainer.DeleteInsertTimebar();

					this.timebarContainer.InsertMode = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether times should be displayed in 12 hour format
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool Use12HourFormat
		{
			get { return this.m_use12HourFormat; }
			set
			{
				if (this.m_use12HourFormat != value)
				{
					this.m_use12HourFormat = value;
					this.timeHeader.Use12HourFormat = value;
					this.timebarContainer.Use12HourFormat = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets amount of vertical space for each person in container view and employee name in employeelist
		/// </summary>
		[System.ComponentModel.DefaultValue(20f)]
		public float CellHeight
		{
			get { return this.employeeList.CellHeight; }
			set
			{
				if (this.employeeList.CellHeight != value)
				{
					this.employeeList.CellHeight = value;
					this.timebarContainer.CellHeight = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets amount of horizontal space for each minute in container view
		/// </summary>
		[System.ComponentModel.DefaultValue(50f)]
		public float CellWidth
		{
			get { return m_cellWidth; }
			private set { m_cellWidth = value; }
		}

		/// <summary>
		/// Gets or sets employee list filter parameters - always a good idea to turn off inserting
		/// when the filter changes
		/// </summary>
		public string EmployeeFilter
		{
			get { return this.employeeList.EmployeeFilter; }
			set { this.employeeList.EmployeeFilter = value; }
		}

		/// <summary>
		/// Gets or sets employee list sorting order - always a good idea to turn off inserting
		/// when the sort changes.
		/// Valid entries are "FullName", "LastName", "FirstName"
		/// </summary>
		public string EmployeeSort
		{
			get { return this.employeeList.EmployeeSort; }
			set { this.employeeList.EmployeeSort = value; }
		}

        //**************************************************************************************
        //Property: GroupEmployeesBySupervisors
        //Description:  Determines if supervisors and their employees should be grouped and have
        //              headers, and perform any grouping tasks needed for them to display.
        //**************************************************************************************
        [System.ComponentModel.DefaultValue(false)]
        public bool GroupEmployeesBySupervisors
        {
            get
            {
                return this.employeeList.GroupBySupervisor;
            }
            set
            {
                this.employeeList.GroupBySupervisor = value;
            }
        }

		/// <summary>
		/// Gets size of employeelist including splitter width
		/// </summary>
		public int PeopleListWidth
		{
			get { return this.splitContainer1.SplitterDistance + this.splitContainer1.SplitterWidth; }
		}

		/// <summary>
		/// Gets current scroll value
		/// </summary>
		public int HorizontalScrollPosition
		{
			get { return this.horizontalScroll.Value; }
		}

		/// <summary>
		/// Determines if the timebarcontainer should show the VerticalTimeMarker
		/// </summary>
		public bool ShowVerticalTimeMarker
		{
			get { return this.timebarContainer.ShowVerticalTimeMarker; }
			set { this.timebarContainer.ShowVerticalTimeMarker = value; }
		}

		/// <summary>
		/// Specifies where in time you'd like the timebarcontainer to show VerticalTimeMarker.
		/// </summary>
		public DateTime VerticalTimeMarkerLocation
		{
			get { return this.timebarContainer.VerticalTimeMarkerLocation; }
			set { this.timebarContainer.VerticalTimeMarkerLocation = value; }
		}

		/// <summary>
		/// Determines if the TimebarView is View Synchronized, aka actually using
		/// one employeelistdatatype for all synched timebarviews. While more than 2 views
		/// can be synchronized, the veiw events are only tested for 2 at one time.
		/// </summary>
		public bool ViewsSynched { get; set; }

		/// <summary>
		/// Indicates that the views are ViewSynchronized as well as TopEmployeeSynched.
		/// such as for use with Monitor in Timebar Mode. If true, the VertScrollSyncCheckbox
		/// will be set automatically.
		/// </summary>
		public bool VertScrollSynched { get; set; }

		/// <summary>
		/// Caused by SetTopEmployee being called when Timebar Schedules are opened
		/// and or grid sync button is set clicked. Indicates whether the user has requested
		/// to have the views sync TopEmployees.
		/// </summary>
		public bool SynchronizeViewsEnabled { get; set; }

		/// <summary>
		/// Get or set which timebar types are displayed
		/// </summary>
		public DisplayedTimebarTypesFlag DisplayedTimebarTypes
		{
			get { return this.timebarContainer.DisplayedTimebarTypes; }
			set
			{
				if (this.timebarContainer.DisplayedTimebarTypes != value)
				{
					this.timebarContainer.DisplayedTimebarTypes = value;
				}
			}
		}
		#endregion

		#region Constructor and public methods

		/// <summary>
		/// default constructor
		/// </summary>
		public TimebarView()
		{
			this.m_employees = new EmployeeListDataType();
			this.ViewsSynched = false;
			this.VertScrollSynched = false;
			this.m_firstVisibleDateTime = new DateTime(0);

			this.InitializeComponent();

			this.timebarContainer.Employees = this.m_employees;
			this.employeeList.Employees = this.m_employees;

			this.DoubleBuffered = true;

			// events from child controls
			this.employeeList.EmployeeRowMappingReset += new EmployeeRowMappingResetHandler(employeeList_EmployeeRowMappingReset);
			this.timebarContainer.ContextMenuInsertModeSelected += new ContextMenuInsertModeSelectedHandler(timebarContainer_ContextMenuInsertModeSelected);
			this.timebarContainer.TimebarSelectionChanged += new TimebarSelectionChangedHandler(timebarContainer_TimebarSelectionChanged);
			this.timebarContainer.CanPasteStatusChanged += new CanPasteStatusChangedHandler(timebarContainer_CanPasteChanged);
			this.timebarContainer.BeginSuspendGridViewSynch += new BeginSuspendGridViewSynchHandler(timebarContainer_BeginSuspendGridViewSynch);
			this.timebarContainer.EndSuspendGridViewSynch += new EndSuspendGridViewSynchHandler(timebarContainer_EndSuspendGridViewSynch);
			this.timebarContainer.EditRecurrence += new EditRecurrenceHandler(timebarContainer_EditRecurrence);
			this.timebarContainer.SelectedTimebarLockChanged += new SelectedTimebarLockChangedHandler(timebarContainer_SelectedTimebarLockChanged);
			this.timebarContainer.VisibleTimebarListChanged += new VisibleTimebarListChangedHandler(timebarContainer_VisibleTimebarListChanged);
			this.timebarContainer.RecurrenceDialogAborted += new RecurrenceDialogAbortedHandler(timebarContainer_RecurrenceDialogAborted);

            //Setup any events for the SchedulingData Singleton.
            SchedulingData.Instance.SchedulesLoading += new SchedulesLoadedEventHandler(SchedulesLoading);
            SchedulingData.Instance.SchedulesUnloading += new SchedulesLoadedEventHandler(SchedulesLoading);
            SchedulingData.Instance.SchedulesLoaded += new SchedulesLoadedEventHandler(SchedulingData_SchedulesLoaded);
            SchedulingData.Instance.SchedulesUnLoaded += new SchedulesUnLoadedEventHandler(SchedulingData_SchedulesUnLoaded);
        }

        /// <summary>
        /// Fired when the Schedules are loaded into the scheduling data singleton, so we can sync our
        /// TimeBars back up.
        /// </summary>
        /// <param name="loadedSchedules"></param>
        void SchedulingData_SchedulesLoaded(Guid[] loadedSchedules)
        {
            this.SuppressSynchedViewsEventing = false;
        }

        /// <summary>
        /// Fired when the Schedules are unloaded in the SchedulingData singleton, and then we get the event
        /// we know we're fully unloaded and things are off line, so we can finish suppressing events.
        /// </summary>
        /// <param name="noSchedulesRemainLoaded"></param>
        void SchedulingData_SchedulesUnLoaded(bool noSchedulesRemainLoaded)
        {
            this.SuppressSynchedViewsEventing = false;
        }

        /// <summary>
        /// Fired by the SchedulingData object when Schedules are about to be loaded/unloaded into
        /// the SchedulingData Singleton
        /// </summary>
        /// <param name="loadedSchedules"></param>
		void SchedulesLoading(Guid[] loadedSchedules)
		{
            this.SuppressSynchedViewsEventing = true;
        }

		/// <summary>
		/// Raised by the embedded employeelist when EmployeeRowMappings is reset
		/// this realigns all rowindexes in the timegridview as well.
		/// </summary>
		/// <param name="newMappings"></param>
		private void employeeList_EmployeeRowMappingReset(Dictionary<Guid, int> newMappings)
		{
			// only resetting local timebar rowindexes an no other businesses
			// (but linked schedule grid root empID list are reset to this via multilistener)
			List<int> tempList = new List<int>();
			// Supervisor row indexes are collected from the employee list so the container can
			// draw header rows at those positions.
			foreach (var tempID in employeeList.SupervisorRowMappings.Keys)
				tempList.Add(employeeList.SupervisorRowMappings[tempID]);
			int[] supervisorRowIndexes = tempList.ToArray();

			// reset the rowmappings
			this.timebarContainer.RowEmployeeMappings = this.employeeList.ReverseEmployeeRowMappings;
			// Reverse and forward mappings are replaced together so a row index and employee ID
			// look each other up consistently.
			this.timebarContainer.EmployeeRowMappings = newMappings;
			this.timebarContainer.SupervisorRowIndexes = supervisorRowIndexes;

			// in case changes cause scrollbar range errors
			this.adjustVerticalScrollbar();

			// raise the control's event
			this.OnEmployeeRowMappingReset(newMappings);
		}

		/// <summary>
		/// Raised via timebarcontainer context menu when user changes insert mode.
		/// Raise this control's ContextMenuInsertModeSelected event for exterbal updates.
		/// </summary>
		/// <param name="insertMode"></param>
		/// <param name="insertType"></param>
		private void timebarContainer_ContextMenuInsertModeSelected(InsertMode insertMode, InsertType insertType)
		{
			this.OnContextMenuInsertModeSelected(insertMode, insertType);
		}

		/// <summary>
		/// Raised by the timebarcontainer when its clipboard is filled or emptied.
		/// </summary>
		/// <param name="clipboardFilled"></param>
		private void timebarContainer_CanPasteChanged(bool clipboardFilled)
		{
			this.OnCanPasteChanged(clipboardFilled);
		}

		/// <summary>
		/// Raised by the timegridview when the selection changes.
		/// Ribbon is updated when this internal event is bubbled up
		/// </summary>
		/// <param name="selectedTimeEvents"></param>
		private void timebarContainer_TimebarSelectionChanged(TimeEvent[] selectedTimeEvents)
		{
			// While synchronized-view eventing is suppressed, selection changes from the container
			// are not passed to the form.
			if (!this.SuppressSynchedViewsEventing)
				this.OnTimebarSelectionChanged(selectedTimeEvents);
		}

		/// <summary>
		/// If selection is not made for the multi recurrence dialog, then the refresh does not
		/// undo the drag select of no longer appropriate timebars.
		/// </summary>
		void timebarContainer_RecurrenceDialogAborted()
		{
			// Requires ClientForm to be set; a null ClientForm throws here.
			this.ClientForm.CloseAndReopenSchedules();
		}

		/// <summary>
		/// Raised to notify external changes that the lockstate of selected timebars has changed.
		/// As all timebars share the same lock state during selctions, checking just the first
		/// one should be enough to determine state. UI setup functions externally.
		/// </summary>
		/// <param name="locked"></param>
		private void timebarContainer_SelectedTimebarLockChanged(bool locked)
		{
			this.OnSelectedTimebarLockChanged(locked);
		}

		/// <summary>
		/// Occurs when the move timebar up/down button is pressed mouse is moved,
		/// and the focus is momentarily not on Grid, so suspend synch operations
		/// </summary>
		private void timebarContainer_BeginSuspendGridViewSynch()
		{
			// Other views are told to suspend before this view suppresses its own eventing, and on
			// end this view resumes before telling them.
			this.OnBeginSuspendGridViewSynch();
			this.SuppressSynchedViewsEventing = true;
		}

		/// <summary>
		/// Occurs when the move timebar up/down button is release, etc and this timebarview
		/// is now back in action.
		/// </summary>
		private void timebarContainer_EndSuspendGridViewSynch()
		{
			this.SuppressSynchedViewsEventing = false;
			this.OnEndSuspendGridViewSynch();
		}

		/// <summary>
		/// Occurs when the user attempts to modify a recurring timebar. External inserts
		/// happen via ribbon buttons, but edits come from timebar context menu. This also
		/// means the use has the timebar selection at hand.
		/// </summary>
		/// <param name="primaryTimeEventID"></param>
		/// <param name="recurrenceChoice"></param>
		void timebarContainer_EditRecurrence(Guid primaryTimeEventID, RecurrenceChoice recurrenceChoice)
		{
            this.OnEditRecurrence(primaryTimeEventID, recurrenceChoice);
		}
		/// <summary>
		/// Raised when splitter is moved. Raises the PeopleListWidthChanged event
		/// adjusting the changed argument.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// The width passed out includes the splitter width, matching PeopleListWidth.
			if (this.PeopleListWidthChanged != null)
				this.PeopleListWidthChanged(this.splitContainer1.SplitterDistance + this.splitContainer1.SplitterWidth);

			this.AdjustHorizontalScrollbars();
		}

		/// <summary>
		/// This event is raised by the timebarContainer when the list of visible timebars changes.
		/// This causes the same event to be raised by this control to allow for updates in the
		/// FilteredPrimaryTimeEventList on the SchedulingData Singleton.
		/// </summary>
		/// <param name="removedTimebars"></param>
		/// <param name="addedTimebars"></param>
		void timebarContainer_VisibleTimebarListChanged(Guid[] removedTimebars, Guid[] addedTimebars)
		{
			this.OnVisibleTimebarListChanged(removedTimebars, addedTimebars);
		}

		/// <summary>
		/// Sets the first visible date and time, loading further dates when needed.
		/// </summary>
		/// <param name="value"></param>
		public void SetFirstVisibleDateTime(DateTime value)
		{
			// drop the minutes and seconds
			value = new DateTime(value.Year, value.Month, value.Day, value.Hour, 0, 0);

			// A value equal to the current first visible time returns here with no reload,
			// refilter or event; a value before BaseDateTime throws ArgumentOutOfRangeException.
			if (!this.VerifyDifferentFirstVisibleDateTime(value)) return;

			this.UpdateFirstVisibleDateTime(value);
			// Visible end is the first visible hour plus every visible column's minutes, e.g. 24
			// columns at 60 minutes per cell gives a span of one day.
			DateTime visibleEnd = m_firstVisibleDateTime.AddMinutes((this.timebarContainer.VisibleColumnsCount * this.timebarContainer.MinutesPerCell));

			// Only when the visible span reaches outside the loaded date spans is the hosting form
			// asked to load dates; with no ClientForm the view moves but nothing is loaded.
			if (!SchedulingData.Instance.LoadedDateTimeSpans.Contains(m_firstVisibleDateTime, visibleEnd))
				if (ClientForm != null)
					this.ClientForm.ProcessDateChange(value);

			// The filter range is set after the possible reload so the filtered list matches the
			// span the header and container now show.
			SchedulingData.Instance.FilteredPrimaryTimeEventList.SetFilterRange(m_firstVisibleDateTime, visibleEnd);

			this.OnFirstVisibleDateTimeChanged();
		}


		// updated scroll tracker datetime and loaded schedule bounds
		private void UpdateFirstVisibleDateTime(DateTime value)
		{
            this.m_firstVisibleDateTime = value;
            this.timebarContainer.DeSelectTimebars(true);

            // send values to timeheader and timecontainer
            this.timeHeader.StartDateTime = this.m_firstVisibleDateTime;
            this.timebarContainer.StartDateTime = this.m_firstVisibleDateTime;

            // send values to horizontalscroll
            this.horizontalScroll.SetFirstVisibleDate(this.m_firstVisibleDateTime);
		}

		// prevents scrolling before the base date
		private bool VerifyDifferentFirstVisibleDateTime(DateTime value)
		{
			if (m_firstVisibleDateTime == value) return false;
			if (value < m_baseDateTime) throw new System.ArgumentOutOfRangeException("FirstVisibleDateTime", "The FirstVisibleDateTime cannot be smaller than BaseDateTime");

            return true;
		}

		private void OnFirstVisibleDateTimeChanged()
		{
			// notify that first visible time has changed, so other timebarview can update, and the timegrid
			// knows to look at new data
			if (this.FirstVisibleDateTimeChanged != null)
				this.FirstVisibleDateTimeChanged(this.m_firstVisibleDateTime);
		}

		private void refreshFirstVisibleDateTime(DateTime minutes)
		{
			// This check runs before SetFirstVisibleDateTime, which sets the field, so the later
			// UpdateFirstVisibleDateTime, SetFilterRange and event repeat work for the same value
			// rather than being skipped.
			if (!VerifyDifferentFirstVisibleDateTime(minutes))
				return;

			SetFirstVisibleDateTime(minutes);

			// UpdateFirstVisibleDateTime deselects timebars and pushes the start to the header,
			// container and scrollbar again after SetFirstVisibleDateTime has already done so.
			UpdateFirstVisibleDateTime(minutes);

			SetFilterRange();
			// FirstVisibleDateTimeChanged is raised a second time here, so handlers that keep
			// synchronized views aligned must tolerate receiving the same value twice.
			this.OnFirstVisibleDateTimeChanged();
		}

		// call base, repos vscroll and hscroll bars and refilter prim timeeventlist
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			this.adjustVerticalScrollbar();
			this.AdjustHorizontalScrollbars();

			// adjust capacity
			int visibleColumnsCount = (int)System.Math.Ceiling((this.splitContainer1.Panel2.Width - this.verticalScroll.Width) / this.CellWidth);
			DateTime visibleEnd = this.FirstVisibleDateTime.AddMinutes(visibleColumnsCount * this.timeHeader.MinutesPerIntervals);
			SchedulingData.Instance.FilteredPrimaryTimeEventList.SetFilterRange(this.FirstVisibleDateTime, visibleEnd);
		}

		private void adjustVerticalScrollbar()
		{
			// Rows round down, counting only fully visible rows below the header and above the
			// horizontal scrollbar; a very short panel can give a negative count.
			int visibleRowsCount = (int)System.Math.Floor((this.splitContainer1.Panel2.Height - this.timeHeader.Height - this.horizontalScroll.Height) / this.CellHeight);

			// Employee and supervisor header rows together make up the scrollable rows.
			if (visibleRowsCount < (this.employeeList.EmployeeRowMappings.Count + this.employeeList.SupervisorRowMappings.Count))
			{
				this.verticalScroll.Enabled = true;
				this.verticalScroll.Minimum = 0;
				this.verticalScroll.Maximum = (this.employeeList.EmployeeRowMappings.Count + this.employeeList.SupervisorRowMappings.Count) - 1;
				// A negative visible count would be an invalid LargeChange, so it is held at 0.
				if (visibleRowsCount < 0)
					this.verticalScroll.LargeChange = 0;
				else
					this.verticalScroll.LargeChange = visibleRowsCount;
				this.verticalScroll.SmallChange = 1;

				// The largest reachable value is Maximum - LargeChange + 1; a value past that is
				// pulled back so the last row stays at the bottom of the view.
				if (this.verticalScroll.Value > this.verticalScroll.Maximum - (this.verticalScroll.LargeChange - 1))
				{
					this.verticalScroll.Value = this.verticalScroll.Maximum - (this.verticalScroll.LargeChange - 1);
					this.VerticalScrollUpdate(this.verticalScroll.Value);
				}
			}
			else
			{
				// When all rows fit, the view returns to row 0 before the scrollbar is disabled.
				if (this.verticalScroll.Value > 0)
				{
					this.verticalScroll.Value = 0;
					this.VerticalScrollUpdate(this.verticalScroll.Value);
				}
				this.verticalScroll.Maximum = 0;
				this.verticalScroll.Enabled = false;
			}
		}

		private void AdjustHorizontalScrollbars()
		{
			this.horizontalScroll.Minimum = 0;
			// LargeChange uses whole columns only, so paging moves by columns that were fully
			// visible.
			this.horizontalScroll.LargeChange = timebarContainer.VisibleWholeColumnsCount;
			this.horizontalScroll.SmallChange = 1;
			this.horizontalScroll.Enabled = m_enableHorizontalScrolling;

			// datetime to use as latest limit when scrolling forward
			var latestPossibleDate = m_firstVisibleDateTime.AddMinutes(timebarContainer.VisibleColumnsCount * timebarContainer.MinutesPerCell);

			// set trackers before changing views on this point
			this.horizontalScroll.SetLatestDate(latestPossibleDate);

			// switch views and fill in sliding tracker values
			if (this.horizontalScroll.ChangeViewTo(this.ScheduleView))
			{
				// The start is captured before the forced scroll below, which moves the first
				// visible time to the position derived from the scrollbar value in the new view.
				var oldStart = this.FirstVisibleDateTime;

				// force repaint relative to new minimum boundary
				this.horizontalScroll_Scroll(this.horizontalScroll, new ScrollEventArgs(ScrollEventType.SmallIncrement, horizontalScroll.Value, horizontalScroll.Value));

				// reset the first visible datetime, otherwise lost between 
				// SetFirstVisibleDateTime and ChangeViewTo
				if (oldStart != DateTime.MinValue && this.FirstVisibleDateTime != DateTime.MinValue)
					this.SetFirstVisibleDateTime(oldStart);
			}
		}

        /// <summary>
        /// Refreshes the View!
        /// </summary>
        /// <param name="newDate"></param>
        internal void SetNewFirstVisibleDate(DateTime newDate)
        {
            SetLatestDateOnScrollbar();
            this.SetFirstVisibleDateTime(newDate);
        }

        internal void SetLatestDateOnScrollbar()
        {
            // BaseDateTime follows the earliest loaded span, so scrolling never reaches before
            // loaded data.
            DateTime earliestLoadedShift = SchedulingData.Instance.LoadedDateTimeSpans.Beginning();
            this.BaseDateTime = earliestLoadedShift;

            DateTime latestLoadedShift = SchedulingData.Instance.LoadedDateTimeSpans.End();

            // The latest scroll date comes from the end of the loaded spans adjusted for the
            // current view.
            horizontalScroll.SetLatestDate(this.ScheduleView.GetScrollAdjust(latestLoadedShift));
        }

		/// <summary>
		/// Handle the horizontal scroll for the timebarcontainer
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void horizontalScroll_Scroll(object sender, ScrollEventArgs e)
		{
            // nothing to scroll until the base date is set
            if (BaseDateTime == DateTime.MinValue) return;

			// need to expand timebar data when thumb upper/left scroll bounds reached
			if (e.Type == ScrollEventType.SmallIncrement // right or down
				&& e.OldValue == e.NewValue
				&& e.NewValue > 0)
			{
				ExpandTimebarRight();
				// reset the new value to the same value as the current scroll position - no thumb travel
				e.NewValue = this.horizontalScroll.Value;
				return;
			}

			// must be @ left edge
			if (e.Type == ScrollEventType.SmallDecrement
				&& e.OldValue == e.NewValue
				&& e.NewValue == 0)
			{
				ExpandTimebarLeft();
				// reset the new value to the same value as the current scroll position - no thumb travel
				e.NewValue = this.horizontalScroll.Value;
				return;
			}

			// fire once as thumb begins to drag
			if (e.Type == ScrollEventType.ThumbTrack && !m_scrolling)
			{
				m_scrolling = true;
				this.OnBeginScrolling();
			}

			// set the actual timeheader and timecontainer dates
			refreshFirstVisibleDateTime(this.BaseDateTime.AddMinutes(timeHeader.MinutesPerIntervals * e.NewValue));

			// fire once when thumb scrolling ends
			if (e.Type == ScrollEventType.EndScroll)
			{
				// reset the vertical position if views are synchronized
				if (SynchronizeViewsEnabled)
					this.SetRowToTop(0);

				// EndScrolling is raised only if BeginScrolling was raised for this drag, so the
				// two events stay paired.
				if (this.m_scrolling)
				{
					this.m_scrolling = false;
					this.OnEndScrolling();
				}
			}
		}
		private void ExpandTimebarLeft()
		{
			// Left expansion skips an unset first visible date as the right side does, and both
			// require ClientForm to be set.
			if (this.FirstVisibleDateTime == DateTime.MinValue)
				return;
			DateTime newdate = this.FirstVisibleDateTime.AddDays(-1);
			this.ClientForm.ProcessDateChange(newdate);
		}

		private void ExpandTimebarRight()
		{
			// don't try this if the schedule hasn't started up yet
			if (this.FirstVisibleDateTime == DateTime.MinValue)
				return;
			DateTime newdate = this.FirstVisibleDateTime.AddDays(1);
			this.ClientForm.ProcessDateChange(newdate);
		}

		private void VerticalScrollUpdate(int scrollbarPosition)
		{
			// The same row offset returns early, so no TopEmployeeChanged is raised for a row that
			// did not change.
			if (this.employeeList.RowOffset == scrollbarPosition)
				return;
			this.employeeList.RowOffset = scrollbarPosition;
			this.timebarContainer.RowOffset = scrollbarPosition;

			// just to assure that old callers (Monitor etc) get no eventing
			if (!this.VertScrollSynched || this.SuppressSynchedViewsEventing)
				return;

			if (this.employeeList.ReverseEmployeeRowMappings.Count > 0)
			{
				// The top row is looked up by row offset, which must be a key in
				// ReverseEmployeeRowMappings.
				var topemployeeID = this.employeeList.ReverseEmployeeRowMappings[this.employeeList.RowOffset];
				this.OnTopEmployeeChanged(topemployeeID);
			}
		}

		private void verticalScroll_Scroll(object sender, ScrollEventArgs e)
		{
			// User scrolling moves the rows only and, unlike VerticalScrollUpdate, raises no
			// TopEmployeeChanged.
			if (this.employeeList.RowOffset != e.NewValue)
			{
				this.employeeList.RowOffset = e.NewValue;
				this.timebarContainer.RowOffset = e.NewValue;
			}
		}

        /// <summary>
        /// Updates the values on the filtered list to represent what should be visible.  This is also how
        /// the people blocks shown are determined.
        /// </summary>
        private void SetFilterRange()
		{
			DateTime visibleEnd = m_firstVisibleDateTime.AddMinutes((this.timebarContainer.VisibleColumnsCount * this.timebarContainer.MinutesPerCell));
			SchedulingData.Instance.FilteredPrimaryTimeEventList.SetFilterRange(m_firstVisibleDateTime, visibleEnd);
		}

		private void AdjustTimebarView()
		{
			// Available width is the maximized window width less the navigation estimate, the
			// vertical scrollbar, the splitter and 8 pixels of border.
			float space = System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize.Width - 150 // guess at the pixel width of left and right nav screen
				- this.verticalScroll.Width - this.splitContainer1.SplitterWidth - 8;
			// Duration is one month plus two days from BaseDateTime, so its length in days depends
			// on the month of the base date.
			TimeSpan duration = this.BaseDateTime.AddDays(2).AddMonths(1) - this.BaseDateTime;
			this.SetViewParameters(space, duration);
		}

		// pre-calc base pixel distance
		private void SetViewParameters(float timebarContainerSpace, TimeSpan duration)
		{
			// CellWidth must be set first; the header and container both take the new value.
			CellWidth = m_scheduleView.GetCellWidth(timebarContainerSpace, (float)duration.TotalDays);
			timeHeader.SetViewParameters(this.CellWidth, this.m_scheduleView);
			this.timebarContainer.SetViewParameters(this.CellWidth, this.m_scheduleView, this.FirstVisibleDateTime);
		}

        /// <summary>
        /// Fascade to the TimeBarContainer method
        /// </summary>
        public void DeleteInsertTimebar()
		{
			this.timebarContainer.DeleteInsertTimebar();
		}

		/// <summary>
		/// Sets the clientform to prepare for a new insert operation
		/// Fascade to the TimeBarContainer object
		/// </summary>
		/// <param name="eventType"></param>
		/// <param name="eventTypeID"></param>
		/// <param name="duration"></param>
		/// <param name="scheduleID"></param>
		public void PrepareForInsert(EventType eventType, Guid eventTypeID, TimeSpan duration, Guid scheduleID)
		{
			this.timebarContainer.PrepareForInsert(eventType, eventTypeID, duration, scheduleID);
		}

		/// <summary>
		/// Lock all the timebars in the current view
		/// </summary>
		public void LockTimebars()
		{
			this.timebarContainer.LockTimebars();
		}

		/// <summary>
		/// Unlock all the timebars in the current view
		/// </summary>
		public void UnlockTimebars()
		{
			this.timebarContainer.UnlockTimebars();
		}

		/// <summary>
		/// Returns the timebar matching the empid and timeeventid
		/// </summary>
		/// <param name="employeeID"></param>
		/// <param name="timeEventID"></param>
		/// <returns></returns>
		public Timebar GetTimebar(Guid employeeID, Guid timeEventID)
		{
			return this.timebarContainer.GetTimebar(employeeID, timeEventID);
		}

		/// <summary>
		/// Preferred by use when left click of timebar should center the view on the timebar.
		/// Timebarview does not handle selection in any way.
		/// </summary>
		/// <param name="timeEvent"></param>
		internal void CenterOnPrimaryTimeEvent(TimeEvent timeEvent)
		{
			// calc using relationship of width and cellwidth
			DateTime newFVDT = this.timebarContainer.GetCenteredTimebarFirstVisibleDateTime(timeEvent);

			this.CenterOnEmployeeAndSetFirstVisibleDateTime(timeEvent.EmployeeID, newFVDT);
		}

		/// <summary>
		/// Centers the view the employee id given, but does not select the timebar.
		/// Turns of view eventing then on again when done.
		/// 
		/// Currently calms horizontal and vertical scrollbars to center the rowID
		/// given and to not try to page outside selectable range.
		/// </summary>
		/// <param name="employeeID"></param>
		internal void CenterOnEmployeeAndSetFirstVisibleDateTime(Guid employeeID, DateTime dateTime)
		{
			// Eventing is suppressed while rows and dates change so other views do not follow this
			// move, and is cleared at the end without restoring an earlier true value.
			this.SuppressSynchedViewsEventing = true;

			// calc using relationship of height and cellheight
			int newVertValue = this.timebarContainer.GetCenteredTimebarVerticalScrollValue(employeeID);

			// capture upper/lower edge cases so that we don't scroll off the page trying
			// to get an absolute center on the employee
			if (newVertValue < 0)
				newVertValue = 0;
			else if (newVertValue > (this.verticalScroll.Maximum - this.timebarContainer.VisibleRowsCount + 2))
			{
				newVertValue = this.verticalScroll.Maximum - this.timebarContainer.VisibleRowsCount + 2;
				// With fewer rows than the view holds the cap becomes negative, so it is held at
				// 0.
				if (newVertValue < 0)
					newVertValue = 0;
			}

			// set default row
			if (newVertValue != this.verticalScroll.Value)
			{
				this.verticalScroll.Value = newVertValue;
				this.VerticalScrollUpdate(newVertValue);
			}

			// set FVDT
			if (dateTime != this.FirstVisibleDateTime)
				this.SetFirstVisibleDateTime(dateTime);

			this.SuppressSynchedViewsEventing = false;
		}

		/// <summary>
		/// Utilized in Timebar message loops - not for selection
		/// </summary>
		/// <param name="employeeID"></param>
		internal void SetEmployeeRowToTop(Guid employeeID)
		{
			this.SuppressSynchedViewsEventing = true;

			// get present vscroll value
			int newVertValue = this.verticalScroll.Value;
			// make sure lookup exists
			if (this.employeeList.EmployeeRowMappings.ContainsKey(employeeID))
			{
				// calc using relationship of height and cellheight
				newVertValue += this.employeeList.EmployeeRowMappings[employeeID] - this.employeeList.RowOffset;

				// set default row
				if (newVertValue != this.verticalScroll.Value
					&& newVertValue >= this.verticalScroll.Minimum
					&& newVertValue <= this.verticalScroll.Maximum
					&& (this.verticalScroll.Maximum - newVertValue) >= this.timebarContainer.VisibleRowsCount - 2)
				{
					this.verticalScroll.Value = newVertValue;
					this.VerticalScrollUpdate(newVertValue);
				}
			}
			this.SuppressSynchedViewsEventing = false;
		}

		/// <summary>
		/// Utilized to set the top row on this TimebarView
		/// </summary>
		/// <param name="rowIndex"></param>
		internal void SetRowToTop(int rowIndex)
		{
			// The same row returns early; otherwise the scrollbar and row offsets move together.
			if (rowIndex == this.verticalScroll.Value)
				return;

			// set default row
			this.verticalScroll.Value = rowIndex;
			this.VerticalScrollUpdate(rowIndex);
		}


		/// <summary>
		/// Saved for fascade use in  Clientform - Better to not hit the internal container directly.
		/// </summary>
		/// <param name="repaintTimebarContainer"></param>
		internal void DeSelectTimebars(bool repaintTimebarContainer)
		{
			this.timebarContainer.DeSelectTimebars(repaintTimebarContainer, true);  // cancel info listview display for external actions
		}

		/// <summary>
		/// Determines what timebar should be selected, or if we're clicking on shifts that aren't visible
		/// causes us to refresh the Grid to insure the person is visible.
		/// </summary>
		/// <param name="timeEvent"></param>
		internal void SelectTimebarFromTimeEvent(TimeEvent timeEvent, bool multiSelect)
		{
			// Embedded events are found through their parent shift's timebar, so the view scrolls
			// to the employee only when the parent has none.
			this.SuppressSynchedViewsEventing = true;
            //Check to see if it's an EmbeddedTimeEvent.
            if (timeEvent is EmbeddedTimeEvent)
            {
                //Cast it back to an EmbeddedTimeEvent
                EmbeddedTimeEvent embedded = timeEvent as EmbeddedTimeEvent;

                //If so, lets check to see if the pArent is visible...
                if (!this.timebarContainer.PrimaryTimeEventHasTimebar(embedded.ParentShiftID))
                    //This is being selected, but not visible, so let's change our scrolling to be directly on the person.
                    this.ScrollToEmployee(embedded.EmployeeID);
                //Select the timebar.
                this.timebarContainer.SelectTimebarFromTimeEvent(timeEvent, multiSelect);
            }
            else
            {
                //Check to see if we're not trying to select an event type outside our current schedule.
                if (timeEvent.EventType == EventType.DeletedShift)
                    this.timebarContainer.DeSelectTimebars(true, true);
                else
                {
                    //Check to see if it's visible...
                    if (!this.timebarContainer.PrimaryTimeEventHasTimebar(timeEvent.TimeEventID))
                        //This is being selected, but not visible, so let's change our scrolling to be directly on the person.
                        this.ScrollToEmployee(timeEvent.EmployeeID);
                    //Select the timebar.
                    this.timebarContainer.SelectTimebarFromTimeEvent(timeEvent, multiSelect);
                }
            }
			// Suppression is cleared unconditionally, even if it was already set before this call.
			this.SuppressSynchedViewsEventing = false;
		}

		/// <summary>
		/// If a control is selected outside of the current schedule range, we should scroll to center
		/// the person on the current time.
		/// </summary>
		/// <param name="employeeID"></param>
		private void ScrollToEmployee(Guid employeeID)
		{
            // Center the timebar.
            int newVertValue = this.timebarContainer.GetCenteredTimebarVerticalScrollValue(employeeID);

			// capture upper/lower edge cases so that we don't scroll off the page trying
			// to get an absolute center on the employee
			if (newVertValue < 0)
				newVertValue = 0;
			else if (newVertValue > (this.verticalScroll.Maximum - this.timebarContainer.VisibleRowsCount + 2))
			{
				newVertValue = this.verticalScroll.Maximum - this.timebarContainer.VisibleRowsCount + 2;
				if (newVertValue < 0)
					newVertValue = 0;
			}

			// set default row
			if (newVertValue != this.verticalScroll.Value)
			{
				this.verticalScroll.Value = newVertValue;
                this.VerticalScrollUpdate(newVertValue);
            }
		}

		/// <summary>
		/// Saved for fascade use in Clientform - Better to hit this object rather than 
		/// targeting an internal container directly.
		/// </summary>
		internal void CutCopySelectedTimebar(bool cutting)
		{
			this.timebarContainer.CutCopyToClipBoard(cutting);
		}

		/// <summary>
		/// Saved for fascade use in Clientform - Better to hit this object rather than 
		/// targeting an internal container directly.
		/// </summary>
		internal void DeleteSelectedTimebars()
		{
			this.timebarContainer.DeleteSelectedTimebars();
		}

		/// <summary>
		/// Saved for fascade use in Clientform - Better to hit this object rather than 
		/// targeting an internal container directly.
		/// </summary>
		internal void PasteClipboard()
		{
			this.timebarContainer.PasteTimebar(false);
		}

		/// <summary>
		/// Sets what insert menu is available when right-clicking on an empty timebar on the specific day.
		/// </summary>
		/// <param name="fixedShiftsEnabled"></param>
		/// <param name="variableShiftsEnabled"></param>
		/// <param name="timeoffsEnabled"></param>
		internal void ChangeInsertLists(bool fixedShiftsEnabled, bool variableShiftsEnabled, bool timeoffsEnabled, bool breaksEnabled, bool jobsEnabled, bool unavailableEnabled)
		{
			this.timebarContainer.SetInsertContextMenus(fixedShiftsEnabled, variableShiftsEnabled, timeoffsEnabled, breaksEnabled, jobsEnabled, unavailableEnabled);
		}

		/// <summary>
		/// Saved for fascade use in Clientform - Better to hit this object rather than 
		/// targeting an internal container directly.
		/// </summary>
		internal void ToggleSelectedTimebarLock()
		{
			this.timebarContainer.ToggleSelectedTimebarLock();
		}

		/// <summary>
		/// Saved for fascade use in Clientform - Better to hit this object rather than 
		/// targeting an internal container directly.
		/// </summary>
		internal void UnSelectEmployeeRow()
		{
			this.timebarContainer.SelectedRows = new List<Guid>();
		}
		#endregion

		#region Synchronized Views

		/// <summary>
		/// This methods sets the class-level synchronize views flag to true
		/// and hands the given employee order to the employee list.
		/// </summary>
		/// <param name="orderedEmployeeList"></param>
		public void SynchronizeViews(List<Guid> orderedEmployeeList)
		{
			// The ordered list is handed to the employee list, which then orders its rows by it
			// rather than by its own sort.
			this.ViewsSynched = true;
			this.employeeList.SynchronizedEmployeeList = orderedEmployeeList;
			this.employeeList.ViewsSynched = true;

		}

		/// <summary>
		/// This method sets the class-level synchronize views flag to false
		/// and clears the synchronized employee order on the employee list.
		/// </summary>
		public void UnSynchronizeViews()
		{
			this.ViewsSynched = false;
			// Clearing the list returns the employee list to its own filter and sort.
			this.employeeList.SynchronizedEmployeeList = null;
			this.employeeList.ViewsSynched = false;
		}

		#endregion

		#region Local Member Functions

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SchedulingData.Instance.SchedulesLoading -= new SchedulesLoadedEventHandler(SchedulesLoading);
				SchedulingData.Instance.SchedulesUnloading -= new SchedulesLoadedEventHandler(SchedulesLoading);
				SchedulingData.Instance.SchedulesLoaded -= new SchedulesLoadedEventHandler(SchedulingData_SchedulesLoaded);
				SchedulingData.Instance.SchedulesUnLoaded -= new SchedulesUnLoadedEventHandler(SchedulingData_SchedulesUnLoaded);
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// It initializes each of our helper components and sets
		// their positions and control properties.
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimebarView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.employeeList = new jaltaRen.CCS.Client.TimebarView.EmployeeList();
            this.timebarContainer = new jaltaRen.CCS.Client.TimebarView.TimebarContainer();
            this.horizontalScroll = new jaltaRen.CCS.Client.CustomControls.HScrollBarDateTracker();
            this.verticalScroll = new System.Windows.Forms.VScrollBar();
            this.timeHeader = new jaltaRen.CCS.Client.TimebarView.TimeHeader();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Panel1.Controls.Add(this.employeeList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Panel2.Controls.Add(this.timebarContainer);
            this.splitContainer1.Panel2.Controls.Add(this.horizontalScroll);
            this.splitContainer1.Panel2.Controls.Add(this.verticalScroll);
            this.splitContainer1.Panel2.Controls.Add(this.timeHeader);
            this.splitContainer1.Size = new System.Drawing.Size(852, 303);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // employeeList
            // 
            this.employeeList.CellHeight = 20;
            this.employeeList.DarkDividerColor = System.Drawing.Color.DarkGray;
            this.employeeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.employeeList.EmployeeFilter = "";
            this.employeeList.EmployeeSort = "FullName";
            this.employeeList.EmptyHeaderSpaceColor = System.Drawing.Color.Gainsboro;
            this.employeeList.HeaderSpace = 53;
            this.employeeList.LightDividerColor = System.Drawing.Color.White;
            this.employeeList.Location = new System.Drawing.Point(0, 0);
            this.employeeList.Name = "employeeList";
            this.employeeList.RowOffset = 0;
            this.employeeList.Size = new System.Drawing.Size(150, 303);
            this.employeeList.TabIndex = 0;
            this.employeeList.ViewsSynched = false;
            // 
            // timebarContainer
            // 
            this.timebarContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timebarContainer.CellHeight = 20;
            this.timebarContainer.CellWidth = 60;
            this.timebarContainer.DarkDividerColor = System.Drawing.Color.DarkGray;
            this.timebarContainer.EmployeeRowMappings = ((System.Collections.Generic.Dictionary<System.Guid, int>)(resources.GetObject("timebarContainer.EmployeeRowMappings")));
            this.timebarContainer.LightDividerColor = System.Drawing.Color.White;
            this.timebarContainer.Location = new System.Drawing.Point(0, 53);
            this.timebarContainer.Name = "timebarContainer";
            this.timebarContainer.RowEmployeeMappings = null;
            this.timebarContainer.Size = new System.Drawing.Size(681, 233);
            this.timebarContainer.StartDateTime = new System.DateTime(0);
            this.timebarContainer.SupervisorRowIndexes = new int[0];
            this.timebarContainer.TabIndex = 6;
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.horizontalScroll.Location = new System.Drawing.Point(0, 286);
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.Size = new System.Drawing.Size(681, 17);
            this.horizontalScroll.TabIndex = 4;
            this.horizontalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.horizontalScroll_Scroll);
            // 
            // verticalScroll
            // 
            this.verticalScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.verticalScroll.Location = new System.Drawing.Point(681, 53);
            this.verticalScroll.Name = "verticalScroll";
            this.verticalScroll.Size = new System.Drawing.Size(17, 233);
            this.verticalScroll.TabIndex = 5;
            this.verticalScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.verticalScroll_Scroll);
            // 
            // timeHeader
            // 
            this.timeHeader.BackColor = System.Drawing.Color.Gainsboro;
            this.timeHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeHeader.Location = new System.Drawing.Point(0, 0);
            this.timeHeader.Name = "timeHeader";
            this.timeHeader.Size = new System.Drawing.Size(698, 53);
            this.timeHeader.StartDateTime = new System.DateTime(2006, 7, 25, 0, 0, 0, 0);
            this.timeHeader.TabIndex = 3;
            // 
            // TimebarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "TimebarView";
            this.Size = new System.Drawing.Size(852, 303);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion
	}
}
