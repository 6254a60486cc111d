namespace jaltaRen.RDL
{
    /// <summary>
    /// Row grouping information for a table: the parent group, the indicator width and the grouped
    /// rows.
    /// </summary>
    public class RowGrouping
    {
        /// <summary>
        /// Empty rather than null means no parent group.
        /// </summary>
        private string m_parent = string.Empty;
        private string m_width;
        private DynamicRows m_dynamicRows;
        /// <summary>
        /// The field for the group.
        /// </summary>              
        public DynamicRows DynamicRows
        {
            get { return m_dynamicRows; }
            set { m_dynamicRows = value; }
        }
        /// <summary>
        /// Represents the expression at which to break the Tablix report into a separate group.
        /// </summary>
        public string Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        /// <summary>
        /// The width of the grouping indicator. 
        /// </summary>
        public string Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
    }
}
