/*
 * Turns search-index results and configuration business objects into the application's model
 * objects through overloads of ToModel and a few named converters on a shared partial static
 * class. Each converter builds one new model in an object initializer and copies fields across,
 * passing dates through ToDateTimeOffset and media kinds through ToMediaType. The queue-group
 * converters call ToModel on every member queue and pass the same entity cache down to each call.
 * Optional values are handled case by case: some missing values become empty lists, an empty
 * string, a default type or the current UTC time, and others are copied as they are.
 */
using VariableType = Elderix.DralelioConfig.Models.VariableType;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using VariableModel = Elderix.RenvoVik.Models.VariableModel;
using WorkflowVariableType = Elderix.Routing.Workflow.Common.Variable.VariableType;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
        #region Conversations

        #endregion

        #region Scores

        /// <summary>
        /// Maps a score search hit to a ScoreModel. Only LastQueueName and the two nested
        /// collections get null handling: a null queue name becomes an empty string, and every
        /// other string is copied unchanged, null included.
        /// </summary>
        public static ScoreModel ToModel(this ScoreSearchResultItem item)
        {
            // Creation date comes from DateCreatedUtc, but modification and last-warned dates come
            // from fields without that suffix. All three go through the same ToDateTimeOffset
            // conversion.
            return new ScoreModel
            {
                Id = item.Id,
                SiteId = item.SiteId,
                DateCreated = item.DateCreatedUtc.ToDateTimeOffset(),
                DateModified = item.DateModified.ToDateTimeOffset(),
                ResponseId = item.ResponseId,
                Score = item.Score,
                Likes = item.Likes,
                Reuses = item.Reuses,
                LastWarningReason = item.LastWarningReason,
                LastWarnedBy = item.LastWarnedBy,
                DateLastWarned = item.DateLastWarned.ToDateTimeOffset(),
                FromName = item.FromName,
                Subject = item.Subject,
                CaseId = item.CaseId,
                Media = ToMediaType(item.Media),
                LastAgentId = item.LastAgentId,
                LastAgentName = item.LastAgentName,
                LastAgentReporting = item.LastAgentReporting,
                LastQueueId = item.LastQueueId,
                LastQueueName = item.LastQueueName == null ? string.Empty : item.LastQueueName,
                LastQueueReporting = item.LastQueueReporting,
                Source = item.Source,
                UserNotes = item.UserNotes == null || item.UserNotes.Count == 0 ? new List<UserNoteModel>() : item.UserNotes.Select(n => 
                        new UserNoteModel
                        {
                            Id = n.Id,
                            CustomerText = n.CustomerText,
                            Text = n.Text,
                            From = n.From, 
                            CreatedOn = n.CreatedOnUtc.ToDateTimeOffset(),
                            ModifiedOn = n.ModifiedOnUtc.ToDateTimeOffset()
                        }
                        ).ToList(),
                Contacts = item.Contacts == null || item.Contacts.Count == 0 ? new List<DirectoryEntryModel>() : 
                            item.Contacts.Select(c => new DirectoryEntryModel
                        {
                            Id = c.Id,
                            Name = c.Name,
                            Email = c.Email,
                            Phone = c.Phone,
                            MobilePhone = c.MobilePhone,
                            Extension = c.Extension,
                            Type = DirectoryEntryType.ElasticContact
                        }).ToList(),
                Folder = item.Folder,
                Body = item.Body,
                BodyText = item.BodyText,
                CustomerText = item.CustomerText
            };
        }

        #endregion

        #region Popularity

        /// <summary>
        /// Maps a popularity search hit without any null handling. Each of the four timestamps goes
        /// through ToDateTimeOffset, and the Liked flag and Reuses count are copied as they are.
        /// </summary>
        public static PopularityModel ToModel(this PopularitySearchResultItem item)
        {
            return new PopularityModel
            {
                Id = item.Id,
                SiteId = item.SiteId,
                CreatedOn = item.DateCreatedUtc.ToDateTimeOffset(),
                ModifiedOn = item.DateModified.ToDateTimeOffset(),
                EmployeeId = item.EmployeeId,
                EmployeeName = item.EmployeeName,
                InteractionId = item.InteractionId,
                CaseId = item.CaseId,
                Liked = item.Liked,
                LikedOn = item.DateLiked.ToDateTimeOffset(),
                Reuses = item.Reuses,
                LastReusedOn = item.DateLastReused.ToDateTimeOffset()
            };
        }

        #endregion

        #region Variables

        #endregion


        #region DNIS

        /// <summary>
        /// Copies a DNIS configuration object into DnisModel field by field. ID becomes Id, and the
        /// carrier, subscriber plan, call type and rate reference ids pass through unchanged.
        /// </summary>
        public static DnisModel ToModel(this DNIS item)
        {
            return new DnisModel
            {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                PhoneNumber = item.PhoneNumber,
                MediaServerRefId = item.MediaServerRefId,
                ShortAbandon = item.ShortAbandon,
                ServiceLevel = item.ServiceLevel,
                CarrierPlanRefId = item.CarrierPlanRefId,
                CallTypeRefId = item.CallTypeRefId,
                RateRefId = item.RateRefId,
                SubscriberPlanRefId = item.SubscriberPlanRefId,
                SubscriberPlanCallTypeRefId = item.SubscriberPlanCallTypeRefId,
                SubscriberPlanRateRefId = item.SubscriberPlanRateRefId,
                UseAsDefault = item.UseAsDefault
            };
        }

        #endregion

        #region Data Provider

        /// <summary>
        /// The provider's DatabaseType is assigned straight to Type with no conversion, so both
        /// properties must keep compatible types.
        /// </summary>
        public static DataProviderModel ToModel(this DatabaseProvider item)
        {
            return new DataProviderModel
            {
                Id = item.ID,
                Name = item.Name,
                Type = item.DatabaseType
            };
        }

        #endregion

        #region PromptModel
        /// <summary>
        /// Only the identifier and name of a prompt are carried into the model.
        /// </summary>
        public static PromptModel ToModel(this Prompt item)
        {
            return new PromptModel
            {
                Id = item.ID,
                Name = item.Name
            };
        }


        #endregion

        #region Queues

        /// <summary>
        /// Needs an entity cache because each member queue is converted by
        /// QueueBase.ToModel(entityCache), not by a plain copy. MemberIds is assigned from the
        /// group as well, alongside the converted Members.
        /// </summary>
        public static QueueGroupModel ToModel(this QueueGroup group, IObservableEntityCache entityCache)
        {
            var groupModel = new QueueGroupModel
            {
                Id = group.ID,
                Name = group.Name,
                Reporting = group.Reporting,
                MemberIds = group.MemberIds
            };

            // ToList runs the conversion once, so the model holds a finished list rather than a
            // deferred query that would convert the queues again on every enumeration. LINQ Select
            // throws ArgumentNullException when Members is null, so the group must come with a
            // members collection.
            var collection = group.Members.Select<QueueBase, QueueModel>(item =>
                item.ToModel(entityCache)).ToList();

            groupModel.Members = collection;

            return groupModel;
        }

        /// <summary>
        /// Builds a MediaGroupModel from the same QueueGroup. Unlike ToModel it does not set
        /// MemberIds, so only the converted Members describe the group's queues.
        /// </summary>
        public static MediaGroupModel ToMediaGroupModel(this QueueGroup group, IObservableEntityCache entityCache)
        {
            var groupModel = new MediaGroupModel
            {
                Id = group.ID,
                Name = group.Name,
                Reporting = group.Reporting
            };

            // Each member is converted with the same cache and the result is materialized at once,
            // as in ToModel above.
            groupModel.Members = group.Members.Select<QueueBase, QueueModel>(item =>
                item.ToModel(entityCache)).ToList();

            return groupModel;
        }

        #endregion

        #region Agent Groups

        /// <summary>
        /// Maps an agent group and renames the five IsEnabledFor* media flags to Is*Enabled. For
        /// example, IsEnabledForSMS feeds IsSmsEnabled.
        /// </summary>
        public static AgentGroupModel ToModel(this AgentGroup item)
        {
            return new AgentGroupModel {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                IsChatEnabled = item.IsEnabledForChat,
                IsEmailEnabled = item.IsEnabledForEmail,
                IsSmsEnabled = item.IsEnabledForSMS,
                IsVoiceEnabled = item.IsEnabledForVoice,
                IsOpenMediaEnabled = item.IsEnabledForOpenMedia
            };
        }

        #endregion

        #region Agents

        #endregion

        #region Extensions

        /// <summary>
        /// The media kind is derived from MediaServerType through the ToMediaType extension. The
        /// remaining fields, including the MITAI and ACD flags, are copied directly.
        /// </summary>
        public static ExtensionModel ToModel(this Extension item)
        {
            return new ExtensionModel
            {
                Id = item.ID,
                Name = item.Name,
                MediaServerRefId = item.MediaServerRefId,
                Reporting = item.Reporting,
                MediaType = item.MediaServerType.ToMediaType(),
                IsMitaiEnabled = item.IsMitaiEnabled,
                AcdEnabled = item.AcdEnabled
            };
        }

        #endregion

        #region Directory

        /// <summary>
        /// Maps a configuration Contact to ContactModel. The identifier is turned into a string,
        /// SMSNumber fills MobilePhone and Type is always the literal "Contact". IsPersonal is true
        /// only when FKUser holds a key other than Guid.Empty.
        /// </summary>
        public static ContactModel ToModel(this Contact item)
        {
            return new ContactModel
            {
                Id = item.ID.ToString(),
                Name = item.Name,
                Phone = item.PhoneNumber,
                MobilePhone = item.SMSNumber,
                Email = item.EmailAddress,
                Type = "Contact",
                IsPersonal = (item.FKUser != Guid.Empty)
            };
        }

        /// <summary>
        /// Creates a new instance of a <see cref="DirectoryEntryModel"/> from an Elasticsearch index <see cref="ContactRecord"/>.
        /// </summary>
        /// <param name="item">The <see cref="ContactRecord"/> instance on which the method is invoked.</param>
        /// <returns>
        /// An initialized <see cref="DirectoryEntryModel"/>.
        /// </returns>
        public static DirectoryEntryModel ToModel(this ContactRecord item)
        {
            // Only this contact converter fills SiteId, Custom and the dates. A missing SiteKey
            // becomes Guid.Empty. Missing DateCreated or DateModified values are replaced with
            // DateTime.UtcNow at conversion time, so converting the same record twice can give
            // different timestamps.
            var model = new DirectoryEntryModel
            {
                Id = item.Id,
                SiteId = item.SiteKey ?? Guid.Empty,
                Name = item.Name,
                Email = item.Email,
                Phone = item.Phone,
                MobilePhone = item.MobilePhone,
                Type = DirectoryEntryType.ElasticContact,
                Custom = (Dictionary<string, object>)item.Custom.ToStringKeyDictionary(),
                CreatedOn = (item.DateCreated ?? DateTime.UtcNow).ToDateTimeOffset(),
                ModifiedOn = (item.DateModified ?? DateTime.UtcNow).ToDateTimeOffset(),
                Extension = item.Extension
            };

            return model;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="DirectoryEntryModel"/> from an Elasticsearch <see cref="NestedContactRecord"/>.
        /// </summary>
        /// <param name="item">The <see cref="NestedContactRecord"/> instance on which the method is invoked.</param>
        /// <returns>
        /// An initialized <see cref="DirectoryEntryModel"/>.
        /// </returns>
        public static DirectoryEntryModel ToModel(this NestedContactRecord item)
        {
            // A nested record carries only contact details, so SiteId, Custom and the dates keep
            // whatever DirectoryEntryModel gives them by default. Type is fixed to ElasticContact.
            var model = new DirectoryEntryModel 
            { 
                Id = item.Id, 
                Name = item.Name, 
                Phone = item.Phone, 
                MobilePhone = item.MobilePhone, 
                Email = item.Email, 
                Extension = item.Extension, 
                Type = DirectoryEntryType.ElasticContact 
            };

            return model;
        }

        /// <summary>
        /// Creates an instance of a DirectoryEntryModel from a NestedDirectoryRecord.
        /// </summary>
        /// <param name="item">The <see cref="NestedDirectoryRecord"/> instance on which the method is invoked.</param>
        /// <returns>
        /// An initialized <see cref="DirectoryEntryModel"/>.
        /// </returns>
        public static DirectoryEntryModel ToModel(this NestedDirectoryRecord item)
        {
            // Unlike the nested contact converter, this one does not copy an extension. A null
            // Type is mapped to ADUser without calling ToDirectoryEntryType. A non-null Type is
            // converted by ToDirectoryEntryType, with ADUser passed as its argument.
            return new DirectoryEntryModel
            {
                Id = item.Id,
                Name = item.Name,
                Phone = item.Phone,
                MobilePhone = item.MobilePhone,
                Email = item.Email,
                Type = item.Type == null
                    ? DirectoryEntryType.ADUser
                    : item.Type.ToDirectoryEntryType(DirectoryEntryType.ADUser),
            };
        }

        #endregion
    }
}
