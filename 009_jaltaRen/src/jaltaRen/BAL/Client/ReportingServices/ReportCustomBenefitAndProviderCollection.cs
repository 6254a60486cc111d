using System;
using System.Collections;
							
namespace jaltaRen.BAL.Client.ReportingServices {
	
	
	/// <summary>
	/// A strongly-typed collection of <see cref="ReportCustomBenefitAndProvider" /> objects.
	/// </summary>
    /// <version>1.0.1</version>
	[Serializable()]
	internal class ReportCustomBenefitAndProviderCollection : CollectionBase {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ReportCustomBenefitAndProviderCollection" /> class.
		/// </summary>
		public ReportCustomBenefitAndProviderCollection() {
		}

		/// <summary>
		/// Gets or sets the <see cref="ReportCustomBenefitAndProvider" /> at the specified index.
		/// </summary>
		public ReportCustomBenefitAndProvider this[int index] {
			get {
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
				// underlying list.
				return ((ReportCustomBenefitAndProvider)(List[index]));
			}
			set {
				List[index] = value;
			}
		}
		
		/// <summary>
		/// Adds a <see cref="ReportCustomBenefitAndProvider" /> with the specified value to the <see cref="ReportCustomBenefitAndProviderCollection" />.
		/// </summary>
		/// <param name="value">The <see cref="ReportCustomBenefitAndProvider" /> to add.</param>
		/// <returns>The index at which the new element was inserted.</returns>
		public int Add(ReportCustomBenefitAndProvider value) {
			return (List.Add(value));
		}
		
		/// <summary>
		/// Gets a value indicating whether the 
		/// <see cref="ReportCustomBenefitAndProviderCollection" /> contains the specified <see cref="ReportCustomBenefitAndProvider" />.
		/// </summary>
		/// <param name="value">The <see cref="ReportCustomBenefitAndProvider" /> to search for.</param>
		/// <returns>
		/// <see langword="true" /> if the <see cref="ReportCustomBenefitAndProviderCollection" /> contains the specified <see cref="ReportCustomBenefitAndProvider" />; otherwise, <see langword="false" />.
		/// </returns>
		public bool Contains(ReportCustomBenefitAndProvider value) {
			return List.Contains(value);
		}

		/// <summary>
		/// Gets the index of the specified <see cref="ReportCustomBenefitAndProvider" />.
		/// </summary>
		/// <param name="value">The <see cref="ReportCustomBenefitAndProvider" /> to search for.</param>
		/// <returns>The index of the <see cref="ReportCustomBenefitAndProvider" />.</returns>
		public int IndexOf(ReportCustomBenefitAndProvider value) {
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// Removes a member from the <see cref="ReportCustomBenefitAndProviderCollection" />.
		/// </summary>
		/// <param name="value">The <see cref="ReportCustomBenefitAndProvider" /> to remove from the <see cref="ReportCustomBenefitAndProviderCollection" />.</param>
		/// <exception cref="System.ArgumentException">
		///		The specified value was not found in the collection.
		///	</exception>
		public void Remove(ReportCustomBenefitAndProvider value) {
			List.Remove(value);
		}

        /// <summary>
        /// The 'new' hides CollectionBase.GetEnumerator, so foreach on this type gets typed
        /// elements. Code that enumerates through IEnumerable still uses the base enumerator.
        /// </summary>
        public new ReportCustomBenefitAndProviderCollectionEnumerator GetEnumerator()
        {
            return new ReportCustomBenefitAndProviderCollectionEnumerator(this);
        }

		/// <summary>
		/// Inserts a <see cref="ReportCustomBenefitAndProvider" /> into the <see cref="ReportCustomBenefitAndProviderCollection" /> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The <see cref="ReportCustomBenefitAndProvider" /> to insert.</param>
		/// <seealso cref="ReportCustomBenefitAndProviderCollection.Add(ReportCustomBenefitAndProvider)" />
		public void Insert(int index, ReportCustomBenefitAndProvider value) {
			List.Insert(index, value);
		}

        /// <version>1.0.1</version>
		public class ReportCustomBenefitAndProviderCollectionEnumerator : IEnumerator {
			
			/// <summary>
			/// -1 means before the first element, and Count means past the end. Current throws in
			/// both states.
			/// </summary>
			private int _index;
			
			private ReportCustomBenefitAndProvider _currentElement;

			private ReportCustomBenefitAndProviderCollection _collection;

            /// <summary>
            /// The enumerator reads the live collection by index. Items added or removed while
            /// enumerating change what later MoveNext calls return, and nothing detects the change.
            /// </summary>
            internal ReportCustomBenefitAndProviderCollectionEnumerator(ReportCustomBenefitAndProviderCollection collection)
            {
                this._index = -1;
                this._collection = collection;
            }

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public ReportCustomBenefitAndProvider Current {
				get {
					// This throws both before the first MoveNext and after MoveNext has returned
					// false.
					if ((_index == -1) 
								|| (_index >= _collection.Count)) {
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}

            object IEnumerator.Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
                    {
					    throw new IndexOutOfRangeException("Enumerator not started.");
				    }
				    return _currentElement;
				}
			}
			
			/// <summary>
			/// Sets the enumerator to its initial position, which is before 
			/// the first element in the collection.
			/// </summary>
            public void Reset()
            {
				// Going back to -1 makes the next MoveNext start at index 0.
				this._index = -1;
				this._currentElement = null;
			}
			
			/// <summary>
			/// Advances the enumerator to the next element in the collection.
			/// </summary>
			/// <returns>
			/// <see langword="true" /> if the enumerator was successfully advanced to the next element; <see langword="false" /> if the enumerator has advanced past the end of the collection.
			/// </returns>
            public bool MoveNext() {
				// With Count 3, the index goes 0, 1, 2, and the fourth call returns false. On an
				// empty collection -1 < -1 is false, so the first call returns false.
				if ((this._index < (this._collection.Count - 1))) {
					this._index = (this._index + 1);
					this._currentElement = this._collection[this._index];
					return true;
				}
				// Parking at Count keeps Current throwing and keeps any further MoveNext calls
				// returning false.
				this._index = this._collection.Count;
				return false;
			}
		}
	}
}
