/*
 * Thrown by CommandManager's matching when no cached command name equals or starts with the typed
 * name.
 */
using System;

namespace Elderix.Routing.Diagnostics.Commands
{
    /// <summary>
    /// CommandNotFoundException
    /// </summary>
    public class CommandNotFoundException : Exception
	{
		public CommandNotFoundException()
			: base()
		{
		}

		public CommandNotFoundException(String message)
			: base(message)
		{
		}
	}
}
