/*
 * Marks a command class with its name, help text, argument hint and group.
 */
using System;

namespace Ccmwa.Commands
{
    /// <summary>
    /// Several of these may sit on one class, and subclasses do not inherit them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    sealed public class CommandAttribute : Attribute
    {        
        public CommandAttribute(string commandName, string description, string arguments, string group)
        {
            CommandName = commandName;
            Description = description;
            Arguments = arguments;
            Group = group;
        }

        /// <summary>
        /// The name is set only through the constructor; the other three values can also be changed
        /// later.
        /// </summary>
        public string CommandName { get; private set; }
        public string Description { get; set; }
        public string Arguments { get; set; }
        public string Group { get; set; }        
    }
}
