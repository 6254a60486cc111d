/*
 * Typed cursor: advance with MoveNext before each read of Current.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    public interface ICmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRowEnumerator {
        Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_TotalsRow Current {
            get;
        }

        bool MoveNext();

        void Reset();
    }
}
