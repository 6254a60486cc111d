/*
 * Carries the schedule ID and the forecast start and end for a forecast data update. It does not
 * take part in conflict marking and has no parent operations.
 */
using System;
using System.Collections.Generic;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class ForecastUpdate : DataUpdate
    {
        #region Declarations

        private Guid m_scheduleID;
        private DateTime m_forecastStart;
        private DateTime m_forecastEnd;

        #endregion

        #region Constructor

        /// <summary>
        /// Passes a freshly generated Guid in the base's client-ID slot, so each forecast update
        /// gets its own ID. It also passes empty dictionaries rather than null, so base code
        /// reading them finds no entries.
        /// </summary>
        public ForecastUpdate(Guid scheduleID, DateTime forecastStart, DateTime forecastEnd)
            : base(Guid.NewGuid(), DataUpdateType.Forecast, new Dictionary<Guid, object>(), new Dictionary<Guid, object>())
        {
            m_scheduleID = scheduleID;
            m_forecastStart = forecastStart;
            m_forecastEnd = forecastEnd;
        }

        #endregion

        #region Properties

        public Guid ScheduleID
        {
            get { return m_scheduleID; }
        }

        public DateTime ForecastStart
        {
            get { return m_forecastStart; }
        }

        public DateTime ForecastEnd
        {
            get { return m_forecastEnd; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A no-op: a forecast update never marks conflicts against another update.
        /// </summary>
        public override void MarkConflicts(DataUpdate update)
        {
            return;
        }

        /// <summary>
        /// Returns null, not an empty array, so callers must check for null before iterating.
        /// </summary>
        public override DataRowOperation[] GetParentOperations(DataRowOperation operation)
        {
            return null;
        }

        #endregion
    }
}
