/*
 * Nested helper types for the employee page. AvailabilityData pairs a weekday and time of day with
 * an availability value and sorts by both. ComboBoxDisplayMapping pairs a byte value with its
 * display text, and TypeData holds an ID and name. AvailabilityData and TypeData start with
 * IsPartial false, and it is their only member writable after construction.
 */
#region using
using System;

using jaltaRen.Framework.Common.Interfaces;
using boCCS = jaltaRen.Configuration.BusinessObjects.CCS;
#endregion

namespace YourSiteExplorer.Pages
{
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        private class AvailabilityData : IComparable<AvailabilityData>
        {
            public AvailabilityData(DayOfWeek aDayOfWeek, TimeSpan aTimeOfDay, boCCS.Availability aAvailability)
            {
                DayOfWeek = aDayOfWeek;
                TimeOfDay = aTimeOfDay;
                Availability = aAvailability;
                IsPartial = false;
            }

            public DayOfWeek DayOfWeek { get; private set; }
            public TimeSpan TimeOfDay { get; private set; }
            public bool IsPartial { get; set; }
            public boCCS.Availability Availability { get; private set; }

            /// <summary>
            /// Sorts by weekday first, in enum order where Sunday is lowest, then by time of day;
            /// for example Monday 09:00 precedes Monday 10:00 but follows Sunday 23:00. A null
            /// argument throws.
            /// </summary>
            public int CompareTo(AvailabilityData aOther)
            {
                int result = DayOfWeek.CompareTo(aOther.DayOfWeek);
                if (result != 0)
                {
                    return result;
                }
                return TimeOfDay.CompareTo(aOther.TimeOfDay);
            }
        }

        private struct ComboBoxDisplayMapping
        {
            /// <summary>
            /// Chaining to this() zero-initializes the backing fields, so the auto-property setters
            /// may be called in a struct constructor.
            /// </summary>
            public ComboBoxDisplayMapping(byte aValue, String aDisplay) : this()
            {
                this.Value = aValue;
                this.Display = aDisplay;
            }

            public byte Value { get; set; }
            public String Display { get; set; }
        }

        private class TypeData
        {
            public TypeData(Guid aId, String aName)
            {
                ID = aId;
                Name = aName;
                IsPartial = false;
            }

            public Guid ID { get; private set; }
            public String Name { get; private set; }
            public bool IsPartial { get; set; }
        }
    }
}
