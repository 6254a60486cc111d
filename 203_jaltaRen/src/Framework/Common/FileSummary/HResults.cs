/*
 * Backed by uint, so codes above 0x7FFFFFFF fit without casts.
 */
namespace jaltaRen.Framework.Common.FileSummary
{
    public enum HResults : uint
    {
        S_OK = 0x00000000,
        STG_E_FILEALREADYEXISTS = 0x80030050,
    }
}
