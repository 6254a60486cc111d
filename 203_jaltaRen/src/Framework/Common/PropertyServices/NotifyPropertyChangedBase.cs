using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace jaltaRen.Framework.Common.PropertyServices
{
  /// <summary>
  /// Provides base functionality for PropertyChanged notifications.
  /// </summary>
  public class NotifyPropertyChangedBase : INotifyPropertyChanged
  {
    /// <summary>
    /// Suspends property changes.
    /// </summary>
    private bool mSuspendPropertyChanges;

    /// <summary>
    /// Number of suspension holders that are currently open.
    /// </summary>
    private int mSuspendCount;

    /// <summary>
    /// holds any property changes while the NotifyPropertyChangedBase object is suspended.
    /// </summary>
    private readonly List<PropertyChangedEventArgs> mChangesWhileSuspended = new List<PropertyChangedEventArgs>();

    /// <summary>
    /// Raised when a property is changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #region Public Help Methods
    /// <summary>
    /// Sets the value of a given property to a new value, and raises a event to notify any subscribers of the change.
    /// </summary>
    /// <param name="aProperty">The property to change the value of.</param>
    /// <param name="aNewValue">the value to set the property to.</param>
    /// <param name="aPropertyNames">
    /// names of any additional properties to raise a 
    /// PropertyChanged event about as a result of the change (such as a aginaged count).
    /// </param>
    /// <typeparam name="T">The type that the property is.</typeparam>
    protected void SetPropertyValue<T>(ref T aProperty, T aNewValue, params string[] aPropertyNames)
    {
      // The static Equals handles null and uses the type's own Equals. No event is raised when the
      // value is unchanged.
      if (!Equals(aProperty, aNewValue))
      {
        aProperty = aNewValue;
        // Only the names passed in are raised, so the caller must include the property's own name.
        // With no names the field is set silently.
        RaisePropertyChanged(aPropertyNames);
      }
    }

    /// <summary>
    /// Sets the value of a given property as above, naming the property by an expression such as () => Name.
    /// </summary>
    protected void SetPropertyValue<T>(ref T aProperty, T aNewValue, System.Linq.Expressions.Expression<Func<T>> aPropertyExpression)
    {
      SetPropertyValue(ref aProperty, aNewValue, ((System.Linq.Expressions.MemberExpression)aPropertyExpression.Body).Member.Name);
    }

    /// <summary>
    /// Raises the PropertyChanged event.
    /// </summary>
    /// <param name="aPropertyNames">The name of the property that has been changed.</param>
    protected void RaisePropertyChanged(params string[] aPropertyNames)
    {
      // An explicit null array raises and queues nothing.
      if (aPropertyNames != null)
      {
        // Select is lazy, so the args are created when AddRange or the raise loop enumerates them.
        IEnumerable<PropertyChangedEventArgs> changedEventArgs =
            aPropertyNames.Select(aPropertyName => new PropertyChangedEventArgs(aPropertyName));

        // Changes are queued, not merged. A name changed twice while suspended is raised twice on
        // resume, in the original order.
        if (SuspendPropertyChanges)
        {
          // Append changed event args to list of change events that were trigger while suspended
          mChangesWhileSuspended.AddRange(changedEventArgs);
          return;
        }

        ForceRaisePropertiesChanged(changedEventArgs);
      }
    }

    /// <summary>
    /// Suspends the change notifications to the PropertyChanged event.
    /// </summary>
    /// <returns>An object which can be disposed to reset the suspension.</returns>
    protected IDisposable SuspendChangeNotifications()
    {
      // Suspension starts immediately. Dispose the holder, for example in a using block, to resume
      // and flush the queue.
      return new SuspensionHolder(this);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Gets or sets whether this objects property changes will be suspended.
    /// </summary>
    private bool SuspendPropertyChanges
    {
      get
      {
        return mSuspendPropertyChanges;
      }
      set
      {
        // Open holders are counted. Only disposing the last open holder resumes and flushes.
        mSuspendCount += value ? 1 : -1;
        mSuspendPropertyChanges = mSuspendCount > 0;
        if (!mSuspendPropertyChanges)
        {
          // The queue is raised before it is cleared. Without subscribers, queued changes are
          // simply discarded.
          ForceRaisePropertiesChanged(mChangesWhileSuspended);
          mChangesWhileSuspended.Clear();
        }
      }
    }

    /// <summary>
    /// Forces raising of PropertyChanged event, for all provided property names.
    /// </summary>
    /// <param name="aChangedProperties">List of PropertyChangedEventArgs to evaulate when raising property change event.</param>
    private void ForceRaisePropertiesChanged(
        IEnumerable<PropertyChangedEventArgs> aChangedProperties)
    {
      if (PropertyChanged != null)
      {
        foreach (PropertyChangedEventArgs property in aChangedProperties)
        {
          PropertyChanged(this, property);
        }
      }
    }
    #endregion

    /// <summary>
    /// Represents a token for NotifyPropertyChangedBase change suspensions.  When disposed, will cause
    /// the parent object to switch back to full property change notification.
    /// </summary>
    private class SuspensionHolder : IDisposable
    {
      /// <summary>
      /// The object which SuspendChangeNotifications was called on.
      /// </summary>
      private readonly NotifyPropertyChangedBase mSuspendedPropertyHolder;

      /// <summary>
      /// Whether this holder has already been disposed.
      /// </summary>
      private bool mDisposed;

      /// <summary>
      /// Initializes a new instance of the SuspensionHolder class.
      /// </summary>
      /// <param name="aSuspendedPropertyHolder">The object to holds suspension state through use of the SuspensionHolder.</param>
      public SuspensionHolder(NotifyPropertyChangedBase aSuspendedPropertyHolder)
      {
        mSuspendedPropertyHolder = aSuspendedPropertyHolder;
        // Suspension starts in the constructor, so it is active as soon as the holder is returned.
        mSuspendedPropertyHolder.SuspendPropertyChanges = true;
      }

      /// <summary>
      /// Disposes the SuspensionHolder.  Turns off property change suspension on NotifyPropertyChangedBase.
      /// </summary>
      public void Dispose()
      {
        // A second Dispose does nothing.
        if (mDisposed)
        {
          return;
        }

        mDisposed = true;
        mSuspendedPropertyHolder.SuspendPropertyChanges = false;
      }
    }
  }
}
