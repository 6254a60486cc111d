/*
 * Grid that builds its own row or column definitions from its children. Each FrameworkElement
 * child gets one row when Orientation is Vertical, or one column otherwise, in child order. Each
 * cell is sized from the child's attached CellLength, CellMinLength and CellMaxLength.
 * ArrangeOverride starts a rebuild whenever the child count and the definition count differ, and
 * the rebuild writes each child's Grid.Row or Grid.Column, replacing any value set in markup.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls
{
    public class ExpandoGrid : Grid
    {
        /// <summary>
        /// Defaults give an Auto-sized cell with a minimum of 0 and a maximum of 160000.
        /// </summary>
        public static readonly DependencyProperty CellLengthProperty = DependencyProperty.RegisterAttached("CellLength", typeof(GridLength), typeof(ExpandoGrid), new UIPropertyMetadata(GridLength.Auto, OnCellLengthUpdated));
        public static readonly DependencyProperty CellMinLengthProperty = DependencyProperty.RegisterAttached("CellMinLength", typeof(double), typeof(ExpandoGrid), new UIPropertyMetadata(0.0));
        public static readonly DependencyProperty CellMaxLengthProperty = DependencyProperty.RegisterAttached("CellMaxLength", typeof(double), typeof(ExpandoGrid), new UIPropertyMetadata(160000.0));

        public static GridLength GetCellLength(DependencyObject obj)
        {
            return (GridLength)obj.GetValue(CellLengthProperty);
        }

        public static void SetCellLength(DependencyObject obj, GridLength value)
        {
            obj.SetValue(CellLengthProperty, value);
        }

        private static void OnCellLengthUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The attached value is normally set on children, where this cast fails and nothing
            // happens. Only a value set on the grid itself forces a layout pass, and neither path
            // rebuilds the definitions.
            var grid = d as ExpandoGrid;
            if (grid == null)
                return;

            grid.UpdateLayout();
        }


        public static double GetCellMinLength(DependencyObject obj)
        {
            return (double)obj.GetValue(CellMinLengthProperty);
        }

        public static void SetCellMinLength(DependencyObject obj, double value)
        {
            obj.SetValue(CellMinLengthProperty, value);
        }

        public static double GetCellMaxLength(DependencyObject obj)
        {
            return (double)obj.GetValue(CellMaxLengthProperty);
        }

        public static void SetCellMaxLength(DependencyObject obj, double value)
        {
            obj.SetValue(CellMaxLengthProperty, value);
        }

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ExpandoGrid), new UIPropertyMetadata(Orientation.Vertical));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public bool IsVertical
        {
            get { return Orientation == Orientation.Vertical; }
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // The base arrange runs with the definitions as they stand, so a rebuild here takes
            // effect in a later layout pass.
            Size retVal = base.ArrangeOverride(arrangeSize);

            int listCount = IsVertical ? RowDefinitions.Count : ColumnDefinitions.Count;

            // Example: three children and two rows trigger a rebuild into three rows, while equal
            // counts leave the existing definitions alone.
            if (Children.Count != listCount)
                UpdateContent();

            return retVal;
        }

        private void UpdateContent()
        {
            int currentCount = Children.Count;
            int count = IsVertical ? RowDefinitions.Count : ColumnDefinitions.Count;
            if (count == currentCount)
                return;
            // Only the list for the current orientation is cleared, and definitions in the other
            // direction stay.
            if (IsVertical)
                RowDefinitions.Clear();
            else
                ColumnDefinitions.Clear();

            int cellIndex = 0;
            // The children are copied to a list first. cellIndex gives the first child index 0,
            // the next 1, and so on.
            Children.OfType<FrameworkElement>().ToList().ForEach(child =>
            {
                GridLength length = (GridLength)child.GetValue(CellLengthProperty);
                double minLength = (double)child.GetValue(CellMinLengthProperty);
                double maxLength = (double)child.GetValue(CellMaxLengthProperty);

                if (IsVertical)
                    RowDefinitions.Add(new RowDefinition() { Height = length, MinHeight = minLength, MaxHeight = maxLength });
                else
                    ColumnDefinitions.Add(new ColumnDefinition() { Width = length, MinWidth = minLength, MaxWidth = maxLength });
                child.SetValue(IsVertical ? RowProperty : ColumnProperty, cellIndex++);
            });
        }
    }
}
