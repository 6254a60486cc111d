/*
 * Declares the state of a monitor form built on MonitorBase: an Xceed grid named gridQueueNow with
 * its style sheet, group-by rows, row templates and a detail grid, a large set of data-bound
 * columns mostly paired with a header cell and a data-row cell, several custom cell viewers and
 * lookup helpers, Syncfusion menu items and a progress bar. It also imports two Win32 functions,
 * one returning the current process id and one enumerating top-level windows, and holds one static
 * array of agent states shared by every instance. Only mGrayedStates has an initializer, so every
 * other field starts at its type's default (null, false or zero) until something assigns it. The
 * readonly fields can be assigned only in a constructor or an initializer, and after that the
 * reference cannot change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Csla;
using Microsoft.Win32;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Realtime;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using Xceed.Grid;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.Forms.MessageBox;
using DataBoundColumn = Xceed.Grid.DataBoundColumn;
using DateTime = System.DateTime;

namespace jaltaRen.WinForms.Monitors
{
	public partial class Monitor_QueueNow
		: MonitorBase
	{
		/// <summary>
		/// Starts null, so any member access through it before assignment throws
		/// NullReferenceException.
		/// </summary>
		private GridExtender mExtender;

		/// <summary>
		/// The Xceed style sheet kept for the grid; holding it in a field lets the same sheet be
		/// applied again later without rebuilding it.
		/// </summary>
		private Xceed.Grid.StyleSheet mGridStyle;
		/// <summary>
		/// A fixed-length string array rather than a list, so changing how many names it holds
		/// means creating a new array; it is null until assigned, and reading Length before then
		/// throws.
		/// </summary>
		private string[] mFixedColumns;
		/// <summary>
		/// Readonly fixes only which RowFilter object this field points to; the object itself can
		/// still change its own state after construction.
		/// </summary>
		private readonly RowFilter mRowFilter;
		/// <summary>
		/// Typed only as IDisposable, so Dispose is the one operation available through this field;
		/// what a second Dispose call does depends on the object stored here.
		/// </summary>
		private IDisposable mConfigurationDataChangeSubscriber;
		/// <summary>
		/// An instance bool, so each monitor has its own copy, and it reads false until code sets
		/// it.
		/// </summary>
		private bool mMovingNonFixedColumn;
		/// <summary>
		/// Readonly, so this viewer is set once per instance and cannot be swapped for another
		/// viewer later.
		/// </summary>
		private readonly TimeInStateViewer mTimeSpanViewer;
		/// <summary>
		/// Readonly like the time-in-state viewer above, so the same DateTimeViewer instance serves
		/// for the life of the form.
		/// </summary>
		private readonly DateTimeViewer mTimeViewer;
		/// <summary>
		/// Unlike the two viewers above, these lookup and image viewers are not readonly, so they
		/// can be created or replaced after construction and are null until then.
		/// </summary>
		private LookupViewer mLookupMediaServer;
		private LookupViewer mLookupQueueNumber;
		private StateImageViewer mStateImageViewer;
		private LookupViewer mLookupAgentGroup;
		/// <summary>
		/// Declared as a DualImageViewer, so each cell it draws can show one of two images.
		/// </summary>
		private DualImageViewer mStarViewer;

		/// <summary>
		/// Readonly, so the delegate is fixed per instance; invoking it while it is null throws
		/// NullReferenceException.
		/// </summary>
		private readonly GetPropertyValueDelegate mGetPropertyValueDelegate;
		/// <summary>
		/// Not readonly, so the whole list can be replaced as well as edited in place; it is null
		/// until first assigned.
		/// </summary>
		private List<PerformanceVariable> mPerformanceVariables;

		/// <summary>
		/// Static, so one value is shared by every Monitor_QueueNow instance in the process; being
		/// nullable it has a third state, null, that tells "not yet determined" apart from a real
		/// true or false.
		/// </summary>
		private static bool? mIsFirstNameLastName ;
		/// <summary>
		/// An IEnumerable may be a deferred query that runs again on each enumeration, so code that
		/// loops over it many times pays that cost each time unless a materialized collection was
		/// stored.
		/// </summary>
		private IEnumerable<string> mAgentNonApplicableColumns;
		private IEnumerable<string> mExtensionNonApplicableColumns;
		/// <summary>
		/// Null until assigned, like the other non-readonly helpers.
		/// </summary>
		private GridGroupTitleLookupManager mGroupTitleLookupManager;

		/// <summary>
		/// Win32 call returning the id of the calling process as an unsigned 32-bit value; no
		/// handle or object is created, so nothing needs releasing afterwards.
		/// </summary>
		[DllImport( "kernel32.dll" )]
		private static extern uint GetCurrentProcessId();

		/// <summary>
		/// Win32 call that calls the given delegate once for each top-level window, passing the
		/// window handle and the same param value every time; enumeration stops early as soon as
		/// the delegate returns false, and the call returns only after all callbacks finish.
		/// </summary>
		[DllImport( "user32.dll" )]
		static extern bool EnumWindows( EnumWindowsProc enumWindowsProc, IntPtr param );

		/// <summary>
		/// Static readonly fixes which array is used, but its two elements can still be overwritten
		/// at runtime because arrays stay mutable; it is shared by all instances and built once,
		/// when the class is initialized.
		/// </summary>
		static private readonly eAGENT_STATES[] mGrayedStates = new[]
		                                                        {
			                                                        eAGENT_STATES.eAGENT_NOMONITOR,
			                                                        eAGENT_STATES.eAGENT_NOMONITORFAILURE
		                                                        };

		/// <summary>
		/// Designer-pattern container; components added to it are disposed together when the
		/// container itself is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Syncfusion XP menu parent item; the bar items below are separate fields, so each item
		/// can be reached by name without walking the parent's child list.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ClearAlarmsItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AddRemoveItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AlarmsItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PropertieItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PrintGridItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SizeGridToFrameItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem FilterItem;
		/// <summary>
		/// The main Xceed grid of the form; the columns, cells, row templates and group-by rows
		/// that follow are all Xceed objects declared alongside it.
		/// </summary>
		private Xceed.Grid.GridControl gridQueueNow;
		/// <summary>
		/// Xceed group-by rows let the user drag column headers into them to group the rows; two
		/// are kept, one with a designer-style name and one named for agents.
		/// </summary>
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.GroupByRow mAgentGroupByRow;
		/// <summary>
		/// Each DataBoundColumn in this group is followed by its ColumnManagerCell (header) and
		/// DataCell (data row template) fields, named cellcolumnManagerRow1 plus the column name
		/// and celldataRowTemplate1 plus the column name; keeping that triple when adding a column
		/// keeps it in line with its neighbours.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colPkey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Pkey;
		private Xceed.Grid.DataCell celldataRowTemplate1Pkey;
		/// <summary>
		/// The names MitaiQueueStatus and the rest are used exactly as they are declared.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colMitaiQueueStatus;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1MitaiQueueStatus;
		private Xceed.Grid.DataCell celldataRowTemplate1MitaiQueueStatus;
		private Xceed.Grid.DataBoundColumn colName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Name;
		private Xceed.Grid.DataCell celldataRowTemplate1Name;
		private Xceed.Grid.DataBoundColumn colMediaServer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1MediaServer;
		private Xceed.Grid.DataCell celldataRowTemplate1MediaServer;
		private Xceed.Grid.DataBoundColumn colCallsWaiting;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CallsWaiting;
		private Xceed.Grid.DataCell celldataRowTemplate1CallsWaiting;
		private Xceed.Grid.DataBoundColumn colLongestWaiting;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LongestWaiting;
		private Xceed.Grid.DataCell celldataRowTemplate1LongestWaiting;
		private Xceed.Grid.DataBoundColumn colAgentsAvailable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AgentsAvailable;
		private Xceed.Grid.DataCell celldataRowTemplate1AgentsAvailable;
		/// <summary>
		/// ACD, Idle, NonACD, Out and Unavailable form a run of five triples with the same layout,
		/// one after another.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colACD;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ACD;
		private Xceed.Grid.DataCell celldataRowTemplate1ACD;
		private Xceed.Grid.DataBoundColumn colIdle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Idle;
		private Xceed.Grid.DataCell celldataRowTemplate1Idle;
		private Xceed.Grid.DataBoundColumn colNonACD;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1NonACD;
		private Xceed.Grid.DataCell celldataRowTemplate1NonACD;
		private Xceed.Grid.DataBoundColumn colOut;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Out;
		private Xceed.Grid.DataCell celldataRowTemplate1Out;
		private Xceed.Grid.DataBoundColumn colUnavailable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Unavailable;
		private Xceed.Grid.DataCell celldataRowTemplate1Unavailable;
		/// <summary>
		/// Offered, Handled, Abandoned, Interflow, DialOutOfQueue and Requeue follow as
		/// counts-style columns in the same triple layout.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colOffered;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Offered;
		private Xceed.Grid.DataCell celldataRowTemplate1Offered;
		private Xceed.Grid.DataBoundColumn colHandled;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Handled;
		private Xceed.Grid.DataCell celldataRowTemplate1Handled;
		private Xceed.Grid.DataBoundColumn colAbandoned;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Abandoned;
		private Xceed.Grid.DataCell celldataRowTemplate1Abandoned;
		private Xceed.Grid.DataBoundColumn colInterflow;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Interflow;
		/// <summary>
		/// The DialOutOfQueue triple is declared between Interflow's header cell and its data cell,
		/// so celldataRowTemplate1Interflow appears just below; field order in a class has no
		/// effect on behaviour.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colDialOutOfQueue;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DialOutOfQueue;
		private Xceed.Grid.DataCell celldataRowTemplate1DialOutOfQueue;
		private Xceed.Grid.DataCell celldataRowTemplate1Interflow;
		private Xceed.Grid.DataBoundColumn colRequeue;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Requeue;
		private Xceed.Grid.DataCell celldataRowTemplate1Requeue;
		/// <summary>
		/// The Average columns for TTHandle, TTAbandon and Talk, and the two Percentage columns
		/// after them, keep the same header-cell and data-cell pairing.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colAverageTTHandle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTTHandle;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTTHandle;
		private Xceed.Grid.DataBoundColumn colAverageTTAbandon;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTTAbandon;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTTAbandon;
		private Xceed.Grid.DataBoundColumn colAverageTalk;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTalk;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTalk;
		private Xceed.Grid.DataBoundColumn colServiceLevelPercentage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ServiceLevelPercentage;
		private Xceed.Grid.DataCell celldataRowTemplate1ServiceLevelPercentage;
		private Xceed.Grid.DataBoundColumn colHandledPercentage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandledPercentage;
		private Xceed.Grid.DataCell celldataRowTemplate1HandledPercentage;
		/// <summary>
		/// Four HandleBy columns numbered 1 to 4, each with its own header and data cell; a
		/// matching set with a Count suffix appears further down.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colHandleBy1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy1;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy1;
		private Xceed.Grid.DataBoundColumn colHandleBy2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy2;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy2;
		private Xceed.Grid.DataBoundColumn colHandleBy3;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy3;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy3;
		private Xceed.Grid.DataBoundColumn colHandleBy4;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy4;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy4;
		/// <summary>
		/// The Total columns for Talk, Worktimer, MakeBusy, Occupancy and QUnavailable, plus
		/// CurrentQUnavailable, repeat the same triple layout.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colTotalTalk;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalTalk;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalTalk;
		private Xceed.Grid.DataBoundColumn colTotalWorktimer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalWorktimer;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalWorktimer;
		private Xceed.Grid.DataBoundColumn colTotalMakeBusy;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalMakeBusy;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalMakeBusy;
		private Xceed.Grid.DataBoundColumn colTotalOccupancy;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalOccupancy;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalOccupancy;
		private Xceed.Grid.DataBoundColumn colTotalQUnavailable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalQUnavailable;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalQUnavailable;
		private Xceed.Grid.DataBoundColumn colCurrentQUnavailable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CurrentQUnavailable;
		private Xceed.Grid.DataCell celldataRowTemplate1CurrentQUnavailable;
		/// <summary>
		/// Columns prefixed LastHour are a block of nine triples kept together: Offered, TTHandle,
		/// HandlePerc, TSF, Handle, Abdn, Interflow, Unavailable and AvgHandle.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colLastHourOffered;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourOffered;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourOffered;
		private Xceed.Grid.DataBoundColumn colLastHourTTHandle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourTTHandle;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourTTHandle;
		private Xceed.Grid.DataBoundColumn colLastHourHandlePerc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourHandlePerc;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourHandlePerc;
		private Xceed.Grid.DataBoundColumn colLastHourTSF;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourTSF;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourTSF;
		private Xceed.Grid.DataBoundColumn colLastHourHandle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourHandle;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourHandle;
		private Xceed.Grid.DataBoundColumn colLastHourAbdn;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourAbdn;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourAbdn;
		private Xceed.Grid.DataBoundColumn colLastHourInterflow;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourInterflow;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourInterflow;
		private Xceed.Grid.DataBoundColumn colLastHourUnavailable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourUnavailable;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourUnavailable;
		private Xceed.Grid.DataBoundColumn colLastHourAvgHandle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourAvgHandle;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourAvgHandle;
		/// <summary>
		/// Columns prefixed Last15 mirror most of the LastHour block name for name, with TT and
		/// HandleAvg in place of TTHandle and AvgHandle.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colLast15Offered;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15Offered;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15Offered;
		private Xceed.Grid.DataBoundColumn colLast15TT;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15TT;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15TT;
		private Xceed.Grid.DataBoundColumn colLast15HandlePerc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15HandlePerc;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15HandlePerc;
		private Xceed.Grid.DataBoundColumn colLast15TSF;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15TSF;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15TSF;
		private Xceed.Grid.DataBoundColumn colLast15Handle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15Handle;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15Handle;
		private Xceed.Grid.DataBoundColumn colLast15Abdn;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15Abdn;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15Abdn;
		private Xceed.Grid.DataBoundColumn colLast15Interflow;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15Interflow;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15Interflow;
		private Xceed.Grid.DataBoundColumn colLast15Unavailable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15Unavailable;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15Unavailable;
		private Xceed.Grid.DataBoundColumn colLast15HandleAvg;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15HandleAvg;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15HandleAvg;
		/// <summary>
		/// Three AbdnPerc columns, one plain and one each with the LastHour and Last15 prefixes,
		/// are declared together here rather than inside their blocks above.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colAbdnPerc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AbdnPerc;
		private Xceed.Grid.DataCell celldataRowTemplate1AbdnPerc;
		private Xceed.Grid.DataBoundColumn colLastHourAbdnPerc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastHourAbdnPerc;
		private Xceed.Grid.DataCell celldataRowTemplate1LastHourAbdnPerc;
		private Xceed.Grid.DataBoundColumn colLast15AbdnPerc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Last15AbdnPerc;
		private Xceed.Grid.DataCell celldataRowTemplate1Last15AbdnPerc;
		/// <summary>
		/// This column's name joins QueueNow and tblAgentGroupShift, matching the naming of a
		/// relation between two tables rather than of a single value.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colQueueNowtblAgentGroupShift;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1QueueNowtblAgentGroupShift;
		private Xceed.Grid.DataCell celldataRowTemplate1QueueNowtblAgentGroupShift;
		/// <summary>
		/// The Count-suffixed HandleBy columns pair with the HandleBy1 to HandleBy4 columns
		/// declared above.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colHandleBy1Count;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy1Count;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy1Count;
		private Xceed.Grid.DataBoundColumn colHandleBy2Count;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy2Count;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy2Count;
		private Xceed.Grid.DataBoundColumn colHandleBy3Count;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy3Count;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy3Count;
		private Xceed.Grid.DataBoundColumn colHandleBy4Count;
		/// <summary>
		/// colMediaServerType sits between colHandleBy4Count and that column's header and data
		/// cells, and no cell fields with its name are declared.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colMediaServerType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleBy4Count;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleBy4Count;
		/// <summary>
		/// From here the cell names switch to Row2 and RowTemplate2, marking a second set of header
		/// and data cells separate from the Row1 set.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colPKey1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2PKey;
		private Xceed.Grid.DataCell celldataRowTemplate2PKey;
		private Xceed.Grid.DataBoundColumn colShiftDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ShiftDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2ShiftDuration;
		/// <summary>
		/// Row2 Duration columns (DND, MakeBusy, AgtGroupOccupancy, WorkTimer, ACD, HoldACD,
		/// NonACD, HoldNonACD, Out, HoldOut) each keep one header and one data cell.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colDNDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2DNDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2DNDDuration;
		private Xceed.Grid.DataBoundColumn colMakeBusyDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2MakeBusyDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2MakeBusyDuration;
		private Xceed.Grid.DataBoundColumn colAgtGroupOccupancyDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2AgtGroupOccupancyDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2AgtGroupOccupancyDuration;
		private Xceed.Grid.DataBoundColumn colWorkTimerDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2WorkTimerDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2WorkTimerDuration;
		private Xceed.Grid.DataBoundColumn colACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2ACDDuration;
		private Xceed.Grid.DataBoundColumn colHoldACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HoldACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2HoldACDDuration;
		private Xceed.Grid.DataBoundColumn colNonACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2NonACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2NonACDDuration;
		private Xceed.Grid.DataBoundColumn colHoldNonACDDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HoldNonACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2HoldNonACDDuration;
		private Xceed.Grid.DataBoundColumn colOutDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2OutDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2OutDuration;
		private Xceed.Grid.DataBoundColumn colHoldOutDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HoldOutDuration;
		private Xceed.Grid.DataCell celldataRowTemplate2HoldOutDuration;
		/// <summary>
		/// Row2 Count columns follow the Duration ones in the same order of activity kinds,
		/// starting with DND and MKB.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colDNDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2DNDCount;
		private Xceed.Grid.DataCell celldataRowTemplate2DNDCount;
		private Xceed.Grid.DataBoundColumn colMKBCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2MKBCount;
		private Xceed.Grid.DataCell celldataRowTemplate2MKBCount;
		private Xceed.Grid.DataBoundColumn colACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate2ACDCount;
		private Xceed.Grid.DataBoundColumn colShortACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2ShortACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate2ShortACDCount;
		private Xceed.Grid.DataBoundColumn colHoldACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HoldACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate2HoldACDCount;
		private Xceed.Grid.DataBoundColumn colNonACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2NonACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate2NonACDCount;
		private Xceed.Grid.DataBoundColumn colHoldNonACDCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HoldNonACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate2HoldNonACDCount;
		private Xceed.Grid.DataBoundColumn colOutCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2OutCount;
		private Xceed.Grid.DataCell celldataRowTemplate2OutCount;
		private Xceed.Grid.DataBoundColumn colHoldOutCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HoldOutCount;
		private Xceed.Grid.DataCell celldataRowTemplate2HoldOutCount;
		/// <summary>
		/// Last column of the Row2 set before the relation column below.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colAvgHandled;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2AvgHandled;
		private Xceed.Grid.DataCell celldataRowTemplate2AvgHandled;
		/// <summary>
		/// Named after a relation between tblAgentGroupShift and AgentShift, in the same style as
		/// colQueueNowtblAgentGroupShift.
		/// </summary>
		private Xceed.Grid.DataBoundColumn coltblAgentGroupShiftAgentShift;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2tblAgentGroupShiftAgentShift;
		private Xceed.Grid.DataCell celldataRowTemplate2tblAgentGroupShiftAgentShift;
		/// <summary>
		/// An Xceed DetailGrid shows child rows nested under a parent row; the Row3 columns that
		/// follow use their own header and data cells for it.
		/// </summary>
		private Xceed.Grid.DetailGrid detailAgentShift;
		/// <summary>
		/// Row3 cells start here; C# allows only one field per name in a class, so column fields
		/// that repeat a Row2 name carry a trailing 1 or 2, as in colPKey2 and colShiftDuration1.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colPKey2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3PKey;
		private Xceed.Grid.DataCell celldataRowTemplate3PKey;
		/// <summary>
		/// The Present cells have no row number in their names, unlike the Row3 cells around them.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colPresent;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRowPresent;
		private Xceed.Grid.DataCell celldataRowTemplatePresent;
		private Xceed.Grid.DataBoundColumn colMediaServer1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3MediaServer;
		private Xceed.Grid.DataCell celldataRowTemplate3MediaServer;
		private Xceed.Grid.DataBoundColumn colReporting;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3Reporting;
		private Xceed.Grid.DataCell celldataRowTemplate3Reporting;
		private Xceed.Grid.DataBoundColumn colExtension;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3Extension;
		private Xceed.Grid.DataCell celldataRowTemplate3Extension;
		private Xceed.Grid.DataBoundColumn colLogOnTime;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3LogOnTime;
		private Xceed.Grid.DataCell celldataRowTemplate3LogOnTime;
		/// <summary>
		/// This column field alone uses the m prefix of the non-designer fields instead of the col
		/// prefix, so searches for col names will not find it.
		/// </summary>
		private Xceed.Grid.DataBoundColumn mLogOffTimeColumn;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3LogOffTime;
		private Xceed.Grid.DataCell celldataRowTemplate3LogOffTime;
		private Xceed.Grid.DataBoundColumn colShiftDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3ShiftDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3ShiftDuration;
		private Xceed.Grid.DataBoundColumn colDNDDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3DNDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3DNDDuration;
		private Xceed.Grid.DataBoundColumn colMakeBusyDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3MakeBusyDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3MakeBusyDuration;
		/// <summary>
		/// AgentOccupancyDuration takes the place of the AgtGroupOccupancyDuration name used in the
		/// Row2 set.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colAgentOccupancyDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3AgentOccupancyDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3AgentOccupancyDuration;
		private Xceed.Grid.DataBoundColumn colWorkTimerDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3WorkTimerDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3WorkTimerDuration;
		private Xceed.Grid.DataBoundColumn colACDDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3ACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3ACDDuration;
		private Xceed.Grid.DataBoundColumn colHoldACDDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3HoldACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3HoldACDDuration;
		private Xceed.Grid.DataBoundColumn colNonACDDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3NonACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3NonACDDuration;
		private Xceed.Grid.DataBoundColumn colHoldNonACDDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3HoldNonACDDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3HoldNonACDDuration;
		private Xceed.Grid.DataBoundColumn colOutDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3OutDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3OutDuration;
		private Xceed.Grid.DataBoundColumn colHoldOutDuration1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3HoldOutDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3HoldOutDuration;
		/// <summary>
		/// The column is named MembersNotPresentDuration while its cells are named
		/// LoggedInNotPresentDuration, so the column and its cells cannot be matched by name alone.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colMembersNotPresentDuration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3LoggedInNotPresentDuration;
		private Xceed.Grid.DataCell celldataRowTemplate3LoggedInNotPresentDuration;
		private Xceed.Grid.DataBoundColumn colDNDCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3DNDCount;
		private Xceed.Grid.DataCell celldataRowTemplate3DNDCount;
		private Xceed.Grid.DataBoundColumn colMKBCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3MKBCount;
		private Xceed.Grid.DataCell celldataRowTemplate3MKBCount;
		private Xceed.Grid.DataBoundColumn colACDCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3ACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate3ACDCount;
		private Xceed.Grid.DataBoundColumn colShortACDCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3ShortACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate3ShortACDCount;
		private Xceed.Grid.DataBoundColumn colHoldACDCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3HoldACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate3HoldACDCount;
		private Xceed.Grid.DataBoundColumn colNonACDCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3NonACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate3NonACDCount;
		private Xceed.Grid.DataBoundColumn colHoldNonACDCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3HoldNonACDCount;
		private Xceed.Grid.DataCell celldataRowTemplate3HoldNonACDCount;
		private Xceed.Grid.DataBoundColumn colOutCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3OutCount;
		private Xceed.Grid.DataCell celldataRowTemplate3OutCount;
		private Xceed.Grid.DataBoundColumn colHoldOutCount1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3HoldOutCount;
		private Xceed.Grid.DataCell celldataRowTemplate3HoldOutCount;
		/// <summary>
		/// AgentState appears only in the Row3 set, with no counterpart at Row1 or Row2.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colAgentState;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3AgentState;
		private Xceed.Grid.DataCell celldataRowTemplate3AgentState;
		private Xceed.Grid.DataBoundColumn colAvgHandled1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow3AvgHandled;
		private Xceed.Grid.DataCell celldataRowTemplate3AvgHandled;
		/// <summary>
		/// A ColumnManagerRow shows the column headers, and a DataRow template is the row from
		/// which Xceed creates each data row, so setting a cell on a template changes every row
		/// built from it; two header and template pairs are kept, one named for queue rows and one
		/// for agent rows.
		/// </summary>
		private Xceed.Grid.ColumnManagerRow queueNowColManager;
		private Xceed.Grid.DataRow queueNowRowTemplate;
		private Xceed.Grid.DataRow agentRowTemplate;
		private Xceed.Grid.ColumnManagerRow agentColManager;
		/// <summary>
		/// PKQueue cells appear twice below, once with agentGroup names and once with agent names,
		/// while the column field itself is declared once.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colPKQueue;
		/// <summary>
		/// The three External columns have no header or data cell fields with their names.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colExternalOutboundCount;
		private Xceed.Grid.DataBoundColumn colExternalInboundCount;
		private Xceed.Grid.DataBoundColumn colExternalHandleDuration;
		private Xceed.Grid.ColumnManagerCell cellagentGroupColManagerPKQueue;
		private Xceed.Grid.DataCell cellagentGroupRowTemplatePKQueue;
		/// <summary>
		/// PKGroup has cells named only for the agent column manager and row template.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colPKGroup;
		private Xceed.Grid.ColumnManagerCell cellagentColManagerPKGroup;
		private Xceed.Grid.DataCell cellagentRowTemplatePKGroup;
		private Xceed.Grid.ColumnManagerCell cellagentColManagerPKQueue;
		private Xceed.Grid.DataCell cellagentRowTemplatePKQueue;
		/// <summary>
		/// Syncfusion ProgressBarAdv; as a form field it stays available for updates for as long as
		/// the form exists.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.ProgressBarAdv AgentGroupProgress;
		/// <summary>
		/// RemoteCallsWaiting and RemoteLongestWaiting have header and data cells named for the
		/// queueNow rows but no column fields with those names.
		/// </summary>
		private Xceed.Grid.ColumnManagerCell cellqueueNowColManagerRemoteCallsWaiting;
		private Xceed.Grid.DataCell cellqueueNowRowTemplateRemoteCallsWaiting;
		private Xceed.Grid.ColumnManagerCell cellqueueNowColManagerRemoteLongestWaiting;
		private Xceed.Grid.DataCell cellqueueNowRowTemplateRemoteLongestWaiting;
		/// <summary>
		/// LoggedOut, LoggedInNotPresent, the estimated-wait and QueueReporting cells use the
		/// queueNowColManager and queueNowRowTemplate naming, so they belong with the queue header
		/// row and row template.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colLoggedOut;
		private Xceed.Grid.ColumnManagerCell cellqueueNowColManagerLoggedOut;
		private Xceed.Grid.DataCell cellqueueNowRowTemplateLoggedOut;
		/// <summary>
		/// Column named MembersNotPresent, while its cells use the LoggedInNotPresent name, as with
		/// the duration column in the Row3 set.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colMembersNotPresent;
		private Xceed.Grid.ColumnManagerCell cellqueueNowColManagerLoggedInNotPresent;
		private Xceed.Grid.DataCell cellqueueNowRowTemplateLoggedInNotPresent;
		private Xceed.Grid.DataBoundColumn colQueueEstimatedWaitTimeForNewConversations;
		private Xceed.Grid.ColumnManagerCell cellqueueNowColManagerQueueEstimatedWaitTimeForNewConversations;
		private Xceed.Grid.DataCell cellqueueNowRowTemplateQueueEstimatedWaitTimeForNewConversations;
		private Xceed.Grid.DataBoundColumn colQueueReporting;
		private Xceed.Grid.ColumnManagerCell cellqueueNowColManagerQueueReporting;
		private Xceed.Grid.DataCell cellqueueNowRowTemplateQueueReporting;
		/// <summary>
		/// CallsPerHour and AgentUnavailablePercent use agentColManager and agentRowTemplate
		/// naming, placing them with the agent header row and row template.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colCallsPerHour;
		private Xceed.Grid.ColumnManagerCell cellagentColManagerCallsPerHour;
		private Xceed.Grid.DataCell cellagentRowTemplateCallsPerHour;
		private Xceed.Grid.DataBoundColumn colAgentUnavailablePercent;
		private Xceed.Grid.ColumnManagerCell cellagentColManagerAgentUnavailablePercent;
		private Xceed.Grid.DataCell cellagentRowTemplateAgentUnavailablePercent;
		/// <summary>
		/// The IsSecondary data cell is declared before its header cell, the reverse of the order
		/// used elsewhere; the order does not affect behaviour.
		/// </summary>
		private Xceed.Grid.DataBoundColumn colIsSecondary;
		private Xceed.Grid.DataCell cellagentRowTemplateIsSecondary;
		private Xceed.Grid.ColumnManagerCell cellagentColManagerIsSecondary;
	}
}
