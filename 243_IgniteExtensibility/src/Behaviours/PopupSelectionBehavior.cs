using System;
using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Carries a selected value on an element and raises PopupSelectionChanged whenever that value
    /// changes.
    /// </summary>
    public class PopupSelectionBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        // Using a DependencyProperty as the backing store for SelectedItem.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.RegisterAttached("SelectedItem", typeof(object), typeof(PopupSelectionBehavior), new UIPropertyMetadata(null, OnSelectedItemChanged));
        
        public event EventHandler<PopupSelectionChangedArgs> PopupSelectionChanged;

        /// <summary>
        /// Gets the SelectedItem property for the specified object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object GetSelectedItem(System.Windows.DependencyObject obj)
        {
            return (object)obj.GetValue(SelectedItemProperty);
        }

        /// <summary>
        /// Sets the SelectedItem property for the specified object
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetSelectedItem(System.Windows.DependencyObject obj, object value)
        {
            obj.SetValue(SelectedItemProperty, value);
        }
        
        /// <summary>
        /// There is no equality check here. WPF calls this only on an effective change, so setting
        /// the same value twice raises no event.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = GetSourceBehavior<PopupSelectionBehavior>(d as FrameworkElement);
            if (behavior != null)
            {
                behavior.UpdateSelectionChanged();
            }
        }

        private void UpdateSelectionChanged()
        {
            if (this.PopupSelectionChanged != null)
            {

                // The args take the current property value, which equals the new value at this
                // point.
                this.PopupSelectionChanged(this, new PopupSelectionChangedArgs()
                {
                    SelectedItemData = GetSelectedItem(base.AssociatedObject)
                });
            }
        }


        protected override void OnAttached()
        {
            base.OnAttached();
        }
    }

    public class PopupSelectionChangedArgs : EventArgs
    {
        public object SelectedItemData { get; set; }
    }
}
