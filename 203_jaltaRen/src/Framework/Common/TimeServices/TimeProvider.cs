using System;

namespace jaltaRen.Framework.Common.TimeServices
{
    /// <summary>
    /// The time provider of the running system: the local clock of this machine.
    /// </summary>
    public class TimeProvider : ITimeProvider
    {
        public DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }
    }
}
