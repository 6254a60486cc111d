/*
 * Typed list of RawDataFile objects on CollectionBase; every member that takes a RawDataFile
 * throws ArgumentNullException on null, then forwards to the untyped InnerList.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Types
{
	[XmlType("RawDataFileCollection", Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/")]

	public class RawDataFileCollection : CollectionBase
	{
		public RawDataFile this[int idx]
		{
			// Throws ArgumentOutOfRangeException for an index outside the list.
			get { return((RawDataFile)(base.InnerList[idx]));}
			set 
			{ 
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				base.InnerList[idx]= value;
			}
		}

		public int Add(RawDataFile value)
		{
			if (value == null)
			{ throw new ArgumentNullException("value"); }

			// Returns the new item's index; InnerList bypasses CollectionBase's OnInsert and
			// OnValidate hooks.
			return base.InnerList.Add(value);
		}

		public int IndexOf(RawDataFile value)
		{
			if (value == null)
			{ throw new ArgumentNullException("value"); }
			
			// RawDataFile does not override Equals, so lookups match by reference; returns -1 when
			// absent.
			return base.InnerList.IndexOf(value);
		}

		public void Insert(int index, RawDataFile value)
		{
			if (value == null)
			{ throw new ArgumentNullException("value"); }

			base.InnerList.Insert(index, value);
		}

		public void Remove(RawDataFile value)
		{
			if (value == null)
			{ throw new ArgumentNullException("value"); }

			// Removing an absent item does nothing.
			base.InnerList.Remove(value);
		}

		public bool Contains(RawDataFile value)
		{
			if (value == null)
			{ throw new ArgumentNullException("value"); }

			return base.InnerList.Contains(value);
		}
	}
}
