/*
 * Keeps one flat List<T> that mirrors the items of several IBindingList children laid end to end,
 * in the order the children were added, and reports changes to it through
 * INotifyCollectionChanged. Adding or removing a whole child rebuilds that child's block and
 * raises Reset. Each ListChanged event from a child is mapped to a collection action. The same
 * change is then applied to the child's block, whose start is found by summing the counts of the
 * children before it. The resulting event carries aggregate indexes, not child indexes.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace jaltaRen.Framework.Common.Collections
{
	public class AggregateBindingListCollection<T> :
		INotifyCollectionChanged,
		IEnumerable<T>
	{
		#region Events

		/// <summary>
		/// Occurs when the collection changes
		/// </summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		#endregion

		#region Operations (7)

		/// <summary>
		/// Add a child binding list to this aggregate collection
		/// </summary>
		/// <param name="aChildList">BindingList to add to the collection</param>
		public void Add(IBindingList aChildList)
		{
			mBindingLists.Add(aChildList);
			aChildList.ListChanged += OnChildListChanged;
			mAggregateCollection.AddRange(aChildList.Cast<T>());
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		/// <summary>
		/// Remove a child binding list from this aggregate collection
		/// </summary>
		/// <param name="aChildList">BindingList to remove from the collection</param>
		public void Remove(IBindingList aChildList)
		{
			aChildList.ListChanged -= OnChildListChanged;
			// The offset must be computed while the child is still in mBindingLists, because it is
			// the sum of the counts of the lists that come before it. For example, with children
			// A(2), B(3) and C(1), removing B takes out the 3 items starting at index 2.
			var indexOffset = GetIndexOffsetFor(aChildList);
			mAggregateCollection.RemoveRange(indexOffset, aChildList.Count);
			mBindingLists.Remove(aChildList);
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		private void OnChildListChanged(object aSender, ListChangedEventArgs aArgs)
		{
			// The aggregate list is changed inside CreateChangeArgs before the event is raised, so
			// handlers already see the updated contents.
			RaiseCollectionChanged(CreateChangeArgs(ConvertChangeType(aArgs.ListChangedType), (IBindingList) aSender, aArgs));
		}

		private NotifyCollectionChangedEventArgs CreateChangeArgs(NotifyCollectionChangedAction aChangeType, IList aSender, ListChangedEventArgs aArgs)
		{
			switch (aChangeType)
			{
				case NotifyCollectionChangedAction.Add:
					// For example, with children A(2) and B(3), an item added at B index 1 is
					// inserted at aggregate index 2 + 1 = 3.
					var addIndex = GetIndexOffsetFor(aSender) + aArgs.NewIndex;
					var addItem = (T)aSender[aArgs.NewIndex];
					mAggregateCollection.Insert(addIndex, addItem);
					return new NotifyCollectionChangedEventArgs(aChangeType, addItem, addIndex);

				case NotifyCollectionChangedAction.Remove:
					var removeIndex = GetIndexOffsetFor(aSender) + aArgs.NewIndex;
					var removeItem = mAggregateCollection[removeIndex];
					mAggregateCollection.RemoveAt(removeIndex);
					return new NotifyCollectionChangedEventArgs(aChangeType, removeItem, removeIndex);

				case NotifyCollectionChangedAction.Replace:
					var replaceIndex = GetIndexOffsetFor(aSender) + aArgs.NewIndex;
					var replaceOldItem = mAggregateCollection[replaceIndex];
					var replaceNewItem = (T)aSender[aArgs.NewIndex];
					mAggregateCollection[replaceIndex] = replaceNewItem;
					return new NotifyCollectionChangedEventArgs(aChangeType, replaceNewItem, replaceOldItem, replaceIndex);

				case NotifyCollectionChangedAction.Move:
					var moveOldIndex = GetIndexOffsetFor(aSender) + aArgs.OldIndex;
					var moveNewIndex = GetIndexOffsetFor(aSender) + aArgs.NewIndex;
					// The child has already moved the item, so it is read from its new position.
					var moveItem = (T)aSender[aArgs.NewIndex];
					// The item is removed first and then inserted, so the new index applies to the
					// list after the removal, as it does in the child.
					mAggregateCollection.RemoveAt(moveOldIndex);
					mAggregateCollection.Insert(moveNewIndex, moveItem);
					return new NotifyCollectionChangedEventArgs(aChangeType, moveItem, moveNewIndex, moveOldIndex);

				case NotifyCollectionChangedAction.Reset:
					var resetIndex = GetIndexOffsetFor(aSender);
					// The child already holds its new contents, so its old block size is what
					// remains after subtracting the other children's counts. For example, with
					// aggregate 5 and A(2), a reset B of any new size gives 5 - 2 = 3 old items to
					// remove.
					var oldBlockSize = mAggregateCollection.Count - mBindingLists.Where(aList => !aList.Equals(aSender)).Sum(aList => aList.Count);
					mAggregateCollection.RemoveRange(resetIndex, oldBlockSize);
					mAggregateCollection.InsertRange(resetIndex, aSender.Cast<T>());
					return new NotifyCollectionChangedEventArgs(aChangeType);

				default:
					throw new ArgumentOutOfRangeException("aChangeType");
			}
		}

		private int GetIndexOffsetFor(IList aSender)
		{
			// The result is the sum of the counts of the lists before the first list equal to
			// aSender.
			return mBindingLists.TakeWhile(aList => !aList.Equals(aSender)).Sum(aList => aList.Count);
		}

		private static NotifyCollectionChangedAction ConvertChangeType(ListChangedType aListChangedType)
		{
			// ItemChanged, which covers property changes on an item, becomes Replace. Changes to
			// the property descriptors become Reset. Any other value throws.
			switch (aListChangedType)
			{
				case ListChangedType.Reset:
					return NotifyCollectionChangedAction.Reset;

				case ListChangedType.ItemAdded:
					return NotifyCollectionChangedAction.Add;

				case ListChangedType.ItemDeleted:
					return NotifyCollectionChangedAction.Remove;

				case ListChangedType.ItemMoved:
					return NotifyCollectionChangedAction.Move;

				case ListChangedType.ItemChanged:
					return NotifyCollectionChangedAction.Replace;

				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.PropertyDescriptorChanged:
					return NotifyCollectionChangedAction.Reset;

				default:
					throw new ArgumentOutOfRangeException("aListChangedType");
			}
		}

		private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs aArgs)
		{
			// With no subscribers, the event is null and nothing is raised.
			if (CollectionChanged != null)
				CollectionChanged(this, aArgs);
		}

		#endregion

		#region Accessors (1)

		/// <summary>
		/// Return the aggregated collection
		/// </summary>
		private IEnumerable GetAggregatedCollection()
		{
			return mAggregateCollection;
		}

		#endregion

		#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			// This enumerates the live list, so a child change during enumeration invalidates the
			// enumerator.
			return GetAggregatedCollection().Cast<T>().GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetAggregatedCollection().GetEnumerator();
		}

		#endregion

		#region Member Variables (2)

		private readonly List<IBindingList> mBindingLists = new List<IBindingList>();
		private readonly List<T> mAggregateCollection = new List<T>();

		#endregion
	}
}
