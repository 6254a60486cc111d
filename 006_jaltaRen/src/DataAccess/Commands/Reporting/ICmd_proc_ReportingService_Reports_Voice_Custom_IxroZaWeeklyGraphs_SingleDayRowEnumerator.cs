/*
 * Cursor in the IEnumerator pattern: advance with MoveNext, read Current only while MoveNext
 * returns true, and use Reset to start over.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowEnumerator {
        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
