using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jaltaRen.CCS.Data.BusinessObjects;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Client.TimebarView
{
	#region TimebarContainer Declaration

	public partial class TimebarContainer : UserControl
	{
		/// <summary>
		/// Creates an new time event
		/// </summary>
		/// <param name="showWarnings">Whether the warnings are verified before the time event is created</param>
		/// <param name="indivisibleOperation">Whether the creation is sent to the server as its own update</param>
		/// <param name="timeEventID">Guid of the new time event</param>
		/// <param name="employeeID">Employee ID for the new time event</param>
		/// <param name="start">Start date time of the new time event</param>
		/// <param name="duration">The time span of the new time event</param>
		/// <param name="eventType">The type of the new time event</param>
		/// <param name="eventTypeID">The event type id of the new time event</param>
		/// <param name="scheduleID">The schedule of the new shift</param>
		/// <param name="parentShiftID">The shift holding the new break or job</param>
		/// <returns>True if the time event was created</returns>
		private bool createNewTimeEvent(bool showWarnings, bool indivisibleOperation, Guid timeEventID, Guid employeeID, DateTime start, TimeSpan duration, EventType eventType, Guid eventTypeID, Guid scheduleID, Guid parentShiftID)
		{
			bool success = false;

			TimeEventData.tblPrimaryTimeEventRow row = null;

			// Overtime gets a primary row only, with no shift or time-off detail row added below.
			if (eventType == EventType.Shift || eventType == EventType.Timeoff || eventType == EventType.Overtime)
			{
				// When the creation is its own operation it is wrapped in a server update of its
				// own. Every path that begins one either sends it or cancels it, so no update is
				// left open.
				if (indivisibleOperation)
				{
					ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
				}

				// When showWarnings is false the check is skipped and the event is always created.
				// The end is start plus duration, so a zero duration gives an event that starts
				// and ends at the same moment.
				if (!showWarnings || WarningVerification.VerifyWarnings(employeeID, eventType, eventTypeID, Guid.Empty, scheduleID, start, start.Add(duration)))
				{
					row = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
					row.TimeEventID = timeEventID;
					row.EmployeeID = employeeID;
					row.StartDateTime = start;
					row.EndDateTime = start.Add(duration);
					row.EventType = (byte)eventType;
					row.Locked = false;
					// The primary row has to be in its table before the shift or time-off detail
					// row that refers to it is added.
					SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(row);

					if (eventType == EventType.Shift)
					{
						// If the schedule is not loaded, FindByScheduleID passes null as the
						// schedule row.
						SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.AddtblShiftTimeEventRow(row, SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID), eventTypeID, 0);
					}
					else if (eventType == EventType.Timeoff)
					{
						SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(row, eventTypeID);
					}
					if (indivisibleOperation) 
					{
						ServerUpdateManager.SendServerUpdate(false);
					}
					success = true;
				}
				else
				{
					if (indivisibleOperation) 
					{
						ServerUpdateManager.CancelServerUpdate(false);
					}
				}
			} 
			else if (eventType == EventType.Break || eventType == EventType.Job)
			{
				// Breaks and jobs are stored under their shift, so without a loaded parent shift
				// nothing is created and false is returned before any server update is begun.
				TimeEventData.tblShiftTimeEventRow shiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(parentShiftID);
				if (shiftRow == null)
					return false;

				TimeEventData.tblEmbeddedTimeEventRow row2 = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NewtblEmbeddedTimeEventRow();
				row2.TimeEventID = timeEventID;
				// The embedded row keeps its start as an offset from the shift start, not as an
				// absolute time. A break dropped at 10:30 into a shift starting at 08:00 gets a
				// StartDelta of 2:30.
				row2.StartDelta = start.Subtract(shiftRow.tblPrimaryTimeEventRow.StartDateTime);
				row2.Duration = duration;
				row2.tblShiftTimeEventRow = shiftRow;
				row2.EventType = (byte)eventType;
				row2.EventTypeID = eventTypeID;

				// Unlike the primary branch, the row is built before the update is begun, but it
				// is only added to the table after the warnings pass, so a cancel leaves the table
				// untouched.
				if (indivisibleOperation)
				{
					ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
				}

				if (!showWarnings || WarningVerification.VerifyEmbeddedWarnings(parentShiftID, eventType, eventTypeID, row2.StartDelta, row2.Duration))
				{
					SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(row2);
					if (indivisibleOperation) 
						ServerUpdateManager.SendServerUpdate(false);
					success = true;
				}
				else
				{
					if (indivisibleOperation)
						ServerUpdateManager.CancelServerUpdate(false);
				}
			}
			return success;
		}

		private void adjustTimebarList()
		{
			adjustTimebarList(true);
		}

		private void adjustTimebarList(bool timeEventsChanged)
		{
			//collects the time events
			//and makes sure it has teh current list of time events
			//to do so we keep track of the time events id
			SortedList<Guid,object> timeEVentsBefore = new SortedList<Guid,object>();
			//dependance here on visibletimebarbyTimeEventIDHashList
			if (timeEventsChanged == false && this.VisibleTimebarListChanged != null)
			{
				foreach (Timebar time in this.m_visibleTimebarsByTimeEventID.Values)
				{

					foreach (Timebar embeddedBar in time.EmbeddedTimebarList)
					{
						timeEVentsBefore.Add(embeddedBar.TimeEvent.TimeEventID,null);
					}

					timeEVentsBefore.Add(time.TimeEvent.TimeEventID,null);

				}
			}

			// The order matters. Bars are removed first, then rows are cleaned up, then missing
			// bars are added, and only after that are all rectangles and row lists rebuilt from
			// the final visible list.
			removeInvisibleTimebars();
			removeTimebarsWhoMovedRows();
			addMissingVisibleTimebars();
			setAllTimebarsLocationsAndSizes();

			if (timeEventsChanged == false && this.VisibleTimebarListChanged != null)
			{
				List<Guid> removedTimebars = new List<Guid>();
				List<Guid> addedTimebars = new List<Guid>();

				SortedList<Guid, object> newEmbeddedTimeEvents = new SortedList<Guid, object>();
				foreach (Timebar time in this.m_visibleTimebarsByTimeEventID.Values)
				{
					foreach (Timebar embeddedBar in time.EmbeddedTimebarList)
					{
						Guid thisTimebar = embeddedBar.TimeEvent.TimeEventID;
						//check if it was in the event beforelist
						//add to added arrays if not
						newEmbeddedTimeEvents.Add(thisTimebar, null);
						// An id that was not visible before the update is reported as added. This
						// covers both primary and embedded bars.
						if (!timeEVentsBefore.ContainsKey(thisTimebar))
						{
							addedTimebars.Add(thisTimebar);
						}
					}

					Guid timeEventID = time.TimeEvent.TimeEventID;
					if (!timeEVentsBefore.ContainsKey(timeEventID))
					{
						addedTimebars.Add(timeEventID);
					}
					    


				}

				foreach (Guid oldTimeEvents in timeEVentsBefore.Keys)
				{
					// An id that is gone from both the primary map and the new embedded set is
					// reported as removed.
					if (!this.m_visibleTimebarsByTimeEventID.ContainsKey(oldTimeEvents) && !newEmbeddedTimeEvents.ContainsKey(oldTimeEvents))
						removedTimebars.Add(oldTimeEvents);
				}

                OnVisibleTimebarListChanged(removedTimebars.ToArray(), addedTimebars.ToArray());

			}
		}

		protected virtual void removeInvisibleTimebars()
		{
			//remove any timebars that have been changed , moved etc. outside of the current view port
			//walk the list backwards to remove them without throwing off the list
			for (int timebarMarker = this.m_visibleTimebarsList.Count - 1; timebarMarker >= 0; timebarMarker--)
			{
				Timebar timebar = this.m_visibleTimebarsList[timebarMarker];

				int employeeRow = -1;
				// A detached row can no longer be read, so the employee row stays -1. That is
				// below any RowOffset of zero or more, so the bar is removed.
				if (timebar.TimeEvent.RowState != DataRowState.Detached &&  this.m_employeeRowMappings.ContainsKey(timebar.TimeEvent.EmployeeID))
					employeeRow = this.m_employeeRowMappings[timebar.TimeEvent.EmployeeID];

				//remove if the employee is not within the viewport range
				//or the time event is no longer in the filtered list
				if (employeeRow < this.RowOffset || employeeRow >= this.RowOffset + this.VisibleRowsCount || SchedulingData.Instance.FilteredPrimaryTimeEventList.FindByTimeEventID(timebar.TimeEvent.TimeEventID) == null)
				{
					// The handler that was attached in addTimebarForPrimaryTimeEvent is detached
					// here, so a shift that is no longer shown stops raising refreshes.
					if (this.m_visibleTimebarsList[timebarMarker].TimeEvent.EventType == EventType.Shift || this.m_visibleTimebarsList[timebarMarker].TimeEvent.EventType == EventType.Overtime)
					{
						((ShiftTimeEvent)(this.m_visibleTimebarsList[timebarMarker].TimeEvent)).EmbeddedTimeEventsChanged -= new EmbeddedTimeEventsChangedHandler(shiftTimeEvent_EmbeddedTimeEventsChanged);
					}
					this.m_visibleTimebarsList.RemoveAt(timebarMarker);
					// The id of a detached row cannot be read, so the map key is found by
					// comparing the stored bar instead.
					if (timebar.TimeEvent.RowState == DataRowState.Detached)
					{
						//the key is looked up first and removed after the loop
						//because you cant call remove from a collection you're trying to enumerate
						Guid connectedTimebarId = Guid.Empty;
						foreach (Guid timebarKV in this.m_visibleTimebarsByTimeEventID.Keys)
						{
							if (((Timebar)(this.m_visibleTimebarsByTimeEventID[timebarKV])).Equals(timebar))
							{
								connectedTimebarId = timebarKV;
								break;
							}
						}
						// If no entry matched, Guid.Empty is removed, which does nothing unless
						// that key exists.
						this.m_visibleTimebarsByTimeEventID.Remove(connectedTimebarId);
					}
					else
					{
						this.m_visibleTimebarsByTimeEventID.Remove(timebar.TimeEvent.TimeEventID);
					}


					//unselect the timebar
					if (this.m_selectedTimebars.Contains(timebar))
						this.DeSelectTimebar(timebar, false);

					//remove the timebar from the list of its employee row
					for (int timebarsByEmployeeRow = 0; timebarsByEmployeeRow < this.m_timebarsByEmployeeRowSortedByDateTime.Count; timebarsByEmployeeRow++)
					{
						int currentemployeeRow = this.m_timebarsByEmployeeRowSortedByDateTime.Keys[timebarsByEmployeeRow];
						if (this.m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(currentemployeeRow))
						{
							SortedList<DateTime, Timebar> temp = this.m_timebarsByEmployeeRowSortedByDateTime[currentemployeeRow];
							if (temp != null)
							{
								bool found = false;
								// The bar is matched by reference, because the row list is keyed
								// by a start time that may have changed since the bar was added.
								for (int j = 0; j < temp.Count; j++)
								{

									if (object.ReferenceEquals(temp.Values[j],timebar))
									{
										temp.RemoveAt(j);
										found = true;
										break;
									}
								}
								
								// Empty row lists are removed so that a row key always has at
								// least one bar.
								if (temp.Count <= 0) 
								{
									this.m_timebarsByEmployeeRowSortedByDateTime.Remove(currentemployeeRow);
								}

								if (found)
									break;
							}
						}

					}
				}
				else if (timebar.EmbeddedTimebarList != null)
				{
					//if we arnt to remove this primary time event
					//check the embedded events for their validity as well since some of these events must have been intentionally removed
					for (int i = timebar.EmbeddedTimebarList.Count - 1; i >= 0; i--)
					{
						Timebar embeddedTimebar = (Timebar)timebar.EmbeddedTimebarList[i];
						if (embeddedTimebar.TimeEvent.RowState == DataRowState.Detached)
						{
							timebar.RemoveEmbeddedTimebar(embeddedTimebar);
						}
						else if (SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(embeddedTimebar.TimeEvent.TimeEventID) == null)
						{
							timebar.RemoveEmbeddedTimebar(embeddedTimebar);
						}
					}
				}

			}
		}
		
		protected virtual void removeTimebarsWhoMovedRows()
		{
			// removes timebars that are no longer listed under their employee row at their start time
			
			for (int timebar = this.m_visibleTimebarsList.Count - 1; timebar >= 0; timebar--)
			{
				Timebar currentTimebar = (Timebar)this.m_visibleTimebarsList[timebar];
				// The indexer throws if the employee has no row mapping. This relies on
				// removeInvisibleTimebars having already dropped bars of unmapped employees.
				int employeeRow = this.m_employeeRowMappings[currentTimebar.TimeEvent.EmployeeID];
				bool foundInPlace = false;
				if (this.m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(employeeRow))
				{
					SortedList<DateTime, Timebar> timebarList = (SortedList<DateTime, Timebar>)this.m_timebarsByEmployeeRowSortedByDateTime[employeeRow];

					// A bar that is still listed under its row at its current start time is kept.
					// foundInPlace is set for such a bar.
					if (timebarList.ContainsKey(currentTimebar.TimeEvent.StartDateTime) && ((Timebar)(timebarList[currentTimebar.TimeEvent.StartDateTime])).TimeEvent.TimeEventID == currentTimebar.TimeEvent.TimeEventID)
					{
						foundInPlace = true;
					}
				}

				if (!foundInPlace)
				{
					bool removedFromSameRow = false;
					
					//scan the row for it
					if (this.m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(employeeRow))
					{
						SortedList<DateTime, Timebar> timebarList = (SortedList<DateTime, Timebar>)this.m_timebarsByEmployeeRowSortedByDateTime[employeeRow];
						// The loop breaks right after removing the entry, so the key collection is
						// not enumerated again after it has changed.
						foreach (DateTime timebarKey in timebarList.Keys)
						{
							if (((Timebar)timebarList[timebarKey]).TimeEvent.TimeEventID == currentTimebar.TimeEvent.TimeEventID)
							{
								timebarList.Remove(timebarKey);
								this.m_visibleTimebarsByTimeEventID.Remove(currentTimebar.TimeEvent.TimeEventID);
								this.m_visibleTimebarsList.Remove(currentTimebar);
								if (timebarList.Count <= 0)
								{
									this.m_timebarsByEmployeeRowSortedByDateTime.Remove(employeeRow);
								}
								removedFromSameRow = true;
								break;
							}
						}
					}

					// if we still havnt found it , scan the entire list of employees
					if (!removedFromSameRow)
					{
						// This fallback covers bars whose employee row changed: the old entry is
						// searched for in every row.
						foreach (int employeeKey in this.m_timebarsByEmployeeRowSortedByDateTime.Keys)
						{
							SortedList<DateTime, Timebar> timebarList = (SortedList<DateTime, Timebar>)this.m_timebarsByEmployeeRowSortedByDateTime[employeeKey];
							bool found = false;
							foreach (DateTime timebarKey in timebarList.Keys)
							{
								if (((Timebar)timebarList[timebarKey]).TimeEvent.TimeEventID == currentTimebar.TimeEvent.TimeEventID)
								{
									timebarList.Remove(timebarKey);
									this.m_visibleTimebarsByTimeEventID.Remove(currentTimebar.TimeEvent.TimeEventID);
									this.m_visibleTimebarsList.Remove(currentTimebar);
									if (timebarList.Count <= 0)
									{
										this.m_timebarsByEmployeeRowSortedByDateTime.Remove(employeeKey);
									}
									found = true;
									break;
								}
							}
							if (found)
								break;
						}
					}
				}
			}
		}

		private void addMissingVisibleTimebars()
		{
			//add any events inside the view port
			//that arent already displayed via the timebar objects
			foreach (PrimaryTimeEvent timeEvent in SchedulingData.Instance.FilteredPrimaryTimeEventList)
			{
				//if the event has the proper row state
				//and the event itself is already not displayed
				//and the employee row still exists in the visible port
				if (timeEvent.RowState != DataRowState.Deleted && timeEvent.RowState != DataRowState.Detached && this.m_employeeRowMappings.ContainsKey(timeEvent.EmployeeID) && !this.m_visibleTimebarsByTimeEventID.ContainsKey(timeEvent.TimeEventID))
				{
					int employeeRow = this.m_employeeRowMappings[timeEvent.EmployeeID];
					// Only rows inside the viewport are added. This is the same range test
					// removeInvisibleTimebars uses for removal.
					if (employeeRow >= this.RowOffset && employeeRow < this.RowOffset + this.VisibleRowsCount)
					{
						addTimebarForPrimaryTimeEvent(timeEvent);
					}

				}

			}
		}

		private void addTimebarForPrimaryTimeEvent(PrimaryTimeEvent primaryTimeEvent)
		{
			//ignore an event without an employee row or one that is already displayed
			if (!this.m_employeeRowMappings.ContainsKey(primaryTimeEvent.EmployeeID) || this.m_visibleTimebarsByTimeEventID.ContainsKey(primaryTimeEvent.TimeEventID))
				return;

			int employeeRow = this.m_employeeRowMappings[primaryTimeEvent.EmployeeID];
			Rectangle clientRect = createClientRectForPrimary(primaryTimeEvent);
			Timebar timebar = new Timebar((TimeEvent)primaryTimeEvent, clientRect, null, this.Font, this, canShowEventType(primaryTimeEvent.EventType));

			//hook up and attach the embedded events collection changed
			//so we can refresh the subtimebars
			if (primaryTimeEvent.EventType == EventType.Shift || primaryTimeEvent.EventType == EventType.Overtime)
			{
				((ShiftTimeEvent)primaryTimeEvent).EmbeddedTimeEventsChanged -= new EmbeddedTimeEventsChangedHandler(shiftTimeEvent_EmbeddedTimeEventsChanged);
				((ShiftTimeEvent)primaryTimeEvent).EmbeddedTimeEventsChanged += new EmbeddedTimeEventsChangedHandler(shiftTimeEvent_EmbeddedTimeEventsChanged);
			}
			//add it to the arrayList
			//add it to the employee row line,sorted by time
			//then draw it
			this.m_visibleTimebarsList.Add(timebar);
			this.m_visibleTimebarsByTimeEventID.Add(timebar.TimeEvent.TimeEventID, timebar);

			SortedList<DateTime, Timebar> newRow = null;
			if (!this.m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(employeeRow))
			{
				newRow = new SortedList<DateTime, Timebar>();
				m_timebarsByEmployeeRowSortedByDateTime.Add(employeeRow, newRow);
			}
			else
			{
				newRow = (SortedList<DateTime, Timebar>)m_timebarsByEmployeeRowSortedByDateTime[employeeRow];
			}
            // A row holds only one bar per start time. A second event with the same start stays in
            // the visible list and the id map, but it is left out of the row list and gets no
            // embedded bars.
            if (!newRow.ContainsKey(primaryTimeEvent.StartDateTime))
            {
                newRow.Add(primaryTimeEvent.StartDateTime, timebar);
            }
            else
            {
                repaintRowToBackBuffer(this.getRowFromOffset(timebar.ClientRectangle.Y));
                return;
            }

			if (primaryTimeEvent.EventType == EventType.Shift || primaryTimeEvent.EventType == EventType.Overtime)
			{
				if (primaryTimeEvent.EmbeddedTimeEvents.Count > 0)
				{
					foreach (EmbeddedTimeEvent embeddedTimeEvent in primaryTimeEvent.EmbeddedTimeEvents)
					{
						Timebar embeddedTimebar = new Timebar((TimeEvent)embeddedTimeEvent, createClientRectForEmbedded(embeddedTimeEvent), timebar, this.Font, this, canShowEventType(embeddedTimeEvent.EventType));
						timebar.AddEmbeddedTimebar(embeddedTimebar);
					}

					//adjust the jobs
					if (timebar.JobTimebarList.Count > 1)
						this.adjustJobTimebars(timebar);
				}
			}
			
			//if a new timebar is visible it should mean the insert timebar is in its way,remove the insert timebar
			if (m_insertTimebar != null)
			{
				// A newly shown bar that covers the drop preview removes the preview.
				if (timebar.ClientRectangle.IntersectsWith(m_insertTimebar.ClientRectangle))
				{
					DeleteInsertTimebar();
				}
			}

									
			repaintRowToBackBuffer(getRowFromOffset(timebar.ClientRectangle.Y));
		}

		protected virtual void setAllTimebarsLocationsAndSizes()
		{
			// recalculates the rectangles of the timebars and rebuilds the row lists
			SortedList<int, SortedList<DateTime, Timebar>> timebarsByEmployeeRowSortedByDateTime = new SortedList<int, SortedList<DateTime, Timebar>>();
			foreach (Timebar timebar in this.m_visibleTimebarsList)
			{
				timebar.ClientRectangle = this.createClientRectForPrimary(timebar.TimeEvent as PrimaryTimeEvent);
				int employeeRow = this.getRowFromOffset(timebar.ClientRectangle.Y);
				SortedList<DateTime, Timebar> rowList = null;
				if (!timebarsByEmployeeRowSortedByDateTime.ContainsKey(employeeRow))
				{
					rowList = new SortedList<DateTime, Timebar>();
					timebarsByEmployeeRowSortedByDateTime.Add(employeeRow, rowList);
				}
				else
				{
					rowList = (SortedList<DateTime, Timebar>)timebarsByEmployeeRowSortedByDateTime[employeeRow];
				}
				if (!rowList.ContainsKey(timebar.TimeEvent.StartDateTime))
					rowList.Add(timebar.TimeEvent.StartDateTime, timebar);
				//reset the embedded timebars as well
				if (timebar.EmbeddedTimebarList != null)
				{
					foreach (Timebar embeddedTimebar in timebar.EmbeddedTimebarList)
					{
						EmbeddedTimeEvent embeddedTimeEvent = embeddedTimebar.TimeEvent as EmbeddedTimeEvent;
						embeddedTimebar.ClientRectangle = this.createClientRectForEmbedded(embeddedTimeEvent);

					}
					//adjust the jobs
					if (timebar.JobTimebarList.Count > 1)
						this.adjustJobTimebars(timebar);
				}

				
			}
			this.m_timebarsByEmployeeRowSortedByDateTime = timebarsByEmployeeRowSortedByDateTime;
		}

		protected virtual Rectangle createClientRectForEmbedded(EmbeddedTimeEvent embeddedTimeEvent)
		{
			Point location = new Point();
			Size size = new Size();
			// Embedded rectangles are relative to the shift bar. With 15 minutes per cell and a
			// cell width of 20, a StartDelta of 90 minutes gives X = 90 / 15 * 20 = 120.
			location.X = (int)((double)embeddedTimeEvent.StartDelta.TotalMinutes / this.MinutesPerCell * this.CellWidth);
			size.Width = (int)((double)embeddedTimeEvent.Duration.TotalMinutes / this.MinutesPerCell * this.CellWidth);

			if (embeddedTimeEvent is BreakTimeEvent)
			{
				location.Y = 1;
				// A break fills the cell height less one pixel top and bottom. A job gets half of
				// that, so two jobs can stack.
				size.Height = (int)(this.CellHeight - 2 );
			}
			else if (embeddedTimeEvent is JobTimeEvent)
			{
				location.Y = 1;
				size.Height = (int)((this.CellHeight - 2 )/2);
			}

			return new Rectangle(location, size);
		}

		protected virtual Rectangle createClientRectForEmbedded(Guid eventTypeID, EventType eventType)
		{
			Point location = new Point();
			Size size = new Size();
			if (eventType == EventType.Break)
			{
				// This overload places the preview at the type's configured offset. It throws if
				// the type id is not in the configuration.
				ConfigurationData.tblBreakTypeRow breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(eventTypeID);
				location.X = (int)((double)breakType.MinimumStartFromShiftStart.TotalMinutes / this.MinutesPerCell * this.CellWidth);
				size.Width = (int)((double)breakType.Duration.TotalMinutes / this.MinutesPerCell * this.CellWidth);

				location.Y = 1;
				size.Height = (int)(this.CellHeight - 2 );
			}
			else
			{
				ConfigurationData.tblJobTypeRow job = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(eventTypeID);

				location.X = (int)((double)job.StartFromShiftStart.TotalMinutes / this.MinutesPerCell * this.CellWidth);
				size.Width = (int)((double)job.Duration.TotalMinutes / this.MinutesPerCell * this.CellWidth);

				location.Y = 1;
				size.Height = (int)((this.CellHeight - 2 )/2);
			}
			return new Rectangle(location, size);
		}

		protected virtual Rectangle createClientRectForPrimary(PrimaryTimeEvent primaryTimeEvent)
		{
			int rowNum = this.m_employeeRowMappings[primaryTimeEvent.EmployeeID];
			TimeSpan startDelta = primaryTimeEvent.StartDateTime - this.StartDateTime;
			TimeSpan duration = primaryTimeEvent.EndDateTime - primaryTimeEvent.StartDateTime;
			// Y is counted from the first visible row, so a bar on row RowOffset gets Y = 0.
			Point location = new Point((int)(startDelta.TotalMinutes / this.MinutesPerCell * this.CellWidth),(int)((rowNum - this.RowOffset) * this.CellHeight));
			Size size = new Size((int)(duration.TotalMinutes / this.MinutesPerCell * this.CellWidth),Convert.ToInt32(this.CellHeight));
			return new Rectangle(location, size);
		}


		#region getInsertTimebarFixedLocation
		/// <summary>
		/// Only the X position is replaced. The configured offset from the shift start wins over
		/// where the mouse is.
		/// </summary>
		private Point getEmbeddedInsertTimebarFixedLocation(Point location, Timebar shiftTimebar)
		{

			//every other timebar is fixed at a situated location regardless of where you drop
			//allignt he time event accordingly (to the beginning of itself)

			DateTime start = shiftTimebar.TimeEvent.StartDateTime;

			if (m_insertEventType == EventType.Break)
			{
				ConfigurationData.tblBreakTypeRow breakRow = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(this.m_insertEventTypeID);
				start += breakRow.MinimumStartFromShiftStart;
			}
			else
			{
				ConfigurationData.tblJobTypeRow jobRow = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(this.m_insertEventTypeID);
				start += jobRow.StartFromShiftStart;
			}


			return new Point(this.getXOffsetFromDateTime(start), location.Y);
		}

		public void PrepareForInsert(EventType eventType, Guid eventTypeID, TimeSpan duration, Guid scheduleID)
		{
			// Any earlier preview is removed before the new event type is stored, so a stale
			// preview is never drawn with the new settings.
			this.DeleteInsertTimebar();

			this.m_insertEventType = eventType;
			this.m_insertEventTypeID = eventTypeID;
			this.m_insertEventTypeDuration = duration;
			this.m_insertSchedID = scheduleID;
		}
		#endregion		

		private void adjustJobTimebars(Timebar shiftTimebar)
		{
			if (shiftTimebar.JobTimebarList.Count > 0)
			{
				List<Timebar> sortedJobTimebarList = new List<Timebar>();
				List<Rectangle> rects = new List<Rectangle>();
				// This is an insertion sort by X. Jobs with the same X keep their original order.
				sortedJobTimebarList.Add(shiftTimebar.JobTimebarList[0]);
				for (int i = 1; i < shiftTimebar.JobTimebarList.Count; i++)
				{
					Timebar tb = (Timebar)shiftTimebar.JobTimebarList[i];

					for (int j = 0; j < sortedJobTimebarList.Count; j++)
					{
						if (((Timebar)sortedJobTimebarList[j]).ClientRectangle.X > tb.ClientRectangle.X)
						{
							sortedJobTimebarList.Insert(j, tb);
							break;
						}
						else
							if (j == sortedJobTimebarList.Count - 1)
						{
							sortedJobTimebarList.Add(tb);
							break;
						}
					}
				}
			
				Rectangle crect = sortedJobTimebarList[0].ClientRectangle;
				// A job in the lower half is first moved back to the upper half, so that stacking
				// always starts from the top.
				if (((Timebar)sortedJobTimebarList[0]).ClientRectangle.Y > this.CellHeight / 2)
					crect.Y -= Convert.ToInt32(this.CellHeight / 2);

				rects.Add(crect);

				for (int i = 1; i < sortedJobTimebarList.Count; i++)
				{
					crect = ((Timebar)sortedJobTimebarList[i]).ClientRectangle;
					if (crect.Y > this.CellHeight / 2)
						crect.Y -= Convert.ToInt32(this.CellHeight / 2);

					for (int j = 0; j < rects.Count; j++)
					{
						// A job that overlaps any job already placed drops to the lower half. A
						// third job that overlaps both halves still ends up in the lower half.
						if (((Rectangle)rects[j]).IntersectsWith(crect))
						{
							crect.Y += Convert.ToInt32(this.CellHeight / 2);
							break;
						}
					}

					rects.Add(crect);			
				}




				for (int i = 0; i < sortedJobTimebarList.Count; i++)
				{
					((Timebar)sortedJobTimebarList[i]).ClientRectangle = (Rectangle)rects[i];
				}
				int rowNum = this.getRowFromOffset(shiftTimebar.ClientRectangle.Y);
				this.repaintRowToBackBuffer(rowNum);
			}
		}

		private void MouseMoveDropInsert(Point snappedLocation)
		{				
			//Breaks and jobs are placed inside the shift under the mouse
			if (m_insertEventType == EventType.Break || m_insertEventType == EventType.Job)
			{
				// The work is only redone when the snapped point moves, which avoids repainting
				// the same preview over and over.
				if (snappedLocation != this.m_prevSnappedLocation)
				{
					Rectangle clientRect = new Rectangle();
					clientRect.Location = snappedLocation;
					clientRect.Height = Convert.ToInt32(this.CellHeight);
					clientRect.Width = Convert.ToInt32(((double)m_insertEventTypeDuration.TotalMinutes / this.MinutesPerCell) * this.CellWidth);

					// This may adjust clientRect to fit inside the shift under the point, and it
					// returns false when there is no valid parent shift.
					if (this.insertEmbeddedSetParentTimebar(ref clientRect))
					{
						int rowNum;
						if (this.m_insertTimebar == null)
						{
							this.CreateInsertTimebar(clientRect.Location);
						
						}
						// The old row is read before the rectangle moves, so the row that was left
						// behind can be repainted.
						rowNum = getRowFromPoint(this.m_insertTimebar.ClientRectangle.Location);
						this.m_insertTimebar.ClientRectangle = clientRect;

						int rowNum2 = getRowFromPoint(this.m_insertTimebar.ClientRectangle.Location);
						if (rowNum != rowNum2)
							this.repaintRowToBackBuffer(rowNum);
							
						this.repaintRowToBackBuffer(rowNum2);
						this.Cursor = Cursors.Default;
					}											
					else
					{
						//remove insert timebar
						DeleteInsertTimebar();
						this.Cursor = Cursors.No;
					}
				}
								
			}
			else //For single CellHeight graphs - just follow the user mouse.
			{
				bool onEmployeeRow = this.isOnEmployeeRow(snappedLocation.Y, false);
				if (this.m_insertTimebar != null && !onEmployeeRow)
				{
					DeleteInsertTimebar();
				}
				else if (this.m_insertTimebar == null & onEmployeeRow)
				{
					//no insert timebar and on employee row
					//should crete the insert timebar
					//check if it fits then create 
					int x = snappedLocation.X;
					
					//if its a entirely fixed shift type and we are dragging it, 
					//clip it to the proper minute/row location
					if (m_insertEventType == EventType.Shift)
					{
						jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow sType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(m_insertEventTypeID);
						if (sType.IsFixed)
						{
							DateTime xDt = this.getDateTimeFromXOffset(snappedLocation.X);
							// A fixed shift type always starts at its minimum start time on the
							// day under the mouse, no matter what the X position is.
							xDt = xDt.Date;
							DateTime fixedDt = xDt.Add(sType.MinimumStartTime);
							x = getXOffsetFromDateTime(fixedDt);
						}
					}

					Rectangle clientRect = new Rectangle(x, snappedLocation.Y, Convert.ToInt32(((double)m_insertEventTypeDuration.TotalMinutes / this.MinutesPerCell) * this.CellWidth), Convert.ToInt32(this.CellHeight));
					if (this.handlePrimaryTimebarOverlap(clientRect))
					{
						this.CreateInsertTimebar(clientRect);
						this.repaintRowToBackBuffer(getRowFromPoint(clientRect.Location));
					}
					
				}
				else if (this.m_insertTimebar != null & onEmployeeRow)
				{
					//there is an insert timebar
					//check which row we are in
					//check for overlaps on the new row
					//if no overlaps, move
					int x = snappedLocation.X;
					if (m_insertEventType == EventType.Shift)
					{
						jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow sType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(m_insertEventTypeID);
						if (sType.IsFixed)
						{
							DateTime xDt = this.getDateTimeFromXOffset(snappedLocation.X);
							xDt = xDt.Date;
							DateTime fixedDt = xDt.Add(sType.MinimumStartTime);
							x = getXOffsetFromDateTime(fixedDt);
						}
					}

					// Moving the preview keeps its size and only changes its location.
					Rectangle clientRectangle = new Rectangle(new Point(x, snappedLocation.Y), this.m_insertTimebar.ClientRectangle.Size);
					if (this.handlePrimaryTimebarOverlap(this.m_insertTimebar, clientRectangle))
					{
						int oldRow = this.getRowFromPoint(this.m_insertTimebar.ClientRectangle.Location);

						this.m_insertTimebar.ClientRectangle = new Rectangle(new Point(x, snappedLocation.Y), this.m_insertTimebar.ClientRectangle.Size);

						int newRow = this.getRowFromPoint(this.m_insertTimebar.ClientRectangle.Location);
						if (oldRow != newRow)
							this.repaintRowToBackBuffer(oldRow);
						this.repaintRowToBackBuffer(newRow);
					}
						

						
				}




				if (onEmployeeRow)
				{
					//Allow drop ONLY if Time Off or Shift type is assignable to the employee
					Guid employeeID = this.getEmployeeIDFromVertical(snappedLocation.Y);
					// Time off can only be dropped for employees related to its type. Otherwise
					// the preview is removed and a no-drop cursor is shown.
					if (m_insertEventType == EventType.Timeoff)
					{
						if (SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.FindByEmployeeIDTimeOffTypeID(employeeID, m_insertEventTypeID) == null)
						{
							DeleteInsertTimebar();
							this.Cursor = Cursors.No;
						}
						else
						{
							this.Cursor = Cursors.Default;
						}
					}
					else if (m_insertEventType == EventType.Shift)
					{
						//since we are forcing valid locations at this point we mustn't have the cursor push us aorund right about now 

						if (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(m_insertSchedID, employeeID) == null)
						{
							DeleteInsertTimebar();
							this.Cursor = Cursors.No;
						}
						else
						{
							this.Cursor = Cursors.Default;
						}
					}
					else
					{
						this.Cursor = Cursors.Default;
					}
				}
			}
			
			// This is stored on every call, including calls for events that are not breaks or
			// jobs, so the change check stays current.
			this.m_prevSnappedLocation = snappedLocation;
		}
	}
	#endregion

}
