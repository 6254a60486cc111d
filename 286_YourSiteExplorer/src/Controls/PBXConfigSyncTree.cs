/*
 * Builds a checkbox tree of media servers grouped by cluster, then fills a chosen server node with
 * device category nodes read from rows of the PbxConfig data set in DSPBXConfig, and answers count
 * and lookup queries over that tree. BuildEnterpriseTreeView runs first and lays out the
 * enterprise root, cluster nodes and one node per server. BuildMediaServerDevicesSubTree then
 * needs such a server node and needs DSPBXConfig to be set. Both take a BackgroundWorker: their
 * loops stop adding items once cancellation is pending, and the device loader reports progress per
 * row. Grouping nodes carry the "ParentNode" marker in Tag, which GetTotalChildrenCounts uses to
 * tell them from leaf items.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using TreeNodeAdv = Syncfusion.Windows.Forms.Tools.TreeNodeAdv;

namespace YourSiteExplorer.Controls
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class PBXConfigSyncTree : UserControl
    {
        /// <summary>
        /// Marker stored in the Tag of grouping nodes; GetTotalChildrenCounts treats any node with
        /// a non-null Tag as a parent node, so leaf item nodes must leave Tag null.
        /// </summary>
        private const string cParentNode = "ParentNode";

        /// <summary>
        /// Template category nodes that are never put in the tree themselves;
        /// BuildMediaServerDevicesSubTree adds a Clone of each per server, so one template serves
        /// many servers. They start checked with an interactive checkbox, and LeftImageIndices
        /// index into imageList, with index 3 shared by queues and ring groups.
        /// </summary>
        private readonly TreeNodeAdv mUnassignedAgentsNode = new TreeNodeAdv(Resources.UnassignedAgents) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 1 }};
        private readonly TreeNodeAdv mUnassignedAgentGroupsNode = new TreeNodeAdv(Resources.UnassignedAgentGroups) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 0 }};
        private readonly TreeNodeAdv mExtensionsNode = new TreeNodeAdv(Resources.Extensions) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 5 }};
        private readonly TreeNodeAdv mQueuesNode = new TreeNodeAdv(Resources.Paths) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 3 }};
        private readonly TreeNodeAdv mTrunksNode = new TreeNodeAdv(Resources.Trunks) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 7 }};
        private readonly TreeNodeAdv mTrunkGroupsNode = new TreeNodeAdv(Resources.TrunkGroups) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 8 }};
        private readonly TreeNodeAdv mHuntGroupsNode = new TreeNodeAdv(Resources.HuntGroups) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 10 }};
        private readonly TreeNodeAdv mRingGroupsNode = new TreeNodeAdv(Resources.RingGroups) {Checked = true, InteractiveCheckBox = true, Tag = cParentNode, LeftImageIndices = new[] { 3 }};
        public PBXConfigSyncTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so it can only be
        /// assigned in code; BuildMediaServerDevicesSubTree uses it without a null check.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PbxConfig DSPBXConfig { get; set; }

        /// <summary>
        /// Gives callers the inner tree to read check states from; GetAllMediaServerNodesMatching
        /// starts from its Root.
        /// </summary>
        public TreeViewAdv TreeView { get { return treeViewAdv; } }

        public void BuildMediaServerDevicesSubTree(TreeNodeAdv mediaServerNode, BackgroundWorker backgroundWorker)
        {
            // The cast throws if TagObject holds some other type; the node is expected to come
            // from BuildEnterpriseTreeView.
            var mediaServer = (MediaServerBase) mediaServerNode.TagObject;
            // The server's row is found by matching UniqueAddress against the IP address key; when
            // no row matches, the node is left with no children at all.
            PbxConfig.MediaServerRow row = DSPBXConfig.MediaServer.FindByIpAddress(mediaServer.UniqueAddress);
            if (row != null)
            {
                // Queue nodes get a sub node creator that nests each queue's agent groups and,
                // under those, their agents. These nested nodes hide their checkboxes, so only the
                // queue itself can be picked, and the checkbox-filtered count in
                // GetTotalChildrenCounts skips them with their subtrees.
                AddDeviceData(mediaServerNode, backgroundWorker, mQueuesNode.Clone(), row.GetQueueRows(),
                              Resources.LoadingPaths, 3, (queueRow) => string.Format(Resources.SyncTreeNodeNameDialableReportingDescription, queueRow.Name, queueRow.Dialable, queueRow.Reporting),
                              (queueNode) =>
                                  {
                                      var queue = (PbxConfig.QueueRow) queueNode.TagObject;
                                      // The cancel check runs per member, so cancelling stops
                                      // further members from being added while the one in progress
                                      // still finishes.
                                      queue.GetQueueMemberRows().Where(memberRow => !backgroundWorker.CancellationPending).ForEach(queueMemberRow =>
                                          {
                                              // A group that belongs to several queues gets a
                                              // separate node under each of them, each with its
                                              // own copy of the agents.
                                              PbxConfig.AgentGroupRow agentGroupRow = queueMemberRow.AgentGroupRow;
                                              TreeNodeAdv agentGroupNode = CreateTreeNodeFrom(agentGroupRow, string.Format(Resources.SyncTreeNodeNameDialableReportingDescription, agentGroupRow.Name, agentGroupRow.Dialable, agentGroupRow.Reporting), 0);
                                              agentGroupNode.ShowCheckBox = false;
                                              queueNode.Nodes.Add(agentGroupNode);

                                              agentGroupRow.GetAgentGroupMemberRows()
                                                  .Where(memberRow => !backgroundWorker.CancellationPending)
                                                  .ForEach(agentGroupMemberRow =>
                                                      {
                                                          PbxConfig.AgentRow agentRow = agentGroupMemberRow.AgentRow;
                                                          TreeNodeAdv agentNode = CreateTreeNodeFrom(agentRow, string.Format(Resources.SyncTreeNodeNameAgentLoginIDDescription, agentRow.Name, agentRow.Dialable), 1);
                                                          agentNode.ShowCheckBox = false;
                                                          agentGroupNode.Nodes.Add(agentNode);
                                                      });
                                          });
                                  });
                // Extensions, trunks, trunk groups, hunt groups and ring groups use the overload
                // with an empty sub node action, so their item nodes have no children and show
                // only name and Dialable.
                AddDeviceData(mediaServerNode, backgroundWorker, mExtensionsNode.Clone(), row.GetExtensionRows(),
                              Resources.LoadingExtensions, 5, (extensionRow) => string.Format(Resources.SyncTreeNodeNameDialableDescription, extensionRow.Name, extensionRow.Dialable));
                AddDeviceData(mediaServerNode, backgroundWorker, mTrunksNode.Clone(), row.GetTrunkRows(),
                              Resources.LoadingTrunks, 7, (trunkRow) => string.Format(Resources.SyncTreeNodeNameDialableDescription, trunkRow.Name, trunkRow.Dialable));
                AddDeviceData(mediaServerNode, backgroundWorker, mTrunkGroupsNode.Clone(), row.GetTrunkGroupRows(),
                              Resources.LoadingTrunkGroups, 8, (trunkGroupRow) => string.Format(Resources.SyncTreeNodeNameDialableDescription, trunkGroupRow.Name, trunkGroupRow.Dialable));
                AddDeviceData(mediaServerNode, backgroundWorker, mHuntGroupsNode.Clone(), row.GetHuntGroupRows(),
                              Resources.LoadingHuntGroups, 10, (huntGroupRow) => string.Format(Resources.SyncTreeNodeNameDialableDescription, huntGroupRow.Name, huntGroupRow.Dialable));
                AddDeviceData(mediaServerNode, backgroundWorker, mRingGroupsNode.Clone(), row.GetRingGroupRows(),
                              Resources.LoadingRingGroups, 3, (ringGroupRow) => string.Format(Resources.SyncTreeNodeNameDialableDescription, ringGroupRow.Name, ringGroupRow.Dialable));
                // Unassigned agents are this server's agent rows minus every AgentRow referenced
                // by any AgentGroupMember row in the whole data set, compared by row reference.
                // Example: agents A, B and C with only B in a group leaves A and C. ToList
                // supplies the Count that AddDeviceData reports.
                AddDeviceData(mediaServerNode, backgroundWorker, mUnassignedAgentsNode.Clone(), row.GetAgentRows().Except(from aMember in DSPBXConfig.AgentGroupMember.Cast<PbxConfig.AgentGroupMemberRow>() select aMember.AgentRow).ToList(),
                              Resources.LoadingUnassignedAgents, 1, (agentRow) => string.Format(Resources.SyncTreeNodeNameAgentLoginIDDescription, agentRow.Name, agentRow.Dialable));
                // Same filtering for agent groups: any group referenced by a QueueMember row is
                // left out of the unassigned list.
                AddDeviceData(mediaServerNode, backgroundWorker, mUnassignedAgentGroupsNode.Clone(), row.GetAgentGroupRows().Except(from member in DSPBXConfig.QueueMember.Cast<PbxConfig.QueueMemberRow>() select member.AgentGroupRow).ToList(),
                              Resources.LoadingUnassignedAgentGroups, 0, agentGroupRow => string.Format(Resources.SyncTreeNodeNameDialableReportingDescription, agentGroupRow.Name, agentGroupRow.Dialable, agentGroupRow.Reporting));
            }
        }

        //Creates the entire ZENVAFEN tree of servers
        public void BuildEnterpriseTreeView(IBusinessObjectContainer activeContainer, BackgroundWorker backgroundWorker)
        {
            // Loads only syncable servers, ordered by name, and leaves server node Tags null so
            // they count as leaf items in GetTotalChildrenCounts.
            BuildEnterpriseTreeView(activeContainer, backgroundWorker, new MediaServerCollection().WhereIsSyncable().OrderBy(MediaServerBase.Properties.Name).Load(), false);
        }

        /// <summary>
        /// Appends a new enterprise root to the tree without clearing what is already there.
        /// Servers with an empty cluster id go straight under the enterprise node, and the rest go
        /// under a per-cluster node inside the Clusters node.
        /// </summary>
        public void BuildEnterpriseTreeView(IBusinessObjectContainer activeContainer, BackgroundWorker backgroundWorker, MediaServerCollection mediaServerCollection, bool tagMediaServerNodesAsParentNode)
        {
                        // Add our first node
                        var enterpriseNode = new TreeNodeAdv(Resources.Enterprise)
                        {
                            Tag = cParentNode,
                            LeftImageIndices = new[] { 4 },
                        };
            // Every cluster is loaded up front so each cluster id can be resolved by index below;
            // the collection is also kept as the Clusters node's TagObject.
            ClusterCollection clusters = new ClusterCollection().Load();
            TreeNodeAdv clustersSubNode;
            // Add the clusters node under the first node
            enterpriseNode.Nodes.Add(clustersSubNode = 
                new TreeNodeAdv(Resources.Clusters)
                {
                    Expanded = true,
                    Tag = cParentNode, 
                    TagObject = clusters,
                    LeftImageIndices = new[] { 9 },
                });

            treeViewAdv.Nodes.Add(enterpriseNode);

            // Groups servers by ClusterNameRefId and keeps input order within each list. Example:
            // S1 in c1, S2 with no cluster, S3 in c1 gives c1 → [S1, S3] and Guid.Empty → [S2].
            var mediaServerByClusterId = new Dictionary<Guid, List<MediaServerBase>>();
            mediaServerCollection.ToList().ForEach((mediaServer) =>
                        {
                            // Returning only skips this server; ForEach keeps going, so after a
                            // cancel the remaining servers are simply not grouped.
                            if (backgroundWorker.CancellationPending) return;
                            List<MediaServerBase> mediaServers;
                            if (mediaServerByClusterId.TryGetValue(mediaServer.ClusterNameRefId, out mediaServers))
                            {
                                mediaServers.Add(mediaServer);
                            }
                            else
                            {
                                mediaServerByClusterId.Add(mediaServer.ClusterNameRefId, new List<MediaServerBase> {mediaServer});
                            }
                        });

            // IDs of the entities in the active container, used to pre-check matching server
            // nodes; a null container or data source yields an empty list so nothing starts
            // checked, and items that are not IEntity are ignored.
            List<Guid> selectedEntityIds = activeContainer == null || activeContainer.DataSource == null ? new List<Guid>() : (from entity in activeContainer.DataSource.OfType<IEntity>() select entity.ID).ToList();

            foreach (KeyValuePair<Guid, List<MediaServerBase>> pair in mediaServerByClusterId.Where(pair => !backgroundWorker.CancellationPending))
            {
                TreeNodeAdv parentNode = enterpriseNode;
                // An empty cluster id keeps parentNode as the enterprise node; otherwise
                // parentNode is moved to a new node for that cluster.
                if (pair.Key != Guid.Empty)
                {
                    Cluster cluster = clusters[pair.Key];
                    clustersSubNode.Nodes.Add(
                        parentNode = new TreeNodeAdv(cluster.Name)
                                         {
                                             Expanded = true,
                                             Tag = cParentNode, 
                                             TagObject = cluster,
                                             LeftImageIndices = new[] { 9 },
                                         });
                }
                pair.Value.ForEach(mediaServer =>
                                       {
                                           // Validate refreshes BrokenRulesCollection; only broken
                                           // rules on IP address, username, password or
                                           // "ConfirmPassword" disable a server, and any other
                                           // broken rule is ignored here.
                                           mediaServer.Validate();
                                           List<Csla.Validation.BrokenRule> brokenRules = mediaServer.BrokenRulesCollection.Where(brokenRule => brokenRule.Property.Equals(MediaServerBase.Properties.IPAddress.Name)
                                                                                                                                                || brokenRule.Property.Equals(MediaServerBase.Properties.Username.Name)
                                                                                                                                                || brokenRule.Property.Equals(MediaServerBase.Properties.Password.Name)
                                                                                                                                                || brokenRule.Property.Equals("ConfirmPassword")).ToList();
                                           // A server failing those rules shows the error text
                                           // with its name followed by the first matching rule's
                                           // description, has no checkbox, is disabled and never
                                           // starts checked. Otherwise it shows its plain name and
                                           // starts checked when its ID is in selectedEntityIds.
                                           parentNode.Nodes.Add(new TreeNodeAdv(brokenRules.Any() ? string.Format("{0} {1}", string.Format(Resources.ErrorMediaServerConfiguration, mediaServer.Name), brokenRules.First().Description) : mediaServer.Name)
                                                                    {
                                                                        ShowCheckBox = !brokenRules.Any(),
                                                                        Tag = tagMediaServerNodesAsParentNode ? cParentNode : null, 
                                                                        TagObject = mediaServer,
                                                                        Enabled = !brokenRules.Any(),
                                                                        Checked = !brokenRules.Any() && selectedEntityIds.Contains(mediaServer.ID),
                                                                        LeftImageIndices = new[] { 2 },
                                                                    });
                                       });
            }
            // Drops the empty Clusters node when every server had an empty cluster id, or
            // cancellation stopped the loop before any cluster node was added.
            if (clustersSubNode.Nodes.Count == 0)
            {
                enterpriseNode.Nodes.Remove(clustersSubNode);
            }
        }

        /// <summary>
        /// Counts recursively over the subtree below aNode, not counting aNode itself; with the
        /// filter on, a child without a checkbox is skipped together with its whole subtree.
        /// Example: two checked leaf-tagged children, one having three unchecked children, gives
        /// TotalChildren 2, TotalSelectedChildren 2, TotalDesendants 5, TotalSelectedDesendants 2
        /// and the MinusParentNodes totals 5 and 2.
        /// </summary>
        public NodeCountInfo GetTotalChildrenCounts(TreeNodeAdv aNode, bool aOnlyCountNodesWithCheckboxes)
        {
            NodeCountInfo lChildCountInfo = new NodeCountInfo();
            if (aNode.HasChildren)
            {
                List<TreeNodeAdv> lNodesTemp = aNode.Nodes.OfType<TreeNodeAdv>().ToList();
                lNodesTemp.Where(aChildNode => !aOnlyCountNodesWithCheckboxes || aChildNode.ShowCheckBox).ToList().ForEach(aChildNode =>
                    {
                        NodeCountInfo lChildrenCountInfo = GetTotalChildrenCounts(aChildNode, aOnlyCountNodesWithCheckboxes);
                        lChildCountInfo.TotalChildren++;
                        // Null Tag marks a leaf item; server nodes count here unless they were
                        // built with tagMediaServerNodesAsParentNode.
                        if (aChildNode.Tag == null)
                        {
                            lChildCountInfo.TotalDesendantsMinusParentNodes++;
                        }
                        // Only fully checked nodes count as selected; an indeterminate node does
                        // not.
                        if (aChildNode.CheckState == CheckState.Checked)
                        {
                            ++lChildCountInfo.TotalSelectedChildren;
                            if (aChildNode.Tag == null)
                            {
                                lChildCountInfo.TotalSelectedDesendantsMinusParentNodes++;
                            }
                        }
                        lChildCountInfo.TotalDesendants += lChildrenCountInfo.TotalDesendants;
                        lChildCountInfo.TotalSelectedDesendants += lChildrenCountInfo.TotalSelectedDesendants;
                        lChildCountInfo.TotalDesendantsMinusParentNodes += lChildrenCountInfo.TotalDesendantsMinusParentNodes;
                        lChildCountInfo.TotalSelectedDesendantsMinusParentNodes += lChildrenCountInfo.TotalSelectedDesendantsMinusParentNodes;
                    });
                // Direct children are added after the loop because each child's result holds only
                // its own descendants, not the child itself.
                lChildCountInfo.TotalDesendants += lChildCountInfo.TotalChildren;
                lChildCountInfo.TotalSelectedDesendants += lChildCountInfo.TotalSelectedChildren;
            }
            return lChildCountInfo;
        }

        /// <summary>
        /// Searches the whole tree; an empty sequence matches every server node, otherwise servers
        /// are matched by ID.
        /// </summary>
        public IEnumerable<TreeNodeAdv> GetAllMediaServerNodesMatching(IEnumerable<MediaServerBase> aMediaServersToMatch)
        {
            return GetAllMediaServerNodes(TreeView.Root, aMediaServersToMatch);
        }

        #region Helpers

        private static void AddDeviceData<T>(TreeNodeAdv aMediaServerNode, BackgroundWorker aBackgroundWorker, TreeNodeAdv aDevicesTreeNode, ICollection<T> aDevices, string aLoadingDeviceString, int aImageIndex, Func<T, string> aNodeTextCreator) where T : DataRow
        {
            // Passes an empty sub node action, so item nodes get no children.
            AddDeviceData(aMediaServerNode, aBackgroundWorker, aDevicesTreeNode, aDevices, aLoadingDeviceString, aImageIndex, aNodeTextCreator, aAdv => { });
        }

        /// <summary>
        /// Adds aDevicesTreeNode under the server node, then one node per row through
        /// CreateTreeNodeFrom. aSubNodeCreator runs after each node is attached, so its children go
        /// under a node already in the tree.
        /// </summary>
        private static void AddDeviceData<T>(TreeNodeAdv aMediaServerNode, BackgroundWorker aBackgroundWorker, TreeNodeAdv aDevicesTreeNode, ICollection<T> aDevices, string aLoadingDeviceString, int aImageIndex, Func<T, string> aNodeTextCreator, Action<TreeNodeAdv> aSubNodeCreator) where T : DataRow
        {
            // The first report is 0 with the total row count carried in ProgressInfo, then each
            // finished row reports the running count: with 4 rows the values are 0, 1, 2, 3, 4.
            int lProgressCounter = 1;
            aBackgroundWorker.ReportProgress(0, new ProgressInfo(string.Format("{0} {1}: {2}", Resources.MediaServer, aMediaServerNode.Text, aLoadingDeviceString), aDevices.Count, ProgressBarStyle.Blocks));
            aMediaServerNode.Nodes.Add(aDevicesTreeNode);
            aDevices.Where(aRow => !aBackgroundWorker.CancellationPending).ForEach(aDeviceRow =>
                {
                    TreeNodeAdv lTreeNode = CreateTreeNodeFrom(aDeviceRow, aNodeTextCreator.Invoke(aDeviceRow), aImageIndex);
                    aDevicesTreeNode.Nodes.Add(lTreeNode);
                    aSubNodeCreator.Invoke(lTreeNode);
                    aBackgroundWorker.ReportProgress(lProgressCounter++);
                });

            // An empty category hides its checkbox, so checkbox-filtered counts skip it; the test
            // uses the full collection even if cancellation stopped the loop early.
            aDevicesTreeNode.ShowCheckBox = aDevices.Any();
        }

        /// <summary>
        /// TagObject keeps the row itself so callers can read the data back from a node.
        /// </summary>
        private static TreeNodeAdv CreateTreeNodeFrom(DataRow aDeviceRow, string aNodeText, int aImageIndex)
        {
            var lTreeNode = new TreeNodeAdv(aNodeText);
            lTreeNode.TagObject = aDeviceRow;
            // Every row passed in needs a non-null boolean ExcludeFromZENVAFEN column, or the cast
            // throws. Rows marked excluded start unchecked.
            lTreeNode.Checked = !(bool)aDeviceRow["ExcludeFromZENVAFEN"];
            lTreeNode.LeftImageIndices = new[] { aImageIndex };
            return lTreeNode;
        }

        /// <summary>
        /// Walks depth first and adds a node after its descendants, so any matching node nested
        /// under a server would come before that server in the result.
        /// </summary>
        private static IEnumerable<TreeNodeAdv> GetAllMediaServerNodes(TreeNodeAdv aNode, IEnumerable<MediaServerBase> aMediaServersToMatch)
        {
            var lTreeNodeAdvs = new List<TreeNodeAdv>();
            if (aNode.HasChildren)
            {
                lTreeNodeAdvs.AddRange(aNode.Nodes.OfType<TreeNodeAdv>().SelectMany(aChildNode => GetAllMediaServerNodes(aChildNode, aMediaServersToMatch)));
            }
            var lMediaServer = aNode.TagObject as MediaServerBase;
            if (lMediaServer != null)
            {
                // Matching by ID rather than by reference lets server objects loaded separately
                // still find their nodes.
                if (!aMediaServersToMatch.Any() || aMediaServersToMatch.Any(aMediaServer => aMediaServer.ID.Equals(lMediaServer.ID)))
                {
                    lTreeNodeAdvs.Add(aNode);
                }
            }
            return lTreeNodeAdvs;
        }        
        #endregion
    }
}
