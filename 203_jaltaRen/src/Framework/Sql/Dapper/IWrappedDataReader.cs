/*
 * An IDataReader that also exposes an inner reader and the command behind it.
 */
using System.Data;

namespace jaltaRen.Framework.Sql.Dapper
{
    public interface IWrappedDataReader : IDataReader
    {
        IDataReader Reader
        {
            get;
        }
        IDbCommand Command
        {
            get;
        }
    }
}
