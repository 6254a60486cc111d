using System;
using System.Collections;

namespace jaltaRen.Utilities.Collections
{
    /// <summary>
    /// A set kept as the keys of a dictionary that the subclass supplies (a Hashtable, a
    /// SortedList, ...); the values are one shared placeholder. Union, Intersect, Minus and
    /// ExclusiveOr leave both sets unchanged and return a new set of this set's type.
    /// </summary>
    [Serializable]
    public abstract class DictionarySet : ISet
    {
        private static readonly object sPlaceholder = new object();

        protected IDictionary InternalDictionary;

        public ISet Union(ISet a)
        {
            ISet lResult = (ISet)Clone();
            if (a != null)
                lResult.AddAll(a);
            return lResult;
        }

        public ISet Intersect(ISet a)
        {
            ISet lResult = (ISet)Clone();
            lResult.RetainAll(a ?? (ICollection)new object[0]);
            return lResult;
        }

        public ISet Minus(ISet a)
        {
            ISet lResult = (ISet)Clone();
            if (a != null)
                lResult.RemoveAll(a);
            return lResult;
        }

        public ISet ExclusiveOr(ISet a)
        {
            ISet lResult = Union(a);
            if (a != null)
                lResult.RemoveAll(Intersect(a));
            return lResult;
        }

        public bool Contains(object o)
        {
            return InternalDictionary.Contains(o);
        }

        public bool ContainsAll(ICollection c)
        {
            foreach (object lItem in c)
            {
                if (!Contains(lItem))
                    return false;
            }
            return true;
        }

        public bool IsEmpty
        {
            get { return InternalDictionary.Count == 0; }
        }

        public bool Add(object o)
        {
            if (InternalDictionary.Contains(o))
                return false;
            InternalDictionary.Add(o, sPlaceholder);
            return true;
        }

        public bool AddAll(ICollection c)
        {
            bool lChanged = false;
            foreach (object lItem in c)
                lChanged |= Add(lItem);
            return lChanged;
        }

        public bool Remove(object o)
        {
            bool lContained = Contains(o);
            InternalDictionary.Remove(o);
            return lContained;
        }

        public bool RemoveAll(ICollection c)
        {
            bool lChanged = false;
            foreach (object lItem in c)
                lChanged |= Remove(lItem);
            return lChanged;
        }

        public bool RetainAll(ICollection c)
        {
            var lKeep = new Hashtable();
            foreach (object lItem in c)
                lKeep[lItem] = sPlaceholder;

            var lRemove = new ArrayList();
            foreach (object lItem in InternalDictionary.Keys)
            {
                if (!lKeep.Contains(lItem))
                    lRemove.Add(lItem);
            }

            return RemoveAll(lRemove);
        }

        public void Clear()
        {
            InternalDictionary.Clear();
        }

        /// <summary>
        /// A new set of the same type, through its parameterless constructor, with the same items.
        /// </summary>
        public virtual object Clone()
        {
            var lClone = (DictionarySet)Activator.CreateInstance(GetType());
            lClone.AddAll(this);
            return lClone;
        }

        public int Count
        {
            get { return InternalDictionary.Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return InternalDictionary.SyncRoot; }
        }

        public void CopyTo(Array array, int index)
        {
            InternalDictionary.Keys.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return InternalDictionary.Keys.GetEnumerator();
        }
    }
}
