/*
 * Helpers that routing code uses to fail SMS or chat conversations and to keep them alive.
 * DeleteRoom fetches a room's transcript through the first logged-in SMS bot, stores it in the
 * message index under the FailedRoute folder, and then deletes the room. SaveFailedSmsRoom indexes
 * a single inbound SMS instead of a transcript. NudgeRoom pokes a room in the background, and
 * GetNudgeInterval works out how often to do that from the SMS media server's idle timer.
 */
namespace Elderix.Routing.Common.Chat
{
    using System;
    using System.Linq;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.Storage.Common.Models;

    public static class SmsHelper
    {
        /// <summary>
        /// Runs synchronously and waits up to Sms_DeleteRoomTimeout on each bot call. Every
        /// exception is logged and swallowed, so callers get no failure signal. createElasticRecord
        /// chooses between inserting a new index record and updating an existing one.
        /// </summary>
        public static void DeleteRoom(string roomName, IChatConnector chatConnector, MassTransit.IServiceBus serviceBus, FailedRouteReason failedRouteReason, IMessageIndexController messageIndexController, WorkflowType workflowType, bool createElasticRecord = false)
        {
            try
            {
                Logger.Log(Level.Info, "[{0}] Failing conversation...", roomName);

                var smsBot = chatConnector.GetFirstLoggedInSmsBot();
                // int.MaxValue asks for every message, so the saved transcript is complete.
                var getMessagesTask = smsBot.GetRoomMessages(roomName, int.MaxValue);

                Logger.Log(Level.Debug, "[{0}] Retrieving transcript...", roomName);
                // Wait returns false on timeout. In that case nothing is indexed and the room is
                // not deleted.
                var getMessagesOk = getMessagesTask.Wait(Properties.Settings.Default.Sms_DeleteRoomTimeout);
                if (getMessagesOk)
                {
                    // A null result still produces a record, with an empty body.
                    var transcript = string.Empty;
                    if (getMessagesTask.Result != null)
                    {
                        transcript = CommonHelper.GenerateTranscriptString(getMessagesTask.Result);
                    }

                    try
                    {
                        // Newlines become <br> in the stored body. Media is Chat for chat workflow
                        // types and SMS otherwise.
                        var record = new MsgRecord(roomName) { Body = transcript.Replace("\n", "<br>"), Folder = FolderNames.FailedRoute.ToString(), FailedRouteReason = failedRouteReason.ToString(), Media = WorkflowTypeHelper.IsChatType(workflowType) ? MediaType.Chat.ToString() : MediaType.SMS.ToString() };

                        Logger.Log(Level.Debug, "[{0}] Saving transcript and marking conversation to FailedRoute...", roomName);
                        if (createElasticRecord)
                        {
                            messageIndexController.Insert(record, true);
                        }
                        else
                        {
                            messageIndexController.Update(record);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }

                    Logger.Log(Level.Debug, "[{0}] Deleting room from Ccmwa...", roomName);
                    var task = smsBot.DeleteRoom(roomName);
                    // The same timeout is reused here. A timeout and a false result are logged
                    // separately, and neither is retried.
                    var ok = task.Wait(Properties.Settings.Default.Sms_DeleteRoomTimeout);
                    if (!ok)
                    {
                        Logger.Log(Level.Info, "[{0}] DeleteRoom timed out after {1}.", roomName, Properties.Settings.Default.Sms_DeleteRoomTimeout);
                    }
                    else if (!task.Result)
                    {
                        Logger.Log(Level.Info, "[{0}] Failed to delete the room.", roomName);
                    }
                }
                else
                {
                    Logger.Log(Level.Warn, "[{0}] Failed to retrieve transcript!", roomName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Builds the FailedRoute record straight from the SMS that could not be routed. It keeps
        /// the raw text in BodyText and a &lt;br&gt;-formatted copy in Body, and uses the room name
        /// as the ticket. Returns true only when Insert does not throw.
        /// </summary>
        public static bool SaveFailedSmsRoom(string roomName, FailedRouteReason failedRouteReason, IMessageIndexController messageIndexController, Common.SMSService.ISmsMessage smsMessage)
        {
            try
            {
                var record = new MsgRecord(roomName)
                                 {
                                     Body = smsMessage.Body.Replace("\n", "<br>"),
                                     BodyText = smsMessage.Body,
                                     Folder = FolderNames.FailedRoute.ToString(),
                                     Media = MediaType.SMS.ToString(),
                                     To = smsMessage.To,
                                     From = smsMessage.From,
                                     Ticket = roomName,
                                     DateReceived = DateTime.Now,
                                     FailedRouteReason = failedRouteReason.ToString()
                                 };

                Logger.Log(Level.Debug, "[{0}] Saving transcript and marking conversation to FailedRoute...", roomName);

                messageIndexController.Insert(record, true);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// Fire-and-forget: the nudge task is not awaited. The continuation logs a fault or a false
        /// result and ignores cancellation. The outer try only catches errors raised synchronously
        /// while getting the bot or starting the call.
        /// </summary>
        public static void NudgeRoom(
            string roomName,
            IChatConnector chatConnector)
        {
            try
            {
                Logger.Log(Level.Debug, "[{0}] Nudging Sms Room...", roomName);

                var smsBot = chatConnector.GetFirstLoggedInSmsBot();
                smsBot.NudgeRoom(roomName).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                    {
                        Logger.Log(t.Exception);
                    }
                    else if (!t.IsCanceled && !t.Result)
                    {
                        Logger.Log(Level.Info, "[{0}] Failed to nudge the room.", roomName);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Returns half of the SMS media server's SessionIdleTimer as minutes, or 5 minutes by
        /// default. For example, a timer of 12 gives 6 minutes, while a timer below 5 keeps the
        /// 5-minute default.
        /// </summary>
        public static TimeSpan GetNudgeInterval(Workflow.Common.Media.IMediaRecord mediaRecord, Common.Configuration.IConfigProvider configProvider)
        {
            // The "<<NodeId>>" variable on the media record identifies which media server handled
            // the conversation.
            var mediaServerNodeId = mediaRecord.GetVariableData<int>("<<NodeId>>");
            // The as cast yields null when no device matches or the device is not an
            // SmsMediaServer, and that case falls back to the default.
            var mediaServer = configProvider.EntityCache.GetDevice<MediaServerBase>((MediaServerBase ms) => ms.NodeID == mediaServerNodeId) as SmsMediaServer;
            var result = TimeSpan.FromMinutes(5);
            if (mediaServer != null && mediaServer.SessionIdleTimer >= 5)
            {
                result = TimeSpan.FromMinutes(mediaServer.SessionIdleTimer / 2);
            }

            return result;
        }
    }
}
