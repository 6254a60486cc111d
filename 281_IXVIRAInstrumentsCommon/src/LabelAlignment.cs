/*
 * Aligns a label left, center or right, or automatically.
 */
namespace IXVIRA.Instruments.Common {
    public enum LabelAlignment {
        Left,
        Center,
        Right,
        Auto
    }
}
