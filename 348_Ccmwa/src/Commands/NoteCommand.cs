/*
 * Sets the caller's note to all arguments joined by spaces, or clears it to null when there are
 * none, then validates it, notifies clients and commits.
 */
using Ccmwa.Models;
using Ccmwa.Services;
using System;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
	[Command("note", "Set a note shown via a paperclip icon next to your name, with the message appearing when you hover over it.", "note", "user")]
	public class NoteCommand : UserCommand
	{
		public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
		{
			var isClearingNote = args.Length == 0;

			callingUser.Note = isClearingNote ? null : String.Join(" ", args).Trim();

			// Validation runs before the notification and the commit, so an invalid note is
			// neither broadcast nor saved by this method.
			ChatService.ValidateNote(callingUser.Note, "note");

			context.NotificationService.ChangeNote(callingUser);

			context.Repository.CommitChanges();
		}
	}
}
