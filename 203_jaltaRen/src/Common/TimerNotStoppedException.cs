/*
 * An application exception that always carries one fixed message about a timer's state.
 */
using System;

namespace jaltaRen.Common
{
    public class TimerNotStoppedException : ApplicationException
    {
        public TimerNotStoppedException()
            : base("Timer is either still running or has not been started")
        { }
    }
}
