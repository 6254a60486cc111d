/*
 * Collects the contacts and directory entries linked to a conversation's email addresses and
 * writes them, and draft or failed-route state, back to the message index. BuildNestedRecordModels
 * sorts each external address into an Elasticsearch contact record or an LDAP directory record,
 * using a lazy contact search and LDAP lookups. The single-entry builders use an LDAP match to
 * decide between those two record kinds, and the Update helpers write only non-empty lists.
 * TagFailedRouteFolder and DiscardDraft load stored conversation properties, detach forward drafts
 * from their source conversation, and then delete, move or relabel the conversation.
 */
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Text;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using RE = Rebex.Net;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Elderix.RenvoVik.Infrastructure.DirectorySearch;
using jaltaRen.Framework.Common;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Elderix.RenvoVik.Services
{
    public partial class EmailService : MediaServiceBase, IEmailService
    {
        /// <summary>
        /// Fills the caller's two lists in place. The ref lists are never reassigned, and records
        /// already in them count as duplicates. addresses and names are parallel, so names needs at
        /// least addresses.Count items. An exception anywhere is logged and leaves the lists
        /// holding whatever was added before it.
        /// </summary>
        private void BuildNestedRecordModels(string conversationId, Guid siteKey, List<string> addresses, List<string> names,
            ref List<NestedContactRecord> nestedContactRecords, ref List<NestedDirectoryRecord> nestedDirectoryRecords)
        {
            try
            {
                Func<string, bool> isQueueEmailAddress = emailAddress =>
                    mConfiguration.GetEmailQueues().Any(queue => (queue as EmailQueue).AllEmailAddresses
                        .Any(address => emailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase)));

                Func<string, bool> isEmployeeEmailAddress = emailAddress =>
                    mConfiguration.GetEmployees().Any(e => e.EmailAddress.Equals(emailAddress, StringComparison.CurrentCultureIgnoreCase));

                // Stays null until some address passes every filter, so when all addresses are
                // internal or duplicates, no search is run.
                List<ContactSearchResultItem> searchElasticContactsResult = null;
                List<DirectoryEntryModel> activeDirectoryContacts = new List<DirectoryEntryModel>();

                // The loop only decides where each address belongs. Directory entries are
                // collected in activeDirectoryContacts and turned into records after the loop.
                for (int i = 0; i < addresses.Count; i++)
                {
                    var addr = addresses[i];
                    var dispName = names[i];
                    // An address is skipped if it is blank, belongs to an email queue or an
                    // employee, or already appears as a contact or a pending directory entry.
                    // Repeated addresses are therefore handled only once.
                    if (!string.IsNullOrWhiteSpace(addr) &&
                        !isQueueEmailAddress(addr) &&
                        !isEmployeeEmailAddress(addr) &&
                        !nestedContactRecords.Any(c => c.Email.Equals(addr, StringComparison.CurrentCultureIgnoreCase)) &&
                        !activeDirectoryContacts.Any(d => d.Email.Equals(addr, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // One search covers the whole address list, including addresses the
                        // filters rejected, and its result is reused for every later address.
                        if (searchElasticContactsResult == null)
                        {
                            //We need to call this search after isQueueEmailAddress, isEmployeeEmailAddress and nestedContactRecords.Exists
                            //to avoid lots of pointless calls
                            searchElasticContactsResult = SearchElasticContacts(addresses, siteKey).ToList();
                        }

                        // An existing indexed contact takes priority. LDAP is consulted only when
                        // the search has no contact with this email.
                        if (searchElasticContactsResult.Any(c => c.Email.Equals(addr, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            var contactSearchResultItem = searchElasticContactsResult.First(c => c.Email.Equals(addr, StringComparison.CurrentCultureIgnoreCase));
                            
                            // Spaces are removed from both phone numbers, so "555 12 34" is stored
                            // as "5551234". Null phones stay null.
                            nestedContactRecords.Add(new NestedContactRecord(
                                contactSearchResultItem.Id,
                                contactSearchResultItem.Name,
                                contactSearchResultItem.Email,
                                contactSearchResultItem.Phone?.Replace(" ", ""),
                                contactSearchResultItem.MobilePhone?.Replace(" ", ""),
                                contactSearchResultItem.Extension));
                        }
                        else
                        {
                            // Multi-tenant mode never consults LDAP. The address then goes
                            // straight to contact creation.
                            var directoryEntryModel = mIsMultiTenant ? null : GetDirectoryEntry(addr);

                            if (directoryEntryModel == null)
                            {
                                // Reached when neither the index nor LDAP knows the address. A new
                                // Elasticsearch contact is created from the address and display
                                // name, and a failure is only logged, so the loop continues with
                                // the next address.
                                try
                                {
                                    var entreprise = this.mEntityCache.GetDevice<Enterprise>();
                                    OmniChannelHelper omniChannelHelper = new OmniChannelHelper(conversationId, siteKey, addr, string.Empty, string.Empty, dispName, mSearch, mContactIndexController, mIsMultiTenant, entreprise.DisableLdapSearching);
                                    var elasticeSearchContact = omniChannelHelper.CreateElasticsearchContact();

                                    nestedContactRecords.Add(new NestedContactRecord(
                                        elasticeSearchContact.Id,
                                        elasticeSearchContact.Name,
                                        elasticeSearchContact.Email,
                                        elasticeSearchContact.Phone?.Replace(" ", ""),
                                        elasticeSearchContact.MobilePhone?.Replace(" ", ""),
                                        elasticeSearchContact.Extension));
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(this, Level.Warning, "Error while inserting a contact with email address '{0}', error: {1}", addr, ex);
                                }
                            }
                            else
                            {
                                // Not yet a directory record. Whether it becomes one depends on
                                // its type and on the final contact list, which is only known
                                // after the loop.
                                activeDirectoryContacts.Add(directoryEntryModel);
                            }
                        }
                    }
                }

                // Entries whose email is already a directory record are skipped. An ADContact is
                // always added. An ADUser or ADGroup is added only when at least one contact
                // record exists, including records passed in by the caller, or when the
                // TreatADUsersAndGroupsLikeADContactsForOutboundInteractions setting is on.
                foreach (var directoryEntryModel in activeDirectoryContacts)
                {
                    if (directoryEntryModel != null &&
                        !nestedDirectoryRecords.Any(c => c.Email.Equals(directoryEntryModel.Email, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        //If this is an AD Contact, add it to the directory
                        //If it is an AD User or AD Group, only add it to the directory if there was an ADContact added
                        //   or a forced override is enabled
                        if (directoryEntryModel.Type == DirectoryEntryType.ADContact ||
                            ((directoryEntryModel.Type == DirectoryEntryType.ADUser ||
                             directoryEntryModel.Type == DirectoryEntryType.ADGroup) &&
                             (nestedContactRecords.Any() || Settings.Default.TreatADUsersAndGroupsLikeADContactsForOutboundInteractions)))
                        {
                            nestedDirectoryRecords.Add(new NestedDirectoryRecord(
                                directoryEntryModel.Id,
                                directoryEntryModel.Name,
                                directoryEntryModel.Email,
                                directoryEntryModel.Phone?.Replace(" ", ""),
                                directoryEntryModel.MobilePhone?.Replace(" ", ""),
                                directoryEntryModel.Type.ToString()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch also covers the contact search and the configuration lookups, so
                // a failure there ends processing of the remaining addresses.
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Returns every LDAP entry matching the address. The result is empty when LDAP searching
        /// is disabled for the enterprise or when the lookup throws.
        /// </summary>
        private IEnumerable<DirectoryEntryModel> GetActiveDirectoryModelsMatchingEmailAddress(string emailAddress)
        {
            try
            {
                var entreprise = this.mEntityCache.GetDevice<Enterprise>();
                if (!entreprise.DisableLdapSearching)
                {
                    LdapSearch ldapSearch = new LdapSearch();
                    return ldapSearch.Search(emailAddress);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            // Reached both when LDAP is disabled and after a logged exception, so callers cannot
            // tell "no match" from "lookup failed".
            return new List<DirectoryEntryModel>();
        }

        /// <summary>
        /// Like GetActiveDirectoryModelsMatchingEmailAddress, but returns only the first LDAP
        /// match, or null when searching is disabled, nothing matches, or the lookup throws.
        /// </summary>
        private DirectoryEntryModel GetDirectoryEntry(string emailAddress)
        {
            DirectoryEntryModel directoryEntryModel = null;
            try
            {
                var entreprise = this.mEntityCache.GetDevice<Enterprise>();
                if (!entreprise.DisableLdapSearching)
                {
                    var ldapSearch = new LdapSearch();
                    var directoryEntryModels = ldapSearch.Search(emailAddress);
                    if (directoryEntryModels.Any())
                    {
                        directoryEntryModel = directoryEntryModels.First();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return directoryEntryModel;
        }

        /// <summary>
        /// Returns at most one contact record, built from the given entry. It holds a record only
        /// when the entry's email is not a queue or employee address and LDAP has no match for it.
        /// With LDAP disabled the lookup is empty, so such entries always qualify.
        /// </summary>
        private List<NestedContactRecord> BuildNestedContactRecordModels(DirectoryEntryModel directoryEntryModel)
        {
            var nestedContactRecordModels = new List<NestedContactRecord>();
            try
            {
                Func<string, bool> isQueueEmailAddress = emailAddress =>
                    mConfiguration.GetEmailQueues().Any(queue => (queue as EmailQueue).AllEmailAddresses
                        .Any(address => emailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase)));

                Func<string, bool> isEmployeeEmailAddress = emailAddress =>
                    mConfiguration.GetEmployees().Any(e => e.EmailAddress.Equals(emailAddress, StringComparison.CurrentCultureIgnoreCase));

                // The list is new and empty here, so the Exists check cannot match. An entry is
                // kept or rejected on the other four conditions alone.
                if (!string.IsNullOrWhiteSpace(directoryEntryModel.Email) &&
                    !isQueueEmailAddress(directoryEntryModel.Email) &&
                    !isEmployeeEmailAddress(directoryEntryModel.Email) &&
                    !nestedContactRecordModels.Exists(c => c.Email == directoryEntryModel.Email) &&
                    !GetActiveDirectoryModelsMatchingEmailAddress(directoryEntryModel.Email).Any())
                {
                    // The contact record carries the entry's Extension, while the directory
                    // variant stores the entry's Type name in that position.
                    nestedContactRecordModels.Add(new NestedContactRecord(
                        directoryEntryModel.Id,
                        directoryEntryModel.Name,
                        directoryEntryModel.Email,
                        directoryEntryModel.Phone?.Replace(" ", ""),
                        directoryEntryModel.MobilePhone?.Replace(" ", ""),
                        directoryEntryModel.Extension));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return nestedContactRecordModels;
        }

        /// <summary>
        /// The counterpart of BuildNestedContactRecordModels. It returns at most one directory
        /// record, and only when LDAP does find the email, so with LDAP disabled the result is
        /// always empty. Exceptions are logged and produce an empty list.
        /// </summary>
        private List<NestedDirectoryRecord> BuildNestedDirectoryRecordModels(DirectoryEntryModel directoryEntryModel)
        {
            var nestedDirectoryRecordModels = new List<NestedDirectoryRecord>();
            try
            {
                Func<string, bool> isQueueEmailAddress = emailAddress =>
                    mConfiguration.GetEmailQueues().Any(queue => (queue as EmailQueue).AllEmailAddresses
                        .Any(address => emailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase)));

                Func<string, bool> isEmployeeEmailAddress = emailAddress =>
                    mConfiguration.GetEmployees().Any(e => e.EmailAddress.Equals(emailAddress, StringComparison.CurrentCultureIgnoreCase));

                // The two builders split on the same LDAP lookup, so for a given non-queue,
                // non-employee email exactly one of them yields a record, unless the lookup
                // throws.
                if (!string.IsNullOrWhiteSpace(directoryEntryModel.Email) &&
                    !isQueueEmailAddress(directoryEntryModel.Email) &&
                    !isEmployeeEmailAddress(directoryEntryModel.Email) &&
                    !nestedDirectoryRecordModels.Exists(c => c.Email == directoryEntryModel.Email) &&
                    GetActiveDirectoryModelsMatchingEmailAddress(directoryEntryModel.Email).Any())
                {
                    nestedDirectoryRecordModels.Add(new NestedDirectoryRecord(
                        directoryEntryModel.Id,
                        directoryEntryModel.Name,
                        directoryEntryModel.Email,
                        directoryEntryModel.Phone?.Replace(" ", ""),
                        directoryEntryModel.MobilePhone?.Replace(" ", ""),
                        directoryEntryModel.Type.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return nestedDirectoryRecordModels;
        }

        /// <summary>
        /// Builds one OR query over the email field. An empty list returns an empty result without
        /// calling the search service.
        /// </summary>
        private IEnumerable<ContactSearchResultItem> SearchElasticContacts(List<string> emailAddressList, Guid siteKey)
        {
            if (!emailAddressList.Any())
            {
                return new List<ContactSearchResultItem>();
            }

            var sb = new StringBuilder();

            sb.Append("email:");
            foreach (var emailAddress in emailAddressList)
            {
                sb.Append("\"");
                // Backslashes are escaped before quotes, so the backslashes added for quotes are
                // not doubled again. A null address appends nothing and leaves an empty quoted
                // term "".
                sb.Append(emailAddress?.Replace("\\", "\\\\").Replace("\"", "\\\""));
                sb.Append("\"");
                sb.Append(" OR ");
            }

            // The four characters removed match the length of the trailing " OR " separator added
            // after the last address.
            StringUtil.RemoveLast(sb, 4);

            // The site key narrows the search only in multi-tenant mode. Otherwise Guid.Empty is
            // passed.
            var result = mSearch.SearchContactQuery(sb.ToString(), mIsMultiTenant ? siteKey : Guid.Empty, 0, 260, 0, null, null, "");

            return result;
        }
        
        /// <summary>
        /// Writes a record that sets only the Contacts field for this conversation id. An empty
        /// list causes no index call.
        /// </summary>
        private void UpdateConversationContacts(string ticketId, List<NestedContactRecord> nestedContactRecordModels)
        {
            if (nestedContactRecordModels.Any())
            {
                mMessageIndexController.Update(new MsgRecord(ticketId) { Contacts = nestedContactRecordModels });
            }
        }

        /// <summary>
        /// Same pattern as UpdateConversationContacts, but for the Directory field.
        /// </summary>
        private void UpdateConversationDirectory(string ticketId, List<NestedDirectoryRecord> nestedDirectoryRecordModels)
        {
            if (nestedDirectoryRecordModels.Any())
            {
                mMessageIndexController.Update(new MsgRecord(ticketId) { Directory = nestedDirectoryRecordModels });
            }
        }

        /// <summary>
        /// Runs under a named mutex keyed by the conversation's sanitized file path. If the lock is
        /// not acquired within EmailMutexTimeout, the method logs and throws. Returns the backup
        /// slot numbers ("1" to "3") that matched employeeId, then deletes the conversation if it
        /// is a draft or moves it to the given folder.
        /// </summary>
        public List<string> TagFailedRouteFolder(string conversationId, string employeeId, string folder)
        {
            var deletedItems = new List<string>();

            var originalConversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
            String filePath = EmailUtilities.SanitizeFilePath(originalConversation.GetFilePath());
            if (!MutexUtil.AcquireAndAct(filePath, delegate ()
                {
                    int backupSeq = 1;
                
                    // Checks backup slots 1 to 3 in order, stopping at the first slot that does
                    // not hold employeeId. Example: handling "H", backup1 "E", backup2 "X",
                    // employeeId "E" gives ["1"]. When employeeId is the handling employee, each
                    // pass only increments, so the result is empty. A blank employeeId skips the
                    // loop.
                    while (true)
                    {
                        //If this is a backup employee routing rule assignment exit the loop
                        if (string.IsNullOrWhiteSpace(employeeId) || backupSeq > 3)
                        {
                            break;
                        }

                        //Verify the backup employee hasn't already picked up this message and process any removals before returning the results and exiting the loop
                        if (!originalConversation.LoadProperty(PropertyName.HandlingEmployeeId).Equals(employeeId))
                        {
                            if (backupSeq == 1 && !originalConversation.LoadProperty(PropertyName.BackupEmployeeId).Equals(employeeId))
                            {
                                break;
                            }
                            else if (backupSeq == 2 && !originalConversation.LoadProperty(PropertyName.BackupEmployeeId2).Equals(employeeId))
                            {
                                break;
                            }
                            else if (backupSeq == 3 && !originalConversation.LoadProperty(PropertyName.BackupEmployeeId3).Equals(employeeId))
                            {
                                break;
                            }
                            
                            // A slot number is recorded only when the handling employee is someone
                            // else and this backup slot holds employeeId.
                            deletedItems.Add(backupSeq.ToString());
                        }

                        backupSeq++;
                    }

                    //Check to see if this is a draft
                    if ((FolderNames)Enum.Parse(typeof(FolderNames), originalConversation.LoadProperty(PropertyName.Folder)) == FolderNames.Draft)
                    {
                        // A draft here is a forward draft. The conversation it was forwarded from
                        // drops its reference to the draft and is saved before the draft itself is
                        // deleted.
                        var existingConversation = new MessageConversation(originalConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom), mMessageIndexController, mConfiguration.StoragePath);
                        Logger.Log(this, Level.Debug, $"Deleting ForwardDraft {conversationId} for original conversation {originalConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom)}");
                        existingConversation.UpdateDraftRemove(conversationId);
                        existingConversation.Update();

                        //delete the draft file itself
                        DeleteEmail(originalConversation);
                    }
                    else
                    {
                        //Switch to Folder "Failed Route" and delete the draft file itself
                        MoveToFailedRouteFolder(originalConversation, folder);
                    }
                }, Settings.Default.EmailMutexTimeout))
            {
                // AcquireAndAct returned false, so the delegate did not run: nothing was moved or
                // deleted, and the caller gets an exception instead of a list.
                Logger.Log(this, Level.Info, "EmailService: Unable to aquire access to {0} for TagFailedRouteFolder", filePath);
                throw new Exception($"Unable to acquire mutex lock {filePath}");
            }

            return deletedItems;
        }
        /// <summary>
        /// Discards a draft without the mutex used by TagFailedRouteFolder. The folder check and
        /// the failed-route check run independently, so a draft can be detached from its source and
        /// then either kept as a relabeled record or deleted.
        /// </summary>
        public void DiscardDraft(string draftId, string employeeId)
        {
            var originalConversation = new MessageConversation(draftId, mMessageIndexController, mConfiguration.StoragePath);
            // Both properties are loaded in one call. The two checks below read them from this
            // result.
            var properties = originalConversation.LoadProperties(PropertyName.Folder, PropertyName.FailedRouteReason);
            // Folder and FailedRouteReason are compared as enum names, for example the stored
            // string "Draft".
            if (originalConversation.GetProperty(properties, PropertyName.Folder) == jaltaRen.Storage.Common.Models.FolderNames.Draft.ToString())
            {
                MessageConversation existingConversation = new MessageConversation(originalConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom), mMessageIndexController, mConfiguration.StoragePath);
                Logger.Log(this, Level.Debug, $"Deleting ForwardDraft {draftId} for original conversation {originalConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom)}");
                existingConversation.UpdateDraftRemove(draftId);
                existingConversation.Update();
            }
            // A conversation whose failed-route reason is SAVED_DRAFT is kept and marked as a
            // discarded draft. Any other reason leads to deletion.
            if (originalConversation.GetProperty(properties, PropertyName.FailedRouteReason) == jaltaRen.Storage.Common.Models.FailedRouteReason.SAVED_DRAFT.ToString())
            {
                originalConversation.UpdateProperty(PropertyName.FailedRouteReason, FailedRouteReason.DiscardedDraft.ToString());
                originalConversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.UPDATE.ToString());
                // The action is stamped with local time in the Elasticsearch date format. The
                // handling employee changes only when an employeeId is supplied, and Update
                // persists all of these property changes together.
                originalConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
                if (!string.IsNullOrEmpty(employeeId))
                    originalConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                originalConversation.Update();
            }
            else
                DeleteEmail(originalConversation);
        }
    }
}
