/*
 * Applies three fixes to the transformed data in order. It drops security list entries that point
 * at report 762, fills in a country on callback requests that have none, and hands a fixed list of
 * report ids to TransformUtil.ConvertStandardReportToRDL. Every read and write here goes to
 * aTransformedData.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration.BusinessObjects;

namespace BackupRestorer.Transformations
{
    class Version6_0FP1Transformer : TransformerBase
    {
        #region Constants
        private const string cCallbackRequestTable = "tblAction_VWM_CallbackRequest";
        #endregion

        #region TransformerBase Members

        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            //1(QA D01982)
            //removing the security links to the dead Concurrent Calls report 
            RemoveSecurityLinksToDeadReport(aTransformedData);

            //3 Matching Calls Not Recorded (1516)
            UpdateCallbackRequestThatHaveBlankCountry(aTransformedData);

            TransformUtil.ConvertStandardReportToRDL(aTransformedData, new List<Int32> { 63, 74, 117, 65, 75, 334, 335, 71, 78 });
        }
               

        #endregion

        #region Private Methods

        /// <summary>
        /// the security links to the dead Concurrent Calls report are removed
        /// </summary>
        /// <param name="aTransformedData"></param>
        private static void RemoveSecurityLinksToDeadReport(DataSet aTransformedData)
        {
            // SelectByColumn picks the member rows whose FKReport is 762. Delete marks each one as
            // deleted, and rows added since the last AcceptChanges are removed from the table
            // outright.
            DataSetUtil.SelectByColumn(aTransformedData.Tables["tblSecurity_ReportList_Members"], "FKReport", 762).ForEach(aRow =>
            {
                aRow.Delete();
            });
        }

        private static void UpdateCallbackRequestThatHaveBlankCountry(DataSet aTransformedData)
        {
            try
            {
                if (aTransformedData.Tables.Contains(cCallbackRequestTable))
                {
                    var lCalbackRequestRowWithNoCountry = from t in aTransformedData.Tables[cCallbackRequestTable].AsEnumerable()
                                                          where (!t.Field<Guid?>("FKCountryCode").HasValue)
                                                          select t;
                    // The node query skips rows whose FkNodeType is 21. Column names here differ
                    // in case from other code, which DataTable resolves case-insensitively when no
                    // exact-case column exists.
                    var lNodeRows = from t in aTransformedData.Tables["tblEnterpriseConfig_Node"].AsEnumerable()
                                    where (!t.Field<Int32>("FkNodeType").Equals(21))
                                    select t;

                    // With no qualifying node, the requests get Guid.Empty and an empty name. If
                    // the first node's country id does not resolve, they get that id with an empty
                    // name.
                    Guid lFKCountry = Guid.Empty;
                    String lCountryName = String.Empty;
                    if (lNodeRows.Any())
                    {
                        lFKCountry = lNodeRows.FirstOrDefault().GetFieldOrDefault<Guid>("FKCountry");
                        Country lCountry = Country.GetByID(lFKCountry);
                        if (lCountry != null)
                            lCountryName = lCountry.Name;
                    }
                    

                    if (lCalbackRequestRowWithNoCountry.Any())
                    {
                        // ToList takes a snapshot of the matching rows before their country field
                        // is set, since the lazy query filters on that same field.
                        foreach (var lRow in lCalbackRequestRowWithNoCountry.ToList())
                        {
                            lRow.SetField<Guid>("FkCountryCode", lFKCountry);
                            lRow.SetField<String>("CountryName", lCountryName);
                        }
                    }
                    
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing node table, is logged and swallowed, so rows
                // already updated keep their new values and the restore continues.
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
        }
        #endregion
    }
}
