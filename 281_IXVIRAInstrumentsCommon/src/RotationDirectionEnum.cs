/*
 * Chooses clockwise or counterclockwise rotation.
 */
namespace IXVIRA.Instruments.Common {
    public enum RotationDirectionEnum {
        Clockwise,
        CounterClockwise,
    }
}
