/*
 * Records nudges by stamping LastNudged times. With no arguments, the caller's current room can be
 * nudged at most once per minute. With one argument that names an existing room, that room is
 * stamped with no rate limit. Otherwise the argument is treated as a nickname, and that user can
 * be nudged at most once every 60 seconds. Each path commits the new timestamp, and a rate-limit
 * violation throws InvalidOperationException with the interval in seconds.
 */
using Ccmwa.Models;
using System;
using System.Linq;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using System.Web;
using Ccmwa.Services;

namespace Ccmwa.Commands
{
	[Command("nudge", "Send a nudge to the whole room, or use [@nickname] to nudge a particular user. @ is optional.", "[@nickname]", "global")]
	public class NudgeCommand : UserCommand
	{
		public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
		{
			if (args.Length == 0)
			{
				NudgeRoom(context, callerContext, callingUser);
			}
			else
			{
				// The chat bot nudges a room by its name; any other name is a user's nickname.
				string roomName = HttpUtility.HtmlDecode(args[0]);
				// The room lookup is tried first, so a nickname that matches a room's name nudges
				// the room, not the user.
				ChatRoom room = context.Repository.GetRoomByName(roomName);
				if (room != null)
				{
					NudgeRoom(context, callerContext, callingUser, room);
				}
				else
				{
					NudgeUser(context, callingUser, args);
				}
			}
		}
		/// <summary>
		/// Unthrottled overload for a named room; a null room is a no-op.
		/// </summary>
		private static void NudgeRoom(CommandContext context, CallerContext callerContext, ChatUser callingUser, ChatRoom room)
		{
			if (room != null)
			{
				room.LastNudged = DateTime.UtcNow;
				context.Repository.CommitChanges();

			}
		}

		private static void NudgeRoom(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
		{
			var room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);
			var minimumNudgeInterval = TimeSpan.FromMinutes(1);
			if (room.LastNudged == null || room.LastNudged < DateTime.Now.Subtract(minimumNudgeInterval))
			{
				room.LastNudged = DateTime.UtcNow;
				context.Repository.CommitChanges();
			}
			else
			{
				throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.RoomCanOnlyBeNudgedOnceEveryXSeconds, minimumNudgeInterval.TotalSeconds));
			}
		}

		/// <summary>
		/// Throttled overload for the caller's current room. For example, after a nudge at 10:00:00
		/// UTC, an attempt at 10:00:40 throws, while one at 10:01:01 passes because LastNudged is
		/// then older than now minus one minute.
		/// </summary>
		private static void NudgeRoom(CommandContext context, CallerContext callerContext, ChatUser callingUser)
		{
			var room = context.Repository.VerifyUserRoom(context.Cache, callingUser, callerContext.RoomName);
			var minimumNudgeInterval = TimeSpan.FromMinutes(1);
			if (room.LastNudged == null || room.LastNudged < DateTime.UtcNow.Subtract(minimumNudgeInterval))
			{
				room.LastNudged = DateTime.UtcNow;
				context.Repository.CommitChanges();
			}
			else
			{
				throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.RoomCanOnlyBeNudgedOnceEveryXSeconds, minimumNudgeInterval.TotalSeconds));
			}
		}

		private static void NudgeUser(CommandContext context, ChatUser callingUser, string[] args)
		{
			// Counts every user in the repository, and refuses only when there is exactly one.
			if (context.Repository.Users.Count() == 1)
			{
				throw new InvalidOperationException(Ccmwa.Properties.Resources.YoureTheOnlyPersonInHere);
			}
			string targetName = HttpUtility.HtmlDecode(args[0]);

			ChatUser targetUser = context.Repository.VerifyUser(targetName);
			if (targetUser == callingUser)
			{
				throw new InvalidOperationException(Ccmwa.Properties.Resources.YouCantNudgeYourself);
			}

			var message = string.Format(Ccmwa.Properties.Resources.XNudgedYou, callingUser);

			TimeSpan specifiedMinimumNudgeInterval = TimeSpan.FromSeconds(60);
			// The throttle is per target user. A LastNudged within the last 60 seconds throws;
			// otherwise the time is updated and committed.
			if (targetUser.LastNudged != null && targetUser.LastNudged > DateTime.UtcNow.Subtract(specifiedMinimumNudgeInterval))
			{
				throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.UserCanOnlyBeNudgedOnceEveryXSeconds, specifiedMinimumNudgeInterval.TotalSeconds));
			}
			else
			{
				targetUser.LastNudged = DateTime.UtcNow;
				context.Repository.CommitChanges();
			}
		}
	}
}
