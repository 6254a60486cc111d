/*
 * Draws a text value on a card with its own font, colour and alignment, which win only where the
 * row style leaves those ambient. ExtractValue turns some pairs of row type and field name into
 * display text (full names, DND summaries, nicknames, reporting IDs) and falls back to the base
 * field otherwise. Font, colour and alignment travel through Clone and through the serialization
 * constructor and GetObjectData, which must use the same keys.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.SerializationServices;
using System.Runtime.Serialization;
using jaltaRen.Realtime;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    [Serializable]
    public class StringField : BoundCardField, IFontField
    {
        #region Constructors

        public StringField(string fieldName, Rectangle position, Font font, Color foreColor)
            :
            base( fieldName, position )
        {
            Font = font;
            ForeColor = foreColor;
            // Near is only a start value; callers may set it, and Clone and serialization carry it
            // along.
            StringAlignment = StringAlignment.Near;
        }

        #endregion

        #region IFontField Members

        public Font Font { get; set; }

        /// <summary>
        /// Gets the foreground color for the field.
        /// </summary>
        /// <value></value>
        public Color ForeColor { get; set; }

        public StringAlignment StringAlignment { get; set; }

        #endregion

        #region IField Members

        /// <summary>
        /// Paints the field.
        /// </summary>
        /// <param name="args">
        /// A <see cref="GridPaintEventArgs"/> that contains the event data.
        /// </param>
        /// <param name="info">
        /// A <see cref="FormatStyleInfo"/> structure for determining element style.
        /// </param>
        /// <param name="fieldValue">The field value.</param>
        /// <returns>
        /// True if handled, otherwise false.
        /// </returns>
        public override bool PaintField(GridPaintEventArgs args, FormatStyleInfo info, object fieldValue)
        {
            // A null value, or PaintImage being false, draws nothing yet still returns true, so
            // the field counts as handled.
            if (PaintImage && fieldValue != null)
            {
                var fgColor = info.ForeColor;
                // The field's colour replaces the style colour only when it is set and the style
                // colour is ambient, so an explicit style colour wins. The font below follows the
                // same rule.
                if ((ForeColor != Color.Empty) &&
                    info.IsForeColorAmbient)
                {
                    fgColor = ForeColor;
                }

                var font = info.TextFont;
                if ((Font != null) &&
                    (info.IsTextFontAmbient))
                {
                    font = Font;
                }

                var fieldValueString = fieldValue.ToString();

                using (var fgBrush = new SolidBrush( fgColor ))
                {
                    // The copy of StringFormat.GenericDefault keeps the alignment changed here off
                    // the shared default.
                    using (var sFormat = new StringFormat(StringFormat.GenericDefault))
                    {
                        sFormat.Alignment = StringAlignment;

                        // Text is drawn into the field's Position rectangle, not the cell's client
                        // area.
                        args.Graphics.DrawString( fieldValueString, font, fgBrush, Position, sFormat );
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Tests run in order, and the first pair of row type and field name that matches decides;
        /// names compare case-sensitively. An extension row without an agent gives an empty
        /// FullName and the base value for Reporting.
        /// </summary>
        public override object ExtractValue(object data)
        {
            object result;

            if (data is ExtensionStateRow &&
                FieldName.Equals("FullName"))
            {
                var ext = data as ExtensionStateRow;
                var agentRow = ext.AgentStateRow;
                result = agentRow == null ? string.Empty : FormatFirstLastName(agentRow);
            }
            else if (data is ExtensionStateRow &&
                     FieldName.Equals("Reporting"))
            {
                var ext = data as ExtensionStateRow;
                var agentRow = ext.AgentStateRow;
                result = agentRow == null ? base.ExtractValue(data) : agentRow.Reporting;
            }
            else if (data is EmployeeStateRow &&
                     FieldName == "Reporting")
            {
                var empStateRow = data as EmployeeStateRow;
                // A null AgentID yields Guid.Empty rather than DBNull.
                result = empStateRow.IsAgentIDNull() ? Guid.Empty : empStateRow.AgentID;
            }
            else if (data is AgentStateRow &&
                     FieldName == "FullName")
            {
                var agentStateRow = data as AgentStateRow;
                result = FormatFirstLastName(agentStateRow);
            }
            else if (data is EmployeeStateRow &&
                     FieldName == "FullName")
            {
                var empStateRow = data as EmployeeStateRow;
                result = FormatFirstLastName(empStateRow);
            }
            else if (data is AgentStateRow &&
                     FieldName == "DNDCode")
            {
                var agentStateRow = data as AgentStateRow;
                result = FormatDndDisplay(agentStateRow);
            }
            else if (data is EmployeeStateRow &&
                     FieldName == "DNDCode")
            {
                var empStateRow = data as EmployeeStateRow;
                result = FormatDndDisplay(empStateRow);
            }
            else if (data is ExtensionStateRow &&
                     FieldName == "NickName")
            {
                result = ExtractNicknameValue(data as ExtensionStateRow);
            }
            else
            {
                result = base.ExtractValue(data);
            }

            return result;
        }

        /// <summary>
        /// Uses the first employee member of the extension's configuration row. Returns an empty
        /// string when there is no configuration row, no member, an inaccessible employee row or a
        /// null nickname.
        /// </summary>
        private static object ExtractNicknameValue(ExtensionStateRow lExtensionStateRow)
        {
            var row = lExtensionStateRow.GetConfigRow();
            object nickname = "";
            if (row != null)
            {
                var memberRow =
                    row.GettblConfig_EmployeeExtensionMembersRows().FirstOrDefault();

                if (memberRow != null)
                {
                    var employeeRow = memberRow.tblConfig_EmployeeRow;
                    nickname = DataSetUtil.IsAccessible(employeeRow) && !employeeRow.IsNickNameNull() ?
                                        employeeRow.NickName
                                        : "";
                }
            }

            return nickname;
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            // The copy keeps the font, colour and alignment, so it paints the same as the source
            // field.
            return new StringField( FieldName, Position, Font, ForeColor ) {StringAlignment = StringAlignment};
        }
        #endregion

        #region Serialziation Support

        /// <summary>
        /// GetObjectData writes these keys and the serialization constructor reads them; changing
        /// one breaks reading data saved under the old key.
        /// </summary>
        private const string mFontSerializationId = "m_font";
        private const string mForeColorSerializationId = "m_fontColor";
        private const string mStringAlignmentSerializationId = "m_stringAlignment";

        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        [SecurityPermission( SecurityAction.LinkDemand,
            Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected StringField( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // Base state is restored first, then the three values this class adds.
            var sih = new SerializationInfoHelper( info );

            Font = sih.GetObject<Font>( mFontSerializationId );
            ForeColor = sih.GetObject<Color>( mForeColorSerializationId );
            StringAlignment = sih.GetObject<StringAlignment>( mStringAlignmentSerializationId );
        }

        /// <summary>
        /// Called when the object needs to serialize its internal state in order to properly clone itself.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );

            info.AddValue( mFontSerializationId, Font );
            info.AddValue( mForeColorSerializationId, ForeColor );
            info.AddValue( mStringAlignmentSerializationId, StringAlignment );
        }

        private static string FormatFirstLastName(EmployeeStateRow employeeRow)
        {
            return FormatFirstLastName(employeeRow.FirstName, employeeRow.LastName);
        }

        private static string FormatFirstLastName(AgentStateRow agentStateRow)
        {
            return FormatFirstLastName(agentStateRow.FirstName, agentStateRow.LastName);
        }

        /// <summary>
        /// Reads the global PFSFullnameFormat property on every call. Null or "0" gives "{0} {1}",
        /// so first name A and last name B make "A B"; any other value, such as "1", makes "B, A".
        /// A null name formats as empty text.
        /// </summary>
        private static string FormatFirstLastName(string firstName, string lastName)
        {
            object setting = DockingState.GetGlobalProperty("PFSFullnameFormat");
            var isFirstNameFirst = setting == null || setting.ToString().Equals("0");
            var formatStr = isFirstNameFirst ? "{0} {1}" : "{1}, {0}";

            return string.Format(formatStr, firstName, lastName);
        }

        private static string FormatDndDisplay(EmployeeStateRow employeeStateRow)
        {
            return FormatDndDisplay((int)employeeStateRow.DNDCode, employeeStateRow.DNDNotes);
        }

        private static string FormatDndDisplay(AgentStateRow agentStateRow)
        {
            return FormatDndDisplay((int)agentStateRow.DNDCode, agentStateRow.DNDNotes);
        }

        /// <summary>
        /// Code 3 with notes Lunch yields "3, Lunch"; null notes leave "3, ".
        /// </summary>
        private static string FormatDndDisplay(int dndCode, string dndNotes)
        {
            return string.Format("{0}, {1}", dndCode, dndNotes);
        }

        #endregion
    }
}
