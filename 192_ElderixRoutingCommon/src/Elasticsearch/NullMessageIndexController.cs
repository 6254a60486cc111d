/*
 * Implements IMessageIndexController with members that each throw NotImplementedException, methods
 * and property getters alike. An instance can fill a required message index controller slot, but
 * any actual use fails at the call. It keeps no state, and its members never call one another. The
 * surface follows the case controller's, keyed on MsgRecord and PropertyName, and adds variable
 * reads, chat and SMS upserts, a single-property write and attachment reads.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class NullMessageIndexController : IMessageIndexController
    {
        /// <summary>
        /// This Read and several below default dateCreated to null, so calls typed as this class
        /// may omit it. The contact and directory overloads that follow require it.
        /// </summary>
        public Dictionary<AttachmentPropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<AttachmentPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The out dictionary stays unassigned because the throw precedes any return. The compiler
        /// allows this because the method has no normal exit.
        /// </summary>
        public bool Peek(string recordId, IEnumerable<PropertyName> propertyNames, out Dictionary<PropertyName, string> propertyValues, DateTime? dateCreated = null, bool roll = true, int? maxTimesToRoll = null)
        {
            throw new NotImplementedException();
        }

        public Dictionary<NestedContactPropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedContactPropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public Dictionary<NestedDirectoryPropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedDirectoryPropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public Dictionary<PropertyName, string> Read(string recordId, IEnumerable<PropertyName> propertyNames, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Read overloads resolve by argument shape: a sequence of names yields a dictionary, a
        /// single name a string, and no name a whole MsgRecord. All three throw.
        /// </summary>
        public string Read(string recordId, PropertyName propertyName, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        public MsgRecord Read(string recordId, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        public void Remove(string recordId, IEnumerable<PropertyName> propertyNames, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        public void Remove(string recordId, PropertyName propertyName, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        public void RemoveContacts(string recordId, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        public void Update(MsgRecord record)
        {
            throw new NotImplementedException();
        }

        public void Update(MsgRecord record, PropertyName propertyNameToVerify)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These Task methods are not async, so they throw on the call itself, before any Task
        /// exists. The failure therefore surfaces at the call site and not at an await.
        /// </summary>
        public Task UpdateAsync(MsgRecord record, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        public Task UpdateAsync(MsgRecord record, PropertyName propertyNameToVerify, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, DateTime? dateCreated = null, bool roll = true, int? maxTimesToRoll = null)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, PropertyName propertyName, out string propertyValue, DateTime? dateCreated = null, bool roll = true, int? maxTimesToRoll = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reading AllProperties throws, so any enumeration of the property list fails before the
        /// first element.
        /// </summary>
        public IEnumerable<PropertyName> AllProperties
        {
            get { throw new NotImplementedException(); }
        }

        public void Delete(string recordId, DateTime? dateCreated = null, bool delayedCommit = true)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// failedRecordIds is never set because the throw exits first.
        /// </summary>
        public void DeleteRecords(Dictionary<string, DateTime?> recordInfo, out List<string> failedRecordIds)
        {
            throw new NotImplementedException();
        }

        public void Insert(MsgRecord record, bool delayedCommit = true)
        {
            throw new NotImplementedException();
        }

        public Task InsertAsync(MsgRecord record, bool delayedCommit = true, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        public void AuditTemplate()
        {
            throw new NotImplementedException();
        }

        public int GetIndexCountInSearchAlias()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The prefix and alias getters throw as well, so building index names from them fails.
        /// </summary>
        public string IndexPrefix
        {
            get { throw new NotImplementedException(); }
        }

        public string SearchAlias
        {
            get { throw new NotImplementedException(); }
        }

        public string SearchAllAlias
        {
            get { throw new NotImplementedException(); }
        }

        public void RemoveIndexFromSearchAlias(string index)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, DateTime? dateCreated = null, bool roll = true)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, PropertyName propertyName, out string propertyValue, DateTime? dateCreated = null, bool roll = true)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, IEnumerable<PropertyName> propertyNames, out Dictionary<PropertyName, string> propertyValues, DateTime? dateCreated = null, bool roll = true)
        {
            throw new NotImplementedException();
        }

        public void Update(MsgRecord record, bool updateContacts)
        {
            throw new NotImplementedException();
        }

        public Task UpdateAsync(MsgRecord record, bool updateContacts, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ReadVariables throws before any lookup, so no variable dictionary, empty or otherwise,
        /// is returned.
        /// </summary>
        public Dictionary<string, object> ReadVariables(string recordId, DateTime? dateCreated = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpsertAsync takes a non-nullable dateCreated, unlike the reads, yet throws before using
        /// it.
        /// </summary>
        public Task UpsertAsync(MsgRecord record, DateTime dateCreated, bool delayedCommit = true, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpsertChatSmsMessage throws without using its transcript, content or isCustomerText
        /// arguments, so no chat or SMS text is stored.
        /// </summary>
        public void UpsertChatSmsMessage(string recordId, string messageTranscript, string messageContent, DateTime dateCreated, bool isCustomerText)
        {
            throw new NotImplementedException();
        }

        public bool DoesSearchAliasExists()
        {
            throw new NotImplementedException();
        }

        public bool Expunge(TimeSpan maxAllotedTime)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// WriteAsync also throws synchronously, so the value is not written and no Task is
        /// returned.
        /// </summary>
        public Task WriteAsync(string recordId, PropertyName propertyName, string value)
        {
            throw new NotImplementedException();
        }
    }
}
