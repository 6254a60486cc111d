using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.Index;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    /// <summary>
    /// <para>
    /// An <see cref="Index"/> controller for creating, rolling (in place of overwriting) and querying indexes that can contain 
    /// multiple versions (created on roll) of the same record.
    /// </para>
    /// 
    /// <para>
    /// When creating records in such an index, no attempt is made to peek an existing record with a matching id/primary key and 
    /// updating it. Instead the controller rolls the index so that the incoming (writable) index no longer contains the existing 
    /// record with the matching id/primary key. The new record is written to the incoming index without risk of overwriting the existing 
    /// record.
    /// </para>
    /// 
    /// <para>
    /// If users of the controller wish to consider updating an existing record (e.g. calling <see cref="WriteRecord"/>), they must 
    /// first peek (query) an index for the existing record to determine if the record already exists and, if so, confirm that record's
    /// date created. This way the updated record can be written as a new (rolled) rather than overwriting the original record.
    /// 
    /// As this requires two round trips to Elasticsearch on EVERY update (peek-then-write), users should consider whether the round trip(s) 
    /// to the server are more expensive than the storage requirements of SOME duplicate records before choosing to use a <see cref="RollingIndexController"/>.
    /// </para>
    /// </summary>
    public abstract class RollingIndexControllerBase<TRollingIndexClient, TRollingIndexRecord, TPropertyName>
        : IndexControllerBase<TRollingIndexClient, TRollingIndexRecord, TPropertyName>, IRollingIndexController<TRollingIndexRecord, TPropertyName>
        where TPropertyName : struct, IConvertible
        where TRollingIndexClient : IndexClient.IRollingIndexClient<TRollingIndexRecord, TPropertyName>
        where TRollingIndexRecord : RollingRecordBase<TPropertyName>
    {
        /// <summary>
        /// Subclasses supply their own audit. The internal overload below takes explicit shard
        /// counts to compare against.
        /// </summary>
        public abstract void AuditTemplate();

        protected RollingIndexControllerBase(TRollingIndexClient client) : base(client) { }

        /// <summary>
        /// <para>
        /// Rolling index controllers are setup with a search alias. Ths alias provides
        /// access to all indexes that are not 'write indexes' - that is, 
        /// indexes with a status of <see cref="IndexStatus.Current"/> or <see cref="IndexStatus.Archived"/>.
        /// </para>
        /// 
        /// <para>
        /// NOTE: This alias also includes ALL <see cref="RollingIndex.ProtectedIndexPrefix"/> indexes. 
        /// 
        /// Currently there is only one prefix marked as protected - "template". This protects all template 
        /// indexes from deletion when managing state but these indexes should probably not be included when 
        /// using the search alias NOR the search all alias.
        /// etc.
        /// </para>
        /// </summary>
        public string SearchAlias { get { return Client.SearchAlias; } }

        /// <summary>
        /// <para>
        /// Rolling index controllers are setup with a search all alias. Ths alias provides
        /// access to all indexes regardless of their status - including protected indexes. 
        /// </para>
        /// 
        /// <para>
        /// NOTE: This alias also includes ALL <see cref="RollingIndex.ProtectedIndexPrefix"/> indexes. 
        /// 
        /// Currently there is only one prefix marked as protected - "template". This protects all template 
        /// indexes from deletion when managing state but these indexes should not be included when 
        /// using this alias. Instead list those indexes parenthetically by including their full name
        /// e.g. "archive-all, template_2018_1, template_2018_3" or their prefix, preceeded by a minus-sign
        /// e.g. "archive-all, -template*".
        /// </para>
        /// </summary>
        public string SearchAllAlias { get { return Client.SearchAllAlias; } }

        /// <summary>
        /// <para>
        /// Attempt to read the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// Read the property with the given <paramref name="propertyName"/>.
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to read.</param>
        /// <param name="propertyName">Name of the property to read.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public string Read(string recordId, TPropertyName propertyName, DateTime? dateCreated = null)
        {
            // Unlike the list overloads, which return an empty dictionary for a blank id, this
            // overload throws. The check sits outside the try so the error is logged only once.
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read record (missing ID)");
                throw new Exception("RollingIndexControllerBase: Cannot read record (missing ID)");
            }

            // Errors from the inner read are logged with the property and id here, then rethrown
            // unchanged.
            try
            {
                var values = Read(recordId, new[] { propertyName }, dateCreated);
                // A property the record does not have yields null rather than an exception.
                return values.ContainsKey(propertyName) ? values[propertyName] : null;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Error reading property {0} for record ID {1}. Exception: {2}", propertyName, recordId, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// <para>
        /// Attempt to read the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// Read the properties with the given <paramref name="propertyNames"/>.
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to read.</param>
        /// <param name="propertyNames">List of properties to read.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public Dictionary<TPropertyName, string> Read(string recordId, IEnumerable<TPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read record (missing ID)");
                return new Dictionary<TPropertyName, string>();
            }

            if (propertyNames == null)
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read properties for record ID {0} (list of properties to read not provided)", recordId);
                return new Dictionary<TPropertyName, string>();
            }

            // The list is materialised once so Any() and the later client call do not enumerate a
            // lazy sequence twice.
            var enumerable = propertyNames as IList<TPropertyName> ?? propertyNames.ToList();
            if (!enumerable.Any())
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read properties for record ID {0} (list of properties to read is empty)", recordId);
                return new Dictionary<TPropertyName, string>();
            }

            // A null result from ExecuteRead, for example when no index holds the record, becomes
            // an empty dictionary. Callers never receive null from this overload.
            return GetIndex(recordId, dateCreated).ExecuteRead(indexName => Client.ReadRecord(recordId, indexName, enumerable))
                ?? new Dictionary<TPropertyName, string>();
        }

        /// <summary>
        /// <para>
        /// Attempt to read the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// Read any <see cref="Contact"/> (properties) from the record whose property name matches 
        /// any of the given <paramref name="propertyNames"/>.
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to read.</param>
        /// <param name="propertyNames">List of <see cref="Contact"/> properties to read.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public Dictionary<NestedContactPropertyName, IEnumerable<string>> Read(string recordId,
            IEnumerable<NestedContactPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read record (missing ID)");
                return new Dictionary<NestedContactPropertyName, IEnumerable<string>>();
            }

            if (propertyNames == null)
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read contact properties for record ID {0} (list of contact properties to read not provided)", recordId);
                return new Dictionary<NestedContactPropertyName, IEnumerable<string>>();
            }

            var enumerable = propertyNames as IList<NestedContactPropertyName> ?? propertyNames.ToList();
            if (!enumerable.Any())
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read contact properties for record ID {0} (list of contact properties to read is empty)", recordId);
                return new Dictionary<NestedContactPropertyName, IEnumerable<string>>();
            }

            // As with the property read, a null result becomes an empty dictionary.
            return GetIndex(recordId, dateCreated).ExecuteRead(indexName => Client.GetContactFields(recordId, enumerable, indexName))
                ?? new Dictionary<NestedContactPropertyName, IEnumerable<string>>();
        }

        /// <summary>
        /// <para>
        /// Attempt to read the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// Read any <see cref="Directory"/> (properties) from the record whose property name matches 
        /// any of the given <paramref name="propertyNames"/>.
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to read.</param>
        /// <param name="propertyNames">List of <see cref="Directory"/> properties to read.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public Dictionary<NestedDirectoryPropertyName, IEnumerable<string>> Read(string recordId,
            IEnumerable<NestedDirectoryPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read record (missing ID)");
                return new Dictionary<NestedDirectoryPropertyName, IEnumerable<string>>();
            }

            if (propertyNames == null)
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read directory properties for record ID {0} (list of directory properties to read not provided)", recordId);
                return new Dictionary<NestedDirectoryPropertyName, IEnumerable<string>>();
            }

            var enumerable = propertyNames as IList<NestedDirectoryPropertyName> ?? propertyNames.ToList();
            if (!enumerable.Any())
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read directory properties for record ID {0} (list of directory properties to read is empty)", recordId);
                return new Dictionary<NestedDirectoryPropertyName, IEnumerable<string>>();
            }

            // As with the property read, a null result becomes an empty dictionary.
            return GetIndex(recordId, dateCreated).ExecuteRead(indexName => Client.GetDirectoryFields(recordId, enumerable, indexName))
                ?? new Dictionary<NestedDirectoryPropertyName, IEnumerable<string>>();
        }

        /// <summary>
        /// <para>
        /// Attempt to read the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to read.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public TRollingIndexRecord Read(string recordId, DateTime? dateCreated = null)
        {
            // A blank id throws here instead of returning null.
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot read record (missing ID)");
                throw new Exception("RollingIndexControllerBase: Cannot read record (missing ID)");
            }

            try
            {
                // Unlike the dictionary overloads, a null result from ExecuteRead is passed
                // straight back to the caller.
                return GetIndex(recordId, dateCreated).ExecuteRead(indexName => Client.ReadRecord(recordId, indexName));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Error reading record with ID {0}. Exception: {1}", recordId, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// <para>
        /// Attempt to remove the specified <paramref name="propertyName"/> from the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to remove a property from.</param>
        /// <param name="propertyName">Name of the property to remove from the record.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public void Remove(string recordId, TPropertyName propertyName, DateTime? dateCreated = null)
        {
            Remove(recordId, new[] { propertyName }, dateCreated);
        }

        /// <summary>
        /// <para>
        /// Attempt to remove the specified <paramref name="propertyNames"/> from the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to remove a property from.</param>
        /// <param name="propertyNames">List of properties to remove from the record.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public void Remove(string recordId, IEnumerable<TPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot remove record properties (missing ID)");
                return;
            }

            if (propertyNames == null)
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot remove properties for record ID {0} (list of properties to remove not provided)", recordId);
                return;
            }

            var enumerable = propertyNames as IList<TPropertyName> ?? propertyNames.ToList();
            if (!enumerable.Any())
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot remove properties for record ID {0} (list of properties to remove empty)", recordId);
                return;
            }

            // The private overload does the read-modify-write inside each index the roller hands
            // it.
            GetIndex(recordId, dateCreated).Execute(indexName => Remove(recordId, enumerable, indexName));
        }

        /// <summary>
        /// <para>
        /// Attempt to remove all <see cref="Contact"/> records from the record with given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>. 
        /// </para>
        /// </summary>
        /// <param name="recordId">The id or primary key of the record to remove contact records from.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        public void RemoveContacts(string recordId, DateTime? dateCreated = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot remove record contacts (missing ID)");
                return;
            }

            // The record is read and written back under the same index name. This replaces that
            // copy in place rather than rolling to a new index.
            GetIndex(recordId, dateCreated).Execute(indexName =>
            {
                var record = Client.ReadRecord(recordId, indexName);
                record.Contacts = null;
                // DateModified is refreshed so the rewritten copy reflects when contacts were
                // cleared.
                record.DateModified = DateTime.UtcNow;
                Client.InsertRecord(record, indexName);
            });
        }

        /// <summary>
        /// <para>
        /// Update the given <paramref name="record"/> and optionally, update its <see cref="Contact"/> (properties).
        /// To exclude updating of associated <see cref="Contact"/> (properties), set the <paramref name="updateContacts"/>
        /// to <c>false</c>.
        /// </para>
        /// 
        /// <para>
        /// NOTE: As <see cref="RollingIndexControllerBase"/> is a 'rolling' index (which creates new 
        /// versions of existing records) this method (update) should never find an existing record to update.
        /// In other words this method should always assume that the record does NOT exist and <see cref="Peek"/>
        /// should ALWAYS be called before attempting an update.
        /// 
        /// <see cref="Update(TRollingIndexRecord,bool)"/> can be used when roll is desired as part
        /// of a batch load. For single load updates (e.g. writing a record as part of normal / full-cycle
        /// create or edit functions), <see cref="Update(TRollingIndexRecord,TPropertyName,string)"/> should be preferred, as it ensures
        /// the rolled record will replace the previous version as the new, current version.
        /// </para>
        /// </summary>
        /// <param name="record">The record to update.</param>
        /// <param name="updateContacts">If <c>true</c> the associated <see cref="Contact"/> (properties) are updated. Otherwise the contact (properties) are ignored.</param>
        public void Update(TRollingIndexRecord record, bool updateContacts)
        {
            // The inner overload's flag has the opposite meaning of updateContacts, so it is
            // negated here. Passing true for updateContacts sends false.
            Update(record, CancellationToken.None, !updateContacts);
        }

        /// <summary>
        /// <para>
        /// Update the given <paramref name="record"/> and optionally, update its <see cref="Contact"/> (properties).
        /// </para>
        /// 
        /// <para>
        /// NOTE: As <see cref="RollingIndexControllerBase"/> is a 'rolling' index (which creates new 
        /// versions of existing records) this method (update) should never find an existing record to update.
        /// In other words this method should always assume that the record does NOT exist and <see cref="Peek"/>
        /// should ALWAYS be called before attempting an update.
        /// 
        /// This method can be used when roll is desired and a single property value must be verified to 
        /// ensure the record and its property value have been 'committed to indexes' and can be searched/found (e.g. 
        /// they are completely written) before returning.
        /// 
        /// This method should be preferred when performing updates as part of normal / full-cycle
        /// create or edit functions. Particularly when the user (or calling client) expects to see the 
        /// record (and its updated property value) immediately after the call to update.
        /// </para>
        /// </summary>
        /// <param name="record">The record to update.</param>
        /// <param name="propertyNameToVerify">The record property to verify (e.g. 'Content') for <see cref="CommitFailureException"/></param>
        public void Update(TRollingIndexRecord record, TPropertyName propertyNameToVerify)
        {
            Update(record, propertyNameToVerify, CancellationToken.None);
        }

        public async Task UpdateAsync(TRollingIndexRecord record, bool updateContacts, int timeout = 0)
        {
            var cts = new CancellationTokenSource();
            // The same source is handed to the helper and captured by the lambda. This is how the
            // helper's timeout can cancel the token the synchronous Update observes. A timeout of
            // 0 is the default.
            await UpdateAsync(record, cts, () => Update(record, cts.Token, !updateContacts), timeout);
        }

        public async Task UpdateAsync(TRollingIndexRecord record, TPropertyName propertyNameToVerify, int timeout = 0)
        {
            var cts = new CancellationTokenSource();
            // As above, the captured cts is what links the helper's timeout to the token used by
            // the commit retries.
            await UpdateAsync(record, cts, () => Update(record, propertyNameToVerify, cts.Token), timeout);
        }

        private void Update(TRollingIndexRecord record, TPropertyName propertyNameToVerify,
            CancellationToken token)
        {
            // Passing true here is the same flag value that Update(record, updateContacts: false)
            // sends. The returned index name is the one the commit check must query.
            var indexName = Update(record, token, true);
            // This check stops the verify phase from starting when the caller has already given up
            // on the write.
            token.ThrowIfCancellationRequested();

            // Give record some time to be written...
            // NOTE: Test record writes indicate that a 500ms delay is insufficient to ensure 
            // record is available before update calling method tries to retrieve meta states
            Thread.Sleep(Settings.Default.WriteFailureDelay + Settings.Default.WriteFailureDelay);

            ConfirmUpdateCommitted(record.Id, indexName, record, propertyNameToVerify, token);
        }

        /// <summary>
        /// Peeks the record with the given <paramref name="recordId"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>.
        /// </summary>
        /// <param name="recordId">The record id.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        /// <param name="roll">
        /// <c>true</c>, to recursively peek earlier indexes that could contain the record. Otherwise only
        /// peek the index that we would write the record to had it needed updating.
        /// </param>
        /// <param name="maxRollAttempts">
        /// If specified the maximum number of indexes to peek. Overrides the default,
        /// <see cref="RollingIndex.s_maxIndexRollAttempts" /> set in <see cref="RollingIndex"/>.
        /// </param>
        /// <returns><c>true</c> if record exists in an index, otherwise <c>false</c>.</returns>
        public bool Peek(string recordId, DateTime? dateCreated = null, bool roll = true, int? maxRollAttempts = null)
        {
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot peek record (missing ID)");
                return false;
            }

            // The roller starts at the index for dateCreated, or for the current UTC date when
            // none is given.
            var index = GetIndex(recordId, dateCreated);
            // Without roll, the roller is replaced by a plain Index bound to the same starting
            // name, so only that one index is checked.
            if (!roll)
                index = new Index.Index(Client, recordId, index.Name);

            try
            {
                // maxRollAttempts of null leaves the index's own default limit in force.
                return index.ExecuteRecordExists(i => Client.RecordExists(recordId, i), maxRollAttempts: maxRollAttempts);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to peek record '{0}'. Exception: {1}", recordId, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Peeks the record with the given <paramref name="recordId"/> for the value
        /// of the name property <paramref name="propertyName"/> in an index that was created 
        /// for (is associated with) the specified <paramref name="dateCreated"/>.
        /// </summary>
        /// <param name="recordId">The record id.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">Value of the property.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        /// <param name="roll">
        /// <c>true</c>, to recursively peek earlier indexes that could contain the record. Otherwise only
        /// peek the index that we would write the record to had it needed updating.
        /// </param>
        /// <param name="maxRollAttempts">
        /// If specified the maximum number of indexes to peek. Overrides the default,
        /// <see cref="RollingIndex.s_maxIndexRollAttempts" /> set in <see cref="RollingIndex"/>.
        /// </param>
        /// <returns><c>true</c> if record exists in an index, otherwise <c>false</c>.</returns>
        public bool Peek(string recordId, TPropertyName propertyName, out string propertyValue, DateTime? dateCreated = null,
            bool roll = true, int? maxRollAttempts = null)
        {
            // The out value is set before validation so it is always assigned, even when the id is
            // blank.
            propertyValue = null;

            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot peek record (missing ID)");
                return false;
            }

            Dictionary<TPropertyName, string> propVals;
            if (!Peek(recordId, new[] { propertyName }, out propVals, dateCreated, roll, maxRollAttempts))
            {
                return false;
            }

            // True is returned whenever the record exists, even if the requested property is
            // absent, in which case the value is null.
            propertyValue = propVals.ContainsKey(propertyName) ? propVals[propertyName] : null;

            return true;
        }

        /// <summary>
        /// Peeks the record with the given <paramref name="recordId"/> for the values
        /// of the name properties in <paramref name="propertyNames"/> in an index 
        /// that was created for (is associated with) the specified <paramref name="dateCreated"/>.
        /// </summary>
        /// <param name="recordId">The record id.</param>
        /// <param name="propertyNames">List of property name.</param>
        /// <param name="propertyValues">List of property values.</param>
        /// <param name="dateCreated">Optionally, the date the record was created. If not specified the current utc date will be used.</param>
        /// <param name="roll">
        /// <c>true</c>, to recursively peek earlier indexes that could contain the record. Otherwise only
        /// peek the index that we would write the record to had it needed updating.
        /// </param>
        /// <param name="maxRollAttempts">
        /// If specified the maximum number of indexes to peek. Overrides the default,
        /// <see cref="RollingIndex.s_maxIndexRollAttempts" /> set in <see cref="RollingIndex"/>.
        /// </param>
        /// <returns><c>true</c> if record exists in an index, otherwise <c>false</c>.</returns>
        public bool Peek(string recordId, IEnumerable<TPropertyName> propertyNames,
            out Dictionary<TPropertyName, string> propertyValues, DateTime? dateCreated = null,
            bool roll = true, int? maxRollAttempts = null)
        {
            // The dictionary stays null whenever false is returned, so callers must test the
            // result before using it.
            propertyValues = null;
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot peek record (missing ID)");
                return false;
            }

            var index = GetIndex(recordId, dateCreated);
            if (!roll)
                index = new Index.Index(Client, recordId, index.Name);

            try
            {
                // Existence is checked first so a missing record returns false rather than reading
                // an empty result.
                var exists = index.ExecuteRecordExists(i => Client.RecordExists(recordId, i), maxRollAttempts: maxRollAttempts);
                if (!exists)
                {
                    return false;
                }

                propertyValues = Client.ReadRecord(recordId, index.Name, propertyNames);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to peek record '{0}'. Exception: {1}", recordId, ex.Message);
                throw;
            }
        }

        public void DeleteRecords(Dictionary<string, DateTime?> recordInfo, out List<string> failedRecordIds)
        {
            // The out value is assigned first so every early return leaves it null.
            failedRecordIds = null;

            // A null recordInfo throws here, whereas an empty one is logged and returns with
            // failedRecordIds left null.
            if (!recordInfo.Any())
            {
                Logger.Log(this, Level.Error, "Cannot delete records because parameter recordInfo is empty");
                return;
            }

            // Records without a date cannot be mapped to a monthly index, so they are deleted one
            // at a time through Delete. They are then removed from the caller's own dictionary,
            // which this method mutates.
            var removedKeys = recordInfo.Where(kvp => !kvp.Value.HasValue).ToArray();
            removedKeys.ForEach(r => Delete(r.Key, null, true));
            recordInfo.RemoveThese(removedKeys);

            // When every entry had no date, nothing remains for the batch call, and
            // failedRecordIds stays null rather than becoming an empty list.
            if (!recordInfo.Any())
            {
                return;
            }

            // The index name is built from the creation date with an unpadded month. A date in
            // March 2019 maps to "{IndexPrefix}_2019_3", so this format must match how the roller
            // names indexes.
            Client.DeleteRecords(recordInfo.ToDictionary(r => r.Key, r =>
                    $"{IndexPrefix}_{r.Value.Value.Year}_{r.Value.Value.Month}"), out failedRecordIds);
        }

        public void RemoveIndexFromSearchAlias(string index)
        {
            Client.RemoveIndexFromSearchAlias(index);
        }

        public int GetIndexCountInSearchAlias()
        {
            return Client.GetIndexCountInSearchAlias();
        }

        public bool DoesSearchAliasExists()
        {
            return Client.DoesSearchAliasExists();
        }

        /// <summary>
        /// <para>
        /// Attempt to delete one or more previously rolled or 'rotated'/'archived' 
        /// indexes with 'Archived' status by calling <see cref="IIndexMaintenanceClient.Expunge"/>.
        /// </para>
        /// 
        /// <para>
        /// This method operates independent of calls to other roll-related methods
        /// including <see cref="RotateAndArchiveIndexesAsNeeded(int?)"/> and does NOT 
        /// check the rotation/archive status (e.g., <see cref="RollingIndex.ProcessingStatus.Archived"/>) of an index before deleting,   
        /// however, it DOES verify the index is over a certain age (expunge candidates must be 
        /// at least 'x' months old) using <see cref="IndexRoller"/>.
        /// 
        /// It can be called at any time when the need to free search resources is 
        /// indicated (e.g. determined to be low) but should be called cautiously
        /// and only once <see cref="RotateAndArchiveIndexesAsNeeded"/> has been
        /// called with success and its archived indexes need to be 'freed'.
        /// </para>
        /// </summary>
        /// <param name="maxAllotedTime"></param>
        /// <returns>
        /// <para>
        /// <c>True</c> if the up to the last index eligible of expunge to be expunged was expunged (maintained) within / before <paramref name="maxAllotedTime"/>.
        /// Check this result and call again when <c>false</c>. This allows the caller to control how much 'maintenance' is performed at
        /// any one time.
        /// </para>
        /// 
        /// <para>
        /// Note that a <c>true</c> response doesn't necessarily indicate all indexes were expunged as it is possible there were fewer than 
        /// 'x' rolled indexes in the archive to be maintained. I.e. eligibility to be expunged is dependent upon the age of the archived 
        /// index - when a maximum of 'x' indexes have no sufficiently aged archived indexes this method responds with success.
        /// 
        /// If a call to this method responds with a <c>false</c> result and subsequent call(s) respond with a <c>true</c>, the caller 
        /// has the ability to verify all indexes have been maintained by comparing the index count from their beginning and ending index counts. A beginning record count 
        /// greater than their ending record count indicates all expungeable indexes were deleted.
        /// </para>
        /// </returns>
        public bool Expunge(TimeSpan maxAllotedTime)
        {
            // The roller gets an empty record id and a date one month before now. The record id is
            // not needed to pick expunge candidates, and the date is the starting point for the
            // age check.
            var indexRoller = new IndexRoller(Client, string.Empty, DateTime.UtcNow.AddMonths(-1), IndexPrefix);

            // The token cancels itself after maxAllotedTime. This is what lets a caller cap the
            // work done per call and then call again.
            var cts = new CancellationTokenSource(maxAllotedTime);
            var token = cts.Token;

            indexRoller.ExecuteExpunge(indexName => Client.Expunge(indexName), token);

            // The result is true when the alloted time had not run out by the time ExecuteExpunge
            // returned. The token source starts timing at construction, so a maxAllotedTime of
            // zero or less yields false.
            return !token.IsCancellationRequested; // All rolled indexes eligible for expunge were expunged
        }

        /// <summary>
        /// Every record-level operation in this class goes through a roller that starts at the
        /// index for dateCreated, or for the current UTC date when none is given.
        /// </summary>
        protected override IIndex GetIndex(string recordId, DateTime? dateCreated = null)
        {
            return new IndexRoller(Client, recordId, dateCreated, IndexPrefix);
        }

        internal void AuditTemplate(int primaryShardCount, int replicaShardCount)
        {
            try
            {
                // When no template settings come back, nothing is changed.
                var templateSettings = Client.GetTemplateSettings();
                if (templateSettings != null)
                {
                    // The template is rewritten only when either shard count differs, so repeated
                    // audits with matching settings make no write.
                    if (templateSettings.PrimaryShardCount != primaryShardCount ||
                        templateSettings.ReplicaShardCount != replicaShardCount)
                    {
                        Client.UpsertTemplate(primaryShardCount, replicaShardCount);
                    }
                }
            }
            catch (Exception e)
            {
                // Audit failures are logged and swallowed, so a failed template check never stops
                // the caller.
                Logger.Log(this, e);
            }
        }

        private void Remove(string recordId, IEnumerable<TPropertyName> propertyNames, string indexName)
        {
            // This repeats the public overload's check because this private overload can also be
            // reached directly.
            if (String.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "RollingIndexControllerBase: Cannot remove record properties (missing ID)");
                return;
            }

            // Properties are cleared on a full copy of the record and the whole record is
            // reinserted. Properties not listed are kept as they were read.
            var record = Client.ReadRecord(recordId, indexName);
            record.ClearProperties(propertyNames);
            record.DateModified = DateTime.UtcNow;
            Client.InsertRecord(record, indexName);
        }

        private void ConfirmUpdateCommitted(string recordId, string indexName, TRollingIndexRecord record, TPropertyName propertyNameToVerify,
            CancellationToken token)
        {
            // NOTE: Test record writes indicate that a 500ms delay is insufficient to ensure record is available before 
            //       meta states can be retrieved by the client
            // NOTE: Additional retries ensures prior property states are retrieved/committed (e.g. as exception messages when necessary)
            var retries = 0;
            // At most Settings.Default.MaxCommitRetries attempts are made. If that setting is zero
            // or negative, no attempt is made and CommitFailureException is thrown at once. Each
            // failed attempt sleeps WriteFailureDelay, so 5 retries at 500 ms can add up to 2500
            // ms on top of the initial 1000 ms pause.
            while (retries < Settings.Default.MaxCommitRetries)
            {
                // Cancellation is checked before every attempt and surfaces as
                // OperationCanceledException rather than CommitFailureException. The catch below
                // only wraps CommitUpdate, so this check is outside it.
                token.ThrowIfCancellationRequested();

                try
                {
                    // This will throw on error, otherwise is managed internally
                    Client.CommitUpdate(recordId, indexName, record, propertyNameToVerify);
                    return; // Success!
                }
                catch (Exception) // Ignored by design
                {
                    // Any failure from CommitUpdate counts as "not yet committed". The exception
                    // detail is dropped and only the final CommitFailureException reports the
                    // record and index.
                    Thread.Sleep(Settings.Default.WriteFailureDelay);
                }
                finally
                {
                    // The counter also advances on the success path, but that path has already
                    // returned, so only failed attempts count toward the limit.
                    retries++;
                }
            }

            var exceptionMsg = String.Format("Failed to commit update of record '{0}' in index '{1}'", recordId, indexName);
            Logger.Log(this, Level.Error, exceptionMsg);
            throw new CommitFailureException(recordId, exceptionMsg);
        }
    }
}
