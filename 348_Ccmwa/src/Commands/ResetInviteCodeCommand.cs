/*
 * Replaces the invite code of the caller's current room with a fresh one from
 * RandomUtils.NextInviteCode, then posts the new code to the room.
 */
using Ccmwa.Infrastructure;
using Ccmwa.Models;
using Ccmwa.Services;
using System;

namespace Ccmwa.Commands
{
    [Command("resetinvitecode", "Reset the current invite code. This will render the previous invite code invalid.", "", "room")]
    public class ResetInviteCodeCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            ChatRoom room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);

            context.Service.SetInviteCode(callingUser, room, Ccmwa.Infrastructure.RandomUtils.NextInviteCode());

            // room.InviteCode is read after SetInviteCode, so the posted text shows the new value.
            // This method makes no commit of its own.
            context.NotificationService.PostNotification(room, callingUser, String.Format(Ccmwa.Properties.Resources.InviteCodeForThisRoomX, room.InviteCode));
        }
    }
}
