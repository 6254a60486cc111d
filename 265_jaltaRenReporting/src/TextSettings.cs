using System.ComponentModel;
using System.Drawing;
using jaltaRen.RDL.PropertyHolders;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// Textsettings is to save default text settings of form.
    /// </summary>
    [DefaultProperty("Text Properties")]
    class TextSettings
    {
        /// <summary>
        /// Text starts empty and Display starts true; the font and text constructors keep Display
        /// true unless it is passed in.
        /// </summary>
        private string m_text = string.Empty;
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        private Font m_font;
        private bool m_display = true;
        private string m_name;
        /// <summary>
        /// Only the TextBox constructor sets this and Name; the other constructors leave BackColor
        /// at the default Color value and Name null.
        /// </summary>
        private Color m_backcolor;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextSettings"/> class.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <param name="text">The text.</param>
        public TextSettings(Font font, string text)
        {
            // Keeps the caller's Font object itself, so disposing that font elsewhere affects this
            // setting.
            m_font = font;
            m_text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextSettings"/> class.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <param name="text">The text.</param>
        /// <param name="display">if set to <c>true</c> [display].</param>
        public TextSettings(Font font, string text, bool display)
        {
            m_font = font;
            m_text = text;
            m_display = display;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextSettings"/> class.
        /// </summary>
        /// <param name="txtBox">The txt box.</param>
        public TextSettings(System.Windows.Forms.TextBox txtBox)
        {
            // A one-time snapshot of the text box; later edits to the box are not reflected here,
            // apart from changes made through the shared Font object.
            m_font = txtBox.Font;
            m_text = txtBox.Text;
            m_display = txtBox.Visible;
            m_name = txtBox.Name;
            m_backcolor = txtBox.BackColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextSettings"/> class.
        /// </summary>
        public TextSettings()
        {
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        /// <value>The font.</value>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        [Description("The text portion")]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TextSettings"/> is display.
        /// </summary>
        /// <value><c>true</c> if display; otherwise, <c>false</c>.</value>
        public bool Display
        {
            get { return m_display; }
            set { m_display = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [ReadOnly(true)]
        public string Name
        {
            // ReadOnly only stops editing in a property grid; code can still set Name.
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>The color of the back.</value>
        public Color BackColor
        {
            get { return m_backcolor; }
            set { m_backcolor = value; }
        }
    }
}
