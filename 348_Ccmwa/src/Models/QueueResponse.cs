using System;

namespace Ccmwa.Models
{
    /// <summary>
    /// A queue open to web callbacks as the callback API lists it (CallbackController.GetQueues).
    /// </summary>
    public class QueueResponse
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
    }
}
