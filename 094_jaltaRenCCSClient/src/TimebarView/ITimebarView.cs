/*
 * Declares the delegates behind the timebar view's notifications. Each one returns void, so a
 * handler sends nothing back and an event carries its news only through its arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Client.CustomControls;
using EmployeePriority = System.Nullable<System.Int32>;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;


namespace jaltaRen.CCS.Client.TimebarView
{
    public delegate void SelectedRowChangedHandler(List<Guid> selectedRow);
    public delegate void BeginSuspendGridViewSynchHandler();
    public delegate void EndSuspendGridViewSynchHandler();
    public delegate void FirstVisibleDateTimeChangedHandler(DateTime newFirstVisibleDateTime);
    public delegate void SelectedTimebarLockChangedHandler(bool locked);
    public delegate void CanPasteStatusChangedHandler(bool clipboardFilled);
    public delegate void RecurrenceDialogAbortedHandler();
    public delegate void EditRecurrenceHandler(Guid primaryTimeEventID, RecurrenceChoice recurrenceChoice);
    public delegate void TimebarInsertedHandler(Timebar insertedTimebar);
    public delegate void TimebarRemovedHandler(Timebar insertedTimebar);
    public delegate void ContextMenuInsertModeSelectedHandler(InsertMode insertMode, InsertType insertType);
    /// <summary>
    /// Reports a change as two arrays of IDs, one removed and one added, rather than the whole
    /// visible list.
    /// </summary>
    public delegate void VisibleTimebarListChangedHandler(Guid[] removedTimebars, Guid[] addedTimebars);
    /// <summary>
    /// Passes the complete new ID-to-row mapping in one dictionary.
    /// </summary>
    public delegate void EmployeeRowMappingResetHandler(Dictionary<Guid, int> newMappings);
    public delegate void TopEmployeeChangedHandler(Guid employeeID);
    public delegate void PeopleListWidthChangedHandler(int newWidth);
    public delegate void TimebarSelectionChangedHandler(TimeEvent[] selectedTimeEvents);
}
