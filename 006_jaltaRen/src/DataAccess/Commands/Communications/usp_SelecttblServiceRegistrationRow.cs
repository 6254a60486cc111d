using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
    /// <summary>
    /// One tblServiceRegistration row as usp_SelecttblServiceRegistration returns it: ServiceIdentifier,
    /// ListeningUri, IsListening, IsUserService, read by position; a database null stays a SQL null.
    /// </summary>
    [Serializable]
    public class usp_SelecttblServiceRegistrationRow
    {
        public usp_SelecttblServiceRegistrationRow() { }

        public usp_SelecttblServiceRegistrationRow(SqlDataReader reader)
        {
            if (reader == null || reader.IsClosed)
                return;
            if (!reader.IsDBNull(0)) ServiceIdentifier = reader.GetString(0);
            if (!reader.IsDBNull(1)) ListeningUri = reader.GetString(1);
            if (!reader.IsDBNull(2)) IsListening = reader.GetBoolean(2);
            if (!reader.IsDBNull(3)) IsUserService = reader.GetBoolean(3);
        }

        public SqlString ServiceIdentifier { get; set; } = SqlString.Null;
        public SqlString ListeningUri { get; set; } = SqlString.Null;
        public SqlBoolean IsListening { get; set; } = SqlBoolean.Null;
        public SqlBoolean IsUserService { get; set; } = SqlBoolean.Null;
    }
}
