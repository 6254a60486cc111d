using Csla.Validation;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Provides extension methods for SDK models
    /// </summary>
    // Mappings of ModelExtensions.EntityCacheLookups.cs that name members written for them (docs/NOTES.md), in a file of their own.
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Maps the common media server properties of the SDK model and its original version
        /// </summary>
        /// <param name="model">SDK model</param>
        /// <param name="item">Original business object</param>
        public static void AssignBaseMediaServerProperties(this MediaServerModel model, MediaServerBase item)
        {
            // Common properties
            model.Id = item.ID;
            model.Name = item.Name;
            model.SiteRefId = item.SiteRefId;
            model.MediaType = item.MediaServerType.ToMediaType();
            model.MediaServerType = ToMediaServerType(item.MediaServerType);
            model.AllowAgentPreview = item.AllowAgentPreview;

            // An empty Guid means "not assigned", and in that case the model's existing value is
            // left unchanged.
            if (item.ComputerRefID != Guid.Empty)
            {
                model.ServerRefId = item.ComputerRefID;
            }

            // Only workflow-capable media servers carry routing workflows. For any other server
            // type the routing refs and enabled flags are not touched.
            if (item is IWorkFlowMediaServer workflowRoutingMediaServer)
            {
                if (workflowRoutingMediaServer.InboundRoutingWorkflowRefID != Guid.Empty)
                {
                    model.InboundRoutingWorkflowRefId = workflowRoutingMediaServer.InboundRoutingWorkflowRefID;
                }

                if (workflowRoutingMediaServer.OutboundRoutingWorkflowRefID != Guid.Empty)
                {
                    model.OutboundRoutingWorkflowRefId = workflowRoutingMediaServer.OutboundRoutingWorkflowRefID;
                }

                if (workflowRoutingMediaServer.ResponseRoutingWorkflowRefID != Guid.Empty)
                {
                    model.ResponseRoutingWorkflowRefId = workflowRoutingMediaServer.ResponseRoutingWorkflowRefID;
                }

                // Each routing direction counts as enabled exactly when a non-empty workflow ref
                // was assigned above. This depends on those refs being null unless they were set.
                model.InboundRoutingEnabled = model.InboundRoutingWorkflowRefId.HasValue;
                model.OutboundRoutingEnabled = model.OutboundRoutingWorkflowRefId.HasValue;
                model.ResponseRoutingEnabled = model.ResponseRoutingWorkflowRefId.HasValue;
            }
        }

        /// <summary>
        /// Gets certain message properties from Elasticsearch
        /// </summary>
        /// <param name="conversationId">Conversation ID / Message ID</param>
        /// <param name="messageIndexController">Message index controller</param>
        /// <param name="caseId">Case ID</param>
        /// <param name="subject">Subject</param>
        /// <param name="temporary">Temporary email message path</param>
        /// <param name="contacts">Contact directory entries</param>
        /// <param name="directory">Directory entries</param>
        /// <param name="likes">Likes</param>
        /// <param name="reuses">Reuses</param>
        /// <param name="suggestable">Suggestable flag</param>
        /// <param name="lastWarningReason">Last warning reason</param>
        /// <param name="lastWarnedBy">Last warned by custom</param>
        /// <param name="lastWarnedOn">Last warned on</param>
        static void GetConversationPropertiesFromElasticsearch(string conversationId, IMessageIndexController messageIndexController, out string caseId, ref string subject, out string temporary, out IList<DirectoryEntryModel> contacts, out IList<DirectoryEntryModel> directory,
            out int? likes, out int? reuses, out bool? suggestable, out string lastWarningReason, out string lastWarnedBy, out DateTime? lastWarnedOn)
        {
            // Every property the method reads below is requested here. Adding a read without
            // adding its name to this list breaks the lookup.
            Dictionary<PropertyName, string> properties = ReadElasticsearchProperties<MsgRecord, PropertyName>(conversationId, messageIndexController, new List<PropertyName>
            {
                PropertyName.Case,
                PropertyName.Subject,
                PropertyName.Temporary,
                PropertyName.DateCreated,
                PropertyName.Likes,
                PropertyName.LastAgentAction,
                PropertyName.HandlingState,
                PropertyName.Reuses,
                PropertyName.Suggestable,
                PropertyName.LastWarningReason,
                PropertyName.LastWarnedBy,
                PropertyName.DateLastWarned
            });

            caseId = properties[PropertyName.Case];

            // The caller's subject is kept when the index holds no subject, which is why this
            // parameter is passed by ref instead of out.
            if (!string.IsNullOrEmpty(properties[PropertyName.Subject]))
            {
                subject = properties[PropertyName.Subject];
            }

            // An empty temporary path is normalized to null.
            temporary = !string.IsNullOrEmpty(properties[PropertyName.Temporary]) ? properties[PropertyName.Temporary] : null;

            DateTime? dateCreated = null;

            // The creation date is parsed with the current culture and converted to UTC. An empty
            // or unparsable value leaves it null, and null is then passed on to the contact and
            // directory lookups.
            if (!string.IsNullOrEmpty(properties[PropertyName.DateCreated]) &&
                DateTime.TryParse(properties[PropertyName.DateCreated], CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out DateTime tempDateCreated))
            {
                dateCreated = tempDateCreated;
            }

            contacts = GetContacts<MsgRecord, PropertyName>(conversationId, messageIndexController, dateCreated);

            directory = GetDirectory<MsgRecord, PropertyName>(conversationId, messageIndexController, dateCreated);

            // Likes, reuses and suggestable are reported only when the value parses and the record
            // is not an email marked as handled. In any other case the output is null, not zero or
            // false.
            likes = !string.IsNullOrEmpty(properties[PropertyName.Likes]) && int.TryParse(properties[PropertyName.Likes], out int tempLikes) &&
                !(properties[PropertyName.LastAgentAction] == "Email" && properties[PropertyName.HandlingState] == "Handled") ? tempLikes : (int?)null;

            reuses = !string.IsNullOrEmpty(properties[PropertyName.Reuses]) && int.TryParse(properties[PropertyName.Reuses], out int tempReuses) &&
                !(properties[PropertyName.LastAgentAction] == "Email" && properties[PropertyName.HandlingState] == "Handled") ? tempReuses : (int?)null;

            suggestable = !string.IsNullOrEmpty(properties[PropertyName.Suggestable]) && bool.TryParse(properties[PropertyName.Suggestable], out bool tempSuggestable) &&
                !(properties[PropertyName.LastAgentAction] == "Email" && properties[PropertyName.HandlingState] == "Handled") ? tempSuggestable : (bool?)null;

            lastWarningReason = properties[PropertyName.LastWarningReason];

            lastWarnedBy = properties[PropertyName.LastWarnedBy];

            // The warning date follows the same parsing rules as the creation date, and an empty
            // or unparsable value yields null.
            lastWarnedOn = !string.IsNullOrEmpty(properties[PropertyName.DateLastWarned]) &&
                DateTime.TryParse(properties[PropertyName.DateLastWarned], CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out DateTime tempLastWarnedOn) ? tempLastWarnedOn : (DateTime?)null;
        }
    }
}
