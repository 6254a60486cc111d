/*
 * Holds the settings of one report parameter: name, data type, prompt, default value, allowed
 * values, and the hidden and multi-value flags, through plain get and set properties.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class ReportParameter
    {
        private string m_name;

        public DataType Datatype
        {
            get { return m_datatype; }
            set { m_datatype = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        private DataType m_datatype;
        /// <summary>
        /// The default value starts empty rather than null. Prompt, the valid value list and
        /// DefaultValidValues stay null until assigned.
        /// </summary>
        private string m_defaultValue = String.Empty;
        private string m_prompt;
        private List<Validvalue> m_validvalues;
        private bool m_hidden;
        private Validvalue m_DefaultValidValues;
        private bool m_MultiValue;

        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }

        public string Prompt
        {
            get { return m_prompt; }
            set { m_prompt = value; }
        }

        public string DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
        }

        /// <summary>
        /// This is null until a list is assigned, so callers must check it before enumerating.
        /// </summary>
        public List<Validvalue> Validvalues
        {
            get { return m_validvalues; }
            set { m_validvalues = value; }
        }

        public Validvalue DefaultValidValues { get => m_DefaultValidValues; set => m_DefaultValidValues = value; }

        public bool MultiValue { get => m_MultiValue; set => m_MultiValue = value; }
    }
}
