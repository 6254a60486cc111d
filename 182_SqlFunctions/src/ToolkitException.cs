using System;

namespace SqlFunctions {
    /// <summary>
    /// Represents general exceptions occurring in the ADO.NET-like Data Access framework.
    /// </summary>
    internal class ToolkitException : ScriptException {
        /// <summary>
        ///  Constructs an ToolkitException instance with the specified message.
        /// </summary>
        public ToolkitException(string message) : base("", message) {
        }

        /// <summary>
        ///  Constructs an ToolkitException instance with the message and inner exception taken from the specified exception.
        /// </summary>
        public ToolkitException(Exception cause) : base("", cause.Message, cause) {
        }
    }
}
