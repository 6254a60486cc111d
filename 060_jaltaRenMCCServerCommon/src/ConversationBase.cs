/*
 * Reads and writes the indexed properties of one conversation record, identified by
 * ConversationId, through the media index controller handed to the constructor. Reads go straight
 * to the controller and return property-to-string dictionaries, and GetProperty and GetPropertyInt
 * pick single values out of those dictionaries. Writes are staged: UpdateProperty and
 * UpdateProperties append to a shared pending list. Insert or Update then asks the subclass's
 * InitRecord for a record and passes it to the controller. Both Insert and Update empty the
 * pending list afterwards, whether or not the controller call succeeded.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common
{
    public abstract class ConversationBase<TMediaIndexController, TMediaIndexRecord, TPropertyName>
        where TMediaIndexController : IMediaIndexController<TMediaIndexRecord, TPropertyName>
        where TMediaIndexRecord : MediaRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        protected TMediaIndexController mMediaIndexController;

        /// <summary>
        /// Called once per Insert or Update, after the staged values are in mPropertiesToUpdate and
        /// before that list is cleared.
        /// </summary>
        protected abstract TMediaIndexRecord InitRecord();

        /// <summary>
        /// Pending writes, kept in the order they were staged. Nothing here deduplicates, so
        /// staging the same property twice leaves two entries. Only ClearPropertiesToUpdate empties
        /// it, and Insert and Update call it in their finally blocks.
        /// </summary>
        protected readonly List<KeyValuePair<TPropertyName, string>> mPropertiesToUpdate = new List<KeyValuePair<TPropertyName, string>>();

        protected ConversationBase(string conversationId, TMediaIndexController mediaIndexController)
        {
            ConversationId = conversationId;
            mMediaIndexController = mediaIndexController;
        }

        public string ConversationId { get; set; }

        #region Load methods

        public string LoadProperty(TPropertyName propertyName, DateTime? dateCreated = null) => mMediaIndexController.Read(ConversationId, propertyName, dateCreated);

        public Dictionary<TPropertyName, string> LoadAllProperties() => LoadProperties(mMediaIndexController.AllProperties.ToList());

        public Dictionary<TPropertyName, string> LoadProperties(DateTime dateCreated, params TPropertyName[] properties) => LoadProperties(properties.ToList(), dateCreated);

        public Dictionary<TPropertyName, string> LoadProperties(params TPropertyName[] properties) => LoadProperties(properties.ToList());

        /// <summary>
        /// All LoadProperties overloads and LoadAllProperties end up here. A failure is logged with
        /// the conversation ID and rethrown unchanged, so callers still receive the original
        /// exception.
        /// </summary>
        public Dictionary<TPropertyName, string> LoadProperties(List<TPropertyName> propertyNames, DateTime? dateCreated = null)
        {
            try
            {
                return mMediaIndexController.Read(ConversationId, propertyNames, dateCreated);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Exception, "Exception occured while reading properties for record ID {0}: {1}", ConversationId, e.Message);
                throw;
            }
        }

        public string GetProperty(Dictionary<TPropertyName, string> loadResults, TPropertyName propertyName)
        {
            // A missing key leaves propertyValue at its default, so an absent property yields null
            // rather than throwing.
            loadResults.TryGetValue(propertyName, out var propertyValue);
            return propertyValue;
        }

        /// <summary>
        /// Gets an integer property. If not convertible, -1 is returned
        /// </summary>
        /// <param name="loadResults">Search results</param>
        /// <param name="propertyName">Property name of int to get</param>
        /// <returns>Converted int, or -1 if unconvertible</returns>
        public int GetPropertyInt(Dictionary<TPropertyName, string> loadResults, TPropertyName propertyName)
        {
            var value = GetProperty(loadResults, propertyName);
            var result = -1;
            try
            {
                // A missing or empty value yields 0, not -1. Only text that int.Parse rejects
                // leaves result at -1 after logging, such as "12a" or the overflowing
                // "99999999999". For example, "42" gives 42 and "" gives 0.
                result = string.IsNullOrEmpty(value) ? 0 : int.Parse(value);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Exception, "Failed to convert to integer for property [{0}] [{1}]", propertyName, ConversationId);
                Logger.Log(this, e);
            }

            return result;
        }
        #endregion

        public virtual void ClearPropertiesToUpdate()
        {
            mPropertiesToUpdate.Clear();
        }

        #region Update methods

        public void UpdateProperty(TPropertyName propertyName, string value)
        {
            mPropertiesToUpdate.Add(new KeyValuePair<TPropertyName, string>(propertyName, value));
        }

        public void UpdateProperties(Dictionary<TPropertyName, string> propertyValuePairs) => UpdateProperties(propertyValuePairs.ToList());

        public void UpdateProperties(List<KeyValuePair<TPropertyName, string>> propertyValuePairs) => mPropertiesToUpdate.AddRange(propertyValuePairs);
        #endregion

        #region Insert methods

        public void Insert(bool delayedCommit = true)
        {
            TMediaIndexRecord record = InitRecord();
            Insert(record, delayedCommit);
        }

        protected void Insert(TMediaIndexRecord record, bool delayedCommit = true)
        {
            try
            {
                mMediaIndexController.Insert(record, delayedCommit);
            }
            finally
            {
                // Runs even when the controller throws, so a failed insert discards the staged
                // values and the caller must stage them again before retrying.
                ClearPropertiesToUpdate();
            }
        }
        #endregion

        #region Update methods

        public void Update()
        {
            // Properties staged with null or empty values are removed from the index before
            // InitRecord and the controller Update run. If that removal throws, the exception
            // propagates before the try/finally below, so the pending list is not cleared.
            RemoveNullOrEmptyProperties();
            TMediaIndexRecord record = InitRecord();
            Update(record);
        }

        protected void Update(TMediaIndexRecord record)
        {
            try
            {
                mMediaIndexController.Update(record);
            }
            finally
            {
                ClearPropertiesToUpdate();
            }
        }

        protected void RemoveNullOrEmptyProperties()
        {
            // Collects the keys of pending entries whose value the IsNullOrEmpty extension flags.
            // The entries themselves stay in the pending list, so InitRecord still sees them.
            var propertyEnumList = mPropertiesToUpdate.FindAll(s => s.Value.IsNullOrEmpty()).Select(x => x.Key);

            // Materializes the query once so the Any check and the Remove call work on the same
            // list. When there are no such keys, the controller is not called.
            IList<TPropertyName> propertyEnumListToDelete = propertyEnumList as IList<TPropertyName> ?? propertyEnumList.ToList();
            if (propertyEnumListToDelete.Any())
            {
                try
                {
                    mMediaIndexController.Remove(ConversationId, propertyEnumListToDelete);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Exception, "Exception occurred while removing properties of message '{0}': {1}", ConversationId, e.Message);
                    throw;
                }
            }
        }
        #endregion
    }
}
