using System.Collections.Generic;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>The subscribers proc_GetSubscribersForEvent returns, in the order the reader gave them.</summary>
    public class proc_GetSubscribersForEventRowCollection : List<proc_GetSubscribersForEventRow>
    {
    }
}
