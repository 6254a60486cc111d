// Stand-in for Visifire's WPF charts. The chart engine is not rebuilt: Chart is a WPF control
// that holds its series, axes, legends and trend lines, builds each series' data points from its
// DataSource through its DataMappings (following the source's changes), draws plain columns or
// lines with the trend lines over them, and raises Rendered after each drawing pass.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Visifire.Commons;

namespace Visifire.Commons
{
    /// <summary>An element that shows a tooltip.</summary>
    public interface IToolTip
    {
        string ToolTipText { get; set; }
    }
}

namespace Visifire.Charts
{
    public enum RenderAs { Column, Line, Spline, Bar, Area, Pie, Doughnut, StackedColumn, StackedBar, Point, Bubble, StepLine }

    public enum ChartValueTypes { Auto, Numeric, Date, DateTime, Time }

    public enum IntervalTypes { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds }

    /// <summary>A point of a series.</summary>
    public interface IDataPoint : IToolTip
    {
        object XValue { get; set; }
        double YValue { get; set; }
        string AxisXLabel { get; set; }
        string Name { get; set; }
        Brush Color { get; set; }
        string LabelText { get; set; }
    }

    /// <summary>A point of a series.</summary>
    public class DataPoint : IDataPoint
    {
        internal DataSeries Parent { get; set; }

        public object XValue { get; set; }
        public double YValue { get; set; }
        public string AxisXLabel { get; set; }
        public string Name { get; set; }
        public Brush Color { get; set; }
        public string ToolTipText { get; set; }
        public string LabelText { get; set; }
        public double LabelAngle { get; set; } = double.NaN;
        public bool? LabelEnabled { get; set; }

        /// <summary>The tooltip with its #-tokens replaced by this point's values.</summary>
        public string ParseToolTipText()
        {
            string text = ToolTipText ?? (Parent == null ? null : Parent.ToolTipText) ?? "";
            return text.Replace("#LegendText", Parent == null ? "" : Parent.LegendText ?? Parent.Name ?? "")
                .Replace("#AxisXLabel", AxisXLabel ?? "")
                .Replace("#XValue", Convert.ToString(XValue, CultureInfo.CurrentCulture))
                .Replace("#YValue", YValue.ToString(CultureInfo.CurrentCulture));
        }
    }

    /// <summary>Maps a property of a DataSource item (Path) to a data point property (MemberName).</summary>
    public class DataMapping
    {
        public string MemberName { get; set; }
        public string Path { get; set; }
    }

    public class DataMappingCollection : Collection<DataMapping> { }

    public class DataPointCollection : ObservableCollection<IDataPoint> { }

    /// <summary>A series of points, given one by one or built from a DataSource.</summary>
    public class DataSeries : FrameworkElement
    {
        private IEnumerable m_dataSource;

        public DataSeries()
        {
            DataPoints = new DataPointCollection();
            DataMappings = new DataMappingCollection();
            DataPoints.CollectionChanged += (s, e) => { if (e.NewItems != null) foreach (DataPoint p in e.NewItems.OfType<DataPoint>()) p.Parent = this; Changed(); };
        }

        internal Chart Chart { get; set; }

        public DataPointCollection DataPoints { get; }
        public DataMappingCollection DataMappings { get; }
        public RenderAs RenderAs { get; set; }
        public string LegendText { get; set; }
        public string Legend { get; set; }
        public bool? ShowInLegend { get; set; }
        public bool? Enabled { get; set; }
        public bool? LabelEnabled { get; set; }
        public bool SelectionEnabled { get; set; }
        public string ToolTipText { get; set; }
        public ChartValueTypes XValueType { get; set; }
        public string XValueFormatString { get; set; }
        public Brush Color { get; set; }
        public double LineThickness { get; set; } = 2;

        /// <summary>The items to build the points from: one point an item, its properties copied by the
        /// DataMappings; the points follow the items' and the list's changes.</summary>
        public IEnumerable DataSource
        {
            get { return m_dataSource; }
            set
            {
                if (m_dataSource is INotifyCollectionChanged oldList)
                    oldList.CollectionChanged -= OnSourceCollectionChanged;
                UnhookItems();
                m_dataSource = value;
                if (m_dataSource is INotifyCollectionChanged newList)
                    newList.CollectionChanged += OnSourceCollectionChanged;
                Rebind();
            }
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UnhookItems();
            Rebind();
        }

        private object[] m_items = new object[0];

        private void UnhookItems()
        {
            foreach (INotifyPropertyChanged item in m_items.OfType<INotifyPropertyChanged>())
                item.PropertyChanged -= OnSourceItemChanged;
            m_items = new object[0];
        }

        private void Rebind()
        {
            DataPoints.Clear();
            if (m_dataSource == null)
                return;
            m_items = m_dataSource.Cast<object>().ToArray();
            foreach (object item in m_items)
            {
                DataPoint point = new DataPoint();
                Map(item, point);
                DataPoints.Add(point);
                if (item is INotifyPropertyChanged notify)
                    notify.PropertyChanged += OnSourceItemChanged;
            }
        }

        private void OnSourceItemChanged(object sender, PropertyChangedEventArgs e)
        {
            int index = Array.IndexOf(m_items, sender);
            if (index >= 0 && index < DataPoints.Count && DataPoints[index] is DataPoint point)
            {
                Map(sender, point);
                Changed();
            }
        }

        private void Map(object item, DataPoint point)
        {
            foreach (DataMapping mapping in DataMappings)
            {
                PropertyInfo source = item.GetType().GetProperty(mapping.Path ?? mapping.MemberName ?? "");
                PropertyInfo target = typeof(DataPoint).GetProperty(mapping.MemberName ?? "");
                if (source == null || target == null || !target.CanWrite)
                    continue;
                target.SetValue(point, ConvertValue(source.GetValue(item, null), target.PropertyType), null);
            }
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(Brush))
            {
                if (value is Color color)
                    return new SolidColorBrush(color);
                if (value is System.Drawing.Color drawing)
                    return new SolidColorBrush(System.Windows.Media.Color.FromArgb(drawing.A, drawing.R, drawing.G, drawing.B));
                return new BrushConverter().ConvertFrom(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal void Changed()
        {
            if (Chart != null)
                Chart.InvalidateVisual();
        }
    }

    /// <summary>A horizontal line at a value across the plot area.</summary>
    public class TrendLine : FrameworkElement
    {
        public double Value { get; set; }
        public Brush LineColor { get; set; } = Brushes.Red;
        public double LineThickness { get; set; } = 1;
        public string LabelText { get; set; }
        public Brush LabelFontColor { get; set; } = Brushes.Black;
        public bool? Enabled { get; set; }
    }

    public class Title : FrameworkElement
    {
        public string Text { get; set; }
        public Brush FontColor { get; set; }
        public bool? Enabled { get; set; }
    }

    public class Legend : FrameworkElement
    {
        public bool? Enabled { get; set; }
        public string Title { get; set; }
    }

    public class Ticks : FrameworkElement
    {
        public bool? Enabled { get; set; }
        public double? Interval { get; set; }
    }

    public class AxisLabels : FrameworkElement
    {
        public bool? Enabled { get; set; }
        public double? Angle { get; set; }
    }

    public class CustomAxisLabel : FrameworkElement
    {
        public object From { get; set; }
        public object To { get; set; }
        public string Text { get; set; }
    }

    public class CustomAxisLabels : FrameworkElement
    {
        public CustomAxisLabels()
        {
            Labels = new ObservableCollection<CustomAxisLabel>();
        }

        public bool? Enabled { get; set; }
        public ObservableCollection<CustomAxisLabel> Labels { get; }
    }

    /// <summary>An axis: its range, interval and labels.</summary>
    public class Axis : FrameworkElement
    {
        public Axis()
        {
            Ticks = new ObservableCollection<Ticks>();
            CustomAxisLabels = new ObservableCollection<CustomAxisLabels>();
        }

        public bool? Enabled { get; set; }
        public double? AxisMinimum { get; set; }
        public double? AxisMaximum { get; set; }
        public double Interval { get; set; } = double.NaN;
        public IntervalTypes IntervalType { get; set; }
        public string ValueFormatString { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Title { get; set; }
        public ObservableCollection<Ticks> Ticks { get; }
        public AxisLabels AxisLabels { get; set; }
        public ObservableCollection<CustomAxisLabels> CustomAxisLabels { get; }

        /// <summary>The maximum in use: the one set, else the data's, rounded up to the interval.</summary>
        public double ActualAxisMaximum { get; internal set; } = 1;
        public double ActualAxisMinimum { get; internal set; }
        /// <summary>The interval in use: the one set, else a fifth of the range.</summary>
        public double ActualInterval { get; internal set; } = 1;

        internal void Fit(double dataMin, double dataMax)
        {
            double min = AxisMinimum ?? Math.Min(0, dataMin);
            double max = AxisMaximum ?? Math.Max(dataMax, min + 1);
            double interval = double.IsNaN(Interval) || Interval <= 0 ? NiceInterval((max - min) / 5) : Interval;
            if (!AxisMaximum.HasValue)
                max = Math.Ceiling(max / interval) * interval;
            ActualAxisMinimum = min;
            ActualAxisMaximum = max;
            ActualInterval = interval;
        }

        private static double NiceInterval(double raw)
        {
            if (raw <= 0 || double.IsNaN(raw))
                return 1;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double[] steps = { 1, 2, 2.5, 5, 10 };
            return steps.Select(s => s * power).First(s => s >= raw);
        }
    }

    /// <summary>The chart control.</summary>
    public class Chart : Control
    {
        private static readonly Color[][] s_colorSets =
        {
            new[] { Color.FromRgb(79, 129, 189), Color.FromRgb(192, 80, 77), Color.FromRgb(155, 187, 89), Color.FromRgb(128, 100, 162), Color.FromRgb(75, 172, 198), Color.FromRgb(247, 150, 70) },
            new[] { Color.FromRgb(0, 112, 192), Color.FromRgb(255, 192, 0), Color.FromRgb(0, 176, 80), Color.FromRgb(112, 48, 160), Color.FromRgb(255, 0, 0), Color.FromRgb(0, 176, 240) },
        };

        private bool m_renderedPending;

        public Chart()
        {
            Series = new ObservableCollection<DataSeries>();
            TrendLines = new ObservableCollection<TrendLine>();
            Legends = new ObservableCollection<Legend>();
            Titles = new ObservableCollection<Title>();
            AxesX = new ObservableCollection<Axis>();
            AxesY = new ObservableCollection<Axis>();
            Series.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (DataSeries series in e.NewItems)
                        series.Chart = this;
                InvalidateVisual();
            };
            TrendLines.CollectionChanged += (s, e) => InvalidateVisual();
            ColorSet = "Visifire1";
        }

        /// <summary>Raised after the chart has drawn its series.</summary>
        public event EventHandler Rendered;

        public ObservableCollection<DataSeries> Series { get; }
        public ObservableCollection<TrendLine> TrendLines { get; }
        public ObservableCollection<Legend> Legends { get; }
        public ObservableCollection<Title> Titles { get; }
        public ObservableCollection<Axis> AxesX { get; }
        public ObservableCollection<Axis> AxesY { get; }
        public string ColorSet { get; set; }
        public bool View3D { get; set; }
        public bool AnimatedUpdate { get; set; }
        public bool AnimationEnabled { get; set; }
        public bool ScrollingEnabled { get; set; }
        public bool ZoomingEnabled { get; set; }

        private Color SeriesColor(int index)
        {
            int set = string.Equals(ColorSet, "Visifire2", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            return s_colorSets[set][index % s_colorSets[set].Length];
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            Rect area = new Rect(40, 10, Math.Max(0, ActualWidth - 50), Math.Max(0, ActualHeight - 40));
            dc.DrawRectangle(Background ?? Brushes.White, null, new Rect(0, 0, ActualWidth, ActualHeight));
            DataSeries[] shown = Series.Where(s => s.Enabled != false && s.DataPoints.Count > 0).ToArray();
            double[] values = shown.SelectMany(s => s.DataPoints.Select(p => p.YValue)).Concat(TrendLines.Select(t => t.Value)).ToArray();
            Axis yAxis = AxesY.FirstOrDefault() ?? new Axis();
            yAxis.Fit(values.Length == 0 ? 0 : values.Min(), values.Length == 0 ? 1 : values.Max());
            if (area.Width > 0 && area.Height > 0)
            {
                double range = Math.Max(yAxis.ActualAxisMaximum - yAxis.ActualAxisMinimum, double.Epsilon);
                Func<double, double> y = v => area.Bottom - (Math.Min(Math.Max(v, yAxis.ActualAxisMinimum), yAxis.ActualAxisMaximum) - yAxis.ActualAxisMinimum) / range * area.Height;
                Pen axisPen = new Pen(Brushes.Gray, 1);
                dc.DrawLine(axisPen, area.BottomLeft, area.BottomRight);
                dc.DrawLine(axisPen, area.TopLeft, area.BottomLeft);
                int slots = shown.Length == 0 ? 0 : shown.Max(s => s.DataPoints.Count);
                double slot = slots == 0 ? 0 : area.Width / slots;
                int columns = shown.Count(s => s.RenderAs == RenderAs.Column || s.RenderAs == RenderAs.Bar);
                int column = 0;
                for (int i = 0; i < shown.Length; i++)
                {
                    DataSeries series = shown[i];
                    Brush seriesBrush = series.Color ?? new SolidColorBrush(SeriesColor(Series.IndexOf(series)));
                    if (series.RenderAs == RenderAs.Column || series.RenderAs == RenderAs.Bar)
                    {
                        double width = slot / Math.Max(1, columns) * 0.8;
                        for (int j = 0; j < series.DataPoints.Count; j++)
                        {
                            IDataPoint point = series.DataPoints[j];
                            double left = area.Left + j * slot + slot * 0.1 + column * width;
                            double top = y(Math.Max(point.YValue, 0)), bottom = y(Math.Min(point.YValue, 0));
                            dc.DrawRectangle(point.Color ?? seriesBrush, null, new Rect(left, top, width, Math.Max(0, bottom - top)));
                        }
                        column++;
                    }
                    else
                    {
                        Pen pen = new Pen(seriesBrush, series.LineThickness);
                        for (int j = 1; j < series.DataPoints.Count; j++)
                            dc.DrawLine(pen, new Point(area.Left + (j - 0.5) * slot, y(series.DataPoints[j - 1].YValue)), new Point(area.Left + (j + 0.5) * slot, y(series.DataPoints[j].YValue)));
                    }
                }
                foreach (TrendLine line in TrendLines.Where(t => t.Enabled != false))
                {
                    double ty = y(line.Value);
                    dc.DrawLine(new Pen(line.LineColor, line.LineThickness), new Point(area.Left, ty), new Point(area.Right, ty));
                    if (!string.IsNullOrEmpty(line.LabelText))
                        dc.DrawText(new FormattedText(line.LabelText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), 10, line.LabelFontColor, 1.0), new Point(area.Right - 80, ty - 12));
                }
            }
            if (!m_renderedPending)
            {
                m_renderedPending = true;
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    m_renderedPending = false;
                    EventHandler handler = Rendered;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }));
            }
        }
    }
}
