/*
 * Two stacking directions, horizontal or vertical; Segment.Build takes one as a parameter.
 */
namespace IXVIRA.Instruments.Marquee
{
    public enum StackMode
    {
        Horizontal,
        Vertical
    }
}
