/*
 * Abstract base that stores a header item's name, position, size, text value and style. Subclasses
 * inherit plain get/set accessors over private fields. No setter validates or converts, so Height,
 * Left, Top and Width hold whatever unit text the caller gives. Every field stays null until it is
 * assigned.
 */
namespace jaltaRen.RDL
{
    public abstract class BaseHeaderItem
    {
        private string m_height;
        private string m_left;
        /// <summary>
        /// Unlike the string fields, this holds a Style object reference that the getter returns
        /// as-is, so edits made through it affect this item.
        /// </summary>
        private Style m_style;
        private string m_top;
        private string m_value;
        private string m_width;
        private string m_name;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public string Left
        {
            get { return m_left; }
            set { m_left = value; }
        }

        public Style Style
        {
            get { return m_style; }
            set { m_style = value; }
        }

        public string Top
        {
            get { return m_top; }
            set { m_top = value; }
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public string Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
    }
}
