/*
 * Declares MonitorSubscription-typed counterparts of the non-generic collection, enumerator and
 * list interfaces.
 */
#pragma warning disable 1591

namespace jaltaRen.Realtime
{
  public interface IMonitorSubscriptionCollection : System.Collections.ICollection
  {
    int Count { get; }
		
    bool IsSynchronized { get; }

    object SyncRoot { get; }
		
    void CopyTo(MonitorSubscription[] array, int arrayIndex);

    /// <summary>
    /// Differs from IEnumerable.GetEnumerator only in return type, so implementers must implement
    /// one of them explicitly.
    /// </summary>
    IMonitorSubscriptionEnumerator GetEnumerator();
  }

  public interface IMonitorSubscriptionEnumerator : System.Collections.IEnumerator
  {
    MonitorSubscription Current { get; }

    bool MoveNext();

    void Reset();
  }


  public interface IMonitorSubscriptionList : IMonitorSubscriptionCollection
  {
    bool IsFixedSize { get; }

    bool IsReadOnly { get; }

    MonitorSubscription this[int index] { get; set; }

    /// <summary>
    /// Returns an int like IList.Add, which gives the position of the added item.
    /// </summary>
    int Add(MonitorSubscription value);

    void Clear();

    bool Contains(MonitorSubscription value);

    int IndexOf(MonitorSubscription value);

    void Insert(int index, MonitorSubscription value);

    void Remove(MonitorSubscription value);

    void RemoveAt(int index);
  }
}
