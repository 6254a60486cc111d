/*
 * Keeps an entity collection in step with a separate observable basis collection by rebuilding its
 * criteria from the basis. CreateFrom snapshots the basis, runs the transformation, loads the
 * result and hands it to the constructor, which then subscribes to the basis events. From then on,
 * any structural change to the basis or any property change on one of its items reruns the stored
 * transformation over a fresh snapshot and signals a reset. Dispose releases the base first and
 * then detaches both basis handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Notifications
{
  internal class CascadingObservableEntityCollection<TCollection, TEntity, TBasis> : ObservableEntityCollection<TCollection, TEntity>
      where TCollection : EntityCollection<TCollection, TEntity>, new()
      where TEntity : Entity<TEntity>
      where TBasis : INotifyPropertyChanged
  {

    #region Fields (1) 

    private readonly IObservableCollection<TBasis> mBasisCollectionObservable;

    #endregion Fields 

    #region Constructors (1) 

    /// <summary>
    /// Private because the criteria must already be loaded when they reach the base constructor,
    /// which reads them as the initial items; CreateFrom guarantees that order.
    /// </summary>
    private CascadingObservableEntityCollection(TCollection collectionCriteriaToObserve,
        IObservableCollection<TBasis> basisCollectionObservable, Func<IEnumerable<TBasis>, TCollection> transformation, SynchronizationContext context)
        : base(collectionCriteriaToObserve, context)
    {
      mBasisCollectionObservable = basisCollectionObservable;
      mTransformation = transformation;
      // These subscriptions hold a reference to this object from the basis collection until
      // Dispose removes them.
      mBasisCollectionObservable.CollectionChanged += OnBasisCollectionChanged;
      mBasisCollectionObservable.ChildPropertyChanged += OnBasisChildProperyChanged;
    }

    #endregion Constructors 

    #region Properties (1) 

    private readonly Func<IEnumerable<TBasis>, TCollection> mTransformation;

    #endregion Properties 

    #region Methods (5) 

    // Public Methods (2) 

    public static CascadingObservableEntityCollection<TCollection, TEntity, TBasis> CreateFrom(
        IObservableCollection<TBasis> basisObservableCollection, Func<IEnumerable<TBasis>, TCollection> transformation, SynchronizationContext context = null)
    {
      // The transformation gets a snapshot list rather than the live basis, so later basis changes
      // cannot alter what it is iterating.
      var collectionCriteriaToObserve = transformation(basisObservableCollection.ToSafeList());

      collectionCriteriaToObserve.Load();

      return new CascadingObservableEntityCollection<TCollection, TEntity, TBasis>(collectionCriteriaToObserve, basisObservableCollection, transformation, context);
    }

    public override void Dispose()
    {
      base.Dispose();

      mBasisCollectionObservable.ChildPropertyChanged -= OnBasisChildProperyChanged;
      mBasisCollectionObservable.CollectionChanged -= OnBasisCollectionChanged;
    }

    // Private Methods (3) 

    private void OnBasisChildProperyChanged(Object sender, ChildPropertyChangedEventArgs<TBasis> arg)
    {
      UpdateObservable();
    }

    private void OnBasisCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      UpdateObservable();
    }

    private void UpdateObservable()
    {
      // Any basis change rebuilds the criteria from scratch, whatever its kind. The new criteria
      // are not loaded here; GetSynchronizingList clones and loads CollectionToObserve. The
      // assignment therefore has to come before the reset signal.
      CollectionToObserve = mTransformation(mBasisCollectionObservable.ToSafeList());
      OnResetOccurred();
    }

    #endregion Methods 
  }
}
