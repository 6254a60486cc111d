using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Configuration
{
    /// <summary>
    /// The tblProfileData row (one key and value of a profile) that proc_GetProfileDataForProfile returns, read by column name; a database null stays a SQL null.
    /// </summary>
    [Serializable]
    public class proc_GetProfileDataForProfileRow
    {
        public proc_GetProfileDataForProfileRow() { }

        public proc_GetProfileDataForProfileRow(SqlDataReader reader)
        {
            if (reader == null || reader.IsClosed)
                return;
            if (reader["FKProfile"] is Guid v0) FKProfile = v0;
            if (reader["ProfileKey"] is string v1) ProfileKey = v1;
            if (reader["ProfileValue"] is string v2) ProfileValue = v2;
        }

        public SqlGuid FKProfile { get; set; } = SqlGuid.Null;
        public SqlString ProfileKey { get; set; } = SqlString.Null;
        public SqlString ProfileValue { get; set; } = SqlString.Null;
    }

    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class proc_GetProfileDataForProfileRowCollection : List<proc_GetProfileDataForProfileRow>
    {
    }
}
