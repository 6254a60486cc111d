/*
 * Removes the caller from the current room, or from a named room when one is given, and tells the
 * remaining members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ccmwa.Models;
using System.Web;

namespace Ccmwa.Commands
{
    [Command("leave", "Leave the current room. Use [room] to leave a specific room.", "[room]", "room")]
    public class LeaveCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            ChatRoom room = null;
            if (args.Length == 0)
            {
                room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);
            } 
            else
            {
                string roomName = HttpUtility.HtmlDecode(args[0]);
                // A named room is resolved with VerifyRoom's flag set to false, unlike the list,
                // lock and invite commands.
                room = context.Repository.VerifyRoom(roomName, false);
            }

            // The list is built before LeaveRoom runs and keeps only internal, non-bot users who
            // are not silent in the room. A room with an internal agent, a bot and a silent
            // internal user yields just the agent, plus the caller when the caller is internal.
            var nonBotUsersInTheRoom = new List<ChatUser>();
            if (room != null)
            {
                nonBotUsersInTheRoom = room.Users.Where(u => u.IsInternal && !u.IsBot && !room.SilentUsers.Contains(u)).ToList();
            }

            context.Service.LeaveRoom(callingUser, room);
            context.NotificationService.LeaveRoom(callingUser, room, nonBotUsersInTheRoom);
            context.Repository.CommitChanges();
        }
    }
}
