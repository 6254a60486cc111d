/*
 * Lists the InterpNone, InterpLow, InterpHigh and InterpDefault drawing modes for digital LEDs.
 */
namespace IXVIRA.Instruments.Common {
    public enum DigitalLedDrawMode {
        InterpNone,
        InterpLow, 
        InterpHigh, 
        InterpDefault
    }
}
