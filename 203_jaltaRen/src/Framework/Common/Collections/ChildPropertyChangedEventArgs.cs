/*
 * Event data that pairs a collection item with the name of the property that changed on it.
 */
using System;

namespace jaltaRen.Framework.Common.Collections
{
	public class ChildPropertyChangedEventArgs<T> : EventArgs
	{
		public ChildPropertyChangedEventArgs(T item, string propertyName)
		{
			PropertyName = propertyName;
			ChildElement = item;
		}

		public T ChildElement { get; private set; }

		public string PropertyName { get; private set; }
	}
}
