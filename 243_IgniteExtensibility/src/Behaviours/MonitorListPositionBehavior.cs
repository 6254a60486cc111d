using Ignite.Extensibility.Utilities;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// This behavior is attached to an object in a hierarchy of ListBoxItem -> ListBox. This behavior
    /// will monitor the state of the parent ListBox and indicate if the ListBoxItem is at the front or at
    /// the end.
    /// </summary>
    public class MonitorListPositionBehavior : SelfReferencingBehaviour<DependencyObject>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The index of the current item within the list
        /// </summary>
        public static readonly DependencyProperty MyIndexProperty = DependencyProperty.RegisterAttached("MyIndex", typeof(int), typeof(MonitorListPositionBehavior), new PropertyMetadata(-1));
        public static int GetMyIndex(DependencyObject obj)
        {
            return (int)obj.GetValue(MyIndexProperty);
        }
        public static void SetMyIndex(DependencyObject obj, int value)
        {
            obj.SetValue(MyIndexProperty, value);
        }

        /// <summary>
        /// This property reflects, if the current item is at the first position
        /// </summary>
        public static readonly DependencyProperty IsFirstItemProperty = DependencyProperty.RegisterAttached("IsFirstItem", typeof(bool), typeof(MonitorListPositionBehavior), new PropertyMetadata(false));
        public static bool GetIsFirstItem(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFirstItemProperty);
        }
        /// <summary>
        /// The setters are private, so only the behaviour writes the flag. Bindings can only read
        /// it.
        /// </summary>
        private static void SetIsFirstItem(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFirstItemProperty, value);
        }

        /// <summary>
        /// This property reflects, if the current item is at the last position
        /// </summary>
        public static readonly DependencyProperty IsLastItemProperty = DependencyProperty.RegisterAttached("IsLastItem", typeof(bool), typeof(MonitorListPositionBehavior), new PropertyMetadata(false));
        public static bool GetIsLastItem(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsLastItemProperty);
        }
        private static void SetIsLastItem(DependencyObject obj, bool value)
        {
            obj.SetValue(IsLastItemProperty, value);
        }

        /// <summary>
        /// Return the ListBox of the ListBoxItem
        /// </summary>
        public ListBox AssociatedListBox { get; private set; }

        /// <summary>
        /// This dependency property returns the ListBoxItem to which the behavior was attached.
        /// </summary>
        public ListBoxItem AssociatedListBoxItem { get; private set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedListBox = null;

            // For an element inside an item template, the nearest ListBoxItem in its visual
            // ancestry is used.
            if (!(AssociatedObject is ListBoxItem))
                AssociatedListBoxItem = AssociatedObject.GetVisualAncestry().OfType<ListBoxItem>().FirstOrDefault();
            else
                AssociatedListBoxItem = AssociatedObject as ListBoxItem;

            // Both lookups run only once, at attach. If either fails, nothing is subscribed and
            // the properties keep their defaults.
            if (AssociatedListBoxItem == null)
                return;

            // The list box is searched from the associated object's ancestry, so the nearest
            // ListBox above it is taken.
            AssociatedListBox = AssociatedObject.GetVisualAncestry().OfType<ListBox>().FirstOrDefault();
            if (AssociatedListBox == null)
                return;

            // the assoicated listbox needs to publish a collectionchanged to publish changes.
            ((INotifyCollectionChanged)AssociatedListBox.Items).CollectionChanged += OnListBoxItemsCollectionChanged;
            // Computes the initial state, because no collection change may ever follow.
            UpdateListBoxItemState();
        }

        #region event handlers
        private void OnListBoxItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateListBoxItemState();
        }
        #endregion

        private void UpdateListBoxItemState()
        {
            // IndexFromContainer returns -1 when the item is not a container of this list. All
            // three properties then fall back to their defaults.
            int index = AssociatedListBox.ItemContainerGenerator.IndexFromContainer(AssociatedListBoxItem);
            if (index != -1)
            {
                SetMyIndex(AssociatedObject, index);
                SetIsFirstItem(AssociatedObject, index == 0);
                // Count is reread on every change, so appending an item clears IsLastItem on the
                // previous last item. A single item is both first and last. With three items,
                // index 2 is last.
                SetIsLastItem(AssociatedObject, index == AssociatedListBox.Items.Count - 1);
            }
            else
            {
                SetMyIndex(AssociatedObject, -1);
                SetIsFirstItem(AssociatedObject, false);
                SetIsLastItem(AssociatedObject, false);
            }
        }

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

    }
}
