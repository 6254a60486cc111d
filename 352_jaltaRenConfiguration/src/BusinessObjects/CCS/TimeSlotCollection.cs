/*
 * Holds time slots and finds pairs of them that overlap. Load adds a non-null Name filter to the
 * query before paging. FindOverlaps checks every unordered pair of slots on each weekday, using
 * the date that GetBaseDateTimeFor derives from RecurrenceWrapper.DefaultStart for that weekday.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{

	[Serializable]
	public class TimeSlotCollection : EntityCollection<TimeSlotCollection, TimeSlot>
	{

		public TimeSlotCollection() { }

		internal TimeSlotCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }

		public override TimeSlotCollection Load(int pageIndex, int pageSize)
		{
			// The filter goes onto this collection's query before base.Load runs, so it applies to
			// every page requested.
			WhereIsNotNull(TimeSlot.Properties.Name);
			return base.Load(pageIndex, pageSize);
		}

		public List<MatchedPair<TimeSlot>> FindOverlaps()
		{
			List<MatchedPair<TimeSlot>> lOverlappingTimeSlots = new List<MatchedPair<TimeSlot>>();

			for (var i = 0; i < Count; i++)
			{
				// Starting j at i + 1 tests each unordered pair once and never compares a slot
				// with itself; with 3 slots the pairs are (0,1), (0,2) and (1,2).
				for (var j = i + 1; j < Count; j++)
				{
					foreach (DayOfWeek lDayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
					{
						ITimeSlot lTimeSlot1 = this[i].Generate();
						ITimeSlot lTimeSlot2 = this[j].Generate();

						if (lTimeSlot1.OverlapsOn(lTimeSlot2, GetBaseDateTimeFor(lDayOfWeek)))
						{
							// The same pair can overlap on several weekdays; AddUnique keeps one
							// entry when an existing pair holds the same two slots.
							lOverlappingTimeSlots.AddUnique(new MatchedPair<TimeSlot>(this[i], this[j]),
								aPair => ReferenceEquals(aPair.First, this[i]) && ReferenceEquals(aPair.Second, this[j]));
						}
					}
				}
			}

			return lOverlappingTimeSlots;
		}

		protected override string TableName { get { return Entity<TimeSlot>.TableName; } }

		internal static DateTime GetBaseDateTimeFor(DayOfWeek aDayOfWeek) { return TimeUtil.NextDayMatching(RecurrenceWrapper.DefaultStart, aDayOfWeek); }
	}
}
