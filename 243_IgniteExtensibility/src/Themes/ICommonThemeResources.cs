/*
 * Read-only palette for the shared theme, grouped into app, view and control roles, with each role
 * offered both as a Color and as a WPF Brush.
 */
using System.Windows.Media;

namespace Ignite.Extensibility.Themes
{
    public interface ICommonThemeResources
    {
        Color AppBackground { get; }
        Color AppHighlight { get; }

        /// <summary>
        /// View roles include three text shades, three highlight shades and three item states:
        /// selected, selected while unfocused, and mouse over.
        /// </summary>
        Color ViewBackground { get; }
        Color ViewTextLight { get; }
        Color ViewTextMedium { get; }
        Color ViewTextDark { get; }
        Color ViewHighlight { get; }
        Color ViewHighlightDark { get; }
        Color ViewHighlightLight { get; }
        Color ViewItemSelected { get; }
        Color ViewItemSelectedUnfocused { get; }
        Color ViewItemMouseOver { get; }

        Color ControlBackground { get; }
        Color ControlBorderLight { get; }
        Color ControlTextLight { get; }
        Color ControlTextMedium { get; }
        Color ControlTextDark { get; }
        Color ControlHover { get; }
        Color ControlSelected { get; }

        /// <summary>
        /// Each of the 19 colors above has a Brush twin named with a Brush suffix, but the
        /// interface itself does not tie a brush to its color's value.
        /// </summary>
        Brush AppBackgroundBrush { get; }
        Brush AppHighlightBrush { get; }

        Brush ViewBackgroundBrush { get; }
        Brush ViewTextLightBrush { get; }
        Brush ViewTextMediumBrush { get; }
        Brush ViewTextDarkBrush { get; }
        Brush ViewHighlightBrush { get; }
        Brush ViewHighlightDarkBrush { get; }
        Brush ViewHighlightLightBrush { get; }
        Brush ViewItemSelectedBrush { get; }
        /// <summary>
        /// Brush order here swaps ItemMouseOver and ItemSelectedUnfocused compared with the color
        /// list, so pairs match by name, not position.
        /// </summary>
        Brush ViewItemMouseOverBrush { get; }
        Brush ViewItemSelectedUnfocusedBrush { get; }
        
        Brush ControlBackgroundBrush { get; }
        Brush ControlBorderLightBrush { get; }
        Brush ControlTextLightBrush { get; }
        Brush ControlTextMediumBrush { get; }
        Brush ControlTextDarkBrush { get; }
        Brush ControlHoverBrush { get; }
        Brush ControlSelectedBrush { get; }      
    }
}
