/*
 * Adds IList's indexer, mutators and lookups to the typed collection, using the row type instead
 * of object in each signature.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        /// <summary>
        /// The indexer is read-write, so a row at a known position can be replaced without removing
        /// it and inserting it again.
        /// </summary>
        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow this[int index] {
            get; set;
        }

        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow value);

        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow value);

        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow value);

        void RemoveAt(int index);
    }
}
