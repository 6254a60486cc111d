/*
 * Property-set flags; the power-of-two values combine by OR, DEFAULT being zero.
 */
namespace jaltaRen.Framework.Common.FileSummary
{
    public enum PROPSETFLAG
    {
        DEFAULT = 0,
        NONSIMPLE = 1,
        ANSI = 2,
        UNBUFFERED = 4,
        CASE_SENSITIVE = 8
    }
}
