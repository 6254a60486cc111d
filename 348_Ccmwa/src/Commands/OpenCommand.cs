/*
 * Reopens a room by name and makes sure the caller is a member. OpenRoom runs first. If the caller
 * is not already in the room, they are joined, committed and announced. Finally every current
 * member is sent an UnCloseRoom notification.
 */
using Ccmwa.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("open", "Open a closed room. Only works if you're an owner of that room.", "room", "room")]
    public class OpenCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichRoomDoYouWantToOpen);
            }

            string roomName = HttpUtility.HtmlDecode(args[0]);
            // mustBeOpen: false lets VerifyRoom return a closed room, which is the case this
            // command handles.
            ChatRoom room = context.Repository.VerifyRoom(roomName, mustBeOpen: false);

            // Open the room if it's closed.
            context.Service.OpenRoom(callingUser, room);
            
            // if the user is not in the room, join it first
            if (!room.Users.Contains(callingUser))
            {
                context.Service.JoinRoom(callingUser, room, null);
                context.Repository.CommitChanges();

                // tell everyone else that they've joined
                context.NotificationService.JoinRoom(callingUser, callerContext.ClientId, room);
            }

            // The list is taken after the optional join, so the caller is included among the
            // notified users.
            List<ChatUser> users = room.Users.ToList();

            context.NotificationService.UnCloseRoom(users, room); 
        }
    }
}
