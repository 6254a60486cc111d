/*
 * Turns case and conversation search results, and configuration business objects, into model
 * objects by copying fields one by one. Timestamps go through ToDateTimeOffset, and in the
 * search-result mappers a null or empty child collection becomes a new empty list. The
 * conversation mapper also parses the sender string and uses a caller-supplied variable list to
 * name its supplemental details. The group mappers run a ToModel overload on each member. Every
 * method is a stateless extension method with no shared state, so they can be called in any order.
 */
using Csla;
using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using WorkflowVariableType = Elderix.Routing.Workflow.Common.Variable.VariableType;
using jaltaRen.Storage.Common.Models;
using jaltaRen.Lookup;
using Elderix.DralelioConfig.Infrastructure;

namespace Elderix.DralelioConfig.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Builds a CaseModel from one case search hit. Each child collection (notes, contacts,
        /// directory, media types, queues, agents) yields a new empty list when the source is null
        /// or has zero items, so the model's lists are never null here. Contacts are tagged
        /// ElasticContact and keep their Extension. Directory entries are tagged ADUser and have no
        /// Extension copied. An agent's LastAssignedToCaseOn is copied without the ToDateTimeOffset
        /// conversion the other timestamps get.
        /// </summary>
        public static CaseModel ToModel(this CaseSearchResultItem item)
        {
            return new CaseModel()
            {
                Id = item.Id,
                SiteId = item.SiteId,
                Subject = item.Subject,
                LastMediaType = ToMediaType(item.LastMediaType),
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
                Notes = item.Notes == null || item.Notes.Count == 0 ?
                    new List<NoteModel>() :
                    item.Notes.Select(n => new NoteModel
                    {
                        Id = n.Id,
                        Text = n.Text,
                        From = n.From,
                        CreatedOn = n.CreatedOnUtc.ToDateTimeOffset(),
                        ModifiedOn = n.ModifiedOnUtc.ToDateTimeOffset()
                    }).ToList(),
                Contacts = item.Contacts == null || item.Contacts.Count == 0 ?
                    new List<DirectoryEntryModel>() :
                    item.Contacts.Select(contact => new DirectoryEntryModel
                    {
                        Id = contact.Id,
                        Name = contact.Name,
                        Phone = contact.Phone,
                        MobilePhone = contact.MobilePhone,
                        Email = contact.Email,
                        Extension = contact.Extension,
                        Type = DirectoryEntryType.ElasticContact,
                    }).ToList(),
                Directory = item.Directory == null || item.Directory.Count == 0 ?
                    new List<DirectoryEntryModel>() :
                    item.Directory.Select(d => new DirectoryEntryModel
                    {
                        Id = d.Id,
                        Name = d.Name,
                        Phone = d.Phone,
                        MobilePhone = d.MobilePhone,
                        Email = d.Email,
                        Type = DirectoryEntryType.ADUser,
                    }).ToList(),
                MediaTypes = item.MediaTypes == null || item.MediaTypes.Count == 0 ?
                    new List<MediaTypeModel>() :
                    item.MediaTypes.Select(n => new MediaTypeModel
                    {
                        MediaType = n.MediaType
                    }).ToList(),
                Queues = item.Queues == null || item.Queues.Count == 0 ?
                    new List<QueueModel>() :
                    item.Queues.Select(q => new QueueModel
                    {
                        Id = q.Id,
                        Reporting = q.Reporting,
                        Name = q.Name
                    }).ToList(),
                Agents = item.Agents == null || item.Agents.Count == 0 ?
                    new List<ExtendedAgentModel>() :
                    item.Agents.Select(a => new ExtendedAgentModel
                    {
                        Id = a.Id,
                        Reporting = a.Reporting,
                        Name = a.Name,
                        LastAssignedToCaseOn = a.LastAssignedToCaseOnUtc
                    }).ToList(),
                AgentIdToNotify = item.AgentIdToNotify,
                NotificationDateTime = item.NotificationDateTime.ToDateTimeOffset(),
                StateModifiedOn = item.DateStateModified.ToDateTimeOffset(),
            };
        }
        
        /// <summary>
        /// Builds a ConversationModel from one conversation search hit. The variables list is used
        /// only to look up display names for the supplemental details, so it has no effect when the
        /// item carries no variables.
        /// </summary>
        public static ConversationModel ToModel(this SearchResultsItem item, List<CallVariable> variables)
        {
            // The sender string in item.From is parsed into a name and an address. The defaults
            // are an empty name and the whole string as the address, so a value without an
            // angle-bracket part is kept whole as FromAddress.
            string toname = item.From;
            string fromName = string.Empty;
            string fromAddress = toname;
            try
            {
                // Both markers must appear, but their order is not checked. For "Name <addr>",
                // splitting on '<' gives "Name " and "addr>". The first piece is trimmed to
                // "Name", and the second loses its final character to become "addr". Only the
                // first two pieces are read.
                if (toname.Contains(" <") && toname.Contains(">"))
                {
                    var names = toname.Split('<');
                    if (names.Length > 0)
                    {
                        fromName = names[0].Trim();
                    }
                    if (names.Length > 1)
                    {
                        // Dropping the last character removes the closing '>' only when it is the
                        // final character of the second piece.
                        fromAddress = names[1].Substring(0, names[1].Length - 1);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while parsing is logged and swallowed, and the mapping carries on with
                // whatever fromName and fromAddress held at that point. A null From throws at
                // Contains, so FromAddress stays null and FromName stays empty.
                Logger.Log(e);
            }
            var model = new ConversationModel
            {
                ConversationId = item.Id,
                Subject = item.Subject,
                FromName = fromName,
                ToAddress = item.To,
                FromAddress = fromAddress,
            };

            // A null queue name becomes an empty string. The other string fields below are copied
            // unchanged, nulls included.
            model.QueueName = item.LastQueueName == null ? string.Empty : item.LastQueueName;
            model.QueueReporting = item.LastQueueReporting;
            model.Cc = item.Cc;
            model.Bcc = item.Bcc;
            model.Folder = item.Folder;
            model.OwnerId = item.OwnerId.ToString();
            model.CaseId = item.CaseId;
            model.TimeOfferedToSystem = item.DateCreatedUtc.ToDateTimeOffset();
            model.QueueId = item.LastQueueId;
            model.AgentId = item.LastAgentId;
            model.AgentName = item.LastAgentName;
            model.AgentReporting = item.LastAgentReporting;
            model.LastAgentAction = item.LastAgentAction;
            // DateTime.MinValue is treated as "no agent action recorded" and maps to a null offset
            // instead of being converted.
            model.LastAgentActionDate = item.LastAgentActionDate == DateTime.MinValue ? (DateTimeOffset?)null : item.LastAgentActionDate.ToDateTimeOffset();
            model.MediaServerType = ToMediaServerType(item.Media, item.Id);
            model.MediaType = ToMediaType(item.Media);
            model.FailedRouteReason = item.FailedRouteReason;
            model.OriginalMessageIdReplyingTo = item.OriginalMessageIdReplyingTo;
            model.OriginalMessageIdForwardingFrom = item.OriginalMessageIdForwardingFrom;
            // The creation month and year are formatted as two-digit month then four-digit year,
            // so a conversation created in March gives "03" followed by the year.
            model.MonthYearCreated = item.DateCreatedUtc.ToString("MMyyyy");
            model.Contacts = item.Contacts == null || item.Contacts.Count == 0 ?
                new List<DirectoryEntryModel>() :
                item.Contacts.Select(contact => new DirectoryEntryModel
                {
                    Id = contact.Id,
                    Name = contact.Name,
                    Phone = contact.Phone,
                    MobilePhone = contact.MobilePhone,
                    Email = contact.Email,
                    Extension = contact.Extension,
                    Type = DirectoryEntryType.ElasticContact,
                }).ToList();
            model.Directory = item.Directory == null || item.Directory.Count == 0 ?
                new List<DirectoryEntryModel>() :
                item.Directory.Select(contact => new DirectoryEntryModel
                {
                    Id = contact.Id,
                    Name = contact.Name,
                    Phone = contact.Phone,
                    MobilePhone = contact.MobilePhone,
                    Email = contact.Email,
                    Type = DirectoryEntryType.ADUser,
                }).ToList();
            // Each variable value is stored as text via ToString. An absent or empty variable set
            // gives a new empty dictionary, which the contact block below can still add entries
            // to.
            model.SupplementalDetails = item.Variables == null || !item.Variables.Any()
                ? new Dictionary<string, string>()
                : item.Variables.ToDictionary(x => x.Key, x => x.Value.ToString());
            // Keyed the same way as SupplementalDetails, but each value is the display name
            // resolved from the caller's variable list.
            model.SupplementalDetailsDisplayName = item.Variables == null || !item.Variables.Any()
                ? new Dictionary<string, string>()
                : item.Variables.ToDictionary(x => x.Key, x => GetVariableDisplayName(x.Key, variables));
            // Same MinValue-to-null rule as LastAgentActionDate.
            model.ModifiedOn = item.DateModified == DateTime.MinValue ? (DateTimeOffset?)null : item.DateModified.ToDateTimeOffset();
            model.Temporary = item.Temporary;
            // Only the first contact contributes. Its Name, Phone, MobilePhone and Email are added
            // under those keys when non-empty and not already present, so a variable with the same
            // key wins. The display-name dictionary gets no entries for these added keys.
            if(model.Contacts.Any())
            {
                var mainContact = model.Contacts[0];
                if(!string.IsNullOrEmpty(mainContact.Name) && model.SupplementalDetails != null && !model.SupplementalDetails.ContainsKey("Name"))
                {
                    model.SupplementalDetails.Add("Name", mainContact.Name);
                }

                if (!string.IsNullOrEmpty(mainContact.Phone) && model.SupplementalDetails != null && !model.SupplementalDetails.ContainsKey("Phone"))
                {
                    model.SupplementalDetails.Add("Phone", mainContact.Phone);
                }

                if (!string.IsNullOrEmpty(mainContact.MobilePhone) && model.SupplementalDetails != null && !model.SupplementalDetails.ContainsKey("MobilePhone"))
                {
                    model.SupplementalDetails.Add("MobilePhone", mainContact.MobilePhone);
                }

                if (!string.IsNullOrEmpty(mainContact.Email) && model.SupplementalDetails != null && !model.SupplementalDetails.ContainsKey("Email"))
                {
                    model.SupplementalDetails.Add("Email", mainContact.Email);
                }
            }

            return model;
        }
        

        /// <summary>
        /// Maps a workflow call variable to a VariableModel. SendToScreenPop becomes SendToDesktop
        /// and ScreenPopDisplayName becomes DisplayName.
        /// </summary>
        public static VariableModel ToModel(this jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable item)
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

            // The workflow type is reduced to a smaller set, so the mapping loses detail. Double,
            // Single and NRDecimal all become Currency. Guid, ModelPrompt, AudioPrompt and File
            // all become Guid, since each is carried as an identifier. Any type not listed falls
            // to String.
            switch (item.VariableType)
            {
                case WorkflowVariableType.Boolean:
                    model.Type = VariableType.Boolean;
                    break;
                case WorkflowVariableType.Double:
                case WorkflowVariableType.Single:
                case WorkflowVariableType.NRDecimal:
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
                case WorkflowVariableType.ModelPrompt:
                case WorkflowVariableType.AudioPrompt:
                case WorkflowVariableType.File:
                    model.Type = VariableType.Guid;
                    break;
                default:
                    model.Type = VariableType.String;
                    break;
            }

            return model;
        }

        /// <summary>
        /// Copies a DNIS entry field for field, including its media server, carrier plan, call
        /// type, rate and subscriber plan reference ids.
        /// </summary>
        public static DnisModel ToModel(this jaltaRen.Configuration.BusinessObjects.DNIS item)
        {
            return new DnisModel()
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
                SubscriberPlanRateRefId = item.SubscriberPlanRateRefId
            };
        }

        /// <summary>
        /// Copies the group's MemberIds as given and also maps every object in Members through the
        /// DNIS overload. This gives the model both the id list and the full member models.
        /// </summary>
        public static DnisGroupModel ToModel(this jaltaRen.Configuration.BusinessObjects.DNISGroup item)
        {
            var model = new DnisGroupModel()
            {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                MemberIds = item.MemberIds
            };

            var dnises = item.Members.Select(iteme => ToModel(iteme)).ToList();
            model.Members = dnises;

            return model;
        }

        /// <summary>
        /// Copies a database provider's connection settings, username and password included,
        /// unchanged into the model. IsWindowsAuthentication becomes UseWindowsAuth and
        /// DatabaseType becomes Type.
        /// </summary>
        public static DataProviderModel ToModel(this DatabaseProvider item)
        {
            return new DataProviderModel()
            {
                Id = item.ID,
                Name = item.Name,
                Type = item.DatabaseType,
                ServerName = item.ServerName,
                UserName = item.Username,
                Password = item.Password,
                Url = item.Url,
                DatabaseName = item.DatabaseName,
                UseWindowsAuth = item.IsWindowsAuthentication
            };
        }

        /// <summary>
        /// Only the prompt's id and name are carried over.
        /// </summary>
        public static PromptModel ToModel(this Prompt item)
        {
            return new PromptModel()
            {
                Id = item.ID,
                Name = item.Name,
            };
        }

        /// <summary>
        /// Like the DNIS group mapper: MemberIds is copied and each member is converted by the
        /// ToModel overload for its type.
        /// </summary>
        public static QueueGroupModel ToModel(this QueueGroup group)
        {
            var model = new QueueGroupModel()
            {
                Id = group.ID,
                Name = group.Name,
                Reporting = group.Reporting,
                MemberIds = group.MemberIds,
            };
            var queues = group.Members.Select(item => ToModel(item)).ToList();
            model.Members = queues;

            return model;
        }

        /// <summary>
        /// Maps the same QueueGroup to a MediaGroupModel. It converts members the same way but does
        /// not copy MemberIds, so consumers of this model rely only on Members.
        /// </summary>
        public static MediaGroupModel ToMediaGroupModel(this QueueGroup group)
        {
            var model = new MediaGroupModel()
            {
                Id = group.ID,
                Name = group.Name,
                Reporting = group.Reporting,
            };
            var queues = group.Members.Select(item => ToModel(item)).ToList();
            model.Members = queues;

            return model;
        }

        /// <summary>
        /// Dialable becomes GroupIdNumber and the per-media flags are renamed to Is…Enabled.
        /// MediaServerRefId is turned into a string, while Created and LastModified are converted
        /// to offsets.
        /// </summary>
        public static AgentGroupModel ToModel(this AgentGroup item)
        {
            return new AgentGroupModel()
            {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                GroupIdNumber = item.Dialable,
                IsChatEnabled = item.IsEnabledForChat,
                IsEmailEnabled = item.IsEnabledForEmail,
                IsSmsEnabled = item.IsEnabledForSMS,
                IsVoiceEnabled = item.IsEnabledForVoice,
                IsOpenMediaEnabled = item.IsEnabledForOpenMedia,
                IsActive = item.IsActive,
                IsRealTime = item.IsRealTime,
                GroupUsesSkills = item.GroupUsesSkills,
                VoiceMediaServerRefId = item.MediaServerRefId.ToString(),
                Created = item.Created.ToDateTimeOffset(),
                CreatedBy = item.CreatedBy,
                LastModified = item.LastModified.ToDateTimeOffset(),
                LastModifiedBy = item.LastModifiedBy
            };
        }
        /// <summary>
        /// Maps an agent. MediaType is derived from the agent's media server type, and IsSip is
        /// true only when that type is NodeTypes.SipExtension. FailOverMediaServerRefId is copied
        /// to FailoverMediaServerRefId.
        /// </summary>
        public static AgentModel ToModel(this Agent item)
        {
            var model = new AgentModel()
            {
                Id = item.ID,
                FirstName = item.FirstName,
                LastName = item.LastName,
                MediaServerRefId = item.MediaServerRefId,
                Reporting = item.Reporting,
                MediaType = item.MediaServerType.ToMediaType(),
                EmployeeRefId = item.EmployeeRefId,
                IsHotDesking = item.IsHotDesking,
                IsSip = item.MediaServerType == NodeTypes.SipExtension ? true : false,
                IsRealTime = item.IsRealTime,
                FailoverMediaServerRefId = item.FailOverMediaServerRefId
            };
            // External hot-desk settings are copied only for hot-desking agents. For other agents
            // these three properties keep whatever defaults AgentModel gives them, even if the
            // source object has values.
            if(model.IsHotDesking)
            {
                model.IsExternalHotDeskingEnabled = item.IsExternalHotDeskUserEnabled;
                model.HotDeskExternalDialingPrefix = item.HotDeskUserExternalDialingPrefix;
                model.HotDeskExternalNumber = item.HotDeskUserExternalNumber;
            }
            return model;
        }
    }
}
