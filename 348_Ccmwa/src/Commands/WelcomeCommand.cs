/*
 * Sets or clears a room's welcome message: the arguments are joined into one trimmed message and
 * validated, then saved through the service for the room returned by VerifyUserRoom, and only then
 * pushed to clients.
 */
using System;
using System.ComponentModel.Composition;
using Ccmwa.Common;
using Ccmwa.Models;
using Ccmwa.Properties;
using Ccmwa.Services;

namespace Ccmwa.Commands
{
    [Command("welcome", "Set the room's welcome message. Type welcome to clear the room's welcome message.", "message", "room")]
    public class WelcomeCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            string welcome = String.Join(" ", args).Trim();

            ChatService.ValidateWelcome(welcome);

            // Blank becomes null, so calling with no arguments clears the welcome.
            welcome = String.IsNullOrWhiteSpace(welcome) ? null : welcome;

            // Update the welcome message
            ChatRoom room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);
            context.Service.ChangeWelcome(callingUser, room, welcome);

            // Update the clients
            context.NotificationService.ChangeWelcome(callingUser, room);
        }
    }
}
