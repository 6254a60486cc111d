/*
 * Holds the settings that tie a queue to a schedule, a redirect destination and a queue-control
 * plan, and moves them between a DataTable row and the QueueMitaiRole data object. FillRoleData
 * copies the first row into private fields, and the properties expose those fields. AddRole,
 * UpdateRole and DeleteRole hand the fields to the data object. The queue ID comes from the
 * RoleQueue base and the record ID from _intID, so FillRoleData or AddRole must run before
 * UpdateRole has a record to target.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using jaltaRen.Configuration.Data;
using System.Data;

namespace jaltaRen.Configuration.Business
{

	public class RoleMitaiQueue : RoleQueue
	{
		private QueueMitaiRole _MitaiRoleData;
		private Guid _intMitaiSchedule;
		private bool _blnAvailOutsideSchedule;
		private bool _bQueueSync;
		private bool _RealTimeDuringBusinessHoursOnly;
		/// <summary>
		/// The three queue-control fields start as Guid.Empty and false, so a role added without
		/// setting them stores no plan or schedule.
		/// </summary>
		private Guid _FKQueueControlSchedule = Guid.Empty;
		private Guid _FKQueueControlPlan = Guid.Empty;
		private bool _EnableQueueControl = false;
		private string _redirectDestination = string.Empty;

		internal RoleMitaiQueue(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_MitaiRoleData = new QueueMitaiRole(_ConnString);
		}

		public bool EnableQueueControl
		{
			get { return _EnableQueueControl; }
			set { _EnableQueueControl = value; }
		}

		public Guid QueueControlPlan
		{
			get { return _FKQueueControlPlan; }
			set { _FKQueueControlPlan = value; }
		}
		
		public Guid QueueControlSchedule
        {
			get { return _FKQueueControlSchedule; }
			set { _FKQueueControlSchedule = value; }
		}

		public bool RealTimeDuringBusinessHoursOnly
		{
			get { return _RealTimeDuringBusinessHoursOnly; }
			set { _RealTimeDuringBusinessHoursOnly = value; }
		}
		public bool EnableQueueSyncronization
		{
			get { return _bQueueSync; }
			set { _bQueueSync = value; }
		}

		public bool AvailableOutsideSchedule
		{
			get { return _blnAvailOutsideSchedule; }
			set { _blnAvailOutsideSchedule = value; }
		}

		public Guid MitaiScheduleID
		{
			get { return _intMitaiSchedule; }
			set { _intMitaiSchedule = value; }
		}
		
		public string RedirectDestination
		{
			get { return _redirectDestination; }
			set { _redirectDestination = value; }
		}

		public override bool AddRole()
		{
			// Always returns false, whatever the data layer does; the new record's key is kept in
			// _intID for later UpdateRole calls.
			_intID = _MitaiRoleData.AddNew(_intQueue, _intMitaiSchedule, _blnAvailOutsideSchedule, _bQueueSync, _RealTimeDuringBusinessHoursOnly, _FKQueueControlPlan, _FKQueueControlSchedule, _EnableQueueControl, RedirectDestination);
			return false;
		}

		public object AddRole(Guid vintQueueID, Guid vintMitaiScheduleID, bool vblnAvailOutsideSched)
		{
			// Only the queue and schedule come from the arguments; every other column is taken
			// from the current fields. The two IDs are stored after the insert, so if AddNew
			// throws, the object keeps its previous values.
			_intID = _MitaiRoleData.AddNew(vintQueueID, vintMitaiScheduleID, vblnAvailOutsideSched, _bQueueSync, _RealTimeDuringBusinessHoursOnly, _FKQueueControlPlan, _FKQueueControlSchedule, _EnableQueueControl, RedirectDestination);
			_intQueue = vintQueueID;
			_intMitaiSchedule = vintMitaiScheduleID;
			return null;
		}

		public override bool DeleteRole()
		{
			// Removes by queue ID rather than by _intID, so the queue ID must first be set through
			// setQueueID, FillRoleData or the AddRole overload.
			_MitaiRoleData.Delete(_intQueue);
			return false;
		}

		internal override void FillRoleData(DataTable vData)
		{
			// An empty table leaves every field as it was.
			if (vData.Rows.Count > 0)
			{
				_intID = (Guid)vData.Rows[0]["PKey"];
				// Nullable foreign keys map DBNull to Guid.Empty; for example, a row with no
				// FKSchedule gives MitaiScheduleID = Guid.Empty.
				_intMitaiSchedule = (Guid)Interaction.IIf(vData.Rows[0]["FKSchedule"] == DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKSchedule"]);
				_intQueue = (Guid)vData.Rows[0]["FKQueue"];
				_blnAvailOutsideSchedule = Conversions.ToBoolean(vData.Rows[0]["QueueUnavailableOutsideScheduleHours"]);
				_RealTimeDuringBusinessHoursOnly = Conversions.ToBoolean(vData.Rows[0]["RealTimeStatsDuringBusinessHoursOnly"]);
				_bQueueSync = Conversions.ToBoolean(vData.Rows[0]["EnableQueueSyncronization"]);
				_FKQueueControlPlan = (Guid)Interaction.IIf(vData.Rows[0]["FKQueueControlPlan"] == DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKQueueControlPlan"]);
				_FKQueueControlSchedule = (Guid)Interaction.IIf(vData.Rows[0]["FKQueueControlSchedule"] == DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKQueueControlSchedule"]);
				_EnableQueueControl = Conversions.ToBoolean(vData.Rows[0]["EnableQueueControl"]);
				RedirectDestination = Conversions.ToString(Interaction.IIf(vData.Rows[0]["RedirectDestination"] == DBNull.Value, string.Empty, vData.Rows[0]["RedirectDestination"]));
			}
		}

		public override bool UpdateRole()
		{
			_MitaiRoleData.Update(_intID, _intQueue, _intMitaiSchedule, _blnAvailOutsideSchedule, _bQueueSync, _RealTimeDuringBusinessHoursOnly, _FKQueueControlPlan, _FKQueueControlSchedule, _EnableQueueControl, RedirectDestination);
			return false;
		}

		public override void Dispose()
		{
			_MitaiRoleData.Dispose();
		}
	}

}
