/*
 * Storage format codes with fixed values; 1 and 2 are unassigned here.
 */
namespace jaltaRen.Framework.Common.FileSummary
{
    public enum STGFMT
    {
        STORAGE = 0,
        FILE = 3,
        ANY = 4,
        DOCFILE = 5
    }
}
