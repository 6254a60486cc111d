/*
 * Stores and reads case records in a rolling Elasticsearch index through a case-specific index
 * client, and reads a stored case's nested notes, user notes, queues, agents and media types. Each
 * read or write first resolves the index partition from the record id and an optional creation
 * date via GetIndex, then runs the client call inside Execute or ExecuteRead. The read methods
 * turn a null result into an empty collection. The system-note overloads form a chain: some fetch
 * the stored notes, some build localized text from a note type and parameters, and they all end in
 * one overload that appends the note to the in-memory record. The Insert and Update overrides
 * adjust state-related dates before handing the record to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using Nest;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.ContactCenterManagement.MCC;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    /// <summary>
    /// Plugs the case client, CaseRecord and CasePropertyName into the rolling-index base, so
    /// inherited record operations use the case index prefix set in each constructor.
    /// </summary>
    public class CaseIndexController : RollingIndexControllerBase<IndexClient.ICaseIndexClient, CaseRecord, CasePropertyName>, ICaseIndexController
    {
        #region Constructors and Destructor

        /// <summary>
        /// Wraps the lazily created client in a case index client and then sets the production
        /// prefix, so the index names resolved later by the base class begin with it.
        /// </summary>
        public CaseIndexController(ILazyElasticClient lazyClient) : base(new IndexClient.CaseIndexClient(lazyClient))
        {
            IndexPrefix = DefaultCaseIndexPrefix;
        }

        /// <summary>
        /// Same as the lazy-client constructor but with an already built client; the prefix is set
        /// the same way.
        /// </summary>
        public CaseIndexController(IDralelioElasticClient client) : base(new IndexClient.CaseIndexClient(client))
        {
            IndexPrefix = DefaultCaseIndexPrefix;
        }

        // Constructor specifically for mock use
        internal CaseIndexController() : base(new IndexClient.CaseIndexClient())
        {
            // Uses a separate prefix so that mock index names can never collide with the
            // production case indices.
            IndexPrefix = DefaultMockCaseIndexPrefix;
        }

        #endregion

        #region Constants (Including Internal)

        /// <summary>
        /// Prefix for production case indices; the rolling base class builds the partition names
        /// from it.
        /// </summary>
        private const string DefaultCaseIndexPrefix = "elderix_case";
        /// <summary>
        /// Internal so that mock setups in the same assembly can refer to the mock prefix.
        /// </summary>
        internal const string DefaultMockCaseIndexPrefix = "mock_case";

        #endregion
        
        #region IndexControllerBase Implementation

        public override void AuditTemplate()
        {
            // Takes the primary and replica shard counts from application settings, so changing
            // the case index layout needs no code change.
            AuditTemplate(Settings.Default.CasePrimaryShardCount, Settings.Default.CaseReplicaShardCount);
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Reads the requested note fields of one case and returns each property's values. A null
        /// property list and an empty one both log a warning and return an empty dictionary without
        /// touching the index.
        /// </summary>
        public Dictionary<NestedNotePropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedNotePropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (propertyNames == null)
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read note properties for record ID {0} (list of note properties to read not provided)", recordId);
                return new Dictionary<NestedNotePropertyName, IEnumerable<string>>();
            }

            // Reuses an existing list and otherwise materializes the sequence, so that Any() and
            // the client call do not enumerate a lazy source twice.
            var enumerableNotePropertyNames = propertyNames as IList<NestedNotePropertyName> ?? propertyNames.ToList();

            if (!enumerableNotePropertyNames.Any())
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read note properties for record ID {0} (list of note properties to read is empty)", recordId);
                return new Dictionary<NestedNotePropertyName, IEnumerable<string>>();
            }

            // ExecuteRead can return null, for example when the index read fails, so callers
            // always get a dictionary and never null.
            return GetIndex(recordId, dateCreated)
                .ExecuteRead(indexName =>
                {
                    return Client.GetNoteFields(recordId, enumerableNotePropertyNames, indexName);
                }) ?? new Dictionary<NestedNotePropertyName, IEnumerable<string>>();
        }

        /// <summary>
        /// Same flow as the note overload, for user note properties.
        /// </summary>
        public Dictionary<NestedUserNotePropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedUserNotePropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (propertyNames == null)
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read user note properties for record ID {0} (list of user note properties to read not provided)", recordId);
                return new Dictionary<NestedUserNotePropertyName, IEnumerable<string>>();
            }

            // Materialized once, as in the note overload, before it is checked and passed on.
            var enumerablePropertyNames = propertyNames as IList<NestedUserNotePropertyName> ?? propertyNames.ToList();

            if (!enumerablePropertyNames.Any())
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read user note properties for record ID {0} (list of user note properties to read is empty)", recordId);
                return new Dictionary<NestedUserNotePropertyName, IEnumerable<string>>();
            }

            // A null result from the index read becomes an empty dictionary.
            return GetIndex(recordId, dateCreated)
                .ExecuteRead(indexName =>
                {
                    return Client.GetUserNoteFields(recordId, enumerablePropertyNames, indexName);
                }) ?? new Dictionary<NestedUserNotePropertyName, IEnumerable<string>>();
        }

        /// <summary>
        /// Takes no property list, so unlike the Read overloads it has no input check; a missing
        /// result becomes an empty list.
        /// </summary>
        public IEnumerable<string> ReadNestedMediaTypes(string recordId, DateTime? dateCreated = null)
        {
            var nestedMediaTypes = GetIndex(recordId, dateCreated)
                .ExecuteRead(indexName =>
                {
                    return Client.GetMediaTypes(recordId, indexName);
                });

            return nestedMediaTypes ?? new List<string>();
        }

        /// <summary>
        /// Same flow as the note overload, for queue properties; AddNestedQueueRecordToCaseRecord
        /// calls it with every queue property.
        /// </summary>
        public Dictionary<NestedQueuePropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedQueuePropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (propertyNames == null)
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read queues properties for record ID {0} (list of queue properties to read not provided)", recordId);
                return new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();
            }

            // Materialized once, so a lazy source such as the Enum.GetValues cast is enumerated
            // only one time.
            var enumerablePropertyNames = propertyNames as IList<NestedQueuePropertyName> ?? propertyNames.ToList();

            if (!enumerablePropertyNames.Any())
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read queues properties for record ID {0} (list of queue properties to read is empty)", recordId);
                return new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();
            }

            // A null result becomes an empty dictionary, so the queue merge always has a stored
            // set to compare against.
            return GetIndex(recordId, dateCreated)
                .ExecuteRead(indexName =>
                {
                    return Client.GetQueueFields(recordId, enumerablePropertyNames, indexName);
                }) ?? new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();
        }

        /// <summary>
        /// Same flow as the note overload, for agent properties; AddNestedAgentRecordToCaseRecord
        /// calls it with every agent property.
        /// </summary>
        public Dictionary<NestedAgentPropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedAgentPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (propertyNames == null)
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read agents properties for record ID {0} (list of agent properties to read not provided)", recordId);
                return new Dictionary<NestedAgentPropertyName, IEnumerable<string>>();
            }

            // Materialized once before it is checked and passed on.
            var enumerablePropertyNames = propertyNames as IList<NestedAgentPropertyName> ?? propertyNames.ToList();

            if (!enumerablePropertyNames.Any())
            {
                Logger.Log(this, Level.Warning, "CaseIndexController: Cannot read agents properties for record ID {0} (list of agent properties to read is empty)", recordId);
                return new Dictionary<NestedAgentPropertyName, IEnumerable<string>>();
            }

            // A null result becomes an empty dictionary.
            return GetIndex(recordId, dateCreated)
                .ExecuteRead(indexName =>
                {
                    return Client.GetAgentFields(recordId, enumerablePropertyNames, indexName);
                }) ?? new Dictionary<NestedAgentPropertyName, IEnumerable<string>>();
        }

        /// <summary>
        /// Clears a case's user notes by read-modify-write: the whole record is read from its
        /// partition, changed and inserted again under the same index name.
        /// </summary>
        public void RemoveUserNotes(string recordId, DateTime? dateCreated = null)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Warning, "RollingIndexControllerBase: Cannot remove record user notes (missing ID)");
                return;
            }

            // The read and the re-insert run in one Execute callback, so both use the same
            // resolved partition.
            GetIndex(recordId, dateCreated)
                .Execute(indexName =>
                {
                    var record = Client.ReadRecord(recordId, indexName);
                    record.UserNotes = null;
                    // Marks the record modified because its nested content changed.
                    record.DateModified = DateTime.UtcNow;
                    Client.InsertRecord(record, indexName);
                });
        }

        /// <summary>
        /// Same read-modify-write as RemoveUserNotes, clearing the queues instead.
        /// </summary>
        public void RemoveQueues(string recordId, DateTime? dateCreated = null)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Warning, "RollingIndexControllerBase: Cannot remove record queues (missing ID)");
                return;
            }

            GetIndex(recordId, dateCreated)
                .Execute(indexName =>
                {
                    var record = Client.ReadRecord(recordId, indexName);
                    record.Queues = null;
                    record.DateModified = DateTime.UtcNow;
                    Client.InsertRecord(record, indexName);
                });
        }

        /// <summary>
        /// Entry point for text that is already localized: reads the stored notes of the case and
        /// appends the new note to them on the in-memory record.
        /// </summary>
        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, string systemNoteLocalizedText)
        {
            if (caseRecord == null)
            {
                Logger.Log(Level.Error, "Cannot add system note because caseRecord was null");
                return;
            }

            try
            {

                // GetNestedNotesRecords returns null on failure, and then no note is added; an
                // empty list still lets the note be added.
                var currentNotes = GetNestedNotesRecords(caseRecord.Id, caseRecord.DateCreated);

                if (currentNotes != null)
                {
                    AddSystemNoteToCaseRecord(caseRecord, currentNotes, systemNoteLocalizedText);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and never rethrown, so adding a note cannot break the
                // caller's flow.
                Logger.Log(Level.Warning, "Cannot add system note record for case Id {0}, {1}",
                    new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Single-parameter form of the note-type overload; it wraps the parameter in a one-item
        /// list and fetches the stored notes.
        /// </summary>
        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, SystemNoteType systemNoteType, string systemNoteParameter = "")
        {
            try
            {
                // Only the exact empty string, which is the default, triggers inference. Example:
                // with CaseStateChanged and State "Open" the list becomes {"Open"}; for a type
                // without inference it stays {""}.
                if (systemNoteParameter == string.Empty)
                {
                    systemNoteParameter = InferSystemNoteParameter(caseRecord, systemNoteType);
                }

                AddSystemNoteToCaseRecord(caseRecord, systemNoteType, new List<string> { systemNoteParameter });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add system note record for case Id {0}, {1}",
                    new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Reads the stored notes, then passes them on to the overload that builds the localized
        /// text from the type and parameters.
        /// </summary>
        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, SystemNoteType systemNoteType, List<string> systemNoteParameters)
        {
            if (caseRecord == null)
            {
                Logger.Log(Level.Error, "Cannot add system note because caseRecord was null");
                return;
            }

            try
            {
                // The partition is chosen from the case's own creation date, so the notes come
                // from the same partition the record lives in.
                var currentNotes = GetNestedNotesRecords(caseRecord.Id, caseRecord.DateCreated);

                if (currentNotes != null)
                {
                    AddSystemNoteToCaseRecord(caseRecord, currentNotes, systemNoteType, systemNoteParameters);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add system note record for case Id {0}, {1}",
                    new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Get the nested notes
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="dateCreated">The date the index partition was created</param>
        /// <returns></returns>
        public List<NestedNoteRecord> GetNestedNotesRecords(string recordId, DateTime? dateCreated = null)
        {
            // Returns null instead of rethrowing, which the note-adding overloads use as the
            // signal to skip the note.
            try
            {
                var nestedNotes = ReadNestedNotes(recordId, dateCreated);

                // Util turns the property-to-values dictionary returned by the read into
                // NestedNoteRecord objects.
                return Util.GetNestedNoteRecords(nestedNotes);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot get nested note records for case Id {0}, {1}",
                    new object[] { recordId, ex });
                return null;
            }
        }


        /// <summary>
        /// Get the nested User notes
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="dateCreated">The date the index partition was created</param>
        /// <returns></returns>
        public List<NestedUserNoteRecord> GetNestedUserNotesRecords(string recordId, DateTime? dateCreated = null)
        {
            // Same contract as GetNestedNotesRecords: null on any failure, after logging.
            try
            {
                var nestedNotes = ReadNestedUserNotes(recordId, dateCreated);

                // The user-note dictionary is turned into records in the same way as the notes.
                return Util.GetNestedUserNoteRecords(nestedNotes);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot get nested user note records for case Id {0}, {1}",
                    new object[] { recordId, ex });
                return null;
            }
        }

        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, List<NestedNoteRecord> currentNotes, SystemNoteType systemNoteType,
            string systemNoteParameter = "")
        {
            // Same inference rule as the other single-parameter overload, but it uses the notes
            // the caller passes in and reads nothing from the index.
            try
            {
                if (systemNoteParameter == string.Empty)
                {
                    systemNoteParameter = InferSystemNoteParameter(caseRecord, systemNoteType);
                }

                AddSystemNoteToCaseRecord(
                    caseRecord,
                    currentNotes,
                    systemNoteType,
                    new List<string> { systemNoteParameter });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add system note record for case Id {0}, {1}", new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Add a localized system note to the list of notes for the caseRecord
        /// </summary>
        /// <param name="caseRecord"></param>
        /// <param name="currentNotes"></param>
        /// <param name="systemNoteType"></param>
        /// <param name="systemNoteParameters">The localized system note type parameters</param>
        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, List<NestedNoteRecord> currentNotes, SystemNoteType systemNoteType,
            List<string> systemNoteParameters)
        {
            // Builds the text from the note type and parameters; a blank result is logged as an
            // error and adds no note.
            try
            {
                var localizedText = Util.BuildSystemNoteLocalizedText(systemNoteType, systemNoteParameters);

                if (string.IsNullOrWhiteSpace(localizedText))
                {
                    Logger.Log(Level.Error, "Cannot add system note for case Id {0} due to invalid system note parameter(s)", caseRecord.Id);
                    return;
                }

                // Hands the ready text to the overload that finally appends the note.
                AddSystemNoteToCaseRecord(caseRecord, currentNotes, localizedText);

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add system note record for case Id {0}, {1}", new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Add a system note to the list of notes for the caseRecord
        /// </summary>
        /// <param name="caseRecord"></param>
        /// <param name="systemNoteLocalizedText"></param>
        public void AddSystemNoteToCaseRecord(CaseRecord caseRecord, List<NestedNoteRecord> currentNotes, string systemNoteLocalizedText)
        {
            // Last step of every system-note chain; it changes only caseRecord.Notes in memory.
            if (caseRecord == null)
            {
                Logger.Log(Level.Error, "Cannot add system note because caseRecord was null");
                return;
            }

            try
            {
                // Blank text is logged as an error and adds nothing.
                if (string.IsNullOrWhiteSpace(systemNoteLocalizedText))
                {
                    Logger.Log(Level.Error, "Cannot add system note for case Id {0} because there was no provided localized text", caseRecord.Id);
                    return;
                }

                // A non-empty list is appended to in place, so the caller's list gains the note as
                // well; an empty one is replaced with a new list. A null currentNotes makes Any()
                // throw, and the catch below logs it.
                var noteRecords = currentNotes.Any() ? currentNotes : new List<NestedNoteRecord>();
                // The new note gets a generated id, the localized System resource as its author,
                // and the same UTC time as its creation and modification time.
                noteRecords.Add(
                    new NestedNoteRecord
                    (
                        id: TicketHelper.GetUniqueCode(6),
                        text: systemNoteLocalizedText,
                        from: Properties.Resources.System,
                        createdOn: DateTime.UtcNow,
                        modifiedOn: DateTime.UtcNow
                    )
                );

                // The record now holds the stored notes plus the new one; nothing is written to
                // the index here.
                caseRecord.Notes = noteRecords;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add system note record for case Id {0}, {1}", new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Sets the case record's queues to the stored ones plus those given that it lacks (by id).
        /// Like the notes, only the in-memory record changes; the caller writes it afterwards.
        /// </summary>
        public void AddNestedQueueRecordToCaseRecord(CaseRecord caseRecord, List<NestedQueueRecord> queueRecords)
        {
            if (caseRecord == null)
            {
                Logger.Log(Level.Error, "Cannot add queues because caseRecord was null");
                return;
            }

            try
            {
                // Reads every queue property of the stored record, so the merge compares complete
                // queue entries.
                var stored = Util.GetNestedQueueRecords(Read(caseRecord.Id, Enum.GetValues(typeof(NestedQueuePropertyName)).Cast<NestedQueuePropertyName>(), caseRecord.DateCreated));
                // Example: stored ids {A,B} and given ids {B,C} give {A,B,C}; for a shared id the
                // stored entry wins, and duplicate ids within the given list are not removed.
                caseRecord.Queues = stored.Concat(queueRecords.Where(q => !stored.Any(s => s.Id == q.Id))).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add queue records for case Id {0}, {1}", new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>As AddNestedQueueRecordToCaseRecord, for the agents.</summary>
        public void AddNestedAgentRecordToCaseRecord(CaseRecord caseRecord, List<NestedAgentRecord> agentRecords)
        {
            if (caseRecord == null)
            {
                Logger.Log(Level.Error, "Cannot add agents because caseRecord was null");
                return;
            }

            try
            {
                // Reads every agent property of the stored record for the merge.
                var stored = Util.GetNestedAgentRecords(Read(caseRecord.Id, Enum.GetValues(typeof(NestedAgentPropertyName)).Cast<NestedAgentPropertyName>(), caseRecord.DateCreated));
                // Example: stored agents {1,2} and given agents {2,3} give {1,2,3}, keeping the
                // stored agent 2.
                caseRecord.Agents = stored.Concat(agentRecords.Where(a => !stored.Any(s => s.Id == a.Id))).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add agent records for case Id {0}, {1}", new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>As AddNestedQueueRecordToCaseRecord, for the media types (by name).</summary>
        public void AddNestedMediaTypeRecordToCaseRecord(CaseRecord caseRecord, List<NestedMediaTypeRecord> mediaTypeRecords)
        {
            if (caseRecord == null)
            {
                Logger.Log(Level.Error, "Cannot add media types because caseRecord was null");
                return;
            }

            try
            {
                // Media types are read through their own method and turned into records before the
                // merge.
                var stored = Util.GetNestedMediaTypeRecords(ReadNestedMediaTypes(caseRecord.Id, caseRecord.DateCreated));
                // Matches on the MediaType value rather than an id; stored entries come first and
                // win on a match.
                caseRecord.MediaTypes = stored.Concat(mediaTypeRecords.Where(m => !stored.Any(s => s.MediaType == m.MediaType))).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Cannot add media type records for case Id {0}, {1}", new object[] { caseRecord.Id, ex });
            }
        }

        /// <summary>
        /// Stamps the state-change date only when a state is present and no date is set yet, so an
        /// existing date is kept when the record is inserted again.
        /// </summary>
        protected override void Insert(CaseRecord record, bool delayedCommit, CancellationToken token)
        {
            if (!string.IsNullOrEmpty(record.State))
            {
                if (!record.DateStateModified.HasValue)
                {
                    record.DateStateModified = DateTime.UtcNow;
                }
            }

            // The remaining insert work is left to the base class.
            base.Insert(record, delayedCommit, token);
        }

        /// <summary>
        /// Archived and Locked cases are updated without touching their modification date; all
        /// other states follow the caller's flag.
        /// </summary>
        protected override string Update(CaseRecord record, CancellationToken token, bool updateDateModified = true)
        {
            // Compares the state string against the enum member names, so the match is exact and
            // case-sensitive.
            if (!string.IsNullOrEmpty(record.State) && 
                (record.State == CaseState.Archived.ToString() || record.State == CaseState.Locked.ToString()))
                return base.Update(record, token, updateDateModified: false);

            return base.Update(record, token, updateDateModified);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Supplies a default parameter for note types whose text is built from the case state.
        /// </summary>
        private static string InferSystemNoteParameter(CaseRecord caseRecord, SystemNoteType systemNoteType)
        {
            switch (systemNoteType)
            {
                // Both state-related types use the current state, for example "Closed".
                case SystemNoteType.CaseStateChanged:
                case SystemNoteType.CaseUpdatedWithStateX:
                    return caseRecord.State;
                default:
                    // Other types get an empty string, which Util.BuildSystemNoteLocalizedText
                    // then receives as the only parameter.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Requests the fixed set of five note fields that GetNestedNotesRecords needs to rebuild
        /// complete note records.
        /// </summary>
        private Dictionary<NestedNotePropertyName, IEnumerable<string>> ReadNestedNotes(string recordId, DateTime? dateCreated)
        {
            try
            {
                return
                    Read(recordId,
                        new[]
                        {
                            NestedNotePropertyName.Notes_Id,
                            NestedNotePropertyName.Notes_Text,
                            NestedNotePropertyName.Notes_From,
                            NestedNotePropertyName.Notes_CreatedOn,
                            NestedNotePropertyName.Notes_ModifiedOn
                        },
                        dateCreated);
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so GetNestedNotesRecords catches the error, logs it again and
                // returns null.
                Logger.Log(Level.Warning, "Cannot read nested notes for case Id {0}, {1}", new object[] { recordId, ex });
                throw;
            }
            
        }

        /// <summary>
        /// Same as ReadNestedNotes for the six user-note fields, the customer text included.
        /// </summary>
        private Dictionary<NestedUserNotePropertyName, IEnumerable<string>> ReadNestedUserNotes(string recordId, DateTime? dateCreated)
        {
            try
            {
                return
                    Read(recordId,
                        new[]
                        {
                            NestedUserNotePropertyName.UserNotes_Id,
                            NestedUserNotePropertyName.UserNotes_CustomerText,
                            NestedUserNotePropertyName.UserNotes_Text,
                            NestedUserNotePropertyName.UserNotes_From,
                            NestedUserNotePropertyName.UserNotes_CreatedOn,
                            NestedUserNotePropertyName.UserNotes_ModifiedOn
                        },
                        dateCreated);
            }
            catch (Exception ex)
            {
                // Rethrown after logging, so GetNestedUserNotesRecords turns the failure into a
                // null result.
                Logger.Log(Level.Warning, "Cannot read nested user notes for case Id {0}, {1}", new object[] { recordId, ex });
                throw;
            }

        }



        #endregion
    }
}
