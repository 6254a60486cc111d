/*
 * List contract over the typed collection, reproducing the non-generic IList surface with the row
 * type throughout so that no element needs casting.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow this[int index] {
            get; set;
        }

        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow value);

        /// <summary>
        /// Contains and IndexOf both search by value. IndexOf also gives the position that Insert,
        /// RemoveAt and the indexer take.
        /// </summary>
        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow value);

        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_QueueGroupbyQueueByDoWRow value);

        void RemoveAt(int index);
    }
}
