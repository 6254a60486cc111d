/*
 * Describes one report cell by its name, value, style, format, column span and parameters. Copy
 * builds a new item that shares the same Style and parameter list objects. AddParamter appends a
 * parameter only when the list does not already contain it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace jaltaRen.RDL
{
    public class ReportItem
    {
        /// <summary>
        /// A new item spans one column until this is set otherwise.
        /// </summary>
        private int m_colSpan = 1;
        private List<ParameterType> m_parameters = new List<ParameterType>();
        private string m_name;
        private Style m_style;
        private string m_value;
        private FormatType m_formatType;
        private bool m_translate;
        #region Properties

        public int ColSpan
        {
            get { return m_colSpan; }
            set { m_colSpan = value; }
        }

        public bool Translate
        {
            get { return m_translate; }
            set { m_translate = value; }
        }

        public List<ParameterType> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }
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
        /// <summary>
        /// Style and Parameters are shared by reference, so adding a parameter through the copy
        /// also changes the source. ColSpan and Translate are not carried over, so the copy has a
        /// span of 1 and Translate false.
        /// </summary>
        public ReportItem Copy()
        {
            ReportItem item = new ReportItem();
            item.Style = Style;
            item.Name = Name;
            item.Value = Value;
            item.FormatType = FormatType;
            item.Parameters = Parameters;
            return item;
        }

        /// <summary>
        /// Check if the parameter already exists in our list of parameters
        /// If not, then add it 
        /// </summary>
        public void AddParamter(ParameterType param)
        {
            // The Parameters setter accepts null, so the list is recreated here before use.
            if (m_parameters == null)
            {
                m_parameters = new List<ParameterType>();
            }
            // List.Contains detects duplicates through ParameterType's equality, and the list
            // keeps insertion order.
            if (!m_parameters.Contains(param))
            {
                m_parameters.Add(param);
            }
        }    
    }
}
