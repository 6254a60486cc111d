/*
 * Exported as an ICommand so a MEF container can discover it; running it returns the Eof character
 * constant instead of text, which a caller can compare against ExitCommand.Eof.
 */
using System.ComponentModel.Composition;

namespace Elderix.Routing.Diagnostics.Commands
{
    [Command("Exit", "Terminates the current console session", "", "Console")]
    [Export(typeof(ICommand))]
    public class ExitCommand : ICommand
    {
        public const char Eof = '\x1A';

        #region ICommand Members

        public object Execute(System.Collections.Generic.Dictionary<string, string> arguments)
        {
            return Eof;
        }

        #endregion ICommand Members
    }
}
