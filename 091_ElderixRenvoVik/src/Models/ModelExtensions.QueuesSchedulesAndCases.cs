/*
 * Converts queue members, queues, business schedules and case search results from the
 * configuration and storage types into the view models of this namespace. The two queue
 * conversions ask the entity cache for a current name and fall back to the name stored on the item
 * when the cache has none. The schedule conversion turns each day's stored interval keys into
 * display labels using tables held by LookUpManager, and collects that schedule's exclusion days.
 * The case conversion copies fields directly, turns dates and enums through helper extensions, and
 * flattens nested collections into lists of new model objects.
 */
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Every field is copied straight from the member except Name, which is the only value the
        /// cache affects; entityCache must be non-null because GetDevice is called on it
        /// unconditionally.
        /// </summary>
        public static QueueMemberModel ToModel(this QueueMember item, IObservableEntityCache entityCache)
        {
            // The lookup is keyed by MemberRefId; when it returns null, the Name stored on the
            // member is used instead of the agent group's name.
            var agentGroup = entityCache.GetDevice<AgentGroup>(item.MemberRefId);
            return new QueueMemberModel
            {
                Id = item.ID,
                Name = agentGroup != null ? agentGroup.Name : item.Name,
                Reporting = item.Reporting,
                MediaServerRefId = item.MemberMediaServerRefId,
                MediaType = item.NodeType.ToMediaType(),
                MemberRefId = item.MemberRefId,
                QueueRefId = item.QueueRefId,
                SiteRefId = item.SiteRefId,
                QueueMediaServerRefId = item.QueueMediaServerRefId,
                QueueName = item.QueueName,
                MemberType = item.MemberType,
                QueueReporting = item.QueueReporting,
                AnswerByPosition = item.AnswerByPosition,
                OverflowTime = item.OverflowTime,
                PredictiveOverflowAverageCallTime = item.PredictiveOverflowAverageCallTime,
                SkillPriority = item.SkillPriority,
                ExistsOnPBX = item.ExistsOnPBX
            };
        }

        /// <summary>
        /// Works the same way as the member conversion: only the MediaServer display name comes
        /// from the cache, and the MediaServerName stored on the queue is used when
        /// GetMediaServerById returns null.
        /// </summary>
        public static QueueModel ToModel(this QueueBase item, IObservableEntityCache entityCache)
        {
            var mediaServer = GetMediaServerById(entityCache, item.MediaServerRefId);
            return new QueueModel
            {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                Dialable = item.Dialable,
                MediaType = item.MediaServerType.ToMediaType(),
                MediaServer = mediaServer != null ? mediaServer.Name : item.MediaServerName,
                MediaServerRefId = item.MediaServerRefId,
                IsClassificationCodeEnabled = item.IsClassificationCodeEnabled,
                GenerateStatsDuringBusinessHoursOnly = item.GenerateStatsDuringBusinessHoursOnly,
                BusinessHoursRefId = item.BusinessHoursRefId,
                ServiceLevel = item.ServiceLevel,
                IsRealTime = item.IsRealTime
            };
        }

        public static BusinessScheduleModel ToModel(this BusinessSchedule schedule)
        {
            // Each day keeps both the raw interval key (the ...Interval properties) and its label
            // from the 15-minute tables. If a key has no entry in its table, GetStartTime or
            // GetEndTime returns a default pair, so the label is null and no exception is thrown.
            // For example, a stored SunStartTime of 36 with no table entry gives SunStartTime null
            // and SunStartTimeInterval 36.
            var businessSchedule = new BusinessScheduleModel
            {
                IsSunDisabled = schedule.IsSunDisabled,
                IsMonDisabled = schedule.IsMonDisabled,
                IsTuesDisabled = schedule.IsTuesDisabled,
                IsWedDisabled = schedule.IsWedDisabled,
                IsThursDisabled = schedule.IsThursDisabled,
                IsFriDisabled = schedule.IsFriDisabled,
                IsSatDisabled = schedule.IsSatDisabled,
                SunStartTime = GetStartTime(schedule.SunStartTime).Value,
                MonStartTime = GetStartTime(schedule.MonStartTime).Value,
                TuesStartTime = GetStartTime(schedule.TuesStartTime).Value,
                WedStartTime = GetStartTime(schedule.WedStartTime).Value,
                ThursStartTime = GetStartTime(schedule.ThursStartTime).Value,
                FriStartTime = GetStartTime(schedule.FriStartTime).Value,
                SatStartTime = GetStartTime(schedule.SatStartTime).Value,
                SunEndTime = GetEndTime(schedule.SunEndTime).Value,
                MonEndTime = GetEndTime(schedule.MonEndTime).Value,
                TuesEndTime = GetEndTime(schedule.TuesEndTime).Value,
                WedEndTime = GetEndTime(schedule.WedEndTime).Value,
                ThursEndTime = GetEndTime(schedule.ThursEndTime).Value,
                FriEndTime = GetEndTime(schedule.FriEndTime).Value,
                SatEndTime = GetEndTime(schedule.SatEndTime).Value,
                SunStartTimeInterval = schedule.SunStartTime,
                MonStartTimeInterval = schedule.MonStartTime,
                TuesStartTimeInterval = schedule.TuesStartTime,
                WedStartTimeInterval = schedule.WedStartTime,
                ThursStartTimeInterval = schedule.ThursStartTime,
                FriStartTimeInterval = schedule.FriStartTime,
                SatStartTimeInterval = schedule.SatStartTime,
                SunEndTimeInterval = schedule.SunEndTime,
                MonEndTimeInterval = schedule.MonEndTime,
                TuesEndTimeInterval = schedule.TuesEndTime,
                WedEndTimeInterval = schedule.WedEndTime,
                ThursEndTimeInterval = schedule.ThursEndTime,
                FriEndTimeInterval = schedule.FriEndTime,
                SatEndTimeInterval = schedule.SatEndTime
            };

            // An empty Guid means the schedule has no exclusion list, and ExcludedDays is then
            // left as the model initialises it.
            if (schedule.ScheduleExclusionDaysListRefId != Guid.Empty)
            {
                List<String> excludedDays = new List<string>();
                // The whole ScheduleExclusionDays lookup is scanned on every call and filtered by
                // list id, so the cost grows with the total number of exclusion days across all
                // schedules.
                foreach (IEntity item in LookUpManager.ScheduleExclusionDays)
                {
                    // This is a direct cast, so an entry of any other type in this lookup throws
                    // InvalidCastException rather than being skipped.
                    var exclusionDay = (ScheduleExclusionDay)item;
                    if (exclusionDay.ScheduleExclusionDaysListRefId == schedule.ScheduleExclusionDaysListRefId)
                    {
                        // ToShortDateString formats with the current thread culture, so the same
                        // date can produce different strings on servers with different culture
                        // settings.
                        excludedDays.Add(exclusionDay.ExcludeDay.ToShortDateString());
                    }
                }

                // When the list id is set but no day matches it, an empty sequence is assigned
                // rather than null.
                businessSchedule.ExcludedDays = excludedDays.AsEnumerable();
            }

            return businessSchedule;
        }
        /// <summary>
        /// Returns the first pair whose key equals the interval. When none matches it returns
        /// default(KeyValuePair&lt;int, string&gt;), with key 0 and a null value, so callers
        /// reading .Value get null.
        /// </summary>
        private static KeyValuePair<int, string> GetStartTime(int startTimeInterval)
        {
            // Only the key is compared, so if the table holds duplicate keys the earliest entry
            // wins.
            return LookUpManager.StartTime15MinIntervals.FirstOrDefault(c => c.Key == startTimeInterval);
        }
        /// <summary>
        /// This is the end-time counterpart of GetStartTime and reads EndTime15MinIntervals. The
        /// two tables are separate, so the same interval number can map to different labels for a
        /// start time and an end time.
        /// </summary>
        private static KeyValuePair<int, string> GetEndTime(int endtTimeInterval)
        {
            return LookUpManager.EndTime15MinIntervals.FirstOrDefault(c => c.Key == endtTimeInterval);
        }

        /// <summary>
        /// State is converted through its enum name text with ToString and then ToCaseState, so it
        /// relies on the two enums having matching member names rather than matching numeric
        /// values.
        /// </summary>
        public static CaseModel ToModel(this CaseSearchResultItem item)
        {
            // Each nested collection that is null or empty becomes a new empty list, so every list
            // on the returned model is non-null. Contacts are tagged ElasticContact and copy
            // Extension, while Directory entries are tagged ADUser and leave Extension unset.
            // Queues carry only Id, Reporting and Name, so the other QueueModel fields keep their
            // defaults. The lists are built eagerly with ToList and do not stay linked to the
            // source collections.
            return new CaseModel
            {
                Id = item.Id,
                SiteId = item.SiteId,
                State = item.State.ToString().ToCaseState(),
                Subject = item.Subject,
                LastMediaType = item.LastMediaType.ToMediaType(),
                LastQueueName = item.LastQueueName,
                LastQueueId = item.LastQueueId,
                LastQueueReporting = item.LastQueueReporting,
                LastAgentName = item.LastAgentName,
                LastAgentId = item.LastAgentId,
                LastAgentReporting = item.LastAgentReporting,
                CreatedOn = item.DateCreatedUtc.ToDateTimeOffset(),
                ModifiedOn = item.DateModified.ToDateTimeOffset(),
                ClosedOn = item.DateClosedUtc.ToDateTimeOffset(),
                WasReopened = item.WasReopened,
                Notes = item.Notes == null || item.Notes.Count == 0
                    ? new List<NoteModel>()
                    : item.Notes.Select(n => new NoteModel
                    {
                        Id = n.Id,
                        Text = n.Text,
                        From = n.From,
                        CreatedOn = n.CreatedOnUtc.ToDateTimeOffset(),
                        ModifiedOn = n.ModifiedOnUtc.ToDateTimeOffset()
                    }).ToList(),
                UserNotes = item.UserNotes == null || item.UserNotes.Count == 0
                    ? new List<UserNoteModel>()
                    : item.UserNotes.Select(n => new UserNoteModel
                    {
                        Id = n.Id,
                        CustomerText = n.CustomerText,
                        Text = n.Text,
                        From = n.From,
                        CreatedOn = n.CreatedOnUtc.ToDateTimeOffset(),
                        ModifiedOn = n.ModifiedOnUtc.ToDateTimeOffset()
                    }).ToList(),
                Contacts = item.Contacts == null || item.Contacts.Count == 0
                    ? new List<DirectoryEntryModel>()
                    : item.Contacts.Select(contact => new DirectoryEntryModel
                    {
                        Id = contact.Id,
                        Name = contact.Name,
                        Phone = contact.Phone,
                        MobilePhone = contact.MobilePhone,
                        Email = contact.Email,
                        Extension = contact.Extension,
                        Type = DirectoryEntryType.ElasticContact
                    }).ToList(),
                Directory = item.Directory == null || item.Directory.Count == 0
                    ? new List<DirectoryEntryModel>()
                    : item.Directory.Select(d => new DirectoryEntryModel
                    {
                        Id = d.Id,
                        Name = d.Name,
                        Phone = d.Phone,
                        MobilePhone = d.MobilePhone,
                        Email = d.Email,
                        Type = DirectoryEntryType.ADUser
                    }).ToList(),
                MediaTypes = item.MediaTypes == null || item.MediaTypes.Count == 0
                    ? new List<MediaTypeModel>()
                    : item.MediaTypes.Select(n => new MediaTypeModel
                    {
                        MediaType = n.MediaType
                    }).ToList(),
                Queues = item.Queues == null || item.Queues.Count == 0
                    ? new List<QueueModel>()
                    : item.Queues.Select(q => new QueueModel
                    {
                        Id = q.Id,
                        Reporting = q.Reporting,
                        Name = q.Name
                    }).ToList(),
                Agents = item.Agents == null || item.Agents.Count == 0
                    ? new List<ExtendedAgentModel>()
                    : item.Agents.Select(a => new ExtendedAgentModel
                    {
                        Id = a.Id,
                        Reporting = a.Reporting,
                        Name = a.Name,
                        LastAssignedToCaseOn = (DateTimeOffset)a.LastAssignedToCaseOnUtc
                    }).ToList(),
                AgentIdToNotify = item.AgentIdToNotify,
                NotificationDateTime = item.NotificationDateTime.ToDateTimeOffset(),
                StateModifiedOn = item.DateStateModified.ToDateTimeOffset(),
                Likes = item.Likes,
                Reuses = item.Reuses,
                Suggestable = item.Suggestable,
                LastWarningReason = item.LastWarningReason,
                LastWarnedBy = item.LastWarnedBy,
                LastWarnedOn = item.DateLastWarned.ToDateTimeOffset(),
                GlobalReplyTemplateId = item.GlobalReplyTemplateId
            };
        }
    }
}
