/*
 * ArrayList subclass that adds named wrappers over the base list operations. InsertAt and SetItem
 * take the value before the index, while InsertValue and SetAt take the index first and forward to
 * them. Clone and ToString are overridden so a copy stays an ObjectList and printing gives a
 * bracketed, comma-separated list.
 */
using System;
using System.Collections;
using System.Text;
namespace SqlFunctions
{
	internal class ObjectList : System.Collections.ArrayList
	{
		public ObjectList()
		{
		}
		public ObjectList(System.Collections.ICollection collection) : base(collection)
		{
		}
		public ObjectList(int capacity) : base(capacity)
		{
		}
		internal int ItemCount()
		{
			int count = base.Count;
			return count;
		}
		/// <summary>
		/// Shrinks by removing from the end, or grows by appending nulls, until Count equals size;
		/// a negative size makes RemoveRange throw.
		/// </summary>
		internal void Resize(int size)
		{
			if (size < base.Count)
			{
				this.RemoveRange(size, base.Count - size);
				return;
			}
			while (size > base.Count)
			{
				base.Add(null);
			}
		}
		internal virtual void InsertAt(object value, int index)
		{
			this.Insert(index, value);
		}
		internal virtual void Append(object value)
		{
			this.Add(value);
		}
		internal virtual void AppendAll(System.Collections.ICollection collection)
		{
			this.AddRange(collection);
		}
		internal virtual void InsertValue(int index, object value)
		{
			this.InsertAt(value, index);
		}
		internal virtual void SetAt(int index, object value)
		{
			this.SetItem(value, index);
		}
		internal virtual void SetItem(object value, int index)
		{
			this[index] = value;
		}
		/// <summary>
		/// Throws a plain Exception on an empty list rather than an index error.
		/// </summary>
		internal object PeekLast()
		{
			object result;
			if (base.Count == 0)
			{
				throw new System.Exception();
			}
			result = this[base.Count - 1];
			return result;
		}
		internal bool IsEmpty()
		{
			bool result = base.Count == 0;
			return result;
		}
		internal object ItemAt(int index)
		{
			object result = this[index];
			return result;
		}
		internal object GetItem(int index)
		{
			object result = this[index];
			return result;
		}
		internal virtual bool RemoveItem(object value)
		{
			int num = this.IndexOf(value);
			bool flag = num != -1;
			if (flag)
			{
				// Removes only the first element that IndexOf matches.
				this.RemoveAt(this.IndexOf(value));
			}
			bool result = flag;
			return result;
		}
		internal virtual void RemoveIndex(int index)
		{
			this.RemoveAt(index);
		}
		public ArrayListEnumerator ToEnumerator()
		{
			ArrayListEnumerator result = new ArrayListEnumerator(this);
			return result;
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
			// The new list shares its element objects with this one.
			object result = new ObjectList(this);
			return result;
		}
	}
}
