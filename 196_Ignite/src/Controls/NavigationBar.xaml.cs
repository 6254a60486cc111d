/*
 * Navigation bar control that answers drag-and-drop placement queries. Given a screen point and
 * the item being dragged, it reports which existing item the drop should go before, or null to
 * append at the end. It maps each generated item container to its screen rectangle and finds the
 * one under the point. It then uses the half of that item the point lies in to pick either that
 * item or the next one. The visibility-change handler is subscribed but has an empty body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;

namespace Ignite.Controls
{
    public partial class NavigationBar : IInsertIntoItemContainer
    {
        public NavigationBar()
        {
            InitializeComponent();

            this.IsVisibleChanged += OnIsVisibleChanged;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Containers that are not generated come back null here and are filtered out below, so
        /// such items can never be a drop target.
        /// </summary>
        public object FindItemToInsertBefore(Point screenLocation, object itemToInsert)
        {
            var items = new List<FrameworkElement>();

            foreach (var item in this.PART_ItemsContainer.Items)
                items.Add(this.PART_ItemsContainer.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement);

            var itemToInsertExists = this.PART_ItemsContainer.Items.Contains(itemToInsert);
            var containerScreenBounds = this.PART_ItemsContainer.ScreenBounds();
            // Item1 is the container's DataContext, and that is the value compared with
            // itemToInsert and returned as the item.
            var screenBounds = from e in items
                               where e != null
                               select new Tuple<object, FrameworkElement, Rect>(e.DataContext, e, e.ScreenBounds());
            var lastLeft = containerScreenBounds.Left;
            var _translatedBounds = new List<Tuple<object, FrameworkElement, Rect>>();

            screenBounds.ToList().ForEach(b =>
            {
                Rect _rect = new Rect(lastLeft, containerScreenBounds.Top, 0, containerScreenBounds.Height);

                if (b.Item3.Width != 0)
                    if (b.Item3.Height != 0)
                        _rect.Width = b.Item3.Right - lastLeft;

                _translatedBounds.Add(b);

                lastLeft = _rect.Right;
            });

            // Hit-testing uses each container's own screen rectangle, and the first match wins, so
            // a point in a gap between items or past the last one gives null.
            var target = _translatedBounds.FirstOrDefault(t => t.Item3.Contains(screenLocation));

            // We are past the end of the list

            if (target == null)
                return null;

            // Are we on the item being dragged?

            if (target.Item1 == itemToInsert || !itemToInsertExists)
                return target.Item1;

            var p = target.Item2.PointFromScreen(screenLocation);

            // Decide whether to insert before this item or after it

            if (p.X >= target.Item2.ActualWidth / 2)
            {
                var idx = this.PART_ItemsContainer.Items.IndexOf(target.Item1);

                // We are at the end of the list

                if (idx + 1 >= this.PART_ItemsContainer.Items.Count)
                    return null;

                return this.PART_ItemsContainer.Items[idx + 1];
            }

            return target.Item1;
        }
    }
}
