using System.Drawing;
using System.Drawing.Drawing2D;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Structure to house state information for a specific state time.
    /// </summary>
    public struct StateItem
    {
        /// <summary>
        /// True when fields placed in this state also appear in every other state.
        /// </summary>
        private readonly bool m_allState;
        private readonly bool m_default;
        private readonly string m_stateLabel;
        private readonly object m_stateValue;

        /// <summary>
        /// Init the structure from the members.
        /// </summary>
        public StateItem(string stateLabel, object stateValue, bool isDefault, bool isAllState)
        {
            m_stateLabel = stateLabel;
            m_stateValue = stateValue;
            m_default = isDefault;
            m_allState = isAllState;
        }

        /// <summary>
        /// Init the structure from the members
        /// </summary>
        /// <param name="stateLabel"></param>
        /// <param name="stateValue"></param>
        public StateItem(string stateLabel, object stateValue)
        {
            m_stateLabel = stateLabel;
            m_stateValue = stateValue;
            m_default = false;
            m_allState = false;
        }

        /// <summary>
        /// State as a string for a combo box.
        /// </summary>
        public string StateLabel
        {
            get { return m_stateLabel; }
        }

        /// <summary>
        /// State value as a string to key the layout provider
        /// </summary>
        public object StateValue
        {
            get { return m_stateValue; }
        }

        /// <summary>
        /// Is this the default state for the format.
        /// </summary>
        public bool IsDefaultState
        {
            get { return m_default; }
        }

        /// <summary>
        /// Are fields set in this state present in all other states
        /// </summary>
        public bool FieldsInAllStates
        {
            get { return m_allState; }
        }

        /// <summary>
        /// Returns the label so the item shows correctly in a combo box.
        /// </summary>
        public override string ToString()
        {
            return m_stateLabel;
        }
    }

    /// <summary>
    /// Structure to house hatching mask information and color.
    /// </summary>
    public class CardMask
    {
        private readonly HatchStyle m_hatchStyle;
        private readonly Color m_maskForeColor;

        /// <summary>
        /// One instance per masking state, giving the hatch style and the colour of its lines.
        /// </summary>
        public CardMask(HatchStyle hatchStyle, Color maskForeColor)
        {
            m_hatchStyle = hatchStyle;
            m_maskForeColor = maskForeColor;
        }

        public HatchStyle HatchStyle
        {
            get { return m_hatchStyle; }
        }

        public Color MaskForeColor
        {
            get { return m_maskForeColor; }
        }
    }

    /// <summary>
    /// Structure to house Embedded Paint Colours and color.
    /// </summary>
    public struct EmbeddedPaintAlarmColours
    {

        private readonly Color m_backGround;
        private readonly Color m_foreGround;
        private readonly string m_keyValue;
        private readonly string m_tableName;

        /// <summary>
        /// Pairs a table and key value with the colours to paint for it.
        /// </summary>
        public EmbeddedPaintAlarmColours(string tableName, string keyValue, Color foreGround, Color backGround)
        {
            m_tableName = tableName;
            m_keyValue = keyValue;
            m_foreGround = foreGround;
            m_backGround = backGround;
        }

        public string TableName
        {
            get { return m_tableName; }
        }

        public string KeyValue
        {
            get { return m_keyValue; }
        }

        public Color ForeGround
        {
            get { return m_foreGround; }
        }

        public Color BackGround
        {
            get { return m_backGround; }
        }
    }

}
