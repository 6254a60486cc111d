/*
 * Chooses whether an LED follows a whole value or single bits.
 */
namespace IXVIRA.Instruments.Common {
    public enum LEDMode {
        Value,
        Bitwise,
    }
}
