/*
 * Forward-only reader over an ArrayList that throws NoMoreElementsException when read past the
 * end.
 */
using System;
namespace SqlFunctions
{
	internal sealed class NoMoreElementsException : System.Exception
	{
		internal NoMoreElementsException() : base("No more elements.")
		{
		}
	}
	internal class ArrayListEnumerator
	{
		private int index;
		private System.Collections.ArrayList list;
		internal ArrayListEnumerator()
		{
			this.index = 0;
			this.list = null;
		}
		internal ArrayListEnumerator(System.Collections.ArrayList list)
		{
			this.index = 0;
			this.list = list;
		}
		/// <summary>
		/// Reads the list live by index, so items added later are seen and removals shift what
		/// comes next; a null list behaves as empty.
		/// </summary>
		public virtual object NextItem()
		{
			if (this.list == null || this.index >= this.list.Count)
			{
				throw new NoMoreElementsException();
			}
			object result = this.list[this.index++];
			return result;
		}
		public virtual bool HasMore()
		{
			bool result;
			if (this.list != null && this.index < this.list.Count)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
