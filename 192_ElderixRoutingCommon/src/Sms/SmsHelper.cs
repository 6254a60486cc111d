/*
 * Fails, records and keeps alive SMS and chat conversations. DeleteRoom chooses its path from
 * whether the room name parses as a Guid. A Guid name is treated as a Cloudlink interaction, which
 * is indexed and aborted over HTTP. Any other name is treated as a Ccmwa room: its transcript is
 * fetched and indexed under the FailedRoute folder, and then the room is deleted.
 * SaveFailedSmsRoom indexes a single failed message, NudgeRoom starts a nudge without waiting for
 * it, and GetNudgeInterval derives the nudge period from the SMS media server's idle timer. The
 * first three log exceptions instead of throwing them.
 */
using MassTransit;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Elderix.Routing.Common.Sms
{
    public static class SmsHelper
    {
        /// <summary>
        /// The caller is blocked while each step is waited on. The Cloudlink abort is given 30
        /// seconds. On the Ccmwa path, Sms_DeleteRoomTimeout applies to the transcript fetch and
        /// again to the delete, so the worst case is twice that setting. The outer catch keeps any
        /// exception from reaching the caller.
        /// </summary>
        public static void DeleteRoom(
            string roomName,
            ICcmwaConnector ccmwaConnector,
            IServiceBus serviceBus,
            jaltaRen.Storage.Common.Models.FailedRouteReason failedRouteReason,
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IMessageIndexController messageIndexController,
            jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType workflowType,
            bool createElasticRecord = false)
        {
            try
            {
                Guid interactionId;
                if (Guid.TryParse(roomName, out interactionId))
                {
                    // For a Cloudlink interaction, every reason except ProviderError returns here,
                    // with no index write and no abort.
                    if (failedRouteReason != FailedRouteReason.ProviderError)
                    {
                        return;
                    }

                    Logger.Log(Level.Information, "[{0}] Failing Cloudlink chat with reason {1} in Elasticsearch", roomName, failedRouteReason);
                    // Indexing has its own try block, so an Elasticsearch failure still lets the
                    // Cloudlink abort run.
                    try
                    {
                        MsgRecord msgRecord = new MsgRecord(roomName)
                        {
                            Folder = FolderNames.FailedRoute.ToString(),
                            FailedRouteReason = failedRouteReason.ToString()
                        };

                        // Inserting without a delayed commit makes the record searchable at once. Update
                        // assumes a record for this room already exists.
                        if (createElasticRecord)
                        {
                            messageIndexController.Insert(msgRecord, delayedCommit: false);
                        }
                        else
                        {
                            messageIndexController.Update(msgRecord);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }

                    try
                    {
                        // The client allows 60 seconds, but the Wait below gives up after 30. A
                        // slow request can therefore still be running after this method has
                        // returned.
                        CloudlinkProxy cloudlinkProxy = new CloudlinkProxy()
                        {
                            HttpClientTimeout = TimeSpan.FromSeconds(60)
                        };

                        // Only ProviderError reaches this point, so the path always has the form
                        // "interaction/{guid}/ProviderError".
                        Task<HttpResponseMessage> requestTask = cloudlinkProxy.DeleteAsync(string.Format("interaction/{0}/{1}", interactionId, failedRouteReason.ToString()));
                        // Only a 200 OK response counts as success. Any other completed status
                        // falls through to the warning below.
                        if (requestTask.Wait(TimeSpan.FromSeconds(30)) && requestTask.Result != null && requestTask.Result.StatusCode == HttpStatusCode.OK)
                        {
                            return;
                        }
                        // A timed-out request is logged without waiting for it to finish. A null
                        // Result throws, and that exception is caught below.
                        if (!requestTask.IsCompleted)
                        {
                            Logger.Log(Level.Warning, "Timed out trying to abort the failed chat interaction in CloudLink");
                            return;
                        }
                        Logger.Log(Level.Warning, "HTTP status code {0} was returned when trying to abort the failed chat interaction in CloudLink", requestTask.Result.StatusCode);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
                else
                {
                    Logger.Log(Level.Information, "[{0}] Failing conversation...", roomName);
                    // The same bot is used for both the transcript fetch and the room deletion.
                    // Passing int.MaxValue as the count asks for the room's whole message history.
                    var chatBot = ccmwaConnector.GetFirstLoggedInSmsBot();
                    var getRoomMessagesTask = chatBot.GetRoomMessages(roomName, int.MaxValue);
                    Logger.Log(Level.Verbose, "[{0}] Retrieving transcript...", roomName);
                    // If the transcript does not arrive within the timeout, nothing is indexed and
                    // the room is not deleted. Only the warning in the else branch is logged.
                    if (getRoomMessagesTask.Wait(Settings.Default.Sms_DeleteRoomTimeout))
                    {
                        string transcript = string.Empty;
                        // A null message list leaves the transcript empty, and the record is still
                        // written with an empty body.
                        if (getRoomMessagesTask.Result != null)
                        {
                            transcript = CommonHelper.GenerateTranscriptString(getRoomMessagesTask.Result);
                        }

                        // The index write is caught on its own, so a failure here still lets the
                        // room deletion go ahead.
                        try
                        {
                            // Newlines become <br> so the body displays as HTML. Media is recorded
                            // as Chat or SMS according to the workflow type.
                            MsgRecord msgRecord = new MsgRecord(roomName)
                            {
                                Body = transcript.Replace("\n", "<br>"),
                                Folder = FolderNames.FailedRoute.ToString(),
                                FailedRouteReason = failedRouteReason.ToString(),
                                Media = WorkflowTypeHelper.IsChatType(workflowType) ? MediaType.Chat.ToString() : MediaType.SMS.ToString()
                            };

                            Logger.Log(Level.Verbose, "[{0}] Saving transcript and marking conversation to FailedRoute...", roomName);

                            if (createElasticRecord)
                            {
                                messageIndexController.Insert(msgRecord, delayedCommit: false);
                            }
                            else
                            {
                                messageIndexController.Update(msgRecord);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }

                        Logger.Log(Level.Verbose, "[{0}] Deleting room from Ccmwa...", roomName);
                        var deleteRoomTask = chatBot.DeleteRoom(roomName);
                        if (!deleteRoomTask.Wait(Settings.Default.Sms_DeleteRoomTimeout))
                        {
                            Logger.Log(Level.Information, "[{0}] DeleteRoom timed out after {1}.", roomName, Settings.Default.Sms_DeleteRoomTimeout);
                            return;
                        }

                        // A delete that completes but reports false is only logged. Nothing is
                        // retried.
                        if (!deleteRoomTask.Result)
                        {
                            Logger.Log(Level.Information, "[{0}] Failed to delete the room.", roomName);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "[{0}] Failed to retrieve transcript!", roomName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// The record is always inserted, never updated, and is committed at once. The method
        /// returns true only when the insert does not throw. A null message or null body also
        /// throws inside the try and leads to false.
        /// </summary>
        public static bool SaveFailedSmsRoom(string roomName, jaltaRen.Storage.Common.Models.FailedRouteReason failedRouteReason, jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IMessageIndexController messageIndexController, ISmsMessage smsMessage)
        {
            try
            {
                // Body receives the HTML-converted text and BodyText the original text. The room
                // name is also stored as Ticket.
                MsgRecord msgRecord = new MsgRecord(roomName)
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
                Logger.Log(Level.Verbose, "[{0}] Saving transcript and marking conversation to FailedRoute...", roomName);

                // DateReceived is set from local server time, not UTC.
                messageIndexController.Insert(msgRecord, delayedCommit: false);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns as soon as the nudge has started. The try here catches only synchronous
        /// failures, such as getting the bot.
        /// </summary>
        public static void NudgeRoom(string roomName, ICcmwaConnector ccmwaConnector)
        {
            try
            {
                Logger.Log(Level.Verbose, "[{0}] Nudging Sms Room...", roomName);
                var chatBot = ccmwaConnector.GetFirstLoggedInSmsBot();
                // The continuation logs a faulted task, or a completed task whose result is false.
                // A cancelled task is ignored without logging.
                chatBot.NudgeRoom(roomName).ContinueWith(t =>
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
        /// Unlike the other helpers, this method does not catch exceptions. A failing variable read
        /// or cache lookup propagates to the caller.
        /// </summary>
        public static TimeSpan GetNudgeInterval(IMediaRecord mediaRecord, IConfigProvider configProvider)
        {
            // The media server's node id is read from the media record's "<<NodeId>>" variable and
            // then used to find the matching device in the entity cache.
            int mediaServerNodeId = mediaRecord.GetVariableData<int>("<<NodeId>>");
            SmsMediaServer mediaServer = configProvider.EntityCache.GetDevice<MediaServerBase>(ms => ms.NodeID == mediaServerNodeId) as SmsMediaServer;
            TimeSpan nudgeSpan = TimeSpan.FromMinutes(5);
            // The default of 5 minutes is kept when no device is found, when the device is not an
            // SmsMediaServer, or when its idle timer is below 5. Otherwise half the timer is used:
            // a timer of 10 gives 5 minutes, a timer of 30 gives 15 minutes, and a timer of 4
            // keeps the 5-minute default.
            if (mediaServer != null && mediaServer.SessionIdleTimer >= 5)
            {
                nudgeSpan = TimeSpan.FromMinutes(mediaServer.SessionIdleTimer / 2);
            }
            return nudgeSpan;
        }
    }
}
