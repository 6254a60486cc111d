/*
 * Normalises the phone numbers of ACD conversations and keeps case and voice-conversation records
 * in the index in step with call events. Numbers go through the media server's dialing rules in a
 * fixed order: outbound prefix, then IDD or NDD, then the home country code. Each of these
 * removals applies only when the number is longer than MaxDigitsDialed, and the pieces are
 * reassembled into an outbound dialable form. Case helpers search for other live conversations,
 * read or delete a case, and write sparse CaseRecord or VoiceRecord updates built from just an id
 * and the fields being changed. Every helper catches its own exceptions, logs them and returns a
 * fallback: the unchanged number, string.Empty, or true.
 */
using ConversationState = jaltaRen.Application.Data.RealTime.Statistics.ConversationState;
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using Microsoft.Owin.Security.OAuth;
using Elderix.RenvoVik.Controllers;
using Elderix.RenvoVik.Models;
using Newtonsoft.Json;
using NSwag.Annotations;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.DirectoryServices;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Timers;
using System.Web;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Formatter;
using Microsoft.AspNet.OData.Routing;
using System.Xml.Serialization;

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        /// <summary>
        /// Starts from ToAddress and finds the media server whose ID equals the conversation's
        /// MediaServerId. ContactsController.StripPhoneNumber then rewrites the number in place
        /// through its ref parameter. When no server matches, the number is returned as ToAddress.
        /// </summary>
        private string GetRawPhoneNumber(jaltaRen.Application.Data.RealTime.Statistics.AcdConversation acdConversation)
        {
            ContactsController lController = new ContactsController(this, mConfiguration, mSecurity, mEntityCache);

            var lRawPhoneNumber = acdConversation.ToAddress;
            try
            {
                var lMatchedMediaServers = mConfiguration.MediaServers.Query(mediaServerList => mediaServerList.Where(mediaServer => mediaServer.ID == acdConversation.MediaServerId)).ToList();
                if (lMatchedMediaServers.Any())
                {
                    var lMediaServerBase = lMatchedMediaServers.First();
                    bool lCallIsInbound = false;
                    // Only a MiVoiceBusiness server with a number beginning "+" counts as inbound.
                    // For example "+15551234" on that server type passes true, while the same
                    // number on any other server type passes false.
                    if (lMediaServerBase.MediaServerType.Equals(NodeTypes.MiVoiceBusiness) && lRawPhoneNumber.StartsWith("+"))
                    {
                        lCallIsInbound = true;
                    }
                    OutboundPhoneNumber lOutboundPhoneNumber;
                    string lPhonePrefix, lMatchedIDD;
                    // The stripped value lands in lRawPhoneNumber, which is what the method
                    // returns. The outbound number, prefix and matched IDD outputs are not used
                    // after this call.
                    lController.StripPhoneNumber(ref lRawPhoneNumber, lMediaServerBase, lCallIsInbound, out lOutboundPhoneNumber, out lPhonePrefix, out lMatchedIDD);
                }
            }
            catch (Exception exception)
            {
                // After a failure the method returns whatever lRawPhoneNumber holds at that
                // moment. Because ref writes happen immediately, that is ToAddress unless
                // StripPhoneNumber had already assigned it.
                Logger.Log(this, exception);
            }
            return lRawPhoneNumber;
        }

        /// <summary>
        /// Try to format the phone number by removing the ODD, IDD and NDD patterns, looking up the country of the number, area and location
        /// and finally formatting it according to the media server outbound dialing format
        /// </summary>
        private string FormatPhoneNumberUsingSoftDialingRules(string phoneNumber, MediaServerBase mediaServer)
        {
            // Steps run in order: validate the area code, build a matcher, strip the outbound
            // prefix, resolve location ids, strip IDD or else NDD, strip the home country code,
            // then rebuild. Any exception hands the input back unchanged.
            try
            {
                // A media server whose AreaCodeID resolves to nothing in the entity cache gets the
                // number back as given, with an error logged.
                if (GetAreaCityCodeById(mediaServer.AreaCodeID) == null)
                {
                    Logger.Log(this, Level.Error, "Could not find area city code with ID [{0}]", mediaServer.AreaCodeID);
                    return phoneNumber;
                }

                // GetAreaCityCodeById is handed to the factory as the lookup delegate, so the
                // matcher resolves area codes through the same entity cache.
                var phoneNumberMatcher = PhoneNumberMatcherFactory.CreateFrom(mediaServer, GetAreaCityCodeById);
                if (phoneNumberMatcher == null)
                {
                    Logger.Log(this, Level.Error, "Phone number matcher is null for media server [{0}]", mediaServer.Name);
                    return phoneNumber;
                }

                string originalIDD;
                // The outbound prefix is stripped only when RemoveIDD finds no IDD at the start;
                // otherwise the full number is kept. For example, with limit 10 and prefix "9",
                // "90123456789" (11 digits) becomes "0123456789" if neither the preferred IDD nor
                // any country IDD matches its start. The originalIDD captured here is overwritten
                // by the second RemoveIDD call further down.
                var phoneNumberMinusODD = phoneNumber == RemoveIDD(phoneNumber, mediaServer, out originalIDD) ? RemoveODD(phoneNumber, mediaServer) : phoneNumber;

                // Country, area and region ids are resolved from the prefix-free number, with
                // GetAreaCityCodesByName used for lookups by name.
                OutboundPhoneNumber outboundPhoneNumber = phoneNumberMatcher.GetOutboundFromPhoneNumber(phoneNumberMinusODD, mediaServer.AreaCodeID, GetAreaCityCodesByName);

                // When all three ids are empty no location matched. In that case the untouched
                // input, not the prefix-stripped copy, is returned with the outbound prefix added
                // only if one is configured and absent. With prefix "9", "5551234" becomes
                // "95551234", while "95551234" stays as it is.
                if (outboundPhoneNumber.CountryId == Guid.Empty && outboundPhoneNumber.AreaCityId == Guid.Empty && outboundPhoneNumber.RegionId == Guid.Empty)
                {
                    // Could not find the country, area or location
                    return string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) || phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix) ? phoneNumber : mediaServer.OutboundDialingPrefix + phoneNumber;
                }

                // Stays null unless the NDD branch finds a prefix, and is passed on as null in
                // that case.
                string originalNDD = null;

                // An unchanged result means no IDD was present, so NDD removal is tried instead.
                // The two removals are therefore mutually exclusive for one number.
                var phoneNumberMinusIDDAndMediaServerCountryCode = RemoveIDD(phoneNumberMinusODD, mediaServer, out originalIDD);
                if (phoneNumberMinusIDDAndMediaServerCountryCode == phoneNumberMinusODD)
                {
                    // Check for NDD and remove that way
                    phoneNumberMinusIDDAndMediaServerCountryCode = RemoveNDD(phoneNumberMinusODD, mediaServer, ref originalNDD);
                }
                // The country code is removed after IDD or NDD, so a number of the form IDD, home
                // country code, national digits reduces to the national digits. This again applies
                // only while the number is still longer than MaxDigitsDialed.
                phoneNumberMinusIDDAndMediaServerCountryCode = RemoveMediaServerCountryCode(phoneNumberMinusIDDAndMediaServerCountryCode, mediaServer);

                // The result is the outbound prefix (empty if null) followed by the fully
                // qualified number built from the national digits, the resolved ids and the
                // captured NDD. The captured IDD is used too, falling back to the
                // PreferredIDDPrefix setting when none was stripped.
                return (mediaServer.OutboundDialingPrefix ?? "") + PhoneNumber.GetFullyQualifiedPhoneNumber(mediaServer, phoneNumberMinusIDDAndMediaServerCountryCode, outboundPhoneNumber.CountryId, outboundPhoneNumber.AreaCityId, originalNDD, originalIDD ?? Elderix.RenvoVik.Properties.Settings.Default.PreferredIDDPrefix);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                return phoneNumber;
            }
        }

        private AreaCityCode GetAreaCityCodeById(Guid id)
        {
            return mEntityCache.GetDevice<AreaCityCode>(id);
        }

        /// <summary>
        /// A number is treated as possibly international only when it is longer than
        /// MaxDigitsDialed. The PreferredIDDPrefix setting is tried before the country's own list,
        /// so it wins when both match.
        /// </summary>
        private string RemoveIDD(string phoneNumber, MediaServerBase mediaServer, out string originalIDD)
        {
            // Null on return tells callers that nothing was stripped, which the ?? fallback in
            // FormatPhoneNumberUsingSoftDialingRules relies on.
            originalIDD = null;

            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                var country = mEntityCache.GetDevice<Country>(mediaServer.CountryRefID);

                string DefaultIDDPrefix = Elderix.RenvoVik.Properties.Settings.Default.PreferredIDDPrefix;
                // An empty setting must be skipped because every string StartsWith the empty
                // string, which would report a zero-length IDD as found.
                if (DefaultIDDPrefix != String.Empty && phoneNumber.StartsWith(DefaultIDDPrefix))
                {
                    originalIDD = DefaultIDDPrefix;
                    return phoneNumber.Substring(DefaultIDDPrefix.Length);
                }

                // The loop returns on its first match, so the earliest matching entry in list
                // order is removed. If one IDD is a prefix of another, list order decides which
                // one is removed.
                foreach (var idd in country.InternationalDialingPrefixes.Where(idd => phoneNumber.StartsWith(idd)))
                {
                    originalIDD = idd;
                    return phoneNumber.Substring(idd.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// Strips the first national dialing prefix of the media server's country and reports it
        /// through originalNDD. When nothing matches, originalNDD is left as the caller set it.
        /// </summary>
        private string RemoveNDD(string phoneNumber, MediaServerBase mediaServer, ref string originalNDD)
        {
            // This uses > like the IDD and country-code steps, so a number exactly at the
            // limit keeps its NDD, IDD and country code.
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                var country = mEntityCache.GetDevice<Country>(mediaServer.CountryRefID);

                // The first matching entry in list order wins, as with the IDD list.
                foreach (var ndd in country.NationalDialingPrefixes.Where(ndd => phoneNumber.StartsWith(ndd)))
                {
                    originalNDD = ndd;
                    return phoneNumber.Substring(ndd.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// Only the media server's own country code is removed; codes of other countries stay. With
        /// code "44" and limit 10, "441234567890" (12 digits) becomes "1234567890".
        /// </summary>
        private string RemoveMediaServerCountryCode(string phoneNumber, MediaServerBase mediaServer)
        {
            if (phoneNumber.Length > mediaServer.MaxDigitsDialed)
            {
                var country = mEntityCache.GetDevice<Country>(mediaServer.CountryRefID);

                if (phoneNumber.StartsWith(country.CountryCode))
                {
                    return phoneNumber.Substring(country.CountryCode.Length);
                }
            }

            return phoneNumber;
        }

        /// <summary>
        /// This uses &lt;= as the keep condition, the mirror of the &gt; used by the other
        /// removals, so a number exactly at the limit keeps its prefix. With prefix "9" and limit
        /// 10, "9123456789" stays while "90123456789" becomes "0123456789".
        /// </summary>
        private static string RemoveODD(string phoneNumber, MediaServerBase mediaServer)
        {
            if (phoneNumber.Length <= mediaServer.MaxDigitsDialed || string.IsNullOrWhiteSpace(mediaServer.OutboundDialingPrefix) || !phoneNumber.StartsWith(mediaServer.OutboundDialingPrefix))
            {
                return phoneNumber;
            }

            return phoneNumber.Substring(mediaServer.OutboundDialingPrefix.Length);
        }

        /// <summary>
        /// Matches names exactly and may return several area codes.
        /// </summary>
        private IEnumerable<AreaCityCode> GetAreaCityCodesByName(string name)
        {
            return mEntityCache.GetDevices<AreaCityCode>(d => d.Name == name);
        }

        /// <summary>
        /// Check if there are any more routed conversations (wave 0 or above) and not marked as junk that are associated with the same
        /// case and if there is none, delete the case
        /// </summary>
        private bool AreThereAnyOtherRoutedAndNotJunkedCaseConversations(string caseId, string conversationId)
        {
            // The query selects records of this case whose conversation-id term for this
            // conversation and folder terms for Archive and Junk carry a leading minus. Only
            // whether any result comes back matters.
            try
            {
                return mSearch.SearchQuery(
                        $"{jaltaRen.MCC.Server.Common.Models.PropertyName.Case}:{caseId};{jaltaRen.MCC.Server.Common.Models.PropertyName.ConversationId}:-{conversationId};{jaltaRen.MCC.Server.Common.Models.PropertyName.Folder}:-{FolderNames.Archive};{jaltaRen.MCC.Server.Common.Models.PropertyName.Folder}:-{FolderNames.Junk}",
                        0,
                        1)
                    .Any();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Cannot search for other routed and not junked conversations associated with case Id {0}. We will assume there are some so the case is not deleted... (conversation Id {1}, exception message: {2})", caseId, conversationId, exception.Message);
                // A failed search answers true, so the caller keeps the case rather than deleting
                // it on uncertain information.
                return true;
            }
        }

        private void DeleteCase(string caseId, string conversationId)
        {
            try
            {
                // An empty id is skipped rather than sent to the index.
                if (caseId != string.Empty)
                {
                    mCaseIndexController.Delete(caseId);
                }
            }
            catch (Exception)
            {
                // The exception is swallowed without its details, and callers get no signal that
                // the delete failed.
                Logger.Log(Level.Error, "Cannot delete case Id {0} for conversation Id {1}", caseId, conversationId);
            }
        }

        private string ReadCaseState(string caseId, string conversationId)
        {
            try
            {
                if (caseId != string.Empty)
                {
                    // The State property is cast to string. An empty id or a failed read yields
                    // string.Empty, which matches no CaseState name.
                    return (string)mCaseIndexController.Read(caseId, jaltaRen.MCC.Server.Common.Models.CasePropertyName.State);
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Error, "Cannot read the state of case Id {0} for conversation Id {1}", caseId, conversationId);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a CaseRecord from the id plus the fields to change, then sends it in one Update.
        /// Every key read from voiceProperties must be present; a missing key throws, is caught and
        /// logged, and nothing is written.
        /// </summary>
        private void UpdateCaseProperties(string caseId, IDictionary<jaltaRen.MCC.Server.Common.Models.VoicePropertyName, string> voiceProperties, string conversationId, CaseState desiredState, bool updateState)
        {
            try
            {
                var caseRecord = new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord(caseId);
                var noteRecords = mCaseIndexController.GetNestedNotesRecords(caseId);

                // The subject is set to the CallFrom text plus the caller's From value only while
                // no System note contains the EmployeeUpdatedSubject text. The comparison is
                // case-insensitive because both sides are upper-cased.
                if (!noteRecords.Any(n => n.From == Elderix.RenvoVik.Properties.Resources.System && n.Text.ToUpper().Contains(Elderix.RenvoVik.Properties.Resources.EmployeeUpdatedSubject.ToUpper())))
                {
                    caseRecord.Subject = Elderix.RenvoVik.Properties.Resources.CallFrom + " " + voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.From];
                }

                // With updateState false the state and its system note are skipped, but
                // DateStateModified is still stamped below.
                if (updateState)
                {
                    caseRecord.State = desiredState.ToString();
                    caseRecord.DateStateModified = DateTime.UtcNow;
                    mCaseIndexController.AddSystemNoteToCaseRecord(caseRecord, noteRecords, jaltaRen.MCC.Server.Common.Models.SystemNoteType.CaseStateUpdated);
                }

                caseRecord.LastMediaType = MediaType.Voice.ToString();
                caseRecord.DateStateModified = DateTime.UtcNow;

                // Agent name and reporting are copied only when LastAgentId parses as a Guid. The
                // same rule applies to the queue fields.
                if (Guid.TryParse(voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.LastAgentId], out Guid lAgentId))
                {
                    caseRecord.LastAgentId = lAgentId;
                    caseRecord.LastAgentName = voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.LastAgentName];
                    caseRecord.LastAgentReporting = voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.LastAgentReporting];
                }

                if (Guid.TryParse(voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.LastQueueId], out Guid lQueueId))
                {
                    caseRecord.LastQueueId = lQueueId;
                    caseRecord.LastQueueName = voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.LastQueueName];
                    caseRecord.LastQueueReporting = voiceProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.LastQueueReporting];
                }

                mCaseIndexController.Update(caseRecord);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Cannot update the properties of case Id {0} for conversation Id {1}, {2}", caseId, conversationId, exception);
            }
        }

        /// <summary>
        /// Moves the case of a connected call to InProgress, with a system note when its state
        /// changes, and records the call's agent and queue on it.
        /// </summary>
        private void UpdateInProgressCase(string caseId, string conversationId, AcdConversation conversation, QueueBase queue)
        {
            // Agent fields are always overwritten from the conversation, while queue fields are
            // written only when a queue is given.
            try
            {
                var caseRecord = new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord(caseId);

                // Because a failed read returns string.Empty, it counts as not InProgress and
                // leads to a state write and a system note.
                if (ReadCaseState(caseId, conversationId) != CaseState.InProgress.ToString())
                {
                    caseRecord.State = CaseState.InProgress.ToString();
                    mCaseIndexController.AddSystemNoteToCaseRecord(caseRecord, mCaseIndexController.GetNestedNotesRecords(caseId), jaltaRen.MCC.Server.Common.Models.SystemNoteType.CaseStateUpdated);
                }

                caseRecord.DateStateModified = DateTime.UtcNow;
                caseRecord.LastMediaType = MediaType.Voice.ToString();
                caseRecord.LastAgentId = conversation.AgentId;
                caseRecord.LastAgentName = conversation.AgentFirstName + " " + conversation.AgentLastName;
                caseRecord.LastAgentReporting = conversation.AgentReporting;

                if (queue != null)
                {
                    // Case records use queue.PKey here, while the voice record overload uses
                    // queue.ID.
                    caseRecord.LastQueueId = queue.PKey;
                    caseRecord.LastQueueReporting = queue.Reporting;
                    caseRecord.LastQueueName = queue.Name;
                }

                mCaseIndexController.Update(caseRecord);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Cannot set case Id {0} in progress for conversation Id {1}, {2}", caseId, conversationId, exception);
            }
        }

        /// <summary>
        /// Writes only when something would change: the last media type is not Voice, or a queue is
        /// given. Either condition alone triggers the Update.
        /// </summary>
        private void UpdateCaseQueues(string caseId, string conversationId, QueueBase queue)
        {
            try
            {
                var updateCaseRecord = false;

                var caseRecord = new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord(caseId);

                // Any stored value other than the Voice name, including null, makes Equals return
                // false and sets the media type.
                var lastMediaType = (string)mCaseIndexController.Read(caseId, jaltaRen.MCC.Server.Common.Models.CasePropertyName.LastMediaType);
                if (!MediaType.Voice.ToString().Equals(lastMediaType))
                {
                    caseRecord.LastMediaType = MediaType.Voice.ToString();
                    updateCaseRecord = true;
                }

                if (queue != null)
                {
                    caseRecord.LastQueueId = queue.PKey;
                    caseRecord.LastQueueReporting = queue.Reporting;
                    caseRecord.LastQueueName = queue.Name;

                    // Existing nested queues are read back with id, reporting and name, so the
                    // list written contains the earlier entries plus any new one.
                    var nestedQueueRecords = jaltaRen.MCC.Server.Common.Util.GetNestedQueueRecords(mCaseIndexController.Read(caseId, new[] { jaltaRen.MCC.Server.Common.Models.NestedQueuePropertyName.Queues_Id, jaltaRen.MCC.Server.Common.Models.NestedQueuePropertyName.Queues_Reporting, jaltaRen.MCC.Server.Common.Models.NestedQueuePropertyName.Queues_Name }));
                    // When the case has no queues yet, a fresh empty list is used so the Add below
                    // has somewhere to go.
                    caseRecord.Queues = nestedQueueRecords.Any() ? nestedQueueRecords : new List<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedQueueRecord>();

                    // Entries are compared by PKey to avoid duplicates. With existing queues A and
                    // B and queue B given, nothing is added, but the record is still updated
                    // because updateCaseRecord becomes true.
                    if (caseRecord.Queues.All(a => a.Id != queue.PKey))
                    {
                        caseRecord.Queues.Add(new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedQueueRecord(queue.PKey, queue.Reporting, queue.Name));
                    }

                    updateCaseRecord = true;
                }

                if (updateCaseRecord)
                {
                    mCaseIndexController.Update(caseRecord);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Cannot update the collection of queues in case Id {0} for conversation Id {1}, exception message: {2}", caseId, conversationId, exception.Message);
            }
        }

        /// <summary>
        /// Resolves the agent and then its employee through the configuration; a lookup that yields
        /// nothing throws, is logged, and nothing is written. LastAgentAction is CONN_OBAGENT for
        /// any outgoing call, even one on hold, otherwise VOICE_HOLD when Held, else VOICE_INCOM.
        /// </summary>
        private void UpdateVoiceConversation(string conversationId, FolderNames desiredFolder, jaltaRen.Application.Data.RealTime.Statistics.AcdConversation acdConversation)
        {
            try
            {
                var mcc5Agent = mConfiguration.GetAgentById(acdConversation.AgentId);
                var voiceIndexController = mVoiceIndexController;
                var voiceRecord = new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord(conversationId)
                {
                    HandlingEmployeeId = mConfiguration.GetEmployeeById(mcc5Agent.EmployeeRefId).ID,
                    LastAgentId = acdConversation.AgentId,
                    LastAgentReporting = acdConversation.AgentReporting,
                    LastEmployeeName = acdConversation.AgentFirstName + " " + acdConversation.AgentLastName,
                    Folder = desiredFolder.ToString(),
                    LastAgentAction = acdConversation.ConversationType == ConversationType.OutgoingCall ? ActionType.CONN_OBAGENT.ToString() : acdConversation.ConversationState == ConversationState.Held ? ActionType.VOICE_HOLD.ToString() : ActionType.VOICE_INCOM.ToString(),
                    LastAgentActionDate = DateTime.UtcNow
                };
                voiceIndexController.Update(voiceRecord);

                Logger.Log(Level.Verbose, "ElasticUpdate - UpdateVoiceConversation - ID: [{0}] - Folder: [{1}]", conversationId, desiredFolder.ToString());
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Cannot update conversation Id {0}, exception message: {1}", conversationId, exception.Message);
            }
        }

        /// <summary>
        /// Always sets the folder; the other fields depend on it. Archive records FailedRouteReason
        /// RecoverDeleted, InQueue stamps VOICE_QUEUE, and Ringing stamps VOICE_RECV or VOICE_REQUE
        /// when isRequeued. Any other folder writes the folder alone.
        /// </summary>
        private void UpdateVoiceConversation(string conversationId, FolderNames desiredFolder, QueueBase queue = null, bool isRequeued = false)
        {
            try
            {
                var voiceRecord = new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord(conversationId)
                {
                    Folder = desiredFolder.ToString()
                };

                switch (desiredFolder)
                {
                    case FolderNames.Archive:
                        voiceRecord.FailedRouteReason = FailedRouteReason.RecoverDeleted.ToString();
                        break;
                    case FolderNames.InQueue:
                        voiceRecord.LastAgentAction = ActionType.VOICE_QUEUE.ToString();
                        voiceRecord.LastAgentActionDate = DateTime.UtcNow;
                        break;
                    case FolderNames.Ringing:
                        voiceRecord.LastAgentAction = !isRequeued ? ActionType.VOICE_RECV.ToString() : ActionType.VOICE_REQUE.ToString();
                        voiceRecord.LastAgentActionDate = DateTime.UtcNow;

                        // The queue is used only in the Ringing branch and in the log line. Here
                        // its ID fills the queue fields.
                        if (queue != null)
                        {
                            voiceRecord.LastQueueId = queue.ID;
                            voiceRecord.LastQueueReporting = queue.Reporting;
                            voiceRecord.LastQueueName = queue.Name;
                        }

                        break;
                }

                mVoiceIndexController.Update(voiceRecord);

                // The log shows the queue's Dialable value, or an empty string when no queue was
                // passed.
                Logger.Log(Level.Verbose, "ElasticUpdate - UpdateVoiceConversation - ID: [{0}] - Folder: [{1}] - Queue: [{2}]", conversationId, desiredFolder.ToString(), queue != null ? queue.Dialable : string.Empty);
            }
            catch (Exception exception)
            {
                // Failures are logged with the message only and swallowed, so the caller carries
                // on.
                Logger.Log(Level.Error, "Cannot update conversation Id {0}, exception message: {1}", conversationId, exception.Message);
            }
        }
    }
}
