/*
 * Dapper type handler that stores TimeSpan values as integer seconds and reads them back.
 */
using Elderix.RenvoVik.Models;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Sql.Dapper;
using System;
using System.Data;

namespace Elderix.RenvoVik.Infrastructure
{
    public class SqlIntToTimespanValueHandler : SqlMapper.TypeHandler<TimeSpan>
    {
        public override TimeSpan Parse(object value)
        {
            // Only a boxed int is accepted; a long or decimal column value throws FormatException.
            if (!(value is int))
            {
                throw new FormatException("Invalid conversion");
            }
            return TimeSpan.FromSeconds((int)value);
        }

        public override void SetValue(IDbDataParameter parameter, TimeSpan value)
        {
            parameter.DbType = DbType.Int32;
            // Writes the seconds count, so 2 minutes is stored as 120.
            parameter.Value = value.TotalSeconds;
        }
    }


}
