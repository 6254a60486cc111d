/*
 * Gives CollectionBase's untyped List typed Application methods, each forwarding straight to List.
 * The service's XmlSerializer deserializes manifest XML into this type and reads it back through
 * Cast<Application>().
 */
namespace WCFStreamingCommon
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	[Serializable]
	public class Applications : CollectionBase
	{   

		public Applications()
		{

		}

		#region Construct

		/// <summary>
		/// Copies items in enumeration order; a null collection throws as soon as the foreach
		/// starts.
		/// </summary>
		public Applications(IEnumerable<Application> collection)
		{
			this.List.Clear();
			foreach (Application item in collection)
			{
				this.List.Add(item);
			}
		}

		#endregion

		#region Methods

		// Indexer property
		public Application this[int index]
		{
			get
			{
				return (Application)this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		public int Add(Application value)
		{
			return (this.List.Add(value));
		}

		public int IndexOf(Application value)
		{
			return (this.List.IndexOf(value));
		}

		public void Insert(int index, Application value)
		{    
			this.List.Insert(index, value);
		}

		public void Remove(Application value)
		{
			this.List.Remove(value);
		}

		public bool Contains(Application value)
		{
			return (this.List.Contains(value));
		}    
		#endregion
	}
}
