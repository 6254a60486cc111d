/*
 * Turns a return code into the text stored in the error monitor table. The no-licence and
 * internal-timeout codes get fixed phrases and any other code its ToString; a null code throws.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public static class ErrorCodeLookup
    {
        public static string Lookup(object returnCode)
        {
            if (Equals(returnCode, MITAI_RETURN_CODE.SXERR_NO_LICENSES))
            {
                return @"No set licenses available";
            }

            else if (Equals(returnCode, MITAI_RETURN_CODE.PF_SXERR_INTERNAL_TIMEOUT))
            {
                return @"Command timeout";
            }
            else
            {
                return returnCode.ToString();
            }
        }
    }
}
