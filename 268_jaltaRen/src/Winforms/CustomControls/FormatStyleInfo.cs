/*
 * Holds the colours, font and per-attribute "ambient" flags of a grid cell for one paint pass, so
 * that card fields can decide whether their own styling replaces the cell's. It is built once per
 * cell paint in GridCard.PaintCellValue and passed to every field. DateTimeField.PaintField uses
 * its own ForeColor or Font only when the matching ambient flag here is true. All values are fixed
 * at construction except IsGrayscale.
 */
using System.Drawing;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// Summary description for FormatStyleInfo.
	/// </summary>
	public class FormatStyleInfo
	{
        private readonly Color m_foregroundColor;
        private readonly Color m_backgroundColor;
        private readonly Font m_textFont;
        
        /// <summary>
        /// Each flag tells a field whether it may override the matching cell value; a false flag
        /// keeps the cell's own colour or font.
        /// </summary>
        private readonly bool m_bIsForegroundAmbient;
        private readonly bool m_bIsBackgroundAmbient;
        private readonly bool m_bIsFontAmbient;
        /// <summary>
        /// Starts false in every constructor and is the only value that can change after
        /// construction.
        /// </summary>
        private bool m_isGrayscale;

        /// <summary>
        /// Marks foreground, background and font all as ambient, so any field-level colour or font
        /// takes precedence.
        /// </summary>
        public FormatStyleInfo(Color ForegroundColor, Color BackgroundColor, Font textFont) : this(ForegroundColor, BackgroundColor, textFont, true, true, true)
        {
        }

        public FormatStyleInfo(Color ForegroundColor, Color BackgroundColor, Font textFont, bool IsForegroundAmbient, bool IsBackgroundAmbient, bool isFontAmbient)
        {
            m_foregroundColor = ForegroundColor;
            m_backgroundColor = BackgroundColor;
            m_textFont = textFont;
            m_bIsBackgroundAmbient = IsBackgroundAmbient;
            m_bIsForegroundAmbient = IsForegroundAmbient;
            m_bIsFontAmbient = isFontAmbient;     
            
            m_isGrayscale = false;
        }
		/// <summary>
		/// Summary description for ForeColor.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return this.m_foregroundColor;
			}
		}


		/// <summary>
		/// Summary description for BackColor.
		/// </summary>
		public Color BackColor
		{
			get
			{
				return this.m_backgroundColor;
			}
		}


        /// <summary>
        /// Summary description for TextFont.
        /// </summary>
        public Font TextFont
        {
            get
            {
                return this.m_textFont;
            }
        }

		/// <summary>
		/// Summary description for IsBackColorAmbient.
		/// </summary>
		public bool IsBackColorAmbient
		{
			get
			{
				return this.m_bIsBackgroundAmbient;
			}
		}


		/// <summary>
		/// Summary description for IsForeColorAmbient.
		/// </summary>
		public bool IsForeColorAmbient
		{
			get
			{
				return this.m_bIsForegroundAmbient;
			}
		}


        /// <summary>
        /// Summary description for IsTextFontAmbient.
        /// </summary>
        public bool IsTextFontAmbient
        {
            get
            {
                return m_bIsFontAmbient;
            }
        }

	    public bool IsGrayscale
	    {
	        get { return m_isGrayscale; }
            set { m_isGrayscale = value; }
	    }
	}
}
