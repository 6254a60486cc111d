/*
 * Keeps an ordered list of dates behind an array property that hands out copies on read and
 * replaces the whole list on write, plus a method that appends.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CCS.Client.Data.ScheduleBuilder
{

    public class ExcludedDates
    {
        private readonly List<DateTime> mDates;

        public ExcludedDates()
        {
            mDates = new List<DateTime>();
        }


        /// <summary>
        /// Returns or sets the dates in this instance.
        /// </summary>
        public DateTime[] Dates
        {
            get
            {
                // Returns a new array, so changes the caller makes to it do not reach the stored
                // list.
                DateTime[] outvar = new DateTime[mDates.Count];
                mDates.CopyTo( outvar );
                return outvar;
            }
            set
            {
                // Assigning null leaves the current dates as they are instead of clearing them.
                if ( value == null )
                {
                    return;
                }
                mDates.Clear();
                foreach ( DateTime date in value )
                {
                    mDates.Add( date );
                }
            }
        }


        /// <summary>
        /// Appends after any existing dates without removing duplicates; a null array makes
        /// AddRange throw.
        /// </summary>
        public void AddDates( DateTime[] datesToAdd )
        {
            mDates.AddRange( datesToAdd );
        }

    }
}
