/*
 * Routes an incoming SMS into a chat room. args[0] identifies the room by its SMS numbers, args[1]
 * is the message id used to drop duplicates, args[2] is the sender, and the rest is the text. When
 * no room matches, it creates a safe SMS user for the sender and a locked session room with a
 * random eight-character name tied to the matching queue's media server. After posting the message
 * it requests support for that new room. For an existing room, the sender is joined if needed and
 * the message is posted through BotSayCommand.
 */
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using Ccmwa.Models;
using System.Linq;
using System.Web;
using Ccmwa.Properties;
using Ccmwa.Services;

namespace Ccmwa.Commands
{
	[Command("smsmessage", "An SMS message", "smsmessage smsnumbers smsId user msg", "user")]
	public class SmsMessageCommand : UserCommand
	{
		/// <summary>
		/// Both fields are static, so the lock and the id cache are shared by all instances in the
		/// process.
		/// </summary>
		static object mSyncLock = new object();
		static jaltaRen.Configuration.EnterpriseServices.MemoryCacheProvider mCachedSmsIds = new jaltaRen.Configuration.EnterpriseServices.MemoryCacheProvider();

		public IDeviceConfiguration DeviceConfiguration { get; set; }


		public override void Execute(CommandContext context, CallerContext callerContext, ChatUser callingUser, string[] args)
		{
			if (args.Length < 3)
				throw new InvalidOperationException(String.Format(Ccmwa.Properties.Resources.InvalidNumberOfArgumentsProvidedReceivedX, String.Join(",", args)));

			string targetId = args[0];
			string smsId = args[1];
			string from = args[2];
			from = from.TrimStart('+'); // bring nicks in line with their numbers so they're treated same.

			// The check and the insert happen under one lock, so two concurrent deliveries of the
			// same smsId cannot both pass; the later one returns early with a warning. Entries
			// expire after the SmsIdCacheExpiration setting.
			lock (mSyncLock) {
				if (mCachedSmsIds.Get(smsId) == null) {
					mCachedSmsIds.CacheExpiration = Properties.Settings.Default.SmsIdCacheExpiration;
					mCachedSmsIds.Insert(smsId, smsId);
				}
				else {
					Logger.Log(this, Level.Warning, "An sms message with Id [{0}] has already been processed so ignoring this one.", smsId);
					return;
				}
			}

			ChatRoom targetRoom;
			string targetRoomName;
			string joinedMessage;
			try {
			targetRoom = context.Repository.GetRoomBySmsNumbers(targetId);

			// When no room matches, the sender is registered with [from, from, /safe, /sms], so
			// the number serves as both name and password.
			if (targetRoom == null) {
				// create a nick for them and join room
				new NickCommand().Execute(context, callerContext, new string[] { from, from, "/safe", "/sms" });
				targetRoomName = jaltaRen.Framework.Common.BaseServices.TicketHelper.GetUniqueCode(8);

				string toNumber = RoomViewModel.GetSmsTo(targetId);
				// The queue's Dialable is matched against the number as given, without a leading
				// '+', or with one added. For example, "15551234" matches a Dialable of "15551234"
				// or "+15551234".
				QueueBase queue = DeviceConfiguration.GetChatAndSmsQueues().Query<QueueBase>(queues => queues.FirstOrDefault(q => q.Dialable.Equals(toNumber) || q.Dialable.Equals(toNumber.TrimStart('+')) || q.Dialable.Equals("+" + toNumber)));

				var mediaServerId = string.Empty;
				if (queue != null) {
					mediaServerId = queue.MediaServerRefId.ToString();
				}
				else {
					Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "[{0}] Error setting the MediaServerId for this conversation. Check to make sure there is a Queue with a phone number of [{1}].", targetRoomName, toNumber);
				}

				// If no queue matched, an empty media server id follows /mediaServerid.
				new CreateCommand().Execute(context, callerContext, callingUser, new string[] { targetRoomName, "/session", "/sms", targetId, "/lock", "/mediaServerid", mediaServerId });
			}
			else {
				// This second duplicate check looks at stored messages, so it also catches repeats
				// whose id is no longer in the cache.
				if (targetRoom.IsSmsRoom && targetRoom.Messages.Any(m => m.SmsId == smsId)) {
					Logger.Log(this, Level.Warning, "A message with smsId [{0}] already exists in the room [{1}]. Ignoring the message.", smsId, targetRoom.Name);
					return;
				}
				targetRoomName = targetRoom.Name;
			}

			//get the from nick
			var user = context.Repository.GetUserByName(from);
			var checkRoom = context.Repository.GetRoomByName(targetRoomName);

			// Joins with the room's invite code and /user, so the join applies to the sender
			// rather than the caller.
			if (!checkRoom.Users.Contains(user)) {
				// join them to the room
				new JoinCommand() {
					DeviceConfiguration = this.DeviceConfiguration
				}.Execute(context, callerContext, callingUser, new string[] { targetRoomName, checkRoom.InviteCode, "/user", from });
			}

			var message = args.Skip(3);
			joinedMessage = String.Join(" ", message).Trim();
				// send msg to room as from user
				new BotSayCommand().Execute(context, callerContext, callingUser, new string[] { from, targetRoomName, smsId, joinedMessage });
			}
			catch {
				// On any failure the id is removed from the cache so a later redelivery of the
				// same SMS is processed again; the exception is then rethrown.
				Logger.Log(this, Level.Warning, "We failed to put the sms message with Id [{0}] into a room so we're removing it from the handled list.", smsId);
				lock (mSyncLock) {
					if (mCachedSmsIds.Get(smsId) != null) {
						mCachedSmsIds.Remove(smsId);
					}
				}
				throw;
			}

			// Support is requested only for rooms created by this call. It happens after the first
			// message is posted, with callerContext.RoomName pointed at the new room.
			if (targetRoom == null) {
				callerContext.RoomName = targetRoomName;
				new SupportCommand().Execute(context, callerContext, callingUser, new string[] { "/user", from, "/initialMessage", joinedMessage });
			}
		}
	}
}
