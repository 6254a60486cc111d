/*
 * Extends the typed collection with IList's mutators, lookup and indexer, each typed to the row
 * instead of object.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow this[int index] {
            get; set;
        }

        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow value);

        /// <summary>
        /// IndexOf and Remove locate a row by value, while Insert and RemoveAt work by position.
        /// IndexOf links the two for a caller that holds a row but needs its index.
        /// </summary>
        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow value);

        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaWeeklyGraphs_SingleDayRow value);

        void RemoveAt(int index);
    }
}
