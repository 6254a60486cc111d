/*
 * Carries a serializable notice of schedule changes. Its content kind is chosen at construction:
 * flags for employees added or removed, adherence data changed or a forced reload; a bulk
 * time-event range; a list of mass-recurrence dates; or a per-date set of employees whose
 * schedules changed. Every public constructor passes through the private one, which creates the
 * per-date dictionary only when no other kind is set, and AddEmployeeScheduleChange writes into
 * that dictionary. Readers test the flag properties or IsTrivialMessage, then query dates through
 * MassRecurrenceAffectedThisDate or GetEmployeesWithScheduleChanges.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
	/// <summary>
	/// This is the type used to alert clients about changes to employee schedules.
	/// </summary>
	[Serializable]
	public class AdherenceEngineMessage
	{
		private bool m_employeesAddedRemoved = false;
		private bool m_adherenceDataChanged = false;
		private bool m_forceScheduleReload = false;

		/// <summary>
		/// DateTime.MinValue here means no bulk change; BulkTimeEventChangesOccurred looks only at
		/// this start value, never at the end value.
		/// </summary>
		private DateTime m_startOfBulkTimeEventChanges;
		private DateTime m_endOfBulkTimeEventChanges;
		
		/// <summary>
		/// Stays null unless the constructor received a non-empty list, so MassRecurrenceOccured is
		/// false both for null and for an empty list.
		/// </summary>
		private List<DateTime> m_massRecurrenceDatesAffected = null;

		/// <summary>
		/// Maps a calendar date to the employees changed on it; the inner dictionary serves as a
		/// set, with every value null.
		/// </summary>
		private Dictionary<DateTime, Dictionary<Guid, object>> m_employeesWithScheduleChangesByDate = null;

		#region Constructors

		public AdherenceEngineMessage() :
			this(
				DateTime.MinValue,
				DateTime.MinValue,
				null,
				false,
				false,
				false
			)
		{
		}

		public AdherenceEngineMessage
			(
				DateTime startOfBulkTimeEventChanges,
				DateTime endOfBulkTimeEventChanges
			) :
			this(
				startOfBulkTimeEventChanges,
				endOfBulkTimeEventChanges,
				null,
				false,
				false,
				false
			)
		{
		}

		public AdherenceEngineMessage(List<DateTime> massRecurrenceDatesAffected) :
			this(
				DateTime.MinValue,
				DateTime.MinValue,
				massRecurrenceDatesAffected,
				false,
				false,
				false
			)
		{
		}

		public AdherenceEngineMessage
			(
				bool employeesAddedRemoved,
				bool adherenceDataChanged,
				bool forceScheduleReload
			) :
			this(
				DateTime.MinValue,
				DateTime.MinValue,
				null,
				employeesAddedRemoved,
				adherenceDataChanged,
				forceScheduleReload
			)
		{
		}

		private AdherenceEngineMessage
			(
				DateTime startOfBulkTimeEventChanges,
				DateTime endOfBulkTimeEventChanges,
				List<DateTime> massRecurrenceDatesAffected,
				bool employeesAddedRemoved,
				bool adherenceDataChanged,
				bool forceScheduleReload
			)
		{
			m_employeesAddedRemoved = employeesAddedRemoved;
			m_adherenceDataChanged = adherenceDataChanged;
			m_forceScheduleReload = forceScheduleReload;
			m_startOfBulkTimeEventChanges = startOfBulkTimeEventChanges;
			m_endOfBulkTimeEventChanges = endOfBulkTimeEventChanges;

			// An empty list is not stored, leaving the field null as if none had been passed.
			if (massRecurrenceDatesAffected != null && massRecurrenceDatesAffected.Count > 0)
			{
				m_massRecurrenceDatesAffected = massRecurrenceDatesAffected;
			}

			// This tests the parameter, not the stored field, so an empty non-null list still
			// blocks the dictionary. Example: passing new List<DateTime>() leaves both the
			// mass-recurrence field and the dictionary null, so IsSmallTimeEventsChange is false
			// and IsTrivialMessage is true.
			if (!employeesAddedRemoved &&
				!adherenceDataChanged &&
				!forceScheduleReload &&
				massRecurrenceDatesAffected == null &&
				startOfBulkTimeEventChanges == System.DateTime.MinValue)
			{
				m_employeesWithScheduleChangesByDate = new Dictionary<DateTime, Dictionary<Guid, object>>();
			}
		}
		#endregion

		#region Properties
		public bool EmployeesAddedRemoved
		{
			get { return m_employeesAddedRemoved; }
		}

		public bool AdherenceDataChanged
		{
			get { return m_adherenceDataChanged; }
		}

		public bool ForceScheduleReload
		{
			get { return m_forceScheduleReload; }
			set { m_forceScheduleReload = value; }
		}

		public DateTime StartOfBulkTimeEventChanges
		{
			get { return m_startOfBulkTimeEventChanges; }
			set { m_startOfBulkTimeEventChanges = value; }
		}

		public DateTime EndOfBulkTimeEventChanges
		{
			get { return m_endOfBulkTimeEventChanges; }
			set { m_endOfBulkTimeEventChanges = value; }
		}

		public bool BulkTimeEventChangesOccurred
		{
			get { return m_startOfBulkTimeEventChanges != DateTime.MinValue; }
		}

		public bool MassRecurrenceOccured
		{
			get { return (m_massRecurrenceDatesAffected != null && m_massRecurrenceDatesAffected.Count > 0); }
		}

		public bool EmployeeSchedulesChanged
		{
			get { return (m_employeesWithScheduleChangesByDate != null && m_employeesWithScheduleChangesByDate.Count > 0); }
		}

		/// <summary>
		/// True as soon as the dictionary exists, even before any change is added;
		/// EmployeeSchedulesChanged also requires at least one date entry.
		/// </summary>
		public bool IsSmallTimeEventsChange
		{
			get { return m_employeesWithScheduleChangesByDate != null; }
		}

		/// <summary>
		/// Returns whether or not the message contains any instructions
		/// that could possibly affect Adherence.
		/// </summary>
		public bool IsTrivialMessage
		{
			// A message built by the parameterless constructor stays trivial until
			// AddEmployeeScheduleChange records an entry.
			get { return 
					  !m_employeesAddedRemoved && 
					  !m_adherenceDataChanged && 
					  !m_forceScheduleReload && 
					  !BulkTimeEventChangesOccurred &&
					  !MassRecurrenceOccured &&
					  !EmployeeSchedulesChanged;
			}
		}
		#endregion

		#region Public Methods
		public bool MassRecurrenceAffectedThisDate(DateTime date)
		{
			// Only the argument is truncated to midnight and matching is exact, so list entries
			// that carry a time of day never match.
			date = date.Date;
			return m_massRecurrenceDatesAffected.Contains(date);
		}

		/// <summary>
		/// Returns a new list on every call, so callers may change it without touching the message;
		/// it is empty when there is no per-date data or no entry for that day.
		/// </summary>
		public List<Guid> GetEmployeesWithScheduleChanges(DateTime date)
		{
			if (m_employeesWithScheduleChangesByDate == null)
			{
				return new List<Guid>();
			}

			date = date.Date;
			if(!m_employeesWithScheduleChangesByDate.ContainsKey(date))
			{
				return new List<Guid>();
			}

			return new List<Guid>(m_employeesWithScheduleChangesByDate[date].Keys);
		}

		/// <summary>
		/// Records the employee under the start date and, if different, the end date; days in
		/// between are not recorded. Example: 22:00 on day 1 to 06:00 on day 3 adds entries for day
		/// 1 and day 3 only.
		/// </summary>
		public void AddEmployeeScheduleChange( DateTime startDateTime, DateTime endDateTime, Guid employeeID)
		{
			DateTime startDate = startDateTime.Date;
			DateTime endDate = endDateTime.Date;

			addEmployeeScheduleChangeToDate(startDate, employeeID);

			if (endDate != startDate)
			{
				addEmployeeScheduleChangeToDate(endDate, employeeID);
			}
		}

		/// <summary>
		/// Adding the same employee again for a date is ignored, so each date holds each ID once.
		/// </summary>
		private void addEmployeeScheduleChangeToDate(DateTime date, Guid employeeID)
		{
			if (!m_employeesWithScheduleChangesByDate.ContainsKey(date))
			{
				m_employeesWithScheduleChangesByDate.Add(date, new Dictionary<Guid, object>());
			}

			Dictionary<Guid, object> employeeIDDict = m_employeesWithScheduleChangesByDate[date];

			if(!employeeIDDict.ContainsKey(employeeID))
			{
				employeeIDDict.Add(employeeID, null);
			}
		}
		#endregion
	}

	

}
