/*
 * Strongly typed list of Application objects over CollectionBase; each member casts or forwards to
 * the inner List, so order and duplicates follow that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.Installations
{
	[Serializable]
	public class Applications: CollectionBase
	{
		public Applications()
		{
		}

        //Constructor.
        public Applications(IEnumerable<Application> collection)
        {
            this.List.Clear();
            foreach (Application a in collection)
            {
                this.List.Add(a);
            }
        }

		public Application this[int index]
		{
			get{ return (Application) List[index]; }
			set{ List[index] = value; }
		}

		public int Add(Application value)
		{	
			return( List.Add( value ));
		}

		public int IndexOf(Application value)
		{
			return( List.IndexOf(value));
		}

		public void Insert(int index, Application value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Remove and Contains match by Equals, which Application does not override, so only the
		/// same instance is found.
		/// </summary>
		public void Remove(Application value)
		{
			List.Remove(value);
		}

		public bool Contains(Application value) 
		{
			return (List.Contains(value)); 
		}
	}
}
