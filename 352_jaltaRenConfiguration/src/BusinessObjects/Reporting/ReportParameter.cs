/*
 * Holds one named report parameter with a value, an optional second value and an operator,
 * serialized to XML under the element names set by its attributes. Name, Value, Value2 and
 * Operator are stored strings. RDLValue and RDLOperator are read-only views derived from them.
 * When Operator is BETWEEN, in any letter case, the two views together turn the range into a
 * greater-or-equal test. Its value text also closes the quote and appends an upper-bound test on
 * Name.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    /// <summary>
    /// the ReportParameter class
    /// </summary>
    [Serializable()]
    [XmlType("ReportParamater")]
    public class ReportParameter
    {
        private string m_Name = string.Empty;
        /// <summary>
        /// name of the parameter
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value;  }
        }
        private string m_Value = string.Empty;
        /// <summary>
        /// value of the field
        /// </summary>
        [XmlElement("value")]
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value;  }
        }

        /// <summary>
        /// Outside BETWEEN this is Value unchanged. For BETWEEN with Name Amount, Value 1 and
        /// Value2 5 it yields " 1' AND Amount &lt;= '5", which is meant to sit inside the quotes of
        /// a test like Amount &gt;= '...'.
        /// </summary>
        [XmlElement("RDLvalue")]
        public string RDLValue
        {
            get 
            {
                if (m_operator.ToUpper().Equals("BETWEEN"))
                    return string.Format(" {0}' AND {1} <= '{2}", QuoteLiteral(m_Value) , Name , QuoteLiteral(m_Value2) );
                return m_Value;
            }
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien inside a quoted literal; null
        /// passes through as null.
        /// </summary>
        private static string QuoteLiteral(string aValue)
        {
            return aValue == null ? aValue : aValue.Replace("'", "''");
        }

        private string m_Value2 = string.Empty;
        /// <summary>
        /// value of the field
        /// </summary>
        [XmlElement("value2")]
        public string Value2
        {
            get { return m_Value2; }
            set { m_Value2 = value; }
        }

        private string m_operator = string.Empty;
        [XmlElement("Operator")]
        public string Operator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }

        /// <summary>
        /// BETWEEN maps to GreaterThanOrEqual because RDLValue supplies the upper bound; any other
        /// operator passes through as stored.
        /// </summary>
        [XmlElement("RDLOperator")]
        public string RDLOperator
        {
            get 
            {
                if (m_operator.ToUpper().Equals("BETWEEN"))
                    return "GreaterThanOrEqual";
                return m_operator;
            }
        }


        private bool m_isFilter = false;
        [XmlElement("IsFilter")]
        public bool IsFilter
        {
            get { return m_isFilter; }
            set { m_isFilter = value; }
        }

        [XmlElement("Visible")]
        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
        private bool m_visible = true;

        [XmlElement("Display")]
        public string Display
        {
            get
            { return m_display; }
            set
            { m_display = value; }
        }

        private string m_display = string.Empty;
    }
}
