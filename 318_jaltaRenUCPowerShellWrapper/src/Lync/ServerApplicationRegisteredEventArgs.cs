/*
 * Event data that reports whether a server application was found, alongside the command text and
 * event name kept by the base class.
 */
using System;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class ServerApplicationRegisteredEventArgs : LyncEventArgs
    {
        public bool ServerApplicationExists { get; private set; }


        public ServerApplicationRegisteredEventArgs(bool ServerApplicationState, string psCommand,
            string eventName)
            : base(psCommand, eventName)
        {
            ServerApplicationExists = ServerApplicationState;
        }


        /// <summary>
        /// Failure form: passes the exception to the base class and always reports the application
        /// as absent.
        /// </summary>
        public ServerApplicationRegisteredEventArgs(string psCommand, System.Exception ex,
            string eventName)
            : base(psCommand, ex, eventName)
        {
            ServerApplicationExists = false;
        }
    }
}
