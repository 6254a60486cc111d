/*
 * Marks an ICommand class with the name, help text, argument summary and group that CommandManager
 * reads by reflection; only the first such attribute on a class is used.
 */
namespace Elderix.Routing.Diagnostics.Commands
{
	using System;

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class CommandAttribute : Attribute
	{
		public string CommandName { get; private set; }
		public string Description { get; set; }
		public string Arguments { get; set; }
		public string Group { get; set; }

		public CommandAttribute(string commandName, string description, string arguments, string group)
		{
			this.CommandName = commandName;
			this.Description = description;
			this.Arguments = arguments;
			this.Group = group;
		}
	}
}
