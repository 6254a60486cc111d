using System;
namespace jaltaRen.CCS.ScheduleBuilder
{
	/// <summary>
	/// One entry of the tabu list: a (lower, upper) pair and the number of updates it stays tabu
	/// for.
	/// </summary>
	public class IntTSListElement
	{
		internal int lower;
		internal int upper;
		internal int tenure;
		internal IntTSListElement next;

		internal IntTSListElement(int d1, int d2, int te)
		{
			lower = d1;
			upper = d2;
			tenure = te;
		}
	}
	/// <summary>
	/// Singly linked list with a cursor (current, previous); insert places the new node after the
	/// cursor, so callers must position it first.
	/// </summary>
	public class IntTSList
	{
		//implements a tabu list consisting of pairs lower,upper
		// and an associated tenure: number of iterations
		//Only the tabu element is deleted from the list each time.
		//The other elements are only removed when their tenure reduces
		//to 0.

		private IntTSListElement head = null;
		private IntTSListElement previous = null;
		private IntTSListElement current = null;

		internal virtual bool Empty
		{
			get
			{
				return head == null;
			}
		}
		/// <summary>
		/// With no cursor the node goes at the head; otherwise it goes right after current and
		/// becomes the new cursor.
		/// </summary>
		internal virtual void insert(int d1, int d2, int ten)
		{
			previous = current; // May be null at this point.
			if (current != null)
			{ // Add new node in middle or end of list.
				IntTSListElement save = current.next; // Node that will follow the new node.
				current.next = new IntTSListElement(d1, d2, ten);
				current = current.next; // Move to the new node
				current.next = save; // Link the rest of the list onto the new node.
			}
			else if (head != null)
			{ // Add new node at beginning of list.
				current = new IntTSListElement(d1, d2, ten);
				current.next = head;
				head = current;
			}
			else
			{ // Add node to empty list.
				head = current = new IntTSListElement(d1, d2, ten);
			}
		}
		internal virtual void insertAtEnd(int d1, int d2, int ten)
		{
			// Walks to the last node so insert appends; on an empty list current stays null and
			// insert makes the node the head.
			current = head; // Start at beginning of list.
			while (hasNext())
			{ // Move down list to last element.
				next();
			}
			// Add node after last element.
			insert(d1, d2, ten);
		}
		/// <summary>
		/// Note the match test compares d1 with upper and d2 with lower, so a stored pair is
		/// dropped when the reversed pair is passed in.
		/// </summary>
		public virtual void updateTS(int d1, int d2, int ten)
		{
			//decrement the tenure of every element in the list,
			//remove any elements whose tenure becomes 0.
			//Remove the (d1,d2) element and ad it with the given
			//tenure.
			bool startOver = false;
			moveToHead();
			if (head != null)
			{ // there is at least one element
				do
				{
					// After remove the cursor already sits on the following node, so stepping
					// again would skip it.
					if (!startOver)
						next(); // go to the next node of the list.

					startOver = false;
					if (d1 == current.upper && d2 == current.lower)
					{
						//This is the element to be removed
						remove();
						startOver = true;
					}
					else
					{
						// Entries inserted with tenure 1 drop out on the next update; tenure 3
						// survives two updates and goes on the third.
						current.tenure--; // decrement the tenure
						if (current.tenure == 0)
						{
							remove(); // remove element whose tenure has reached 0
							startOver = true;
						}
					}
				} while (null != current && (startOver || hasNext()));
			}
			// If removals ran the cursor off the end, current is null and insert alone would put
			// the node at the head, so insertAtEnd appends instead.
			if (current != null)
				insert(d1, d2, ten); // add new element
			else
				insertAtEnd(d1, d2, ten); // add new element
		}
		private int next()
		{
			previous = current;
			if (current == null)
				current = head;
			else
				current = current.next;
			// Throws if current ends up null; callers check hasNext or head first.
			return current.tenure;
		}
		internal virtual void remove()
		{
			if (head == null)
				return;
			if (current == null)
				return;
			// Removing the head needs no previous node; elsewhere previous must be the node before
			// current, which next keeps.
			if (current == head)
				head = current = current.next;
			else
				current = previous.next = current.next;
		}
		private void moveToHead()
		{
			previous = current = null; // Set to "null position,"
		} //  which is before the head.
		private bool hasNext()
		{
			if (current != null)
				return current.next != null;
			else
				return head != null;
		}
		/// <summary>
		/// Matches in stored order (lower == d1, upper == d2), unlike the reversed test in
		/// updateTS.
		/// </summary>
		public virtual bool isPresent(int d1, int d2)
		{
			//see if an element (lb1,lb2) is in the list
			if (head == null)
				return false;
			moveToHead();
			do
			{
				next();
				if (current.lower == d1 && current.upper == d2)
					return true;
			} while (current.next != null);
			return false;
		}
		internal virtual void printEntireList()
		{
			moveToHead();
			if (Empty)
				Console.WriteLine("List is empty");
			else
			{
				do
				{
					next();
					Console.WriteLine(current.lower + " " + current.upper + " " + current.tenure);
				} while (hasNext());
			}
			Console.WriteLine("----------------------");
		}
		private void adjustTenures()
		{
			moveToHead();
			while (hasNext())
			{
				current.tenure--;
				if (current.tenure == 0)
					remove();
			}
		}
		/// <summary>
		/// Drops every node at once; tenures are not consulted.
		/// </summary>
		internal virtual void emptyList()
		{
			moveToHead();
			head = null;
			current = null;
		}
	}
}
