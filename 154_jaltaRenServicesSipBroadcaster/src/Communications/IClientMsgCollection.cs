using System;
using System.Collections;
using jaltaRen.RTStream;

namespace jaltaRen.Services.SipBroadcaster.Communications {
    /// <summary>
    /// Represents a collection of IClientMsgs. 
    /// </summary>
    public interface IClientMsgCollection {
        /// <summary>
        /// Gets the number of elements contained in the IClientMsgCollection. 
        /// </summary>
        /// <value>The number of elements contained in the IClientMsgCollection.</value>
        int Count {
            // Count of the messages held.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether access to the IClientMsgCollection is synchronized (thread safe). 
        /// </summary>
        /// <value>true if access to the IClientMsgCollection is synchronized (thread safe); otherwise, false.</value>
        bool IsSynchronized {
            // True when access is thread safe.
            get;
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the IClientMsgCollection. 
        /// </summary>
        /// <value>An object that can be used to synchronize access to the IClientMsgCollection.</value>
        object SyncRoot {
            // Lock object for synchronised access.
            get;
        }

        /// <summary>
        /// Copies the entire IClientMsgCollection to a one-dimensional System.Array instance
        /// at the specified index.
        /// </summary>
        /// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from IClientMsgCollection. The System.Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        void CopyTo(ClientMsg[] array, int arrayIndex);

        /// <summary>
        /// Returns an enumerator that can iterate through IClientMsgCollection. 
        /// </summary>
        /// <returns>An IEnumerator for the entire IClientMsgCollection.</returns>
        IClientMsgEnumerator GetEnumerator();
    }

    /// <summary>
    /// Represents the strongly typed version of System.Collections.IEnumerator.
    /// </summary>
    public interface IClientMsgEnumerator {
        /// <summary>
        /// Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        /// <value>The element in the collection at the current position of the enumerator.</value>
        ClientMsg Current {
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
    /// Represents a strongly typed list of IClientMsgs. 
    /// </summary>
    public interface IClientMsgList: IClientMsgCollection {
        /// <summary>
        /// Gets a value indicating whether the IClientMsgList has a fixed size.
        /// </summary>
        /// <value>true if the IClientMsgList has a fixed size; otherwise, false.</value>
        bool IsFixedSize {
            // Fixed-size lists reject Add, Insert and Remove.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the IClientMsgList is read-only.
        /// </summary>
        /// <value>true if the IClientMsgList is read-only; otherwise, false.</value>
        bool IsReadOnly {
            // Read-only lists reject every change.
            get;
        }

        /// <summary>
        /// Gets or sets the IClientMsg at the specified index.
        /// </summary>
        /// <value>The element at the specified index.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">index is not a valid index in the IClientMsgList.</exception>
        /// <exception cref="System.NotSupportedException">The property is set and the IClientMsgList is read-only.</exception>
        ClientMsg this[int index] {
            // The index must be within range.
            get;
            set;
        }

        /// <summary>
        /// Adds a IClientMsg to the end of the IClientMsgList.
        /// </summary>
        /// <param name="value">The IClientMsg to be added to the end of the IClientMsgList.</param>
        /// <returns>The index at which the value has been added.</returns>
        /// <exception cref="System.NotSupportedException">The IClientMsgList is read-only.
        /// -or-
        /// The IClientMsgList has a fixed size.</exception>
        int Add(ClientMsg value);

        /// <summary>
        /// Removes all elements from the IClientMsgList.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The IClientMsgList is read-only.</exception>
        void Clear();

        /// <summary>
        /// Determines whether the IClientMsgList contains a specific value.
        /// </summary>
        /// <param name="value">The IClientMsg to locate in the IClientMsgList.</param>
        /// <returns>true if the IClientMsg is found in the IClientMsgList; otherwise, false.</returns>
        bool Contains(ClientMsg value);

        /// <summary>
        /// Determines the index of a specific item in the IClientMsgList.
        /// </summary>
        /// <param name="value">The IClientMsg to locate in the IClientMsgList.</param>
        /// <returns>The index of value if found in the list; otherwise, -1.</returns>
        int IndexOf(ClientMsg value);

        /// <summary>
        /// Inserts an item to the IClientMsgList at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The IClientMsg to insert into the IClientMsgList.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is not a valid index in the IClientMsgList.</exception>
        /// <exception cref="System.NotSupportedException">The IClientMsgList is read-only.
        /// -or-
        /// The IClientMsgList has a fixed size.</exception>
        void Insert(int index, ClientMsg value);

        /// <summary>
        /// Removes the first occurrence of a specific IClientMsg from the IClientMsgList.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The IClientMsgList is read-only.
        /// -or-
        /// The IClientMsgList has a fixed size.</exception>
        void Remove(ClientMsg value);

        /// <summary>
        /// Removes the IClientMsgList item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is not a valid index in the IClientMsgList.</exception>
        /// <exception cref="System.NotSupportedException">The IClientMsgList is read-only.
        /// -or-
        /// The IClientMsgList has a fixed size.</exception>
        void RemoveAt(int index);
    }
}
