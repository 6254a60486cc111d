using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace jaltaRen.Framework.Common.Collections
{
    /// <summary>
    /// Extension helpers for comparing, searching, filling and trimming collections. Null inputs
    /// are handled only where a method checks for them.
    /// </summary>
    public static class CollectionUtil
    {
        private delegate bool CollectionMatch<in T>(T aCollection1, T aCollection2);

        public static IEditableObservableCollection<T> ToObservableCollection<T>( this IEnumerable<T> collection ) where T : INotifyPropertyChanged
        {
            return new ObservableCollectionWithChildNotifications<T>( collection );
        }

        /// <summary>
        /// Gets us the Count if it's an ICollection, or a manually enumerated Count if it's an IEnumerable.
        /// </summary>
        public static int Count<T>( this IObservableCollection<T> observableCollection ) where T : INotifyPropertyChanged
        {
            // The count runs inside Query, so an implementation that overrides Query controls how
            // the items are reached.
            return observableCollection.Query( enumerable =>
            {
                var collection = enumerable as ICollection<T>;
                // An ICollection<T> uses its stored Count. Anything else is enumerated once.
                return collection == null ? enumerable.Count() : collection.Count;
            } );
        }

        public static T FirstItem<T>( this ICollection<T> aCollection )
        {
            return aCollection == null ? default(T) : aCollection.FirstOrDefault();
        }

        /// <summary>
        /// Determines if an IEnumerable has no Objects contained within it.
        /// </summary>
        public static bool IsNullOrEmpty( this IEnumerable aCollection )
        {
            return aCollection == null || !aCollection.Cast<object>().Any();
        }

        /// <summary>
        /// Determines if an IEnumerable has no Objects contained within it.
        /// </summary>
        public static bool IsNullOrEmpty<T>( this IEnumerable<T> aCollection )
        {
            // The cast picks the non-generic overload. Without it the call would bind back to this
            // method and recurse without end.
            return ((IEnumerable)aCollection).IsNullOrEmpty();
        }

        /// <summary>
        /// Determines if an IEnumerable has no Objects contained within it.
        /// </summary>
        public static bool IsNullOrEmpty<T>( this IObservableCollection<T> collection ) where T : INotifyPropertyChanged
        {
            // Null is checked first because Query is an instance call.
            return collection == null || collection.Query( enumerable => enumerable.IsNullOrEmpty() );
        }

        public static T LastItem<T>( this IList<T> aCollection )
        {
            // A null or empty list gives default(T) instead of throwing.
            return aCollection.IsNullOrEmpty() ? default(T) : aCollection[aCollection.Count - 1];
        }

        /// <summary>
        /// Adds an object to the collection if the collection doesn't already contain it.
        /// </summary>
        public static bool AddUnique<T>( this ICollection<T> aCollection, T aItem )
        {
            if ( !aCollection.Contains( aItem ) )
            {
                aCollection.Add( aItem );
                return true;
            }

            return false;
        }


        /// <summary>
        /// Adds an object to the list if no item in the list already matches the matching criteria.
        /// </summary>
        public static bool AddUnique<T>( this List<T> aList, T aItem, Predicate<T> aMatchingCriteria )
        {
            // Only existing items are tested against the criteria. The new item itself is never
            // checked.
            if ( !aList.Exists( aMatchingCriteria ) )
            {
                aList.Add( aItem );
                return true;
            }

            return false;
        }

        public static bool AreEqual( this IList aList1, IList aList2 )
        {
            // AreEqualInternal has already made the counts equal, so the index into the second
            // list stays in range.
            return AreEqualInternal<IList>( aList1, aList2, ( lList1, lList2 ) => !lList1.Cast<object>().Where( (aObject, aIndex) => !aObject.Equals( lList2[aIndex] ) ).Any() );
        }

        public static bool AreEqualUnordered( this ICollection aCollection1, ICollection aCollection2 )
        {
            // Each item of the first must occur the same number of times in both, so duplicates
            // count: {a,a,b} and {a,b,b} compare as unequal.
            return AreEqualInternal<ICollection>( aCollection1, aCollection2, (lCollection1, lCollection2) => lCollection1.Cast<object>().All( aItem => lCollection1.Cast<object>().Count( aOther => Equals( aOther, aItem ) ) == lCollection2.Cast<object>().Count( aOther => Equals( aOther, aItem ) ) ) );
        }

        public static bool Contains( this ICollection aCollection, object aObject )
        {
            return aCollection.Cast<object>().Contains( aObject );
        }

        /// <summary>
        /// Determines if a collection contains all of the items in a specified subcollection. If the subcollection is empty, this will return false.
        /// </summary>
        public static bool ContainsAll( this ICollection aCollection, ICollection aSubCollection )
        {
            // An empty or null subcollection gives false even though the main collection trivially
            // holds all of it.
            return !aSubCollection.IsNullOrEmpty() && aSubCollection.Cast<object>().All( aCollection.Contains );
        }

        /// <summary>
        /// Removes all items from a collection that match the specified criteria. Enumerates the collection before removing
        /// to avoid problems that would occur if we modified the collection while enumerating the collection.
        /// </summary>
        /// <param name="aCollection">Collection to remove items from.</param>
        /// <param name="aShouldRemove">Specifies which items should be removed from the collection.</param>
        /// <returns>True if one or more items were removed from the collection. False if no items were removed.</returns>
        public static bool RemoveWhere<T>( this ICollection<T> aCollection, Predicate<T> aShouldRemove )
        {
            var removedItem = false;
            // The matches are copied with ToList first, so the collection is not changed while it
            // is being enumerated. Remove sits before || so it runs for every match. With the
            // operands swapped, short-circuiting would skip removals once one had succeeded.
            aCollection.Where( aItem => aShouldRemove(aItem) ).ToList()
                .ForEach( aItem => removedItem = aCollection.Remove(aItem) || removedItem
            );
            return removedItem;
        }

        public static void RemoveThese<T>( this ICollection<T> aCollection, ICollection<T> aMatchingItems )
        {
            aCollection.RemoveWhere( aMatchingItems.Contains );
        }

        public static void AddAll<T>( this ICollection<T> aCollection, IEnumerable<T> aMatchingItems )
        {
            aMatchingItems.ForEach( aCollection.Add );
        }

        /// <summary>Keeps the first item for each key, in order.</summary>
        public static IEnumerable<T> Distinct<T, TKey>( this IEnumerable<T> aCollection, Func<T, TKey> aKeySelector )
        {
            var keys = new HashSet<TKey>();
            foreach ( var item in aCollection )
            {
                if ( keys.Add( aKeySelector( item ) ) ) yield return item;
            }
        }

        public static void ForEach<T>( this IEnumerable<T> aCollection, Action<T> aAction )
        {
            foreach ( T lItem in aCollection )
            {
                aAction( lItem );
            }
        }

        public static void ForEach<T>( this IEnumerable aCollection, Action<T> aAction )
        {
            foreach ( T lItem in aCollection )
            {
                aAction( lItem );
            }
        }

        /// <summary>
        /// Sorts by the key in descending order of the given comparison.
        /// </summary>
        public static IOrderedEnumerable<T> OrderByDescending<T, TKey>( this IEnumerable<T> aCollection, Func<T, TKey> aKeySelector, Func<TKey, TKey, int> aComparison )
        {
            return Enumerable.OrderByDescending( aCollection, aKeySelector, Comparer<TKey>.Create( ( aLeft, aRight ) => aComparison( aLeft, aRight ) ) );
        }

        public static void RemoveLast<T>( this ICollection<T> aCollection )
        {
            if ( aCollection.Any() )
            {
                // A list loses its last position. For other collections Remove deletes the first
                // equal item, not necessarily the last position.
                var lList = aCollection as IList<T>;
                if ( lList != null )
                {
                    lList.RemoveAt( lList.Count - 1 );
                }
                else
                {
                    aCollection.Remove( aCollection.Skip( aCollection.Count - 1 ).First() );
                }
            }
        }

        /// <summary>
        /// Both null counts as equal and one null as unequal. The comparer only runs when the
        /// counts match.
        /// </summary>
        private static bool AreEqualInternal<T>( T aCollection1, T aCollection2, CollectionMatch<T> aCollectionComparer ) where T : class, ICollection
        {
            // Both are null
            if ( aCollection1 == null && aCollection2 == null )
            {
                return true;
            }

            // One is Null
            if ( aCollection1 == null || aCollection2 == null )
            {
                return false;
            }

            return aCollection1.Count == aCollection2.Count && aCollectionComparer( aCollection1, aCollection2 );
        }
    }
}
