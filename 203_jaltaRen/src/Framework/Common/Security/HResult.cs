/*
 * Signed HRESULTs; codes with the high bit set need unchecked casts, giving negative values.
 */
namespace jaltaRen.Framework.Common.Security
{
    public enum HResult
    {
        Unknown             = -1,
        S_OK                = 0,
        E_ACCESSDENIED      = unchecked((int)0x80070005),
        E_FAIL              = unchecked((int)0x80004005),
        ERROR_FILE_EXISTS   = unchecked((int)0x80070050),
        InvalidAddress = 1,
    }
}
