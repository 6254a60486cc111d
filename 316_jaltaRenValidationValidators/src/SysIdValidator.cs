/*
 * Checks system IDs for nodes of one node type that belong to a cluster, first against the IDs
 * configured in the site database and then against the IDs seen from other nodes in the same
 * cluster. Start builds two maps from the configuration: node ID to cluster, and node ID to
 * configured system ID. HandleSmdrRecord then uses those maps for each incoming record, so Start
 * must run first; records from nodes missing from the cluster map are dropped. Both kinds of error
 * are collected in the nested SysIdErrors, and Finish reports them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using tblEnterpriseConfig_NodeRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    /*
     * Analyzes the setup for a given site's nodes by checking that there are no overly used/invalid system IDs
     * being used.  A list of overly used IDs is reported so that configuration people can go back and fix the invalid
     * setups.
     * 
     * NOTE:  for our configuration, we will have this validator look at the clusters and then nodes and determine which
     * system IDs are being overused.
     */


    public class SysIdValidator : Validator
    {
        /// <summary>
        /// Nodes whose type is not 16, or whose cluster name is null, get no entry in either map,
        /// so every record from them is later ignored by HandleSmdrRecord.
        /// </summary>
        public override void Start()
        {
            foreach (tblEnterpriseConfig_NodeRow row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows)
            {
                if (MediaSupportsSysIdValidation(row) && !row.IsFKClusterNameNull()) {
                    // If two node rows share a NodeID, the later row's cluster replaces the
                    // earlier one.
                    clusterMap[row.NodeID] = row.FKClusterName;
                    AddConfiguredSystemIds(row);
                }
            }
        }

        /// <summary>
        /// Scans every SMDR options row for each node. If several option rows point at the same
        /// node, the last one scanned sets the configured system ID. A node with no matching row
        /// gets no entry and is never checked for a database mismatch.
        /// </summary>
        private void AddConfiguredSystemIds(tblEnterpriseConfig_NodeRow row) {
            foreach (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_SMDROptionsRow optionRow in Context.YourSiteConfig.tblConfig_SMDROptions.Rows) {
                if (!optionRow.IsFKNodeNull() && row.Pkey == optionRow.FKNode) {
                    // Locate the system ID configured for this node
                    nodeConfiguredSysIdMap[row.NodeID] = optionRow.SystemIdentification;
                }
            }
        }

        /// <summary>
        /// Only rows whose node type key equals 16 take part in system ID validation; every other
        /// type is skipped in Start.
        /// </summary>
        private static bool MediaSupportsSysIdValidation(tblEnterpriseConfig_NodeRow row) {
            return row.FKNodeType == 16;
        }

        /// <summary>
        /// The steps run in this order: validity check, cluster lookup, database mismatch check on
        /// every valid record, then the conflict check once per node. Example: if node 5 in cluster
        /// A sends SysID "3" and then "4", both records are compared with the configured ID. Only
        /// "3" is entered in checkedNodes and compared against other nodes.
        /// </summary>
        public override void HandleSmdrRecord(int nodeId, SmdrRecord record)
        {
            if (!record.IsSysIDValid) {
                return;
            }
            Guid cluster = GetClusterForNode(nodeId);
            if (cluster == Guid.Empty) {
                // SMDR records from media not in a cluster are excluded from the SystemID invalidation
                return;
            }
            Node nodeInRecord = new Node(nodeId, record.SysID, cluster);
            CheckForRecordDatabaseSysIdMisMatch(record, nodeId, nodeInRecord);

            // After a node's first valid record has been checked, later records from that node
            // skip the conflict check, so conflicts are judged only on the first system ID seen
            // for each node.
            if (AlreadyCheckedNodeForConflict(nodeId,  cluster)) {
                return;
            }
            CheckForConflictingSysIds(nodeInRecord, record);
            // The node is added only after the check, so it is never compared with itself.
            checkedNodes.Add(nodeInRecord);
        }

        /// <summary>
        /// The search stops at the first earlier node that conflicts. Example: nodes 1, 2 and 3 all
        /// report "7" in cluster A. Node 2 matches node 1, so both are stored. Node 3 also matches
        /// node 1 first; node 1 is already stored, so only node 3 is added, giving "1, 2, 3, ".
        /// </summary>
        private void CheckForConflictingSysIds(Node newNode, Record record) {
            foreach (Node oldNode in checkedNodes.Where(oldNode => oldNode.ConflictsWith(newNode))) {
                AddNodesToSysIdConflicts( oldNode,newNode,record);
                return;
            }
        }

        /// <summary>
        /// The configured integer is compared with the record's string SysID after Convert.ToInt32,
        /// which throws on a non-numeric string. Only the first mismatch for each node is kept,
        /// inside SysIdErrors.
        /// </summary>
        private void CheckForRecordDatabaseSysIdMisMatch(SmdrRecord record, int nodeId, Node newNode) {
            if (nodeConfiguredSysIdMap.ContainsKey(nodeId) && nodeConfiguredSysIdMap[newNode.NodeId] != Convert.ToInt32(newNode.SysId)) {
                errors.AddSysIdDatabaseRecordMismatchError( newNode, record, nodeConfiguredSysIdMap[newNode.NodeId]);
            }
        }

        /// <summary>
        /// Guid.Empty serves as the "not in a cluster" result that HandleSmdrRecord tests for.
        /// </summary>
        private Guid GetClusterForNode(int nodeToFind) {
            if (!clusterMap.ContainsKey(nodeToFind)) {
                return Guid.Empty;
            }
            return (clusterMap[nodeToFind]);
        }

        private bool AlreadyCheckedNodeForConflict(int nodeId, Guid clusterId) {
            return checkedNodes.Any(node => node.NodeId == nodeId && node.Cluster == clusterId);
        }

        /// <summary>
        /// The older node is added only if it is not already listed under this system ID. Both
        /// entries store the record passed in, which is the record from the newer node.
        /// </summary>
        private void AddNodesToSysIdConflicts(Node oldNode, Node newNode, Record record)
        {
            if (!errors.IsNodeErrorAlreadyStored(oldNode)) { 
                errors.AddSysIdConflictError(oldNode, record);
            }
            errors.AddSysIdConflictError(newNode, record);
        }

        /// <summary>
        /// Conflict errors are reported before database mismatch errors, following the order built
        /// in ReportErrors.
        /// </summary>
        public override void Finish() {
            foreach (ValidationResult result in errors.ReportErrors()) {
                Report(result);
            }
            base.Finish();
        }

        public override string Name { get { return ("System ID Validator"); } }
        public override string Description { get { return "Checks the database against records stored to insure that there are no invalid sytem IDs configured or used."; } }

        /// <summary>
        /// Holds one Node per node whose first valid record has been conflict-checked, in arrival
        /// order.
        /// </summary>
        private readonly List<Node> checkedNodes = new List<Node>();
        /// <summary>
        /// Maps node ID to cluster; it is filled only in Start.
        /// </summary>
        private readonly Dictionary<int, Guid> clusterMap = new Dictionary<int, Guid>();
        private readonly SysIdErrors errors = new SysIdErrors();
        /// <summary>
        /// Maps node ID to the system ID configured in the database; it is filled only in Start.
        /// </summary>
        private readonly Dictionary<int, int> nodeConfiguredSysIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Holds one observed system ID for a node within a cluster. It is compared by value in
        /// ConflictsWith rather than by reference.
        /// </summary>
        class Node
        {
            public Node(int nodeId, string sysId, Guid cluster)
            {
                NodeId = nodeId;
                SysId = sysId;
                Cluster = cluster;
            }

            public int NodeId { get; private set; }
            public string SysId { get; private set; }
            public Guid Cluster { get; private set; }

            /***
             * @param nodeToAdd the node to look for a conficlt in
             * @return true if the node has a conflicting system ID, false otherwise
             */
            public bool ConflictsWith(Node nodeToAdd)
            {
                // A conflict requires the same cluster, the same system ID string and a different
                // node ID. Because the IDs are compared as strings, "07" and "7" do not conflict.
                return ((Cluster == nodeToAdd.Cluster) && (SysId == nodeToAdd.SysId) && (NodeId != nodeToAdd.NodeId));
            }
        }

        /// <summary>
        /// Holds database mismatch results keyed by node ID, and conflicting nodes grouped by
        /// cluster and then by system ID string.
        /// </summary>
        class SysIdErrors
        {
            private readonly Dictionary<int, ValidationResult> databaseVersusRecordSysIdMismatchErrorsByNodeId = new Dictionary<int, ValidationResult>();
            private readonly Dictionary<Guid, ClusterWithErrors> sysIdMismatchErrorsByCluster = new Dictionary<Guid, ClusterWithErrors>();

            /// <summary>
            /// Returns true only when the node's cluster already has an entry for the same system
            /// ID that lists this node ID.
            /// </summary>
            public bool IsNodeErrorAlreadyStored(Node node) {
                return sysIdMismatchErrorsByCluster.ContainsKey(node.Cluster) &&
                       sysIdMismatchErrorsByCluster[node.Cluster].OverusedSysIDs.Any(sysId =>
                           sysId.SysId == node.SysId && sysId.Nodes.Keys.Contains(node.NodeId));
            }
            /// <summary>
            /// The first mismatch for each node creates the result. Any later mismatches from that
            /// node are dropped, even if they carry a different system ID.
            /// </summary>
            public void AddSysIdDatabaseRecordMismatchError(Node node, SmdrRecord record, int databaseConfiguredSysId) {
                if (!databaseVersusRecordSysIdMismatchErrorsByNodeId.ContainsKey(node.NodeId)) {
                    ValidationResult result = new ValidationResult(ValidationResultType.Error, "System ID",
                        string.Format("Record recieved from media {0} containing a system ID different from the database's system ID of {1}",
                            node.NodeId, databaseConfiguredSysId), "System ID");
                    ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(
                        string.Format("An SMDR record was recieved from media {0} containing a system ID of {1}, but the database holds a system ID of {2} for this media server.",
                            node.NodeId, Convert.ToInt32(record.SysID), databaseConfiguredSysId));
                    detail.AssociatedRecords.Add(record);
                    result.AdditionalDetails.Insert(0, detail);
                    databaseVersusRecordSysIdMismatchErrorsByNodeId[node.NodeId] = result;
                }
            }

            /// <summary>
            /// The two Ensure calls create the cluster entry and then the system ID entry when they
            /// are missing. This guarantees that AddNodeToConflictList finds a match, so the
            /// exception is not reached through these steps.
            /// </summary>
            public void AddSysIdConflictError(Node node, Record record) {
                EnsureNodesClusterExistsInList(node);
                EnsureNodesSysIdExistsInList(node);
                if (!AddNodeToConflictList(node, record)) {
                    throw new Exception("Could not add node to list of nodes with conflicting SysIds.");
                }
            }

            private void EnsureNodesClusterExistsInList(Node node) {
                if (IsNodesClusterAlreadyInErrorList(node)) {
                    return;
                }
                ClusterWithErrors clusterWithErrors = new ClusterWithErrors();
                sysIdMismatchErrorsByCluster[node.Cluster] = clusterWithErrors;
            }
            private void EnsureNodesSysIdExistsInList(Node node) {
                if (IsNodesSysIdAlreadyInErrorList(node)) {
                    return;
                }
                OverusedSysId overusedSysId = new OverusedSysId() {SysId = node.SysId};
                sysIdMismatchErrorsByCluster[node.Cluster].OverusedSysIDs.Add(overusedSysId);
            }

            /// <summary>
            /// Adds the node to the first entry with a matching system ID. Dictionary.Add throws if
            /// that node ID is already listed there.
            /// </summary>
            private bool AddNodeToConflictList(Node node, Record record) {
                foreach (OverusedSysId sysId in sysIdMismatchErrorsByCluster[node.Cluster].OverusedSysIDs.Where(sysId => sysId.SysId == node.SysId)) {
                    sysId.Nodes.Add(node.NodeId, record);
                    return true;
                }
                return false;
            }

            private bool IsNodesSysIdAlreadyInErrorList(Node node) {
                return sysIdMismatchErrorsByCluster[node.Cluster].OverusedSysIDs.Any(overusedSysId => overusedSysId.SysId == node.SysId);
            }

            private bool IsNodesClusterAlreadyInErrorList(Node node) {
                return sysIdMismatchErrorsByCluster.ContainsKey(node.Cluster);
            }

            /// <summary>
            /// Builds a fresh list on each call, with conflict results first and mismatch results
            /// after them.
            /// </summary>
            public List<ValidationResult> ReportErrors() {
                List<ValidationResult> results = new List<ValidationResult>();
                AddSysIdConflictErrors(results);
                AddSysIdRecordDatabaseMismatchErrors(results);
                return results;
            }

            private void AddSysIdRecordDatabaseMismatchErrors(List<ValidationResult> results) {
                results.AddRange(databaseVersusRecordSysIdMismatchErrorsByNodeId.Values);
            }

            /// <summary>
            /// Produces one result per cluster and system ID. Convert.ToInt16 throws if the stored
            /// system ID is non-numeric or outside the short range. The detail carries the record
            /// stored for each conflicting node.
            /// </summary>
            private void AddSysIdConflictErrors(List<ValidationResult> results) {
                foreach (ClusterWithErrors errorCluster in sysIdMismatchErrorsByCluster.Values) {
                    foreach (OverusedSysId overuseSysId in errorCluster.OverusedSysIDs) {
                        ValidationResult result = new ValidationResult(
                            ValidationResultType.Error,
                            "SysIdError",
                            string.Format("Nodes {0} found to be configured with a conflicting SysID of {1} in the same cluster.",
                                overuseSysId.ListOfConflictingNodes(),
                                Convert.ToInt16(overuseSysId.SysId)), "System ID");
                        ValidationResult.AdditionalDetail additionalDetail = new ValidationResult.AdditionalDetail(
                            string.Format("Nodes {0} found to be configured with a conflicting SysID of {1} in the same cluster.",
                                overuseSysId.ListOfConflictingNodes(),
                                Convert.ToInt16(overuseSysId.SysId)));
                        foreach (Record record in overuseSysId.Nodes.Values) {
                            additionalDetail.AssociatedRecords.Add(record);
                        }
                        result.AdditionalDetails.Add(additionalDetail);
                        results.Add(result);
                    }
                }
            }

            class ClusterWithErrors
            {
                public readonly List<OverusedSysId> OverusedSysIDs = new List<OverusedSysId>();
            }

            class OverusedSysId
            {
                public string SysId;

                public string ListOfConflictingNodes() {
                    // Gives a trailing separator, for example nodes 1 and 2 yield "1, 2, ".
                    return Nodes.Keys.Aggregate("", (current,nodeId) => current + nodeId.ToString() + ", ");
                }
                /// <summary>
                /// Maps node ID to the record stored when that node was added; each node appears at
                /// most once.
                /// </summary>
                public readonly Dictionary<int,Record> Nodes = new Dictionary<int, Record>();
            }
        }
    }
}
