/*
 * Lists needle shapes: pointer, triangle or arrow.
 */
namespace IXVIRA.Instruments.Common {
    public enum NeedleStyle {
        Pointer,
        Triangle,
        Arrow,
    }
}
