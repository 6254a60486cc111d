using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    /// <summary>
    ///     "ACDTimeProvider that just returns wall clock time."
    /// </summary>
    public class SystemAcdTimeProvider : IACDTimeProvider
    {
        #region Methods
        /// <summary>
        ///     "Gets the time."
        /// </summary>
        /// <returns>
        ///     "Time in ACD format."
        /// </returns>
        public DateTime GetAcdTime()
        {
            // Returns local wall-clock time, not UTC, so results shift with the machine's time
            // zone and daylight-saving changes.
            return DateTime.Now;
        }

        #endregion Methods
    }
}
