/*
 * Lists tick mark shapes: rectangle, triangle, diamond or ellipse.
 */
namespace IXVIRA.Instruments.Common {
    public enum TickStyle {
        Rectangle,
        Triangle,
        Diamond,
        Ellipse
    }
}
