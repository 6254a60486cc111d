namespace jaltaRen.WinForms.CustomControls
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    using jaltaRen.Framework.Common.SerializationServices;

    using Xceed.Grid;
    #endregion

    /// <summary>
    /// Card field that draws a fixed string at its Position, using its own font and colour only
    /// where the grid's cell style leaves those ambient.
    /// </summary>
    [Serializable]
    public class ConstantStringField : CardField, IFontField
    {
        /// <summary>
        /// These keys are written by GetObjectData and read back by the serialization constructor,
        /// so renaming one breaks reading of previously serialized fields.
        /// </summary>
        private const string mStringConstantSerializationId = "m_value";
        private const string mFontSerializationId = "m_font";
        private const string mForeColorSerializationId = "m_foreColor";
        private const string mStringAlignmentSerializationId = "m_stringAlignment";

        //******************** Constructors
        #region Constructors
        public ConstantStringField(string constantValue, Rectangle position, Font font, Color foreColor)
            : base(position)
        {
            this.StringConstant = constantValue;
            this.Font = font;
            this.ForeColor = foreColor;
            this.StringAlignment = System.Drawing.StringAlignment.Near;
        }

        /// <summary>
        /// Deserialization constructor; it reads the same four keys GetObjectData writes, after the
        /// base has restored Position.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true), SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected ConstantStringField(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationInfoHelper sInfo = new SerializationInfoHelper(info);
            this.StringConstant = sInfo.GetObject<string>(ConstantStringField.mStringConstantSerializationId);
            this.Font = sInfo.GetObject<Font>(ConstantStringField.mFontSerializationId);
            this.ForeColor = sInfo.GetObject<Color>(ConstantStringField.mForeColorSerializationId);
            this.StringAlignment = sInfo.GetObject<StringAlignment>(ConstantStringField.mStringAlignmentSerializationId);
        }
        #endregion

        //******************** Public Properties
        #region Public Properties
        /// <summary>
        /// Gets or sets the font to use when drawing the string constant on the card.
        /// </summary>
        /// <value>A font object to be used to draw the string constant on the card.  Default is null.</value>
        public Font Font { get; set; } = null;

        /// <summary>
        /// Gets or sets the foreground color used to draw the text.
        /// </summary>
        /// <value>A (ARGB) color used to draw the string constant on the card. Default is Color.Empty.</value>
        public Color ForeColor { get; set; } = Color.Empty;

        /// <summary>
		/// Gets or sets string aligment of the string constant.
		/// </summary>
		/// <value>A string alignment setting used to determine its position relative to the card boundaries.  The default is Near.</value>
		public StringAlignment StringAlignment { get; set; } = StringAlignment.Near;

        /// <summary>
        /// Gets or sets the string constant value.
        /// </summary>
        /// <value>A string that represents the constant value to be drawn on the card.</value>
        public string StringConstant { get; set; } = null;
        #endregion

        //******************** Public Methods
        #region Public Methods
        /// <summary>
        /// Paints the string constant on the card.
        /// </summary>
        /// <param name="args">The PaintEventArgs associated with the paint event.</param>
        /// <param name="info">The style applied to the cell by the Xceed Grid.</param>
        /// <returns>True if the card field was drawn; otherwise, false.</returns>
        public override bool PaintField(GridPaintEventArgs args, FormatStyleInfo info)
        {
            // The cell's own colour wins unless it is ambient; only then does a non-empty
            // ForeColor on this field take over.
            Color imageBackColor = info.ForeColor;
            if (this.ForeColor != Color.Empty && info.IsForeColorAmbient)
                imageBackColor = this.ForeColor;

            // Same rule as the colour: a font set on the cell overrides this field's Font, and a
            // null Font falls back to the cell font.
            Font textFont = info.TextFont;
            if (this.Font != null && info.IsTextFontAmbient)
                textFont = this.Font;

            using (Brush textBrush = new SolidBrush(imageBackColor))
            {
                // A null constant draws nothing but the method still reports true; an empty string
                // is passed through to DrawString.
                if (this.StringConstant != null)
                {
                    // The copy of StringFormat.GenericDefault keeps the Alignment set here off the
                    // shared default, so it does not leak into other callers.
                    StringFormat sFormat = new StringFormat(StringFormat.GenericDefault);
                    sFormat.Alignment = this.StringAlignment;
                    args.Graphics.DrawString(this.StringConstant, textFont, textBrush, this.Position, sFormat);
                    sFormat.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// The copy shares the same Font instance; alignment is set separately because the
        /// constructor always resets it to Near.
        /// </summary>
        public override object Clone()
        {
            ConstantStringField field = new ConstantStringField(this.StringConstant, this.Position, this.Font, this.ForeColor);
            field.StringAlignment = this.StringAlignment;
            return field;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(ConstantStringField.mStringConstantSerializationId, this.StringConstant);
            info.AddValue(ConstantStringField.mFontSerializationId, this.Font);
            info.AddValue(ConstantStringField.mForeColorSerializationId, this.ForeColor);
            info.AddValue(ConstantStringField.mStringAlignmentSerializationId, this.StringAlignment);
        }
        #endregion
    }
}
