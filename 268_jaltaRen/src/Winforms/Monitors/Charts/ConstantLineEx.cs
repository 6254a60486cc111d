using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Visifire.Charts;
using Brush = System.Windows.Media.Brush;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// A chart's constant (trend) line as the chart properties page edits it: the properties in
    /// the order the page's grid shows them (Name, Text, Value, Color, Width).
    /// </summary>
    public class ConstantLineEx
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public double Value { get; set; }
        public Color Color { get; set; }
        public int Width { get; set; }
    }

    /// <summary>The page's working list of constant lines, made from the chart's trend lines and back.</summary>
    public class ConstantLineExCollection : List<ConstantLineEx>
    {
        /// <summary>The chart's trend lines, named "Line 1", "Line 2" … in their order.</summary>
        public static ConstantLineExCollection FromChartConstantLineCollection(IEnumerable<TrendLine> aTrendLines)
        {
            var lines = new ConstantLineExCollection();
            foreach (TrendLine trendLine in aTrendLines)
            {
                var brush = trendLine.LineColor as SolidColorBrush;
                lines.Add(new ConstantLineEx
                {
                    Name = "Line " + (lines.Count + 1),
                    Text = trendLine.LabelText,
                    Value = trendLine.Value,
                    Color = brush != null ? Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B) : Color.Red,
                    Width = (int)System.Math.Round(trendLine.LineThickness)
                });
            }
            return lines;
        }

        /// <summary>A trend line for each constant line, to put on the chart.</summary>
        public static TrendLine[] FromConstantLineExCollection(ConstantLineExCollection aLines)
        {
            return aLines.Select(aLine => new TrendLine
            {
                LabelText = aLine.Text,
                Value = aLine.Value,
                LineColor = (Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(aLine.Color.A, aLine.Color.R, aLine.Color.G, aLine.Color.B)),
                LineThickness = aLine.Width
            }).ToArray();
        }
    }
}
