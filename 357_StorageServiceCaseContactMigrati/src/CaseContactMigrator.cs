/*
 * Rebuilds case and contact records in Elasticsearch from the messages already stored in monthly
 * message indices, working backwards one month at a time from a start month. Run drives the loop:
 * it pages every message of the current month's index through a scroll, then hands each message to
 * Process. Process either builds one case from all messages sharing its case id or, for chat and
 * SMS messages without a case, a new single-message case. ProcessContactsOrDirectoryRecords
 * resolves each sender and recipient address to an existing contact, a directory entry or a new
 * contact, and attaches the result to the message and to the case being built. The case under
 * construction lives in the shared field mCaseRecord until IndexCase stores it; a hidden recovery
 * file holds the creation time of the last processed message so that a later Run resumes from
 * there.
 */
using Elasticsearch.Net;
using Magnum.Linq;
using Nest;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using Level = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace StorageService.CaseContactMigration
{
    /// <summary>
    /// Holds mutable per-run state (current year, month and index name, the case being built) in
    /// fields, so each instance handles one migration and its methods are called one at a time.
    /// </summary>
    internal class CaseContactMigrator
    {
        #region Fields

        /// <summary>
        /// Number of consecutive months IndexExists checks before giving up; Roll also uses it as
        /// the month number (December) when the month wraps below January.
        /// </summary>
        private const int MaxRetries = 12;
        /// <summary>
        /// Keep-alive sent with each search and scroll request so the scroll context stays open
        /// between pages.
        /// </summary>
        private const string ScrollParam = "30s";
        /// <summary>
        /// Page size of every message search; a page holding exactly this many hits is taken as a
        /// sign that more may follow.
        /// </summary>
        private const int SearchTake = 500;
        /// <summary>
        /// File name, under SearchStorage, of the file that stores the tick count of the creation
        /// time of the last successfully processed message.
        /// </summary>
        internal const string RecoveryFileName = "CaseContactMigrationRecovery";
        /// <summary>
        /// Cases created before this date are candidates for removal from the case search alias in
        /// ShouldRemoveAlias.
        /// </summary>
        private static readonly DateTime AliasCutoffDate;
        private static readonly string[] FieldsToRead;
        /// <summary>
        /// Year and month of the message index being processed; they change only through the Year
        /// and Month properties, so mIndex stays in step with them.
        /// </summary>
        private int mYear;
        private int mMonth;
        /// <summary>
        /// Name of the message index for the current Year and Month, rebuilt by SetIndex, for
        /// example prefix_2019_3 for March 2019 (the month is not zero-padded).
        /// </summary>
        private string mIndex;
        /// <summary>
        /// Whether the contact index is known to exist; while false, contact lookups are skipped
        /// and every address goes to the directory search or a new contact.
        /// </summary>
        private bool mContactIndexExists;
        /// <summary>
        /// The case built by Process or ProcessChatOrSms; ProcessContactsOrDirectoryRecords adds
        /// contacts and directory records to it only while it is non-null, and Process sets it back
        /// to null when it finishes.
        /// </summary>
        private CaseRecord mCaseRecord;
        private readonly MessageIndexController mMessageIndexController;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Starts the migration at the current local year and month.
        /// </summary>
        public CaseContactMigrator(IDralelioElasticClient dralelioElasticClient, MessageIndexController messageIndexController, CaseIndexController caseIndexController, ContactIndexController contactIndexController, string storagePath)
            : this(dralelioElasticClient, messageIndexController, caseIndexController, contactIndexController, storagePath, DateTime.Now.Year, DateTime.Now.Month)
        {}

        /// <summary>
        /// mMessageIndexController must be assigned before Year and Month, because their setters
        /// call SetIndex, which reads the controller's IndexPrefix.
        /// </summary>
        internal CaseContactMigrator(IDralelioElasticClient dralelioElasticClient, MessageIndexController messageIndexController, CaseIndexController caseIndexController, ContactIndexController contactIndexController, string storagePath, int startYear, int startMonth)
        {
            ElasticClient = dralelioElasticClient;
            mMessageIndexController = messageIndexController;
            CaseIndexController = caseIndexController;
            ContactIndexController = contactIndexController;
            SearchStorage = storagePath;
            Year = startYear;
            Month = startMonth;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Directory that holds the recovery file.
        /// </summary>
        public string SearchStorage { private get; set; }

        /// <summary>
        /// Queue email addresses and SMS numbers; no contact is created for any address in this
        /// list. It must be assigned before Run, since IndexContactOrDirectoryRecord calls Contains
        /// on it.
        /// </summary>
        public IEnumerable<string> QueueAddresses { private get; set; }

        public IDralelioElasticClient ElasticClient { private get; set; }

        public CaseIndexController CaseIndexController { private get; set; }

        public ContactIndexController ContactIndexController { private get; set; }

        /// <summary>
        /// Together with IsLdapSearchDisabled, decides whether an address is looked up through LDAP
        /// before a new contact is created; the lookup runs only when both are false.
        /// </summary>
        public bool IsMultiTenantEnabled { private get; set; }

        public bool IsLdapSearchDisabled { private get; set; }

        /// <summary>
        /// Setting Year or Month rebuilds mIndex at once, so Roll moves the index name along with
        /// the date.
        /// </summary>
        private int Year
        {
            get { return mYear; }
            set
            {
                mYear = value;
                SetIndex();
            }
        }

        private int Month
        {
            get { return mMonth; }
            set
            {
                mMonth = value;
                SetIndex();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when every message it tried succeeded, and also when no message index
        /// exists in the twelve months from the start month; returns false if any message failed,
        /// although processing goes on after a failure.
        /// </summary>
        public bool Run()
        {
            var recoveryCut = new DateTime();
            // Recovery file states: missing (fresh start from the constructor's month), holding a
            // tick count (resume from that month with a date filter), or unreadable (fresh start
            // with a warning).
            var recoveryFile = Path.Combine(SearchStorage, RecoveryFileName);
            // The file is kept Hidden and ReadOnly between writes, so both flags are cleared
            // before each read or write.
            var unHideRecoveryFile = new Action(() =>
            {
                File.SetAttributes(recoveryFile, File.GetAttributes(recoveryFile) & ~(FileAttributes.Hidden | FileAttributes.ReadOnly));
            });
            
            try
            {
                if ((File.GetAttributes(recoveryFile) & FileAttributes.Hidden) == FileAttributes.Hidden)
                    unHideRecoveryFile.Invoke();

                // The first line is a tick count read back as a UTC time; for example a stored
                // value for 2020-01-05 10:30 sets Year 2020 and Month 1. An empty file makes the
                // index access throw, which lands in the general catch below.
                recoveryCut = new DateTime(long.Parse(File.ReadAllLines(recoveryFile)[0]), DateTimeKind.Utc);
                Year = recoveryCut.Year;
                Month = recoveryCut.Month;
                Logger.Log(this, Level.Info, "Recovering index building on messages created before {0} in message index '{1}'", recoveryCut, mIndex);
            }
            catch (FileNotFoundException)
            {
                // Creates an empty recovery file so the hide step after this try can set
                // attributes on a file that exists.
                new FileStream(recoveryFile, FileMode.Create).Dispose();
                Logger.Log(this, Level.Info, "Building indices from {0}", string.Format("{0:00}/{1}", Month, Year));
            }
            catch
            {
                // Any other read or parse failure discards the cut and starts from the
                // constructor's month without a date filter.
                recoveryCut = default(DateTime);
                Logger.Log(this, Level.Warn, "Failed to read recovery file. Building indices from {0}", string.Format("{0:00}/{1}", Month, Year));
            }

            var hideRecoveryFile = new Action(() =>
            {
                File.SetAttributes(recoveryFile, File.GetAttributes(recoveryFile) | FileAttributes.Hidden | FileAttributes.ReadOnly);
            });

            // Hiding here means the file ends up Hidden and ReadOnly on every path through the try
            // above.
            hideRecoveryFile.Invoke();

            // IndexExists may roll back up to eleven months to find an existing index; if none
            // exists, there is nothing to migrate and the run counts as successful.
            if (!IndexExists())
            {
                Logger.Log(this, Level.Info, "Terminating migration because no message indices were found for a period of {0} months", MaxRetries);
                return true;
            }

            try
            {
                // Checked once per run; IndexContact sets the flag to true after creating a
                // contact, so later lookups search the new index.
                mContactIndexExists = ElasticClient.Indices.Exists(ContactIndexController.IndexPrefix).Exists;
            }
            catch
            {
                mContactIndexExists = false;
            }

            var success = true;
            // After each month, Roll moves one month back and IndexExists keeps rolling over
            // missing months, so the loop ends only after twelve consecutive months without an
            // index.
            while (IndexExists())
            {
                Logger.Log(this, Level.Info, "Processing message index '{0}'", mIndex);

                // With no recovery cut every message matches; otherwise only messages created at
                // or before the cut. The verbatim format yields one backslash before each colon,
                // for example datecreated:<=2020-01-05T10\:30\:00, so the colons in the time are
                // read as part of the value. The same cut also applies to older months, where
                // every message already matches.
                var query = recoveryCut == default(DateTime) ? "*" : string.Format("{0}:<={1}", PropertyName.DateCreated.ToLowerCaseString(), recoveryCut.ToString(@"yyyy-MM-dd'T'HH\\:mm\\:ss"));
                ISearchResponse<MsgRecord> elasticResult = null;

                List<MsgRecord> messages;
                try
                {
                    // First page of up to SearchTake messages, limited to FieldsToRead, opening a
                    // scroll context that the scroll calls below continue.
                    elasticResult = ElasticClient.Search<MsgRecord>(s => s.GetSortedSearchDescriptor<MsgRecord>(query, 0, SearchTake, mIndex).Fields(FieldsToRead).Scroll(ScrollParam));
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to create case and contact records based on message index '{0}'. Exception {1}", mIndex, e.Message);
                    // A failed search skips the month rather than ending the run, so the month's
                    // messages are not processed.
                    Roll();

                    if (elasticResult != null)
                        ElasticClient.ClearScroll(new ClearScrollRequest(elasticResult.ScrollId));

                    continue;
                }

                // An invalid response is only logged; processing goes on with whatever hits it
                // carries.
                if (!elasticResult.IsValid)
                    LogElasticsearchServerError(elasticResult, query);

                if (!elasticResult.Hits.Any())
                {
                    Logger.Log(this, Level.Info, "No messages found in message index '{0}'", mIndex);
                    Roll();

                    if (elasticResult != null)
                        ElasticClient.ClearScroll(new ClearScrollRequest(elasticResult.ScrollId));

                    continue;
                }

                messages = new List<MsgRecord>();
                messages.AddRange(elasticResult.Hits.Select(ToMsgRecord));
                // A full first page may mean more hits, so the scroll is read until it returns a
                // page shorter than SearchTake; a failed scroll call stops paging and keeps the
                // messages gathered so far.
                if (messages.Count == SearchTake)
                {
                    ISearchResponse<MsgRecord> scrolledResult;
                    do
                    {
                        try
                        {
                            scrolledResult = ElasticClient.Scroll<MsgRecord>(new ScrollRequest(elasticResult.ScrollId, ScrollParam));
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Error, "Failed to find more messages in index {0}. Exception: {1}", mIndex, e.Message);
                            break;
                        }
                        if (!scrolledResult.IsValid)
                            LogElasticsearchServerError(scrolledResult, query);

                        messages.AddRange(scrolledResult.Hits.Select(ToMsgRecord));
                    } while (scrolledResult.Hits.Count() == SearchTake);
                }

                // Releases the scroll context on the server now that all pages are in memory.
                if (elasticResult != null)
                    ElasticClient.ClearScroll(new ClearScrollRequest(elasticResult.ScrollId));

                // Every message is processed in the order collected; the grouping into batches of
                // 100 does not change the work done per message.
                messages.Batch(100).ForEach(b => b.ForEach(message =>
                {
                    if (Process(message))
                    {
                        Logger .Log(this, Level.Info,"Successfully processed message '{0}'", message.Id);
                        
                        try
                        {
                            unHideRecoveryFile();
                            // Stores the creation time of the last successful message, so a
                            // restart resumes with the filter date:<= that time; a failed message
                            // does not move the stored time.
                            File.WriteAllText(recoveryFile, message.DateCreated.Value.Ticks.ToString());
                        }
                        catch(Exception e)
                        {
                            Logger.Log(this, Level.Error, "Failed to update recovery file after processing message '{0}'. Exception: {1}", message.Id, e.Message);
                        }
                        finally
                        {
                            // Restores Hidden and ReadOnly even when the write failed.
                            hideRecoveryFile();
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Failed processing message '{0}'",  message.Id);
                        // A failure marks the whole run unsuccessful but does not stop the
                        // remaining messages.
                        success = false;
                    }
                }));
                
                Roll();
            }

            Logger.Log(this, Level.Info, "Terminating migration because no more message indices found for a period of {0} months", MaxRetries);
            Logger.Log(this, success ? Level.Info : Level.Error, "Migration for storage directory {0} {1}", SearchStorage, success ? "successfull" : "unsuccessfull");

            return success;
        }

        /// <summary>
        /// Gathers every message with the given case id across all monthly indices through the
        /// search-all alias. Returns an empty sequence when the search throws or finds nothing, and
        /// a partial result if a later scroll page fails.
        /// </summary>
        internal IEnumerable<MsgRecord> FindMessages(string caseId)
        {
            var query = string.Format("{0}:{1}", PropertyName.Case.ToLowerCaseString(), caseId);
            ISearchResponse<MsgRecord> elasticResult;
            try
            {
                elasticResult = ElasticClient.Search<MsgRecord>(s => s.GetSortedSearchDescriptor<MsgRecord>(query, 0, SearchTake, mMessageIndexController.SearchAllAlias).Fields(FieldsToRead).Scroll(ScrollParam));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to find messages associated with case '{0}'. Exception: {1}", caseId, e.Message);
                return Enumerable.Empty<MsgRecord>();
            }
            if (!elasticResult.IsValid)
                LogElasticsearchServerError(elasticResult, query);

            if (!elasticResult.Hits.Any())
                return Enumerable.Empty<MsgRecord>();

            // The result is deferred: each enumeration by the caller runs ToMsgRecord again over
            // the retained hits, and later pages are chained on with Concat.
            var ret = elasticResult.Hits.Select(ToMsgRecord);

            // A first page shorter than SearchTake holds every match, so the scroll is cleared and
            // no further page is requested.
            if (elasticResult.Hits.Count() < SearchTake)
            {
                if (elasticResult != null)
                    ElasticClient.ClearScroll(new ClearScrollRequest(elasticResult.ScrollId));

                return ret;
            }

            // Starts as null so the finally below clears the scroll when a scroll call throws.
            ISearchResponse<MsgRecord> scrolledResult = null;
            do
            {
                try
                {
                    scrolledResult = ElasticClient.Scroll<MsgRecord>(new ScrollRequest(elasticResult.ScrollId, ScrollParam));
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to find more messages associated with case '{0}'. Exception: {1}", caseId, e.Message);
                    Logger.Log(this, Level.Warn, "Case '{0}' may not be accurate because all associated messages could not be found", caseId);
                    scrolledResult = null;
                    // Returns the pages read so far; the finally below still runs and clears the
                    // scroll because scrolledResult is null.
                    return ret;
                }
                finally
                {
                    if (scrolledResult == null)
                        ElasticClient.ClearScroll(new ClearScrollRequest(elasticResult.ScrollId));
                }

                if (scrolledResult != null)
                {
                    if (!scrolledResult.IsValid)
                        LogElasticsearchServerError(scrolledResult, query);

                    if (scrolledResult.Hits.Any())
                        ret = ret.Concat(scrolledResult.Hits.Select(ToMsgRecord));
                }

            } while (scrolledResult != null && scrolledResult.Hits.Count() == SearchTake);

            if (elasticResult != null)
                ElasticClient.ClearScroll(new ClearScrollRequest(elasticResult.ScrollId));

            return ret;
        }

        /// <summary>
        /// Finds the oldest message that mentions an address and returns its Id, DateCreated
        /// (UtcNow when missing) and SiteKey, or null when the search throws or finds nothing.
        /// IndexContact uses the result to date a new contact.
        /// </summary>
        internal Dictionary<PropertyName, object> GetOldestMessageFields(string emailPropertyValue, bool smsMedia)
        {
            var quote = string.Format("\"{0}\"", emailPropertyValue);
            // The value is quoted so it is matched as one phrase. For SMS the query requires SMS
            // media and matches the from, from-name or to field; otherwise it matches from, to, cc
            // or bcc with no media filter.
            var query = smsMedia ? string.Format(@"{0}:{1} ({2}:{3} OR {4}:{3} OR {5}:{3})", PropertyName.Media.ToLowerCaseString(), MediaType.SMS, PropertyName.From.ToLowerCaseString(), quote, PropertyName.FromName.ToLowerCaseString(), PropertyName.To.ToLowerCaseString()) : string.Format(@"{0}:{1} OR {2}:{1} OR {3}:{1} OR {4}:{1}", PropertyName.From.ToLowerCaseString(), quote, PropertyName.To.ToLowerCaseString(), PropertyName.CcAddresses.ToLowerCaseString(), PropertyName.BccAddresses.ToLowerCaseString());

            ISearchResponse<MsgRecord> elasticResult;
            try
            {
                // Takes one hit, sorted by DateCreated ascending, so the hit is the oldest
                // matching message.
                elasticResult = ElasticClient.Search<MsgRecord>(
                    s => s.GetSearchDescriptor<MsgRecord>(query, 0, 1, mMessageIndexController.SearchAllAlias)
                    .Fields(new[] { PropertyName.Id.ToLowerCaseString(), PropertyName.DateCreated.ToLowerCaseString(), PropertyName.SiteKey.ToLowerCaseString() })
                    .Sort(sd => sd.Ascending(f => f.DateCreated)));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to find oldest message associated with address {0}. Exception: {1}", emailPropertyValue, e.Message);
                return null;
            }

            if (!elasticResult.IsValid)
                LogElasticsearchServerError(elasticResult, query);

            if (!elasticResult.Hits.Any())
                return null;

            // The query asks for a single hit, so at most one exists here.
            var hit = elasticResult.Hits.Single();
            return new Dictionary<PropertyName, object>
            {
                { PropertyName.Id, hit.Id }, 
                { PropertyName.DateCreated, hit.GetDateTimePropertyValue(PropertyName.DateCreated, DateTime.UtcNow) },
                { PropertyName.SiteKey, hit.GetNullableGuidPropertyValue(PropertyName.SiteKey) }
            };
        }

        /// <summary>
        /// Returns true when the message needs no further work (no case and not chat or SMS, or a
        /// case that already exists) and false on any failure. The finally clears mCaseRecord,
        /// including the record left by ProcessChatOrSms.
        /// </summary>
        private bool Process(MsgRecord message)
        {
            Logger.Log(this, Level.Info, "Processing message '{0}'", message.Id);
            try
            {
                // Messages without a case id get a case only when they are chat or SMS; others are
                // skipped and still count as success.
                if (string.IsNullOrEmpty(message.Case))
                {
                    if (!(message.IsChat() || message.IsSms()))
                    {
                        Logger.Log(this, Level.Warn, "Cannot create case record for message '{0}' because it does not have 'case' field set", message.Id);
                        return true;
                    }

                    return ProcessChatOrSms(message);
                }

                try
                {
                    // Peek receives the first day of the month being processed, in UTC, and
                    // returns true when the case is already indexed, so running over the same
                    // messages again creates no duplicate case.
                    if (CaseIndexController.Peek(message.Case, new DateTime(Year, Month, 1, 0, 0, 0, DateTimeKind.Utc), true))
                    {
                        Logger.Log(this, Level.Info, "Cannot create case record for message '{0}' because the associated case record '{1}' already exists", message.Id, message.Case);
                        return true;
                    }
                    Logger.Log(this, Level.Info, "Case record '{0}' does not exist. Creating it'...", message.Case);
                }
                catch (Exception)
                {
                    // A failed existence check fails the message without creating a case.
                    return false;
                }
                
                Logger.Log(this, Level.Notice, "Message '{0}' has case '{1}'. Searching for other messages associated with this case", message.Id, message.Case);
                
                var messages = FindMessages(message.Case);

                if (!messages.Any())
                {
                    Logger.Log(this, Level.Error, "Cannot create case record for message '{0}'. Messages associated with case '{1}' not found", message.Id, message.Case);
                    return false;
                }

                var success = true;

                // When no message of the case is handled, only contacts are resolved; mCaseRecord
                // is still null, so nothing is attached to a case.
                if (messages.All(m => !m.IsHandled()))
                {
                    Logger.Log(this, Level.Info, "Cannot create case because message '{0}' and its related messages are not in '{1}' folder", message.Id, FolderNames.ArchivedSent);

                    foreach (var msg in messages)
                    {
                        if (!ProcessContactsOrDirectoryRecords(msg))
                            success = false;
                    }
                    
                    return success;
                }

                // The first message is treated as the newest and the last as the oldest, as the
                // log below states; this depends on the order returned by the sorted search in
                // FindMessages.
                var firstMessage = messages.First();
                var lastMessage = messages.Last();
                Logger.Log(this, Level.Notice, "Found newest message '{0}' and oldest message '{1}' associated with case '{2}'. A new case will be indexed with Id '{2}' and the following properties: ['DateCreated', 'Subject' and 'SiteKey' from oldest message '{1}'];['DateModified', 'LastMediaType', 'LastQueueName', 'LastQueueId', 'LastQueueReporting', 'LastAgentName', 'LastAgentId', 'LastAgentReporting' and 'State' from newest message '{0}']['Contacts', 'Directory', 'MediaTypes', 'Queues', 'Agents' from all messages associated with the case]", firstMessage.Id, lastMessage.Id, message.Case);

                // Creation date, subject and site key come from the oldest message; modification
                // date and last media type from the newest. MediaTypes holds each distinct media
                // once, for example chat, email, chat gives two entries.
                mCaseRecord = new CaseRecord(message.Case)
                {
                    DateCreated = lastMessage.DateCreated,
                    Subject = lastMessage.Subject,
                    SiteKey = lastMessage.SiteKey,
                    DateModified = firstMessage.DateModified,
                    LastMediaType = firstMessage.Media,
                    MediaTypes = messages.Select(m => m.Media).Distinct().Select(m => new NestedMediaTypeRecord(m)).ToList()
                };

                if (firstMessage.LastQueueId != null)
                {
                    mCaseRecord.LastQueueId = firstMessage.LastQueueId;
                    mCaseRecord.LastQueueReporting = firstMessage.LastQueueReporting;
                    mCaseRecord.LastQueueName = firstMessage.LastQueueName;
                }
                 
                if (firstMessage.LastAgentId != null)
                {
                    mCaseRecord.LastAgentId = firstMessage.LastAgentId;
                    mCaseRecord.LastAgentReporting = firstMessage.LastAgentReporting;
                    mCaseRecord.LastAgentName = firstMessage.LastEmployeeName;
                }

                // The state follows the newest message's folder, and its creation date decides
                // whether an archived case counts as closed.
                SetState(firstMessage.Folder, firstMessage.DateCreated);

                // Runs before IndexCase so that the contacts and directory records added to
                // mCaseRecord by ProcessContactsOrDirectoryRecords are part of the stored case.
                foreach (var caseMessage in messages)
                {
                    if (!ProcessContactsOrDirectoryRecords(caseMessage))
                        success = false;

                    if (caseMessage.LastQueueId != null)
                    {
                        if (mCaseRecord.Queues == null)
                            mCaseRecord.Queues = new List<NestedQueueRecord>();

                        // Queues and agents are kept once per Id, so the first message visited
                        // that carries a given Id supplies its name and reporting values.
                        if (mCaseRecord.Queues.All(q => q.Id != caseMessage.LastQueueId.Value))
                        {
                            mCaseRecord.Queues.Add(new NestedQueueRecord(caseMessage.LastQueueId.Value, caseMessage.LastQueueReporting, caseMessage.LastQueueName));
                            Logger.Log(this, Level.Notice, "Associated queue {0} [{1} ({2})] of message '{3}' to case '{4}'", CasePropertyName.LastQueueId, caseMessage.LastQueueName, caseMessage.LastQueueReporting, caseMessage.Id, mCaseRecord.Id);
                        }
                    }

                    if (caseMessage.LastAgentId != null)
                    {
                        if (mCaseRecord.Agents == null)
                            mCaseRecord.Agents = new List<NestedAgentRecord>();

                        if (mCaseRecord.Agents.All(a => a.Id != caseMessage.LastAgentId.Value))
                        {
                            // The agent's date falls back from the last agent action date to the
                            // message creation date, then to the current UTC time.
                            var ld = caseMessage.LastAgentActionDate ?? caseMessage.DateCreated ?? DateTime.UtcNow;
                            mCaseRecord.Agents.Add(new NestedAgentRecord(caseMessage.LastAgentId.Value, caseMessage.LastAgentReporting, caseMessage.LastEmployeeName, ld));
                            Logger.Log(this, Level.Notice, "Associated agent {0} [{1} ({2})] of message '{3}' to case '{4}'", CasePropertyName.LastAgentId, caseMessage.LastEmployeeName, caseMessage.LastAgentReporting, caseMessage.Id, mCaseRecord.Id);
                        }
                    }
                }
               
                // Called after the loop, so the stored case holds the contacts, queues and agents
                // of every message.
                IndexCase();
               
                return success;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to process message '{0}'. Exception: {1}", message.Id, e.Message);
                return false;
            }
            finally
            {
                // Resets shared state so a later message cannot attach contacts to this case.
                mCaseRecord = null;
            }
        }

        /// <summary>
        /// Builds a single-message case for a handled chat or SMS message that has no case id, then
        /// writes the new id back into the message document. Unhandled messages only get their
        /// contacts resolved.
        /// </summary>
        private bool ProcessChatOrSms(MsgRecord message)
        {
            try
            {
                if (!message.IsHandled())
                {
                    Logger.Log(this, Level.Info, "Cannot create case for {0} message '{1}' because it is not in '{2}' folder", message.Media, message.Id, FolderNames.ArchivedSent);
                    return ProcessContactsOrDirectoryRecords(message);
                }

                // The generated six-character code becomes both the case id and the value later
                // written to the message's case field.
                message.Case = TicketHelper.GetUniqueCode(6);

                Logger.Log(this, Level.Notice, "Case will be indexed with the auto-generated Id '{0}' and the following properties from message '{1}': 'DateCreated', 'DateModified', 'State', 'Subject', 'SiteKey', 'LastMediaType', 'LastQueueName', 'LastQueueId', 'LastQueueReporting', 'LastAgentName', 'LastAgentId', 'LastAgentReporting', 'MediaTypes', 'Queues', 'Agents'", message.Case, message.Id);
                // The case's creation, modification and subject data all come from this one
                // message, and its media is the only media type.
                mCaseRecord = new CaseRecord(message.Case)
                {
                    DateCreated = message.DateCreated,
                    DateModified = message.DateModified,
                    Subject = message.Subject,
                    SiteKey = message.SiteKey,
                    LastMediaType = message.Media,
                    MediaTypes =  new List<NestedMediaTypeRecord> { new NestedMediaTypeRecord(message.Media) }
                };

                if (message.LastQueueId != null)
                {
                    mCaseRecord.LastQueueId = message.LastQueueId;
                    mCaseRecord.LastQueueReporting = message.LastQueueReporting;
                    mCaseRecord.LastQueueName = message.LastQueueName;
                    mCaseRecord.Queues = new List<NestedQueueRecord> { new NestedQueueRecord(message.LastQueueId.Value, message.LastQueueReporting, message.LastQueueName) }; 
                }

                if (message.LastAgentId != null)
                {
                    mCaseRecord.LastAgentId = message.LastAgentId;
                    mCaseRecord.LastAgentReporting = message.LastAgentReporting;
                    mCaseRecord.LastAgentName = message.LastEmployeeName;
                    var ld = message.LastAgentActionDate ?? message.DateCreated ?? DateTime.UtcNow;
                    mCaseRecord.Agents =  new List<NestedAgentRecord> { new NestedAgentRecord(message.LastAgentId.Value, message.LastAgentReporting, message.LastEmployeeName, ld)};
                }

                // The state uses the new case's creation date, which equals the message's.
                SetState(message.Folder, mCaseRecord.DateCreated);
                // Runs while mCaseRecord is set and before IndexCase, so the resolved contacts are
                // stored with the case.
                var success = ProcessContactsOrDirectoryRecords(message);

                Logger.Log(this, Level.Info, "Creating case '{0}' for {1} message Id '{2}'", mCaseRecord.Id, message.Media, message.Id);
                IndexCase();

                try
                {
                    // A partial document update sets only the case field on the message, in the
                    // monthly index derived from the message's creation year and month.
                    if (
                        !ElasticClient.Update<MsgRecord>(message.Id, u =>
                            u.Index(string.Format("{0}_{1}_{2}", mMessageIndexController.IndexPrefix, message.DateCreated.Value.Year, message.DateCreated.Value.Month))
                                .Doc(new MsgRecord(message.Id) { Case = mCaseRecord.Id })).IsValid)
                    {
                        Logger.Log(this, Level.Error, "Failed to update case field on message '{0}'", message.Id);
                        success = false;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to update case field on message '{0}'. Exception: {1}", message.Id, e.Message);
                    success = false;
                }

                return success;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to process message '{0}'. Exception: {1}", message.Id, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Resolves every address of a message to a contact or directory record, writes them onto
        /// the message document and, when a case is being built, onto mCaseRecord. Returns false if
        /// any address or the message update failed, while still handling the rest.
        /// </summary>
        private bool ProcessContactsOrDirectoryRecords(MsgRecord message)
        {
            var success = true;

            // Each entry maps a field to a pair: index 0 holds the addresses and index 1 the
            // display names, both possibly ';'-separated.
            var emailPropertyValues = GetContactPropertyValues(message);
            var contacts = new List<ContactRecord>();
            var directoryRecords = new List<NestedDirectoryRecord>();
            emailPropertyValues.ForEach(kvp =>
            {
                // Returning from the lambda skips this field; a field with no addresses yields
                // nothing.
                if (string.IsNullOrEmpty(kvp.Value[0]))
                    return;

                // The sender is treated as one address with one name, without splitting on ';'.
                if (kvp.Key == PropertyName.From)
                {
                    ContactRecord contact;
                    NestedDirectoryRecord directoryRecord;
                    if (!IndexContactOrDirectoryRecord(message.Id, kvp.Key, kvp.Value[0], kvp.Value[1], message.IsSms(), out contact, out directoryRecord))
                        success = false;

                    if (contact != null && contacts.All(c => c.Id != contact.Id))
                        contacts.Add(contact);

                    if (directoryRecord != null && directoryRecords.All(d => d.Id != directoryRecord.Id))
                        directoryRecords.Add(directoryRecord);

                    return;
                }

                // Names stay null when the names string is null; the lookup by index below then
                // yields a null name.
                string[] names = null;
                try
                {
                    // Names pair with addresses by position; for example addresses a@x;b@x with
                    // names Ann yield Ann for a@x and no name for b@x, because the out-of-range
                    // lookup is caught.
                    names = kvp.Value[1].Split(new[] { ';' });
                }
                catch { }

                var emailPropertyValueList = kvp.Value[0].Split(new[] { ';' });
                for (var i = 0; i < emailPropertyValueList.Length; i++)
                {
                    string name = null;
                    try
                    {
                        name = names[i];
                    }
                    catch { }

                    var contactPropertyValue = emailPropertyValueList[i];
                    // Empty entries, such as the one after a trailing ';', are skipped.
                    if (!string.IsNullOrEmpty(contactPropertyValue))
                    {
                        ContactRecord contact;
                        NestedDirectoryRecord directoryRecord;
                        if (!IndexContactOrDirectoryRecord(message.Id, kvp.Key, contactPropertyValue, name, message.IsSms(), out contact, out directoryRecord))
                            success = false;

                        if (contact != null && contacts.All(c => c.Id != contact.Id))
                            contacts.Add(contact);

                        if (directoryRecord != null && directoryRecords.All(d => d.Id != directoryRecord.Id))
                            directoryRecords.Add(directoryRecord);
                    }
                }
            });

            // When nothing was resolved the message document is not updated.
            if (!contacts.Any() && !directoryRecords.Any())
                return success;

            Func<ContactRecord, NestedContactRecord> convertToNested = contact =>
                new NestedContactRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone,
                    contact.Extension);

            try
            {
                // The update document carries only the id, the creation date and the new nested
                // lists; a null creation date throws here and is logged as a failed update.
                var newMessage = new MsgRecord(message.Id) {DateCreated = message.DateCreated.Value};

                if (contacts.Any())
                    newMessage.Contacts = contacts.Select(c => convertToNested(c)).ToList();

                if (directoryRecords.Any())
                    newMessage.Directory = directoryRecords;

                // Both lists are deduplicated by Id above, so an address repeated across fields
                // appears once on the message.
                mMessageIndexController.Update(newMessage, true);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to update {0} field on message '{1}'. Exception: {2}", contacts.Any() ? "contacts" : "directory", message.Id, e.Message);
                success = false;
            }

            // Builds log text such as contacts 'a@x', 'b@x' and directory record 'c@x', with phone
            // numbers in place of emails for SMS.
            var sb = new StringBuilder();
            if (contacts.Any())
            {
                sb.Append("contact");
                if (contacts.Count > 1)
                    sb.Append("s");

                sb.Append(" ");
                sb.Append(string.Join(", ", contacts.Select(c => string.Format("'{0}'", message.IsSms() ? c.MobilePhone : c.Email))));

                if (directoryRecords.Any())
                    sb.Append(" and ");
            }

            if (directoryRecords.Any())
            {
                sb.Append("directory record");

                if (directoryRecords.Count > 1)
                    sb.Append("s");

                sb.Append(" ");
                sb.Append(string.Join(", ", directoryRecords.Select(d => string.Format("'{0}'", message.IsSms() ? d.MobilePhone : d.Email))));
            }

            Logger.Log(this, Level.Info, "Message '{0}' associated with {1}", message.Id, sb.ToString());

            // Only Process and ProcessChatOrSms set mCaseRecord; when it is null, as for unhandled
            // messages, the lists stay on the message alone.
            if (mCaseRecord != null)
            {
                // Lists are created only when there is something to add; the ForEach loops below
                // run over empty lists without touching a null case list.
                if (mCaseRecord.Contacts == null && contacts.Any())
                    mCaseRecord.Contacts = new List<NestedContactRecord>();

                contacts.ForEach(contact =>
                {
                    if (mCaseRecord.Contacts.All(c => c.Id != contact.Id))
                    {
                        mCaseRecord.Contacts.Add(convertToNested(contact));
                        Logger.Log(this, Level.Info, "Case '{0}' associated with contact '{1}' ({2})", mCaseRecord.Id, contact.Id, message.IsSms() ? contact.MobilePhone : contact.Email);
                    }
                });

                if (mCaseRecord.Directory == null && directoryRecords.Any())
                    mCaseRecord.Directory = new List<NestedDirectoryRecord>();

                directoryRecords.ForEach(directoryRecord =>
                {
                    if (mCaseRecord.Directory.All(d => d.Id != directoryRecord.Id))
                    {
                        mCaseRecord.Directory.Add(directoryRecord);
                        Logger.Log(this, Level.Info, "Case '{0}' associated with directory record '{1}' ({2})", mCaseRecord.Id, directoryRecord.Id, message.IsSms() ? directoryRecord.MobilePhone : directoryRecord.Email);
                    }
                });
            }

            return success;
        }

        /// <summary>
        /// Collects the address fields that apply to the message's media: the sender always, To for
        /// any non-chat message, Cc and Bcc only for email.
        /// </summary>
        private static Dictionary<PropertyName, string[]> GetContactPropertyValues(MsgRecord message)
        {
            var propertyValues = new Dictionary<PropertyName, string[]>();

            long number;
            // An SMS with a blank From but a numeric FromName uses that number as the sender with
            // an empty name; parsing and printing it normalises it, for example +15551234 becomes
            // 15551234.
            if (message.IsSms() && string.IsNullOrWhiteSpace(message.From) && !string.IsNullOrWhiteSpace(message.FromName) && long.TryParse(message.FromName, out number))
                propertyValues.Add(PropertyName.From, new[] { number.ToString(), string.Empty });
            else
                propertyValues.Add(PropertyName.From, new[] { message.From, message.FromName });

            if (!message.IsChat())
            {
                propertyValues.Add(PropertyName.To, new[] { message.To, message.ToNames });
               
                if (message.IsEmail())
                {
                    propertyValues.Add(PropertyName.CcAddresses, new[] { message.CcAddresses, message.CcNames });
                    propertyValues.Add(PropertyName.BccAddresses, new[] { message.BccAddresses, message.BccNames });
                }
            }

            return propertyValues;
        }

        /// <summary>
        /// Resolves one address in this order: queue addresses are skipped, then an existing
        /// contact is reused, then an LDAP directory record, and only then a new contact is
        /// created. At most one of contact and directoryRecord is set; the return value is false on
        /// a failed lookup or creation.
        /// </summary>
        private bool IndexContactOrDirectoryRecord(string messageId, PropertyName emailProperty, string emailPropertyValue, string name, bool isSmsContact, out ContactRecord contact, out NestedDirectoryRecord directoryRecord)
        {
            contact = null;
            directoryRecord = null;

            // Queue addresses are compared ignoring case and count as success with no record.
            if (QueueAddresses.Contains(emailPropertyValue, StringComparer.OrdinalIgnoreCase))
            {
                Logger.Log(this, Level.Notice, "Cannot create contact for '{0}' because it is {1}", emailPropertyValue, isSmsContact ? "a SMS queue phone number" : "an email queue address");
                return true;
            }

            if (mContactIndexExists)
            {
                try
                {
                    var results = SearchContact(emailPropertyValue, isSmsContact);
                    // Null means the contact search failed, unlike an empty result, which means no
                    // contact matched.
                    if (results == null)
                        return false;

                    if (results.Any())
                    {
                        Logger.Log(this, Level.Notice, "Cannot create new contact record based on {0} address '{1}' of message '{2}' because the contact record already existed", emailProperty, emailPropertyValue, messageId);
                        contact = results.FirstOrDefault();
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to find contact record associated with address '{0}'. Exception: {1}", emailPropertyValue, e.Message);
                    return false;
                }
            }

            // LDAP is used only on single-tenant setups where it is not turned off; an empty or
            // failed directory search falls through to creating a contact.
            if (!IsMultiTenantEnabled && !IsLdapSearchDisabled)
            {
                var records = GetActiveDirectoryRecordsMatchingEmailAddress(emailPropertyValue);
                if (records != null && records.Any())
                {
                    directoryRecord = records.FirstOrDefault();
                    return true;
                }
            }

            return IndexContact(messageId, emailProperty, emailPropertyValue, name, isSmsContact, out contact);
        }

        /// <summary>
        /// Stores mCaseRecord in the monthly case index for its creation date, then takes that
        /// index out of the search alias if ShouldRemoveAlias said so.
        /// </summary>
        private void IndexCase()
        {

            var index = string.Format("{0}_{1}_{2}", CaseIndexController.IndexPrefix, mCaseRecord.DateCreated.Value.Year, mCaseRecord.DateCreated.Value.Month);
            // Checked before the insert, because the insert can create the index, after which the
            // existence test would always report it present.
            var removeAlias = ShouldRemoveAlias(mCaseRecord.DateCreated, index);
            
            CaseIndexController.Insert(mCaseRecord, true);
            Logger.Log(this, Level.Info, "Created case record '{0}' in index '{1}'", mCaseRecord.Id, index);
            
            if (removeAlias)
            {
                Logger.Log(this, Level.Notice, "Removing search alias '{0}' from case index '{1}'", CaseIndexController.SearchAlias, index);
                CaseIndexController.RemoveIndexFromSearchAlias(index);
            }
        }

        /// <summary>
        /// Maps the message folder, parsed ignoring case, to a case state; an empty or unknown
        /// folder returns early and leaves the state unset, and folders not listed in the switch
        /// also leave it unset.
        /// </summary>
        private void SetState(string messageFolder, DateTime? dateCreated)
        {
            FolderNames folder;
            if (string.IsNullOrEmpty(messageFolder) || !Enum.TryParse(messageFolder, true, out folder))
                return;

            switch (folder)
            {
                case FolderNames.Draft:
                case FolderNames.TransferQueue:
                case FolderNames.DraftAttachments:
                case FolderNames.DraftAttachmentsInlineContent:
                case FolderNames.DraftEmailImages:
                case FolderNames.DraftSmsWebImages:
                case FolderNames.DraftSmsImages:
                case FolderNames.SmsInlineWebImages:
                    mCaseRecord.State = CaseState.Draft.ToString();
                    break;
                case FolderNames.Sent:
                case FolderNames.ChatSentItems:
                case FolderNames.ChatActive:
                case FolderNames.ChatWaiting:
                case FolderNames.ChatMissed:
                case FolderNames.FilteredEmailSentItems:
                    mCaseRecord.State = CaseState.Outbound.ToString();
                    break;
                case FolderNames.ArchivedSent:
                case FolderNames.ArchivedChatReplies:
                case FolderNames.ArchivedPendingReplies:
                    // Archived folders give Closed when the creation date is more than 30 days
                    // ago, with DateClosed at creation plus 30 days; for example a case created 45
                    // days ago closed 15 days ago. Otherwise, or with no creation date, the state
                    // is Replied.
                    if (dateCreated != null)
                    {
                        if ((DateTime.UtcNow - dateCreated.Value).TotalDays > 30)
                        {
                            mCaseRecord.State = CaseState.Closed.ToString();
                            mCaseRecord.DateClosed = dateCreated.Value.AddDays(30);
                            break;
                        }
                    }

                    mCaseRecord.State = CaseState.Replied.ToString();
                    break;
                case FolderNames.AssignedDrafts:
                    mCaseRecord.State = CaseState.Assigned.ToString();
                    break;
            }

            Logger.Log(this, Level.Notice, "State of case '{0}' is set '{1}'", mCaseRecord.Id, mCaseRecord.State);
        }

        /// <summary>
        /// Looks for one contact whose mobile phone (SMS) or email equals the quoted value; returns
        /// null when the search throws and the found documents otherwise.
        /// </summary>
        private IEnumerable<ContactRecord> SearchContact(string emailPropertyValue, bool isSmsContact)
        {
            ISearchResponse<ContactRecord> queryResults;
            try
            {
                var query = string.Format("{0}:{1}", isSmsContact ? ContactPropertyName.MobilePhone.ToLowerCaseString() : ContactPropertyName.Email.ToLowerCaseString(), string.Format("\"{0}\"", emailPropertyValue));
                queryResults = ElasticClient.Search<ContactRecord>(s => s.GetSearchDescriptor<ContactRecord>(query, 0, 1, ContactIndexController.IndexPrefix));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to find contact record associated with address '{0}'. Exception: {1}", emailPropertyValue, e.Message);
                return null;
            }

            return queryResults.Documents;
        }

        /// <summary>
        /// Any LDAP failure is logged and turned into an empty list, so the caller goes on to
        /// create a contact instead of failing.
        /// </summary>
        private IEnumerable<NestedDirectoryRecord> GetActiveDirectoryRecordsMatchingEmailAddress(string emailAddress)
        {
            try
            {
                DirectorySearch.LdapSearch ldap = new DirectorySearch.LdapSearch();
                return ldap.Search(emailAddress);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return new List<NestedDirectoryRecord>();
            }
        }

        /// <summary>
        /// Creates a contact dated by the oldest message that mentions the address; fails when no
        /// such message is found or the insert throws.
        /// </summary>
        private bool IndexContact(string messageId, PropertyName emailProperty, string emailPropertyValue, string name, bool isSmsContact, out ContactRecord contact)
        {
            try
            {
                Logger.Log(this, Level.Notice, "'{0}' field of message '{1}' is '{2}'. Searching for oldest message associated with '{2}'", emailProperty, messageId, emailPropertyValue);
                var messageFields = GetOldestMessageFields(emailPropertyValue, isSmsContact);
                if (messageFields == null)
                {
                    Logger.Log(this, Level.Error, "Cannot create contact record based on {0} address '{1}' of message '{2}'. Oldest message associated with '{1}' not found", emailProperty, emailPropertyValue, messageId);
                    contact = null;
                    return false;
                }

                Logger.Log(this, Level.Notice, "Properties 'Name', '{0}', 'DateCreated', 'DateModified', 'SiteKey' of contact '{1}' will be set from message '{2}'", isSmsContact ? ContactPropertyName.MobilePhone : ContactPropertyName.Email, emailPropertyValue, messageFields[PropertyName.Id]);
                var id = TicketHelper.GetUniqueCode(6);
                // DateCreated and DateModified both take the oldest message's creation date.
                contact = new ContactRecord(id)
                {
                    DateCreated = (DateTime)messageFields[PropertyName.DateCreated],
                    DateModified = (DateTime)messageFields[PropertyName.DateCreated],
                    SiteKey = (Guid?)messageFields[PropertyName.SiteKey]
                };

                if (!string.IsNullOrWhiteSpace(name))
                    contact.Name = name;

                if (isSmsContact)
                    contact.MobilePhone = emailPropertyValue;
                else
                    contact.Email = emailPropertyValue;

                // After the first insert the contact index exists, so the flag is set and later
                // addresses are searched there before another contact is created.
                ContactIndexController.Insert(contact, false);
                if (!mContactIndexExists)
                    mContactIndexExists = true;

                Logger.Log(this, Level.Info, "Created contact record '{0}' with ID '{1}'", emailPropertyValue, id);
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to create contact record based on {0} address '{1}' of message '{2}'. Exception: {3}", emailProperty, emailPropertyValue, messageId, e.Message);
                contact = null;
                return false;
            }
        }

        /// <summary>
        /// Copies the requested fields of a search hit into a message record; missing creation and
        /// modification dates default to the current UTC time, while a missing last agent action
        /// date stays null.
        /// </summary>
        private static MsgRecord ToMsgRecord(IHit<MsgRecord> hit)
        {
            var ret = new MsgRecord(hit.Id)
            {
                Folder = hit.GetStringPropertyValue(PropertyName.Folder),
                Case = hit.GetStringPropertyValue(PropertyName.Case),
                Media = hit.GetStringPropertyValue(PropertyName.Media),
                DateCreated = hit.GetDateTimePropertyValue(PropertyName.DateCreated, DateTime.UtcNow),
                DateModified = hit.GetDateTimePropertyValue(PropertyName.DateModified, DateTime.UtcNow),
                Subject = hit.GetStringPropertyValue(PropertyName.Subject),
                SiteKey = hit.GetNullableGuidPropertyValue(PropertyName.SiteKey),
                From = hit.GetStringPropertyValue(PropertyName.From),
                FromName = hit.GetStringPropertyValue(PropertyName.FromName),
                To = hit.GetStringPropertyValue(PropertyName.To),
                ToNames = hit.GetStringPropertyValue(PropertyName.ToNames),
                CcAddresses = hit.GetStringPropertyValue(PropertyName.CcAddresses),
                CcNames = hit.GetStringPropertyValue(PropertyName.CcNames),
                BccAddresses = hit.GetStringPropertyValue(PropertyName.BccAddresses),
                BccNames = hit.GetStringPropertyValue(PropertyName.BccNames),
                LastQueueId = hit.GetNullableGuidPropertyValue(PropertyName.LastQueueId),
                LastQueueName = hit.GetStringPropertyValue(PropertyName.LastQueueName),
                LastQueueReporting = hit.GetStringPropertyValue(PropertyName.LastQueueReporting),
                LastAgentId = hit.GetNullableGuidPropertyValue(PropertyName.LastAgentId),
                LastEmployeeName = hit.GetStringPropertyValue(PropertyName.LastEmployeeName),
                LastAgentReporting = hit.GetStringPropertyValue(PropertyName.LastAgentReporting),
                LastAgentAction = hit.GetStringPropertyValue(PropertyName.LastAgentAction),
                LastAgentActionDate = hit.GetDateTimePropertyValue(PropertyName.LastAgentActionDate)
            };

            return ret;
        }

        /// <summary>
        /// Moves one month back; below January it wraps to month 12 and the previous year, for
        /// example 1/2020 becomes 12/2019, and each setter refreshes mIndex.
        /// </summary>
        private void Roll()
        {
            if (--Month == 0)
            {
                Month = MaxRetries;
                --Year;
            }
        }
        
        /// <summary>
        /// Index names join the prefix, the year and the unpadded month with underscores.
        /// </summary>
        private void SetIndex()
        {
            mIndex = string.Format("{0}_{1}_{2}", mMessageIndexController.IndexPrefix, Year, Month);
        }
        
        /// <summary>
        /// Tests the current index and rolls back month by month, checking up to twelve months in
        /// all; Roll is skipped after the last check, so on false the state rests on the twelfth
        /// month checked. A failed existence check counts as a missing index.
        /// </summary>
        private bool IndexExists()
        {
            for (var i = 1; i <= MaxRetries; i++)
            {
                try
                {
                    if (ElasticClient.Indices.Exists(mIndex).Exists)
                        return true;

                    Logger.Log(this, Level.Notice, "Message index '{0}' does not exist.", mIndex);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Error occured while determining existence of message index '{0}'. Exception : {1}", mIndex, e.Message);
                }

                if (i < MaxRetries)
                    Roll();
            }

            return false;
        }

        /// <summary>
        /// True only for a case created before AliasCutoffDate whose monthly case index does not
        /// exist yet; a null date or a failed check gives false.
        /// </summary>
        private bool ShouldRemoveAlias(DateTime? dateCreated, string caseIndex)
        {
            if (dateCreated == null || dateCreated.Value >= AliasCutoffDate)
                return false;

            try
            {
                return !ElasticClient.Indices.Exists(caseIndex).Exists;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Logs a warning with the query and the server error, or 'Unknown error' when the response
        /// carries none.
        /// </summary>
        private void LogElasticsearchServerError(IResponse response, string query)
        {
            Logger.Log(this, Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", query, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
        }
        
        #endregion
    }
}
