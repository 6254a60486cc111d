using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Ignite.Extensibility.UI.Controls
{
    /// <summary>
    /// Represents a <see cref="VirtualizingPanel"/> suppors virtulization for tile-based arrangement.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class implements <see cref="IScrollInfo"/>, you should use it as the <see cref="ItemsPresenter"/> in <see cref="ItemsControl.Template"/>. e.g.
    /// </para>
    /// <para>
    /// <code>
    /// &lt;ItemsControl ItemsSource="{Binding}"
    ///               Width="210"
    ///               Height="275"
    ///               ScrollViewer.CanContentScroll="True"
    ///               ScrollViewer.VerticalScrollBarVisibility="Auto">
    ///   &lt;ItemsControl.Template>
    ///     &lt;ControlTemplate TargetType="{x:Type ItemsControl}">
    ///       &lt;ScrollViewer>
    ///         &lt;ItemsPresenter/>
    ///       &lt;/ScrollViewer>
    ///     &lt;/ControlTemplate>
    ///   &lt;/ItemsControl.Template>
    ///   &lt;ItemsControl.ItemsPanel>
    ///     &lt;ItemsPanelTemplate>
    ///       &lt;VirtualizingTilePanel TileWidth="105"
    ///                              TileHeight="95"/>
    ///     &lt;/ItemsPanelTemplate>
    ///   &lt;/ItemsControl.ItemsPanel>
    ///   &lt;ItemsControl.ItemTemplate>
    ///     &lt;DataTemplate>
    ///       &lt;Grid Width="100" Height="95">
    ///         &lt;Rectangle Width="95" Height="80" Fill="{Binding Brush}" Margin="0 5 5 5"/>
    ///         &lt;Rectangle Width="95" Height="75" Fill="{Binding Fill}" Margin="5 0 0 15"/>
    ///       &lt;/Grid>
    ///     &lt;/DataTemplate>
    ///   &lt;/ItemsControl.ItemTemplate>
    /// &lt;/ItemsControl>
    /// </code>
    /// </para>
    /// </remarks>
    public class VirtualizingTilePanel : VirtualizingPanel, IScrollInfo
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="TileWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TileWidthProperty =
            DependencyProperty.RegisterAttached("TileWidth", typeof(double), typeof(VirtualizingTilePanel), new FrameworkPropertyMetadata(Double.PositiveInfinity, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="TileHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TileHeightProperty =
            DependencyProperty.RegisterAttached("TileHeight", typeof(double), typeof(VirtualizingTilePanel), new FrameworkPropertyMetadata(Double.PositiveInfinity, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="TileHOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TileHOffsetProperty = DependencyProperty.Register("TileHOffset", typeof(double), typeof(VirtualizingTilePanel), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="TileVOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TileVOffsetProperty = DependencyProperty.Register("TileVOffset", typeof(double), typeof(VirtualizingTilePanel), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsMeasure));
        #endregion

        #region Fields

        // The scroll viewer that hosts this panel
        private ScrollViewer _owner;

        // Moves the content when scrolling
        private TranslateTransform _trans = new TranslateTransform();

        // The current scroll offset
        private Point _offset = new Point(0, 0);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the width of tile.
        /// </summary>
        /// <value>The width of tile.</value>
        public Double TileWidth
        {
            get { return (double)GetValue(TileWidthProperty); }
            set { SetValue(TileWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of tile.
        /// </summary>
        /// <value>The height of tile.</value>
        public Double TileHeight
        {
            get { return (double)GetValue(TileHeightProperty); }
            set { SetValue(TileHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal offset of tile.
        /// </summary>
        /// <value>The horizontal offset.</value>
        public Double TileHOffset
        {
            get { return (double)GetValue(TileHOffsetProperty); }
            set { SetValue(TileHOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical offset of tile.
        /// </summary>
        /// <value>The vertical offset.</value>
        public Double TileVOffset
        {
            get { return (double)GetValue(TileVOffsetProperty); }
            set { SetValue(TileVOffsetProperty, value); }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualizingTilePanel"/> class.
        /// </summary>
        public VirtualizingTilePanel()
        {
            // Scrolling moves this transform rather than re-arranging the children. Children are
            // arranged at absolute row positions and the panel is shifted up by the offset.
            this.RenderTransform = _trans;

            // Tile sizes are measured again from the new content
            this.DataContextChanged += (sender, e) =>
            {
                // Resetting to infinity makes the next measure realise only the first item and
                // take the tile size from it. Otherwise the size grows and never shrinks, as
                // SetTileWidth and SetTileHeight show.
                TileWidth = Double.PositiveInfinity;
                TileHeight = Double.PositiveInfinity;
            };
        }
        #endregion

        #region Layout

        /// <summary>
        /// Realizes the visible items and measures them.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            UIElementCollection children = this.InternalChildren;
            IItemContainerGenerator generator = this.ItemContainerGenerator;

            // The scroll info must be updated before GetVisibleRange, which reads Extent and
            // ViewportHeight.
            UpdateScrollInfo(availableSize);

            int firstVisibleIndex;
            int lastVisibleIndex;
            GetVisibleRange(out firstVisibleIndex, out lastVisibleIndex);

            GeneratorPosition startPosition = generator.GeneratorPositionFromIndex(firstVisibleIndex);
            // A nonzero Offset means the position lies after an already realised child, so the
            // first new child goes one slot further on.
            int childIndex = (startPosition.Offset == 0) ? startPosition.Index : startPosition.Index + 1;

            double largestWidth = 0;
            double largestHeight = 0;

            using (generator.StartAt(startPosition, GeneratorDirection.Forward, true))
            {
                for (int itemIndex = firstVisibleIndex; itemIndex <= lastVisibleIndex; itemIndex++, childIndex++)
                {
                    bool newlyRealized;
                    // The cast yields null if a container is not a UIElement, and the next use of
                    // child would then throw.
                    UIElement child = generator.GenerateNext(out newlyRealized) as UIElement;
                    if (newlyRealized)
                    {
                        if (childIndex >= children.Count)
                            AddInternalChild(child);
                        else
                            InsertInternalChild(childIndex, child);

                        generator.PrepareItemContainer(child);
                    }

                    // Children are measured with unlimited space so that the desired size reflects
                    // the natural tile size, not the viewport.
                    child.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    largestWidth = Math.Max(child.DesiredSize.Width, largestWidth);
                    largestHeight = Math.Max(child.DesiredSize.Height, largestHeight);
                }
            }

            // Tiles only grow to the largest realised child, so one wide item widens every tile.
            SetTileWidth(largestWidth);
            SetTileHeight(largestHeight);

            // Recycling happens after measuring, so the children that are kept were already
            // realised and are not regenerated.
            CleanUpItems(firstVisibleIndex, lastVisibleIndex);

            // Give the designer a finite size to work with
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                if (Double.IsInfinity(availableSize.Width)) availableSize.Width = 10;
                if (Double.IsInfinity(availableSize.Height)) availableSize.Height = 10;
            }

            // In an unbounded height, such as a plain StackPanel host, the panel asks for the full
            // height of all rows. Children.Count is only the realised items, not the total item
            // count.
            if (Double.IsInfinity(availableSize.Height))
                availableSize.Height = CalculateExtent(availableSize, this.Children.Count).Height;

            return new Size(Math.Max(0, availableSize.Width), Math.Max(0, availableSize.Height));
        }

        /// <summary>
        /// Arranges the realized children in tiles.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            IItemContainerGenerator generator = this.ItemContainerGenerator;

            UpdateScrollInfo(finalSize);

            for (int childIndex = 0; childIndex < this.Children.Count; childIndex++)
            {
                UIElement child = this.Children[childIndex];
                // Children are matched to items through the generator, because after virtualising
                // the child index no longer equals the item index.
                int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(childIndex, 0));
                ArrangeChild(itemIndex, child, finalSize);
            }

            return finalSize;
        }

        /// <summary>
        /// Removes the children of removed, replaced or moved items and resets the scroll position on a reset.
        /// </summary>
        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            base.OnItemsChanged(sender, args);

            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    // The realised containers of the changed items are dropped so they are not
                    // left attached to the wrong items.
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // A reset returns the scroll position to the top. _offset is cleared first,
                    // but SetVerticalOffset clamps against the old extent.
                    _offset = new Point(0, 0);
                    SetVerticalOffset(0);
                    break;
            }
        }

        /// <summary>
        /// Removes the children that are outside the given range of items.
        /// </summary>
        private void CleanUpItems(int minDesiredGenerated, int maxDesiredGenerated)
        {
            UIElementCollection children = this.InternalChildren;
            IItemContainerGenerator generator = this.ItemContainerGenerator;

            // The loop walks backwards so that removals do not shift the children still to be
            // visited.
            for (int childIndex = children.Count - 1; childIndex >= 0; childIndex--)
            {
                GeneratorPosition position = new GeneratorPosition(childIndex, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(position);
                if (itemIndex < minDesiredGenerated || itemIndex > maxDesiredGenerated)
                {
                    // The generator and the panel have to be kept in step. Removing only one of
                    // them leaves GeneratorPosition indexes pointing at the wrong children.
                    generator.Remove(position, 1);
                    RemoveInternalChildRange(childIndex, 1);
                }
            }
        }

        /// <summary>
        /// Calculates the size needed to show all the items.
        /// </summary>
        private Size CalculateExtent(Size availableSize, int itemCount)
        {
            int childrenPerRow = CalculateChildrenPerRow(availableSize);
            // There is always at least one row, so an empty list still reports one tile of height.
            // For example, 7 items at 3 per row give 3 rows.
            int rows = (int)Math.Max(1, Math.Ceiling((double)itemCount / (double)childrenPerRow));

            // Gaps sit only between tiles. For example, 3 tiles of 100 with an offset of 5 give a
            // width of 310.
            return new Size(childrenPerRow * TileWidth + (childrenPerRow - 1) * TileHOffset,
                            rows * TileHeight + (rows - 1) * TileVOffset);
        }

        /// <summary>
        /// Gets the range of the items that are currently visible.
        /// </summary>
        private void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            // GetItemsOwner returns null when the panel is not an items host, and the next line
            // would then throw.
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            int itemCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            // Until the tile size is known only the first item is realized
            if (Double.IsPositiveInfinity(TileWidth) || Double.IsPositiveInfinity(TileHeight))
            {
                firstVisibleItemIndex = 0;
                lastVisibleItemIndex = (itemCount != 0) ? 0 : -1;
                return;
            }

            int childrenPerRow = CalculateChildrenPerRow(Extent);

            // Whole rows are realised. For example, an offset of 150 with height 95 and gap 5
            // starts at row 1, which with 3 per row is item 3.
            firstVisibleItemIndex = (int)Math.Floor(_offset.Y / (TileHeight + TileVOffset)) * childrenPerRow;
            lastVisibleItemIndex = (int)Math.Ceiling((_offset.Y + ViewportHeight) / (TileHeight + TileVOffset)) * childrenPerRow - 1;

            // Clamping keeps the range inside the item list. With no items it ends at -1, so
            // nothing is generated.
            if (lastVisibleItemIndex >= itemCount)
                lastVisibleItemIndex = itemCount - 1;
        }

        /// <summary>
        /// Gets the size of a tile.
        /// </summary>
        private Size GetTileSize()
        {
            return new Size(TileWidth, TileHeight);
        }

        /// <summary>
        /// Places a child in the tile of its item.
        /// </summary>
        private void ArrangeChild(int itemIndex, UIElement child, Size childSize)
        {
            // The row length comes from the arrange size, while GetVisibleRange uses Extent. The
            // two counts must agree or the realised items will not match the rows that are
            // visible.
            int childrenPerRow = CalculateChildrenPerRow(childSize);
            int row = itemIndex / childrenPerRow;
            int column = itemIndex % childrenPerRow;

            child.Arrange(new Rect(column * (TileWidth + TileHOffset), row * (TileHeight + TileVOffset), TileWidth, TileHeight));
        }

        /// <summary>
        /// Calculates how many tiles fit in one row.
        /// </summary>
        private int CalculateChildrenPerRow(Size availableSize)
        {
            // In an unbounded width, every realised child goes on one row.
            if (availableSize.Width == Double.PositiveInfinity)
                return this.Children.Count;

            if (Double.IsPositiveInfinity(TileWidth))
                return 1;

            // Adding one gap to the width allows for there being one fewer gap than tiles. For
            // example, a width of 210 with tiles of 100 and gaps of 5 gives floor(215/105) = 2.
            return Math.Max(1, (int)Math.Floor((availableSize.Width + TileHOffset) / (TileWidth + TileHOffset)));
        }

        /// <summary>
        /// Grows the tile width to the measured width.
        /// </summary>
        private void SetTileWidth(double deferTileWidth)
        {
            // A zero measurement, such as from having no realised children, leaves the tile size
            // unchanged.
            if (deferTileWidth == 0 || TileWidth == deferTileWidth) return;

            if (TileWidth == Double.PositiveInfinity)
            {
                TileWidth = deferTileWidth;
                return;
            }

            if (TileWidth < deferTileWidth)
                TileWidth = deferTileWidth;
        }

        /// <summary>
        /// Grows the tile height to the measured height.
        /// </summary>
        private void SetTileHeight(double deferTileHeight)
        {
            if (deferTileHeight == 0 || TileHeight == deferTileHeight) return;

            if (TileHeight == Double.PositiveInfinity)
            {
                TileHeight = deferTileHeight;
                return;
            }

            if (TileHeight < deferTileHeight)
                TileHeight = deferTileHeight;
        }

        /// <summary>
        /// Updates the extent and the viewport and tells the owner when they change.
        /// </summary>
        private void UpdateScrollInfo(Size availableSize)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            int itemCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            Size extent = CalculateExtent(availableSize, itemCount);
            // Before the tile size is known, the extent is infinite, so the available size stands
            // in for it.
            if (Double.IsPositiveInfinity(extent.Width) || Double.IsPositiveInfinity(extent.Height))
                extent = availableSize;

            if (extent != Extent)
            {
                Extent = extent;
                if (_owner != null) _owner.InvalidateScrollInfo();
            }

            // An unbounded side of the viewport is taken as the whole extent, so no scrolling is
            // offered on that axis.
            if (Double.IsInfinity(availableSize.Width) || Double.IsNaN(availableSize.Width))
                availableSize.Width = ExtentWidth;

            if (Double.IsInfinity(availableSize.Height) || Double.IsNaN(availableSize.Height))
                availableSize.Height = ExtentHeight;

            if (availableSize != Viewport)
            {
                Viewport = availableSize;
                if (_owner != null) _owner.InvalidateScrollInfo();
            }
        }
        #endregion

        #region IScrollInfo

        public ScrollViewer ScrollOwner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public bool CanHorizontallyScroll { get; set; }

        public bool CanVerticallyScroll { get; set; }

        public double HorizontalOffset { get { return _offset.X; } }

        public double VerticalOffset { get { return _offset.Y; } }

        public Size Extent { get; private set; }

        public double ExtentHeight { get { return Extent.Height; } }

        public double ExtentWidth { get { return Extent.Width; } }

        public Size Viewport { get; private set; }

        public double ViewportHeight { get { return Viewport.Height; } }

        public double ViewportWidth { get { return Viewport.Width; } }

        public void LineUp()
        {
            // A line step and a wheel step are both fixed at 10 pixels.
            SetVerticalOffset(VerticalOffset - 10);
        }

        public void LineDown()
        {
            SetVerticalOffset(VerticalOffset + 10);
        }

        public void PageUp()
        {
            SetVerticalOffset(VerticalOffset - ViewportHeight);
        }

        public void PageDown()
        {
            SetVerticalOffset(VerticalOffset + ViewportHeight);
        }

        public void MouseWheelUp()
        {
            SetVerticalOffset(VerticalOffset - 10);
        }

        public void MouseWheelDown()
        {
            SetVerticalOffset(VerticalOffset + 10);
        }

        // Horizontal scrolling is not supported
        public void LineLeft()
        {
            // Only vertical scrolling is implemented, so every horizontal call throws.
            throw new InvalidOperationException();
        }

        public void LineRight()
        {
            throw new InvalidOperationException();
        }

        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            // An empty rectangle is returned, so bringing an item into view does not scroll the
            // panel.
            return new Rect();
        }

        public void MouseWheelLeft()
        {
            throw new InvalidOperationException();
        }

        public void MouseWheelRight()
        {
            throw new InvalidOperationException();
        }

        public void PageLeft()
        {
            throw new InvalidOperationException();
        }

        public void PageRight()
        {
            throw new InvalidOperationException();
        }

        public void SetHorizontalOffset(double offset)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Scrolls to the given vertical offset, kept within the extent.
        /// </summary>
        public void SetVerticalOffset(double offset)
        {
            // The offset is clamped to the range 0 to ExtentHeight minus ViewportHeight. When
            // everything fits, it is always 0.
            if (offset < 0 || ViewportHeight >= ExtentHeight)
                offset = 0;
            else if (offset + ViewportHeight >= ExtentHeight)
                offset = ExtentHeight - ViewportHeight;

            _offset.Y = offset;

            if (_owner != null) _owner.InvalidateScrollInfo();

            // The transform shifts the content, and the new measure realises the rows that have
            // come into view.
            _trans.Y = -offset;

            this.InvalidateMeasure();
        }
        #endregion
    }
}
