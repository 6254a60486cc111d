/*
 * Asks the notification service to show the command list; any arguments are ignored.
 */
using System.Resources;
using Ccmwa.Models;

namespace Ccmwa.Commands
{
    [Command("?", "Show this list of commands.", "", "shortcut")]
    public class HelpCommand : ICommand
    {
        public void Execute(CommandContext context, CallerContext callerContext, string[] args)
        {
            context.NotificationService.ShowHelp();
        }
    }
}
