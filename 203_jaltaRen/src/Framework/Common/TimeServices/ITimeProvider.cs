using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// Interface defining the behavior of a TimeProvider
    /// </summary>
    public interface ITimeProvider
    {
        /// <summary>
        /// Gets the current time from the time provider.
        /// </summary>
        DateTime GetCurrentTime();
    }
}
