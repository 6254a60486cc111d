using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Configuration
{
    /// <summary>
    /// The tblProfileByUser row (a profile given to a user) that usp_SelecttblProfileByUser returns, read by column name; a database null stays a SQL null.
    /// </summary>
    [Serializable]
    public class usp_SelecttblProfileByUserRow
    {
        public usp_SelecttblProfileByUserRow() { }

        public usp_SelecttblProfileByUserRow(SqlDataReader reader)
        {
            if (reader == null || reader.IsClosed)
                return;
            if (reader["FKprofile"] is Guid v0) FKprofile = v0;
            if (reader["FKuser"] is Guid v1) FKuser = v1;
        }

        public SqlGuid FKprofile { get; set; } = SqlGuid.Null;
        public SqlGuid FKuser { get; set; } = SqlGuid.Null;
    }

    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class usp_SelecttblProfileByUserRowCollection : List<usp_SelecttblProfileByUserRow>
    {
    }
}
