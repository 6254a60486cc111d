/*
 * Stores Alarm objects in a typed list that serializes as one inner list. Deserialization takes
 * two steps. The constructor only keeps the loaded list aside, and OnDeserialization copies its
 * alarms into the collection after the formatter has finished the whole object graph.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

namespace jaltaRen.Alarms.Common
{
	[Serializable]
	public class AlarmCollection : CollectionBase, ISerializable, IDeserializationCallback 
	{
		private const string INNER_LIST = "innerList";

		/// <summary>
		/// A temporary working list to hold de-serialized Alarms
		/// </summary>
		private ArrayList m_tempList;

		#region Constructors

		public AlarmCollection() 
		{
		}

		public AlarmCollection( SerializationInfo si, StreamingContext context ) 
		{
			m_tempList = si.GetValue( INNER_LIST, typeof( ArrayList ) ) as ArrayList;
		}

		#endregion

		#region Collection Methods

		public void CopyTo( Array array, int index ) 
		{
			InnerList.CopyTo( array, index );
		}

		public Alarm this[ int index ] 
		{
			get { return InnerList[ index ] as Alarm; }
			set { InnerList[ index ] = value; }
		}

		public void Insert( int index, Alarm value ) 
		{
			InnerList.Insert( index, value );
		}

		public void Remove( Alarm value ) 
		{
			InnerList.Remove( value );
		}

		public bool Contains( Alarm value ) 
		{
			return InnerList.Contains( value );
		}

		public int IndexOf( Alarm value ) 
		{
			return InnerList.IndexOf( value );
		}

		public int Add( Alarm value ) 
		{
			return InnerList.Add( value );
		}
		#endregion
		
		#region ISerializable Members

		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( INNER_LIST, InnerList );
		}
    
		#endregion

		#region IDeserializationCallback Members

		/// <summary>
		/// The formatter calls this after the graph is built, so each held alarm is complete by the
		/// time it is appended.
		/// </summary>
		public void OnDeserialization( object sender )
		{
			foreach( Alarm alarm in m_tempList ) 
			{
				InnerList.Add( alarm );
			}
		}

		#endregion
	}
}
