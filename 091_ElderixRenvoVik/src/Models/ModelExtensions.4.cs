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

        /// <summary>
        /// Builds a conversation from a message-store search hit. The variables list decides which
        /// item variables show as supplemental details and what display names they get.
        /// </summary>
        public static ConversationModel ToModel(this SearchResultsItem item, List<CallVariable> variables)
        {
            var fromValue = item.From;
            var fromName = string.Empty;
            var fromAddress = fromValue;
            try
            {
                // Only a value holding both " <" and ">" is split, so a bare address keeps an
                // empty FromName and the whole From value as FromAddress.
                if (fromValue.Contains(" <") && fromValue.Contains(">"))
                {
                    // handle case where it is in the format FromName <FromAddress>
                    string[] fromSplit = fromValue.Split('<');
                    // Split always returns at least one element, so this check always holds. The
                    // Length > 1 check below is the one that guards the index.
                    if (fromSplit.Length > 0) {
                        fromName = fromSplit[0].Trim();
                    }
                    if (fromSplit.Length > 1) {
                        fromAddress = fromSplit[1].Substring(0, fromSplit[1].Length - 1);
                    }
                }
                else
                {
                    // check to see if it is a Guid and neither a ucid nor an email address (e.g., for a chat)
                    // the display name of the user originating the chat is placed in the subject
                    if ((item.Media == MediaType.Chat) && Guid.TryParse(item.Id, out Guid id) && (!fromValue.Contains("@")))
                    {
                        // For a chat whose Id parses as a Guid and whose From has no '@', the From
                        // value is taken as a display name and the address is left empty.
                        fromName = fromValue;
                        fromAddress = string.Empty;
                    }
                }
            }
            catch (Exception exc)
            {
                // If parsing fails, the error is logged and mapping continues with whatever name
                // and address were set before the failure. If From is null, Contains throws here,
                // fromAddress stays null, and fromName stays empty.
                Logger.Log(exc);
            }

            var conversation = new ConversationModel
            {
                ConversationId = item.Id,
                Subject = item.Subject,
                FromName = fromName,
                ToAddress = item.To,
                FromAddress = fromAddress
            };
            // A null queue name becomes an empty string so callers get a non-null value. Other
            // string fields are passed through as they are.
            conversation.QueueName = item.LastQueueName == null ? string.Empty : item.LastQueueName;

            conversation.QueueReporting = item.LastQueueReporting;
            conversation.Cc = item.Cc;
            conversation.Bcc = item.Bcc;
            conversation.Folder = item.Folder;
            conversation.OwnerId = item.OwnerId.ToString();
            conversation.CaseId = item.CaseId;
            conversation.TimeOfferedToSystem = item.DateCreatedUtc.ToDateTimeOffset();
            conversation.QueueId = item.LastQueueId;
            conversation.AgentId = item.LastAgentId;
            conversation.AgentName = item.LastAgentName;
            conversation.AgentReporting = item.LastAgentReporting;
            conversation.LastAgentAction = item.LastAgentAction;
            // DateTime.MinValue means the date was never set and maps to null. The same rule
            // applies to ModifiedOn and LastWarnedOn below.
            conversation.LastAgentActionDate = item.LastAgentActionDate == DateTime.MinValue ? (DateTimeOffset?)null : item.LastAgentActionDate.ToDateTimeOffset();
            conversation.MediaServerType = item.Media.ToMediaServerType(item.Id);
            conversation.MediaType = item.Media.ToMediaType();
            conversation.FailedRouteReason = item.FailedRouteReason;
            conversation.OriginalMessageIdReplyingTo = item.OriginalMessageIdReplyingTo;
            conversation.OriginalMessageIdForwardingFrom = item.OriginalMessageIdForwardingFrom;
            // Month and two-digit-padded year, so 7 March 2024 gives "032024".
            conversation.MonthYearCreated = item.DateCreatedUtc.ToString("MMyyyy");
            // Null and empty source lists both become an empty list, so Contacts is never null.
            // The first-contact fill-in below relies on that.
            conversation.Contacts = item.Contacts == null || item.Contacts.Count == 0 ? new List<DirectoryEntryModel>(): item.Contacts.Select(contact =>
                        new DirectoryEntryModel
                        {
                            Id = contact.Id,
                            Name = contact.Name,
                            Phone = contact.Phone,
                            MobilePhone = contact.MobilePhone,
                            Email = contact.Email,
                            Extension = contact.Extension,
                            Type = DirectoryEntryType.ElasticContact
        }).ToList();

            conversation.Directory = item.Directory == null || item.Directory.Count == 0 ? new List<DirectoryEntryModel>() :
                        item.Directory.Select(contact =>
                        new DirectoryEntryModel
                        {
                            Id = contact.Id,
                            Name = contact.Name,
                            Phone = contact.Phone,
                            MobilePhone = contact.MobilePhone,
                            Email = contact.Email,
                            Type = DirectoryEntryType.ADUser
                        }).ToList();

            // The Variables cast assumes the store always hands back a Dictionary<string, object>;
            // any other runtime type throws InvalidCastException. Null values become empty
            // strings.
            conversation.SupplementalDetails = item.Variables == null || !((Dictionary<string, object>)item.Variables).Any() ? new Dictionary<string, string>() : ((Dictionary<string, object>)item.Variables).Where(
                x => IsVariableViewableOnAgentDesktop(x.Key, variables)).ToDictionary(x => x.Key, x => x.Value == null ? string.Empty : x.Value.ToString());

            // Uses the same filter as SupplementalDetails so both dictionaries keep the same keys.
            conversation.SupplementalDetailsDisplayName = item.Variables == null || !((Dictionary<string, object>)item.Variables).Any() ? new Dictionary<string, string>() : ((Dictionary<string, object>)item.Variables).Where(
                x => IsVariableViewableOnAgentDesktop(x.Key, variables)).ToDictionary(x => x.Key, x => GetVariableDisplayName(x.Key, variables));

            conversation.ModifiedOn = item.DateModified == DateTime.MinValue ? (DateTimeOffset?)null : item.DateModified.ToDateTimeOffset();
            conversation.Temporary = item.Temporary;

            // Reply-scoring fields are copied for every non-email conversation, but for email only
            // from the Sent folder. Otherwise they keep the model's defaults.
            if ((item.Media != MediaType.Email) || (item.Folder == "Sent"))
            {
                conversation.Likes = item.Likes;
                conversation.Reuses = item.Reuses;
                conversation.Suggestable = item.Suggestable;
                conversation.LastWarningReason = item.LastWarningReason;
                conversation.LastWarnedBy = item.LastWarnedBy;
                conversation.LastWarnedOn = item.DateLastWarned == DateTime.MinValue ? (DateTimeOffset?)null : item.DateLastWarned.ToDateTimeOffset();
                conversation.GlobalReplyTemplateId = item.GlobalReplyTemplateId;
            }

            // The first contact fills Name, Phone, MobilePhone and Email only when the key is
            // missing. Values that came from the item's variables always win. This step must run
            // after SupplementalDetails is built, or the variables would be overwritten.
            if (conversation.Contacts.Any())
            {
                // use the first contact to override variables if needed
                var firstContact = conversation.Contacts[0];

                // if the first contact has a name, add it
                if (!string.IsNullOrEmpty(firstContact.Name))
                {
                    // only add the contact name of it is not in the SupplementalDetails
                    if ((conversation.SupplementalDetails != null) && !((Dictionary<string, string>)conversation.SupplementalDetails).ContainsKey("Name"))
                    {
                        ((Dictionary<string, string>)conversation.SupplementalDetails).Add("Name", firstContact.Name);
                    }
                }

                // if the first contact has a phone number, add it
                if (!string.IsNullOrEmpty(firstContact.Phone))
                {
                    // only add the contact phone of it is not in the SupplementalDetails
                    if ((conversation.SupplementalDetails != null) && !((Dictionary<string, string>)conversation.SupplementalDetails).ContainsKey("Phone"))
                    {
                        ((Dictionary<string, string>)conversation.SupplementalDetails).Add("Phone", firstContact.Phone);
                    }
                }

                // if the first contact has a mobile phone number, add it
                if (!string.IsNullOrEmpty(firstContact.MobilePhone))
                {
                    // only add the contact mobile phone of it is not in the SupplementalDetails
                    if ((conversation.SupplementalDetails != null) && !((Dictionary<string, string>)conversation.SupplementalDetails).ContainsKey("MobilePhone"))
                    {
                        ((Dictionary<string, string>)conversation.SupplementalDetails).Add("MobilePhone", firstContact.MobilePhone);
                    }
                }

                // if the first contact has an email, add it
                if (!string.IsNullOrEmpty(firstContact.Email))
                {
                    // only add the contact email of it is not in the SupplementalDetails
                    if ((conversation.SupplementalDetails != null) && !((Dictionary<string, string>)conversation.SupplementalDetails).ContainsKey("Email"))
                    {
                        ((Dictionary<string, string>)conversation.SupplementalDetails).Add("Email", firstContact.Email);
                    }
                }
            }

            // determine the state of the conversation
            if (conversation.Folder == FolderNames.OutboxDrafts.ToString() ||
                conversation.Folder == FolderNames.OutboxDrafts_Attachments.ToString() ||
                conversation.Folder == FolderNames.OutboxDrafts_EmbeddedAttachments.ToString() ||
                conversation.Folder == FolderNames.OutboxDrafts_External.ToString() ||
                conversation.Folder == FolderNames.OutboxDrafts_Locked.ToString() ||
                conversation.Folder == FolderNames.OutboxDrafts_Temporary.ToString())
            {
                // Any of the outbox-draft folders marks the conversation as an outbound draft.
                // Folder matching compares exact enum names and is case-sensitive.
                conversation.ConversationState = ConversationState.Draft;
                conversation.Direction = CallDirection.Outgoing;
            }
            else if (conversation.Folder == FolderNames.Inbox.ToString())
            {
                // if the failed route reason is VirusDetected (11) or DangerousAttachment (13) it is an InboxFailed conversation
                if (conversation.FailedRouteReason == FailedRouteReason.VirusDetected || conversation.FailedRouteReason == FailedRouteReason.DangerousAttachment)
                {
                    // Inbox items with other failed-route reasons keep the default state. Folders
                    // other than Inbox and the drafts never set ConversationState here.
                    conversation.ConversationState = ConversationState.InboxFailed;
                }
            }

            // Direction is set only for drafts. Every other conversation keeps the model's default
            // direction.
            return conversation;
        }
        #endregion

        #region Scores

        /// <summary>
        /// Unlike conversations, score dates are converted without a MinValue check, so an unset
        /// date stays at DateTime.MinValue rather than becoming null.
        /// </summary>
        public static ScoreModel ToModel(this ScoreSearchResultItem item)
        {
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
        /// No MinValue check here either: an item that was never liked or reused still gets a date
        /// from DateTime.MinValue.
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

        public static VariableModel ToModel(this CallVariable item)
        {
            var model = new VariableModel
            {
                Id = item.ID,
                Name = item.Name,
                Description = item.Description,
                SendToDesktop = item.SendToScreenPop,
                ShowOnAgentToaster = item.ShowOnAgentToaster,
                DisplayName = item.ScreenPopDisplayName,
                IsReadOnly = item.IsReadOnly,
                CategoryType = item.CategoryType
        };

            // Several workflow types fold into one API type. Currency, Decimal and Percent all
            // report as Currency, and the Ref types report as Guid. Any type not listed, including
            // ones added later, falls back to String.
            switch (item.VariableType)
            {
                case WorkflowVariableType.Boolean:
                    model.Type = VariableType.Boolean;
                    break;
                case WorkflowVariableType.Currency:
                case WorkflowVariableType.Decimal:
                case WorkflowVariableType.Percent:
                    model.Type = VariableType.Currency;
                    break;
                case WorkflowVariableType.DateTime:
                    model.Type = VariableType.DateTime;
                    break;
                case WorkflowVariableType.TimeSpan:
                    model.Type = VariableType.TimeSpan;
                    break;
                case WorkflowVariableType.Integer:
                    model.Type = VariableType.Integer;
                    break;
                case WorkflowVariableType.Guid:
                case WorkflowVariableType.CampaignRef:
                case WorkflowVariableType.TemplateRef:
                case WorkflowVariableType.SegmentRef:
                    model.Type = VariableType.Guid;
                    break;
                default:
                    model.Type = VariableType.String;
                    break;
            }
            return model;
        }

        #endregion


        #region DNIS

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
        /// Each member is mapped through the entity cache. A null Members collection throws here,
        /// while MemberIds is copied as it stands.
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

            var collection = group.Members.Select(item =>
                item.ToModel(entityCache)).ToList();

            groupModel.Members = collection;

            return groupModel;
        }

        /// <summary>
        /// Same member mapping as ToModel, but without MemberIds.
        /// </summary>
        public static MediaGroupModel ToMediaGroupModel(this QueueGroup group, IObservableEntityCache entityCache)
        {
            var groupModel = new MediaGroupModel
            {
                Id = group.ID,
                Name = group.Name,
                Reporting = group.Reporting
            };

            groupModel.Members = group.Members.Select(item =>
                item.ToModel(entityCache)).ToList();

            return groupModel;
        }

        #endregion

        #region Agent Groups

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

        public static AgentModel ToModel(this Agent item)
        {
            var model = new AgentModel
            {
                Id = item.ID,
                FirstName = item.FirstName,
                LastName = item.LastName,
                MediaServerRefId = item.MediaServerRefId,
                Reporting = item.Reporting,
                MediaType = item.MediaServerType.ToMediaType(),
                EmployeeRefId = item.EmployeeRefId,
                IsHotDesking = item.IsHotDesking,
                IsSip = item.MediaServerType == NodeTypes.MCC155Address,
                IntegratedSoftphonePassword = SecurityUtils.Decrypt(item.IntegratedSoftphonePassword),
                GatewayMediaServerRefId = item.GatewayMediaServerRefId,
            };

            // The external hot-desk settings are copied only for hot-desking agents. Non-hot-desk
            // agents keep the model defaults even if the source has values.
            if (model.IsHotDesking)
            {
                model.IsExternalHotDeskingEnabled = item.IsExternalHotDeskUserEnabled;
                model.HotDeskExternalDialingPrefix = item.HotDeskUserExternalDialingPrefix;
                model.HotDeskExternalNumber = item.HotDeskUserExternalNumber;
            }

            return model;
        }

        #endregion

        #region Extensions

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
