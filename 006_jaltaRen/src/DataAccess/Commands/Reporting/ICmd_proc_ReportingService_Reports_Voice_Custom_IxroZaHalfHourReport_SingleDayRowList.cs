/*
 * Adds the editable, indexed members of the non-generic IList to the typed collection contract.
 * Each member takes the row type in place of object, so callers need no casts.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowList : ICmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow this[int index] {
            get; set;
        }

        /// <summary>
        /// Add returns an int, as IList.Add does. Check IsReadOnly and IsFixedSize before calling
        /// Add, Insert, Remove, RemoveAt or Clear on an unknown implementation.
        /// </summary>
        int Add(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow value);

        int IndexOf(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow value);

        void Insert(int index, Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow value);

        void Remove(Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow value);

        void RemoveAt(int index);
    }
}
