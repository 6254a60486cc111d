using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.Index;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using Settings = jaltaRen.MCC.Server.Common.Properties.Settings;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    /// <summary>
    /// Controller for Popularity Index
    /// </summary>
    public class PopularityIndexController : IndexControllerBase<IPopularityIndexClient, PopularityRecord, PopularityPropertyName>,
                                            IPopularityIndexController
    {
        #region Fields
        private const string DefaultPopularityIndexPrefix = "elderix_popularity";
        internal const string DefaultMockPopularityIndexPrefix = "mock_popularity";

        // Shared empty reference for read failures - for performance to reduce GC
        private static readonly Dictionary<PopularityPropertyName, string> mEmptyPropertyValuePairs = new Dictionary<PopularityPropertyName, string>();
        
        #endregion //Fields

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="PopularityIndexController"/> class
        /// </summary>
        public PopularityIndexController(ILazyElasticClient lazyClient)
            : this(new PopularityIndexClient(lazyClient), false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopularityIndexController"/> class.
        /// </summary>
        public PopularityIndexController(IDralelioElasticClient client)
            : this(new PopularityIndexClient(client), false)
        {
        }

        /// <summary>
        /// Used for the mock set-up: the parameterless client paired with the mock prefix.
        /// </summary>
        internal PopularityIndexController()
            : this(new PopularityIndexClient(), true)
        {
        }

        private PopularityIndexController(IPopularityIndexClient client, bool isMock)
            : base(client)
        {
            // The mock constructor selects a separate prefix, so its records never share an index
            // name with the real prefix.
            IndexPrefix = isMock ? DefaultMockPopularityIndexPrefix : DefaultPopularityIndexPrefix;
        }

        #endregion //Constructor(s)
        /// <summary>
        /// Reads the specified property of the record with the specified number.
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="propertyName">Name of property to read</param>
        /// <returns>Requested property (returns null when the property is not present)</returns>
        public string Read(string recordId, PopularityPropertyName propertyName)
        {
            //Check whether record id is correct
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot read record (missing ID)");
                // Unlike the multi-property overload, which returns an empty collection, an
                // invalid ID here throws. The same message is logged first at Debug level.
                throw new Exception("PopularityIndexController: Cannot read record (missing ID)");
            }
            try
            {
                //Read property
                Dictionary<PopularityPropertyName, string> read = Read(recordId, new[] { propertyName });
                // The client may omit a property that is not stored in the record. A missing key
                // maps to null rather than throwing KeyNotFoundException.
                return read.ContainsKey(propertyName) ? read[propertyName] : null;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug,
                           "PopularityIndexController: Error reading property {0} of record '{1}'. Exception: {2}",
                           propertyName, recordId, exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the specified properties of the record with the specified number.
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="propertyNames">Names of properties to read (treated as optional - but at least one property must be present)</param>
        /// <returns>Name-value collection of properties read (returns an empty collection when the input is invalid)</returns>
        public Dictionary<PopularityPropertyName, string> Read(string recordId, IEnumerable<PopularityPropertyName> propertyNames)
        {
            //Check whether record id is correct
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot read record properties (missing ID)");
                // Returns the shared static instance. Callers must not add to it, because anything
                // added would show up in every later failed read.
                return mEmptyPropertyValuePairs;
            }

            //Check whether property list is correct
            if (propertyNames == null)
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot read properties of record '{0}' (list of properties to read not provided)", recordId);
                return mEmptyPropertyValuePairs;
            }
            // Materialises the sequence once, so a lazy or single-pass enumerable is not
            // enumerated again by the Any check and the client call.
            var properties = propertyNames as IList<PopularityPropertyName> ?? propertyNames.ToList();
            if (!properties.Any())
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot read properties of record '{0}' (list of properties to read is empty)", recordId);
                return mEmptyPropertyValuePairs;
            }

            try
            {
                IIndex index = GetIndex(recordId);
                return index.ExecuteRead(i => Client.ReadRecord(recordId, i, properties));
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug, "Exception occured while reading properties: '{0}'", exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the entire record with the specified number.
        /// The index is determined from the record id.
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="dateCreated">(optional) Date the record was created (not used)</param>
        /// <returns>Record read</returns>
        public PopularityRecord Read(string recordId, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot read record (missing ID)");
                throw new Exception("PopularityIndexController: Cannot read record (missing ID)");
            }

            try
            {
                IIndex index = GetIndex(recordId);
                // dateCreated is ignored; the index is chosen from the record ID alone.
                PopularityRecord record = index.ExecuteRead(indexName => Client.ReadRecord(recordId, indexName));
                return record;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Error reading record with ID {0}. Exception: {1}", recordId, exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Removes the specified property from the record with the specified number.
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="propertyName">Name of property to remove</param>
        public void Remove(string recordId, PopularityPropertyName propertyName)
        {
            Remove(recordId, new[] { propertyName });
        }

        /// <summary>
        /// Removes the specified properties from the record with the specified number.
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="propertyNames">Names of properties to remove</param>
        public void Remove(string recordId, IEnumerable<PopularityPropertyName> propertyNames)
        {
            //Check whether record id is correct
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot remove record properties (missing ID)");
                // An invalid ID or an invalid property list ends quietly after a Debug log.
                // Nothing is raised, so callers cannot tell that nothing was removed.
                return;
            }

            //Check whether property list is correct
            if (propertyNames == null)
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot remove properties of record '{0}' (list of properties to remove not provided)", recordId);
                return;
            }
            var properties = propertyNames as IList<PopularityPropertyName> ?? propertyNames.ToList();
            if (!properties.Any())
            {
                Logger.Log(this, Level.Debug, "PopularityIndexController: Cannot remove properties of record '{0}' (list of properties to remove empty)", recordId);
                return;
            }

            try
            {
                IIndex index = GetIndex(recordId);
                // Passes the index-name-aware private overload, which receives the index name from
                // the wrapper.
                index.Execute(i => Remove(recordId, properties, i));
            }
            catch (Exception)
            {
                // Only the record ID is logged here. The exception details are already logged by
                // the inner Remove.
                Logger.Log(this, Level.Debug, "Exception occured while removing properties of record '{0}'", recordId);
                throw;
            }
        }

        /// <summary>
        /// Updates the specified record - record will be overwritten.
        /// Verifies that the update was successful by peeking at the new value of this property.
        /// </summary>
        /// <param name="record">Record to update</param>
        /// <param name="propertyNameToVerify">The property in the record whose new value is to be verified after the update operation (value of property will not be updated, the value in index will be updated)</param>
        public void Update(PopularityRecord record, PopularityPropertyName propertyNameToVerify)
        {
            // Update(record) runs before record.Id is read, so a null record fails inside the base
            // update rather than here.
            Update(record);

            // The record ID alone selects the index here. DateCreated is passed in but GetIndex
            // ignores it.
            IIndex index = GetIndex(record.Id, record.DateCreated);

            // Waits twice the write-failure delay before the first check, so a slow commit is less
            // likely to use up a retry. With a 500 ms setting the first check starts after about 1
            // second.
            Thread.Sleep(Settings.Default.WriteFailureDelay + Settings.Default.WriteFailureDelay);
            // The record passed in supplies the expected value of propertyNameToVerify, which must
            // already hold the value just written by Update.
            ConfirmUpdateCommitted(record.Id, index.Name, record, propertyNameToVerify);
        }

        /// <summary>
        /// Deletes the specified records from index
        /// </summary>
        /// <param name="recordIds">Collection of numbers of records to delete</param>
        /// <param name="failedRecordIds">[out] Collection of numbers of records that failed to be deleted</param>
        public void DeleteRecords(IEnumerable<string> recordIds, out List<string> failedRecordIds)
        {
            // Every record is mapped to the index prefix, not to an index resolved per record as
            // the other operations do through GetIndex. Duplicate IDs make ToDictionary throw
            // ArgumentException, and a null collection throws before the client is reached.
            Client.DeleteRecords(recordIds.ToDictionary(id => id, id => IndexPrefix), out failedRecordIds);
        }

        /// <summary>
        /// Verifies whether the record with the specified number exists.
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <returns>True if record exists, false otherwise (can also return false in case of errors)</returns>
        public bool Peek(string recordId)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "Cannot peek record (missing ID)");
                return false;
            }

            try
            {
                IIndex index = GetIndex(recordId);
                // A missing ID returns false, but a failure during the check is logged and
                // rethrown rather than reported as false.
                return index.ExecuteRecordExists(i => Client.RecordExists(recordId, i));
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug, "Failed to peek record '{0}'. Exception: {1}", recordId,
                                           exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Peeks (tries reading) the specified property of the specified record
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="propertyName">Name of property to verify read of</param>
        /// <param name="propertyValue">[out] Value of the specified property</param>
        /// <returns>True when successfully read, False otherwise (e.g. record does not exist)</returns>
        public bool Peek(string recordId, PopularityPropertyName propertyName, out string propertyValue)
        {
            // The out value is set before any early return, so callers get null whenever false is
            // returned.
            propertyValue = null;

            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "Cannot peek record (missing ID)");
                return false;
            }

            try
            {
                Dictionary<PopularityPropertyName, string> properties;
                if (!Peek(recordId, new[] { propertyName }, out properties))
                {
                    return false;
                }
                // A true result means the record exists. The value can still be null when the
                // property itself is absent.
                propertyValue = properties.ContainsKey(propertyName) ? properties[propertyName] : null;
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug, "Failed to peek record '{0}'. Exception: {1}", recordId, exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Peeks (tries reading) the specified properties of the specified record
        /// </summary>
        /// <param name="recordId">Record identifier</param>
        /// <param name="propertyNames">Names of properties to verify read of</param>
        /// <param name="propertyValues">[out] Name-value collection of outcomes of reading individual properties</param>
        /// <returns>True when successfully read, False otherwise (e.g. record does not exist)</returns>
        public bool Peek(string recordId, IEnumerable<PopularityPropertyName> propertyNames, out Dictionary<PopularityPropertyName, string> propertyValues)
        {
            propertyValues = null;
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Debug, "Cannot peek record (missing ID)");
                return false;
            }

            // GetIndex sits outside the try, so a failure while building the index is not logged
            // here, unlike in the other Peek overloads.
            IIndex index = GetIndex(recordId);
            try
            {
                // The existence check goes through the index wrapper, but the read that follows
                // calls the client directly with index.Name. Only the first of the two calls gets
                // the wrapper's handling.
                bool exists = index.ExecuteRecordExists(i => Client.RecordExists(recordId, i));
                if (!exists)
                {
                    return false;
                }

                // propertyNames is passed on without the null or empty checks that Read applies.
                propertyValues = Client.ReadRecord(recordId, index.Name, propertyNames);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug, "Failed to peek record '{0}'. Exception: {1}", recordId, exception.Message);
                throw;
            }
        }

        /// <summary>
        /// The index depends only on the record ID and the prefix. dateCreated is accepted to match
        /// the base signature and is not used.
        /// </summary>
        protected override IIndex GetIndex(string recordId, DateTime? dateCreated = null)
        {
            return new Index.Index(Client, recordId, IndexPrefix);
        }

        //Removes the specified properties from the specified record in the specified index
        private void Remove(string recordId, IEnumerable<PopularityPropertyName> propertyNames, string indexName)
        {
            //Remove properties
            try
            {
                // This is a read-modify-write of the whole record, so a write made by someone else
                // between the read and the insert is overwritten.
                PopularityRecord record = Client.ReadRecord(recordId, indexName);
                record.ClearProperties(propertyNames);
                // DateModified is stamped in UTC just before the record is re-inserted, so it
                // reflects the removal.
                record.DateModified = DateTime.UtcNow;
                Client.InsertRecord(record, indexName);
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Debug, "Exception occured {0} while removing properties of record '{1}' in index '{2}'",
                           exception.Message, recordId, indexName);
                throw;
            }
        }

        //Confirms that the update was committed by reading the specified property in the specified record.
        //Although it should have been committed, it might have not.
        private void ConfirmUpdateCommitted(string recordId, string indexName, PopularityRecord record, PopularityPropertyName propertyNameToVerify)
        {
            // Makes up to MaxCommitRetries attempts, sleeping WriteFailureDelay after each
            // failure. With 3 retries and 500 ms the worst case adds 1.5 seconds on top of the
            // initial wait. With MaxCommitRetries at zero or below no attempt is made and the
            // method always throws.
            for (int i = 0; i < Settings.Default.MaxCommitRetries; i++)
            {
                try
                {
                    // Any exception from the commit check counts as "not committed yet" and is
                    // swallowed. Only the final failure is logged and raised, and it carries none
                    // of the caught exceptions.
                    Client.CommitUpdate(recordId, indexName, record, propertyNameToVerify);
                    return;
                }
                catch (Exception)
                {
                    Thread.Sleep(Settings.Default.WriteFailureDelay);
                }
            }
            string message = String.Format("Failed to commit update of record '{0}' in index '{1}'", recordId, indexName);
            Logger.Log(this, Level.Debug, message);
            throw new Exception(message);
        }
    }
}
