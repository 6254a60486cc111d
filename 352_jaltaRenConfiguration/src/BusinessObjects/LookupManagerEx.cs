using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects {
    /// <summary>
    /// This Lookup Manager Helper class contains static thread-safe List<T> where T:LookupValue 
    /// acquired from the collection specified during a first time retrieval. This is all done in a thread safe manner. 
    /// Restricting the number of times a collection corresponding to a specific specific type is loaded. 
    /// This class should prove crucial in minimizing memory allocation for static resources
    /// (such as lookup items).
    /// </summary>
    /// <remarks>
    /// NOTE: To make this class data-provider independant, we do not take the Data Provider name
    /// as an input parameter since this class is totally insulated from the data access.
    /// The collection classes themselves do not care about any data-provider on which it is 
    /// operating on. The data access is pushed to a complete layer underneath. 
    /// There are other options that could have been chosen. One other possibility was that
    /// we could let configuration management choose a particular data provider to work with and 
    /// have that data provider exposed.
    /// </remarks>
    public class LookupManagerEx : ILookupManagerEx
    {
        /// <summary>
        /// Guards mLookupMap for the generic GetLookupValueList path and for Reset. Each typed map
        /// and each single list below has its own lock, so loading one kind of lookup never blocks
        /// another.
        /// </summary>
        private static readonly object mSyncObject = new object();
        private static readonly object mMediaServerBaseSyncObject = new object();
        private static readonly object mIcp3300MediaServerSyncObject = new object();
        private static readonly object mCallator5000MediaServerSyncObject = new object();
        private static readonly object mQueueBaseSyncObject = new object();
        private static readonly object mAreaBaseSyncObject = new object();
        private static readonly object mPromptMemberSyncObject = new object();


        /// <summary>
        /// The key is the collection type name, plus "+" and the SQL filter text when a filter is
        /// present. The same list instance is handed to every caller with that key, so edits made
        /// by one caller are seen by all binders.
        /// </summary>
        private static readonly ThreadSafeDictionary<string, BindingList<LookupValue>> mLookupMap 
                                = new ThreadSafeDictionary<string, BindingList<LookupValue>>();
        private static readonly ThreadSafeDictionary<string, BindingList<MediaServerBaseLookupValue>> mMediaServerBaseLookupMap 
                                = new ThreadSafeDictionary<string, BindingList<MediaServerBaseLookupValue>>();
        private static readonly ThreadSafeDictionary<string, BindingList<QueueBaseLookupValue>> mQueueBaseLookupMap 
                                = new ThreadSafeDictionary<string, BindingList<QueueBaseLookupValue>>();
        private static readonly ThreadSafeDictionary<string, BindingList<AreaBaseLookupValue>> mAreaBaseLookupMap 
                                = new ThreadSafeDictionary<string, BindingList<AreaBaseLookupValue>>();
        private static readonly ThreadSafeDictionary<string, BindingList<PromptMemberLookupValue>> mPromptMemberLookupMap 
                                = new ThreadSafeDictionary<string, BindingList<PromptMemberLookupValue>>();


        /// <summary>
        /// These two lists are not keyed by any filter: each holds one shared list, and null means
        /// not loaded yet.
        /// </summary>
        private static BindingList<ICP3300MediaServerLookupValue> mIcp3300MediaServerLookupValues;
        private static BindingList<Callator5000MediaServerLookupValue> mCallator5000MediaServerLookup;


        /// <summary>
        /// Synchronize Object.
        /// </summary>
        public static System.ComponentModel.ISynchronizeInvoke BindingSynchronizeObject { get; set; }



        /// <summary>
        /// Provides a BindingList that
        /// can be bound to either a combobox or a datagridviewcombobox.
        /// This should typically be called from the Load event of the Form. Not from the Form.Show().
        /// Former is synchronous, latter asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static BindingList<LookupValue> GetLookupValueList<T>() where T : class,IEntityCollection,new() {
            return GetLookupValueList<T>(null);
        }
        /// <summary>
        /// Get LookupValue List
        /// This is generic method, which has an identifier based on the type of collection provided,
        /// the optional where clause, where the where clause is hashes to form the identifier.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"> Whether to use a seperate instance of the collection for each call.
        /// Typically used for lookup tables set-up specifically for a particular purpose and can not be shared </param>
        /// <returns></returns>
        public static BindingList<LookupValue> GetLookupValueList<T>(T collection) where T : class,IEntityCollection,new() {
            BindingList<LookupValue> result;
            // The identifier is computed from the caller's collection before a null is replaced
            // below. A null argument therefore keys on the bare type name, which is the prefix
            // Clear<T> matches on.
            string identifier = GetCollectionIdentifier(collection);
            // The load runs inside the lock, so concurrent first calls for the same key load only
            // once. While one load is in progress, every other generic lookup waits for it.
            lock (mSyncObject) {
                if (collection == null) {
                    collection = new T();
                }
                if (mLookupMap.ContainsKey(identifier)) {
                    result = mLookupMap[identifier];
                }
                else {
                    // Indexer assignment is used here rather than Add, so a duplicate key
                    // overwrites the entry instead of failing.
                    result = new BindingList<LookupValue>(collection.LoadLookupValuesList());
                    mLookupMap[identifier] = result;
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves a list from the server without caching it.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static BindingList<LookupValue> GetLookUpValueListFromServer<T>() where T : class,IEntityCollection,new() {
            // A new list is built on every call and is never stored. Insert and Clear do not
            // affect it.
            var collection = new T();
            return new BindingList<LookupValue>(collection.LoadLookupValuesList());
        }

        #region GetMediaServerBaseLookupList

        /// <summary>
        /// Gets the Media Server Base Lookup List with no filter.
        /// Wraps GetMediaServerBaseLookupList(MediaServerCollection) with a null collection.
        /// </summary>
        /// <returns>
        /// Returns a Media Server Base Lookup List
        /// </returns>
        BindingList<MediaServerBaseLookupValue> ILookupManagerEx.GetMediaServerBaseLookupList()
        {
            return GetMediaServerBaseLookupList();
        }

        /// <summary>
        /// Gets the Media Server Base Lookup List with no filter.
        /// Wraps GetMediaServerBaseLookupList(MediaServerCollection) with a null collection.
        /// </summary>
        /// <returns>
        /// Returns a Media Server Base Lookup List
        /// </returns>
        public static BindingList<MediaServerBaseLookupValue> GetMediaServerBaseLookupList()
        {
            return GetMediaServerBaseLookupList(null);
        }

        /// <summary>
        /// Gets the Media Server Base Lookup List with a filter of the Media Server Collection.
        /// </summary>
        /// <param name="aCollection">
        /// Filters the Media Server Collection - returns empty collection for a null value
        /// </param>
        /// <returns>
        /// Returns a Media Server Base Lookup List
        /// </returns>
        public static BindingList<MediaServerBaseLookupValue> GetMediaServerBaseLookupList(
                                                                                   MediaServerCollection aCollection)
        {
            BindingList<MediaServerBaseLookupValue> result;
            // The identifier is taken before the null substitution. For example,
            // GetMediaServerBaseLookupList(null) and an unfiltered MediaServerCollection share the
            // same key, because both give the bare type name.
            string identifier = GetCollectionIdentifier(aCollection);
            lock (mMediaServerBaseSyncObject)
            {
                if (aCollection == null)
                {
                    aCollection = new MediaServerCollection();
                }

                if (mMediaServerBaseLookupMap.ContainsKey(identifier))
                {
                    result = mMediaServerBaseLookupMap[identifier];
                }
                else
                {
                    result = new BindingList<MediaServerBaseLookupValue>(
                        aCollection.LoadMediaServerBaseLookupValuesList());
                    // Add is safe from duplicates here because the ContainsKey check and the Add
                    // both run under mMediaServerBaseSyncObject.
                    mMediaServerBaseLookupMap.Add(identifier, result);
                }
            }

            return result;
        }
        #endregion

        #region GetICP3300MediaServerLookupList

        /// <summary>
        /// Gets ICP3300 Media Server Lookup List
        /// </summary>
        /// <returns>
        /// Returns an ICP3300 Media Server Lookup List
        /// </returns>
        public static BindingList<ICP3300MediaServerLookupValue> GetICP3300MediaServerLookupList()
        {
            BindingList<ICP3300MediaServerLookupValue> result;
            // This is a lazy load under its own lock. After Clear or Reset sets the field to null,
            // the next call reloads it.
            lock (mIcp3300MediaServerSyncObject)
            {
                if (mIcp3300MediaServerLookupValues == null)
                {
                    MediaServerCollection aCollection = new MediaServerCollection();
                    mIcp3300MediaServerLookupValues =
                        new BindingList<ICP3300MediaServerLookupValue>(aCollection.LoadICP3300MediaServerLookupValuesList());
                }
                result = mIcp3300MediaServerLookupValues;
            }
            // The field is read inside the lock, so a Reset racing this call cannot make it
            // return null.
            return result;
        }
        #endregion

        #region GetCallator5000MediaServerLookupList

        /// <summary>
        /// Gets Callator 5000 Media Server Lookup List
        /// </summary>
        /// <returns>
        /// Returns an Callator 5000 Media Server Lookup List
        /// </returns>
        public static BindingList<Callator5000MediaServerLookupValue> GetCallator5000MediaServerLookupList()
        {
            BindingList<Callator5000MediaServerLookupValue> result;
            lock (mCallator5000MediaServerSyncObject)
            {
                if (mCallator5000MediaServerLookup == null)
                {
                    MediaServerCollection aCollection = new MediaServerCollection();
                    mCallator5000MediaServerLookup =
                        new BindingList<Callator5000MediaServerLookupValue>(aCollection.LoadCallator5000MediaServerLookupValuesList());
                }
                result = mCallator5000MediaServerLookup;
            }
            // The field is read inside the lock, so a Reset racing this call cannot make it
            // return null.
            return result;
        }
        #endregion

        #region GetQueueBaseLookupList

        /// <summary>
        /// Gets the Queue Base Lookup List with no filter.
        /// Wraps GetQueueBaseLookupList(QueueCollection) with a null collection.
        /// </summary>
        /// <returns>
        /// Returns a Queue Base Lookup List
        /// </returns>
        BindingList<QueueBaseLookupValue> ILookupManagerEx.GetQueueBaseLookupList()
        {
            return GetQueueBaseLookupList();
        }
        /// <summary>
        /// Gets the Queue Base Lookup List with no filter.
        /// Wraps GetQueueBaseLookupList(QueueCollection) with a null collection.
        /// </summary>
        /// <returns>
        /// Returns a Queue Base Lookup List
        /// </returns>
        public static BindingList<QueueBaseLookupValue> GetQueueBaseLookupList()
        {
            return GetQueueBaseLookupList(null);
        }

        /// <summary>
        /// Gets the Queue Base Lookup List with a filter of the Queue Collection.
        /// </summary>
        /// <param name="aCollection">
        /// Filters the Queue Collection - returns empty collection for a null value
        /// </param>
        /// <returns>
        /// Returns a Queue Base Lookup List
        /// </returns>
        public static BindingList<QueueBaseLookupValue> GetQueueBaseLookupList(QueueCollection aCollection) {
            BindingList<QueueBaseLookupValue> result;
            // The key is computed before the null substitution, so a null argument and an
            // unfiltered collection share one cached list.
            string identifier = GetCollectionIdentifier(aCollection);
            lock (mQueueBaseSyncObject) {
                if (aCollection == null) {
                    aCollection = new QueueCollection();
                }
                if (mQueueBaseLookupMap.ContainsKey(identifier))
                {
                    result = mQueueBaseLookupMap[identifier];
                }
                else
                {
                    result = new BindingList<QueueBaseLookupValue>(
                        aCollection.LoadQueueBaseLookupValuesList());
                    mQueueBaseLookupMap.Add(identifier, result);
                }
            }
            return result;
        }
        #endregion

        #region GetAreaBaseLookupList

        /// <summary>
        /// Gets the Area Code Base Lookup List with a filter of the Area Code City Collection.
        /// </summary>
        /// <param name="aCollection">
        /// Filters the Area Code City Collection
        /// Typical where clause should Province = 'AB',...
        /// </param>
        /// <returns>
        /// Returns an Area Base Lookup List of all Area Base Values
        /// </returns>
        public static BindingList<AreaBaseLookupValue> GetAreaBaseLookupList()
        {
            return GetAreaBaseLookupList(null);
        }
        public static BindingList<AreaBaseLookupValue> GetAreaBaseLookupList(AreaCityCodeCollection aCollection) {
            BindingList<AreaBaseLookupValue> result;
            // The key is computed before the null substitution, so a null argument and an
            // unfiltered collection share one cached list.
            string identifier = GetCollectionIdentifier(aCollection);
            lock (mAreaBaseSyncObject) {
                if (aCollection == null) {
                    aCollection = new AreaCityCodeCollection();
                }
                if (mAreaBaseLookupMap.ContainsKey(identifier))
                {
                    result = mAreaBaseLookupMap[identifier];
                }
                else
                {
                    result = new BindingList<AreaBaseLookupValue>(
                        aCollection.LoadAreaBaseLookupValuesList());
                    mAreaBaseLookupMap.Add(identifier, result);
                }
            }
            return result;
        }
        #endregion

        #region GetPromptMemberCustomLookupList

        /// <summary>
        /// Gets the Prompt Member Custom Lookup List with no filter.
        /// Wraps GetPromptMemberCustomLookupList(PromptMemberCollection) with a null collection.
        /// </summary>
        /// <returns>
        /// Returns a Prompt Member Custom Lookup List
        /// </returns>
        public static BindingList<PromptMemberLookupValue> GetPromptMemberCustomLookupList()
        {
            return GetPromptMemberCustomLookupList(null);
        }

        /// <summary>
        /// Gets the Prompt Member Custom Lookup List with a filter of the PromptMember Collection.
        /// </summary>
        /// <param name="aCollection">
        /// Filters the Prompt Member Collection - returns empty collection for a null value
        /// </param>
        /// <returns>
        /// Returns a Prompt Member Custom Lookup List
        /// </returns>
        public static BindingList<PromptMemberLookupValue> GetPromptMemberCustomLookupList(
                                                                        PromptMemberCollection aCollection)
        {
            BindingList<PromptMemberLookupValue> result;
            // The key is computed before the null substitution, so a null argument and an
            // unfiltered collection share one cached list.
            string identifier = GetCollectionIdentifier(aCollection);
            lock (mPromptMemberSyncObject)
            {
                if (aCollection == null)
                {
                    aCollection = new PromptMemberCollection();
                }
                if (mPromptMemberLookupMap.ContainsKey(identifier))
                {
                    result = mPromptMemberLookupMap[identifier];
                }
                else
                {
                    result = new BindingList<PromptMemberLookupValue>(
                        aCollection.LoadPromptMemberLookupValuesList());
                    mPromptMemberLookupMap.Add(identifier, result);
                }
            }
            return result;
        }
        #endregion

        public static void InsertLookupValue<T>(LookupValue value) where T : class,IEntityCollection,new() {
            InsertLookupValue<T>(null, value, true);
        }
        public static void InsertLookupValue<T>(LookupValue value, bool raiseListChangedEvents) where T : class,IEntityCollection,new() {
            InsertLookupValue<T>(null, value, raiseListChangedEvents);
        }
        public static void InsertLookupValue<T>(T collection, LookupValue value, bool raiseListChangedEvents)
                                            where T : class , IEntityCollection, new()
        {
            // This loads and caches the list if it is absent, so the insert always targets the
            // shared cached instance for this key.
            var list = GetLookupValueList(collection);
            if (list == null) {
                throw new ArgumentNullException(
                    "Collection is null. " +
                    "There is no collection stored in the lookup map for this type",
                    (Exception)null
                    );
            }
            // The previous RaiseListChangedEvents value is restored after the add. Passing false
            // adds the value without notifying bound controls.
            MethodInvoker invoker = delegate()
            {
                bool currentState = list.RaiseListChangedEvents;
                list.RaiseListChangedEvents = raiseListChangedEvents;
                list.Add(value);
                list.RaiseListChangedEvents = currentState;
            };

            // When a synchronize object is set and the caller is off its thread, the add is
            // marshalled there without waiting. The list may therefore not contain the value yet
            // when this method returns.
            if (BindingSynchronizeObject != null && (BindingSynchronizeObject.InvokeRequired))
            {
                BindingSynchronizeObject.BeginInvoke(invoker, new object[] { collection, value, raiseListChangedEvents });
            }
            else
            {
                // With no synchronize object set, the add runs on the calling thread.
                invoker();
            }
        }


        /// <summary>
        /// Clears the lookups list based on the type passed in
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static void Clear<T>() where T : class, IEntityCollection, new() {
            // First get the identifier for this
            string identifier = GetCollectionIdentifier<T>(null);
            // A prefix match removes the unfiltered entry and every filtered entry for T, whose
            // keys are "TypeName+filter". It can also remove keys of other types whose names begin
            // with the same text.
            lock (mSyncObject) {
                foreach (string key in mLookupMap.Keys.Where(key => key.StartsWith(identifier))) {
                    mLookupMap.RemoveSafe(key);
                }
            }


            // The typed caches are cleared only for these collection types.
            // Clear<AreaCityCodeCollection> therefore leaves mAreaBaseLookupMap untouched.
            if (typeof(T) == typeof(MediaServerCollection))
            {
                lock (mMediaServerBaseSyncObject)
                {
                    // Every filtered media server list is dropped along with the two single lists
                    // below.
                    mMediaServerBaseLookupMap.Clear();
                }

                lock (mIcp3300MediaServerSyncObject)
                {
                    mIcp3300MediaServerLookupValues = null;
                }

                lock (mCallator5000MediaServerSyncObject)
                {
                    mCallator5000MediaServerLookup = null;
                }
            }
            else if (typeof(T) == typeof(QueueCollection))
            {
                lock (mQueueBaseSyncObject)
                {
                    mQueueBaseLookupMap.Clear();
                }
            }
            else if (typeof(T) == typeof(PromptMemberCollection))
            {
                lock (mPromptMemberSyncObject)
                {
                    mPromptMemberLookupMap.Clear();
                }
            }
        }
        /// <summary>
        /// Each cache is cleared under its own lock, one at a time, so no two locks are ever held
        /// together. mAreaBaseLookupMap is not cleared here.
        /// </summary>
        public static void Reset() {
            lock (mSyncObject) {
                mLookupMap.Clear();
            }

            lock (mMediaServerBaseSyncObject)
            {
                mMediaServerBaseLookupMap.Clear();
            }

            lock (mQueueBaseSyncObject)
            {
                mQueueBaseLookupMap.Clear();
            }

            lock (mIcp3300MediaServerSyncObject)
            {
                mIcp3300MediaServerLookupValues = null;
            }

            lock (mCallator5000MediaServerSyncObject)
            {
                mCallator5000MediaServerLookup = null;
            }

            lock (mPromptMemberSyncObject)
            {
                mPromptMemberLookupMap.Clear();
            }
        }
        /// <summary>
        /// The result is the full type name, with "+" and the SQL filter appended only when the
        /// filter is non-empty. A collection with no where infos therefore keys the same as null.
        /// </summary>
        private static string GetCollectionIdentifier<T>(T collection) where T: class, IEntityCollection , new() {
            var identifier = typeof(T).ToString();
            if (collection != null) {
                string whereClauseFilter = DataProviderUtil.CreateFilterExpressionFrom(collection.GetWhereInfos(), ExpressionType.Sql);
                if(!string.IsNullOrEmpty(whereClauseFilter)) {
                    identifier = identifier + "+" + whereClauseFilter;
                }
            }
            return identifier;
        }
    }
}
