using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.SerializationServices;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Represents a DateTime (DateTime Object) or TimeSpan (string constant) value
    /// as a </summary>
    [Serializable]
    public class DateTimeField : BoundCardField, IFontField
    {
        #region Serialization Ids

        /// <summary>
        /// These keys name the stored values; renaming any of them stops previously serialized
        /// layouts from restoring that value.
        /// </summary>
        private const string mFontSerializationId = "m_font";
        private const string mForeColorSerializationId = "m_foreColor";
        private const string mStringAlignmentSerializationId = "m_stringAlignment";
        private const string mTimeFormatSerializationId = "m_timeFormat";
        private const string mShowDaysSerializationId = "m_bShowDays";
        private const string mShowLeadingZeroSerializationId = "m_bShowLeadingZero";

        #endregion
        private const int mReseizeMakeBusy = -2;
        /// <summary>
        /// Initilaizes a new instance of the <see cref="DateTimeField"/> class
        /// </summary>
        /// <param name="fieldName">The field to display.</param>
        /// <param name="position">The position of the field in the card layout</param>
        /// <param name="font">The font to display the value in</param>
        /// <param name="foreColor">The color the foreground of the value will be displayed in.</param>
        /// <param name="showLeadingZeros">Whether to show leading zeros when paint time span.</param>
        /// <param name="showDays">Whether to show the days in time span.</param>
        /// <remarks>See DateTime.ToString(string) for acceptable time formats.</remarks>
        public DateTimeField(string fieldName, Rectangle position, Font font, Color foreColor, bool showLeadingZeros, bool showDays) : this(fieldName, position, font, foreColor, "t", showLeadingZeros, showDays)
        {
        }

        /// <summary>
        /// Initilaizes a new instance of the <see cref="DateTimeField"/> class
        /// </summary>
        /// <param name="fieldName">The field to display.</param>
        /// <param name="position">The position of the field in the card layout</param>
        /// <param name="font">The font to display the value in</param>
        /// <param name="foreColor">The color the foreground of the value will be displayed in.</param>
        /// <param name="timeFormat">The string format to display the value as.</param>
        /// <remarks>See DateTime.ToString(string) for acceptable time formats.</remarks>
        public DateTimeField(string fieldName, Rectangle position, Font font, Color foreColor, string timeFormat) : this(fieldName, position, font, foreColor, timeFormat, false, false)
        {
        }

        /// <summary>
        /// Initilaizes a new instance of the <see cref="DateTimeField"/> class
        /// </summary>
        /// <param name="fieldName">The field to display.</param>
        /// <param name="position">The position of the field in the card layout</param>
        /// <param name="font">The font to display the value in</param>
        /// <param name="foreColor">The color the foreground of the value will be displayed in.</param>
        /// <param name="timeFormat">The string format to display the value as.</param>
        /// <param name="showLeadingZeros">Whether to show leading zeros when paint time span.</param>
        /// <param name="showDays">Whether to show the days in time span.</param>
        /// <remarks>See DateTime.ToString(string) for acceptable time formats.</remarks>
        public DateTimeField(string fieldName, Rectangle position, Font font, Color foreColor, string timeFormat, bool showLeadingZeros, bool showDays) : base(fieldName, position)
        {
            // The alignment is not a constructor argument, so every new field starts left-aligned
            // until the property is set.
            Font = font;
            ForeColor = foreColor;
            StringAlignment = StringAlignment.Near;
            TimeFormat = timeFormat;
            ShowDays = showDays;
            ShowLeadingZero = showLeadingZeros;
        }

        /// <summary>
        /// Establishes a new instance of the <see cref="T:DateTimeField"/>.
        /// </summary>
        /// <param name="info">The <see cref="T:SerializationInfo"/>
        /// containing the data.</param>
        /// <param name="context">The <see cref="T:StreamingContext"/>
        /// containing the source.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected DateTimeField(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Values are read back under the same keys GetObjectData writes, so the two lists must
            // stay in step.
            SerializationInfoHelper helper = new SerializationInfoHelper(info);
            Font = helper.GetObject<Font>(mFontSerializationId);
            ForeColor = helper.GetObject<Color>(mForeColorSerializationId );
            StringAlignment = helper.GetObject<StringAlignment>(mStringAlignmentSerializationId);
            TimeFormat = helper.GetObject<string>(mTimeFormatSerializationId);
            ShowDays = helper.GetObject<bool>(mShowDaysSerializationId);
            ShowLeadingZero = helper.GetObject<bool>(mShowLeadingZeroSerializationId);
        }

        /// <summary>
        /// Gets or sets the font to use when painting the such card

        /// field's value.
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// Gets or sets the foreground color to use when painting the such card field's
        /// value.
        /// </summary>
        public Color ForeColor { get; set; }

        /// <summary>
        /// Indicates the alignment of the field within its non client area.
        /// </summary>
        public StringAlignment StringAlignment { get; set; }
        
        /// <summary>
        /// Indicates the string which represents the time format used to display
        /// the value contained by this such card field.
        /// </summary>
        public string TimeFormat { get; set; }

        /// <summary>
        /// Should we display a leading zero for values... ie 09:00
        /// </summary>
        public bool ShowLeadingZero { get; set; }

        /// <summary>
        /// Should we display the days property in the value.  This has no effect 
        /// if displaying a time of day.
        /// </summary>
        public bool ShowDays { get; set; }

        /// <summary>
        /// Paints the <see cref="CardField"/> using the <see cref="GridPaintEventArgs"/> parameter.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="info"></param>
        public override bool PaintField(GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            // The field's own colour only replaces the cell colour when the cell colour is
            // ambient, so an explicit cell colour always wins over the card layout.
            Color foreColor = info.ForeColor;
            if( ForeColor != Color.Empty )
            {
                if (info.IsForeColorAmbient)
                {
                    foreColor = ForeColor;
                }
            }
            // Same rule as the colour: the field's font is used only when the field has one and
            // the cell font is ambient.
            Font font = info.TextFont;
            if (Font != null && info.IsTextFontAmbient)
            {
                font = Font;
            }
            // GenericDefault returns a shared instance, so it is copied before Alignment is set
            // here, leaving it unchanged for every other caller of that instance.
            StringFormat formatter = new StringFormat(StringFormat.GenericDefault);
            formatter.Alignment = StringAlignment;

            using (SolidBrush forebrush = new SolidBrush(foreColor))
                args.Graphics.DrawString(this.FormatValue(fieldValue), font, forebrush, Position, formatter);
            formatter.Dispose();
            return true;
        }

        /// <summary>
        /// Formats the Value using the format string provided.
        /// </summary>
        public string FormatValue(object fieldValue)
        {
            // Values that are neither DateTime nor TimeSpan, including null and DBNull, format as
            // an empty string.
            string strValue = string.Empty;

            if( fieldValue is DateTime )
            {
                DateTime time = (DateTime)fieldValue;

                //for the valid DateTime value, just display it without further modifying.
                
                if (time != DateTime.MinValue)
                {
                    // DateTime.MinValue is treated as "no time" and leaves the text empty instead
                    // of printing the year 1 date.
                    strValue = time.ToString( TimeFormat );
                }
            }
            else if( fieldValue is TimeSpan )
            {
                TimeSpan time = (TimeSpan)fieldValue;
                // TimeSpan.MinValue is the "unknown" marker and is shown as this placeholder.
                strValue = "??:??";

                if( !time.Equals( TimeSpan.MinValue ) )
                {
                    // Negative durations are clamped to zero, so a start time slightly in the
                    // future shows 00:00 rather than a minus sign.
                    if (time < TimeSpan.Zero)
                    {
                        time = TimeSpan.Zero;
                    }
                    strValue = TimeInStateViewer.FormatTimeSpan( time, ShowDays, ShowLeadingZero);
                }
            }

            return( strValue );
        }

        /// <summary>
        /// Creates a new card field, a deep copy of this instance.
        /// </summary>
        /// <returns>The cloned such card field.</returns>
        public override object Clone()
        {
            // The font is passed by reference, so the clone shares the same Font object as the
            // original.
            return new DateTimeField(FieldName, Position, Font, ForeColor, TimeFormat, ShowLeadingZero, ShowDays)
                       {StringAlignment = StringAlignment};
        }

        /// <summary>
        /// Override to allow for serialization & deserialization support of the
        /// <see cref="CardField"/> and its custom properties.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/>
        /// with which to populate the data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>)
        /// for this serialization.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(mFontSerializationId, Font);
            info.AddValue(mForeColorSerializationId, ForeColor);
            info.AddValue(mStringAlignmentSerializationId, StringAlignment);
            info.AddValue(mTimeFormatSerializationId, TimeFormat);
            info.AddValue(mShowDaysSerializationId, ShowDays);
            info.AddValue(mShowLeadingZeroSerializationId, ShowLeadingZero);
        }
        /// <summary>
        /// Extracts the data for the card field and provides a hook for subclasses to
        /// provide unique extracting behavior.
        /// </summary>
        /// <param name="data">The item.</param>
        /// <returns>
        /// System.Object.
        /// </returns>
        public override object ExtractValue(object data)
        {
            // Only the TimeInState field is computed here; every other field name uses the base
            // extraction.
            if (FieldName != "TimeInState")
            {
                return base.ExtractValue(data);
            }

            // Rows of any other type yield a zero duration.
            TimeSpan retVal = new TimeSpan(0,0,0);
            if (data is AgentStateRow)
            {
                AgentStateRow row = (AgentStateRow)data;
                // A start time of DateTime.MinValue means no state start is known and gives zero;
                // otherwise the elapsed time is adjusted for the row's media server.
                retVal = row.EventStartedAt > DateTime.MinValue ? StateTimeExtension.OffsetByMediaServer(row.MediaServerId, row.EventStartedAt) : new TimeSpan(0);

            }
            else if (data is EmployeeStateRow)
            {
                // Employee rows already carry the duration, so it is used as is with no offset.
                retVal = ((EmployeeStateRow)data).TimeInState;
            }
            else if(data is ExtensionStateRow)
            {
                ExtensionStateRow extensionStateData = (ExtensionStateRow) data;
                // Extension rows use FKNode where agent rows use MediaServerId.
                retVal = extensionStateData.EventStartedAt > DateTime.MinValue ? 
                    StateTimeExtension.OffsetByMediaServer(extensionStateData.FKNode, extensionStateData.EventStartedAt) : new TimeSpan(0);
            }
            return retVal;
        }
    }
}
