/*
 * Sort direction with no XmlEnum mapping, unlike Direction: Ascending 0, Decending 1.
 */
namespace jaltaRen.RDL
{
    public enum DirectionType { Ascending, Decending };
}
