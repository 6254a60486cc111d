/*
 * Copies router settings from backup front-end rows into new application rows of the transformed
 * data, then links each front end to its new router. MigrateRouterSettings walks the raw front-end
 * table. For each row whose router address is not already in the raw cLyncApplicationTable, it
 * looks up the node name in the raw node table and adds one application row to the transformed
 * data. It then writes that row's new key into the matching transformed front-end row as FKRouter.
 * Raw data is only read; all writes go to aTransformedData.
 */
using System;
using System.Data;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace BackupRestorer.Transformations
{
    class Version5_11GATransformer: TransformerBase
    {
        #region Constants

        private const string cFrontEndTable = "tblEnterpriseConfig_Node_Attributes_FrontEnd";
        private const string cLyncApplicationTable = "tblConfig_LyncApplication";
        private const string cNodeTable = "tblEnterpriseConfig_Node";
        
        #endregion

        #region Protected Methods

        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            MigrateRouterSettings(aRawData, aTransformedData);
        }
        #endregion

        #region Private Methods

        private void MigrateRouterSettings(DataSet aRawData, DataSet aTransformedData)
        {           

            //Nothing to do
            if (aRawData.Tables[cFrontEndTable] != null && !aRawData.Tables[cFrontEndTable].Columns.Contains("RouterIpAddress"))
             {
                return;
             }
                
            if (aRawData.Tables[cFrontEndTable] != null && aTransformedData.Tables.Contains(cLyncApplicationTable))
            {
                // Numbers the generated application names. It starts at 1 and rises only when a
                // router is actually added, so the first, second and third added routers get
                // suffixes 1, 2 and 3 whatever rows were skipped between them.
                Int32 cFrontEndCount = 1;

                foreach (DataRow lRow in aRawData.Tables[cFrontEndTable].Rows)
                {
                    if ( !string.IsNullOrEmpty(lRow["RouterIpAddress"].ToString()) && !RouterSettingAlreadyInLyncApplicationTable(lRow["RouterIpAddress"].ToString(), aRawData))
                    {
                        Guid lFrontEndRouter;
                        // An FKNode or Pkey value that does not parse as a Guid, including an
                        // empty or null cell, makes new Guid throw, and that exception is not
                        // caught here.
                        String lMediaServerName = GetMediaServerName(new Guid(lRow["FKNode"].ToString()), aRawData);                       
                        lFrontEndRouter = AddRouterToLyncApplications(aTransformedData, cFrontEndCount, lRow, lMediaServerName);
                        AssignTheRouterToFrontEnd(lFrontEndRouter, new Guid(lRow["Pkey"].ToString()), aTransformedData);
                        cFrontEndCount++;
                    }
                }                
            }
        }

        private void AssignTheRouterToFrontEnd(Guid FKRouter, Guid FrontEndId, DataSet aTransformedData)
        {
            // SingleOrDefault returns null when no transformed front-end row has this key, which
            // leaves the data unchanged, and throws if more than one row does.
            var lResults = from t in aTransformedData.Tables[cFrontEndTable].AsEnumerable() where t["Pkey"].Equals(FrontEndId) select t;
            DataRow lTransformedRow = lResults.SingleOrDefault();
            if (lTransformedRow != null)
            {
                lTransformedRow["FKRouter"] = FKRouter;
            }
        }        

        private Guid AddRouterToLyncApplications(DataSet aTransformedData, Int32 frontEndCount, DataRow sourceRow, String lServerName)
        {
            Guid id = Guid.NewGuid();
            DataRow lRow = aTransformedData.Tables[cLyncApplicationTable].NewRow();
            lRow["Pkey"] = id;
            // An unknown node leaves lServerName empty, giving a name of just 'Router for '.
            lRow["Name"] = String.Format("Router for {0}", lServerName);
            lRow["ApplicationName"] = String.Format("jaltaRen.UCMAConnector{0}", frontEndCount.ToString());
            lRow["FQDN"] = sourceRow["RouterIpAddress"].ToString();
            lRow["GRUU"] = sourceRow["GRUU"].ToString();
            lRow["ApplicationType"] = 0;
            // Port and SipAddress copy the raw cell value, so a null source stays DBNull, while
            // the columns read through ToString turn a null cell into an empty string.
            lRow["Port"] = sourceRow["UCMAPort"];
            lRow["SipAddress"] = sourceRow["ApplicationSipAddress"];
            lRow["SipDomainOverride"] = sourceRow["SipDomainOverride"].ToString();
            lRow["LyncPoolFQDN"] = sourceRow["PoolFQDN"].ToString();

            aTransformedData.Tables[cLyncApplicationTable].Rows.Add(lRow);
            return id;
        }
        
        private String GetMediaServerName(Guid Pkey, DataSet aRawData)
        {
            String Name = String.Empty;
            var lResults = from t in aRawData.Tables[cNodeTable].AsEnumerable() where t["Pkey"].Equals(Pkey) select t;
            DataRow lNodeRow = lResults.SingleOrDefault();
            if (lNodeRow != null)
            {
                Name = lNodeRow["Name"].ToString();
            }
            return Name;
        }

        private Boolean RouterSettingAlreadyInLyncApplicationTable(String routerFQDN, DataSet aRawData)
        {
            Boolean match = false;

            if (aRawData.Tables[cLyncApplicationTable] != null)
            {
                // FQDN is compared case-insensitively with the invariant culture, so 'Router1'
                // matches 'ROUTER1'; a missing raw table means no match.
                var lResults = from t in aRawData.Tables[cLyncApplicationTable].AsEnumerable() where t["FQDN"].ToString().Equals(routerFQDN, StringComparison.InvariantCultureIgnoreCase) select t;
                if (lResults.Count() > 0)
                {
                    match = true;
                }
            }

            return match;
        }
        #endregion
    }
}
