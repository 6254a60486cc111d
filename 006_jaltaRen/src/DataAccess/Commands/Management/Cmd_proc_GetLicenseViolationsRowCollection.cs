using System.Collections.Generic;

namespace jaltaRen.DataAccess.Commands.Management
{
    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class Cmd_proc_GetLicenseViolationsRowCollection : List<Cmd_proc_GetLicenseViolationsRow>
    {
    }
}
