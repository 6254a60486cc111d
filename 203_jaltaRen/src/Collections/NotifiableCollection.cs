/*
 * Extends Collection<T> to raise an event after each insert, removal, replacement or clear has
 * been applied. Collection<T> routes Add, Insert, Remove, the indexer setter and Clear through
 * these four protected overrides, so all of those calls notify.
 */
using System;
using System.Collections.ObjectModel;

namespace jaltaRen.Collections
{
	[Serializable()]
	public class NotifiableCollection<T> : Collection<T>
	{
		public event EventHandler<NotifiableItemEventArgs<T>> Added;
		public event EventHandler<NotifiableItemEventArgs<T>> Removed;
		public event EventHandler<NotifiableItemEventArgs<T>> Changed;
		public event EventHandler<EventArgs> Cleared;

		protected void OnItemInserted(T item)
		{
			// Copying the delegate to a local first stops a handler that unsubscribes on another
			// thread between the null check and the call from causing a null invocation.
			EventHandler<NotifiableItemEventArgs<T>> added = Added;
			if (null != added)
			{
				added(this, new NotifiableItemEventArgs<T>(item));
			}
		}

		protected void OnItemRemoved(T item)
		{
			EventHandler<NotifiableItemEventArgs<T>> removed = Removed;
			if (null != removed)
			{
				removed(this, new NotifiableItemEventArgs<T>(item));
			}
		}

		protected void OnCollectionCleared()
		{
			EventHandler<EventArgs> cleared = Cleared;
			if (null != cleared)
			{
				cleared(this, EventArgs.Empty);
			}
		}

		protected void OnItemChanged(T item)
		{
			EventHandler<NotifiableItemEventArgs<T>> changed = Changed;
			if (null != changed)
			{
				changed(this, new NotifiableItemEventArgs<T>(item));
			}
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			OnItemInserted(item);
		}

		protected override void RemoveItem(int index)
		{
			// The item is read before removal because afterwards the index no longer refers to it.
			T item = base[index];
			base.RemoveItem(index);
			OnItemRemoved(item);
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			OnItemChanged(item);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnCollectionCleared();
		}
	}
}
