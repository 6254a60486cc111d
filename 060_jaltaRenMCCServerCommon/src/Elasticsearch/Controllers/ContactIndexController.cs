/*
 * Reads, removes, updates and checks contact records in Elasticsearch through an
 * IContactIndexClient, adding to the generic write flow of IndexControllerBase. Every per-record
 * call first gets an IIndex from GetIndex, built from the record ID and IndexPrefix. It then runs
 * the client call inside that index's Execute, ExecuteRead or ExecuteRecordExists, which hands the
 * lambda the index name. The prefix is set once by the constructor and shared by all later calls,
 * including DeleteRecords. Removing properties reads the whole record, clears them and writes it
 * back, and the verified Update adds a delayed, retried commit check after the base update.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Server.Common.Elasticsearch.Controllers.Index;
    using Server.Common.Elasticsearch.Controllers.IndexClient;
    using Server.Common.Elasticsearch.Models;
    using Server.Common.Elasticsearch.Models.IndexRecord;
    using Server.Common.Models;
    using Server.Common.Properties;
    using Framework.Common.Logging;

    public class ContactIndexController : IndexControllerBase<IContactIndexClient, ContactRecord, ContactPropertyName>, IContactIndexController
    {
        public ContactIndexController(ILazyElasticClient lazyClient)
            : this(new ContactIndexClient(lazyClient), false)
        {

        }

        public ContactIndexController(IDralelioElasticClient client)
            : this(new ContactIndexClient(client), false)
        {
        }

        /// <summary>
        /// Uses a parameterless ContactIndexClient and selects DefaultMockContactIndexPrefix, so
        /// GetIndex passes the mock prefix to every Index it builds.
        /// </summary>
        internal ContactIndexController()
            : this(new ContactIndexClient(), true)
        {
        }

        private const string DefaultContactIndexPrefix = "elderix_contact";
        internal const string DefaultMockContactIndexPrefix = "mock_contact";

        /// <summary>
        /// One static instance is returned for every invalid multi-property Read, shared across
        /// calls and controllers, so callers must treat it as read-only.
        /// </summary>
        private static readonly Dictionary<ContactPropertyName, string> mEmptyPropertyValuePairs = new Dictionary<ContactPropertyName, string>();

        /// <summary>
        /// Every constructor ends here; IndexPrefix is fixed at this point and read by GetIndex and
        /// DeleteRecords afterwards.
        /// </summary>
        private ContactIndexController(IContactIndexClient client, bool isMock)
            : base(client)
        {
            if (isMock)
            {
                IndexPrefix = DefaultMockContactIndexPrefix;
            }
            else
            {
                IndexPrefix = DefaultContactIndexPrefix;
            }
        }

        /// <summary>
        /// Delegates to the list overload with a one-element array and returns the value, or null
        /// when the result has no entry for the name. Unlike that overload, a blank ID throws here
        /// instead of giving an empty result.
        /// </summary>
        public string Read(string recordId, ContactPropertyName propertyName)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot read record (missing ID)");
                throw new Exception("ContactIndexController: Cannot read record (missing ID)");
            }

            try
            {
                var propertyValues = Read(recordId, new[] { propertyName });
                return propertyValues.ContainsKey(propertyName) ? propertyValues[propertyName] : null;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Error reading property {0} of record '{1}'. Exception: {2}", propertyName, recordId, e.Message);
                throw;
            }
        }

        /// <summary>
        /// A blank ID, a null list or an empty list is only logged and answered with the shared
        /// empty dictionary; only failures from the index or client are rethrown.
        /// </summary>
        public Dictionary<ContactPropertyName, string> Read(string recordId, IEnumerable<ContactPropertyName> propertyNames)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot read record properties (missing ID)");
                return mEmptyPropertyValuePairs;
            }

            if (propertyNames == null)
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot read properties of record '{0}' (list of properties to read not provided)", recordId);
                return mEmptyPropertyValuePairs;
            }

            // Builds the list once so the emptiness check and the client call enumerate the same
            // items; an existing IList is used as it is.
            var propertyNamesList = propertyNames as IList<ContactPropertyName> ?? propertyNames.ToList();

            if (!propertyNamesList.Any())
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot read properties of record '{0}' (list of properties to read is empty)", recordId);
                return mEmptyPropertyValuePairs;
            }

            try
            {
                return GetIndex(recordId)
                    .ExecuteRead(i => Client.ReadRecord(recordId, i, propertyNamesList));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception occured while reading properties: '{0}'", e.Message);
                throw;
            }
        }

        public ContactRecord Read(string recordId, DateTime? dateCreated = null)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot read record (missing ID)");
                throw new Exception("ContactIndexController: Cannot read record (missing ID)");
            }

            try
            {
                return GetIndex(recordId)
                    .ExecuteRead(indexName => Client.ReadRecord(recordId, indexName));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Error reading record with ID {0}. Exception: {1}", recordId, e.Message);
                throw;
            }
        }

        public void Remove(string recordId, ContactPropertyName propertyName)
        {
            Remove(recordId, new[] { propertyName });
        }

        /// <summary>
        /// Invalid input (blank ID, null or empty list) is logged and returns quietly, while
        /// failures during the read-modify-write are logged and rethrown.
        /// </summary>
        public void Remove(string recordId, IEnumerable<ContactPropertyName> propertyNames)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot remove record properties (missing ID)");
                return;
            }

            if (propertyNames == null)
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot remove properties of record '{0}' (list of properties to remove not provided)", recordId);
                return;
            }

            var propertyNamesList = propertyNames as IList<ContactPropertyName> ?? propertyNames.ToList();

            if (!propertyNamesList.Any())
            {
                Logger.Log(this, Level.Error, "ContactIndexController: Cannot remove properties of record '{0}' (list of properties to remove empty)", recordId);
                return;
            }

            try
            {
                // Execute supplies the index name to the private Remove, so the whole
                // read-modify-write runs inside the index wrapper.
                GetIndex(recordId)
                    .Execute(i => Remove(recordId, propertyNamesList, i));
            }
            catch (Exception)
            {
                Logger.Log(this, Level.Error, "Exception occured while removing properties of record '{0}'", recordId);
                throw;
            }
        }

        /// <summary>
        /// Runs the base Update, resolves the index again, waits twice WriteFailureDelay, then has
        /// ConfirmUpdateCommitted ask the client to confirm that the chosen property was stored.
        /// </summary>
        public void Update(ContactRecord record, ContactPropertyName propertyNameToVerify)
        {
            Update(record);
            var index = GetIndex(record.Id, record.DateCreated);
            System.Threading.Thread.Sleep(Settings.Default.WriteFailureDelay + Settings.Default.WriteFailureDelay);
            ConfirmUpdateCommitted(record.Id, index.Name, record, propertyNameToVerify);
        }

        /// <summary>
        /// Pairs each ID with IndexPrefix and passes the batch to the client, which reports
        /// undeleted IDs through failedRecordIds. ToDictionary throws ArgumentException if the same
        /// ID appears twice.
        /// </summary>
        public void DeleteRecords(IEnumerable<string> recordIds, out List<string> failedRecordIds)
        {
            Client.DeleteRecords(recordIds.ToDictionary(id => id, id => IndexPrefix), out failedRecordIds);
        }

        /// <summary>
        /// A blank ID returns false without contacting the client; client errors are logged and
        /// rethrown.
        /// </summary>
        public bool Peek(string recordId)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot peek record (missing ID)");
                return false;
            }

            try
            {
                return GetIndex(recordId)
                    .ExecuteRecordExists(i => Client.RecordExists(recordId, i));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to peek record '{0}'. Exception: {1}", recordId, e.Message);
                throw;
            }
        }

        /// <summary>
        /// False means a blank ID or a missing record; true with a null value means the record
        /// exists but returned no entry for the property.
        /// </summary>
        public bool Peek(string recordId, ContactPropertyName propertyName, out string propertyValue)
        {
            propertyValue = null;

            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot peek record (missing ID)");
                return false;
            }
            
            try
            {
                Dictionary<ContactPropertyName, string> propertyValues;
                if (!Peek(recordId, new[] { propertyName }, out propertyValues))
                {
                    return false;
                }
                propertyValue = propertyValues.ContainsKey(propertyName) ? propertyValues[propertyName] : null;
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to peek record '{0}'. Exception: {1}", recordId, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Checks existence first and, only if the record exists, reads the properties directly
        /// from the client with index.Name, outside the index wrappers. propertyValues stays null
        /// whenever false is returned.
        /// </summary>
        public bool Peek(string recordId, IEnumerable<ContactPropertyName> propertyNames, out Dictionary<ContactPropertyName, string> propertyValues)
        {
            propertyValues = null;

            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot peek record (missing ID)");
                return false;
            }

            var index = GetIndex(recordId);

            try
            {
                if (!index.ExecuteRecordExists(i => Client.RecordExists(recordId, i)))
                {
                    return false;
                }
                propertyValues = Client.ReadRecord(recordId, index.Name, propertyNames);
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to peek record '{0}'. Exception: {1}", recordId, e.Message);
                throw;
            }
        }

        public int FixShardCorruption(string indexName)
        {
            return Client.FixShardCorruption(indexName);
        }

        /// <summary>
        /// Contact records are placed only by ID and IndexPrefix; dateCreated plays no part in
        /// choosing the index.
        /// </summary>
        protected override IIndex GetIndex(string recordId, DateTime? dateCreated = null)
        {
            return new Index.Index(Client, recordId, IndexPrefix);
        }

        /// <summary>
        /// Loads the full record, clears the listed properties, stamps DateModified with UTC now
        /// and inserts the whole record back into the same index. A failure at any step is logged
        /// with the index name and rethrown to the public Remove, which logs it again.
        /// </summary>
        private void Remove(string recordId, IEnumerable<ContactPropertyName> propertyNames, string indexName)
        {
            try
            {
                var record = Client.ReadRecord(recordId, indexName);
                record.ClearProperties(propertyNames);
                record.DateModified = DateTime.UtcNow;
                Client.InsertRecord(record, indexName);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception occured {0} while removing properties of record '{1}' in index '{2}'", e.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Asks the client to confirm the update up to MaxCommitRetries times, sleeping
        /// WriteFailureDelay after each failure and counting every attempt in finally. With
        /// MaxCommitRetries at 3 and every call failing, there are three calls and three sleeps
        /// before the exception; a first success returns at once, and a limit of zero throws
        /// without trying.
        /// </summary>
        private void ConfirmUpdateCommitted(string recordId, string indexName, ContactRecord record, ContactPropertyName propertyNameToVerify)
        {
            var commitCounter = 0;

            while (commitCounter < Settings.Default.MaxCommitRetries)
            {
                try
                {
                    Client.CommitUpdate(recordId, indexName, record, propertyNameToVerify);
                    return;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(Settings.Default.WriteFailureDelay);
                }
                finally
                {
                    ++commitCounter;
                }
            }

            if (commitCounter >= Settings.Default.MaxCommitRetries)
            {
                var error = string.Format("Failed to commit update of record '{0}' in index '{1}'", recordId, indexName);
                Logger.Log(this, Level.Error, error);
                throw new Exception(error);
            }
        }
    }
}
