// Stand-in for Syncfusion.Grid.Windows: custom style properties kept in a cell style under their
// StyleInfoProperty, the default style, a font's FontStyle, and the grid icon painter.
using System;
using System.Drawing;
using System.Reflection;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>Base of typed views over values a cell style holds under custom StyleInfoProperty keys.</summary>
    public class GridStyleInfoCustomProperties
    {
        protected GridStyleInfo style;
        public GridStyleInfoCustomProperties() : this(new GridStyleInfo()) { }
        public GridStyleInfoCustomProperties(GridStyleInfo style) { this.style = style ?? new GridStyleInfo(); }
        public GridStyleInfo StyleInfo => style;
        protected static StyleInfoProperty CreateStyleInfoProperty(Type componentType, string propertyName) => new StyleInfoProperty(componentType, propertyName);
    }

    public partial class GridStyleInfo
    {
        /// <summary>The style every cell starts from.</summary>
        public static GridStyleInfo Default { get; } = new GridStyleInfo();
    }

    public partial class GridFontInfo
    {
        public FontStyle FontStyle
        {
            get => (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0);
            set { Bold = (value & FontStyle.Bold) != 0; Italic = (value & FontStyle.Italic) != 0; Underline = (value & FontStyle.Underline) != 0; }
        }
    }

    public class GridIconPaint : IconPaint
    {
        public GridIconPaint(string resourcePrefix, Assembly assembly) : base(resourcePrefix, assembly) { }
    }
}
