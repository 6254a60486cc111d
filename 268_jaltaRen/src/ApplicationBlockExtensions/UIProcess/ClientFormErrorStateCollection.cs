using System;
using System.Collections;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Defines a collection of objects related to the <see cref="FormErrorState"/> class.
    /// </summary>
    public class ClientFormErrorStateCollection : CollectionBase
    {
        #region Default Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientFormErrorStateCollection"/> class.
        /// </summary>
        public ClientFormErrorStateCollection()
        {
        }
        #endregion 

        #region Indexer
        /// <summary>
        /// Default indexer to determine and return the <see cref="FormErrorState"/> in the collection for the given index.
        /// </summary>
        public ClientFormErrorState this[int index]
        {
            get
            {
                // Returns a copy of the stored value; changing it does not change the collection.
                return ((ClientFormErrorState)(InnerList[index]));
            }
            set
            {
                InnerList[index] = value;
            }
        }
        #endregion 

        #region Insert Method
        /// <summary>
        /// Inserts a <see cref="FormErrorState"/> to the collection for a specified location.
        /// </summary>
        /// <param name="index">The index where the <see cref="FormErrorState"/> should be inserted.</param>
        /// <param name="value">The <see cref="FormErrorState"/> that should be added to the collection.</param>
        public void Insert(int index, ClientFormErrorState value)
        {
            // Writing to InnerList directly bypasses CollectionBase's OnInsert and OnValidate
            // hooks.
            InnerList.Insert(index, value);
        }
        #endregion 

        #region Remove Method
        /// <summary>
        ///Removes the <see cref="FormErrorState"/> supplied from the collection.
        /// </summary>
        /// <param name="value">The <see cref="FormErrorState"/> that should be removed from the collection.</param>
        public void Remove(ClientFormErrorState value)
        {
            // Matches by value equality over the fields and removes only the first match; a value
            // that is not present is ignored.
            InnerList.Remove(value);
        }
        #endregion 

        #region Contains Method
        /// <summary>
        /// Determines whether the <see cref="FormErrorState"/> is in the collection or not.
        /// </summary>
        /// <param name="value">The <see cref="FormErrorState"/> that should be evaluated.</param>
        /// <returns>Returns a boolean True if the <see cref="FormErrorState"/> is in the collection. Otherwise, returns False.</returns>
        public bool Contains(ClientFormErrorState value)
        {
            // Membership is decided by comparing message and flag, not by identity.
            return InnerList.Contains(value);
        }
        #endregion 

        #region IndexOf Method
        /// <summary>
        /// Locates and returns the index of the <see cref="FormErrorState"/> provided.
        /// </summary>
        /// <param name="value">The <see cref="FormErrorState"/> whose index should be returned.</param>
        /// <returns>Returns the position that the Form<see cref="FormErrorState"/> occupies in the collection. Otherwise, returns -1, 
        /// if the <see cref="FormErrorState"/> does not exist in the collection.</returns>
        public int IndexOf(ClientFormErrorState value)
        {
            return InnerList.IndexOf(value);
        }
        #endregion 

        #region Add Method
        /// <summary>
        /// Adds the provided <see cref="FormErrorState"/> to the collection.
        /// </summary>
        /// <param name="value">The <see cref="FormErrorState"/> that should be added to the collection.</param>
        /// <returns>Returns an integer that represents the position of the newly added <see cref="FormErrorState"/> in the collection. </returns>
        /// <remarks>No checks are done for duplication. Duplication is allowed in collection.</remarks>
        public int Add(ClientFormErrorState value)
        {
            // Duplicates are allowed, so Remove and IndexOf act on the first equal entry only.
            return InnerList.Add(value);
        }
        #endregion 
    }
}
