/*
 * Serial parity options, with None as the zero default value.
 */
namespace jaltaRen.Services.Collector {
    public enum Parity {
        None = 0,
        Odd,
        Even,
        Mark,
        Space
    }
}
