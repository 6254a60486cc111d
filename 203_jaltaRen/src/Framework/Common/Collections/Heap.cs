/*
 * Binary heap stored in a flat list, where the children of index i sit at 2i+1 and 2i+2 and its
 * parent at (i-1)/2. The flag chosen at construction decides whether the largest or smallest
 * element, by IComparable, stays at index 0. Insert appends and then sifts up; Pop and Remove move
 * the last element into the vacated slot and sift it down and up. Peek and Pop on an empty heap
 * throw HeapEmptyException.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.Collections
{
	public class HeapEmptyException : Exception
	{
		public HeapEmptyException() { }

		public HeapEmptyException(string message) : base(message) { }

		public HeapEmptyException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class Heap<T> where T : IComparable
	{
		public Heap() : this(true) { }

		private List<T> underlyingList = new List<T>();

		private readonly bool maxHeap = true;

		public Heap(bool isMaxHeap)
		{
			maxHeap = isMaxHeap;
		}

		public bool IsMaxHeap => maxHeap;

		public int Count => underlyingList.Count;

		public void Insert(T item)
		{
			underlyingList.Add(item);

			var newIndex = underlyingList.Count - 1;

			BubbleUpHeap(newIndex);
		}

		public T Peek()
		{
			if (underlyingList.Count == 0)
			{
				throw new HeapEmptyException("Cannot peek at empty list");
			}

			return underlyingList[0];
		}

		public T Pop()
		{
			if (underlyingList.Count == 0)
			{
				throw new HeapEmptyException("Cannot pop element from empty list");
			}

			var topElement = underlyingList[0];

			RemoveTopElement();

			return topElement;
		}

		public bool Contains(T item)
		{
			return underlyingList.Contains(item);
		}

		public bool Remove(T item)
		{
			// IndexOf scans linearly using Equals, so only the first equal item is removed.
			var indexOfItem = underlyingList.IndexOf(item);

			if (indexOfItem >= 0)
			{
				RemoveElementAt(indexOfItem);

				return true;
			}

			return false;
		}

		private void RemoveTopElement()
		{
			RemoveElementAt(0);
		}

		private void RemoveElementAt(int index)
		{
			var lastElement = underlyingList[underlyingList.Count - 1];

			underlyingList.RemoveAt(underlyingList.Count - 1);

			// If the removed slot was the last one, there is nothing to refill. Otherwise the
			// moved element may be out of order in either direction, so both sifts run. For
			// example, in the max heap [9,5,8,1,2,7], removing 1 at index 3 moves 7 there; it
			// cannot go down, and it rises past 5 to give [9,7,8,5,2].
			if (underlyingList.Count > index)
			{
				underlyingList[index] = lastElement;

				BubbleDownHeap(index);
				BubbleUpHeap(index);
			}
		}

		private void BubbleUpHeap(int childPosition)
		{
			if (childPosition == 0)
			{
				return;
			}

			var parentPosition = (childPosition - 1) / 2;

			if (!ShouldSwap(childPosition, parentPosition, true))
			{
				return;
			}

			SwapElements(childPosition, parentPosition);

			BubbleUpHeap(parentPosition);
		}

		private void BubbleDownHeap(int parentPosition)
		{
			var listCount = underlyingList.Count;

			var childPosition = parentPosition * 2 + 1;

			if (listCount <= childPosition)
			{
				return;
			}

			// Pick the better of the two children (larger in a max heap, smaller in a min heap) so
			// that swapping it with the parent keeps order with the sibling.
			if (listCount > childPosition + 1 && IsTargetBetter(childPosition, childPosition + 1))
			{
				childPosition++;
			}

			if (!IsTargetBetter(parentPosition, childPosition))
			{
				return;
			}

			SwapElements(parentPosition, childPosition);

			BubbleDownHeap(childPosition);
		}

		private bool IsTargetBetter(int positionOne, int positionTwo)
		{
			return ShouldSwap(positionOne, positionTwo, false);
		}

		private bool ShouldSwap(int childPosition, int parentPosition, bool bubblingUp)
		{
			var parentElement = underlyingList[parentPosition];
			var childElement = underlyingList[childPosition];

			if (IsMaxHeap && bubblingUp || !IsMaxHeap && !bubblingUp)
			{
				return parentElement.CompareTo(childElement) < 0;
			}
			return parentElement.CompareTo(childElement) > 0;
		}

		private void SwapElements(int positionOne, int positionTwo)
		{
			var elementOneCopy = underlyingList[positionTwo];

			underlyingList[positionTwo] = underlyingList[positionOne];
			underlyingList[positionOne] = elementOneCopy;
		}

		public void Clear()
		{
			underlyingList.Clear();
		}
	}
}
