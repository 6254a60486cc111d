/*
 * Adds IList's indexed access and mutators to the typed collection, with the row type in place of
 * object.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_SubmittedFlexibleReportRowList : ICmd_proc_ReportingService_SubmittedFlexibleReportRowCollection {
        bool IsFixedSize {
            get;
        }

        bool IsReadOnly {
            get;
        }

        Cmd_proc_ReportingService_SubmittedFlexibleReportRow this[int index] {
            get; set;
        }

        /// <summary>
        /// Add returns an int, as IList.Add does. Consult IsReadOnly and IsFixedSize before
        /// mutating.
        /// </summary>
        int Add(Cmd_proc_ReportingService_SubmittedFlexibleReportRow value);

        void Clear();

        bool Contains(Cmd_proc_ReportingService_SubmittedFlexibleReportRow value);

        int IndexOf(Cmd_proc_ReportingService_SubmittedFlexibleReportRow value);

        void Insert(int index, Cmd_proc_ReportingService_SubmittedFlexibleReportRow value);

        void Remove(Cmd_proc_ReportingService_SubmittedFlexibleReportRow value);

        void RemoveAt(int index);
    }
}
