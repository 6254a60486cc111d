/*
 * Sends a remove-hold notification for the caller's current room, which must be open. Arguments
 * are ignored.
 */
using Ccmwa.Models;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("removehold", "Completes a support request for this room. If the room is private it is closed", "room", "room")]
    public class RemoveHoldSessionCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            string roomName = callerContext.RoomName;
            ChatRoom room = context.Repository.VerifyRoom(roomName, mustBeOpen: true);

            context.NotificationService.RemoveHoldSession(callingUser, room);
        }
    }
}
