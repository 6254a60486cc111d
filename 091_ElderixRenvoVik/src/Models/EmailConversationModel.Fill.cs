using System;
using System.Collections.Generic;
using Elderix.RenvoVik.Services;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// The draft and original fillers that the constructor calls: a stored message's fields read from its
    /// conversation, as 060's ViewEmail reads the same view of a message.
    /// </summary>
    public partial class EmailConversationModel
    {
        /// <summary>
        /// A draft is never replied to; only its draft recipients are read, so To, Cc and Bcc stay null.
        /// </summary>
        private void EmailConversationDraftModel(IRebexEmail mail, DateTime createdOn, MessageConversation draftConversation)
        {
            IsDraft = true;
            IsReplyEnabled = false;

            var props = LoadCommon(mail, createdOn, draftConversation, PropertyName.OriginalMessageIdReplyingTo, PropertyName.OriginalMessageIdForwardingFrom);

            // The reply source wins; the forward source only when no reply id is stored.
            OriginalId = draftConversation.GetProperty(props, string.IsNullOrWhiteSpace(draftConversation.GetProperty(props, PropertyName.OriginalMessageIdReplyingTo))
                ? PropertyName.OriginalMessageIdForwardingFrom : PropertyName.OriginalMessageIdReplyingTo);
        }

        private void EmailConversationOriginalModel(IRebexEmail mail, DateTime createdOn, MessageConversation originalConversation)
        {
            var props = LoadCommon(mail, createdOn, originalConversation, PropertyName.To, PropertyName.ToNames, PropertyName.CcAddresses,
                PropertyName.CcNames, PropertyName.BccAddresses, PropertyName.BccNames);

            // Reply is offered only for a message in the inbox; the draft flag comes from the folder.
            IsReplyEnabled = Folder == FolderNames.Inbox.ToString();
            IsDraft = Folder == FolderNames.Draft.ToString();

            To = JoinAddresses(originalConversation.GetProperty(props, PropertyName.To), originalConversation.GetProperty(props, PropertyName.ToNames));
            Cc = JoinAddresses(originalConversation.GetProperty(props, PropertyName.CcAddresses), originalConversation.GetProperty(props, PropertyName.CcNames));
            Bcc = JoinAddresses(originalConversation.GetProperty(props, PropertyName.BccAddresses), originalConversation.GetProperty(props, PropertyName.BccNames));
        }

        /// <summary>
        /// Reads the fields that drafts and originals share, with the extra properties each needs, and fills them.
        /// </summary>
        private Dictionary<PropertyName, string> LoadCommon(IRebexEmail mail, DateTime createdOn, MessageConversation conversation, params PropertyName[] extra)
        {
            var names = new List<PropertyName> { PropertyName.Folder, PropertyName.Id, PropertyName.HandlingEmployeeId, PropertyName.DraftTo, PropertyName.DraftCc,
                PropertyName.DraftBcc, PropertyName.From, PropertyName.FromName, PropertyName.Body, PropertyName.Subject, PropertyName.FailedRouteReason };
            names.AddRange(extra);
            var props = conversation.LoadProperties(names, createdOn);

            Folder = conversation.GetProperty(props, PropertyName.Folder);
            Id = conversation.GetProperty(props, PropertyName.Id);
            EmployeeId = conversation.GetProperty(props, PropertyName.HandlingEmployeeId);
            DraftTo = conversation.GetProperty(props, PropertyName.DraftTo);
            DraftCc = conversation.GetProperty(props, PropertyName.DraftCc);
            DraftBcc = conversation.GetProperty(props, PropertyName.DraftBcc);
            // No address gives an empty From, never a bare " <>".
            From = string.IsNullOrWhiteSpace(conversation.GetProperty(props, PropertyName.From)) ? string.Empty
                : $"{conversation.GetProperty(props, PropertyName.FromName)} <{conversation.GetProperty(props, PropertyName.From)}>";
            Subject = conversation.GetProperty(props, PropertyName.Subject);
            // The cid links are built from Id, so it is set first.
            Body = mail.ConvertCidToEmbedded(conversation.GetProperty(props, PropertyName.Body), Id, messageLoaded: false);
            FailedRouteReason = conversation.GetProperty(props, PropertyName.FailedRouteReason);
            Attachments = conversation.GetAttachments(createdOn);
            return props;
        }

        /// <summary>
        /// Addresses and names are stored as parallel ';'-separated lists: "a@x;b@y" with "A;B" gives "A &lt;a@x&gt;; B &lt;b@y&gt;".
        /// </summary>
        private static string JoinAddresses(string addresses, string names)
        {
            var addressList = addresses.Split(';');
            var nameList = names.Split(';');
            var joined = new List<string>();
            for (var i = 0; i < addressList.Length; ++i)
            {
                if (!string.IsNullOrWhiteSpace(addressList[i]))
                {
                    joined.Add($"{nameList[i]} <{addressList[i]}>");
                }
            }
            return string.Join("; ", joined);
        }
    }
}
