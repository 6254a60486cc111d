/*
 * Lists every command known to a fresh CommandManager, one per line, using each metadata entry's
 * ToString and the platform newline; with no commands the result is an empty string.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("Help", "Shows all valid commands", "", "Console")]
    [Export(typeof(ICommand))]
    public class HelpCommand : ICommand
    {
        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            CommandManager mgr = new CommandManager();

            List<CommandMetaData> commands = mgr.GetCommandsMetaData().ToList();

            List<string> data = commands.Select(m => m.ToString()).ToList();

            return string.Join(System.Environment.NewLine, data);
        }

        #endregion ICommand Members
    }
}
