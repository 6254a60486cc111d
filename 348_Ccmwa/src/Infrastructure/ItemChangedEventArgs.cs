using System;

namespace Ccmwa.Infrastructure
{
  /// <summary>Event class for ItemChanged operations</summary>
  /// <typeparam name="T">The type of the item being referenced</typeparam>
  public class ItemChangedEventArgs<T> :EventArgs
  {
     #region [ Properties  ] 

    /// <summary>The type of the change to be reported</summary>
    public ChangeType ChangeType { get; set; }

    /// <summary>The item being referenced when the event occurs</summary>
    public T Item { get; set; }

    #endregion [ Properties ]

  }//end class
}//end namespace
