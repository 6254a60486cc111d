/*
 * Signals that a command name matches more than one command. The list constructor records the
 * candidate names, while the message constructor leaves Ambiguities null.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Diagnostics.Commands { 
    /// <summary>
    /// CommandAmbiguityException
    /// </summary>
    public class CommandAmbiguityException : Exception
    {
        public IEnumerable<string> Ambiguities { get; set; }

        public CommandAmbiguityException(IEnumerable<string> ambiguities)
            : base()
        {
            this.Ambiguities = ambiguities;
        }

        public CommandAmbiguityException(String message)
            : base(message)
        {
        }
    }
}
