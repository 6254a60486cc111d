/*
 * Generic facade over a non-generic ArrayList. T only limits what the wrapper methods accept; the
 * inherited Add, the indexer and the other base members still take any object. GetItem casts to T
 * when reading, so an element of another type added through the base API throws
 * InvalidCastException there.
 */
using System;
using System.Collections;
using System.Text;
namespace SqlFunctions
{
	internal class TypedList<T> : System.Collections.ArrayList
	{
		public TypedList()
		{
		}
		public TypedList(System.Collections.ICollection collection) : base(collection)
		{
		}
		public TypedList(int capacity) : base(capacity)
		{
		}
		internal int ItemCount()
		{
			int count = base.Count;
			return count;
		}
		internal virtual void InsertItem(T value, int index)
		{
			this.Insert(index, value);
		}
		internal virtual void AddItem(T value)
		{
			this.Add(value);
		}
		internal virtual void AppendRange(System.Collections.ICollection collection)
		{
			this.AddRange(collection);
		}
		internal virtual void InsertValue(int index, T value)
		{
			this.InsertItem(value, index);
		}
		internal virtual void SetItem(T value, int index)
		{
			this[index] = value;
		}
		internal T GetItem(int index)
		{
			object obj = this[index];
			return (T)obj;
		}
		internal virtual bool RemoveItem(T value)
		{
			int num = this.IndexOf(value);
			bool flag = num != -1;
			if (flag)
			{
				this.RemoveAt(this.IndexOf(value));
			}
			bool result = flag;
			return result;
		}
		internal virtual void RemoveIndex(int index)
		{
			this.RemoveAt(index);
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append('[');
			for (int i = 0; i < base.Count; i++)
			{
				if (i > 0)
				{
					stringBuilder.Append(", ");
				}
				stringBuilder.Append(this[i]);
			}
			stringBuilder.Append(']');
			string result = stringBuilder.ToString();
			return result;
		}
		public override object Clone()
		{
			// The copy is again a TypedList<T> holding the same elements.
			object result = new TypedList<T>(this);
			return result;
		}
		/// <summary>
		/// An out-of-range index throws in GetItem, before anything is removed.
		/// </summary>
		public T TakeAt(int index)
		{
			T result = this.GetItem(index);
			this.RemoveIndex(index);
			return result;
		}
	}
}
