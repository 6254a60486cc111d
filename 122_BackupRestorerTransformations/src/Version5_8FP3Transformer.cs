/*
 * Corrects licensing flags on node rows in the enterprise node table of a transformed dataset.
 * Transform makes one call into FixNodeLicensedForVoice, which takes the rows that
 * DataSetUtil.SelectIn returns for the node type column and a list of voice node type ids, then
 * runs two passes over them. Non-historical nodes without the voice flag get it set, and
 * historical nodes that hold either licence flag get both cleared. Each changed row goes through
 * one logging lambda that records its flag values before and after the change.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms from v5.8F3 to v5.8F4
    /// </summary>
    internal class Version5_8FP3Transformer : TransformerBase
    {
        #region Constants
        /// <summary>
        /// Table and column names shared by the selection, the two filters and the log messages.
        /// </summary>
        private const string cEnterpriseNodeTable = "tblEnterpriseConfig_Node";
        private const string cIsLicensedForVoice = "IsLicensedForVoice";
        private const string cIsLicensedForCallAccounting = "IsLicensedForCallAccounting";
        private const string cIsHistorical = "IsHistorical";
        private const string cFKNodeType = "FKNodeType";
        private const string cNodeID = "NodeID";
        private const string cName = "Name";
        #endregion

        #region Abstract Implementations

        /// <summary>
        /// Transformations are:
        /// 1. License certain nodes for voice when they are undeclared.
        /// </summary>
        /// <param name="aRawData"></param>
        /// <param name="aTransformedData"></param>
        override protected void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            // Only this one correction runs here; the raw dataset is not read.
            FixNodeLicensedForVoice(aTransformedData);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Corrects node table writes for older release enterprises that failed to properly set IsLicensedForVoice and IsLicensedForCallAccounting.
        /// </summary>
        /// <param name="aTransformedData">Enterprise configuration dataset</param>
        private void FixNodeLicensedForVoice(DataSet aTransformedData)
        {
            // Node type ids treated as voice nodes; only rows whose FKNodeType is in this list are
            // checked or changed.
            int[] lVoiceNodeTypeIds = new[] { 1, 2, 3, 4, 15, 16, 19, 20, 21 };

            // Get node rows.
            DataTable lNodeTable = aTransformedData.Tables[cEnterpriseNodeTable];

            // Prepare for logging.
            Action<DataRow, Action<DataRow>> lFixNodeAction = (aNodeRow, aCorrectiveAction) =>
                {
                    // The corrective action runs between the two value logs, so each fixed row's
                    // old and new flags appear next to each other.
                    Logger.Log(this, Level.INFO, "NodeID: {0} Name: {1} => Fixing node with incorrect licensing values.", aNodeRow[cNodeID], aNodeRow[cName]);
                    Logger.Log(this, Level.INFO, "Old values: {0}: {1} {2}: {3} {4}: {5}", cIsHistorical, aNodeRow[cIsHistorical], cIsLicensedForVoice, aNodeRow[cIsLicensedForVoice], cIsLicensedForCallAccounting, aNodeRow[cIsLicensedForCallAccounting]);
                    aCorrectiveAction(aNodeRow);
                    Logger.Log(this, Level.INFO, "New values: {0}: {1} {2}: {3} {4}: {5}", cIsHistorical, aNodeRow[cIsHistorical], cIsLicensedForVoice, aNodeRow[cIsLicensedForVoice], cIsLicensedForCallAccounting, aNodeRow[cIsLicensedForCallAccounting]);
                };

            // With no node table in the dataset, nothing is changed or logged.
            if (lNodeTable != null)
            {
                // Each pass collects its matches with ToList before any row is altered. A row
                // whose IsHistorical is DBNull matches neither pass, since DBNull equals neither
                // true nor false. A row fixed by the first pass is non-historical, so the second
                // pass never undoes it.
                var lVoiceNodes = DataSetUtil.SelectIn(lNodeTable, cFKNodeType, lVoiceNodeTypeIds);

                // corrective action 1: IsLicensedForVoice should be checked.
                lVoiceNodes.Where(aNodeRow => aNodeRow[cIsHistorical].Equals(false) && (aNodeRow.IsNull(cIsLicensedForVoice) || aNodeRow[cIsLicensedForVoice].Equals(false))).ToList().ForEach(aMatchingNodeRow => 
                    lFixNodeAction(aMatchingNodeRow, aNodeRow => aNodeRow[cIsLicensedForVoice] = true));

                // corrective action 2: IsLicensedForVoice and IsLicensedForCallAccounting should be unchecked.
                lVoiceNodes.Where(aNodeRow => aNodeRow[cIsHistorical].Equals(true) && (aNodeRow[cIsLicensedForVoice].Equals(true) || aNodeRow[cIsLicensedForCallAccounting].Equals(true))).ToList().ForEach(aMatchingNodeRow => 
                    lFixNodeAction(aMatchingNodeRow, aNodeRow => { aNodeRow[cIsLicensedForVoice] = false; aNodeRow[cIsLicensedForCallAccounting] = false; }));
            }

        }

        #endregion
    }
}
