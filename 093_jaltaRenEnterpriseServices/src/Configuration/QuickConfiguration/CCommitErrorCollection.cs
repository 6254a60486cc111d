/*
 * Records failures that occur while committing devices, and gives them a typed list. CCommitError
 * stores the device type, dialable number, reporting number, message and local creation time.
 * CCommitErrorCollection wraps CollectionBase with typed add, search, insert and index members,
 * plus a typed enumerator that reads the collection live.
 */
using System;
using System.Collections;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
	#region CCommitError
	
    public class CCommitError
    {
		#region Members

		private string				m_strDialable;
		private string				m_strReporting;
		private string				m_strError;
        private CFormReader.eDeviceType   m_eDeviceType;
		private DateTime			m_dtTimeStamp;

		#endregion

        public CCommitError(CFormReader.eDeviceType eDeviceType, string strDialable, string strReporting, string strError)
		{
			m_strDialable			= strDialable;
			m_strReporting			= strReporting;
			m_strError				= strError;
            m_eDeviceType           = eDeviceType;
			// The timestamp is the local time at construction, not the time of the failure itself.
			m_dtTimeStamp			= DateTime.Now;				
		}
	}
	#endregion

	#region CCommitErrorCollection
    public class CCommitErrorCollection : System.Collections.CollectionBase
	{
		#region Constructor
        public CCommitErrorCollection()
		{
		}

		#endregion

		#region Standard Implementation ICollection, IList, IEnumerable
	
		/// <summary>
		/// Stored items are cast back to CCommitError; an index outside the list makes the
		/// underlying list throw.
		/// </summary>
		public CCommitError this[int index]
		{
			get{ return( (CCommitError) List[index] ); }
			set{ List[index] = value; }
		}

		public int Add( CCommitError value )
		{
			return( List.Add( value ) );
		}

		public bool Contains( CCommitError value )
		{
			return( List.Contains( value ) );
		}

		public int IndexOf( CCommitError value )
		{
			return( List.IndexOf( value ) );
		}

		public void Remove( CCommitError value )
		{
			List.Remove( value );
		}
		
		/// <summary>
		/// Gives foreach a typed Current of CCommitError.
		/// </summary>
		public CCommitErrorCollectionEnumerator GetEnumerator()
		{
			return( new CCommitErrorCollectionEnumerator( this ) );
		}

		public void Insert( int index, CCommitError value )
		{
			List.Insert( index, value );
		}

		// **** CCommitErrorCollectionEnumerator Class **** 
		public class CCommitErrorCollectionEnumerator : System.Collections.IEnumerator
		{
			private int _index;
            private CCommitError _currentElement;
            private CCommitErrorCollection _collection;

            internal CCommitErrorCollectionEnumerator(CCommitErrorCollection collection)
			{
				// -1 means positioned before the first element.
				_index = -1;
				_collection = collection;
			}

			public CCommitError Current
			{
				get 
				{
					// Throws before the first MoveNext and after MoveNext has returned false.
					if ( _index == -1 || _index >= _collection.Count )
						throw new IndexOutOfRangeException( "Enumerator not started." );
					return( _currentElement );
				} 
			}
			object System.Collections.IEnumerator.Current
			{
				get 
				{
					if ( _index == -1 || _index >= _collection.Count )
                        throw new IndexOutOfRangeException("Enumerator not started.");
					return( _currentElement );
				} 
			}

			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}

			public bool MoveNext()
			{
				// With Count 2, MoveNext moves the index from -1 to 0 and then to 1, returning
				// true each time; the third call returns false and sets the index to 2.
				if ( _index < _collection.Count-1 )
				{
					_index ++;
					_currentElement = _collection[_index];
					return( true );
				}
				else
				{
					// Placing the index at Count makes Current throw until Reset is called.
					_index = _collection.Count;
					return( false );
				}
			}
		}
		#endregion
    } 
    #endregion
}
