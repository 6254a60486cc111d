/*
 * Event data carrying the single item that a collection notification refers to; the item can be
 * reassigned.
 */
using System;

namespace jaltaRen.Collections
{
	public class NotifiableItemEventArgs<T> : System.EventArgs
	{
		private T m_item;

		public NotifiableItemEventArgs()
		{
		}

		public NotifiableItemEventArgs(T item)
		{
			m_item = item;
		}

		public T Item
		{
			get
			{
				return m_item;
			}

			set
			{
				m_item = value;
			}
		}
	}
}
