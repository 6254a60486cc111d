/*
 * Typed ICollection-style contract for its row type. It provides Count, synchronization members
 * and CopyTo, and GetEnumerator yields the typed enumerator used by foreach.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowCollection {
        int Count {
            get;
        }

        bool IsSynchronized {
            get;
        }

        object SyncRoot {
            get;
        }

        void CopyTo(Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow[] array, int arrayIndex);

        ICmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowEnumerator GetEnumerator();
    }
}
