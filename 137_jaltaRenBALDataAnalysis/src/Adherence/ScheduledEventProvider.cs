/*
 * Builds and queries per-employee schedule timelines used to judge agent adherence over a from/to
 * window. Schedules come from SQL Server stored procedures as three result sets: shifts first,
 * then job events, then break events. These become shift and embedded event objects, layered into
 * time-keyed sorted lists where each key starts an interval that runs to the next key and maps to
 * the events active in it. From each raw timeline a tolerance-adjusted timeline is derived, and
 * from that, compacted graphs of allowed agent states and reason codes. RepositionOnNewDateTime
 * must set the window before LoadSchedules, LoadSchedule or SynchronizeEmployeeList, which throw
 * while either date is DateTime.MinValue. Query methods then find the interval covering a time and
 * pick an overriding event from its list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	/// <summary>
	/// Holds all schedule data for the current window in memory; the build methods refill these
	/// dictionaries, and the query methods read them without going to the database.
	/// </summary>
	internal class ScheduledEventProvider
	{
		#region private fields.

		/// <summary>
		/// Bounds of the loaded window; DateTime.MinValue in either one marks the window as unset,
		/// and m_toDateTime also ends the last interval of every graph.
		/// </summary>
		private DateTime	m_fromDateTime;
		private DateTime	m_toDateTime;

		/// <summary>
		/// Every loaded shift and embedded event by event ID, for lookups that carry no time.
		/// </summary>
		private Dictionary<Guid, ScheduledEvent>						m_scheduledEvents;
		/// <summary>
		/// Shifts per employee; removing or reloading an employee walks these shifts and their
		/// embedded events to drop their IDs from m_scheduledEvents.
		/// </summary>
		private Dictionary<Guid, List<ShiftEvent>>						m_shiftsByEmployee;
        /// <summary>
        /// Raw timeline per employee: each key starts an interval running to the next key (the last
        /// runs to m_toDateTime) and maps to the events active in it, in insertion order. The first
        /// key lies one day before m_fromDateTime and holds an empty list.
        /// </summary>
        private Dictionary<Guid, SortedList<DateTime, List<ScheduledEvent>>>	m_scheduledEventsGraphByEmployee;
		/// <summary>
		/// Tolerance-adjusted timeline per employee, built by buildEmployeeStatesGraph; its first
		/// interval holds an UnScheduledEvent, and GetScheduledEvents and the methods built on it
		/// read from here.
		/// </summary>
		private Dictionary<Guid, SortedList<DateTime, List<ScheduledEvent>>>	m_scheduleStatesGraphsByEmployee;		
		/// <summary>
		/// Agent states allowed in each interval of the tolerance-adjusted timeline, with runs of
		/// equal sets merged so the keys only mark changes.
		/// </summary>
		private Dictionary<Guid, SortedList<DateTime, List<AgentStates>>>	m_actualStatesGraphsByEmployee;
        /// <summary>
        /// Reason codes allowed per interval, compacted separately from the states graph, so its
        /// keys can differ from that graph's keys.
        /// </summary>
        private Dictionary<Guid, SortedList<DateTime, List<Guid>>>			m_reasonCodeGraphsByEmployee;

		private AdherenceDataSet		m_adherenceDataSet;		
		/// <summary>
		/// Used when building the states graph for UnScheduledEvent entries and when
		/// getOverridingEventForState accepts an UnScheduledEvent.
		/// </summary>
		private List<AgentStates>		m_statesWhenUnScheduled;

		#endregion private fields.

		#region constructor.

		internal ScheduledEventProvider ()
		{
			// MinValue marks the window as unset until RepositionOnNewDateTime supplies real
			// dates.
			m_fromDateTime = DateTime.MinValue;
			m_toDateTime = DateTime.MinValue;
			
			m_shiftsByEmployee = new Dictionary<Guid, List<ShiftEvent>>();
			m_scheduledEvents = new Dictionary<Guid, ScheduledEvent>();
			m_scheduledEventsGraphByEmployee = new Dictionary<Guid,SortedList<DateTime,List<ScheduledEvent>>>();
			m_scheduleStatesGraphsByEmployee = new Dictionary<Guid, SortedList<DateTime,List<ScheduledEvent>>>();
			m_actualStatesGraphsByEmployee =  new Dictionary<Guid, SortedList<DateTime,List<AgentStates>>>();
            m_reasonCodeGraphsByEmployee =  new Dictionary<Guid, SortedList<DateTime,List<Guid>>>();

			m_adherenceDataSet = AdherenceData.AdherenceDataSet;			
			m_statesWhenUnScheduled = new List<AgentStates>();
			m_statesWhenUnScheduled.Add(AgentStates.Available);
			m_statesWhenUnScheduled.Add(AgentStates.NotAvailable);
		}

		#endregion constructor.

		#region internal methods.

		/// <summary>
		/// Rebuilds every scheduled employee's data from the database; throws if the window has not
		/// been set.
		/// </summary>
		internal void LoadSchedules ()
		{
			if (m_fromDateTime == DateTime.MinValue || m_toDateTime == DateTime.MinValue)
				throw new Exception("From and To dates un-initialized.");

			buildAllEmployeeGraphs();
		}

		/// <summary>
		/// Rebuilds only this employee's data and leaves every other employee untouched; an
		/// employee not loaded before gets added.
		/// </summary>
		internal void LoadSchedule (Guid employeeID)
		{
			if (m_fromDateTime == DateTime.MinValue || m_toDateTime == DateTime.MinValue)
				throw new Exception("From and To dates un-initialized.");

			buildEmployeeGraphs(employeeID);
		}

		/// <summary>
		/// Brings the loaded data in line with AdherenceData.ScheduledEmployees. Employees no
		/// longer listed lose their events and all four graphs. Newly listed employees are loaded
		/// one by one, or through a full rebuild when there are many.
		/// </summary>
		internal void SynchronizeEmployeeList ()
		{
			if (m_fromDateTime == DateTime.MinValue || m_toDateTime == DateTime.MinValue)
				throw new Exception("From and To dates un-initialized.");

			// Snapshot of the keys, so entries can be removed from the dictionary inside the loop.
			List<Guid> scheduledEmployeeIDs = new List<Guid>(m_shiftsByEmployee.Keys);
			int cnt = 0;
			List<Guid> employeesAdded = new List<Guid>();

			foreach (Guid employeeID in scheduledEmployeeIDs)
			{
				// Event IDs are removed from m_scheduledEvents before the shift list is dropped,
				// because that list is the only per-employee route to those IDs.
				if (!AdherenceData.ScheduledEmployees.Contains(employeeID))
				{
					if (m_shiftsByEmployee[employeeID] != null)
					{
						foreach (ShiftEvent shift in m_shiftsByEmployee[employeeID])
						{
							foreach (EmbeddedEvent embeddedEvent in shift.getEmbeddedEvents())
							{
								m_scheduledEvents.Remove(embeddedEvent.EventID);
							}
							m_scheduledEvents.Remove(shift.EventID);
						}
					}
					m_shiftsByEmployee.Remove(employeeID);
					m_scheduledEventsGraphByEmployee.Remove(employeeID);
					m_scheduleStatesGraphsByEmployee.Remove(employeeID);
					m_actualStatesGraphsByEmployee.Remove(employeeID);
					m_reasonCodeGraphsByEmployee.Remove(employeeID);
				}
			}

			foreach (Guid employeeID in AdherenceData.ScheduledEmployees)
			{
				// Employees listed now but absent from the snapshot taken before the removals
				// count as new.
				if (!scheduledEmployeeIDs.Contains(employeeID))
				{
					cnt++;
					employeesAdded.Add(employeeID);
				}
			}

			// Integer division sets the threshold. With 25 scheduled employees, 25/10 is 2, so 3
			// or more new employees trigger one bulk query instead of one query each. With fewer
			// than 10 employees the threshold is 0, so any new employee does.
			if (cnt > AdherenceData.ScheduledEmployees.Count/10)
			{
				this.buildAllEmployeeGraphs();
				return;
			}

			foreach (Guid employeeID in employeesAdded)
			{
				this.buildEmployeeGraphs(employeeID);
			}
		}

		/// <summary>
		/// Sets the window and rebuilds everything. This is the only method that sets the window,
		/// and if either date passed is DateTime.MinValue the rebuild is skipped instead of
		/// raising.
		/// </summary>
		internal void RepositionOnNewDateTime(DateTime fromDateTime, DateTime toDateTime)
		{
			m_fromDateTime = fromDateTime;
			m_toDateTime = toDateTime;
			
			this.buildAllEmployeeGraphs();
		}
		
		/// <summary>
		/// Checks an agent state against what the schedule allows at dateTime; for Not_Ready and
		/// ACW, the reason code is checked as well. Returns true when the employee has no states
		/// graph or the covering interval allows no states. Otherwise the state must be allowed,
		/// and for Not_Ready or ACW a non-null reason code list must contain reasonCode, so an
		/// empty list fails.
		/// </summary>
		internal bool InAdherence(Guid employeeID, DateTime dateTime, AgentStates agentState, Guid reasonCode)
		{
			bool retVal = true;

			if (m_actualStatesGraphsByEmployee.ContainsKey(employeeID) &&
				m_actualStatesGraphsByEmployee[employeeID] != null)
			{
				SortedList<DateTime, List<AgentStates>> actualStatesGraphs = m_actualStatesGraphsByEmployee[employeeID];
				List<AgentStates> actualStates = null;				

				// An exact key is used directly. Otherwise dateTime is inserted for a moment to
				// find where it sorts, and the interval before it is read. This needs dateTime to
				// be later than the first key, which lies one day before the window.
				if (actualStatesGraphs.ContainsKey(dateTime))				
					actualStates = actualStatesGraphs[dateTime];
				
				else
				{
					actualStatesGraphs.Add(dateTime, null);
					int index = actualStatesGraphs.IndexOfKey(dateTime);
					actualStates = actualStatesGraphs.Values[index - 1];
					actualStatesGraphs.Remove(dateTime);
				}

				if (actualStates != null && actualStates.Count > 0)
				{
					retVal = actualStates.Contains(agentState);

					if (retVal)
					{
						// Only these two states are narrowed further by reason code.
						if (agentState == AgentStates.Not_Ready ||
							agentState == AgentStates.ACW)
						{
							if (m_reasonCodeGraphsByEmployee.ContainsKey(employeeID) &&
								m_reasonCodeGraphsByEmployee[employeeID] != null)
							{
								// The reason code graph is compacted on its own, so its covering
								// interval needs its own lookup rather than the states index.
								SortedList<DateTime, List<Guid>>	reasonCodeGraphs = m_reasonCodeGraphsByEmployee[employeeID];
								List<Guid>  actualReasonCodes = null;

								if (reasonCodeGraphs.ContainsKey(dateTime))
									actualReasonCodes = reasonCodeGraphs[dateTime];
								
								else
								{
									reasonCodeGraphs.Add(dateTime, null);
									int index = reasonCodeGraphs.IndexOfKey(dateTime);
									actualReasonCodes = reasonCodeGraphs.Values[index - 1];
									reasonCodeGraphs.Remove(dateTime);
								}

								// A null list leaves the result of the state check in place.
								if (actualReasonCodes != null)
								{                           
									retVal = actualReasonCodes.Contains(reasonCode);
								}
							}
						}
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns the event list of the tolerance-adjusted interval covering dateTime; the
		/// returned list is the one stored in the graph. The employee must have a states graph,
		/// because the dictionary indexer throws otherwise. A time before the first key, or at or
		/// after the last key, yields an empty list.
		/// </summary>
		internal List<ScheduledEvent> GetScheduledEvents(Guid employeeID, DateTime dateTime)
		{
			List<ScheduledEvent> retValEvents = new List<ScheduledEvent>();
			SortedList<DateTime, List<ScheduledEvent>> stateGraph = m_scheduleStatesGraphsByEmployee[employeeID];		

			int index = getIndexFromEventsGraph(stateGraph, dateTime);
			
			// With keys [day before, 09:00, 17:00], 12:00 maps to index 1 and returns that
			// interval's list. 17:30 maps to index 2, the last, and returns an empty list.
			if (index > -1 && index < stateGraph.Count - 1)
				retValEvents = stateGraph.Values[index];

			return retValEvents;
		}

		/// <summary>
		/// Returns null for an unknown ID rather than throwing.
		/// </summary>
		internal ScheduledEvent GetScheduledEvent(Guid eventID)
		{
			if (m_scheduledEvents.ContainsKey(eventID))
				return m_scheduledEvents[eventID];

			return null;
		}
		

		/// <summary>
		/// True when dateTime is exactly a key of the raw, not tolerance-adjusted, timeline. Those
		/// keys are the seed key plus the start and end times of loaded events, with ends clipped
		/// to the window.
		/// </summary>
		internal bool OverridingScheduledEventChanged(Guid employeeID, DateTime dateTime)
		{
			return m_scheduledEventsGraphByEmployee[employeeID].ContainsKey(dateTime);
		}

		/// <summary>
		/// Picks the overriding event of the interval just before the one covering dateTime. With
		/// no earlier interval the list stays empty, and getOverridingEvent returns null.
		/// </summary>
		internal ScheduledEvent GetPreviousScheduledEvent(Guid employeeID, DateTime dateTime)
		{
			SortedList<DateTime, List<ScheduledEvent>> graph = m_scheduleStatesGraphsByEmployee[employeeID];

			int index = getIndexFromEventsGraph(graph, dateTime) - 1;

			List<ScheduledEvent> previousScheduledEvents = new List<ScheduledEvent>();

			if (index > -1 && index < graph.Count - 1)
				previousScheduledEvents = graph.Values[index];

			return getOverridingEvent(previousScheduledEvents);
		}

		/// <summary>
		/// Overriding event of the covering interval, chosen by position in the list alone.
		/// </summary>
		internal ScheduledEvent GetCurrentScheduledEvent(Guid employeeID, DateTime dateTime)
		{
			List<ScheduledEvent> currentScheduledEvents = this.GetScheduledEvents(employeeID, dateTime);
			return getOverridingEvent(currentScheduledEvents);
		}

		/// <summary>
		/// Overriding event chosen to match the agent's state and reason code when one of the
		/// covering interval's events allows them.
		/// </summary>
		internal ScheduledEvent GetCurrentScheduledEvent(Guid employeeID, DateTime dateTime, AgentStates agentState, Guid reasonCode)
		{
			List<ScheduledEvent> currentScheduledEvents = this.GetScheduledEvents(employeeID, dateTime);
			return getOverridingEventForState(currentScheduledEvents, agentState, reasonCode);
		}

		/// <summary>
		/// Returns the start of the interval after the one covering dateTime, or DateTime.MaxValue
		/// when the employee has no graph or dateTime falls in the last interval. With keys [day
		/// before, 09:00, 17:00], 12:00 gives 17:00 and 17:30 gives MaxValue. A time before the
		/// first key gives index -1, which steps to 0 and returns the first key.
		/// </summary>
		internal DateTime GetNextScheduleStateChangeDateTime(Guid employeeID, DateTime dateTime)
		{
			DateTime retValDateTime = DateTime.MaxValue;

			if (m_scheduleStatesGraphsByEmployee.ContainsKey(employeeID))
			{
				SortedList<DateTime, List<ScheduledEvent>> graph = m_scheduleStatesGraphsByEmployee[employeeID];

				int index = getIndexFromEventsGraph(graph, dateTime);
				
				index ++;

				if (index > -1 && index < graph.Count)
					retValDateTime = graph.Keys[index];
			}

			return retValDateTime;
		}

		/// <summary>
		/// A new dictionary holding the same event objects, so callers may change the dictionary
		/// but share the events.
		/// </summary>
		internal Dictionary<Guid, ScheduledEvent> GetAllScheduledEvents()
		{
			return new Dictionary<Guid, ScheduledEvent>(m_scheduledEvents);
		}

		/// <summary>
		/// True when dateTime falls in [Start, End) of the shift that owns currentEvent, or of
		/// currentEvent itself when it is a shift; false for null.
		/// </summary>
		internal bool CanCreateNewOutOfAdherenceRecord(ScheduledEvent currentEvent, DateTime dateTime)
		{
			if (currentEvent == null)
				return false;

			ShiftEvent parentShift = null;

			if (currentEvent is EmbeddedEvent)
				parentShift = ((EmbeddedEvent)currentEvent).ParentShift;
			
			else
				parentShift = (ShiftEvent)currentEvent;

			return ( dateTime >= parentShift.Start &&
					dateTime < parentShift.End );
		}

		#endregion internal methods.

		#region private helper methods.

		/// <summary>
		/// Rebuilds every employee with one stored procedure call. All dictionaries are cleared
		/// first, so buildEmployeeStatesGraph can later Add without key clashes. Each listed
		/// employee gets a raw timeline seeded with an empty interval one day before the window,
		/// which addScheduledEventToEventsGraph copies from. Rows for unlisted employees, and job
		/// or break rows whose shift was skipped, are ignored.
		/// </summary>
		private void buildAllEmployeeGraphs ()
		{
			// Unlike the internal entry points, an unset window is ignored here rather than
			// raised.
			if (m_fromDateTime == DateTime.MinValue || m_toDateTime == DateTime.MinValue)
				return;

			m_shiftsByEmployee.Clear();
			m_scheduleStatesGraphsByEmployee.Clear();
			m_scheduledEventsGraphByEmployee.Clear();
			m_actualStatesGraphsByEmployee.Clear();
			m_reasonCodeGraphsByEmployee.Clear();
			m_scheduledEvents.Clear();

			SortedList<DateTime, List<ScheduledEvent>>	graph;

			foreach (Guid employeeID in AdherenceData.ScheduledEmployees)
			{
				graph = new SortedList<DateTime, List<ScheduledEvent>>();
				graph.Add(m_fromDateTime.AddDays(-1), new List<ScheduledEvent>());
				m_scheduledEventsGraphByEmployee.Add(employeeID, graph);
				m_shiftsByEmployee.Add(employeeID, new List<ShiftEvent>());
			}

			// Shifts by event ID across all employees, so job and break rows can find their
			// parent. The first result set fills it, so it must arrive before the other two.
			Dictionary<Guid, ShiftEvent> allShifts = new Dictionary<Guid, ShiftEvent>();
            using (SqlConnection conn = AdherenceData.GetNewOpenSqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("[proc_CCS_SA_GetAllEmployeesScheduledEvents]", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.Add("@StartDateTime", SqlDbType.DateTime);
                    comm.Parameters.Add("@EndDateTime", SqlDbType.DateTime);
                    comm.Parameters["@StartDateTime"].Value = m_fromDateTime;
                    comm.Parameters["@EndDateTime"].Value = m_toDateTime;

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        #region Load Shift Events.

                        while (reader.Read())
                        {
                            Guid		eventID = reader.GetGuid(0);
                            Guid		eventTypeID = reader.GetGuid(1);
                            Guid		employeeID = reader.GetGuid(2);
                            DateTime	startTime = reader.GetDateTime(3);
                            DateTime	endTime = reader.GetDateTime(4);

                            ShiftEvent shiftEvent = new ShiftEvent(employeeID,
                                                                eventID,
                                                                eventTypeID,
                                                                startTime,
                                                                endTime);

                            // Only shifts of listed employees enter allShifts, so their embedded
                            // events are the only ones that pass the ContainsKey checks below; a
                            // repeated event ID makes Add throw.
                            if (m_scheduledEventsGraphByEmployee.ContainsKey(employeeID))
                            {
                                allShifts.Add(eventID, shiftEvent);

                                m_scheduledEventsGraphByEmployee[employeeID] =
                                                    addScheduledEventToEventsGraph(shiftEvent, m_scheduledEventsGraphByEmployee[employeeID]);

                                m_shiftsByEmployee[employeeID].Add(shiftEvent);
                                m_scheduledEvents[eventID] = shiftEvent;
                            }
                        }

                        #endregion Load Shift Events.

                        #region Load Job Events.

                        // Second result set: job events, which carry their shift's ID in column 4
                        // instead of an employee ID.
                        reader.NextResult();

                        while (reader.Read())
                        {
                            Guid		eventID = reader.GetGuid(0);
                            Guid		eventTypeID = reader.GetGuid(1);
                            bool		isJobEvent = true;
                            DateTime	startTime = reader.GetDateTime(2);
                            DateTime	endTime = reader.GetDateTime(3);
                            Guid		shiftID = reader.GetGuid(4);

                            if (allShifts.ContainsKey(shiftID))
                            {
                                ShiftEvent parentShift = allShifts[shiftID];

                                EmbeddedEvent embeddedEvent = new EmbeddedEvent(eventID,eventTypeID,isJobEvent,
                                                                                startTime, endTime,parentShift);

                                parentShift.AddEmbeddedEvent(embeddedEvent);

                                Guid employeeID = parentShift.EmployeeID;

                                m_scheduledEventsGraphByEmployee[employeeID] = addScheduledEventToEventsGraph(embeddedEvent, m_scheduledEventsGraphByEmployee[employeeID]);
                                m_scheduledEvents[eventID] = embeddedEvent;
                            }
                        }

                        #endregion Load Job Events.

                        #region Load Break Events.

                        // Third result set: breaks, read like jobs but flagged as not jobs, which
                        // isJob and the overlap trimming depend on.
                        reader.NextResult();

                        while (reader.Read())
                        {
                            Guid eventID = reader.GetGuid(0);
                            Guid eventTypeID = reader.GetGuid(1);
                            bool isJobEvent = false;
                            DateTime	startTime = reader.GetDateTime(2);
                            DateTime	endTime = reader.GetDateTime(3);
                            Guid		shiftID = reader.GetGuid(4);

                            if (allShifts.ContainsKey(shiftID))
                            {
                                ShiftEvent parentShift = allShifts[shiftID];

                                EmbeddedEvent embeddedEvent = new EmbeddedEvent(eventID, eventTypeID, isJobEvent,
                                                                                startTime, endTime, parentShift);

                                parentShift.AddEmbeddedEvent(embeddedEvent);

                                Guid employeeID = parentShift.EmployeeID;

                                m_scheduledEventsGraphByEmployee[employeeID] = addScheduledEventToEventsGraph(embeddedEvent, m_scheduledEventsGraphByEmployee[employeeID]);
                                m_scheduledEvents[eventID] = embeddedEvent;
                            }
                        }

                        #endregion Load Break Events.

                        reader.Close();
                    }
                }
            }

            // States graphs are built only after all three result sets, because they walk each
            // shift's embedded events.
            foreach (Guid employeeID in AdherenceData.ScheduledEmployees)
            {
                this.buildEmployeeStatesGraph(employeeID);
            }
		}

		/// <summary>
		/// Rebuilds one employee with a per-employee stored procedure. The employee's old events
		/// are first removed from m_scheduledEvents and the stored graphs released. A new raw
		/// timeline is then built locally and stored at the end, followed by the states graphs.
		/// Unlike the bulk build, a job or break whose shift ID is not among this employee's shifts
		/// makes the dictionary indexer throw.
		/// </summary>
		private void buildEmployeeGraphs(Guid employeeID)
		{
			if (m_fromDateTime == DateTime.MinValue || m_toDateTime == DateTime.MinValue)
				return;

            #region Schedule related stuff.

            if (m_shiftsByEmployee.ContainsKey(employeeID))
            {
                if (m_shiftsByEmployee[employeeID] != null)
                {
                    foreach (ShiftEvent shift in m_shiftsByEmployee[employeeID])
                    {
                        foreach (EmbeddedEvent embeddedEvent in shift.getEmbeddedEvents())
                        {
                            m_scheduledEvents.Remove(embeddedEvent.EventID);
                        }
                        m_scheduledEvents.Remove(shift.EventID);
                    }
                    m_shiftsByEmployee[employeeID].Clear();
                }
                // The key stays, with a null value, until the new shift list is stored below.
                m_shiftsByEmployee[employeeID] = null;
            }

            if (m_scheduledEventsGraphByEmployee.ContainsKey(employeeID))
            {
                if (m_scheduledEventsGraphByEmployee[employeeID] != null)
                {
                    m_scheduledEventsGraphByEmployee[employeeID].Clear();
                }
                m_scheduledEventsGraphByEmployee[employeeID] = null;
            }

            // Same seed as the bulk build: an empty interval one day before the window.
            SortedList<DateTime, List<ScheduledEvent>> graph = new SortedList<DateTime,List<ScheduledEvent>>();
            graph.Add(m_fromDateTime.AddDays(-1), new List<ScheduledEvent>());

            Dictionary<Guid, ShiftEvent> empShifts = new Dictionary<Guid,ShiftEvent>();

            using (SqlConnection conn = AdherenceData.GetNewOpenSqlConnection())
            {
                using (SqlCommand comm = new SqlCommand("proc_CCS_SA_GetEmployeesScheduledEvents", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    comm.Parameters.Add("@StartDateTime",SqlDbType.DateTime);
                    comm.Parameters.Add("@EndDateTime",SqlDbType.DateTime);

                    comm.Parameters["@EmployeeID"].Value = employeeID;
                    comm.Parameters["@StartDateTime"].Value = m_fromDateTime;
                    comm.Parameters["@EndDateTime"].Value = m_toDateTime;

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        #region Read Shift Information.

                        // Shift rows here have no employee column, so the time columns start at
                        // index 2.
                        while (reader.Read())
                        {
                            Guid		eventID	= reader.GetGuid(0);
                            Guid		eventTypeID	= reader.GetGuid(1);
                            DateTime	startTime = reader.GetDateTime(2);
                            DateTime	endTime	= reader.GetDateTime(3);

                            ShiftEvent shiftEvent = new ShiftEvent(	employeeID,
                                                                    eventID,
                                                                    eventTypeID,
                                                                    startTime,
                                                                    endTime);
 
                            empShifts.Add(eventID, shiftEvent);
                            graph = addScheduledEventToEventsGraph(shiftEvent, graph);

                            m_scheduledEvents[eventID] = shiftEvent;
                        }

                        #endregion Read Shift Information.

                        #region Read Job Information.
                        reader.NextResult();

                        while (reader.Read())
                        {
                            Guid		eventID = reader.GetGuid(0);
                            Guid		eventTypeID = reader.GetGuid(1);
                            bool		isJobEvent = true;
                            DateTime	startTime = reader.GetDateTime(2);
                            DateTime	endTime = reader.GetDateTime(3);
                            Guid		shiftID = reader.GetGuid(4);

                            ShiftEvent parentShift = empShifts[shiftID];

                            EmbeddedEvent embeddedEvent = new EmbeddedEvent(eventID,eventTypeID,
                                                                isJobEvent,
                                                                startTime, endTime,
                                                                parentShift);

                            parentShift.AddEmbeddedEvent(embeddedEvent);
                            graph = addScheduledEventToEventsGraph(embeddedEvent, graph);
                            m_scheduledEvents[eventID] = embeddedEvent;
                        }
                        #endregion Read Job Information.

                        #region Read Break Information.
                        reader.NextResult();

                        while (reader.Read())
                        {
                            Guid eventID = reader.GetGuid(0);
                            Guid eventTypeID = reader.GetGuid(1);
                            bool isJobEvent = false;
                            DateTime startTime = reader.GetDateTime(2);
                            DateTime endTime = reader.GetDateTime(3);
                            Guid shiftID = reader.GetGuid(4);

                            ShiftEvent parentShift = empShifts[shiftID];

                            EmbeddedEvent embeddedEvent = new EmbeddedEvent(eventID,eventTypeID,
                                                                            isJobEvent,
                                                                            startTime, endTime,
                                                                            parentShift);

                            parentShift.AddEmbeddedEvent(embeddedEvent);
                            graph = addScheduledEventToEventsGraph(embeddedEvent, graph);
                            m_scheduledEvents[eventID] = embeddedEvent;
                        }
                        #endregion Read Break Information.

                        reader.Close();
                    }
                }
            }

            // Indexer assignment adds the key for an employee not loaded before, which is how
            // LoadSchedule handles new employees.
            m_shiftsByEmployee[employeeID] = new List<ShiftEvent>(empShifts.Values);
            m_scheduledEventsGraphByEmployee[employeeID] = graph;


            #endregion Schedule related stuff.

            // Must follow the assignment above, since buildEmployeeStatesGraph reads
            // m_shiftsByEmployee through the indexer.
            buildEmployeeStatesGraph(employeeID);
        }

		/// <summary>
		/// Inserts an event into a timeline and returns the same graph. A boundary is added at the
		/// event start. The walk then replaces each interval's list with a copy plus the event, up
		/// to the event end, where a new boundary restores the earlier list. Example: {day before:
		/// []} and a shift 09:00–17:00 give {day before: [], 09:00: [shift], 17:00: []}. A break
		/// 12:00–12:30 then yields 09:00 [shift], 12:00 [shift, break], 12:30 [shift].
		/// </summary>
		private SortedList<DateTime, List<ScheduledEvent>> 
				addScheduledEventToEventsGraph(ScheduledEvent scheduledEvent, 
												SortedList<DateTime, List<ScheduledEvent>> graph)
		{
			DateTime eventStartTime = scheduledEvent.Start;
			DateTime eventEndTime = scheduledEvent.End;

			// A new start key copies the previous interval's list, so a key must exist before the
			// event start; the seed one day before the window provides it.
			if (!graph.ContainsKey(eventStartTime))
			{
				graph.Add(eventStartTime, null);
				graph[eventStartTime] = new List<ScheduledEvent>(graph.Values[graph.IndexOfKey(eventStartTime)-1]);
			}

			// The walk starts one index before the new key, with endTime at the event start, so
			// the first pass enters the new key's interval.
			DateTime	startTime = DateTime.MinValue;
			int		index = graph.IndexOfKey(eventStartTime) - 1;
			DateTime	endTime = eventStartTime;
			List<ScheduledEvent>	scheduledEvents = new List<ScheduledEvent>();

			bool	complete = false;

			#region Insert value into the graph.

			while (!complete)
			{
				// An event end that lands on an existing key needs no new boundary.
				if (eventEndTime == endTime)
				{
					complete = true;
				}
				else if (eventEndTime < endTime)
				{
					// The event ends inside the interval just filled. The new boundary gets a copy
					// of that interval's list from before the event was added, so the old set
					// resumes.
					graph.Add(eventEndTime, new List<ScheduledEvent>(scheduledEvents));
					complete = true;
				}
				else if (endTime == m_toDateTime)
				{
					// Reaching the window's end clips the event there; no boundary is added past
					// m_toDateTime.
					complete = true;
				}
				else
				{
					// Moves into the next interval, keeping its original list in scheduledEvents
					// so a later split can restore it, and stores a copy with the event appended.
					startTime = endTime;
					index++;
					scheduledEvents = graph.Values[index];
					graph[startTime] = new List<ScheduledEvent>(scheduledEvents);
					graph[startTime].Add(scheduledEvent);

					// The last interval is treated as ending at m_toDateTime.
					endTime = (index < graph.Count-1) ? graph.Keys[index+1] : m_toDateTime;
				}
			}
			#endregion Insert value into the graph.

			return graph;
		}

		/// <summary>
		/// Builds three graphs for one employee from its shifts. The tolerance-adjusted timeline
		/// starts with an UnScheduledEvent interval. Every shift is applied before any embedded
		/// event, so embedded events land later in each list and win both the strict trimming and
		/// getOverridingEvent. The states and reason code graphs then map each interval to the
		/// union of what its events allow, and are compacted. The employee must have an
		/// m_shiftsByEmployee entry, which both callers set.
		/// </summary>
		private void buildEmployeeStatesGraph(Guid employeeID)
		{
			#region Remove if already existing.

			if (m_scheduleStatesGraphsByEmployee.ContainsKey(employeeID))
			{
				if (m_scheduleStatesGraphsByEmployee[employeeID] != null)
				{
					m_scheduleStatesGraphsByEmployee[employeeID].Clear();
				}
				m_scheduleStatesGraphsByEmployee[employeeID] = null;
				m_scheduleStatesGraphsByEmployee.Remove(employeeID);
			}
	
			#endregion Remove if already existing.

			SortedList<DateTime, List<ScheduledEvent>> tmpScheduleStatesGraph = new SortedList<DateTime, List<ScheduledEvent>>();
			List<ScheduledEvent> unscheduled = new List<ScheduledEvent>();
			unscheduled.Add(new UnScheduledEvent());
			tmpScheduleStatesGraph.Add(m_fromDateTime.AddDays(-1), unscheduled);

			#region Create a tolerance adjusted list of scheduled events.

			if (m_shiftsByEmployee[employeeID] != null)
			{
				List<ShiftEvent> shifts = m_shiftsByEmployee[employeeID];
				foreach (ShiftEvent shift in shifts)
				{
					tmpScheduleStatesGraph = adjustToleranceGraph(shift, tmpScheduleStatesGraph);
				}

				foreach (ShiftEvent shift in shifts)
				{
					foreach (EmbeddedEvent embeddedEvent in shift.getEmbeddedEvents())
					{
						tmpScheduleStatesGraph = adjustToleranceGraph(embeddedEvent, tmpScheduleStatesGraph);
					}
				}
			}

			m_scheduleStatesGraphsByEmployee.Add(employeeID, tmpScheduleStatesGraph);

			#endregion Create a tolerance adjusted list of scheduled events.

			#region Remove if already existing.

			// The reason code entry is removed under the same check, because both graphs are
			// always added together at the end.
			if (m_actualStatesGraphsByEmployee.ContainsKey(employeeID))
			{
				if (m_actualStatesGraphsByEmployee[employeeID] != null)
				{
					m_actualStatesGraphsByEmployee[employeeID].Clear();
				}
				
				if (m_reasonCodeGraphsByEmployee[employeeID] != null)
				{
					m_reasonCodeGraphsByEmployee[employeeID].Clear();
				}

				m_actualStatesGraphsByEmployee[employeeID] = null;
				m_actualStatesGraphsByEmployee.Remove(employeeID);

				m_reasonCodeGraphsByEmployee[employeeID] = null;
                m_reasonCodeGraphsByEmployee.Remove(employeeID);
			}
			#endregion Remove if already existing.

			SortedList<DateTime, List<AgentStates>>		tmpActualStatesGraph = new SortedList<DateTime, List<AgentStates>>();
			SortedList<DateTime, List<Guid>>			tmpReasonCodeGraph = new SortedList<DateTime, List<Guid>>();

			foreach (DateTime dt in tmpScheduleStatesGraph.Keys)
			{
				List<ScheduledEvent> events = tmpScheduleStatesGraph[dt];

				List<AgentStates> acdStates = new List<AgentStates>();
				List<Guid> reasonCodes = new List<Guid>();

				foreach (ScheduledEvent scheduledEvent in events)
				{
					// UnScheduledEvent entries allow Available and NotAvailable; events whose type
					// is missing from tblEventTypes add nothing.
					if (scheduledEvent is UnScheduledEvent)
					{
						acdStates = mergeACDStates(acdStates, m_statesWhenUnScheduled);
					}

					else if (m_adherenceDataSet.tblEventTypes.FindByEventTypeID(scheduledEvent.EventTypeID) != null)
					{
						List<AgentStates> states = AdherenceData.GetEventsACDStates(scheduledEvent.EventTypeID);

						if (states.Count > 0)
						{
							acdStates = mergeACDStates(acdStates, states);
						}
						else
						{
							// An event type with no states empties this interval's states and ends
							// the scan. Later events at this key add nothing, while reason codes
							// merged before it stay.
							acdStates.Clear();
							break;
						}

						List<Guid> repCodes = AdherenceData.GetEventReasonCodes(scheduledEvent.EventTypeID);
						reasonCodes = mergeReasonCodes(reasonCodes, repCodes);
					}
				}

				tmpActualStatesGraph.Add(dt, acdStates);
				tmpReasonCodeGraph.Add(dt, reasonCodes);
			}

			// Drops each entry equal to the one before it, then steps back so the same index is
			// compared with its new neighbour. Index 0, the seed interval, is never removed.
			// Example: [A], [A], [A,B] keeps the first and third.
			for (int i=0 ; i < tmpActualStatesGraph.Count-1 ; i++)
			{
				if (acdStatesAreSame(tmpActualStatesGraph.Values[i], tmpActualStatesGraph.Values[i+1]))
				{
					tmpActualStatesGraph.RemoveAt(i+1);
					i --;
				}
			}

			// Compacted on its own, so reason code keys can differ from state keys.
			for (int i=0 ; i < tmpReasonCodeGraph.Count-1 ; i++)
			{
				if (reasonCodesAreSame(tmpReasonCodeGraph.Values[i], tmpReasonCodeGraph.Values[i + 1]))
				{
					tmpReasonCodeGraph.RemoveAt(i + 1);
					i--;
				}
			}
			m_actualStatesGraphsByEmployee.Add(employeeID, tmpActualStatesGraph);
			m_reasonCodeGraphsByEmployee.Add(employeeID, tmpReasonCodeGraph);
		}

		/// <summary>
		/// Applies an event to the tolerance-adjusted timeline as up to three regions. The spans
		/// come from the adherence parameters of the event's type, and are zero when the type or
		/// its parameters are missing. Example: 09:00–17:00 with 5 minutes before start, 10 after
		/// start and 15 after end gives tolerant 08:55–09:10, tolerant 17:00–17:15 and a strict
		/// core 09:10–17:00. The tolerant regions go in first, so the core's trimming runs last
		/// over its span.
		/// </summary>
		private SortedList<DateTime, List<ScheduledEvent>> 
				adjustToleranceGraph(ScheduledEvent scheduledEvent, 
										SortedList<DateTime, List<ScheduledEvent>> graph)
		{
			#region Get the tolerance timings for this event.

			TimeSpan	beforeStart = TimeSpan.Zero;
			TimeSpan	beforeEnd = TimeSpan.Zero;
			TimeSpan	afterStart = TimeSpan.Zero;
			TimeSpan	afterEnd = TimeSpan.Zero;

			AdherenceDataSet.tblEventTypesRow eventTypesRow = 
				m_adherenceDataSet.tblEventTypes.FindByEventTypeID(scheduledEvent.EventTypeID);

			if (eventTypesRow != null)
			{
				if (!eventTypesRow.IsAdherenceParameterIDNull())
				{
					AdherenceDataSet.tblAdherenceParameterRow adherenceParametersRow = 
							eventTypesRow.tblAdherenceParameterRow;

					beforeStart = adherenceParametersRow.BeforeStart;
					beforeEnd = adherenceParametersRow.BeforeEnd;
					afterStart = adherenceParametersRow.AfterStart;
					afterEnd = adherenceParametersRow.AfterEnd;
				}
			}

			#endregion Get the tolerance timings for this event.

			DateTime	beginTime = scheduledEvent.Start;
			DateTime	endTime = scheduledEvent.End;

			// A start window exists only when one of its two spans is positive, and the core then
			// begins where that window ends.
			if (beforeStart > TimeSpan.Zero || afterStart > TimeSpan.Zero)
			{
				DateTime toleranceStart = scheduledEvent.Start - beforeStart;
				DateTime toleranceEnd = scheduledEvent.Start + afterStart;
				graph = addRegionToToleranceGraph(toleranceStart, toleranceEnd, true, graph, scheduledEvent);
				beginTime = toleranceEnd;
			}

			if (beforeEnd > TimeSpan.Zero || afterEnd > TimeSpan.Zero)
			{
				DateTime toleranceStart = scheduledEvent.End - beforeEnd;
				DateTime toleranceEnd = scheduledEvent.End + afterEnd;
				graph = addRegionToToleranceGraph(toleranceStart, toleranceEnd, true, graph, scheduledEvent);
				endTime = toleranceStart;
			}

			// When the two windows meet or overlap, as on a short event, no strict core is added.
			if (endTime > beginTime)
			{
				graph = addRegionToToleranceGraph(beginTime, endTime, false, graph, scheduledEvent);
			}

			return graph;
		}

		/// <summary>
		/// Inserts the event into every interval from start to end, clipped at m_toDateTime,
		/// walking the graph as addScheduledEventToEventsGraph does. Tolerant regions keep all
		/// overlapping events, so their allowed states become a union, for example of a shift's and
		/// a break's states. Strict regions are then trimmed to the last event, or the last two
		/// when both are jobs.
		/// </summary>
		private SortedList<DateTime, List<ScheduledEvent>> 
				addRegionToToleranceGraph(DateTime start, DateTime end, bool isTolerant, 
											SortedList<DateTime, List<ScheduledEvent>> graph, 
											ScheduledEvent scheduledEvent)
		{
			#region Create a tolerance graph by inserting the scheduled event into the graph.

			// A start before the first key gets an empty list, since no earlier interval exists to
			// copy.
			if (!graph.ContainsKey(start))
			{
				if (start > graph.Keys[0])
				{
					graph.Add(start, null);
					graph[start] = new List<ScheduledEvent>(graph.Values[graph.IndexOfKey(start) - 1]);
				}
				else
				{
					graph.Add(start, new List<ScheduledEvent>());
				}
			}

			DateTime	tmpStart = DateTime.MinValue;
			int		index = graph.IndexOfKey(start) - 1;
			DateTime	tmpEnd = start;
			List<ScheduledEvent>	events = new List<ScheduledEvent>();

			bool	complete = false;

			while (!complete)
			{
				if (end == tmpEnd)
				{
					complete = true;
				}
				else if (end < tmpEnd)
				{
					// The region ends inside an interval; a boundary at its end restores that
					// interval's list from before the event was added.
					graph.Add(end, new List<ScheduledEvent>(events));
					complete = true;
				}
				else if (tmpEnd == m_toDateTime)
				{
					complete = true;
				}
				else
				{
					tmpStart = tmpEnd;
					index++;
					events = graph.Values[index];
					graph[tmpStart] = new List<ScheduledEvent>(events);
					graph[tmpStart].Add(scheduledEvent);

					tmpEnd = (index < graph.Count - 1) ? graph.Keys[index + 1] : m_toDateTime;
				}
			}
			#endregion Create a tolerance graph by inserting the scheduled event into the graph.

			#region We have to make sure that there are only Job-Job overlaps and not multiple overlaps with breaks.

			// In strict regions only the most recently added event survives, but two trailing jobs
			// are both kept. Overlapping jobs therefore allow the union of their states, while a
			// break replaces the shift and the UnScheduledEvent.
			if (!isTolerant)
			{
				int startIndex = graph.IndexOfKey(start);
				// When the region was clipped at m_toDateTime, its end is not a key, so trimming
				// runs through the graph's last interval.
				int endIndex = graph.ContainsKey(end) ? graph.IndexOfKey(end) : graph.Count;

				for (int i = startIndex; i < endIndex; i++)
				{
					List<ScheduledEvent>	tmp = graph.Values[i];
					List<ScheduledEvent>	actual = new List<ScheduledEvent>();
					int count = tmp.Count;

					if (count > 1 && isJob(tmp[count - 2]) && isJob(tmp[count - 1]))
					{
						actual.Add(tmp[count - 2]);
						actual.Add(tmp[count - 1]);
					}
					else
					{
						actual.Add(tmp[tmp.Count-1]);
					}

					graph[graph.Keys[i]] = actual;
				}
			}

			#endregion We have to make sure that there are only Job-Job overlaps and not multiple overlaps with breaks.

			return graph;
		}

		/// <summary>
		/// Returns a new list: list1's items in order, then list2's items not already present;
		/// neither input is changed.
		/// </summary>
		private List<AgentStates> mergeACDStates(List<AgentStates> list1, List<AgentStates> list2)
		{
			List<AgentStates> mergedList = new List<AgentStates>(list1);

			foreach (AgentStates state in list2)
			{
				if (!mergedList.Contains(state))
					mergedList.Add(state);
			}
			return mergedList;
		}

		private List<Guid> mergeReasonCodes(List<Guid> list1, List<Guid> list2)
		{
			List<Guid> mergedList = new List<Guid>(list1);

			foreach (Guid repCode in list2)
			{
				if (!mergedList.Contains(repCode))
					mergedList.Add(repCode);
			}

			return mergedList;
		}

		/// <summary>
		/// Compares regardless of order. Equal counts, plus every list2 item found in list1, mean
		/// equal sets when neither list holds duplicates, and lists built by the merge helpers hold
		/// none.
		/// </summary>
		private bool acdStatesAreSame(List<AgentStates> list1, List<AgentStates> list2)
		{
			bool retVal = true;
			
			if (list1.Count != list2.Count)
				return false;
				
			foreach (AgentStates state in list2)
			{
				if (!list1.Contains(state))
				{
					retVal = false;
					break;
				}
			}

			return retVal;
		}

		private bool reasonCodesAreSame(List<Guid> list1, List<Guid> list2)
		{
			bool retVal = true;

			if (list1.Count != list2.Count)
				return false;

			foreach (Guid repCode in list2)
			{
				if (!list1.Contains(repCode))
				{
					retVal = false;
					break;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns the index of key, or of the greatest key before it, or -1 for an empty graph or
		/// a key before the first key. A missing key is inserted for a moment to find its sorted
		/// position, then removed again, so the graph must not be enumerated during the call.
		/// Example: keys [day before, 09:00, 17:00] and 12:00 insert at index 2, giving 1.
		/// </summary>
		private int getIndexFromEventsGraph(SortedList<DateTime, List<ScheduledEvent>> graph, 
												DateTime key)
		{
			int retIndex = -1;

			if (graph.Count > 0)
			{
				if (graph.ContainsKey(key))
				{
					retIndex = graph.IndexOfKey(key);
				}
				else
				{
					graph.Add(key, null);
					retIndex = graph.IndexOfKey(key);
					graph.RemoveAt(retIndex);
					retIndex--;
				}
			}
			
			return retIndex;
		}

		/// <summary>
		/// Jobs are embedded events flagged as jobs; breaks are embedded events that are not.
		/// </summary>
		private bool isJob(ScheduledEvent scheduledEvent)
		{
			return ( scheduledEvent is EmbeddedEvent &&
					((EmbeddedEvent)scheduledEvent).IsJob);
		}

		private bool isShift(ScheduledEvent scheduledEvent)
		{
			return ( scheduledEvent is ShiftEvent );
		}

		/// <summary>
		/// Picks the event that governs an interval, where later entries were added later. Normally
		/// the last one wins; when the last two are both jobs, or both shifts, the earlier of the
		/// pair is returned. Example: [shift, jobA, jobB] gives jobA and [shift, break] gives
		/// break; an empty list gives null.
		/// </summary>
		private ScheduledEvent getOverridingEvent(List<ScheduledEvent> events)
		{
			ScheduledEvent retVal = null;

			if (events.Count > 0)
			{
				retVal = events[events.Count - 1];

				if (isJob(retVal) && events.Count > 1 && isJob(events[events.Count - 2]))
					retVal = events[events.Count - 2];

				if (isShift(retVal) && events.Count > 1 && isShift(events[events.Count - 2]))
					retVal = events[events.Count - 2];
			}

			return retVal;
		}

		/// <summary>
		/// Scans the interval's events from last to first for one whose type allows the agent's
		/// state. For ACW and Not_Ready, only the reason code decides, replacing the state check. A
		/// matching job preceded by a job defers to that earlier job when it matches too. An
		/// UnScheduledEvent is taken when the state is Available or NotAvailable.
		/// </summary>
		private ScheduledEvent getOverridingEventForState(List<ScheduledEvent> events, AgentStates agentState, Guid reasonCode)
		{
			ScheduledEvent retVal = null;

			if (events.Count > 0)
			{
				for (int i = events.Count - 1; i >= 0; i--)
				{
					bool found = AdherenceData.GetEventsACDStates(events[i].EventTypeID).Contains(agentState);

					if (agentState == AgentStates.ACW || agentState == AgentStates.Not_Ready)
						found = AdherenceData.GetEventReasonCodes(events[i].EventTypeID).Contains(reasonCode);

					if (found)
					{
						retVal = events[i];

						if (isJob(retVal) && i>0 && isJob(events[i-1]))
						{
							found = AdherenceData.GetEventsACDStates(events[i-1].EventTypeID).Contains(agentState);

							if (agentState == AgentStates.ACW || agentState == AgentStates.Not_Ready)
								found = AdherenceData.GetEventReasonCodes(events[i - 1].EventTypeID).Contains(reasonCode);
						
							// If the earlier job does not match, the later matching job is kept.
							if (!found)
								break;

							retVal = events[i - 1];					
						}
						break;
					}

					else if (events[i] is UnScheduledEvent && m_statesWhenUnScheduled.Contains(agentState))
					{
						retVal = events[i];
						break;
					}
				}

				// Nothing matched, so the positional rule of getOverridingEvent applies, which
				// gives a non-null result for any non-empty list.
				if (retVal == null)
				{
					retVal = events[events.Count - 1];

					if (isJob(retVal) && events.Count > 1 && isJob(events[events.Count - 2]))
						retVal = events[events.Count - 2];

					if (isShift(retVal) && events.Count > 1 && isShift(events[events.Count - 2]))
						retVal = events[events.Count - 2];
				}

			}
			return retVal;
		}

		#endregion private helper methods.
	}
}
