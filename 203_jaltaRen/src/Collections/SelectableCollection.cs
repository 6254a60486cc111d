#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace jaltaRen.Collections
{
    /// <summary>
    /// A collection derived from NotifiableCollection that supports configurable and programmable selection
    /// </summary>
    public class SelectableCollection<T> : NotifiableCollection<T>
    {
        #region Private Variables
        /// <summary>
        /// Indicates whether or not the collection allows multiple items to be selected simeltaneously
        /// </summary>
        private bool m_multiSelect;

        /// <summary>
        /// A container for currently selected items
        /// </summary>
        private List<T> m_selectedItems;

        /// <summary>
        /// A reference to the currently selected item
        /// </summary>
        private T m_selectedItem;
        #endregion

        /// <summary>
        /// An event triggered when the selection changes
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs<T>> SelectionChanged;

        /// <summary>
        /// Default constructor - instantiates collections
        /// </summary>
        public SelectableCollection()
        {
            // SelectedItems hands out this list itself, so callers who change it directly bypass
            // SelectionChanged.
            this.m_selectedItems = new List<T>();
        }
        #region Public Properties
        /// <summary>
        /// Provides access to the list of selected items in the collection
        /// </summary>
        public List<T> SelectedItems
        {
            get
            {
                return this.m_selectedItems;
            }
        }

        /// <summary>
        /// Provides access to a reference of the currently selected item
        /// </summary>
        public T SelectedItem
        {
            get
            {
                return this.m_selectedItem;
            }
        }

        /// <summary>
        /// Provides the index of the currently selected item in the collection
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                int retVal = 0;
                // With a value-type T this null test is never true, so the result comes from
                // IndexOf, which is -1 when the item is absent.
                if (this.m_selectedItem == null)
                    retVal = -1;
                else
                    retVal = this.IndexOf(this.m_selectedItem);
                return retVal;
            }
        }

        /// <summary>
        /// Gets and sets an indicator flag determing whether the collection will support multi-selection
        /// </summary>
        public bool MultiSelect
        {
            get
            {
                return this.m_multiSelect;
            }
            set
            {
                // Changing the flag leaves the current selection as it is and only affects later
                // Select and Deselect calls.
                this.m_multiSelect = value;
            }
        }
        #endregion

        /// <summary>
        /// Method fires the SelectionChanged event
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        protected void OnSelectionChanged(object sender, SelectionChangedEventArgs<T> e)
        {
            // Every internal caller passes this collection as the sender.
            if (this.SelectionChanged != null)
                this.SelectionChanged(sender, e);
        }

        #region Collection Intercepts
        /// <summary>
        /// Intercepts the Collection insert operation, ensuring the new entry is selected
        /// </summary>
        /// <param name="index">Zero-based location of the new item</param>
        /// <param name="item">Item being inserted</param>
        protected override void InsertItem(int index, T item)
        {
            // The base insert must run first because Select throws for items not yet in the
            // collection. Every insert, including Add, selects the new item and raises
            // SelectionChanged.
            base.InsertItem(index, item);
            this.Select(item);
        }

        /// <summary>
        /// Intercepts the Collection remove operation, ensuring the item is deselected before it is removed
        /// </summary>
        /// <param name="index">Zero-based index of the item being removed</param>
        protected override void RemoveItem(int index)
        {
            // Deselect runs before removal because it looks the item up by index and requires it
            // to still be a member.
            this.Deselect(index);
            base.RemoveItem(index);
        }

        /// <summary>
        /// Intercepts the Collection set operation, ensuring the changed item is selected
        /// </summary>
        /// <param name="index">Zero-based index of the item being changed</param>
        /// <param name="item">Item being inserted</param>
        protected override void SetItem(int index, T item)
        {
            // The old item is deselected while still a member, and the base set runs before Select
            // so the new item passes the membership check in Select.
            this.Deselect(index);
            base.SetItem(index, item);
            this.Select(item);
        }

        /// <summary>
        /// Intercepts the Collection clear operation, ensuring selection is cleared before processing
        /// </summary>
        protected override void ClearItems()
        {
            // Selection is cleared before the base clear, and the event is raised afterwards with
            // a default Item, so handlers see an empty collection and no selection.
            this.m_selectedItems.Clear();
            this.m_selectedItem = default(T);
            base.ClearItems();
            this.OnSelectionChanged(this, new SelectionChangedEventArgs<T>());
        }
        #endregion

        #region Select Methods
        /// <summary>
        /// Overload Method - Sets the selected item to the item in the index provided
        /// </summary>
        /// <param name="index">Zero-based index of the object in the collection</param>
        public void Select(int index)
        {
            // Out-of-range indexes are ignored without an exception.
            if (index < 0 || index >= this.Count)
                return;

            T item = this[index];
            // A null entry at a valid index is rejected with ArgumentException.
            if (item == null)
                throw new ArgumentException("Item is not part of the collection and cannot be selected");

            this.Select(item);
        }

        /// <summary>
        /// Main method - Sets the selected item to the item provided
        /// </summary>
        /// <param name="item">Specific item to be selected</param>
        public void Select(T item)
        {
            // Null is ignored silently, but a non-null item that is not a member throws.
            if (item == null)
                return;

            if (this.Contains(item) == false)
                throw new ArgumentException("Item is not part of the collection and cannot be selected");

            // In single-select mode the previous selection is dropped before the new item is
            // added.
            if (this.m_multiSelect == false)
                this.m_selectedItems.Clear();

            // No duplicates are added. Reselecting an item still makes it current and raises the
            // event.
            if (!this.m_selectedItems.Contains(item))
                this.m_selectedItems.Add(item);

            this.m_selectedItem = item;
            this.OnSelectionChanged(this, new SelectionChangedEventArgs<T>(item));
        }
        #endregion

        #region Deselect Methods
        /// <summary>
        /// Deselects the currently selected item(s)
        /// </summary>
        public void Deselect()
        {
            // In multi-select mode the whole selection is cleared and the event carries a default
            // item.
            if (this.m_multiSelect == true)
            {
                this.m_selectedItems.Clear();
                this.m_selectedItem = default(T);
                this.OnSelectionChanged(this, new SelectionChangedEventArgs<T>(this.m_selectedItem));
                return;
            }

            // In single-select mode the item before the current one becomes selected. With index 3
            // selected, index 2 is selected next. With index 0 selected, or nothing selected, the
            // selection stays empty.
            T currentItem = this.m_selectedItem;
            int currentIndex = this.IndexOf(currentItem);

            this.Deselect(this.m_selectedItem);
            int desiredIndex = currentIndex - 1;
            if ((desiredIndex >= 0) && (desiredIndex <= this.Count - 1))
            {
                T itemToSelect = this[desiredIndex];
                this.Select(itemToSelect);
            }
        }

        /// <summary>
        /// Overload Method - Deselects the item in the provided index
        /// </summary>
        /// <param name="index">Zero-based index of the item to deselect</param>
        public void Deselect(int index)
        {
            if (index < 0 || index >= this.Count)
                return;

            T item = this[index];
            if (item != null)
                this.Deselect(item);
        }

        /// <summary>
        /// Main method - Dselects the item specified
        /// </summary>
        /// <param name="item">Item to deselect</param>
        public void Deselect(T item)
        {
            if (item == null)
                return;

            // A non-member throws even when it was never selected.
            if (this.Contains(item) == false)
                throw new ArgumentException("Item is not part of the collection and cannot be selected");

            // The event is raised only when the item really was selected.
            if (this.m_selectedItems.Contains(item))
            {
                this.m_selectedItems.Remove(item);
                if (this.m_multiSelect == true)
                {
                    // The last remaining entry becomes current. With A, B and C selected,
                    // deselecting C makes B current.
                    if (this.m_selectedItems.Count > 0)
                    {
                        T temp = this.m_selectedItems[this.m_selectedItems.Count - 1];
                        this.m_selectedItem = temp;
                    }
                    else
                        this.m_selectedItem = default(T);
                }
                else
                    this.m_selectedItem = default(T);
                this.OnSelectionChanged(this, new SelectionChangedEventArgs<T>(this.m_selectedItem));
            }
        }
        #endregion

        #region Selection Assisters
        /// <summary>
        /// Selects the next available item in the list
        /// </summary>
        public void SelectNext()
        {
            // If no selected items, select the first item
            if (this.m_selectedItems.Count == 0)
            {
                // When nothing is selected the first item is chosen. An empty collection is left
                // unchanged.
                if (this.Count > 0)
                {
                    T nextItem = this[0];
                    this.Select(nextItem);
                }
            }
            // Otherwise select the next available item, based on index
            else
            {
                T currentItem = this.m_selectedItem;
                int currentItemIndex = this.IndexOf(currentItem);
                int nextIndex = currentItemIndex + 1;
                // At the last index nothing changes. Selection does not wrap around to the start.
                if (nextIndex <= this.Count - 1)
                {
                    T nextItem = this[currentItemIndex + 1];
                    this.Select(nextItem);
                }
            }
        }
        #endregion
    }
}
