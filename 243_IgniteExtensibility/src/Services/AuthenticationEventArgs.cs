using System;

namespace Ignite.Extensibility.Services
{
    /// <summary>
    /// Stores the re-authentication event arguments
    /// </summary>
    public class AuthenticationEventArgs : EventArgs
    {
        // Stores the message text
        public string Message { get; private set; }

        // Stores the time that this event was issued
        public DateTime Issued { get; private set; }

        // Construct an event
        public AuthenticationEventArgs(string message)
        {
            // Store the message
            Message = message;

            // Store the current local date / time
            Issued = DateTime.Now;
        }
    }
}
