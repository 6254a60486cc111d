/*
 * Holds an enumerable collection in the inherited Value property and enumerates it through that
 * property. The array subclass forwards indexing, length, copying, cloning and the IList and
 * ICollection members to the stored array, so any write through the wrapper lands in that same
 * array.
 */
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.Transactions
{
   public abstract class TransactionalCollection<C, T> : Transactional<C>, IEnumerable<T> where C : IEnumerable<T>
   {
      public TransactionalCollection( C collection )
      {
         Value = collection;
      }

      IEnumerator<T> IEnumerable<T>.GetEnumerator()
      {
         return Value.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         // Sends the non-generic enumerator through the generic one, so both kinds of enumeration
         // walk the same Value.
         return ((IEnumerable<T>)this).GetEnumerator();
      }
   }

   public class TransactionalArray<T> : TransactionalCollection<T[], T>, System.ICloneable, IList
   {
      public TransactionalArray( T[] array ) : base( array ) { }
      public TransactionalArray( IEnumerable<T> collection )
         : base( ToArray( collection ) )
      {
      }

      /// <summary>
      /// The source is enumerated twice, once to count and once to copy, so it must give the same
      /// items both times; for {a, b, c} the length is 3 and indices 0 to 2 are filled.
      /// </summary>
      static T[] ToArray( IEnumerable<T> collection )
      {
         var len = 0;
         foreach ( var value in collection )
            len++;
         var toReturn = new T[len];
         var i = 0;
         foreach ( var value in collection )
         {
            toReturn[i] = value;
            i++;
         }
         return toReturn;
      }
      public TransactionalArray( int size ) : base( new T[size] ) { }

      public T this[int index]
      {
         get { return Value[index]; }
         set { Value[index] = value; }
      }
      public int Length { get { return Value.Length; } }

      public void CopyTo( TransactionalArray<T> array, int index )
      {
         // Copies into the other wrapper's array from index onward; Array.CopyTo throws if that
         // array lacks room.
         Value.CopyTo( array.Value, index );
      }

      public bool IsFixedSize
      {
         get
         {
            return Value.IsFixedSize;
         }
      }

      public bool IsReadOnly
      {
         get
         {
            return Value.IsReadOnly;
         }
      }

      public object Clone()
      {
         // Returns a shallow copy of the plain array, not a new TransactionalArray.
         return Value.Clone();
      }

      int IList.Add( object value )
      {
         // Arrays are fixed size, so Add, Insert, Remove and RemoveAt throw NotSupportedException
         // here.
         return ( ( IList )Value ).Add( value );
      }

      /// <summary>
      /// On an array, Clear resets each element to its default value and keeps the length.
      /// </summary>
      void IList.Clear()
      {
         ( ( IList )Value ).Clear();
      }

      bool IList.Contains( object value )
      {
         return ( ( IList )Value ).Contains( value );
      }

      int IList.IndexOf( object value )
      {
         return ( ( IList )Value ).IndexOf( value );
      }

      void IList.Insert( int index, object value )
      {
         ( ( IList )Value ).Insert( index, value );
      }

      void IList.Remove( object value )
      {
         ( ( IList )Value ).Remove( value );
      }

      void IList.RemoveAt( int index )
      {
         ( ( IList )Value ).RemoveAt( index );
      }

      object IList.this[int index]
      {
         get
         {
            return ( ( IList )Value )[index];
         }

         set
         {
            ( ( IList )Value )[index] = value;
         }
      }

      int ICollection.Count
      {
         get
         {
            return ( ( ICollection )Value ).Count;
         }
      }

      public void CopyTo( System.Array array, int index )
      {
         Value.CopyTo( array, index );
      }

      public object SyncRoot
      {
         get
         {
            return ( ( ICollection )Value ).SyncRoot;
         }
      }

      public bool IsSynchronized
      {
         get
         {
            return ( ( ICollection )Value ).IsSynchronized;
         }
      }
   }
}
