/*
 * Raised by CommandManager.RegisterCommand when the command being registered carries no
 * CommandAttribute, so it has no name to register under.
 */
using System;

namespace Elderix.Routing.Diagnostics.Commands
{
    /// <summary>
    /// CommandMedtaDataException
    /// </summary>
    public class CommandMedtaDataException : Exception
    {
        public CommandMedtaDataException()
            : base()
        {
        }

        public CommandMedtaDataException(String message)
            : base(message)
        {
        }
    }
}
