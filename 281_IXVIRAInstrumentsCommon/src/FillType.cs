/*
 * Lists fill kinds: none, solid, gradient, hatch, or tiled or clamped texture.
 */
namespace IXVIRA.Instruments.Common {
    public enum FillType {
        None,
        Solid,
        Gradient,
        Hatch,
        TextureTiled,
        TextureClamped,
    }
}
