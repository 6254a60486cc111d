using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    /// <summary>
    ///     Interface implemented by classes which should provide ACD Time
    /// </summary>
    public interface IACDTimeProvider
    {
        /// <summary>
        ///     Get the ACDTime
        /// </summary>
        /// <returns>The ACDTime</returns>
        DateTime GetAcdTime();
    }
}
