using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.IQInterfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
    /// <summary>
    /// The Sync List Class.
    /// This is a class that adds synchronization to .NET <code>List</code> object.
    /// </summary>
    /// <typeparam name="T">Parameter to define the class of the <code>List</code> objects.</typeparam>
    public class SyncList<T> : ISyncList<T> where T : class
    {

        #region Definition

        /// <summary>
        /// Local instance of the object List
        /// </summary>
        protected List<T> m_internalList;

        /// <summary>
        /// Allows to get the <code>SyncList</code> <code>List</code> of objects.
        /// </summary>
        public List<T> List
        {
            // Returns a copy, so callers may enumerate or change it without affecting the list;
            // the copy is taken under the lock.
            get { lock (m_syncLockObjectList) { return new List<T>(m_internalList); } }
        }

        /// <summary>
        ///  Allows to search in the <code>SyncList</code> object for a determined index.
        /// </summary>
        /// <param name="index">The index of the object in the list.</param>
        /// <returns><code>T</code> object in specified location.</returns>
        public T this[int index]
        {
            // Indexer takes the lock but does not enforce the no-duplicate and no-null rules of
            // Add.
            set { lock (m_syncLockObjectList) { m_internalList[index] = value; } }
            get { lock (m_syncLockObjectList) { return m_internalList[index]; } }
        }

        /// <summary>
        /// Thread locker
        /// </summary>
        protected object m_syncLockObjectList = new object();

        #endregion

        #region Methods

        /// <summary>
        /// The <code>SyncList</code> main constructor.
        /// </summary>
        public SyncList()
        {
            this.m_internalList = new List<T>();
        }

        /// <summary>
        /// This metod allows to add an instance of <code>T</code> object in the internal <code>List</code>. If the object already exists in the list it is ignored.
        /// </summary>
        /// <param name="obj">Object <code>T</code> to be added.</param>
        /// <returns>Returns true if the value was added.</returns>
        public virtual bool Add(T obj)
        {
            bool idAdded = false;
            try
            {
                lock (m_syncLockObjectList)
                {
                    if (obj != null)
                    {
                        // Contains uses Equals, so the list keeps at most one of any equal
                        // objects; this check is linear in list size.
                        if (this.m_internalList.Contains(obj) == false)
                        {
                            this.m_internalList.Add(obj);
                            idAdded = true;
                        }
                        else
                        {
                            Logger.Log(Framework.Common.Logging.Level.Verbose, "Object [{0}] already exists. Not added.", obj.ToString());
                        }
                    }
                    else
                    {
                        Logger.Log(Framework.Common.Logging.Level.Info, "Object was <null>. Not added.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return idAdded;

        }

        /// <summary>
        /// This methods allows to add a <code>List</code> of objects and invokes the <code>Add(T obj)</code> methods.
        /// </summary>
        /// <param name="objectList"><code>List</code> of objects to be added to the <code>List</code>.</param>
        public void Add(List<T> objectList)
        {
            try
            {
                if (objectList != null)
                {
                    foreach (T obj in objectList)
                    {
                        Add(obj);
                    }
                }
                else
                {
                    Logger.Log(Framework.Common.Logging.Level.Error, "objectList was <null>. objects not added.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// This method leaves the <code>List</code> unchanged.
        /// </summary>
        /// <param name="objectList"><code>T</code> object to be set.</param>
        public void Set(List<T> objectList)
        {
        }

        /// <summary>
        /// This mehod allows to remove one instance of an object.
        /// </summary>
        /// <param name="obj">Object of <code>T</code> to be removed.</param>
        /// <returns>Returns true if the object was removed.</returns>
        public virtual bool Remove(T obj)
        {
            bool isRemoved = false;
            try
            {
                lock (this.m_syncLockObjectList)
                {
                    if (this.m_internalList.Contains(obj))
                    {
                        isRemoved = this.m_internalList.Remove(obj);
                    }
                    else
                    {
                        // A null obj reaches here and its ToString throws; the catch logs it and
                        // false is returned.
                        Logger.Log(Framework.Common.Logging.Level.Warning, "FAILED to remove object [{0}]: This object is not part of the list.", obj.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return isRemoved;
        }

        /// <summary>
        /// This method allows to remove a <code>List</code> of objects.
        /// </summary>
        /// <param name="objectList"><code>List</code> of objects to be removed.</param>
        public void Remove(List<T> objectList)
        {
            try
            {
                if (objectList != null)
                {
                    foreach (T obj in objectList)
                    {
                        Remove(obj);
                    }
                }
                else
                {
                    Logger.Log(Framework.Common.Logging.Level.Error, "objectList was <null>. objects not added.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// This method allows simple dispose of the <code>List</code> 
        /// </summary>
        public void Remove()
        {
            // Removes through a snapshot copy, one element at a time, so the original list is not
            // modified during its own enumeration.
            Remove(List);
        }

        /// <summary>
        /// This method verifies if an <code>T</code> object exists in the current <code>List</code>.
        /// </summary>
        /// <param name="obj">Object of <code>T</code> to be verifyed.</param>
        /// <returns>Returns true if the item exists in the <code>List</code>.</returns>
        public bool Contains(T obj)
        {
            bool retVal = false;

            lock (m_syncLockObjectList)
            {
                retVal = this.m_internalList.Contains(obj);
            }

            return retVal;
        }

        /// <summary>
        /// This method allows to get a <code>T</code> object by its index.
        /// </summary>
        /// <param name="index">The index of the object to be retrieved.</param>
        /// <returns>Returns the desired <code>T</code> object.</returns>
        public T Get(int index)
        {
            T retRec = null;

            try
            {
                lock (m_syncLockObjectList)
                {
                    // Out-of-range high indexes return null; a negative index throws and is
                    // logged, also returning null.
                    if (this.m_internalList.Count > index)
                    {
                        retRec = this.m_internalList[index];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return retRec;
        }
        /// <summary>
        /// Clear the list
        /// </summary>
        public void Clear()
        {
            try
            {
                lock (m_syncLockObjectList)
                {
                    this.m_internalList.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #endregion
    }

}
