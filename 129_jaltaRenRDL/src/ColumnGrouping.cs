/*
 * Holds the column side of a layout: a list of static columns, one DynamicColumns block and a
 * height string. Both collections are created with the object, so callers can add to them at once.
 * Height starts null.
 */
using System.Collections.Generic;

namespace jaltaRen.RDL
{
    public class ColumnGrouping
    {
        /// <summary>
        /// Starts as an empty list rather than null, but the setter accepts any list, including
        /// null.
        /// </summary>
        private List<StaticColumn> m_staticColumns = new List<StaticColumn>();
        public List<StaticColumn> StaticColumns
        {
            get 
            {
                return m_staticColumns;
            }
            set
            {
                m_staticColumns = value;
            }
        }

        private DynamicColumns m_dynamicColumns = new DynamicColumns();
        public DynamicColumns DynamicColumns
        {
            get
            {
                return m_dynamicColumns;
            }
            set
            {
                m_dynamicColumns = value;
            }
        }
        
        private string m_height;
        public string Height
        {
            get
            {
                return m_height;
            }
            set
            {
                m_height = value;
            }
        }
        
    }
}
