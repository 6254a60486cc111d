/*
 * Shows on a card how long a row has been in its current state. ExtractValue turns agent and
 * extension rows into a TimeSpan through StateTimeExtension.OffsetByMediaServer and reads employee
 * rows' TimeInState directly. PaintField formats that span with TimeInStateViewer.FormatTimeSpan,
 * using the base ShowDays and ShowLeadingZero settings.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Realtime;
using jaltaRen.Application.Data.RealTime.Statistics;
using System.Security.Permissions;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    [Serializable]
    public class TimeInStateDateTimeField : DateTimeField
    {
        public TimeInStateDateTimeField(string fieldName, Rectangle position, Font font, Color foreColor, bool showLeadingZeros, bool showDays)
            :
                base(fieldName, position, font, foreColor, showLeadingZeros, showDays)
        {
        }

        #region Serialization Support

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeInStateDateTimeField"/> class.
        /// </summary>
        /// <param name="info">
        /// A <see cref="T:System.Runtime.Serialization.SerializationInfo"/> class instance containing
        /// the serialization information for this object.
        /// </param>
        /// <param name="context">
        /// A <see cref="T:System.Runtime.Serialization.StreamingContext"/> structure instance containing
        /// the resources used in the serialization process for this object.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand,
             Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected TimeInStateDateTimeField(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region IField Members

        /// <summary>
        /// Only TimeSpan values are drawn; anything else draws nothing and still reports the field
        /// as handled.
        /// </summary>
        public override bool PaintField(GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            if (fieldValue is TimeSpan)
            {
                var timeSpan = (TimeSpan)fieldValue;

                // TimeSpan.MinValue shows this fixed placeholder; it is a literal here, so
                // TimeInStateViewer.DefaultValue does not change it.
                string fieldValueString = "??:??";
                if (!timeSpan.Equals(TimeSpan.MinValue))
                {
                    if (timeSpan < TimeSpan.Zero)
                    {
                        // reset it to zero if the TimeInState value is a negative value
                        // negative is possible if client's system time is (very) off
                            timeSpan = TimeSpan.Zero;
                    }
                    // With days off and no leading zeros, 1 hour 2 minutes 3 seconds draws as
                    // "01:02:03", and a clamped zero draws as "00:00".
                    fieldValueString = TimeInStateViewer.FormatTimeSpan(timeSpan, ShowDays, ShowLeadingZero);
                }

                Color foreColor = info.ForeColor;
                Font font = info.TextFont;

                StringFormat sFormat = new StringFormat(StringFormat.GenericDefault);

                // The field's colour and font replace the style's only when they are set and the
                // style values are ambient.
                if ((ForeColor != Color.Empty) &&
                     info.IsForeColorAmbient)
                {
                    foreColor = ForeColor;
                }

                if ((Font != null) &&
                     info.IsTextFontAmbient)
                {
                    font = Font;
                }

                sFormat.Alignment = StringAlignment;

                using (var fgBrush = new SolidBrush(foreColor))
                {
                    args.Graphics.DrawString(fieldValueString, font, fgBrush, Position, sFormat);
                }
                sFormat.Dispose();
            }

            return true;
        }
        #endregion

        #region CustomField stuff
        
        /// <summary>
        /// Data of any other type yields TimeSpan.Zero, which paints as a zero duration rather than
        /// the placeholder.
        /// </summary>
        public override object ExtractValue(object data)
        {
            var result = TimeSpan.Zero;
            if (data is AgentStateRow)
            {
                var stateRow = (AgentStateRow)data;
                result = StateTimeExtension.OffsetByMediaServer(stateRow.MediaServerId, stateRow.EventStartedAt);
            }
            else if (data is EmployeeStateRow)
            {
                result = ((EmployeeStateRow)data).TimeInState;
            }
            else if (data is ExtensionStateRow)
            {
                var extStateRow = (ExtensionStateRow)data;
                // Extension rows pass their FKNode where agent rows pass MediaServerId.
                result = StateTimeExtension.OffsetByMediaServer(extStateRow.FKNode, extStateRow.EventStartedAt);
            }

         return result;
        }

        #endregion
    }
    
}
