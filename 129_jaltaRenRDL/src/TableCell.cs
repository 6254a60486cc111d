/*
 * Holds the name, value, style and format type of one table cell. It has the same cell fields as
 * ReportItem but no column span, translate flag or parameters, and all its fields start unset.
 */
namespace jaltaRen.RDL
{
    public class TableCell
    {
        private string m_name;
        private Style m_style;
        private string m_value;
        private FormatType m_formatType;
        #region Properties

        public FormatType FormatType
        {
            get { return m_formatType; }
            set { m_formatType = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public Style Style
        {
            get { return m_style; }
            set { m_style = value; }
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        #endregion
    }
}
