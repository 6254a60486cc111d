/*
 * Storage commit options; the power-of-two values combine by bitwise OR.
 */
namespace jaltaRen.Framework.Common.FileSummary
{
    public enum STGC : int
    {
        DEFAULT = 0,
        OVERWRITE = 1,
        ONLYIFCURRENT = 2,
        DANGEROUSLYCOMMITMERELYTODISKCACHE = 4,
        CONSOLIDATE = 8
    }
}
