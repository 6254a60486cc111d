/*
 * An alarm action that colours a whole Xceed grid data row and resets it to Color.Empty on
 * Unperform. Only the two colours are serialized; after deserialization the row arrives through
 * Initialize under XCEED_TARGET_ROW.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using jaltaRen.Alarms.Common;
using jaltaRen.Framework.Common.Logging;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable]
    public class XceedRowColourAction : BaseAction, IColourAction
    {
        // Strings
        private const string ROW_FORECOLOUR = "rowForeColour";
        private const string ROW_BACKCOLOUR = "rowBackColour";

        private DataRow m_row;
        private Color m_foreColour;
        private Color m_backColor;

        #region Properties

        public DataRow Row
        {
            get
            {
                return m_row;
            }
            set
            {
                m_row = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return m_foreColour;
            }
            set
            {
                m_foreColour = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        #endregion//Properties

        public XceedRowColourAction(DataRow row, Color foreColour, Color backColor)
            : base()
        {
            m_row = row;
            m_foreColour = foreColour;
            m_backColor = backColor;
        }

        /// <summary>
        /// Leaves m_row null; Initialize must supply the row before Perform or Unperform affect
        /// anything.
        /// </summary>
        public XceedRowColourAction(SerializationInfo serializationInfo, StreamingContext context)
        {
            m_foreColour = (Color)serializationInfo.GetValue(ROW_FORECOLOUR, typeof(Color));
            m_backColor = (Color)serializationInfo.GetValue(ROW_BACKCOLOUR, typeof(Color));
        }

        public const string XCEED_TARGET_ROW = "XCeedRowCoulourActionTargetRow";

        public override void Initialize(Hashtable actionTargets)
        {
            // A missing entry or non-DataRow value leaves m_row null, which Perform and Unperform
            // then ignore.
            m_row = actionTargets[XCEED_TARGET_ROW] as Xceed.Grid.DataRow;
        }

        public override void Perform()
        {
            Perform(m_row);
        }

        /// <summary>
        /// A colour equal to Color.Empty is skipped rather than applied. An action with only a back
        /// colour therefore leaves the row's current fore colour as it was.
        /// </summary>
        public override void Perform(object actionTarget)
        {
            if ((actionTarget != null) && (actionTarget is DataRow))
            {
                var datarow = actionTarget as DataRow;

                if (m_backColor != Color.Empty)
                    datarow.BackColor = m_backColor;
                if (m_foreColour != Color.Empty)
                    datarow.ForeColor = m_foreColour;
            }

        }

        public override void Unperform()
        {
            Unperform(m_row);
        }

        /// <summary>
        /// Clears both colours to Color.Empty, even one that Perform skipped because it was empty.
        /// </summary>
        public override void Unperform(object actionTarget)
        {
            if ((actionTarget != null) && (actionTarget is Xceed.Grid.DataRow))
            {
                DataRow datarow = actionTarget as DataRow;
                datarow.BackColor = Color.Empty;
                datarow.ForeColor = Color.Empty;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ROW_FORECOLOUR, m_foreColour);
            info.AddValue(ROW_BACKCOLOUR, m_backColor);
        }
        /// <summary>
        /// The copy points at the same DataRow and carries over Disabled.
        /// </summary>
        public override object Clone()
        {
            var ret = new XceedRowColourAction(m_row, m_foreColour, m_backColor) { Disabled = this.Disabled };
            return ret;
        }
    }
}
