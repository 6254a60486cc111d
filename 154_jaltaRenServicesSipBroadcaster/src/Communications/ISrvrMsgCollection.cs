using System;
using System.Collections;
using jaltaRen.RTStream;

namespace jaltaRen.Services.SipBroadcaster.Communications {
    /// <summary>
    /// Represents a collection of ISrvrMsgs. 
    /// </summary>
    public interface ISrvrMsgCollection {
        /// <summary>
        /// Gets the number of elements contained in the ISrvrMsgCollection. 
        /// </summary>
        /// <value>The number of elements contained in the ISrvrMsgCollection.</value>
        int Count {
            // Count of the messages held.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether access to the ISrvrMsgCollection is synchronized (thread safe). 
        /// </summary>
        /// <value>true if access to the ISrvrMsgCollection is synchronized (thread safe); otherwise, false.</value>
        bool IsSynchronized {
            // True when access is thread safe.
            get;
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the ISrvrMsgCollection. 
        /// </summary>
        /// <value>An object that can be used to synchronize access to the ISrvrMsgCollection.</value>
        object SyncRoot {
            // Lock object for synchronised access.
            get;
        }

        /// <summary>
        /// Copies the entire ISrvrMsgCollection to a one-dimensional System.Array instance
        /// at the specified index.
        /// </summary>
        /// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from ISrvrMsgCollection. The System.Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        void CopyTo(SrvrMsg[] array, int arrayIndex);

        /// <summary>
        /// Returns an enumerator that can iterate through ISrvrMsgCollection. 
        /// </summary>
        /// <returns>An IEnumerator for the entire ISrvrMsgCollection.</returns>
        ISrvrMsgEnumerator GetEnumerator();
    }

    /// <summary>
    /// Represents the strongly typed version of System.Collections.IEnumerator.
    /// </summary>
    public interface ISrvrMsgEnumerator {
        /// <summary>
        /// Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        /// <value>The element in the collection at the current position of the enumerator.</value>
        SrvrMsg Current {
            // Undefined before the first MoveNext or after the end.
            get;
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>true if the enumerator was successfuly advanced to the next element; false if the enumerator has passed the end of the collection.</returns>
        /// <exception cref="System.InvalidOperationException">The collection was modified after the enumerator was created.</exception>
        bool MoveNext();

        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// Represents a strongly typed list of ISrvrMsgs. 
    /// </summary>
    public interface ISrvrMsgList: ISrvrMsgCollection {
        /// <summary>
        /// Gets a value indicating whether the ISrvrMsgList has a fixed size.
        /// </summary>
        /// <value>true if the ISrvrMsgList has a fixed size; otherwise, false.</value>
        bool IsFixedSize {
            // Fixed-size lists reject Add, Insert and Remove.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the ISrvrMsgList is read-only.
        /// </summary>
        /// <value>true if the ISrvrMsgList is read-only; otherwise, false.</value>
        bool IsReadOnly {
            // Read-only lists reject every change.
            get;
        }

        /// <summary>
        /// Gets or sets the ISrvrMsg at the specified index.
        /// </summary>
        /// <value>The element at the specified index.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">index is not a valid index in the ISrvrMsgList.</exception>
        /// <exception cref="System.NotSupportedException">The property is set and the ISrvrMsgList is read-only.</exception>
        SrvrMsg this[int index] {
            // The index must be within range.
            get;
            set;
        }

        /// <summary>
        /// Adds a ISrvrMsg to the end of the ISrvrMsgList.
        /// </summary>
        /// <param name="value">The ISrvrMsg to be added to the end of the ISrvrMsgList.</param>
        /// <returns>The index at which the value has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ISrvrMsgList is read-only.
        /// -or-
        /// The ISrvrMsgList has a fixed size.</exception>
        int Add(SrvrMsg value);

        /// <summary>
        /// Removes all elements from the ISrvrMsgList.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The ISrvrMsgList is read-only.</exception>
        void Clear();

        /// <summary>
        /// Determines whether the ISrvrMsgList contains a specific value.
        /// </summary>
        /// <param name="value">The ISrvrMsg to locate in the ISrvrMsgList.</param>
        /// <returns>true if the ISrvrMsg is found in the ISrvrMsgList; otherwise, false.</returns>
        bool Contains(SrvrMsg value);

        /// <summary>
        /// Determines the index of a specific item in the ISrvrMsgList.
        /// </summary>
        /// <param name="value">The ISrvrMsg to locate in the ISrvrMsgList.</param>
        /// <returns>The index of value if found in the list; otherwise, -1.</returns>
        int IndexOf(SrvrMsg value);

        /// <summary>
        /// Inserts an item to the ISrvrMsgList at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The ISrvrMsg to insert into the ISrvrMsgList.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is not a valid index in the ISrvrMsgList.</exception>
        /// <exception cref="System.NotSupportedException">The ISrvrMsgList is read-only.
        /// -or-
        /// The ISrvrMsgList has a fixed size.</exception>
        void Insert(int index, SrvrMsg value);

        /// <summary>
        /// Removes the first occurrence of a specific ISrvrMsg from the ISrvrMsgList.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The ISrvrMsgList is read-only.
        /// -or-
        /// The ISrvrMsgList has a fixed size.</exception>
        void Remove(SrvrMsg value);

        /// <summary>
        /// Removes the ISrvrMsgList item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is not a valid index in the ISrvrMsgList.</exception>
        /// <exception cref="System.NotSupportedException">The ISrvrMsgList is read-only.
        /// -or-
        /// The ISrvrMsgList has a fixed size.</exception>
        void RemoveAt(int index);
    }
}
