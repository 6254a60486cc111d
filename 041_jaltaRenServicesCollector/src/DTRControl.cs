/*
 * Selects how the DTR line is driven: disabled, enabled, or handshake.
 */
namespace jaltaRen.Services.Collector {
    public enum DTRControl {
        Disable = 0,
        Enable,
        Handshake
    }
}
