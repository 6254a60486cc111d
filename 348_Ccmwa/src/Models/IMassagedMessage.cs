/*
 * A message record carrying a queue string and the sent text.
 */
using System.Collections.Generic;
namespace Ccmwa.Models
{
    public interface IMassagedMessage
    {
        string Queue { get; set; }
        string MessageSent { get; set; }
    }
}
