/*
 * Removes duplicate AssociatedIdentity values from restored employee rows. Rows are grouped by
 * identity, and in each group that has more than one row, identities are cleared so that at most
 * one row keeps it. Which rows are cleared depends on how many rows in the group are marked
 * ExistsInAD. Each clearing is logged, and it does nothing when the employee table is absent.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    class Version9_1SP3Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            RemoveAssociatedIdentityDuplicate(transformedData);
        }

        private void RemoveAssociatedIdentityDuplicate(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Checking for AssociatedIdentity Duplicate");

            if (transformedData.Tables.Contains("tblConfig_Employee"))
            {
                // Rows with a null identity are excluded, and values are grouped by object
                // equality of the column value.
                var duplicateAssociatedIdentities =
                    transformedData.Tables["tblConfig_Employee"].Rows.Cast<DataRow>()
                        .Where(row => !row.IsNull("AssociatedIdentity"))
                        .GroupBy(row => row["AssociatedIdentity"])
                        .Where(groupOfRows => groupOfRows.Count() > 1);

                if (duplicateAssociatedIdentities.Any())
                {
                    foreach (var duplicates in duplicateAssociatedIdentities)
                    {
                        // A null ExistsInAD counts as false. When two or more rows in the group
                        // exist in AD, the tie cannot be settled, so every row in the group loses
                        // the identity and a warning is logged.
                        if (duplicates.Where(row => row.Field<bool?>("ExistsInAD").GetValueOrDefault()).Count() > 1)
                        {
                            duplicates.ForEach(row =>
                            {
                                Logger.Log(this, Level.Warning, @"The database is not synchronized with Active Directory. 
                                    Please run synchronization with AD in Your Site Explore and rerun an update installation.
                                    Set AssociatedIdentity to NULL ({0} - {1})",
                                    row.Field<string>("Reporting"),
                                    row.Field<string>("FirstName") + " " + row.Field<string>("LastName"));
                                row["AssociatedIdentity"] = null;
                            });
                        }
                        else
                        {
                            // Otherwise only the rows not in AD are cleared. For example, three
                            // rows with one in AD leave that one row holding the identity. If none
                            // are in AD, all three are cleared.
                            duplicates.Where(row => !row.Field<bool?>("ExistsInAD").GetValueOrDefault()).ForEach(row =>
                            {
                                Logger.Log(this, Level.Info, "Set AssociatedIdentity to NULL ({0} - {1})", row.Field<string>("Reporting"), row.Field<string>("FirstName") + " " + row.Field<string>("LastName"));
                                row["AssociatedIdentity"] = null;
                            });
                        }
                    }
                }
            }
        }
    }
}
