/*
 * Lists linear needle shapes: pointer, triangle, arrow, circle or rectangle.
 */
namespace IXVIRA.Instruments.Common {
    public enum LinearNeedleStyle {
        Pointer,
        Triangle,
        Arrow,
        Circle,
        Rectangle
    }
}
