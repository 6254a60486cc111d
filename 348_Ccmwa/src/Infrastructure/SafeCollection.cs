/*
 * Thread-safe, set-like collection backed by a ConcurrentDictionary whose keys are the items and
 * whose values are ignored, so duplicates collapse to one entry and no order is kept.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Ccmwa.Infrastructure
{
  /// <summary>
  /// Provides an implementation of concurrent collection, by holding a reference to a concurrent dictionary.
  /// </summary>
  public class SafeCollection<T> : ICollection<T>
  {
    private readonly ConcurrentDictionary<T, bool> _inner = new ConcurrentDictionary<T, bool>();

    public void Add(T item)
    {
      // TryAdd ignores an item already present, so adding a duplicate leaves Count unchanged.
      _inner.TryAdd(item, true);
    }

    public void Clear()
    {
      _inner.Clear();
    }

    public bool Contains(T item)
    {
      return _inner.ContainsKey(item);
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
      _inner.Keys.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return _inner.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool Remove(T item)
    {
      bool result;
      return _inner.TryRemove(item, out result);
    }

    public IEnumerator<T> GetEnumerator()
    {
      // Keys is a snapshot, so enumeration sees the items at that moment and doesn't throw when
      // other threads change the collection.
      return _inner.Keys.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
