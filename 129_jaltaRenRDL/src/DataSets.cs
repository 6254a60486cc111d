/*
 * Describes a data set by its name, its query and its field list. Name and Query stay null until
 * set. Fields starts as an empty list that callers can fill directly.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class DataSets
    {
        private string m_name;
        private Query m_query;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public Query Query
        {
            get { return m_query; }
            set { m_query = value; }
        }

        private List<Field> m_fields = new List<Field>();
        public List<Field> Fields
        {
            get
            {
                return m_fields;
            }
            set
            {
                m_fields = value;
            }
        }
    }
}
