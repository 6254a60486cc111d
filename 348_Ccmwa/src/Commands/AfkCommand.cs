using System;
using Ccmwa.Models;
using Ccmwa.Services;

namespace Ccmwa.Commands
{
    /// <summary>
    /// Marks the user away from the keyboard with an optional note (HoldSessionCommand sets it
    /// when a session is put on hold).
    /// </summary>
    [Command("afk", "Go away from the keyboard, with an optional note.", "[note]", "user")]
    public class AfkCommand : UserCommand
    {
        public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
        {
            string note = String.Join(" ", args).Trim();
            ChatService.ValidateNote(note, "afk note");
            callingUser.AfkNote = String.IsNullOrWhiteSpace(note) ? null : note;
            callingUser.IsAfk = true;
            context.NotificationService.ChangeAfk(callingUser);
            context.Repository.CommitChanges();
        }
    }
}
