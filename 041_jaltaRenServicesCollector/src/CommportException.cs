using System;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Exception class for errors thrown by the class Commport.
    /// </summary>
    public class CommportException : System.Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CommportException(System.Exception ex)
            : base("Commport Exception", ex)
        {
        }

        /// <summary>
        /// Wraps a message with no inner exception; the other constructor uses a fixed message plus
        /// the inner exception.
        /// </summary>
        public CommportException(String msg)
            : base(msg)
        {
        }
    }
}
