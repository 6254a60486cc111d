/*
 * Selects how the RTS line is driven: disabled, enabled, handshake or toggle.
 */
namespace jaltaRen.Services.Collector {
    public enum RTSControl {
        Disable = 0,
        Enable,
        Handshake,
        Toggle
    }
}
