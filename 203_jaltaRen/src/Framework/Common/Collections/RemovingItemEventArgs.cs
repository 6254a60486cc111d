using System;

namespace jaltaRen.Framework.Common.Collections
{
  /// <summary>
  ///   Event args containing a reference to the item being removed from the list.
  /// </summary>
  public class RemovingItemEventArgs : EventArgs
  {
    /// <summary>
    /// Set only in the constructor and never checked for null, so handlers may receive null.
    /// </summary>
    private object _removingItem;

    /// <summary>
    ///   Instance of the object being removed.
    /// </summary>
    public object RemovingItem
    {
      get { return this._removingItem; }
    }

    /// <summary>
    ///   Creates this event argument containing the removed object.
    /// </summary>
    /// <param name="removingItem">Instance of the object being removed</param>
    public RemovingItemEventArgs(object removingItem)
    {
      this._removingItem = removingItem;
    }
  }
}
