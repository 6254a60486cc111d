/*
 * Handles logging on, registering and re-identifying a user by nickname. Arguments are positional:
 * args[0] is the name, args[1] the password, and args[2] either a /safe or /bot switch or an old
 * password. Optional /identity and /mediaServerid switches take the words that follow them. If the
 * caller already maps to a non-bot user, nothing is changed. Otherwise an existing user with that
 * name is authenticated and logged on, and an unknown name creates a new user. Changes are
 * committed at the end.
 */
using Ccmwa.Models;
using Ccmwa.Services;
using jaltaRen.Framework.Common.Logging;
using System;
using System.IO;
using System.Linq;
using System.Web;

namespace Ccmwa.Commands
{
	[Command("nick", "Create a user or change your nickname or change your password.", "[user] [password] or [oldpassword] [newpassword]", "user")]
	public class NickCommand : ICommand
	{
		public const string SafeCommand = "/safe";
		public const string BotCommand = "/bot";
		public const string SmsCommand = "/sms";
		public const string IdentityCommand = "/identity";
		public const string MediaServerIdCommand = "/mediaServerid";

		public void Execute(CommandContext context, CallerContext callerContext, string[] args)
		{
			if (args.Length == 0)
				throw new InvalidOperationException(Ccmwa.Properties.Resources.NoNicknameSpecified);

			var targetName = HttpUtility.HtmlDecode(args[0]);
			if (String.IsNullOrWhiteSpace(targetName))
				throw new InvalidOperationException(Ccmwa.Properties.Resources.NoNicknameSpecified);

			string targetPassword = null;
			if (args.Length > 1) {
				targetPassword = HttpUtility.HtmlDecode(args[1]);
			}

			bool isSafeNick = false;
			string targetOldPassword = null;
			bool isBot = false;

			// A third argument that starts with '/' but is not /safe or /bot (for example /sms)
			// sets neither flag and is not taken as an old password.
			if (args.Length > 2) {
				var command = args[2];
				if (command.Equals(SafeCommand, StringComparison.InvariantCultureIgnoreCase)) {
					// Create a safe user if one does not exist
					isSafeNick = true;
				} else if (command.Equals(BotCommand, StringComparison.InvariantCultureIgnoreCase)) {
					// create a bot user
					isBot = true;
				} else if (!args[2].StartsWith("/")) {
					// oldPassword for changing password
					targetOldPassword = args[2];
				}
			}

			string targetIdentity = targetName;
			// /identity collects every following argument up to the next one starting with '/',
			// joined with spaces. For ["bob","pw","/safe","/identity","Bob","Smith","/sms"] the
			// identity is "Bob Smith". Without the switch the identity equals the name, and with
			// four or fewer arguments it is never read.
			if (args.Length > 3 && args.Contains(IdentityCommand, StringComparer.InvariantCultureIgnoreCase)) {
				var identityArgs = args.SkipWhile(item => {
					return !item.Equals(IdentityCommand, StringComparison.InvariantCultureIgnoreCase);
				}).Skip(1).TakeWhile(item => !item.StartsWith("/"));
				targetIdentity = HttpUtility.HtmlDecode(String.Join(" ", identityArgs).Trim());
			}

			string mediaServerid = string.Empty;
			// Uses the same word-collecting rule as /identity, but with no length check and no
			// HTML decoding. When the switch is absent an empty string is passed on.
			if (args.Contains(MediaServerIdCommand, StringComparer.InvariantCultureIgnoreCase)) {
				var identityArgs = args.SkipWhile(item => {
					return !item.Equals(MediaServerIdCommand, StringComparison.InvariantCultureIgnoreCase);
				}).Skip(1).TakeWhile(item => !item.StartsWith("/"));
				mediaServerid = String.Join(" ", identityArgs).Trim();
			}

			ChatUser callingUser = null;
			if (!String.IsNullOrEmpty(callerContext.UserId)) {
				callingUser = context.Repository.GetUserById(callerContext.UserId);

				// Bots are ignored here; regular users keep their existing user.
				if (callingUser != null && callingUser.IsBot) {
					callingUser = null;
				}
			}

			// Login or creation happens only when there is no usable caller. Supplying an old
			// password in this state skips everything except the final commit.
			if (callingUser == null) {
				if (String.IsNullOrEmpty(targetOldPassword)) {
					// Looks up the requested name. A match belonging to an admin is rejected
					// unless /bot was given.
					callingUser = context.Repository.GetUserByName(targetName);
					// Make sure username exists
					if (callingUser != null && callingUser.IsAdmin && !isBot) {
						throw new InvalidOperationException(Ccmwa.Properties.Resources.TheUsernameYouHaveEnteredIsAlreadyInUseByAnotherUserInTheSystem);
					}

					// If we're changing nick then we are rejoining
					if (callingUser != null) {
						// Registered user
						if (String.IsNullOrEmpty(targetPassword)) {
							// Notify the user that this is a registered nick
							ChatService.ThrowEmailAddressIsRequired();
						}
						else {
							if (callingUser.IsBanned) {
								throw new InvalidOperationException(Properties.Resources.YoureBannedSorry);
							}
							try {
								// If authentication throws, an InvalidDataException propagates
								// unchanged. Any other exception either leads to AddUser when
								// /safe was given, or is rethrown.
								context.Service.AuthenticateUser(targetName, targetPassword);
								// The identity is changed and announced only when it differs, so
								// logging in again with the same identity sends no rename
								// notification.
								if (callingUser.Identity != targetIdentity) {
									var oldIdentity = callingUser.Identity;
									context.Service.ChangeIdentity(callingUser, targetIdentity);
									context.NotificationService.OnUserNameChanged(callingUser, oldIdentity, targetIdentity);
								}
								context.Service.UpdateActivity(callingUser, callerContext.ClientId, callerContext.UserAgent);

								context.NotificationService.LogOn(callingUser, callerContext.ClientId);
							}
							catch (InvalidDataException) {
								throw;
							}
							catch (Exception) {
								if (isSafeNick) {
									// Here a failed login for an existing name still calls AddUser
									// with that name. The check for '/sms' anywhere in args uses
									// the default, case-sensitive comparison.
									callingUser = context.Service.AddUser(targetName, callerContext.ClientId, callerContext.UserAgent, targetPassword, args.Contains(SmsCommand), isSafeNick, mediaServerid);
									if (callingUser.Identity != targetIdentity) {
										var oldIdentity = callingUser.Identity;
										context.Service.ChangeIdentity(callingUser, targetIdentity);
									}
									context.Repository.CommitChanges();
									context.NotificationService.OnUserCreated(callingUser);
								}
								else {
									throw;
								}
							}
						}
					}
					else {
						// A bot name that does not exist yet is not created. Only a warning is
						// logged, and the final commit still runs.
						if (!isBot) {
							callingUser = context.Service.AddUser(targetName, callerContext.ClientId, callerContext.UserAgent, targetPassword, args.Contains(SmsCommand), isSafeNick, mediaServerid);
							if (callingUser.Identity != targetIdentity) {
								var oldIdentity = callingUser.Identity;
								context.Service.ChangeIdentity(callingUser, targetIdentity);
							}
							context.Repository.CommitChanges();

							context.NotificationService.OnUserCreated(callingUser);
						}
						else {
							Logger.Log(this, Level.Warning, "Failed to login bot [{0}]. This could be ok if you've just added this bot. We will try to login again on the first action.", targetName);
						}
					}
				}
			}

			context.Repository.CommitChanges();
		}
	}
}
