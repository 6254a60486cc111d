/*
 * Defines the light WPF theme as a resource dictionary whose colors and brushes are read-only
 * [ThemeProperty] properties. The constructor loads MetroLight.xaml through InitializeComponent
 * and then passes the instance to ThemeResourceBuilder.GenerateTheme. Color getters turn color
 * strings, mostly in #AARRGGBB form, into colors through ThemeResourceBuilder.Color. Most Brush
 * getters wrap the matching Color property through ThemeResourceBuilder.Brush, while three pass a
 * string straight to Brush. Beyond the ICommonThemeResources set, it adds control and border
 * colors and three numbered sets of basic, pressed, hover, disabled and background colors.
 */
using Ignite.Extensibility.Attributes;
using Ignite.Extensibility.Themes;
using System.Windows;
using System.Windows.Media;

namespace Ignite.Themes
{
    /// <summary>
    /// Interaction logic for MetroLight.xaml
    /// </summary>
    public partial class MetroLight : ThemeResourceDictionaryBase, ICommonThemeResources
    {
        /// <summary>
        /// Uses the same two-step order as the dark theme: the XAML content is loaded before
        /// GenerateTheme gets the instance.
        /// </summary>
        public MetroLight()
        {
            // Fills this dictionary with whatever MetroLight.xaml declares, through the
            // WPF-generated partial method.
            InitializeComponent();
            // Hands this instance, whose every property carries [ThemeProperty], to the shared
            // builder.
            ThemeResourceBuilder.GenerateTheme(this);
        }
        
        /// <summary>
        /// In "#FFFFFFFF" the first pair is alpha (FF, fully opaque) and the next three pairs are
        /// red, green and blue, all FF here.
        /// </summary>
        [ThemeProperty]
        public Color AppBackground { get { return ThemeResourceBuilder.Color("#FFFFFFFF"); } }

        [ThemeProperty]
        public Color AppHighlight { get { return ThemeResourceBuilder.Color("#FF0072C6"); } }

        /// <summary>
        /// Unlike its neighbours, ViewBackground is given the color name "White" rather than a
        /// #AARRGGBB string.
        /// </summary>
        [ThemeProperty]
        public Color ViewBackground { get { return ThemeResourceBuilder.Color("White"); } }

        [ThemeProperty]
        public Color ViewTextLight { get { return ThemeResourceBuilder.Color("#FFFFFFFF"); } }

        [ThemeProperty]
        public Color ViewTextMedium { get { return ThemeResourceBuilder.Color("#FF858585"); } }

        [ThemeProperty]
        public Color ViewTextDark { get { return ThemeResourceBuilder.Color("#FF444444"); } }

        [ThemeProperty]
        public Color ViewHighlight { get { return ThemeResourceBuilder.Color("#FF006892"); } }

        /// <summary>
        /// ViewHighlightDark and Border1 below use the same literal "#FF004966", but as separate
        /// strings, so changing one leaves the other as it is.
        /// </summary>
        [ThemeProperty]
        public Color ViewHighlightDark { get { return ThemeResourceBuilder.Color("#FF004966"); } }
        
        [ThemeProperty]
        public Color ViewHighlightLight { get { return ThemeResourceBuilder.Color("#FF3386A8"); } }

        [ThemeProperty]
        public Color ViewWarning { get { return ThemeResourceBuilder.Color("#FFE70C0C"); } }

        /// <summary>
        /// With alpha 88 (136 of 255, about 53% opacity), ViewItemSelected is the only partly
        /// transparent color here, so whatever lies beneath it shows through.
        /// </summary>
        [ThemeProperty]
        public Color ViewItemSelected { get { return ThemeResourceBuilder.Color("#88C5CED8"); } }

        /// <summary>
        /// ViewItemSelectedUnfocused and ControlSelectedNotActive both hold "#FFE1E1E1" as separate
        /// literals.
        /// </summary>
        [ThemeProperty]
        public Color ViewItemSelectedUnfocused { get { return ThemeResourceBuilder.Color("#FFE1E1E1"); } }

        [ThemeProperty]
        public Color ViewItemMouseOver { get { return ThemeResourceBuilder.Color("#FFE6F2FA"); } }

        /// <summary>
        /// ControlBackground, ControlTextLight and ControlTextMedium hold "#FFFF0000": opaque, with
        /// red FF and green and blue 00. Their brushes below repeat that literal rather than
        /// reading these properties.
        /// </summary>
        [ThemeProperty]
        public Color ControlBackground { get { return ThemeResourceBuilder.Color("#FFFF0000"); } }

        [ThemeProperty]
        public Color ControlBorderLight { get { return ThemeResourceBuilder.Color("#FFB8C0C5"); } }

        [ThemeProperty]
        public Color ControlTextLight { get { return ThemeResourceBuilder.Color("#FFFF0000"); } }

        [ThemeProperty]
        public Color ControlTextMedium { get { return ThemeResourceBuilder.Color("#FFFF0000"); } }

        [ThemeProperty]
        public Color ControlTextDark { get { return ThemeResourceBuilder.Color("#FF66686E"); } }

        /// <summary>
        /// The hex digits here are lower case, as in "#FFe5eff3"; the value is still alpha FF
        /// followed by the red, green and blue pairs.
        /// </summary>
        [ThemeProperty]
        public Color ControlHover { get { return ThemeResourceBuilder.Color("#FFe5eff3"); } }

        [ThemeProperty]
        public Color ControlSelected { get { return ThemeResourceBuilder.Color("#FF98c2d2"); } }

        [ThemeProperty]
        public Color ControlSelectedNotActive { get { return ThemeResourceBuilder.Color("#FFE1E1E1"); } }

        [ThemeProperty]
        public Color ControlButtonBackground { get { return ThemeResourceBuilder.Color("#FF3C3A3C"); } }

        [ThemeProperty]
        public Color ControlItemBackground { get { return ThemeResourceBuilder.Color("#FF606060"); } }

        /// <summary>
        /// Border1 through Background3 form numbered sets. Sets 1 and 2 each have Basic, Pressed,
        /// Hover, Disabled and Background, while set 3 has no Pressed entry.
        /// </summary>
        [ThemeProperty]
        public Color Border1 { get { return ThemeResourceBuilder.Color("#FF004966"); } }

        [ThemeProperty]
        public Color Basic1 { get { return ThemeResourceBuilder.Color("#FF15325F"); } }

        [ThemeProperty]
        public Color Pressed1 { get { return ThemeResourceBuilder.Color("#FF11284C"); } }

        [ThemeProperty]
        public Color Hover1 { get { return ThemeResourceBuilder.Color("#FF5B6F8F"); } }

        [ThemeProperty]
        public Color Disabled1 { get { return ThemeResourceBuilder.Color("#FFA1ADBF"); } }

        [ThemeProperty]
        public Color Background1 { get { return ThemeResourceBuilder.Color("#FFE7EAEF"); } }

        [ThemeProperty]
        public Color Basic2 { get { return ThemeResourceBuilder.Color("#FF00A1E0"); } }

        [ThemeProperty]
        public Color Pressed2 { get { return ThemeResourceBuilder.Color("#FF0081B3"); } }

        [ThemeProperty]
        public Color Hover2 { get { return ThemeResourceBuilder.Color("#FF4CBDE9"); } }

        [ThemeProperty]
        public Color Disabled2 { get { return ThemeResourceBuilder.Color("#FF99D9F3"); } }

        [ThemeProperty]
        public Color Background2 { get { return ThemeResourceBuilder.Color("#FFE5F5FC"); } }

        [ThemeProperty]
        public Color Basic3 { get { return ThemeResourceBuilder.Color("#FF808184"); } }

        [ThemeProperty]
        public Color Hover3 { get { return ThemeResourceBuilder.Color("#FFA6A7A9"); } }

        [ThemeProperty]
        public Color Disabled3 { get { return ThemeResourceBuilder.Color("#FFCCCDCE"); } }

        [ThemeProperty]
        public Color Background3 { get { return ThemeResourceBuilder.Color("#FFF2F2F2"); } }

        /// <summary>
        /// Each Brush getter below reads its Color property on every access, so editing a Color
        /// changes the brush too. The exceptions are the three string-based brushes noted further
        /// down.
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
        public Brush ViewItemSelectedUnfocusedBrush { get { return ThemeResourceBuilder.Brush(ViewItemSelectedUnfocused); } }

        [ThemeProperty]
        public Brush ViewItemMouseOverBrush { get { return ThemeResourceBuilder.Brush(ViewItemMouseOver); } }

        [ThemeProperty]
        public Brush ViewWarningBrush { get { return ThemeResourceBuilder.Brush(ViewWarning); } }

        /// <summary>
        /// Passes the string "#FFFF0000" to the Brush overload that takes a string instead of
        /// reading ControlBackground. A new ControlBackground value therefore does not reach this
        /// brush, which must be edited here as well.
        /// </summary>
        [ThemeProperty]
        public Brush ControlBackgroundBrush { get { return ThemeResourceBuilder.Brush("#FFFF0000"); } }

        [ThemeProperty]
        public Brush ControlBorderLightBrush { get { return ThemeResourceBuilder.Brush(ControlBorderLight); } }

        /// <summary>
        /// Like ControlBackgroundBrush, this is built from a string literal, so ControlTextLight
        /// has no effect on it.
        /// </summary>
        [ThemeProperty]
        public Brush ControlTextLightBrush { get { return ThemeResourceBuilder.Brush("#FFFF0000"); } }

        /// <summary>
        /// Also built from the literal, independent of ControlTextMedium.
        /// </summary>
        [ThemeProperty]
        public Brush ControlTextMediumBrush { get { return ThemeResourceBuilder.Brush("#FFFF0000"); } }

        /// <summary>
        /// From here on, each brush reads its Color property again.
        /// </summary>
        [ThemeProperty]
        public Brush ControlTextDarkBrush { get { return ThemeResourceBuilder.Brush(ControlTextDark); } }

        [ThemeProperty]
        public Brush ControlButtonBackgroundBrush { get { return ThemeResourceBuilder.Brush(ControlButtonBackground); } }

        [ThemeProperty]
        public Brush ControlItemBackgroundBrush { get { return ThemeResourceBuilder.Brush(ControlItemBackground); } }

        [ThemeProperty]
        public Brush ControlHoverBrush { get { return ThemeResourceBuilder.Brush(ControlHover); } }

        [ThemeProperty]
        public Brush ControlSelectedBrush { get { return ThemeResourceBuilder.Brush(ControlSelected); } }

        [ThemeProperty]
        public Brush ControlSelectedNotActiveBrush { get { return ThemeResourceBuilder.Brush(ControlSelectedNotActive); } }

        /// <summary>
        /// Brushes for the numbered sets follow the order of their colors; set 3 has no
        /// Pressed3Brush because there is no Pressed3 color.
        /// </summary>
        [ThemeProperty]
        public Brush Border1Brush { get { return ThemeResourceBuilder.Brush(Border1); } }

        [ThemeProperty]
        public Brush Basic1Brush { get { return ThemeResourceBuilder.Brush(Basic1); } }

        [ThemeProperty]
        public Brush Pressed1Brush { get { return ThemeResourceBuilder.Brush(Pressed1); } }

        [ThemeProperty]
        public Brush Hover1Brush { get { return ThemeResourceBuilder.Brush(Hover1); } }

        [ThemeProperty]
        public Brush Disabled1Brush { get { return ThemeResourceBuilder.Brush(Disabled1); } }

        [ThemeProperty]
        public Brush Background1Brush { get { return ThemeResourceBuilder.Brush(Background1); } }

        [ThemeProperty]
        public Brush Basic2Brush { get { return ThemeResourceBuilder.Brush(Basic2); } }

        [ThemeProperty]
        public Brush Pressed2Brush { get { return ThemeResourceBuilder.Brush(Pressed2); } }

        [ThemeProperty]
        public Brush Hover2Brush { get { return ThemeResourceBuilder.Brush(Hover2); } }

        [ThemeProperty]
        public Brush Disabled2Brush { get { return ThemeResourceBuilder.Brush(Disabled2); } }

        [ThemeProperty]
        public Brush Background2Brush { get { return ThemeResourceBuilder.Brush(Background2); } }

        [ThemeProperty]
        public Brush Basic3Brush { get { return ThemeResourceBuilder.Brush(Basic3); } }

        [ThemeProperty]
        public Brush Hover3Brush { get { return ThemeResourceBuilder.Brush(Hover3); } }

        [ThemeProperty]
        public Brush Disabled3Brush { get { return ThemeResourceBuilder.Brush(Disabled3); } }

        /// <summary>
        /// Reads Background3 on each access, like every brush above except the three string-based
        /// ones.
        /// </summary>
        [ThemeProperty]
        public Brush Background3Brush { get { return ThemeResourceBuilder.Brush(Background3); } }
    }
}
