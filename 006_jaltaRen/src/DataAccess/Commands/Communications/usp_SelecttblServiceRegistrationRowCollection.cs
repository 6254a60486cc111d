using System.Collections.Generic;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class usp_SelecttblServiceRegistrationRowCollection : List<usp_SelecttblServiceRegistrationRow>
    {
    }
}
