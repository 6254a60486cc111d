/*
 * Exposes the state data held by the base monitor arguments as an employee shift day record; Stats
 * is null when the data is of another type.
 */
using jaltaRen.Realtime;

namespace jaltaRen.RTClient
{
    public class EmployeeShiftDayChangedEventArgs : MonitorEventArgs
    {
        public EmployeeShiftDayChangedEventArgs(BaseStateData stats)
            : base(stats)
        {
        }

        public EmployeeShiftDay Stats
        {
            get
            {
                var stats = m_data as EmployeeShiftDay;
                return stats;
            }
        }
    }
}
