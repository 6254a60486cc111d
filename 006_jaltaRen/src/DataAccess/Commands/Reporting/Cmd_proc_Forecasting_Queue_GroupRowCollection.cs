using System.Collections.Generic;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class Cmd_proc_Forecasting_Queue_GroupRowCollection : List<Cmd_proc_Forecasting_Queue_GroupRow>
    {
    }
}
