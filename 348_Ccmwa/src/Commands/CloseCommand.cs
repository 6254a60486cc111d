/*
 * Closes an open room named by the first argument, then tells that room's members that it is
 * closed.
 */
using Ccmwa.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("close", "Close a room. Only works if you're an owner of that room.", "room", "room")]
    public class CloseCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            // With no arguments the command throws, asking which room to close.
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Ccmwa.Properties.Resources.WhichRoomDoYouWantToClose);
            }

            string roomName = HttpUtility.HtmlDecode(args[0]);
            ChatRoom room = context.Repository.VerifyRoom(roomName, mustBeOpen: true);
            // The member list is copied before CloseRoom runs, so the notification goes to the
            // members as they were before closing.
            List<ChatUser> savedRoomUsers = room.Users.ToList();
            context.Service.CloseRoom(callingUser, room);
            context.NotificationService.CloseRoom(savedRoomUsers, room);
        }
    }
}
