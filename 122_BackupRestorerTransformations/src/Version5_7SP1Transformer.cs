using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms data from v5.7 SP1.
    /// </summary>
    internal class Version5_7SP1Transformer : TransformerBase
    {
        /// <summary>
        /// Transformations are:
        /// 1.  Fix duplicate user in the DataSet.
        /// </summary>
        /// <param name="aRawData"></param>
        /// <param name="aTransformedData"></param>
        override protected void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            FixDuplicateUserName(aTransformedData);
        }

        /// <summary>
        /// Fix duplicate username issue.
        /// </summary>
        /// <param name="aTransformedData">The data set to be transformed</param>
        private static void FixDuplicateUserName(DataSet aTransformedData)
        {
            // Get Employee table.
            DataTable acfDevicePropsTable = aTransformedData.Tables["tblConfig_Attributes_User_Employee"];

            // The table is copied to a list because the loop renames rows while it enumerates
            // them.
            foreach (DataRow lEmployeeRow in acfDevicePropsTable.AsEnumerable().ToList())
            {
                // Check for deleted and detached rows
                if (lEmployeeRow.RowState != DataRowState.Deleted && lEmployeeRow.RowState != DataRowState.Detached)
                {
                    // Check for each user account in EC Serial Users table.
                    List<DataRow> lOtherUserRows = acfDevicePropsTable.AsEnumerable().Where(lCurrent6150EmployeeRow => lCurrent6150EmployeeRow.RowState != DataRowState.Detached && lCurrent6150EmployeeRow.RowState != DataRowState.Deleted && lCurrent6150EmployeeRow["LoginUserName"].ToString().Equals(lEmployeeRow["LoginUserName"].ToString(), StringComparison.InvariantCultureIgnoreCase)).OrderBy(lCurrent6150EmployeeRow => lCurrent6150EmployeeRow["ModifiedOn"]).ToList();

                    // Increment for number of times there are duplicates.
                    for (int i = 0; i < lOtherUserRows.Count - 1; i++)
                    {
                        // Get row to modify.
                        DataRow lNextDupRow = lOtherUserRows[i];

                        // Get new username
                        string lNewUserName = lNextDupRow["LoginUserName"] + "_duplicate" + i;
                        // Once renamed, these rows no longer match the same login name, so when
                        // their own turn comes in the outer loop they form a group of one and are
                        // left alone.
                        lNextDupRow["LoginUserName"] = lNewUserName;
                        Logger.Log(Level.WARN, "Duplicate Username detected - Renaming Username with Name: {0}", lNewUserName);
                    }
                }
            }
        }
    }
}
