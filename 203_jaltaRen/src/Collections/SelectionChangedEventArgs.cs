#region Using Directives

using System;

#endregion

namespace jaltaRen.Collections
{
    /// <summary>
    /// This class encapsulates event information for the SelectionChanged event
    /// </summary>
    public class SelectionChangedEventArgs<T> : EventArgs
    {
        #region Private Variables
        /// <summary>
        /// Holds default(T) when created with the parameterless constructor, as on clear. Because
        /// Item is settable, any handler can change what later handlers see.
        /// </summary>
        private T m_item;
        #endregion

        /// <summary>
        /// Default constructor - does nothing
        /// </summary>
        public SelectionChangedEventArgs()
        {
        }

        /// <summary>
        /// initializing constructor
        /// </summary>
        public SelectionChangedEventArgs(T item)
        {
            this.m_item = item;
        }

        /// <summary>
        /// Provides access to the new selected item value
        /// </summary>
        public T Item
        {
            get
            {
                return this.m_item;
            }
            set
            {
                this.m_item = value;
            }
        }
    }
}
