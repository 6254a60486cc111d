/*
 * Checks that every successfully parsed record from a configured media server of an accepted
 * controller type uses the SuperExtendedWS SMDR format. Start has to run first: it reads the site
 * configuration's node table and registers each node whose type is in validNodeTypes.
 * HandleSmdrRecord then keeps, for each registered node, the first parsed record with any other
 * format. After that it ignores further records for that node, and it ignores all records whose
 * media id is not registered. Finish emits one error result with a detail per offending node,
 * ordered by node id, or nothing when no node offended.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Lookup;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

#endregion

namespace jaltaRen.Validation.Validators
{
    public class SuperExtendedWithSecondsValidator : Validator
    {
        /// <summary>
        /// Keyed by the configured NodeID. Dictionary.Add in Start throws if the node table lists
        /// the same id twice.
        /// </summary>
        readonly Dictionary<int, NodeFormatData> nodes = new Dictionary<int, NodeFormatData>();
        readonly List<NodeTypes> validNodeTypes = new List<NodeTypes>();

        public override string Name
        {
            get { return "Super Extended with Seconds Validator"; }
        }

        public override string Description
        {
            get { return "Ensures that SMDR records from an SX2000 or 3300 controller has the super extended with seconds format."; }
        }

        public override void Start()
        {
            //Valid SMDR types are SX2000, iPBX, MX/MXe, 3300, and Generic
            validNodeTypes.Add(NodeTypes.NetworkElementSX2000);
            validNodeTypes.Add(NodeTypes.NetworkElementIPBX);
            validNodeTypes.Add(NodeTypes.NetworkElementMX400Mxe);
            validNodeTypes.Add(NodeTypes.ThreeThousand300);
            validNodeTypes.Add(NodeTypes.NetworkElementGenericSMDR);

            //Only pull the valid media server records
            foreach (var mediaServer in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>().Where(row => validNodeTypes.Contains(row.NodeType)))
            {
                // HandleSmdrRecord looks records up by media id against this NodeID, so a record
                // is checked only when its media id equals a registered NodeID.
                nodes.Add(mediaServer.NodeID, new NodeFormatData
                {                     
                    NodeID = mediaServer.NodeID
                });
            }
        }

        public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            //Only process successfully parsed valid SMDR media servers with no invalid records currently found
            if (!record.IsParsedSuccessfully)
                return;

            // Once a node holds an invalid record it is skipped, so each node reports at most one
            // sample record.
            if (!nodes.ContainsKey(mediaId) || nodes[mediaId].InvalidRecord != null)
                return;

            //Check if valid format
            if (record.Format != SMDRFormat.SuperExtendedWS)
            {
                // The first mismatching record is kept as the sample attached to the node's error
                // detail.
                nodes[mediaId].InvalidRecord = record;
            }
        }

        public override void Finish()
        {
            ReportError();

            base.Finish();
        }

        private void ReportError()
        {
            ValidationResult errorResult = null;
            // The error result is created on the first offending node, so no empty result is ever
            // reported.
            foreach (var node in nodes.Values.Where(node => node.InvalidRecord != null).OrderBy(node => node.NodeID))
            {
                if (errorResult == null)
                {
                    errorResult = new ValidationResult(ValidationResultType.Error, Name, "SMDR records not formatted for Super Extended with Seconds", Name);
                }
                
                var invalidFormat = new ValidationResult.AdditionalDetail(string.Format("Node {0} contains SMDR records not following Super Extended with Seconds format", node.NodeID));
                invalidFormat.AssociatedRecords.Add(node.InvalidRecord);

                errorResult.AdditionalDetails.Add(invalidFormat);
            }

            if (errorResult != null)
            {
                Report(errorResult);
            }
        }

        /// <summary>
        /// Per-node state: InvalidRecord stays null until a record with another format arrives.
        /// </summary>
        private class NodeFormatData
        {
            public int NodeID { get; set; }
            public SmdrRecord InvalidRecord { get; set; }
        }
    }
}
