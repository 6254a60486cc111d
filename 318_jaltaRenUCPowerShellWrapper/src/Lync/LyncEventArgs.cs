/*
 * Passes a Lync operation's PowerShell command text, event name and outcome to event handlers.
 * Only the constructors can set these values.
 */
using System;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class LyncEventArgs : EventArgs
    {
        public string PSCommand { get; private set; }
        public string EventName { get; private set; }
        public bool CommandSuccess { get; private set; }
        public Exception PSException { get; private set; }

        /// <summary>
        /// This form always reports success and leaves PSException null.
        /// </summary>
        public LyncEventArgs(string psCommand, string eventName)
        {
            this.CommandSuccess = true;
            this.PSCommand = psCommand;
            this.EventName = eventName;
        }
        
        /// <summary>
        /// A null exception marks the command as a success.
        /// </summary>
        public LyncEventArgs(string psCommand, Exception psException, string eventName)
        {
            this.CommandSuccess = psException == null;
            this.PSCommand = psCommand;
            this.EventName = eventName;
            if (psException != null)
            {
                this.CommandSuccess = false;
                this.PSException = psException;
            }
        }
    }
}
