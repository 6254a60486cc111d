/*
 * Number of stop bits per serial character, with One as the zero default.
 */
namespace jaltaRen.Services.Collector {
    public enum StopBits {
        One = 0,
        OnePointFive,
        Two
    }
}
