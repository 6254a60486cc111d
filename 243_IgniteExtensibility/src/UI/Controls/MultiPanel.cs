using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Ignite.Extensibility.UI.Controls
{
    public class MultiPanel : StackPanel
    {
        // Constants start with capital letter
        #pragma warning disable CS1591
        public static double DIVIDER_SIZE = 6;
        public static double DIVIDER_HIT_SIZE = 20;
        #pragma warning restore CS1591
        public static double _defaultRegionMinimum = 30;

        public static Dictionary<int, Tuple<double,double> > _PersistedPanelSizes = null;

        private Dictionary<int, Tuple<double, double>> _parsedPanelSizes = null;

        #region Dependency properties

        /// <summary>
        /// This string is parsed by PreparePersistedPanelSizes so that we can get the saved sizes, which is helpful for saving the panel state between application runs
        /// </summary>
        public string PersistedPanelState
        {
            get
            {
                return (string)this.GetValue(PersistedPanelStateProperty);
            }

            set
            {
                this.SetValue(PersistedPanelStateProperty, value);
            }
        }

        #pragma warning disable CS1591
        public static readonly DependencyProperty PersistedPanelStateProperty = DependencyProperty.Register("PersistedPanelState", typeof(string), typeof(MultiPanel), new PropertyMetadata(null, new PropertyChangedCallback(OnPersistedPanelStateChanged)));

        private static void OnPersistedPanelStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as MultiPanel;

            if (c != null)
            {
                c.ResetPanels(true);
            }
        }

        #pragma warning restore CS1591

        /// <summary>
        /// Oh yeah, this property should be set pretty much all the time when using this control, if each child element is going to be able to specify its own minimum size. 
        /// It shouldn't be a problem since Arrange will specify a min size based on this panel's min size property value when it figures out the size of your child elements.
        /// If you don't specify a min panel size it defaults to the _defaultRegionMinimum.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static double GetMinPanelSize(DependencyObject obj)
        {
            return (double)obj.GetValue(MinPanelSizeProperty);
        }

        /// <summary>
        /// Sets the minimum size of a child panel
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetMinPanelSize(DependencyObject obj, double value)
        {
            obj.SetValue(MinPanelSizeProperty, value);
        }

        #pragma warning disable CS1591
        public static readonly DependencyProperty MinPanelSizeProperty = DependencyProperty.RegisterAttached("MinPanelSize", typeof(double), typeof(MultiPanel), new PropertyMetadata(_defaultRegionMinimum, new PropertyChangedCallback(OnMinPanelSizeChanged)));

        private static void OnMinPanelSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // d is the child element, so we don't really do anything with it, but we could handle changes to the setting of the minimum here
        }

        /// <summary>
        /// This property tells the region to grow to its desired size if set to true (and ignore it if not)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetIsPanelExpanded(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPanelExpandedProperty);
        }

        /// <summary>
        /// Set to false to collapse the panel, or to true to expand it again
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetIsPanelExpanded(DependencyObject obj, bool value)
        {
            obj.SetValue(IsPanelExpandedProperty, value);
        }

        public static readonly DependencyProperty IsPanelExpandedProperty = DependencyProperty.RegisterAttached("IsPanelExpanded", typeof(bool), typeof(MultiPanel), new PropertyMetadata(true, new PropertyChangedCallback(OnIsPanelExpandedChanged)));

        private static void OnIsPanelExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var multiPanel = ((d as FrameworkElement).Parent as MultiPanel);
            if (multiPanel == null)
                return; // Just don't do anything because otherwise we throw up a flag with Resharper

            if ((bool)e.NewValue)
                multiPanel.ExpandPanel(d);
            else
                multiPanel.CollapsePanel(d);
        }

        /// <summary>
        /// Gets the value in an attached dependency property for pre-collapsed size: 0 if not pre-collapsed, a number if collapsed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static double GetPreCollapsedSize(DependencyObject obj)
        {
            return (double)obj.GetValue(PreCollapsedSizeProperty);
        }

        /// <summary>
        /// Only meant for use internally, to save state. This contains the size of the panel when preparing for it to be collapsed.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetPreCollapsedSize(DependencyObject obj, double value)
        {
            obj.SetValue(PreCollapsedSizeProperty, value);
        }

        #pragma warning disable CS1591
        public static readonly DependencyProperty PreCollapsedSizeProperty = DependencyProperty.RegisterAttached("PreCollapsedSize", typeof(double), typeof(MultiPanel), new PropertyMetadata(0.0));

        #endregion

        #pragma warning restore CS1591
        public bool IsHorizontal { get => Orientation == Orientation.Horizontal; }

        public bool IsResizingRegion { get => _draggingRegionDivider != -1; }

        public double PanelSize { get => IsHorizontal ? ActualWidth : ActualHeight; }

        List<PanelRegion> _regions = new List<PanelRegion>();

        List<PanelDividerAdorner> _dividers = new List<PanelDividerAdorner>();

        private int _draggingRegionDivider = -1;

        private Point _dragStartPoint;

        public MultiPanel()
        {
            Loaded += OnLoaded;
        }

        public string _PersistedPanelState = "";

        /// <summary>
        /// Returns the current panel state so that it can be persisted.
        /// </summary>
        public string SerializeToString()
        {
            return _PersistedPanelState;
        }

        private void UpdatePersistedPanelState()
        {
            _PersistedPanelState = "";

            if (_regions.Count == 0)
                return; // Nothing to do, or we'd get an exception

            // Every region except the last is written, one "index:currentSize-preCollapsedSize"
            // entry each; the last region is not stored because its size is always the remaining
            // space. With three regions the result looks like "0:200-0|1:150-300".
            _regions.GetRange(0, _regions.Count - 1).ForEach(region =>
            {
                // Regions and InternalChildren share the same index, so the pre-collapsed size is
                // read from the child in the region's position.
                double preCollapsedSize = (double)GetPreCollapsedSize(InternalChildren[_regions.IndexOf(region)]);
                _PersistedPanelState += string.Format(CultureInfo.InvariantCulture, "{0}:{1}-{2}", _regions.IndexOf(region), region.CurrentSize, preCollapsedSize);
                _PersistedPanelState += "|";
            });

            // Trims any stray separator from the ends; when there is only one region nothing is
            // written and the state stays empty.
            _PersistedPanelState = _PersistedPanelState.Trim(new char[] { '|' });
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            ResetPanels();
        }

        /// <summary>
        /// The master ArrangeOverride method, splitting this panel into regions and calls ArrangeUIElement for each child element
        /// </summary>
        /// <param name="arrangeSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            base.ArrangeOverride(arrangeSize);

            // While a divider is dragged the region sizes come from UpdateDragRegion, so they must
            // not be recomputed from the panel size here or the drag would snap back.
            if (_draggingRegionDivider == -1)
                // Not dragging region, so measure initial sizes for regions
                MeasureRegionSizes(IsHorizontal ? Math.Min(arrangeSize.Width, MaxWidth) : Math.Min(arrangeSize.Height, MaxHeight));

            int regionIndex = 0;
            double regionOffset = 0;

            foreach (UIElement child in InternalChildren)
            {
                // First and last are looked up for each child, so their content loses only one
                // half divider instead of two.
                bool isFirst = child == InternalChildren.OfType<UIElement>().First();
                bool isLast = child == InternalChildren.OfType<UIElement>().Last();

                double regionSize = GetRegionSize(regionIndex);

                Size contentSize = GetContentSize(regionSize, arrangeSize, regionIndex, isFirst, isLast);
                double contentOffset = GetContentOffset(regionOffset, isFirst);

                Point contentOrigin = IsHorizontal ? new Point(contentOffset, 0) : new Point(0, contentOffset);

                UpdateChildUIElementMaxSize(child, regionIndex, ref contentOffset, contentSize, isFirst, isLast, contentOrigin);
                UpdateDividerOffset(isLast, regionIndex, contentOffset, contentSize);

                // Region offsets add up the full region size, dividers included, so each child
                // starts half a divider past its region start.
                regionOffset += regionSize;
                regionIndex++;
            }

            // The saved state is rebuilt on every arrange, so SerializeToString returns the layout
            // as of the most recent arrange.
            UpdatePersistedPanelState();

            return arrangeSize;
        }

        private double GetRegionSize(int regionIndex)
        {
            try
            {
                // A region is never arranged smaller than its minimum, even if CurrentSize dropped
                // below it while collapsing.
                return Math.Max(GetRegionMinimum(regionIndex), _regions[regionIndex].CurrentSize);
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Error getting the region size: {0}", ex);
                // An index past the region list lands here and falls back to the default minimum
                // instead of failing the whole arrange.
                return _defaultRegionMinimum; // Return a default region size if an exception occurs
            }
        }

        private Size GetContentSize(double regionSize, Size arrangeSize, int regionIndex, bool isFirst, bool isLast)
        {
            // If anything below throws, Size.Empty is returned and passed on to Arrange for that
            // child.
            Size contentSize = Size.Empty;

            try
            {
                contentSize = IsHorizontal
                    ? new Size(Math.Max(GetRegionMinimum(regionIndex), regionSize), Math.Max(arrangeSize.Height, MinHeight))
                    : new Size(Math.Max(arrangeSize.Width, MinWidth), Math.Max(GetRegionMinimum(regionIndex), regionSize));

                // Half a divider is taken off the side facing a neighbour, but never below the
                // region minimum. With a 200 wide region and a 6 wide divider the content is 197
                // wide.
                contentSize.Width = Math.Max(GetRegionMinimum(regionIndex), contentSize.Width - (IsHorizontal ? DIVIDER_SIZE / 2 : 0));
                contentSize.Height = Math.Max(GetRegionMinimum(regionIndex), contentSize.Height - (IsHorizontal ? 0 : DIVIDER_SIZE / 2));

                // Middle regions have a divider on both sides, so they lose a second half divider:
                // 200 becomes 194.
                if (!(isFirst || isLast))
                {
                    contentSize.Width -= (IsHorizontal ? DIVIDER_SIZE / 2 : 0);
                    contentSize.Height -= (IsHorizontal ? 0 : DIVIDER_SIZE / 2);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Error getting the content size: {0}", ex);
            }

            return contentSize;
        }

        private double GetContentOffset(double regionOffset, bool isFirst)
        {
            return isFirst ? regionOffset : regionOffset + DIVIDER_SIZE / 2;
        }

        private void UpdateChildUIElementMaxSize(UIElement child, int regionIndex, ref double contentOffset, Size contentSize, bool isFirst, bool isLast, Point contentOrigin)
        {
            try
            {
                // The horizontal content is allowed 2 more units of MaxWidth than it is arranged
                // with; vertical content is capped exactly.
                if (IsHorizontal)
                    (child as FrameworkElement).MaxWidth = contentSize.Width + 2;
                else
                    (child as FrameworkElement).MaxHeight = contentSize.Height;

                child.Arrange(new Rect(contentOrigin, contentSize));
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Error updating the child UI element size: {0}", ex);
            }
        }

        private void UpdateDividerOffset(bool isLast, int regionIndex, double contentOffset, Size contentSize)
        {
            try
            {
                if (!isLast)
                {
                    // The divider sits at the far edge of this region's content, and a divider
                    // exists only between a region and the next one.
                    _dividers[regionIndex].Offset = contentOffset + (IsHorizontal ? contentSize.Width : contentSize.Height);
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Error updating divider offset: {0}", ex);
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Region sizes are measured and a divider is hit-tested on every mouse down, so a
            // click on a divider starts a drag and is not passed to the children.
            SetupDragRegion(e.GetPosition(this));

            if (IsResizingRegion) // Drag just started
            {
                e.Handled = true;
                return;
            }

            base.OnMouseDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (IsResizingRegion)
            {
                // Don't track the mouse outside the control, we want this control sized EXACTLY
                if (e.LeftButton != MouseButtonState.Pressed)
                    StopDragRegion();
                else
                {
                    UpdateDragRegion(e.GetPosition(this));
                    e.Handled = true; // Makes sure we don't get these mouse move events while resizing (similar to MouseDown above)
                }

                if (e.Handled)
                    return;
            }
            else if (HitTestRegionDivider(e.GetPosition(this)) != -1)
                Cursor = IsHorizontal ? Cursors.SizeWE : Cursors.SizeNS;
            else
                Cursor = null;

            base.OnPreviewMouseMove(e);
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (IsResizingRegion)
                StopDragRegion();

            base.OnMouseUp(e);
        }

        private void SetupDragRegion(Point dragOriginPoint)
        {
            // PreDragSize has to match the current layout before the drag starts, because
            // UpdateDragRegion measures every change from it.
            MeasureRegionSizes(PanelSize); // Must update region sizes with current actual panel size so dragging works

            _draggingRegionDivider = HitTestRegionDivider(dragOriginPoint);

            if (IsResizingRegion)
            {
                Mouse.Capture(this);
                // The size before the drag is kept so that dragging past the minimum collapses the
                // region and it can later expand back to that size.
                InternalChildren[_draggingRegionDivider].SetValue(PreCollapsedSizeProperty, _regions[_draggingRegionDivider].CurrentSize);
                _dragStartPoint = dragOriginPoint;
            }
        }

        private void UpdateDragRegion(Point dragCurrentPoint)
        {
            bool isHorizontalOrientation = (Orientation == Orientation.Horizontal);

            // The offset is always measured from where the drag started, not from the last move,
            // so the sizes never drift.
            Vector dragVector = dragCurrentPoint - _dragStartPoint;
            double dragOffset = isHorizontalOrientation ? dragVector.X : dragVector.Y;

            // A drag changes the dragged region and always the last region, never the region right
            // after the divider. Dragging 50 from a region 200 and a last region 300 gives 250 and
            // 250.
            double smallerRegionSize = _regions[_draggingRegionDivider].PreDragSize + dragOffset;
            double smallerRegionMinimum = GetRegionMinimum(_draggingRegionDivider);
            // Dragging below the minimum clamps the region to its minimum and marks it collapsed.
            // A 30 minimum, 100 start and a drag of -90 give an offset of -70 and a size of 30.
            if (smallerRegionSize < smallerRegionMinimum) // To left/smaller panel past minimum limit
            {
                dragOffset += smallerRegionMinimum - smallerRegionSize; // Snap drag sizes to minimum
                smallerRegionSize = _regions[_draggingRegionDivider].PreDragSize + dragOffset;
                var collapsingPanel = InternalChildren[_draggingRegionDivider]; // The panel to collapse
                // Setting IsPanelExpanded runs CollapsePanel via the change callback, so it is
                // only set when it actually changes.
                if ((bool)collapsingPanel.GetValue(IsPanelExpandedProperty)) // Don't bother doing the work below if the panel is already collapsed
                    collapsingPanel.SetValue(IsPanelExpandedProperty, false);

            }
            else
            {
                var expandingPanel = InternalChildren[_draggingRegionDivider];
                if (!(bool)expandingPanel.GetValue(IsPanelExpandedProperty)) // Don't bother doing the work if the panel is already expanded
                    expandingPanel.SetValue(IsPanelExpandedProperty, true);
            }

            int higherIndex = _regions.Count - 1;
            double largerRegionSize = _regions[higherIndex].PreDragSize - dragOffset;
            double largerRegionMinimum = GetRegionMinimum(higherIndex);
            // The last region is clamped to its own minimum in the same way, and the dragged
            // region then takes back the offset that could not be used.
            if (largerRegionSize < largerRegionMinimum) // To right/larger panel past minimum limit
            {
                dragOffset -= largerRegionMinimum - largerRegionSize; // Snap drag sizes to minimum
                smallerRegionSize = _regions[_draggingRegionDivider].PreDragSize + dragOffset;
                largerRegionSize = _regions[higherIndex].PreDragSize - dragOffset;
            }

            // Update region sizes
            _regions[_draggingRegionDivider].CurrentSize = smallerRegionSize;
            _regions[higherIndex].CurrentSize = largerRegionSize;

            InvalidateArrange();
        }

        private void StopDragRegion()
        {
            // Capture should have equal releases
            if (IsResizingRegion)
            {
                ReleaseMouseCapture();
                // A region that is still expanded when the drag ends drops its saved size; a
                // collapsed one keeps it so that it can be expanded again.
                if (_draggingRegionDivider != -1 && GetIsPanelExpanded(InternalChildren[_draggingRegionDivider]))
                    InternalChildren[_draggingRegionDivider].SetValue(PreCollapsedSizeProperty, 0.0);

                _draggingRegionDivider = -1;
                InvalidateArrange();
            }
        }

        private double GetRegionMinimum(int index)
        {
            try
            {
                object panelMin = InternalChildren[index].GetValue(MinPanelSizeProperty);
                // GetValue returns the registered default of _defaultRegionMinimum for a double
                // attached property, so the null branch is not reached in practice.
                return panelMin == null ? (index == 0 || (_regions != null && index == _regions.IndexOf(_regions.Last())) ? DIVIDER_SIZE / 2 : DIVIDER_SIZE) : (double)panelMin;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Error getting the region minimum size: {0}", ex);
                return _defaultRegionMinimum; // Return a default region minimum in case of an exception
            }
        }

        private int HitTestRegionDivider(Point point)
        {
            int index = 0;
            bool foundDivider = false;

            // Recalculate hit divider after collapse
            Size dividerSize = IsHorizontal ? new Size(DIVIDER_HIT_SIZE, ActualHeight) : new Size(ActualWidth, DIVIDER_HIT_SIZE);
            Rect divider = new Rect(new Point(0, 0), dividerSize);

            // Each divider is hit-tested across DIVIDER_HIT_SIZE centred on the region's end. With
            // regions 200 and 150 the hit areas are 190..210 and 340..360.
            double offset = 0;
            // The last region is unused in hit test because it is the remaining area, has no divider to hit
            _regions.ForEach(r =>
            {
                if (r == _regions.Last())
                    return;

                if (foundDivider)
                    return;

                offset += r.CurrentSize;
                // Don't allow divider to exist for collapsed panel
                if (!(bool)InternalChildren[index].GetValue(IsPanelExpandedProperty))
                {
                    index++;
                    return;
                }

                if (IsHorizontal)
                    divider.X = offset - DIVIDER_HIT_SIZE / 2;
                else
                    divider.Y = offset - DIVIDER_HIT_SIZE / 2;

                if (divider.Contains(point))
                {
                    foundDivider = true;
                    return;
                }

                index++;
            });

            // The returned index is the region the divider follows, and that is also the region
            // the drag resizes.
            return foundDivider ? index : -1;
        }

        /// <summary>
        /// Updates region sizes by comparing initialized percentages with panel sizes.
        /// </summary>
        /// <param name="panelSize">Total size of the panel.</param>
        private void MeasureRegionSizes(double panelSize)
        {
            // Calculate region sizes based on percentages and total panel size
            _regions.ForEach(r =>
            {
                // A percentage set at start is used once to set the size and is then cleared, so
                // later measures keep the sizes reached by dragging.
                if (r.InitializedPercentage != 0)
                {
                    r.CurrentSize = r.InitializedPercentage * panelSize;
                    r.CurrentPercentage = r.InitializedPercentage;
                    r.InitializedPercentage = 0;
                }
                // Every measure starts a new drag baseline.
                r.PreDragSize = r.CurrentSize;
            });

            // The last region is 'the rest of the available space'
            if (_regions.Count == 0)
                return;
            var lastRegion = _regions.Last();

            // Check two minimums before setting the size
            var lastRegionMinimum = GetMinPanelSize((UIElement)InternalChildren.OfType<UIElement>().Last());

            double combinedRegionSize = _regions.Sum(r => r != lastRegion ? r.CurrentSize : 0);
            // The last region takes what is left. With a panel of 800 and regions of 200 and 250
            // ahead of it, it gets 350.
            lastRegion.CurrentSize = panelSize - combinedRegionSize;
            lastRegion.CurrentPercentage = lastRegion.CurrentSize / panelSize;
            lastRegion.PreDragSize = lastRegion.CurrentSize;

            // Check the combined regions to see whether we need to update the regions... we have a 'locked in place' size that should be used
            if (lastRegion.CurrentSize < lastRegionMinimum)
            {
                // If the panel size is less than the last region minimum, we have a problem
                if (panelSize < lastRegionMinimum)
                    throw new Exception("Set minimum application width to work with the minimum sizes of the multi-panel control");

                // If we can shrink the second to last region, do so
                if (_regions[_regions.Count - 2].CurrentSize - (lastRegionMinimum - lastRegion.CurrentSize) >= GetMinPanelSize(InternalChildren[_regions.Count - 2]))
                    _regions[_regions.Count - 2].CurrentSize -= (lastRegionMinimum - lastRegion.CurrentSize);
                else
                {
                    // Otherwise, we can't shrink the last region, so we need to scale down all the regions to make sure we can expand the last region back to its minimum

                    double scaleBy = ((panelSize - lastRegionMinimum) / combinedRegionSize);
                    _regions.GetRange(0, _regions.Count - 1).ForEach(region =>
                    {
                        region.CurrentSize *= scaleBy;
                        region.CurrentPercentage = region.CurrentSize / panelSize;
                        region.PreDragSize = region.CurrentSize;
                    });
                }

                // Whatever happens above, as long as panel size >= lastRegionMinimum, we should now have a panel size to work with

                lastRegion.CurrentSize = lastRegionMinimum;
                lastRegion.CurrentPercentage = lastRegion.CurrentSize / panelSize;
                lastRegion.PreDragSize = lastRegion.CurrentSize;
            }
        }

        public void ExpandPanel(object content)
        {
            var child = content as UIElement;
            var index = InternalChildren.IndexOf(child);

            // A child past the region list has no region to change. IndexOf returns -1 for a child
            // that is not in the panel, and that is not caught by this check.
            if (index >= _regions.Count || index >= _dividers.Count) // Something else besides a real region
                return;

            // Expanding goes back to the size saved at collapse; if none was saved this is 0, and
            // arrange raises it to the minimum.
            _regions[index].CurrentSize = (double)child.GetValue(PreCollapsedSizeProperty);
            _regions[index].CurrentPercentage = _regions[index].CurrentSize / PanelSize;
            _dividers[index].IsDividerVisible = true;

            child.SetValue(PreCollapsedSizeProperty, 0.0);

            InvalidateArrange();
        }

        public void CollapsePanel(object content)
        {
            var child = content as UIElement;
            var index = InternalChildren.IndexOf(child);

            if (index >= _regions.Count || index >= _dividers.Count) // Something else besides a real region
                return;

            // An existing saved size is kept, so collapsing twice cannot overwrite the expanded
            // size with the collapsed one.
            if ((double)child.GetValue(PreCollapsedSizeProperty) == 0)
                child.SetValue(PreCollapsedSizeProperty, _regions[index].CurrentSize);

            _regions[index].CurrentSize = (double)child.GetValue(MinPanelSizeProperty);
            _regions[index].CurrentPercentage = 0.0;
            _dividers[index].IsDividerVisible = false;

            InvalidateArrange();
        }

        private void PreparePersistedPanelSizes(bool hardReset = false)
        {
            // The parsed sizes are kept per panel and copied into the static field, so a soft
            // reset uses this panel's own sizes.
            if (_parsedPanelSizes != null && !hardReset) // No need to prepare if the property exists and we aren't resetting
            {
                _PersistedPanelSizes = _parsedPanelSizes;
                return;
            }

            bool hasParseIssues = false;

            // Check to see if the PersistedPanelState property is set
            if (!string.IsNullOrEmpty(PersistedPanelState))
            {
                // Setting PersistedPanelState here runs the change callback again, which calls a
                // hard reset and comes back into this method.
                PersistedPanelState = PersistedPanelState.Trim(new char[] { '|' });
                _PersistedPanelSizes = new Dictionary<int, Tuple<double, double>>();

                // Split the string that looks like this at the | char: "0:468.452244791668-300|1:31.547755208332-0"

                PersistedPanelState.Split('|').ToList().ForEach(panelString =>
                {
                    try
                    {

                        // Each entry must read "index:size-preCollapsed". One bad entry sets
                        // hasParseIssues, and then every entry falls back to the defaults.
                        var keyValues = panelString.Split(':').ToList();
                        var regionIndex = int.Parse(keyValues[0]);
                        string[] sizes = keyValues[1].Split('-');
                        // Parsing uses the invariant culture so a decimal point survives a machine
                        // with a comma culture; a negative number, having its own "-", does not
                        // parse.
                        _PersistedPanelSizes[regionIndex] = new Tuple<double, double>(double.Parse(sizes[0], CultureInfo.InvariantCulture), double.Parse(sizes[1], CultureInfo.InvariantCulture));
                    }
                    catch (Exception ex)
                    {
                        hasParseIssues = true;
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.ERROR, "Error preparing persisted panel sizes: {0}", ex);
                    }
                });
            }
            else
                hasParseIssues = true;

            // If anything went wrong while parsing, use default sizes instead
            if (hasParseIssues)
            {
                // The defaults cover only regions 0 and 1, so a panel with more than three
                // children would find no entry in ResetPanels.
                _PersistedPanelSizes = new Dictionary<int, Tuple<double, double>>()
                {
                    { 0, new Tuple<double, double>(200, 200) },
                    { 1, new Tuple<double, double>(250, 250) }
                };
            }

            _parsedPanelSizes = _PersistedPanelSizes;
        }

        /// <summary>
        /// Rebuilds the regions and dividers from the persisted panel sizes
        /// </summary>
        internal void ResetPanels(bool hardReset = false)
        {
            PreparePersistedPanelSizes(hardReset);


            // Old dividers have to be taken off the adorner layer first, or they stay on screen
            // after the lists are rebuilt.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
            if (adornerLayer != null && _dividers.Any())
            {
                // Remove previous divider list
                _dividers.ForEach(d => adornerLayer.Remove(d));
            }

            _dividers.Clear();

            // Reset regions
            _regions.Clear();
            int i = 0;
            // One region is made per child; each region but the last takes its size from the saved
            // data by index (or an equal share when it has no entry), and the last gets whatever
            // space remains.
            while (_regions.Count != InternalChildren.Count)
            {
                if (i < InternalChildren.Count - 1 && _PersistedPanelSizes.ContainsKey(i))
                {
                    _regions.Add(new PanelRegion()
                    {
                        InitializedPercentage = 0,
                        CurrentSize = _PersistedPanelSizes[i].Item1
                    });

                    SetPreCollapsedSize(InternalChildren[i], _PersistedPanelSizes[i].Item2);
                }
                else if (i < InternalChildren.Count - 1)
                    _regions.Add(new PanelRegion()
                    {
                        InitializedPercentage = 1.0 / InternalChildren.Count
                    });
                else
                    _regions.Add(new PanelRegion()
                    {
                        InitializedPercentage = 0
                    });

                i++;
            }

            // Add dividers for all but the last region
            if (adornerLayer != null)
            {
                // There is one divider fewer than regions, so _dividers[i] is the divider after
                // region i. Without an adorner layer, such as before loading, no dividers are
                // created.
                _regions.Where(r => r != _regions.Last()).ToList().ForEach(r =>
                            {
                                var d = new PanelDividerAdorner(this, IsHorizontal);
                                _dividers.Add(d);
                                if (adornerLayer != null)
                                    adornerLayer.Add(d);
                            });
                InvalidateArrange();
            }

            // Reflect the expanded/collapsed state properties
            if (hardReset)
                ValidatePanelSizes();


            UpdateLayout();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ValidatePanelSizes();
        }

        private void ValidatePanelSizes()
        {
            if (string.IsNullOrEmpty(PersistedPanelState))
                return;

            // This is deferred to the dispatcher so that the regions have been laid out before
            // sizes are compared with minimums.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                InternalChildren.Cast<UIElement>().ToList().ForEach(panel =>
                {
                    var index = InternalChildren.IndexOf(panel);
                    double minimumPanelSize = GetMinPanelSize(panel);
                    double currentSize = _regions[index].CurrentSize;
                    // A region is only counted as expanded when it is larger than its minimum; one
                    // exactly at its minimum is collapsed.
                    SetIsPanelExpanded(panel, (currentSize > minimumPanelSize));
                });
            }));
        }
    }

    internal class PanelRegion
    {
        public double InitializedPercentage { get; set; }
        public double CurrentSize { get; set; }
        public double CurrentPercentage { get; set; }
        public double PreDragSize { get; set; }
    }

    internal class PanelDividerAdorner : Adorner
    {
        Grid _visual;

        public double Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
                // Changing the offset arranges the adorner again, moving the line without a new
                // layout of the panel.
                InvalidateArrange();
            }
        }

        double _offset;

        public bool IsDividerVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                // Hidden keeps the divider's layout slot but draws nothing.
                _visual.Visibility = _isVisible ? Visibility.Visible : Visibility.Hidden;
            }
        }

        bool _isVisible = false;

        public bool IsHorizontal { get; private set; }

        public PanelDividerAdorner(UIElement adornedElement, bool isHorizontal): base(adornedElement)
        {
            // The adorner never takes mouse input; the panel hit-tests dividers itself over the
            // wider DIVIDER_HIT_SIZE area.
            IsHitTestVisible = false;
            IsHorizontal = isHorizontal;

            // This will be the WPF visual drawn on-screen
            _visual = new Grid()
            {
                Background = Brushes.Transparent
            };

            var line = new Border() { Background = Brushes.Transparent };
            line.BorderThickness = new Thickness(1, 0, 0, 0);
            line.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFD7D7D7"));
            line.Width = 5;

            var separator = new Separator
            {
                ShowShadow = true,
                FadeEnd = true,
                FadeStart = true,
                Orientation = IsHorizontal ? Separator.SeparatorType.Left : Separator.SeparatorType.Top,
                Color = (Color)ColorConverter.ConvertFromString("#FF424242")
            };

            separator.Margin = new Thickness(-1, 0, 0, 0);

            line.Child = separator;
            _visual.IsHitTestVisible = false;

            AddVisualChild(_visual);
            _visual.Children.Add(line);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (IsHorizontal)
                _visual.Arrange(new Rect(new Point(Offset + 1, 0), new Size(MultiPanel.DIVIDER_SIZE, finalSize.Height)));
            else
                _visual.Arrange(new Rect(new Point(0, Offset + 1), new Size(finalSize.Width, MultiPanel.DIVIDER_SIZE)));

            return finalSize;
        }

        protected override int VisualChildrenCount { get { return 1; } }
        protected override Visual GetVisualChild(int index)
        {
            return _visual;
        }
    }
}
