/*
 * Event data that pairs a DataTable with an IDbCommand; both can be replaced after construction,
 * and the parameterless constructor leaves both null.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;

    public class DataTableEventArgs : EventArgs
    {
        public DataTableEventArgs()
        {
        }

        public DataTableEventArgs(IDbCommand command, DataTable table)
        {
            m_command = command;
            m_table = table;
        }

        public DataTable Table
        {
            get { return m_table; }
            set { m_table = value; }
        }

        public IDbCommand Command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        #region Member Fields

        private DataTable m_table;
        private IDbCommand m_command;
        #endregion
    }
}
