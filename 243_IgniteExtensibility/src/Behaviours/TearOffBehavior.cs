/*
 * Behaviour that stores two settings for an element: an IDetachableContentController in
 * WindowFactory, and an attached IList of item models. The class itself only holds these values
 * and acts on neither of them.
 */
using System.Collections;
using System.Windows;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
    public class TearOffBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        #region WindowFactory DI Interface

        /// <summary>
        /// A per-behavior dependency property so the controller can be supplied by binding or
        /// assignment. It defaults to null.
        /// </summary>
        public static readonly DependencyProperty WindowFactoryProperty =
            DependencyProperty.Register("WindowFactory", typeof (IDetachableContentController), typeof (TearOffBehavior), new UIPropertyMetadata(null));

        public IDetachableContentController WindowFactory
        {
            get { return (IDetachableContentController) GetValue(WindowFactoryProperty); }
            set { SetValue(WindowFactoryProperty, value); }
        }

        #endregion

        #region ItemModels Attached Property

        /// <summary>
        /// Registered as attached so the list can be set on any DependencyObject rather than only
        /// on the behavior. It defaults to null.
        /// </summary>
        public static readonly DependencyProperty ItemModelsProperty =
            DependencyProperty.RegisterAttached("ItemModels", typeof (IList), typeof (TearOffBehavior), new UIPropertyMetadata(null));

        public static IList GetItemModels(DependencyObject obj)
        {
            return (IList) obj.GetValue(ItemModelsProperty);
        }

        public static void SetItemModels(DependencyObject obj, IList value)
        {
            obj.SetValue(ItemModelsProperty, value);
        }
        #endregion
    }
}
