using System;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// An alarm the proxy raises and clears through IAlarmManagerService. Each kind of alarm is its
    /// own class, so a new instance of a kind names the same alarm: its id and name come from the
    /// class.
    /// </summary>
    public abstract class Alarm
    {
        public Guid Id => GetType().GUID;

        public string Name => GetType().Name;

        public DateTime RaisedTime { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// Raised when the proxy's CloudLink client cannot log in; cleared when it logs in again.
    /// </summary>
    public class ClientLoginFailedAlarm : Alarm
    {
    }
}
