/*
 * Implements the case index controller interface with members that each throw
 * NotImplementedException, methods and property getters alike. An instance can therefore be passed
 * wherever ICaseIndexController is required, but any use of it fails at the call. No state is kept
 * and no member calls another, so call order has no effect. The overloads cover reads and removals
 * keyed by record id and creation date, and peeks with optional rolling. They also cover inserts,
 * updates and upserts in both sync and Task forms, alias and index queries, and helpers that add
 * notes or nested queue, agent and media type records to a CaseRecord.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class NullCaseIndexController : ICaseIndexController
    {
        /// <summary>
        /// The Read overloads differ only in the enum type of the property-name sequence, so the
        /// compiler picks one from the argument's element type. Each returns a dictionary shaped
        /// for that kind of nested record, but every one throws before building it.
        /// </summary>
        public Dictionary<NestedNotePropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedNotePropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The out dictionary is never assigned because the throw ends the method first. The
        /// compiler accepts this because no path returns normally.
        /// </summary>
        public bool Peek(string recordId, IEnumerable<CasePropertyName> propertyNames, out Dictionary<CasePropertyName, string> propertyValues, DateTime? dateCreated = null, bool roll = true, int? maxTimesToRoll = null)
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

        public IEnumerable<string> ReadNestedMediaTypes(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public Dictionary<CasePropertyName, string> Read(string recordId, IEnumerable<CasePropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public Dictionary<NestedQueuePropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedQueuePropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public Dictionary<NestedAgentPropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedAgentPropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This single-property Read returns a string rather than a dictionary, and it throws at
        /// once like the others.
        /// </summary>
        public string Read(string recordId, CasePropertyName propertyName, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public CaseRecord Read(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both Remove overloads and RemoveContacts throw before touching anything, so a caller
        /// cannot rely on any removal having taken place.
        /// </summary>
        public void Remove(string recordId, IEnumerable<CasePropertyName> propertyNames, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public void Remove(string recordId, CasePropertyName propertyName, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public void RemoveContacts(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public void Update(CaseRecord record)
        {
            throw new NotImplementedException();
        }

        public void Update(CaseRecord record, CasePropertyName propertyNameToVerify)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is not async, so the exception is raised synchronously when it is called
        /// rather than stored in a returned Task. An await or continuation on the result is never
        /// reached.
        /// </summary>
        public Task UpdateAsync(CaseRecord record, int timeout)
        {
            throw new NotImplementedException();
        }

        public Task UpdateAsync(CaseRecord record, CasePropertyName propertyNameToVerify, int timeout)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Here dateCreated has a default, but the overload further down requires it, so a call
        /// with only a record id binds to this one.
        /// </summary>
        public bool Peek(string recordId, DateTime? dateCreated = null, bool roll = true, int? maxTimesToRoll = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Likewise, a call with a record id, a property name and an out variable binds here,
        /// because the later overload requires dateCreated.
        /// </summary>
        public bool Peek(string recordId, CasePropertyName propertyName, out string propertyValue, DateTime? dateCreated = null, bool roll = true, int? maxTimesToRoll = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reading this property throws, so even inspecting it, as in a debugger or a log line,
        /// fails.
        /// </summary>
        public IEnumerable<CasePropertyName> AllProperties
        {
            get { throw new NotImplementedException(); }
        }

        public void Delete(string recordId, DateTime? dateCreated, bool delayedCommit)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// failedRecordIds is never assigned because the throw comes first, so callers get an
        /// exception rather than a list of failures.
        /// </summary>
        public void DeleteRecords(Dictionary<string, DateTime?> recordInfo, out List<string> failedRecordIds)
        {
            throw new NotImplementedException();
        }

        public void Insert(CaseRecord record, bool delayedCommit)
        {
            throw new NotImplementedException();
        }

        public Task InsertAsync(CaseRecord record, bool delayedCommit, int timeout)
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
        /// The prefix and alias getters throw like the methods, so code that only formats index
        /// names also fails.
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

        /// <summary>
        /// These Peek overloads lack maxTimesToRoll and require dateCreated, so they are chosen
        /// only when that date is passed.
        /// </summary>
        public bool Peek(string recordId, DateTime? dateCreated, bool roll = true)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, CasePropertyName propertyName, out string propertyValue, DateTime? dateCreated, bool roll = true)
        {
            throw new NotImplementedException();
        }

        public bool Peek(string recordId, IEnumerable<CasePropertyName> propertyNames, out Dictionary<CasePropertyName, string> propertyValues, DateTime? dateCreated, bool roll = true)
        {
            throw new NotImplementedException();
        }

        public void Update(CaseRecord record, bool updateContacts)
        {
            throw new NotImplementedException();
        }

        public Task UpdateAsync(CaseRecord record, bool updateContacts, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Optional-parameter defaults declared here apply only when the call is made through a
        /// variable typed as this class. Calls through the interface use whatever defaults the
        /// interface declares.
        /// </summary>
        public Task UpsertAsync(CaseRecord record, DateTime dateCreated, bool delayedCommit = true, int timeout = 0)
        {
            throw new NotImplementedException();
        }

        public bool DoesSearchAliasExists()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The AddSystemNoteToCaseRecord overloads leave the passed CaseRecord untouched, since
        /// each throws before reading it.
        /// </summary>
        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, string systemNoteLocalizedText)
        {
            throw new NotImplementedException();
        }

        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, SystemNoteType systemNoteType, string systemNoteParameter = "")
        {
            throw new NotImplementedException();
        }

        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, SystemNoteType systemNoteType, List<string> systemNoteParameters)
        {
            throw new NotImplementedException();
        }

        public List<NestedNoteRecord> GetNestedNotesRecords(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public List<NestedUserNoteRecord> GetNestedUserNotesRecords(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, List<NestedNoteRecord> currentNotes, SystemNoteType systemNoteType, string systemNoteParameter = "")
        {
            throw new NotImplementedException();
        }

        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, List<NestedNoteRecord> currentNotes, SystemNoteType systemNoteType, List<string> localizedParameters)
        {
            throw new NotImplementedException();
        }

        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, List<NestedNoteRecord> currentNotes, string systemNoteLocalizedText)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The helpers that add queues, agents and media types likewise leave caseRecord and the
        /// passed lists as they were.
        /// </summary>
        public void AddNestedQueueRecordToCaseRecord(CaseRecord caseRecord, List<NestedQueueRecord> queueRecords)
        {
            throw new NotImplementedException();
        }

        public void AddNestedAgentRecordToCaseRecord(CaseRecord caseRecord, List<NestedAgentRecord> agentRecords)
        {
            throw new NotImplementedException();
        }

        public void AddNestedMediaTypeRecordToCaseRecord(CaseRecord caseRecord, List<NestedMediaTypeRecord> mediaTypeRecords)
        {
            throw new NotImplementedException();
        }

        public void RemoveUserNotes(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        public void RemoveQueues(string recordId, DateTime? dateCreated)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expunge throws without using maxAllotedTime, so no time budget is spent and no bool
        /// result is produced.
        /// </summary>
        public bool Expunge(TimeSpan maxAllotedTime)
        {
            throw new NotImplementedException();
        }
    }
}
