/*
 * Turns stored index records (notes, cases, popularity entries, reply templates, voice and message
 * conversations) and configuration objects into API model objects through extension methods. It
 * also provides string-to-enum parsers that log a warning and return a fixed fallback instead of
 * throwing. The case and reply-template converters call the nested-record converters to build
 * their child lists. The conversation converters take the result of a generic ToModel and add the
 * fields specific to their record type. The only state used is the logger and, for one overload,
 * an entity cache supplied by the caller.
 */
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Storage.Common.Models;
using reg = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Copies a nested note field for field, converting both timestamps to DateTimeOffset;
        /// CaseRecord.ToModel uses it for each entry of its Notes list.
        /// </summary>
        public static NoteModel ToModel(this reg.NestedNoteRecord item)
        {
            return new NoteModel
            {
                Id = item.Id,
                Text = item.Text,
                From = item.From,
                CreatedOn = item.CreatedOn.ToDateTimeOffset(),
                ModifiedOn = item.ModifiedOn.ToDateTimeOffset()
            };
        }

        /// <summary>
        /// Same as the note converter but also carries CustomerText; used for a case's UserNotes
        /// list.
        /// </summary>
        public static UserNoteModel ToModel(this reg.NestedUserNoteRecord item)
        {
            return new UserNoteModel
            {
                Id = item.Id,
                CustomerText = item.CustomerText,
                Text = item.Text,
                From = item.From,
                CreatedOn = item.CreatedOn.ToDateTimeOffset(),
                ModifiedOn = item.ModifiedOn.ToDateTimeOffset()
            };
        }

        public static MediaTypeModel ToModel(this reg.NestedMediaTypeRecord item)
        {
            return new MediaTypeModel
            {
                MediaType = item.MediaType
            };
        }

        /// <summary>
        /// Builds a queue model without a MediaType, unlike the search-result overload further
        /// down, which looks the media type up in the entity cache.
        /// </summary>
        public static QueueModel ToModel(this reg.NestedQueueRecord item)
        {
            return new QueueModel
            {
                Id = item.Id,
                Reporting = item.Reporting,
                Name = item.Name
            };
        }

        /// <summary>
        /// Adds LastAssignedToCaseOn to the plain id, reporting and name fields so callers can see
        /// when the agent last took the case.
        /// </summary>
        public static ExtendedAgentModel ToModel(this reg.NestedAgentRecord item)
        {
            return new ExtendedAgentModel
            {
                Id = item.Id,
                Reporting = item.Reporting,
                Name = item.Name,
                LastAssignedToCaseOn = item.LastAssignedToCaseOn.ToDateTimeOffset()
            };
        }

        /// <summary>
        /// Builds a CaseModel with defaults for missing stored values. A null SiteKey becomes
        /// Guid.Empty. A missing creation date becomes the current UTC time. ModifiedOn falls back
        /// to DateCreated and then to now, so a record with only DateCreated gets the same value
        /// for both. A missing Suggestable flag counts as true, and the State string goes through
        /// ToCaseState, so an unknown state becomes Pending.
        /// </summary>
        public static CaseModel ToModel(this reg.CaseRecord item)
        {
            // Each child collection that is null or empty becomes a new empty list and otherwise
            // is converted item by item, so consumers never see a null list on the model.
            var result = new CaseModel
            {
                Id = item.Id,
                SiteId = item.SiteKey ?? Guid.Empty,
                State = item.State.ToCaseState(),
                Subject = item.Subject,
                LastMediaType = item.LastMediaType.ToMediaType(),
                LastQueueName = item.LastQueueName,
                LastQueueId = item.LastQueueId,
                LastQueueReporting = item.LastQueueReporting,
                LastAgentName = item.LastAgentName,
                LastAgentId = item.LastAgentId,
                LastAgentReporting = item.LastAgentReporting,
                CreatedOn = (item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                ModifiedOn = (item.DateModified ?? item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                WasReopened = item.WasReopened,
                Notes = (item.Notes == null || item.Notes.Count == 0
                    ? new List<NoteModel>() : item.Notes.Select(n => n.ToModel()).ToList()),
                UserNotes = (item.UserNotes == null || item.UserNotes.Count == 0
                    ? new List<UserNoteModel>() : item.UserNotes.Select(n => n.ToModel()).ToList()),
                Contacts = (item.Contacts == null || item.Contacts.Count == 0
                    ? new List<DirectoryEntryModel>() : item.Contacts.Select(c => c.ToModel()).ToList()),
                Directory = (item.Directory == null || item.Directory.Count == 0
                    ? new List<DirectoryEntryModel>() : item.Directory.Select(d => d.ToModel()).ToList()),
                MediaTypes = (item.MediaTypes == null || item.MediaTypes.Count == 0
                    ? new List<MediaTypeModel>() : item.MediaTypes.Select(m => m.ToModel()).ToList()),
                Queues = (item.Queues == null || item.Queues.Count == 0
                    ? new List<QueueModel>() : item.Queues.Select(q => q.ToModel()).ToList()),
                Agents = (item.Agents == null || item.Agents.Count == 0
                    ? new List<ExtendedAgentModel>() : item.Agents.Select(a => a.ToModel()).ToList()),
                AgentIdToNotify = item.AgentIdToNotify,
                Likes = item.Likes,
                Reuses = item.Reuses,
                Suggestable = item.Suggestable ?? true,
                LastWarningReason = item.LastWarningReason,
                LastWarnedBy = item.LastWarnedBy,
                GlobalReplyTemplateId = item.GlobalReplyTemplateId
            };

            // These optional dates are assigned only when the record has them; otherwise the model
            // keeps its own default instead of getting a made-up timestamp.
            if (item.DateStateModified.HasValue) result.StateModifiedOn = item.DateStateModified.Value.ToDateTimeOffset();
            if (item.NotificationDateTime.HasValue) result.NotificationDateTime = item.NotificationDateTime.Value.ToDateTimeOffset();
            if (item.DateClosed.HasValue) result.ClosedOn = item.DateClosed.Value.ToDateTimeOffset();
            if (item.DateLastWarned.HasValue) result.LastWarnedOn = item.DateLastWarned.Value.ToDateTimeOffset();

            return result;
        }

        /// <summary>
        /// Uses the same SiteKey and created/modified fallbacks as the case converter, so a record
        /// with no dates at all gets the current UTC time for both.
        /// </summary>
        public static PopularityModel ToModel(this reg.PopularityRecord item)
        {
            var result = new PopularityModel
            {
                Id = item.Id,
                SiteId = item.SiteKey ?? Guid.Empty,
                CreatedOn = (item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                ModifiedOn = (item.DateModified ?? item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                EmployeeId = item.EmployeeId,
                EmployeeName = item.EmployeeName,
                InteractionId = item.InteractionId,
                CaseId = item.CaseId,
                Liked = item.Liked,
                Reuses = item.Reuses
            };

            // The liked and last-reused times are set only when stored, so a record that was never
            // liked keeps LikedOn at the model's default.
            if (item.DateLiked.HasValue) result.LikedOn = item.DateLiked.Value.ToDateTimeOffset();
            if (item.DateLastReused.HasValue) result.LastReusedOn = item.DateLastReused.Value.ToDateTimeOffset();

            return result;
        }

        /// <summary>
        /// Converts a stored reply template. Its queues go through the nested queue converter, so
        /// they carry no media type, and a null or empty queue list becomes an empty list.
        /// </summary>
        public static GlobalReplyTemplateModel ToModel(this reg.ReplyTemplateRecord item)
        {
            return new GlobalReplyTemplateModel
            {
                Id = item.Id,
                SiteId = item.SiteKey ?? Guid.Empty,
                CreatedOn = (item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                ModifiedOn = (item.DateModified ?? item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                CustomerText = item.CustomerText,
                Template = item.Template,
                TemplateText = item.TemplateText,
                Media = item.Media,
                Tags = item.Tags,
                Queues = (item.Queues == null || item.Queues.Count == 0
                    ? new List<QueueModel>() : item.Queues.Select(q => q.ToModel()).ToList())
            };
        }

        /// <summary>
        /// Builds a reply template from a search hit and fills in queue media types from the entity
        /// cache. SiteId and the dates are copied without fallbacks, unlike the stored-record
        /// overload.
        /// </summary>
        public static GlobalReplyTemplateModel ToModel(this ReplyTemplateSearchResultItem item, IObservableEntityCache entityCache)
        {
            var result = new GlobalReplyTemplateModel
            {
                Id = item.Id,
                SiteId = item.SiteId,
                CreatedOn = item.DateCreatedUtc.ToDateTimeOffset(),
                ModifiedOn = item.DateModified.ToDateTimeOffset(),
                CustomerText = item.CustomerText,
                Template = item.Template,
                TemplateText = item.TemplateText,
                Media = item.Media,
                Tags = item.Tags,
                Queues = new List<QueueModel>()
            };

            // A null queue list on the hit leaves the model with the empty list created above.
            if (item.Queues != null)
            {
                foreach (var iq in item.Queues)
                {
                    // The cache lookup by queue id supplies the media server type, which the
                    // search hit does not carry.
                    var q = entityCache.GetDevice<QueueBase>(iq.Id);
                    // Queues that the cache does not know are dropped, so the model can list fewer
                    // queues than the hit. For example, a hit with three queues where one id is
                    // absent from the cache yields two.
                    if (q != null)
                    {
                        var addme = new QueueModel { Id = iq.Id, Reporting = iq.Reporting, Name = iq.Name, MediaType = q.MediaServerType.ToMediaType() };
                        result.Queues.Add(addme);
                    }
                }
            }

            return result;
        }

        public static AggregationResultModel ToModel(this AggregationResultItem item)
        {
            return new AggregationResultModel
            {
                Key = item.Key,
                Count = item.Count
            };
        }

        /// <summary>
        /// Parses case-insensitively, so "aduser" matches ADUser. Enum.TryParse also accepts
        /// numeric strings such as "99" and comma-joined names, which is why IsDefined is checked
        /// afterwards. Such values, unknown names and null all log a warning and return
        /// defaultValue.
        /// </summary>
        public static DirectoryEntryType ToDirectoryEntryType(this string type, DirectoryEntryType defaultValue = DirectoryEntryType.ADUser)
        {
            if (Enum.TryParse(type, true, out DirectoryEntryType result))
            {
                if (Enum.IsDefined(typeof(DirectoryEntryType), result)) return result;
                // Reached when the text parsed but to a value with no named member, for example a
                // bare number that is outside the enum.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not an underlying value of the DirectoryEntryType enumeration... returning '{1}' as a fallback", type, Enum.GetName(typeof(DirectoryEntryType), defaultValue)));
            }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not a member of the DirectoryEntryType enumeration... returning '{1}' as a fallback", type, Enum.GetName(typeof(DirectoryEntryType), defaultValue)));
            }
            return defaultValue;
        }

        /// <summary>
        /// Same parsing rules as ToDirectoryEntryType, but the fallback is fixed to
        /// CaseState.Pending. CaseRecord.ToModel relies on this so that any stored state string
        /// still yields a state.
        /// </summary>
        public static CaseState ToCaseState(this string state)
        {
            if (Enum.TryParse(state, true, out CaseState result))
            {
                if (Enum.IsDefined(typeof(CaseState), result)) return result;
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not an underlying value of the CaseState enumeration... returning 'CaseState.Pending' as a fallback", state));
            }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not a member of the CaseState enumeration... returning 'CaseState.Pending' as a fallback", state));
            }
            return CaseState.Pending;
        }

        /// <summary>
        /// Adds only the recording location to the generic conversation conversion.
        /// </summary>
        public static ConversationModel ToModel(this reg.VoiceRecord item)
        {
            var result = item.ToModel<VoicePropertyName>();
            result.CallRecordingUrl = item.CallRecording;
            return result;
        }

        /// <summary>
        /// Adds the message-specific fields to the generic conversation result. Cc and Bcc are
        /// rebuilt from the separate address and name strings.
        /// </summary>
        public static ConversationModel ToModel(this reg.MsgRecord item)
        {
            var result = item.ToModel<PropertyName>();
            result.Body = item.Body;
            result.Cc = GetRecipientListFromAddressesAndNames(item.CcAddresses, item.CcNames);
            result.Bcc = GetRecipientListFromAddressesAndNames(item.BccAddresses, item.BccNames);
            result.OriginSmtpRefId = item.SmtpId;
            result.Attachments = GetAttachmentNames(item);
            result.OriginalMessageIdForwardingFrom = item.OriginalMessageIdForwardingFrom;
            // Formats as two-digit month followed by four-digit year, so the seventh month of a
            // year gives "07" plus the year. A missing creation date uses the current UTC time.
            result.MonthYearCreated = (item.DateCreated ?? DateTime.UtcNow).ToString("MMyyyy");
            result.Likes = item.Likes;
            result.Reuses = item.Reuses;
            result.Suggestable = item.Suggestable;
            result.LastWarningReason = item.LastWarningReason;
            result.LastWarnedBy = item.LastWarnedBy;
            result.GlobalReplyTemplateId = item.GlobalReplyTemplateId;
            // LastWarnedOn is set only when the record has a warning date.
            if (item.DateLastWarned.HasValue)
                result.LastWarnedOn = item.DateLastWarned.Value.ToDateTimeOffset();
            return result;
        }

        /// <summary>
        /// Pairs the semicolon-separated addresses and names by position, with the address count
        /// driving the loop. Both arguments must be non-null, and names must split into at least as
        /// many parts as addresses. For example, addresses "x;y" and names "Ann;" give "Ann
        /// &lt;x&gt;; y". Entry 0 has both parts, and entry 1 has a blank name, so only its address
        /// is written.
        /// </summary>
        public static string GetRecipientListFromAddressesAndNames(string addresses, string names)
        {
            var recipients = new StringBuilder();
            string[] csAddresses = addresses.Split(';');
            string[] csNames = names.Split(';');
            for (int i = 0; i < csAddresses.Length; i++)
            {
                // A blank address writes just the name, and a blank name writes just the address.
                // If both are blank, an empty name is appended, leaving an empty slot between
                // separators.
                if (string.IsNullOrWhiteSpace(csAddresses[i]))
                    recipients.Append(csNames[i]);
                else if (string.IsNullOrWhiteSpace(csNames[i]))
                    recipients.Append(csAddresses[i]);
                else
                {
                    recipients.Append(csNames[i]);
                    recipients.Append(" <");
                    recipients.Append(csAddresses[i]);
                    recipients.Append(">");
                }
                // The separator goes only between entries, so the result never ends with "; ".
                if (i != csAddresses.Length - 1)
                    recipients.Append("; ");
            }

            return recipients.ToString();
        }

        /// <summary>
        /// Null or whitespace input returns ActionType.None without logging. Other unparseable or
        /// undefined values log a warning and also return None.
        /// </summary>
        public static ActionType ToLastAgentAction(this string actionType)
        {
            if (!string.IsNullOrWhiteSpace(actionType))
            {
                if (Enum.TryParse(actionType, true, out ActionType result))
                {
                    if (Enum.IsDefined(typeof(ActionType), result)) return result;
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not an underlying value of the ActionType enumeration... returning 'ActionType.None' as a fallback", actionType));
                }
                else
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not a member of the ActionType enumeration... returning 'ActionType.None' as a fallback", actionType));
                }
            }
            return ActionType.None;
        }

        /// <summary>
        /// Unlike ToLastAgentAction, this has no blank-input check, so a null or empty reason also
        /// logs a warning before falling back to None.
        /// </summary>
        public static FailedRouteReason ToFailedRouteReason(this string reason)
        {
            if (Enum.TryParse(reason, true, out FailedRouteReason result))
            {
                if (Enum.IsDefined(typeof(FailedRouteReason), result)) return result;
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not an underlying value of the FailedRouteReason enumeration... returning 'FailedRouteReason.None' as a fallback", reason));
            }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, string.Format("{0} is not a member of the FailedRouteReason enumeration... returning 'FailedRouteReason.None' as a fallback", reason));
            }
            return FailedRouteReason.None;
        }

        /// <summary>
        /// The agent's media type comes from its MediaServerType.
        /// </summary>
        public static MediaDeviceModel ToMediaDeviceModel(this Agent device)
        {
            return new MediaDeviceModel
            {
                Id = device.ID,
                Reporting = device.Reporting,
                MediaType = device.MediaServerType.ToMediaType()
            };
        }

        /// <summary>
        /// Group members take their media type from NodeType rather than from a media server type.
        /// </summary>
        public static MediaDeviceModel ToMediaDeviceModel(this AgentGroupMember device)
        {
            return new MediaDeviceModel
            {
                Id = device.ID,
                Reporting = device.Reporting,
                MediaType = device.NodeType.ToMediaType()
            };
        }

        /// <summary>
        /// An empty CategoryPath becomes the root path "/". EmployeeRefId is copied only when it is
        /// not Guid.Empty, so an unset employee reference keeps the model's default.
        /// </summary>
        public static AccountCodeModel ToModel(this AccountCode item)
        {
            var result = new AccountCodeModel
            {
                Name = item.Name,
                Id = item.ID,
                Reporting = item.Reporting,
                IsClassificationCode = item.IsClassificationCodeEnabled,
                Path = string.IsNullOrEmpty(item.CategoryPath) ? "/" : item.CategoryPath
            };
            if (item.EmployeeRefId != Guid.Empty)
                result.EmployeeRefId = item.EmployeeRefId;
            return result;
        }
    }
}
