/*
 * Runs through the AdminCommand base and only calls NotificationService.ForceUpdate, ignoring its
 * arguments.
 */
namespace Ccmwa.Commands
{
    [Command("update", "", "", "")]
    public class UpdateCommand : AdminCommand
    {
        public override void ExecuteAdminOperation(CommandContext context, CallerContext callerContext, Ccmwa.Models.ChatUser callingUser, string[] args)
        {
            context.NotificationService.ForceUpdate();
        }
    }
}
