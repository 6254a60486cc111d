using System.Data;

namespace jaltaRen.Framework.Sql.Dapper
{
    public static partial class SqlMapper
    {
        /// <summary>
        /// Converts one .NET type to and from the value a database column holds: SetValue fills a command's parameter,
        /// Parse reads a column's value back (091's SqlIntToTimespanValueHandler stores a TimeSpan as whole seconds).
        /// </summary>
        public abstract class TypeHandler<T>
        {
            public abstract void SetValue(IDbDataParameter parameter, T value);

            public abstract T Parse(object value);
        }
    }
}
