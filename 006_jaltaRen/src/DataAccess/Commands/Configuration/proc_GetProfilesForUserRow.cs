using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Configuration
{
    /// <summary>
    /// The tblProfile row of a profile that proc_GetProfilesForUser finds for the user, read by column name; a database null stays a SQL null.
    /// </summary>
    [Serializable]
    public class proc_GetProfilesForUserRow
    {
        public proc_GetProfilesForUserRow() { }

        public proc_GetProfilesForUserRow(SqlDataReader reader)
        {
            if (reader == null || reader.IsClosed)
                return;
            if (reader["Uid"] is Guid v0) Uid = v0;
            if (reader["Name"] is string v1) Name = v1;
            if (reader["Description"] is string v2) Description = v2;
            if (reader["Application"] is string v3) Application = v3;
            if (reader["IsReadOnly"] is bool v4) IsReadOnly = v4;
            if (reader["IsShared"] is bool v5) IsShared = v5;
            if (reader["FKSite"] is Guid v6) FKSite = v6;
        }

        public SqlGuid Uid { get; set; } = SqlGuid.Null;
        public SqlString Name { get; set; } = SqlString.Null;
        public SqlString Description { get; set; } = SqlString.Null;
        public SqlString Application { get; set; } = SqlString.Null;
        public SqlBoolean IsReadOnly { get; set; } = SqlBoolean.Null;
        public SqlBoolean IsShared { get; set; } = SqlBoolean.Null;
        public SqlGuid FKSite { get; set; } = SqlGuid.Null;
    }

    /// <summary>The rows the command returns, in the order the reader gave them.</summary>
    public class proc_GetProfilesForUserRowCollection : List<proc_GetProfilesForUserRow>
    {
    }
}
