/*
 * Serial flow control options: none, hardware signalling, or XON/XOFF.
 */
namespace jaltaRen.Services.Collector {
    public enum FlowControl {
        None = 0,
        Hardware,
        XonXoff
    }
}
