/*
 * Makes a named room private and sets its invite code. The code is the trimmed second argument, or
 * a random code when none is given.
 */
using System;
using Ccmwa.Models;
using Ccmwa.Infrastructure;
using System.Web;
using Ccmwa.Properties;

namespace Ccmwa.Commands
{
    [Command("lock", "Make a room private. Only works if you're the creator of that room.", "room", "room")]
    public class LockCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            if (args.Length == 0)
            {
                throw new InvalidOperationException(Properties.Resources.WhichRoomDoYouWantToLock);
            }

            string inviteCode = "";
            if (args.Length > 1)
            {
                inviteCode = args[1].Trim();
            }            
            
            string roomName = HttpUtility.HtmlDecode(args[0]);
            var targetRoom = context.Repository.VerifyRoom(roomName, true);

            // For example, "/lock lobby abc " yields the code "abc", while "/lock lobby" or a
            // whitespace-only second argument trims to empty and gets
            // RandomUtils.NextInviteCode().
            string code = String.IsNullOrEmpty(inviteCode) ? RandomUtils.NextInviteCode() : inviteCode;

            // The room is locked before its code is set, and clients are notified only after both
            // calls return.
            context.Service.LockRoom(callingUser, targetRoom);
            context.Service.SetInviteCode(callingUser, targetRoom, code);
            context.NotificationService.LockRoom(callingUser, targetRoom);
        }
    }
}
