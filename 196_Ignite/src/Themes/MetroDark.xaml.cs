/*
 * Defines a WPF theme as a resource dictionary whose colors and brushes are read-only properties
 * marked [ThemeProperty]. The constructor first loads the companion XAML through
 * InitializeComponent and then passes the finished instance to ThemeResourceBuilder.GenerateTheme.
 * Each marked Color getter turns an #AARRGGBB string into a color through
 * ThemeResourceBuilder.Color. Each marked Brush getter passes the matching Color property to
 * ThemeResourceBuilder.Brush. The class derives from ThemeResourceDictionaryBase and implements
 * ICommonThemeResources.
 */
using Ignite.Extensibility.Attributes;
using Ignite.Extensibility.Themes;
using System.Windows;
using System.Windows.Media;

namespace Ignite.Themes
{
    /// <summary>
    /// Interaction logic for MetroDark.xaml
    /// </summary>
    public partial class MetroDark : ThemeResourceDictionaryBase, ICommonThemeResources
    {
        /// <summary>
        /// Calls GenerateTheme only after InitializeComponent, so the builder receives an instance
        /// whose XAML-declared content is already loaded.
        /// </summary>
        public MetroDark()
        {
            // Loads whatever MetroDark.xaml declares into this dictionary, through the method WPF
            // generates for the XAML partial class.
            InitializeComponent();
            // Passes this instance, with its [ThemeProperty] getters below, to the shared builder.
            ThemeResourceBuilder.GenerateTheme(this);
        }
        
        /// <summary>
        /// Color strings use the #AARRGGBB form. In "#FFFF8888" the leading FF is full opacity, and
        /// the pairs FF, 88 and 88 are red, green and blue.
        /// </summary>
        [ThemeProperty]
        public Color AppBackground { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color AppHighlight { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewBackground { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewTextLight { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewTextMedium { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewTextDark { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewHighlight { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewHighlightDark { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewHighlightLight { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ViewItemSelected { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        /// <summary>
        /// ViewWarning has its own value, "#FFE70C0C": opaque, with red E7 and green and blue 0C.
        /// It is the same literal that MetroLight uses for ViewWarning.
        /// </summary>
        [ThemeProperty]
        public Color ViewWarning { get { return ThemeResourceBuilder.Color("#FFE70C0C"); } }

        [ThemeProperty]
        public Color ControlBackground { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ControlBorderLight { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ControlTextLight { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ControlTextMedium { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        [ThemeProperty]
        public Color ControlTextDark { get { return ThemeResourceBuilder.Color("#FFFF8888"); } }

        /// <summary>
        /// Each Brush getter reads its Color property on every access and passes the result to
        /// ThemeResourceBuilder.Brush, so editing a Color here also changes its brush.
        /// </summary>
        [ThemeProperty]
        public Brush AppBackgroundBrush { get { return ThemeResourceBuilder.Brush(AppBackground); } }

        [ThemeProperty]
        public Brush AppHighlightBrush { get { return ThemeResourceBuilder.Brush(AppHighlight); } }
        
        [ThemeProperty]
        public Brush ViewBackgroundBrush { get { return ThemeResourceBuilder.Brush(ViewBackground); } }

        [ThemeProperty]
        public Brush ViewTextLightBrush { get { return ThemeResourceBuilder.Brush(ViewTextLight); } }

        [ThemeProperty]
        public Brush ViewTextMediumBrush { get { return ThemeResourceBuilder.Brush(ViewTextMedium); } }

        [ThemeProperty]
        public Brush ViewTextDarkBrush { get { return ThemeResourceBuilder.Brush(ViewTextDark); } }

        [ThemeProperty]
        public Brush ViewHighlightBrush { get { return ThemeResourceBuilder.Brush(ViewHighlight); } }

        [ThemeProperty]
        public Brush ViewHighlightDarkBrush { get { return ThemeResourceBuilder.Brush(ViewHighlightDark); } }

        [ThemeProperty]
        public Brush ViewHighlightLightBrush { get { return ThemeResourceBuilder.Brush(ViewHighlightLight); } }

        [ThemeProperty]
        public Brush ViewItemSelectedBrush { get { return ThemeResourceBuilder.Brush(ViewItemSelected); } }

        [ThemeProperty]
        public Brush ViewWarningBrush { get { return ThemeResourceBuilder.Brush(ViewWarning); } }

        [ThemeProperty]
        public Brush ControlBackgroundBrush { get { return ThemeResourceBuilder.Brush(ControlBackground); } }

        [ThemeProperty]
        public Brush ControlBorderLightBrush { get { return ThemeResourceBuilder.Brush(ControlBorderLight); } }

        [ThemeProperty]
        public Brush ControlTextLightBrush { get { return ThemeResourceBuilder.Brush(ControlTextLight); } }

        [ThemeProperty]
        public Brush ControlTextMediumBrush { get { return ThemeResourceBuilder.Brush(ControlTextMedium); } }

        /// <summary>
        /// This is the last marked property; the properties after it carry no [ThemeProperty]
        /// attribute, unlike every property above.
        /// </summary>
        [ThemeProperty]
        public Brush ControlTextDarkBrush { get { return ThemeResourceBuilder.Brush(ControlTextDark); } }

        public Color ControlHover { get { throw new System.NotSupportedException(); } }

        public Color ControlSelected { get { throw new System.NotSupportedException(); } }

        public Brush ControlHoverBrush { get { throw new System.NotSupportedException(); } }

        public Brush ControlSelectedBrush { get { throw new System.NotSupportedException(); } }

        public Color ViewItemSelectedUnfocused { get { throw new System.NotSupportedException(); } }

        public Color ViewItemMouseOver { get { throw new System.NotSupportedException(); } }

        public Brush ViewItemMouseOverBrush { get { throw new System.NotSupportedException(); } }

        public Brush ViewItemSelectedUnfocusedBrush { get { throw new System.NotSupportedException(); } }
    }
}
