/*
 * Lays out children in reading order across a fixed number of columns, or rows when
 * ExpandVertically is false, and adds or removes definitions on the other axis to fit the child
 * count. When the children change, or when LimitItemCount changes, the grid first fixes the
 * limited axis, then sizes the other axis from it, then gives each child its row and column. The
 * limited axis must be synced first because the other axis's count is divided by it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls {
  /// <summary>
  /// Works much like a normal Grid except does not keep
  /// track of the unlimited Row or Column definitions.
  /// </summary>
  public class OptimizingGrid : Grid {
    #region ExpandVertically
    /// <summary>
    /// Picks the growth axis: true fixes the column count and grows rows, false fixes the row count
    /// and grows columns.
    /// </summary>
    public static readonly DependencyProperty ExpandVerticallyProperty =
        DependencyProperty.Register("ExpandVertically", typeof(bool), typeof(OptimizingGrid), new PropertyMetadata(true));

    public bool ExpandVertically {
      get { return (bool)GetValue(ExpandVerticallyProperty); }
      set { SetValue(ExpandVerticallyProperty, value); }
    }
    #endregion

    #region LimitedItemCount
    /// <summary>
    /// Number of definitions kept on the limited axis; each change re-runs the full sync.
    /// </summary>
    public static readonly DependencyProperty LimitItemCountProperty =
        DependencyProperty.Register("LimitItemCount", typeof(int), typeof(OptimizingGrid), new PropertyMetadata(1, OnLimitItemCountChanged));

    public int LimitItemCount {
      get { return (int)GetValue(LimitItemCountProperty); }
      set { SetValue(LimitItemCountProperty, value); }
    }

    static void OnLimitItemCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      #region Argument Check
      var resizeBox = d as OptimizingGrid;

      if (resizeBox == null) {
        return;
      }
      #endregion

      resizeBox.OptimizeContent((int)e.NewValue);
    }
    #endregion

    /// <summary>
    /// Resolves to ColumnDefinitions or RowDefinitions from the current ExpandVertically value, so
    /// both sync passes work on either orientation.
    /// </summary>
    public IList LimitedDimensionItems {
      get { return ExpandVertically ? ColumnDefinitions : (IList)RowDefinitions; }
    }

    public IList NonLimitedDimensionItems {
      get { return ExpandVertically ? (IList)RowDefinitions : ColumnDefinitions; }
    }

    #region Overrides
    /// <summary>
    /// Runs on every child add or remove, so definitions and positions follow the new child count.
    /// </summary>
    protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
      base.OnVisualChildrenChanged(visualAdded, visualRemoved);

      SyncLimitedDimension();
      SyncNonLimitedDimension();
      SyncChildren();
    }
    #endregion

    #region Content Optimization
    void OptimizeContent(int newLimitItemCount) {
      SyncLimitedDimension();

      SyncNonLimitedDimension();

      SyncChildren();
    }

    /// <summary>
    /// Trims definitions from the end, or appends new ones, until the limited axis holds exactly
    /// LimitItemCount entries.
    /// </summary>
    void SyncLimitedDimension() {
      int curItemCount = LimitedDimensionItems.Count;

      if (LimitItemCount == LimitedDimensionItems.Count) {
        return;
      }

      // Remove extra dimension info.
      if (LimitItemCount < LimitedDimensionItems.Count) {
        for (; LimitItemCount < curItemCount; curItemCount--) {
          LimitedDimensionItems.RemoveAt(LimitedDimensionItems.Count - 1);
        }

        return;
      }

      // Add dimension info.
      while (LimitItemCount > curItemCount) {
        LimitedDimensionItems.Add(MakeLimitedDimensionItem());
        curItemCount++;
      }
    }

    void SyncNonLimitedDimension() {
      // Rounds up so a partly filled last line still gets a definition: 7 children over 3 columns
      // gives ceil(2.33) = 3 rows, and no children gives 0, which removes every definition.
      var requiredItemCount = Math.Ceiling((double)Children.Count / (double)LimitedDimensionItems.Count);

      if (requiredItemCount == NonLimitedDimensionItems.Count) {
        return;
      }

      // Remove extra dimension info.
      if (requiredItemCount < NonLimitedDimensionItems.Count) {
        while (requiredItemCount < NonLimitedDimensionItems.Count) {
          NonLimitedDimensionItems.RemoveAt(NonLimitedDimensionItems.Count - 1);
        }

        return;
      }

      // Add dimension info.
      while (requiredItemCount > NonLimitedDimensionItems.Count) {
        NonLimitedDimensionItems.Add(MakeNonLimitedDimensionItem());
      }
    }

    void SyncChildren() {
      var index = 0;

      // Children are numbered in collection order, so their order alone decides placement; ToList
      // takes a snapshot before the positions are set.
      Children.OfType<UIElement>().ToList().ForEach(child => {
        int row, col;

        CalcChildRowAndColumn(index++, out row, out col);

        SetRow(child, row);
        SetColumn(child, col);
      });
    }

    void CalcChildRowAndColumn(int index, out int row, out int col) {
      int major, minor;

      // Example: with a limit of 3, index 4 gives major 1 and minor 1, so when expanding
      // vertically it lands at row 1, column 1, and index 6 starts row 2.
      major = index % LimitItemCount;
      minor = index / LimitItemCount;

      row = ExpandVertically ? minor : major;
      col = ExpandVertically ? major : minor;
    }

    object MakeLimitedDimensionItem() {
      return ExpandVertically ? new ColumnDefinition() : (object)new RowDefinition();
    }

    object MakeNonLimitedDimensionItem() {
      return ExpandVertically ? new RowDefinition() : (object)new ColumnDefinition();
    }
    #endregion
  }
}
