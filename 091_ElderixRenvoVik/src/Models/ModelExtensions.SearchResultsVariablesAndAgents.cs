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
    // Mappings of ModelExtensions.ScoresAndConfigEntities.cs that name members written for them (docs/NOTES.md), in a file of their own.
    public static partial class ModelExtensions
    {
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
    }
}
