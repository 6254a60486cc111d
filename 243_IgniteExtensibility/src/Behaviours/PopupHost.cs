using System;
using System.Windows;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Provides a set of behaviors that help control showing, hiding, and updating visibility bindings
    /// for UI controls flagged as popup items
    /// </summary>
    public class PopupHost : SelfReferencingBehaviour<FrameworkElement>
    {
        /// <summary>
        /// Set on the host element. Its value is copied into the popup's IsPopupVisible.
        /// </summary>
        public static readonly DependencyProperty ShowPopupProperty =
          DependencyProperty.RegisterAttached("ShowPopup", typeof(bool), typeof(PopupHost), new UIPropertyMetadata(false, OnShowPopupChanged));

        /// <summary>
        /// The callback runs on the PopupHost itself, since this is a normal property and not
        /// attached.
        /// </summary>
        public static readonly DependencyProperty PopupProperty =
         DependencyProperty.Register("Popup", typeof(FrameworkElement), typeof(PopupHost), new UIPropertyMetadata(null, OnPopupChanged));
        
        public static bool GetShowPopup(System.Windows.DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowPopupProperty);
        }

        public static void SetShowPopup(System.Windows.DependencyObject obj, bool value)
        {
            obj.SetValue(ShowPopupProperty, value);
        }


        public FrameworkElement Popup
        {
          get
          {
            return (FrameworkElement)GetValue(PopupProperty);
          }
          set
          {
            base.SetValue(PopupProperty, value);
          }
        }

        private static void OnShowPopupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
                return;

            // Writes every effective ShowPopup change to the console.
            System.Console.WriteLine($"Show Popup {e.NewValue}");

            var behavior = GetSourceBehavior<PopupHost>(d as FrameworkElement);
            if (behavior == null)
                return;

            behavior.UpdatePopupVisibility();            
        }

        /// <summary>
        /// Invoked when the dependency property value associated with the popup property is changed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnPopupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Before attach, AssociatedObject is null and UpdatePopupBinding returns early.
            // OnAttached then calls it again.
            var behavior = (d as PopupHost);
            if (behavior == null)
                return;

            behavior.UnhookPopup(e.OldValue as FrameworkElement);
            behavior.UpdatePopupBinding();
        }
        

        protected override void OnAttached()
        {
            base.OnAttached();

            // Covers a Popup that was assigned before the behaviour was attached.
            this.UpdatePopupBinding();
        }

        protected override void OnDetaching()
        {
            this.UnhookPopup(this.Popup);
            base.OnDetaching();
        }

        private void UnhookPopup(FrameworkElement popup)
        {
            if (popup == null)
                return;

            var popupBehavior = popup.GetBehavior<PopupBehavior>();
            if (popupBehavior != null)
                popupBehavior.PopupVisibilityChanged -= this.OnPopupVisibilityChanged;

            var popupSelection = popup.GetBehavior<PopupSelectionBehavior>();
            if (popupSelection != null)
                popupSelection.PopupSelectionChanged -= this.OnPopupSelectionChanged;
        }
        
        private void UpdatePopupVisibility()
        {
            if (this.Popup == null)
                return;

            // Visibility flows one way here, from host to popup. OnPopupVisibilityChanged carries
            // it back. The equality guards in both callbacks keep this round trip from looping.
            PopupBehavior.SetIsPopupVisible(this.Popup, GetShowPopup(base.AssociatedObject));
        }

        /// <summary>
        /// Subscribes to the behavior and selected event in order to support updating UI state
        /// </summary>
        private void UpdatePopupBinding()
        {
            if (this.Popup == null || base.AssociatedObject == null)
                return;

            // Both lookups are optional. A popup with neither behaviour attached gets no
            // subscriptions.
            this.UnhookPopup(this.Popup);
            var popupBehavior = this.Popup.GetBehavior<PopupBehavior>();
            if (popupBehavior != null)
            {
                // Any earlier handler for this popup is removed above, so repeated calls
                // leave a single handler.
                popupBehavior.PopupVisibilityChanged += this.OnPopupVisibilityChanged;
            }

            var popupSelection = this.Popup.GetBehavior<PopupSelectionBehavior>();
            if (popupSelection != null)
            {
                popupSelection.PopupSelectionChanged += this.OnPopupSelectionChanged;
            }            
        }
        

        /// <summary>
        /// Fired when the popup visibility has changed.  Supports updating states bindings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPopupVisibilityChanged(object sender, PopupVisibilityChangedArgs e)
        {
            // Keeps the host's ShowPopup in step when the popup closes itself, for example by an
            // outside click or a dismiss trigger.
            SetShowPopup(base.AssociatedObject, e.IsPopupVisible);
        }

        /// <summary>
        /// Fired when there is a new popup selection.  Supports updating binding values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPopupSelectionChanged(object sender, PopupSelectionChangedArgs e)
        {
            // The selection is forwarded only if the host element also has a
            // PopupSelectionBehavior. Otherwise it is dropped.
            if (base.AssociatedObject.ImplementsBehavior<PopupSelectionBehavior>())
            {
                PopupSelectionBehavior.SetSelectedItem(base.AssociatedObject, e.SelectedItemData);
            }
        }
    }
}
