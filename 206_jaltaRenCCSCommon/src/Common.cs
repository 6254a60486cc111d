/*
 * Declares the shared enumerations, plus one struct of constant display strings, that the
 * scheduling code uses for preferences, event and timebar kinds, totals, conflicts, update
 * categories, request and bid states, and dialog choices. Several enums are bit flags built from
 * single shifted bits, so their values combine with | and are tested with &. TotalsViewFlag
 * derives each of its bits from the matching Totals number, which keeps the two enums aligned.
 * Members without an explicit number take the previous value plus one, starting at 0, so inserting
 * or reordering them renumbers every member after them.
 */
using System;

namespace jaltaRen.CCS.Common 
{
    /// <summary>
    /// Values are implicit in a short, starting at 0 for Display_DefaultColor_Break and rising by
    /// one per member, so adding a member in the middle shifts the number of every later
    /// preference.
    /// </summary>
    public enum Preference : short
    {
        Display_DefaultColor_Break,
        Display_DefaultColor_Job,
        Display_DefaultColor_Shift,
        Display_DefaultColor_TimeOff,
        Display_DefaultColor_Unavailable,
        Display_TimebarContent_Break,
        Display_TimebarContent_Job,
        Display_TimebarContent_Shift,
        Display_TimebarContent_TimeOff,
        Display_TimebarContent_Unavailable,
        Display_TimebarTooltip_Break,
        Display_TimebarTooltip_Job,
        Display_TimebarTooltip_Shadow,
        Display_TimebarTooltip_Shift,
        Display_TimebarTooltip_TimeOff,
        Display_TimebarTooltip_Unavailable,
        General_HourFormat,
        General_SnapToGrid,
        General_WarningsAsLimits,
        General_ConfirmDialogCancel,
        General_DisplayBusinessHours,
        General_GroupEmployeesBySupervisors,
        General_ScheduleView,
        General_SynchronizeViews,
        General_SynchronizeScrolling,
        Overtime_HighestHasPriority,
        Overtime_DefaultColor,
        Warning_SchedOnCompanyHoliday,
        Warning_SchedOutsideBusinessHours,
        Warning_AboveShiftMaxHours,
        Warning_BelowShiftMinHours,
        Warning_OutsideShiftStartTimes,
        Warning_BelowBreakHoursToQualify,
        Warning_BreakStartViolation,
        Warning_BreakEndViolation,
        Warning_EmployeeLacksRequiredJobSkill,
        Warning_ShiftCausesOvertime,
        Warning_ViolatesTimeOffLOSQualification,
        Warning_TimeOffExceedAccruedHours,
        Warning_ScheduledTimeOffAboveLimit,
        Warning_ScheduledTimeOffBelowLimit,
        Warning_ExceedsEmployeeMaximumDailyWorkHours,
        Warning_BelowEmployeeMinimumDailyWorkHours,
        Warning_ExceedsEmployeeMaximumWeeklyWorkHours,
        Warning_BelowEmployeeMinimumWeeklyWorkHours,
        Warning_WithinEmployeeMinimumTimeBetweenShifts,
        Warning_ScheduledOutsideEmployeeAvailability,
        Warning_AcceptingBuiltSchedule,
        Warning_EmployeeRemovedFromSchedule,
        ScheduleBuilder_DialogPreferences,
        Warning_PastTimeEventChanged,
        General_TotalsViewSelections,
        General_DisplayedTimebarTypes,
        General_RecentSchedules,
        Warning_ExceedsEmployeeMaximumYearlyWorkHours,
        Warning_BelowEmployeeMinimumYearlyWorkHours,
        ShowWeekends,
        ShowStopTimes,
        ShowHyphenBetweenTimes,
        ShowRTADailyEvents,
        AutoBuildTooltips,
        ChunkSize_NATimeFrame,
        Conglomerate_ActivityCenterColumn,
        Conglomerate_BeginColumn,
        Conglomerate_ColumnOrder,
        Conglomerate_CopyPasteScheduleTextfieldColumns,
        Conglomerate_DateColumn,
        Conglomerate_DurationColumn,
        Conglomerate_EmployeeColumn,
        Conglomerate_EndColumn,
        Conglomerate_JobColumn,
        Conglomerate_NotesColumn,
        Conglomerate_ScheduleColumn,
        ConstantEmailOptions_ChunksSubject,
        ConstantEmailOptions_Signature,
        ConstantEmailOptions_WholeChunks,
        ConstantPrintOptions_ActivityCenter,
        ConstantPrintOptions_AllDates,
        ConstantPrintOptions_AllDetail,
        ConstantPrintOptions_Detail,
        ConstantPrintOptions_Timeframe,
        ConstantReportOptions_ActivityCenter,
        ConstantReportOptions_AllDates,
        ConstantReportOptions_AllDetail,
        ConstantReportOptions_Detail,
        ConstantReportOptions_Timeframe,
        DefaultRange,
        OrderDays,
        Preferences_BeginColumn,
        Preferences_CopyPasteScheduleTextfieldColumns,
        Preferences_DurationColumn,
        Preferences_EndColumn,
        RTABackColor,
        ScheduleBlockFont,
        ScheduleBlockKeyTextFont,
        ScheduleBlockLabelFont,
        ScheduleBlockSubTextFont,
        ScheduleBlockTimeOffFont,
        ScheduleBlockTooltipFont,
        ScheduleBlockUnavailabilityFont,
        ScheduleBlockWatermarkFont,
        ScheduleHeaderMainFont,
        ScheduleHeaderRuleNamesFont,
        ScheduleHeaderSecondaryFont,
        SchedulingBackColor,
        SchedulingBodyShowCustomTooltips,
        SchedulingSecondaryBackColor,
        SchedulingSelectionBackColor,
        SchedulingTimeOffBackColor,
        SchedulingUnavailabilityBackColor,
        ShowHolidays,
        ShowHostGroup
    }

	[Serializable]
	[System.Flags]
	public enum eAccrualResult
	{
		/// <summary>
		/// Flags: a result in which both the current and the future check failed is eFailedCurrent
		/// | eFailedFuture = 3, while eNone (0) means no bit is set.
		/// </summary>
		eNone = 0,
		eFailedCurrent = 1 << 0,
		eFailedFuture = 1 << 1
	}

	public enum EmployeeRequirementType
	{
		/// <summary>
		/// Forecast and EntireWorkforce are implicitly 1 and 2, so the explicit Labor = 3 follows
		/// with no gap and no duplicate.
		/// </summary>
		Explicit = 0,
		Forecast,
		EntireWorkforce,
		Labor = 3,
	}

	public enum Totals : byte
    {
        /// <summary>
        /// Each value is used as a bit position by TotalsViewFlag, which has a byte base, so only
        /// positions 0 to 7 fit; Overtime = 7 is the last position that can have a flag.
        /// </summary>
        Forecast = 0,
        Scheduled = 1,
        OnBreak = 2,
        OnACDJob = 3,
        OnNonACDJob = 4,
        AtWork = 5,
        OverUnder = 6,
        Overtime = 7
    }

	/// <summary>
	/// Contains flags indicating visible schedule totals.
	/// </summary>
	[System.Flags]
	public enum TotalsViewFlag: byte
	{
		None        = 0x00,
		/// <summary>
		/// Example: OnACDJob is 1 &lt;&lt; 3 = 0x08 and Overtime is 1 &lt;&lt; 7 = 0x80; showing
		/// both Forecast and Scheduled is 0x03.
		/// </summary>
		Forecast    = 0x01 << (int)Totals.Forecast,
        Scheduled   = 0x01 << (int)Totals.Scheduled,
		OnBreak     = 0x01 << (int)Totals.OnBreak,
		OnACDJob    = 0x01 << (int)Totals.OnACDJob,
		OnNonACDJob = 0x01 << (int)Totals.OnNonACDJob,		
		AtWork      = 0x01 << (int)Totals.AtWork,
		OverUnder   = 0x01 << (int)Totals.OverUnder,		
		Overtime    = 0x01 << (int)Totals.Overtime
	}

	/// <summary>
	/// Contains flags indicating which timebar types are displayed.
	/// </summary>
	[System.Flags]
	public enum DisplayedTimebarTypesFlag: int
	{
		None             = 0x00,
		/// <summary>
		/// With all six types shown the value is 0x3F; None (0) hides every type.
		/// </summary>
		Shifts           = 0x01 << 0,
		Breaks           = 0x01 << 1,
		Jobs             = 0x01 << 2,
		Timeoffs         = 0x01 << 3,
		Unavailables     = 0x01 << 4,
		Shadows          = 0x01 << 5
	}

	/// <summary>
	/// Contains flags indicating timebar content.
	/// </summary>
	[System.Flags]
	public enum TimebarContent: byte
	{
		None		= 0x00,
		/// <summary>
		/// The bits combine, so Icon | TypeName = 0x03 shows the icon and the type name without the
		/// notes.
		/// </summary>
		Icon		= 0x01 << 0,	// Event type icon
		TypeName	= 0x01 << 1,	// Name of specific event type
		TypeNotes	= 0x01 << 2		// Notes for specific event type
	}

	/// <summary> 
	/// Event types.
	/// </summary>
	public enum EventType: byte
	{
		/// <summary>
		/// Shift through ScheduledTimeOff are implicitly 0 to 10, so the explicit numbering from
		/// VacationDay = 11 continues without a gap.
		/// </summary>
		Shift,
		Job,
		Break,
		Timeoff,
		Unavailable,
		Shadow,
		Unassigned,
		Meal,
		BreakMealUnpaid,
		Scheduled,
		ScheduledTimeOff,
		VacationDay = 11,
		Transfer = 12,
		Overtime = 13,
		Virtual = 14,
		CrossDayShift = 15,
		TimeAdj = 16,
		Task = 17,
		PositionRequirementEvent = 18,
		DeletedShift = 19,
		FixedShiftEmbedded = 20,
		AvailableEvent = 21,
		Back = 22,
		Request = 23,
		RequestException = 24,
	}

	/// <summary> 
	/// Types of data operations.
	/// </summary>
	public enum DataOperationType: byte
	{
		/// <summary>
		/// Indicates a DataBase add
		/// </summary>
		Add,
		/// <summary>
		/// Indicates a DataBase update
		/// </summary>
		Modify,
		/// <summary>
		/// Indicates a DataBase delete
		/// </summary>
		Delete,
	}

	/// <summary> 
	/// Types Data Sets.
	/// </summary>
	public enum DataSetType: byte
	{
		/// <summary>
		/// Stores employees, job skills (configurations) times off and unavailabilities 
		/// </summary>
		ConfigurationData,
		/// <summary>
		/// Stores shifts, breaks, jobs
		/// </summary>
		TimeEventData,
	}

	/// <summary>
	/// Represent the kinds of actions that the 'timebar container' can perform.
	/// </summary>
	public enum TimebarContainerAction: byte
	{
		None,               // indicates that timebarContainer is idle.
		DragInserting,
		DragMoving,
		LeftSideResize,
		RightSideResize
	};

	public enum ConflictType: byte
	{
		/// <summary>
		/// Implicit values run from None = 0 to PrimaryTimeEventConflict = 21 in declaration order.
		/// </summary>
		None,
		Modified,
		Deleted,
		ParentDeleted,		
		AncestorDeleted,
		TimeEventConflict,
		Add,
		ScheduleBusinessHoursChanged,
		SpecialCase,
		AddedParentIsConflicting,		
		Availability,
		FailedToAddToDatabase,
		DeleteConflictingWithUpdateAndInsert,
		OutOfOrderInsert,
		UpdateToBeUpdated,
		ClientParentConflict,
		EmployeeTimeEventConflict,
		DeleteOverriddenByParentDelete,
		AvailabilityRequestConflict,
		BusinessHoursChangedInRecalc,
		RolledBackInUpdate,
		PrimaryTimeEventConflict
	};

	public enum ExceedsAnnualAccrualType
	{
		/// <summary>
		/// None is -1, so an unassigned field, or default(ExceedsAnnualAccrualType), is Current (0)
		/// rather than None.
		/// </summary>
		None = -1,
		Current = 0,
		Future = 1
	}

	/// <summary> 
	/// Contains flags indicating state of schedule for a particular time.
	/// </summary>
	/// <remarks> 
	/// Describes the states associated with
	/// <see cref="jaltaRen.CCS.Common.ScheduleStateMap"/> object.
	/// </remarks>
	[System.Flags]
	public enum ScheduleState: int
	{
		NotScheduled				=  0x00,
		/// <summary>
		/// Single bits from 0x001 to 0x200 mark individual states, and one time can carry several
		/// at once; for example, Scheduled | FirstJobACD = 0x005.
		/// </summary>
		Scheduled					=  0x01 << 0,
		ScheduledOnOtherSchedule	=  0x01 << 1,
		FirstJobACD					=  0x01 << 2,	// job states must maintain this order
		FirstJobNonACD				=  0x01 << 3,
		SecondJobACD				=  0x01 << 4,
		SecondJobNonACD				=  0x01 << 5,
		PaidBreak					=  0x01 << 6,
		UnpaidBreak					=  0x01 << 7,
		Unavailable					=  0x01 << 8,
		TimeOff						=  0x01 << 9,
		/// <summary>
		/// These composite masks are for testing with &amp;. Break is 0x40 | 0x80 = 0xC0, and Job
		/// is 0x04 | 0x08 | 0x10 | 0x20 = 0x3C, so (state &amp; Job) != 0 means some job is
		/// present.
		/// </summary>
		Break						=  ( PaidBreak | UnpaidBreak ),
		NonACDJob					=  ( FirstJobNonACD | SecondJobNonACD ),
		FirstJob					=  ( FirstJobACD | FirstJobNonACD ),
		SecondJob					=  ( SecondJobACD | SecondJobNonACD ),
		Job							=  ( FirstJob | SecondJob )
	};

	public enum SnapToGrid: int
	{
		/// <summary>
		/// Invalid = -1 lies outside the grid choices 0 to 3, and default(SnapToGrid) is
		/// FiveMinutes.
		/// </summary>
		Invalid = -1,
		FiveMinutes = 0,
		FifteenMinutes = 1,
		ThirtyMinutes = 2,
		SixtyMinutes = 3
	}

	public enum TimeEventChangeType: int
	{
		/// <summary>
		/// Explicit numbers run from 0 to 4.
		/// </summary>
		Delete = 0,
		DateTimeDuration = 1,
		Employee = 2,
		LockStatus = 3,
		Change = 4,
	}

	public enum RecurrenceModificationType: int
	{
		/// <summary>
		/// Because None is -1, EntireRecurrence is 0, FromThisDayForward is 1 and ThisEventOnly is
		/// 2, and the default value is EntireRecurrence rather than None.
		/// </summary>
		None = -1,
		EntireRecurrence,
		FromThisDayForward,
		ThisEventOnly,
	}

	/// <summary>
	/// How a recurrence ends (its tblRecurrence EndChoice), numbered as the recurrence's EndType.
	/// </summary>
	public enum EndChoice: int
	{
		None = 0,
		MaxOccurrences = 1,
		EndDate = 2
	}

	public struct RequestStateStrings
	{
		/// <summary>
		/// The constant names and texts do not match one to one: EmptyBid shows "Take shift",
		/// BidRejected shows "Rejected" and Submitted shows "Pending".
		/// </summary>
		public const string EmptyBid = "Take shift";
		public const string Traded = "Trade";
        public const string Cancelled = "Cancelled";
		public const string BidRejected = "Rejected";
		public const string Submitted = "Pending";
		public const string Approved = "Approved";
		public const string Denied = "Denied";
    }

	public enum RequestState: int
	{
		/// <summary>
		/// Explicit numbers run from 0 to 10 with no gaps; Pending (5) and Submitted (8) are
		/// separate values.
		/// </summary>
		Unknown = 0,
		TakeShift = 1,
		Trade = 2,
		Cancelled = 3,
		Rejected = 4,
		Pending = 5,
		Approved = 6,
		Denied = 7,
		Submitted = 8,
		BidAccepted = 9,
		BidRejected = 10,
	}

	public enum InsertMode: byte
	{
		/// <summary>
		/// None = 0 is the default value.
		/// </summary>
		None,
		DropInsert,
		DragInsert
	}

	public enum InsertType: int
	{
		/// <summary>
		/// Undefined is -1, so default(InsertType) is VariableShift (0).
		/// </summary>
		Undefined = -1,
		VariableShift = 0,
		FixedShift = 1,
		Unavailable = 2,
		Timeoff = 3,
		Break = 4,
		Job = 5,
		SplitPublishedSchedule = 6,
		Schedule = 7,
		Event = 8,
	}

	public enum PayPeriod: byte
	{
		/// <summary>
		/// FifteenAndThirty = 2 sits between BiWeekly and Monthly, so PayPeriod.Monthly is 3 while
		/// AccrualMethod.Monthly is 2, and the two enums do not map onto each other by number.
		/// </summary>
		Weekly = 0,
		BiWeekly = 1,
		FifteenAndThirty = 2,
		Monthly = 3
	}

	public enum DataUpdateType: byte
	{
		/// <summary>
		/// Explicit numbers run from 0 to 44 with no gaps and no repeats.
		/// </summary>
		TimeEventEdit = 0,
		UndoRedo = 1,
		Reccurrence = 2,
		EmployeeSelection = 3,
		EmployeeConfiguration = 4,
		ScheduleConfiguration = 5,
		ScheduleConfigurationWizard = 6,
		MassDelete = 7,
		MassRecurrence = 8,
		MassTimeoff = 9,
		MassJob = 10,
		MassConvert = 11,
		ScheduleBuilder = 12,
		NewSchedule = 13,
		ConvertTo = 14,
		AdherenceConfiguration = 15,
        RequestNotes = 16,
		AvailabilityRequest = 17,
		YSEConfigurationChange = 18,	//Optimizer
		Forecast = 19,	//Optimizer
		EnterpriseConfigRestoreStarted = 20,
		EnterpriseConfigRestoreComplete = 21,
		ActivateDeactivateSchedule = 22,
		TimeoftelviLorCancelled = 23,
		TimeEventCollisionsDelete = 24,
		DummyUpdate = 25,
		dbUpdate = 26,
		dbUpdateSpecialCases = 27,
		CreateAvailabilityRequests = 28,
		ChangeMultipleOffNet = 29,
		ChangeMultipleOffNewSchedule = 30,
		ChangeMultipleOffSameSchedule = 31,
		ChangeMultipleOnSameNet = 32,
		ChangeMultipleOnNet = 33,
		EmployeePortal = 34,
		AgentScheduleManagement = 35,
		TimeEventManagement = 36,
		TimeEventManagementEventsOnly = 37,
		ReassignTimeEvents = 38,
		RunACDDataSchedulerTask = 39,
		AddCallStaffingProfileData = 40,
		AddRequirementData = 41,
		ImportActivityData = 42,
		AvailabilityRequestFollowUp = 43,
		SchedDataDeleteEventCategoryType = 44,
	}

	public enum RequestType: short
	{
		/// <summary>
		/// The three request kinds are numbered 0 to 2 and stored in a short.
		/// </summary>
		Shifts = 0,
		Timeoffs = 1,
		Availability = 2
	}

	public enum BidStatus: short
	{
		/// <summary>
		/// NotFound = -1 lies below None = 0, so default(BidStatus) is None.
		/// </summary>
		NotFound = -1,
		None = 0,
		Available = 1,
		Bid = 2,
		Submitted = 3,
		Changed = 4,
		// the board's request state of a plain bid (read back as RequestState.TakeShift 1) and of a swap (RequestState.Trade 2)
		Pending = 1,
		/// <summary>
		/// Commited shares the value 2 with Bid, just as Pending shares 1 with Available. Each pair
		/// compares equal, a switch cannot have separate case labels for both names of a pair, and
		/// converting 1 or 2 to text may give either name.
		/// </summary>
		Commited = 2,
		Draft = 5,
	}

	public enum PortalEventType: int
	{
		/// <summary>
		/// Explicit numbers run from 0 to 9 with no gaps.
		/// </summary>
		ShiftBidSubmitted = 0,
		TimeOftelviLored = 1,
		TimeOftelviLorCancelled = 2,
		AvailabilityChanged = 3,
		ShiftBidAdded = 4,
		ShiftBidRemoved = 5,
		BidStatusUpdated = 6,
		DataSync = 7,
		ShiftBidAcceptReject = 8,
		UnlockShift = 9,
	}

	/// <summary>
	/// The General_HourFormat preference: 0 shows times as 12-hour clock with AM/PM (the client
	/// form and the schedule configuration dialog read 0 so).
	/// </summary>
	public enum ViewPreferenceDateTimeFormat
	{
		HoursMinutesPM = 0,
	}

	public enum ScheduleView: byte 
	{
		/// <summary>
		/// NoValue = 7 sits between the time spans and Summary, so the span choices are only 0 to
		/// 6.
		/// </summary>
		SixHours = 0,
		TwelveHours = 1,
		OneDay = 2,
		TwoDays = 3,
		OneWeek = 4,
		TwoWeeks = 5,
		OneMonth = 6,
		NoValue = 7,
		Summary = 8,
		AgendaDefault = 9,
	}

	[System.Flags]
	public enum TimebarToolTipData: byte 
	{
		/// <summary>
		/// All six bits together make 0x3F; for example, ScheduleName | StartEndTime = 0x11 shows
		/// only the schedule name and the times.
		/// </summary>
		None			= 0x00,
		ScheduleName	= 0x01 << 0,
		IsRecurring		= 0x01 << 1,
		Type			= 0x01 << 2,
		TypeName		= 0x01 << 3,
		StartEndTime	= 0x01 << 4,
		EventNotes		= 0x01 << 5
	}
	
	public enum CalculatedHolidayType: int
	{
		GoodFriday = 0,				// Good Friday = Easter Sunday - 2 days
		EasterSunday = 1,			// Easter Sunday is determined by 3 different methods
		EasterMonday = 2,			// Easter Monday = Easter Sunday + 1 days
		VictoriaDay = 3,			// Victoria Day = last Monday before or on May 25th
		MemorialDay = 4				// Memorial Day = last Monday of May
	};

	public enum MassDeleteParameterType: int
	{
		/// <summary>
		/// Implicit values run from 0 to 3 in declaration order.
		/// </summary>
		EmployeeID,
		ShiftTypeID,
		BreakTypeID,
		JobTypeID
	}

	public enum MultipleQueryResult: int
	{
		/// <summary>
		/// None = -1 lies outside the answers 0 to 5, and default(MultipleQueryResult) is Yes (0).
		/// </summary>
		None = -1,
		Yes = 0,
		YesToAll = 1,
		No = 2,
		NoToAll = 3,
		Cancel = 4,
		YesToAllLoseChanges = 5
	}

	public enum ScheduleBuilderRadioButtonTime: int
	{
		/// <summary>
		/// Explicit numbers run from 0 to 2.
		/// </summary>
		UseBusinessHours = 0,
		TwentyFourSeven = 1,
		Custom = 2
	}
}
