/*
 * Lists LED shapes: rectangle, ellipse, diamond or a custom shape.
 */
namespace IXVIRA.Instruments.Common {
    public enum LEDShapeStyle {
        Rectangle, 
        Ellipse, 
        Diamond,
        Custom,
    }
}
