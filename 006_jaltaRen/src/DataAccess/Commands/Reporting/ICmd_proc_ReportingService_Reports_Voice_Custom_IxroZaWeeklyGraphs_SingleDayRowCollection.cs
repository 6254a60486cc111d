/*
 * Collection contract shaped like ICollection but typed to its row. A caller can size an array
 * from Count, fill it with CopyTo, or iterate with foreach through the typed GetEnumerator.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowEnumerator GetEnumerator();
    }
}
