using System.Windows;
using System.Windows.Interactivity;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Dismiss action that handles hiding the popup and reporting the selected value.
    /// </summary>
    public class PopupDismissTrigger : TargetedTriggerAction<FrameworkElement>
    {
        /// <summary>
        /// The element to close. It may be a WPF Popup, an element with PopupBehavior attached, or
        /// both.
        /// </summary>
        public FrameworkElement Popup
        {
            get { return (FrameworkElement)GetValue(PopupProperty); }
            set { SetValue(PopupProperty, value); }
        }

        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Popup.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PopupProperty =
          DependencyProperty.Register("Popup", typeof(FrameworkElement), typeof(PopupDismissTrigger), new UIPropertyMetadata(null));

        // Using a DependencyProperty as the backing store for SelectedValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register("SelectedValue", typeof(object), typeof(PopupDismissTrigger), new UIPropertyMetadata(null));
        

        /// <summary>
        /// Called when the linked trigger is activated
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            // Does nothing unless Popup is set.
            if (Popup == null)
                return;
                        
            // A real WPF Popup is closed through IsOpen, because PopupBehavior only controls
            // opacity and Visibility.
            if (Popup is System.Windows.Controls.Primitives.Popup)
            {
                (Popup as System.Windows.Controls.Primitives.Popup).IsOpen = false;
            }
            
            // The value is passed on before the popup is hidden, so a host listening for the
            // selection receives it before the visibility change reaches it.
            if (Popup.ImplementsBehavior<PopupSelectionBehavior>())
            {
                PopupSelectionBehavior.SetSelectedItem(Popup, this.SelectedValue);
            }

            // Setting this to false lets PopupBehavior run its exit fade and raise
            // PopupVisibilityChanged, which in turn resets the host's ShowPopup.
            if (Popup.ImplementsBehavior<PopupBehavior>())
            {
                PopupBehavior.SetIsPopupVisible(Popup, false);
            }
        }
    }
}
