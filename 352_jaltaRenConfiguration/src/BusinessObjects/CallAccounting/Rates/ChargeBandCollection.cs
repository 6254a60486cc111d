/*
 * Holds a set of charge bands and checks how their time slots cover the week. FindOverLaps gathers
 * the TimeSlot entities behind the bands and asks TimeSlotCollection for the overlapping pairs.
 * UncoveredTime goes through each weekday, collects the ranges of the slots that occur that day,
 * and reports the gaps between them as pairs of date-times.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Data.Common;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates
{
    [Serializable]
    public class ChargeBandCollection : EntityCollection<ChargeBandCollection, ChargeBand>
    {
        #region Constructors

        public ChargeBandCollection()
        { }

        internal ChargeBandCollection( IDataReader aDataReader )
            : base( aDataReader )
        { }
        #endregion

        public List<MatchedPair<TimeSlot>> FindOverLaps()
        {
            var lTimeSlots = new TimeSlotCollection();
            // Bands with no TimeSlot entity are skipped; the entity is looked up twice for each
            // band that is kept.
            this.Where( aChargeBand => aChargeBand.GetTimeSlotEntity() != null ).ForEach( aChargeBand => lTimeSlots.Add( aChargeBand.GetTimeSlotEntity() ) );
            return lTimeSlots.FindOverlaps();
        }

        public List<MatchedPair<DateTime>> UncoveredTime()
        {
            var lResult = new List<MatchedPair<DateTime>>();
            // Visits all seven DayOfWeek values in enum order, Sunday first, and appends each
            // day's gaps.
            foreach ( var lDayOfWeek in Enum.GetValues( typeof( DayOfWeek ) ).Cast<DayOfWeek>() )
            {
                lResult.AddRange( FindGapsForDay( lDayOfWeek ) );
            }
            return lResult;
        }

        private IList<MatchedPair<DateTime>> FindGapsForDay( DayOfWeek aDayOfWeek )
        {
            List<MatchedPair<DateTime>> lResult = new List<MatchedPair<DateTime>>();
            // Searches the whole day, from zero to 24 hours, and places each gap's start and end
            // on that weekday.
            foreach ( var lRange in TimeUtil.FindGaps( GetTimeRangesForDay( aDayOfWeek ), TimeSpan.Zero, TimeSpan.FromDays( 1 ) ) )
            {
                lResult.Add( new MatchedPair<DateTime>( TimeUtil.ToDateTime( aDayOfWeek, lRange.StartTime ), TimeUtil.ToDateTime( aDayOfWeek, lRange.EndTime ) ) );
            }
            return lResult;
        }

        private List<TimeRange> GetTimeRangesForDay( DayOfWeek aDayOfWeek )
        {
            var lResult = new List<TimeRange>();
            foreach ( ChargeBand lChargeBand in this )
            {
                var lTimeSlot = lChargeBand.GetTimeSlot();
                // Tests the slot against the base date TimeSlotCollection gives for this weekday;
                // bands without an entity are tested through their cached EmptyTimeSlot.
                if ( lTimeSlot.OccursOn( TimeSlotCollection.GetBaseDateTimeFor( aDayOfWeek ) ) )
                {
                    lResult.Add( lTimeSlot.GetRange() );
                }
            }
            // The ranges are sorted by TimeRange's own ordering before the gap search.
            lResult.Sort();
            return lResult;
        }

        /// <summary>
        /// Shares ChargeBand's table name.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return ChargeBand.TableName;
            }
        }
    }
}
