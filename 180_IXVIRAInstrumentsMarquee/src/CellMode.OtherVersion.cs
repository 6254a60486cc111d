/*
 * Enumerates two cell sizing modes: a fixed size or a calculated size.
 */
namespace IXVIRA.Instruments.Marquee
{
    public enum CellMode
    {
        FixedSize,
        CalculatedSize
    }
}
