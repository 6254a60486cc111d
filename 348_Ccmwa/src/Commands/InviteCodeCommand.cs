/*
 * Shows the invite code of the caller's current room, and creates a random one first when the room
 * has none.
 */
using System;
using Ccmwa.Models;
using Ccmwa.Infrastructure;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("invitecode", "Show the current invite code.", "", "room")]
    public class InviteCodeCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // The room comes from the caller context's room name and is resolved through
            // VerifyUserRoom together with the calling user.
            var targetRoom = context.Repository.VerifyUserRoom(context.Cache, callingUser,
                                                               callerContext.RoomName);
                                                               
            // if the room has no invite code, make one
            if (String.IsNullOrEmpty(targetRoom.InviteCode))
            {
                context.Service.SetInviteCode(callingUser, targetRoom, RandomUtils.NextInviteCode());
            }
            // The code is posted whether or not one was just generated, so repeated calls post the
            // existing code instead of replacing it.
            context.NotificationService.PostNotification(targetRoom, callingUser, String.Format(Properties.Resources.InviteCodeForThisRoomX, targetRoom.InviteCode));
        }
    }
}
