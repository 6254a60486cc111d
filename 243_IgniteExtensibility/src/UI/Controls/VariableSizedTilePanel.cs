/*
 * Lays out children on a grid sized by each child's Grid.Column, Grid.Row, Grid.ColumnSpan and
 * Grid.RowSpan values. During arrange, the cell of each child not yet cached is read and stored,
 * Columns and Rows grow to the furthest column and row reached, and the arranged size is split
 * into equal tiles. Removing a child drops its cached cell and recomputes the extents. A cached
 * cell is not read again, so later changes to a child's grid values are not picked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls
{
	/// <summary>
	/// Represents a <see cref="Panel"/> which positions and sizes its content based on a grid.
	/// </summary>
	public class VariableSizedTilePanel : Panel
	{
        public int Columns { get; private set; }
        public int Rows { get; private set; }
		public double TileWidth { get; private set; }
		public double TileHeight { get; private set; }

        /// <summary>
        /// Keyed by child element; each tuple holds column, row, column span and row span, in that
        /// order.
        /// </summary>
        private Dictionary<object, Tuple<int, int, int, int>> _cacheContentArrangement = new Dictionary<object, Tuple<int, int, int, int>>();

		/// <summary>
		/// Removing a child drops its cached cell. Columns and Rows are then recomputed from the
		/// remaining cells, so the grid shrinks to fit them after a removal.
		/// </summary>
		protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
		{
			if (visualRemoved != null)
			{
				this._cacheContentArrangement.Remove(visualRemoved);
				this.CalculateCachedExtents();
			}
			base.OnVisualChildrenChanged(visualAdded, visualRemoved);
		}

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size arrangedSize = base.ArrangeOverride(finalSize);

			// This must run before the tile sizes are computed, because it may enlarge Columns and
			// Rows.
			this.ResolveChildExtents();

			// For example, a 400-wide panel with 4 columns gives TileWidth 100.
			this.TileWidth = arrangedSize.Width / this.Columns;
			this.TileHeight = arrangedSize.Height / this.Rows;

			foreach (UIElement child in this.Children)
			{
				child.Arrange(this.GetChildArrangeRect(child));
			}
            return arrangedSize;
        }

		private Rect GetChildArrangeRect(UIElement child)
		{
            Tuple<int, int, int, int> arrangement = this._cacheContentArrangement[child];
            int column = arrangement.Item1; 
            int row = arrangement.Item2; 
			int columnSpan = arrangement.Item3; 
            int rowSpan = arrangement.Item4; 
			// A 4-unit gap is taken off the right and bottom of a cell unless it reaches the last
			// column or row. For example, with 4 columns and TileWidth 100, column 1 span 2 gives
			// x 100 and width 196, while column 2 span 2 gives width 200.
			double horizontalGap = ((column + columnSpan) == this.Columns) ? 0 : 4;
			double verticalGap = ((row + rowSpan) == this.Rows) ? 0 : 4;
			return new Rect((column * this.TileWidth), (row * this.TileHeight), ((columnSpan * this.TileWidth) - horizontalGap), ((rowSpan * this.TileHeight) - verticalGap));
		}

		private void ResolveChildExtents()
		{
            foreach (DependencyObject obj in from c in this.Children.OfType<DependencyObject>() where !this._cacheContentArrangement.ContainsKey(c) select c)
            {
                if (!this._cacheContentArrangement.ContainsKey(obj))
                {
                    Tuple<int, int, int, int> itemArrangement = this.GetItemArrangement(obj);
                    // Extents only grow here; they shrink only in CalculateCachedExtents after a
                    // removal.
                    this.Columns = Math.Max(this.Columns, itemArrangement.Item1 + itemArrangement.Item3);
                    this.Rows = Math.Max(this.Rows, itemArrangement.Item2 + itemArrangement.Item4);
					this._cacheContentArrangement[obj] = itemArrangement;
                }
            }
		}

		private Tuple<int, int, int, int> GetItemArrangement(DependencyObject child)
		{
			// Unset Grid values fall back to their WPF defaults: column and row 0, spans 1.
			return new Tuple<int, int, int, int>(
				(int)child.GetValue(Grid.ColumnProperty), 
				(int)child.GetValue(Grid.RowProperty), 
				(int)child.GetValue(Grid.ColumnSpanProperty), 
				(int)child.GetValue(Grid.RowSpanProperty));
		}

		private void CalculateCachedExtents()
		{
			// Both values restart at 0 and are rebuilt from every remaining cached cell, so they
			// stay 0 when none are left.
			this.Columns = 0;
			this.Rows = 0;
			foreach (Tuple<int, int, int, int> extent in this._cacheContentArrangement.Values)
			{
				this.Columns = Math.Max(this.Columns, extent.Item1 + extent.Item3);
				this.Rows = Math.Max(this.Rows, extent.Item2 + extent.Item4);
			}
		}
	}

}
