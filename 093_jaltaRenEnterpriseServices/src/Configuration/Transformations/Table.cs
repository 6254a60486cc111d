/*
 * Holds one table's name, its base-table flag and three key-mapping lists; TablesConfiguration
 * fills the lists after construction through the getters, which return the live lists rather than
 * copies.
 */
using System.Collections.Generic;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    public sealed class Table
    {
        private bool m_IsBaseTable;
        private string m_Name = string.Empty;
        private List<ForeignKeyMapping> m_ForeignKeys = new List<ForeignKeyMapping>();

        private List<PrimaryKey> m_PrimaryKeys = new List<PrimaryKey>();
        
        private List<LookupForeignKeyMapping>  m_LookupForeignKeys = new List<LookupForeignKeyMapping>();

        public Table(string name, bool isBaseTable)
        {
            m_Name = name;
            m_IsBaseTable = isBaseTable;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public bool IsBaseTable
        {
            get { return m_IsBaseTable; }
        }

        /// <summary>
        /// These getters hand out the list instances created at field initialisation, so callers
        /// add to them directly; no setter replaces them.
        /// </summary>
        public List<LookupForeignKeyMapping> LookupForeignKeys
        {
            get { return m_LookupForeignKeys; }
        }

        public List<ForeignKeyMapping> ForeignKeys
        {
            get { return m_ForeignKeys; }
        }

        public List<PrimaryKey> PrimaryKeys
        {
            get { return m_PrimaryKeys; }
        }
    }
}
