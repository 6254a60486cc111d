/*
 * Sends a hold notification for the caller's current room, then marks the caller away.
 */
using Ccmwa.Models;
using System;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("hold", "Completes a support request for this room. If the room is private it is closed", "room", "room")]
    public class HoldSessionCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // The room comes only from the caller context, and any arguments are ignored. The room
            // must be open.
            string roomName = callerContext.RoomName;
            ChatRoom room = context.Repository.VerifyRoom(roomName, mustBeOpen: true);

            context.NotificationService.HoldSession(callingUser, room);
            // AfkCommand is run with the Away resource text as its single argument.
            new AfkCommand().Execute(context, callerContext, callingUser, new String[]{ Ccmwa.Properties.Resources.Away });
        }
    }
}
