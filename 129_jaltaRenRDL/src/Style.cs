/*
 * Carries the formatting of a report element: per-side border settings, alignment, colours, font
 * and cell format. Several getters substitute a default constant when their field is null, so
 * setting such a property back to null restores its default. Color, FontStyle, CellFormat and the
 * three border dictionaries have no fallback and can return null. The constants are public, so
 * other code can read the same defaults.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class Style
    {
        /// <summary>
        /// The border dictionaries are keyed by BorderProperties and stay null until assigned, so
        /// callers must check them before reading a side.
        /// </summary>
        private Dictionary<BorderProperties, string> m_borderStyle;
        private Dictionary<BorderProperties, string> m_borderWidth;
        private Dictionary<BorderProperties, string> m_borderColor;
        private string m_textAlign;
        private string m_backgroundColor;
        private string m_altbackgroundColor;
        /// <summary>
        /// Starts at 0, and its setter has no range check.
        /// </summary>
        private int m_altrowcount;
        private string m_fontWeight;
        private string m_fontSize;
        private string m_fontFamily;
        private string m_Color;
        private string m_fontStyle;

        public const string DefaultColor = "Black";
        public const string DefaultFontFamily = "Microsoft Sans Serif";
        public const string DefaultFontSize = "7pt";
        public const string DefaultBGColor = "Silver";
        public const string DefaultBorderColor = "Black";
        public const string DefaultTextAlign = "Left";
        public const string DefaultGridTextAlign = "Center";
        public const string DefaultBorderStyle = "Solid";
        public const string DefaultBorderWidth = "0.5pt";
        public const string DefaultFontWeight = "400";
        public const string DefaultFontStyle = "Normal";
        /// <summary>
        /// This public field backs CellFormat, so writing through either one has the same effect.
        /// </summary>
        public string m_cellFormat;



        #region Properties
        
        public Dictionary<BorderProperties, string> BorderColors
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        public Dictionary<BorderProperties, string> BorderStyles
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; }
        }

        public Dictionary<BorderProperties, string> BorderWidths
        {
            get { return m_borderWidth; }
            set { m_borderWidth = value; }
        }

        public string BackGroundColor
        {
            get
            {
                // Only null triggers DefaultBGColor; an empty string is returned as it is.
                if (m_backgroundColor == null)
                {
                    return DefaultBGColor;
                }
                return m_backgroundColor;
            }
            set { m_backgroundColor = value; }
        }

        public string AltBackGroundColor
        {
            get
            {
                // Falls back to the literal "White", not to one of the named constants.
                if (m_altbackgroundColor == null)
                {
                    return "White";
                }
                return m_altbackgroundColor;
            }
            set { m_altbackgroundColor = value; }
        }

        /// <summary>
        /// Strips the first two characters of an eight-character value and prefixes "#", so
        /// "FF336699" becomes "#336699". Other lengths come back unchanged, and a null value
        /// throws.
        /// </summary>
        private string FormatColor(string value)
        {
            if (value.Length == 8)
            {
                string newvalue = "#" + value.Substring(2, 6);
                return newvalue;
            }
            return value;
        }

        public int AltRowCount
        {
            get { return m_altrowcount; }
            set
            {
                m_altrowcount = value;
            }
        }

        public string TextAlign
        {
            get
            {
                if (m_textAlign == null)
                {
                    return DefaultTextAlign;
                }
                return m_textAlign;
            }
            set { m_textAlign = value; }
        }

        public string FontWeight
        {
            get
            {
                if (m_fontWeight == null)
                {
                    return DefaultFontWeight;
                }
                return m_fontWeight;
            }
            set { m_fontWeight = value; }
        }

        public string FontFamily
        {
            get
            {
                if (m_fontFamily == null)
                {
                    return DefaultFontFamily;
                }
                return m_fontFamily;
            }
            set { m_fontFamily = value; }
        }

        /// <summary>
        /// Unlike the other text getters, this returns null when unset; DefaultColor is not applied
        /// here.
        /// </summary>
        public string Color
        {
            get
            {
                return m_Color;

            }
            set { m_Color = value; }
        }

        public string FontSize
        {
            get
            {
                if (m_fontSize == null)
                {
                    return DefaultFontSize;
                }
                return m_fontSize;
            }
            set { m_fontSize = value; }
        }
        public string FontStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        public string CellFormat
        {
            get
            {
                return m_cellFormat;
            }
            set
            {
                m_cellFormat = value;
            }
        }

        #endregion Properties       
    }
}
