/*
 * Trigger that fires its attached actions, with a null parameter, each time the Subscription
 * string property changes value.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Ignite.Extensibility.Behaviours
{
    public class SubscriptionDataTrigger : TriggerBase<DependencyObject>
    {
        #region Subscription Property

        public static readonly DependencyProperty SubscriptionProperty =
            DependencyProperty.Register("Subscription", typeof (string), typeof (SubscriptionDataTrigger),
                                        new FrameworkPropertyMetadata(string.Empty, OnSubscriptionChanged));

        public string Subscription
        {
            get { return (string) GetValue(SubscriptionProperty); }
            set { SetValue(SubscriptionProperty, value); }
        }

        /// <summary>
        /// Runs whenever Subscription actually changes, including a change away from or back to the
        /// empty default. Setting the value it already holds raises no callback, so the actions do
        /// not run.
        /// </summary>
        private static void OnSubscriptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SubscriptionDataTrigger)d).InvokeActions(null);
        }

        #endregion
    }
}
