/*
 * Pairs a data source name with its connection string; both are unchecked strings that stay null
 * until assigned.
 */
namespace jaltaRen.RDL
{
    public class DataSource
    {
        private string m_name;
        private string m_connectionString;

        public string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }
}
