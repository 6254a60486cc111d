/*
 * Applies three independent upgrades to the restored DataSet. Time slot rows get a MaxOccurrences
 * value and stop ending by occurrence count, duplicate extension group names get numeric suffixes,
 * and a default account code row is added if no row has Reporting "-1". Transform calls these in
 * that order; each one touches a different table and works only on aTransformedData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Framework.Common.Data;
using BackupRestorer.Properties;

namespace BackupRestorer.Transformations
{
    internal class Version5_6Beta4Transformer : TransformerBase
    {
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            ChangeTimeSlotsToUseMaxOccurences(aTransformedData);
            EnforceUniqueExtensionGroupNames(aTransformedData);
            addDefaultAccountCode(aTransformedData);
        }

        private static void addDefaultAccountCode(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains("tblConfig_AccountCode"))
            { 
                bool lDefaultExists = false;
                // Every row is scanned, and any row whose Reporting renders as "-1" counts as the
                // default. So at most one default is added per run, and a rerun adds none.
                foreach (object row in aTransformedData.Tables["tblConfig_AccountCode"].Rows)
                {
                    if (((DataRow)row)["Reporting"].ToString() == "-1") 
                    {
                        lDefaultExists = true;
                    }                
                }
                if (!lDefaultExists)
                {
                    // NewRow starts from the column defaults. The name comes from the Resources
                    // file. Each timestamp reads the clock separately, so the three values can
                    // differ by a few ticks.
                    DataRow lNewRow = aTransformedData.Tables["tblConfig_AccountCode"].NewRow();
                    Guid id = Guid.NewGuid();

                    lNewRow["Pkey"] = id;
                    lNewRow["Name"] = BackupRestorer.Properties.Resources.NonCompliant;
                    lNewRow["Reporting"] = "-1";
                    lNewRow["Auto_Programmed"] = 0;
                    lNewRow["Last_Modified"] = DateTime.Now.ToUniversalTime();
                    lNewRow["CreatedOn"] = DateTime.Now.ToUniversalTime();
                    lNewRow["ModifiedOn"] = DateTime.Now.ToUniversalTime();
                    lNewRow["IsClassificationCodeEnabled"] = 1;

                    aTransformedData.Tables["tblConfig_AccountCode"].Rows.Add(lNewRow);
                }
            }
        }

        /// <summary>
        ///     Sets MaxOccurrences to 1 on every named Time Slot that has none,
        ///     and switches Time Slots ending after a number of occurrences to end by date.
        /// </summary>
        private static void ChangeTimeSlotsToUseMaxOccurences(DataSet aTransformedData)
        {
            DataTable lTimeSlotTable = aTransformedData.Tables["tblCCS_Recurrence"];
            // If the table or any of the three columns is missing, the method does nothing.
            if (lTimeSlotTable != null && lTimeSlotTable.Columns.Contains("Name") &&
                lTimeSlotTable.Columns.Contains("MaxOccurrences") && lTimeSlotTable.Columns.Contains("EndChoice"))
            {
                foreach (DataRow lRow in lTimeSlotTable.Rows)
                {
                    if (!TransformUtil.IsNull(lRow["Name"]))
                    {
                        object lCurrentMaxOccurrences = lRow["MaxOccurrences"];
                        // The int casts expect boxed int values; any other stored type throws
                        // InvalidCastException. Example: MaxOccurrences 0 with EndChoice 1 becomes
                        // MaxOccurrences 1 with EndChoice 2.
                        if (TransformUtil.IsNull(lCurrentMaxOccurrences) || ((int)lCurrentMaxOccurrences == 0))
                        {
                            lRow["MaxOccurrences"] = 1;
                        }
                        // EndChoice is not checked for null, so a DBNull value here makes the cast
                        // throw.
                        if ((int)lRow["EndChoice"] == (int)jaltaRen.CCS.Common.EndChoice.MaxOccurrences /* 1 */)
                        {
                            lRow["EndChoice"] = (int)jaltaRen.CCS.Common.EndChoice.EndDate /* 2 */;
                        }

                    }
                }
            }
        }

        private static void EnforceUniqueExtensionGroupNames(DataSet aTransformedData)
        {
            List<string> lExtensionGroupNames = new List<string>();
            // Names are made unique in row order. The first row keeps its name, and each later
            // duplicate gets the smallest suffix not yet taken. Example: Sales, Sales, Sales1
            // become Sales, Sales1, Sales11, because the second row already took the third row's
            // own name.
            DataSetUtil.ForEachRowInTable(aTransformedData, "tblConfig_ExtensionGroup", delegate(DataRow aExtensionGroupRow)
                                                    {
                                                        string lExtensionGroupName = (string) aExtensionGroupRow["Name"];
                                                        string lName = lExtensionGroupName;
                                                        int lNameSuffix = 1;
                                                        // List.Contains compares strings case-sensitively,
                                                        // so Sales and sales both stay unchanged. A DBNull
                                                        // Name makes the string cast throw.
                                                        while (lExtensionGroupNames.Contains(lName))
                                                        {
                                                            lName = lExtensionGroupName + lNameSuffix;
                                                            lNameSuffix++;
                                                        }
                                                        aExtensionGroupRow["Name"] = lName;
                                                        lExtensionGroupNames.Add(lName);
                                                    });
        }
    }
}
