using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.IQInterfaces;

namespace jaltaRen.IQFramework
{
    /// <summary>
    /// The Sync Hash Class.
    /// This is a class that adds synchronization to the .NET <code>Dictionary</code> object.
    /// </summary>
    /// <typeparam name="K">Parameter to define the class of the <code>Key</code> in the <code>Hash</code>.</typeparam>
    /// <typeparam name="T">Parameter to define the class of the <code>Value</code> in the <code>Hash</code>.</typeparam>
    public class SyncHash<K, T> : ISyncHash<K, T> where K : class where T : class
    {
        #region Definition

        /// <summary>
        /// Internal variables
        /// </summary>
        protected Dictionary<K, T> m_internalHash;

        /// <summary>
        /// This property returns a <code>Dictionary</code> copy of the current <code>Hash</code>
        /// </summary>
        public Dictionary<K, T> Hash
        {
            // Returns a snapshot copy, so enumerating it is unaffected by later changes to the
            // hash.
            get
            {
                lock (m_syncLockObjectList)
                {
                    return new Dictionary<K, T>(m_internalHash);
                }
            }
        }

        /// <summary>
        /// This property allows system processes to search the TValue <code>List</code> by its TKey. 
        /// </summary>
        /// <param name="key">TKey to retrieve the object</param>
        /// <returns><code>object</code> in specified location.</returns>
        public T this[K key]
        {
            // Indexer getter does not take the lock, and it throws for a missing key unlike
            // GetObject.
            get { return m_internalHash[key]; }
            set
            {
                lock (m_syncLockObjectList)
                {
                    m_internalHash[key] = value;
                }
            }
        }

        /// <summary>
        /// This property conceders a determined <code>Hash</code> by its <code>Value</code>.
        /// </summary>
        public Dictionary<K, T>.ValueCollection Values
        {
            get
            {
                lock (m_syncLockObjectList)
                {
                    // The lock only covers fetching the live collection; enumerating it later is
                    // unsynchronised and fails if the hash changes meanwhile.
                    return m_internalHash.Values;
                }
            }
        }

        /// <summary>
        /// This property conceders a determined <code>Hash</code> by its <code>Key</code>.
        /// </summary>
        public Dictionary<K, T>.KeyCollection Keys
        {
            get
            {
                lock (m_syncLockObjectList)
                {
                    return m_internalHash.Keys;
                }
            }
        }

        /// <summary>
        /// This property represents the number of <code>Hash Objects</code> in the current <code>SyncHash</code> instance.
        /// </summary>
        public int Count
        {
            get
            {
                lock (m_syncLockObjectList)
                {
                    return m_internalHash.Count;
                }
            }
        }

        /// <summary>
        /// Lock object
        /// </summary>
        protected object m_syncLockObjectList = new object();
        /// <summary>
        /// The mutex
        /// </summary>
        protected Mutex m_mutex = new Mutex(false);

        #endregion

        #region Methods

        /// <summary>
        /// Sync constructor.
        /// Initializes a new <code>Dictionary</code> <code>Hash</code>
        /// </summary>
        public SyncHash()
        {
            m_internalHash = new Dictionary<K, T>();
        }

        /// <summary>
        /// This mehod allows to add an instance of <code>TValue</code> in the <code>Hash</code>.
        /// If the object doesen't exists it is simple added. If the <code>TKey</code> is already in the <code>List</code> the object is ignored.
        /// </summary>
        /// <param name="key">TKey of the <code>TValue</code></param>
        /// <param name="obj">instance of <code>TValue</code> defined in the hash</param>
        /// <returns>Returns true if the object was added.</returns>
        public virtual bool Add(K key, T obj)
        {
            // Null values and existing keys are rejected and logged; a null key throws inside
            // Dictionary and is logged by the catch, returning false.
            bool res = false;
            try
            {
                lock (m_syncLockObjectList)
                {
                    if (obj != null)
                    {
                        if (m_internalHash.ContainsKey(key) == false)
                        {
                            m_internalHash.Add(key, obj);
                            Logger.Log(Framework.Common.Logging.Level.Verbose, "Object [{0}] added to object hash.", obj.ToString());
                            res = true;
                        }
                        else
                        {
                            Logger.Log(Framework.Common.Logging.Level.Verbose, "Object [{0}] already exists. Not added.", obj.ToString());
                        }
                    }
                    else
                    {
                        Logger.Log(Framework.Common.Logging.Level.Warning, "Object was <null>. Not added.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return res;


        }

        /// <summary>
        /// This methods allows to fill the entire <code>Hash</code>. It iterates over all the <code>TKeys</code> passed and invokes the <code>Add </code>method.
        /// </summary>
        /// <param name="objectList"><code>Dictionary</code> of <code>TKey - TValue</code></param>
        public void Add(Dictionary<K, T> objectList)
        {
            try
            {
                if (objectList != null)
                {
                    foreach (K key in objectList.Keys)
                    {
                        // Each entry takes the lock separately, so the batch is not atomic; other
                        // threads may interleave.
                        Add(key, objectList[key]);
                    }
                }
                else
                {
                    Logger.Log(Framework.Common.Logging.Level.Info, "objectList was <null>. objects not added.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// This method allows to set the hole <code>Dictionary</code> to the instance of <code>SyncHash</code>.
        /// </summary>
        /// <param name="objectList"><code>Dictionary</code> instance to be set as internal <code>Dictionary</code> in the <code>SyncHash</code> instance.</param>
        public void Set(Dictionary<K, T> objectList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This method removes an item from the <code>SyncHash</code> by its key.
        /// </summary>
        /// <param name="key"><code>TKey</code> of the object to be removed.</param>
        /// <returns>True if the object was removed.</returns>
        public virtual bool Remove(K key)
        {
            // Removal methods and Remove() take the same lock as Add.
            lock (m_syncLockObjectList)
            {
                return m_internalHash.Remove(key);
            }
        }

        /// <summary>
        /// This method removes an item from the <code>SyncHash</code> by its <code>Value</code>.
        /// </summary>
        /// <param name="obj"><code>TValue</code> of the object to be removed.</param>
        /// <returns>True if the object was removed.</returns>
        public virtual bool Remove(T obj)
        {
            bool retFlag = false;
            K delKey = null;
            
            lock (m_syncLockObjectList)
            {
                foreach (KeyValuePair<K, T> res in m_internalHash)
                {
                    // Reference comparison, since T is only constrained to class; the last matching
                    // entry found is the one removed.
                    if (res.Value == obj)
                        delKey= res.Key;
                }
                if (delKey != null)
                    retFlag = Remove(delKey);
            }

            return retFlag;
        }

        /// <summary>
        /// This method allows to remove a list of objects.
        /// </summary>
        /// <param name="objectList"><code>List</code> of objects to be removed.</param>
        public void Remove(List<T> objectList)
        {
            foreach (T obj in objectList)
            {
                Remove(obj);
            }
        }

        /// <summary>
        /// This method allows to remove a <code>List</code> of objects.
        /// </summary>
        /// <param name="keyList">The list of <code>Keys</code> to be removed.</param>
        public void Remove(List<K> keyList)
        {
            foreach (K key in keyList)
            {
                Remove(key);
            }
        }

        /// <summary>
        /// This method allows to remove a <code>List</code> of objects.
        /// </summary>
        /// <param name="objectList"><code>List</code> of objects to be removed.</param>
        public void Remove(Dictionary<K, T> objectList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This method allows simple dispose of the <code>Dictionary</code> 
        /// </summary>
        public void Remove()
        {
            lock (m_syncLockObjectList)
            {
                m_internalHash.Clear();
            }
        }

        /// <summary>
        /// This method allows to get a determined object specified by its <code>Key</code>.
        /// </summary>
        /// <param name="key"><code>TKey</code> to specify the desired object.</param>
        /// <returns>A determined <code>object</code></returns>
        public T GetObject(K key)
        {
            T obj = null;
            try
            {
                lock (m_syncLockObjectList)
                {
                    if (m_internalHash.ContainsKey(key))
                    {
                        obj = m_internalHash[key];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return obj;
        }

        /// <summary>
        /// This method verifies if the <code>TKey</code> already exists in the internal <code>List</code> of the instance.
        /// </summary>
        /// <param name="key"><code>TKey</code> to check if already exists.</param>
        /// <returns>True if the <code>TKey</code> already exists.</returns>
        public bool ContainsKey(K key)
        {
            bool retVal = false;
            try
            {
                lock (m_syncLockObjectList)
                {
                    retVal = m_internalHash.ContainsKey(key);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retVal;
        }

        /// <summary>
        /// This method the presence of a determined value in the internal <code>List</code> of the instance.
        /// </summary>
        /// <param name="value"><code>TValue</code> to check if already exists.</param>
        /// <returns>True if the <code>TValue</code> already exists.</returns>
        public bool ContainsValue(T value)
        {
            bool retVal = false;
            try
            {
                lock (m_syncLockObjectList)
                {
                    retVal = m_internalHash.ContainsValue(value);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Acquire the thread lock
        /// </summary>
        public void AcquireLock()
        {
            // Mutex ownership is per thread: ReleaseLock must run on the thread that acquired it
            // or ReleaseMutex throws.
            this.m_mutex.WaitOne();
        }

        /// <summary>
        /// Release the thread lock
        /// </summary>
        public void ReleaseLock()
        {
            this.m_mutex.ReleaseMutex();
        }

        #endregion

    }
}
