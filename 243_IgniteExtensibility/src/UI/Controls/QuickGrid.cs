/*
 * Grid whose Rows and Columns counts add or trim row and column definitions. The counts are
 * applied when either changes and again on Loaded. Children carry attached ColumnWidth and
 * RowHeight values, 1* by default, which size the column or row named by their own Grid.Column or
 * Grid.Row. Sizes arrive two ways. When a definition is created, every child already at that index
 * applies its value, and when a child's value changes later, the child looks up its QuickGrid and
 * applies it. When several children share an index, their values are merged instead of the last
 * one simply winning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Ignite.Extensibility.Utilities;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.UI.Controls
{
    public class QuickGrid : Grid
    {
        #region Dependency Properties
        /// <summary>
        /// Both counts default to 0. On Loaded, a count of 0 removes every existing definition, so
        /// definitions declared in markup survive only if the count matches them.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(Int32), typeof(QuickGrid), new UIPropertyMetadata(0, OnColumnsChanged));
        public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows", typeof(Int32), typeof(QuickGrid), new UIPropertyMetadata(0, OnRowsChanged));
        /// <summary>
        /// Attached to children. The default 1* equals a new definition's own width, so a child
        /// without a value leaves its column unchanged.
        /// </summary>
        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.RegisterAttached("ColumnWidth", typeof(GridLength), typeof(QuickGrid), new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), OnColumnWidthChanged));
        public static readonly DependencyProperty RowHeightProperty = DependencyProperty.RegisterAttached("RowHeight", typeof(GridLength), typeof(QuickGrid), new UIPropertyMetadata(new GridLength(1, GridUnitType.Star), OnRowHeightChanged));

        #endregion

        #region - Exposed DepProp Handling

        public Int32 Columns
        {
            set {this.SetValue(ColumnsProperty, value);}
            get { return (Int32)this.GetValue(ColumnsProperty); }
        }

        private static void OnColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var quickGrid = d as QuickGrid;
            if (quickGrid != null)
                quickGrid.AdjustColumns((Int32) e.NewValue);
        }

        public Int32 Rows
        {
            set { this.SetValue(RowsProperty, value); }
            get { return (Int32)this.GetValue(RowsProperty); }
        }

        private static void OnRowsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var quickGrid = d as QuickGrid;
            if (quickGrid != null)
                quickGrid.AdjustRows((Int32)e.NewValue);
        }

        public static GridLength GetColumnWidth(DependencyObject obj)
        {
            return (GridLength)obj.GetValue(ColumnWidthProperty);
        }

        public static void SetColumnWidth(DependencyObject obj, GridLength value)
        {
            obj.SetValue(ColumnWidthProperty, value);
        }

        private static void OnColumnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The column comes from the child's Grid.Column. Without a QuickGrid above the
                // child, the change is dropped.
                int col = (int)d.GetValue(Grid.ColumnProperty);
                QuickGrid quickGrid = d.TryFindParent<QuickGrid>();
                if (quickGrid == null)
                    return;
                quickGrid.AdjustColumnWidth(col, (GridLength)e.NewValue);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown.
                Logger.Log(Level.Error, "Error on column width changed: {0}", ex);
            }
        }

        public static GridLength GetRowHeight(DependencyObject obj)
        {
            return (GridLength)obj.GetValue(RowHeightProperty);
        }

        public static void SetRowHeight(DependencyObject obj, GridLength value)
        {
            obj.SetValue(RowHeightProperty, value);
        }

        private static void OnRowHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                int row = (int)d.GetValue(Grid.RowProperty);
                QuickGrid quickGrid = d.TryFindParent<QuickGrid>();
                if (quickGrid == null)
                    return;
                quickGrid.AdjustRowHeight(row, (GridLength)e.NewValue);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error on row height changed: {0}", ex);
            }
        }

        #endregion

        public QuickGrid()
        {
            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded reapplies the counts. When they already match the definitions, diff is 0 and
            // nothing changes.
            AdjustColumns(this.Columns);
            AdjustRows(this.Rows);
        }

        public void AdjustColumns(Int32 newColumnCount)
        {
            // Example: three columns and a new count of 5 give diff 2, which adds columns 3 and 4.
            // A count of 1 gives diff -2, and RemoveRange(1, 2) drops columns 1 and 2.
            int diff = newColumnCount - ColumnDefinitions.Count;
            if (diff > 0)
            {
                while (diff-- > 0)
                {
                    ColumnDefinition col = new ColumnDefinition();
                    // This is the index of the column about to be added. It is declared inside the
                    // loop so each lambda sees its own value.
                    int colIndex = ColumnDefinitions.Count;
                    ColumnDefinitions.Add(col);
                    // Children already assigned to this column apply their widths one by one
                    // through the merge rule.
                    this.Children
                        .OfType<FrameworkElement>()
                        .Where(c => (int)c.GetValue(Grid.ColumnProperty) == colIndex)
                        .ToList()
                        .ForEach(c => AdjustColumnWidth(colIndex, c));
                }
            }
            else if (diff < 0)
            {
                // Children in removed columns keep their Grid.Column value, and no widths are
                // touched.
                ColumnDefinitions.RemoveRange(ColumnDefinitions.Count + diff, Math.Abs(diff));
            }
        }

        public void AdjustRows(Int32 newRowCount)
        {
            int diff = newRowCount - RowDefinitions.Count;
            if (diff > 0)
            {
                while (diff-- > 0)
                {
                    RowDefinition row = new RowDefinition();
                    int rowIndex = RowDefinitions.Count;
                    RowDefinitions.Add(row);
                    this.Children
                        .OfType<FrameworkElement>()
                        .Where(c => (int)(c.GetValue(Grid.RowProperty)) == rowIndex)
                        .ToList()
                        .ForEach(c => AdjustRowHeight(rowIndex, c));
                }
            }
            else if (diff < 0)
            {
                RowDefinitions.RemoveRange(RowDefinitions.Count + diff, Math.Abs(diff));
            }
        }

        private void AdjustColumnWidth(int col, FrameworkElement element)
        {
            GridLength width = (GridLength)element.GetValue(QuickGrid.ColumnWidthProperty);
            AdjustColumnWidth(col, width);
        }

        private void AdjustColumnWidth(int col, GridLength width)
        {
            // A child whose column does not exist yet is ignored here. Its width is applied when
            // AdjustColumns creates that column.
            if (col >= ColumnDefinitions.Count) return;
            GridLength currentWidth = ColumnDefinitions[col].Width;
            if (currentWidth.GridUnitType != width.GridUnitType)
            {//units don't equal so compare which is stronger
                // A star length never replaces a fixed or Auto one, and every other mix takes the
                // new value. So 1* followed by 120 px gives 120 px, and 120 px followed by Auto
                // gives Auto.
                if (!currentWidth.IsStar && width.IsStar) return;
                ColumnDefinitions[col].Width = width;
            }
            else//they have the same unit types so grab the largest value as the target
            {
                //not using a ternary within method due to need to return GridLength
                if (currentWidth.IsAuto) return;
                // With the same unit, Auto stays as it is, and pixel or star lengths only grow.
                // For example, 2* then 3* gives 3*, and 100 px then 80 px stays 100 px. Lowering a
                // child's width later therefore never shrinks the column.
                if (currentWidth.Value < width.Value)
                    ColumnDefinitions[col].Width = width;
            }
        }

        private void AdjustRowHeight(int row, FrameworkElement element)
        {
            GridLength width = (GridLength)element.GetValue(QuickGrid.RowHeightProperty);
            AdjustRowHeight(row, width);
        }

        private void AdjustRowHeight(int row, GridLength height)
        {
            // Rows follow the same rules as columns, using Grid.Row and RowHeight.
            if (row >= RowDefinitions.Count) return;
            GridLength currentHeight = RowDefinitions[row].Height;
            if (currentHeight.GridUnitType != height.GridUnitType)
            {//units don't equal so compare which is stronger
                if (!currentHeight.IsStar && height.IsStar) return;
                RowDefinitions[row].Height = height;
            }
            else//they have the same unit types so grab the largest value as the target
            {
                //not using a ternary within method due to need to return GridLength
                if (currentHeight.IsAuto) return;
                if (currentHeight.Value < height.Value)
                    RowDefinitions[row].Height = height;
            }

        }

        private GridLength GetContentColumnWidth(int col, ref FrameworkElement element)
        {
            element = null;
            return new GridLength(1, GridUnitType.Star);
        }

        private GridLength GetContentRowHeight(int row, ref FrameworkElement element)
        {
            element = null;
            return new GridLength(1, GridUnitType.Star);
        }
    }
}
