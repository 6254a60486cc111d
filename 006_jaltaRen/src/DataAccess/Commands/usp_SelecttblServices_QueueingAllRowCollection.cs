using System.Collections.Generic;

namespace jaltaRen.DataAccess.Commands
{
    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class usp_SelecttblServices_QueueingAllRowCollection : List<usp_SelecttblServices_QueueingAllRow>
    {
    }
}
