/*
 * Shows a tree with an Enterprise root and the syncable media servers beneath it, grouped under
 * clusters where they have one, and lists under chosen nodes the rows of the DSYourSite change set
 * that are added or modified. Callers set DSYourSiteConfigChanges first, call
 * BuildEnterpriseTreeView, and then call BuildMediaServerDevicesSubTree, BuildEmployeeNode or
 * BuildEmployeeGroupNode for particular nodes, passing a BackgroundWorker that receives progress
 * for each row. Structural nodes carry the "ParentNode" Tag and row nodes carry none.
 * GetAllUnCheckedNodes and GetTotalChildrenCounts rely on that split, and the counts also read the
 * Add or Edit right-hand images set on row nodes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.Controls
{
  public partial class DSYourSiteSyncTree : UserControl
  {
    #region Private Variables

    /// <summary>
    /// Tag value for structural nodes: the enterprise root, cluster nodes, media server nodes and
    /// category headers. Row nodes get no Tag, and that is how GetAllUnCheckedNodes and
    /// GetTotalChildrenCounts tell the two apart.
    /// </summary>
    private const string cParentNode = "ParentNode";

    /// <summary>
    /// Category templates. The build methods only ever add a Clone of one, so the same template
    /// serves every media server. Each image index points into imageList, whose keys the designer
    /// assigns, so index 1 here is "Agent".
    /// </summary>
    private readonly TreeNodeAdv mAgentsNode = new TreeNodeAdv(Properties.Resources.Agents)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 1 }
    };

    /// <summary>
    /// Index 0 is the "AgentGroup" image.
    /// </summary>
    private readonly TreeNodeAdv mAgentGroupsNode = new TreeNodeAdv(Properties.Resources.AgentGroups)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 0 }
    };

    /// <summary>
    /// Index 5 is the "Extension" image.
    /// </summary>
    private readonly TreeNodeAdv mExtensionsNode = new TreeNodeAdv(Properties.Resources.Extensions)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 5 }
    };

    /// <summary>
    /// Index 3 is the "Queue" image.
    /// </summary>
    private readonly TreeNodeAdv mQueuesNode = new TreeNodeAdv(Properties.Resources.Queues)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 3 }
    };

    /// <summary>
    /// Index 7 is the "Trunk" image.
    /// </summary>
    private readonly TreeNodeAdv mTrunksNode = new TreeNodeAdv(Properties.Resources.Trunks)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 7 }
    };

    /// <summary>
    /// Index 8 is the "TrunkGroup" image.
    /// </summary>
    private readonly TreeNodeAdv mTrunkGroupsNode = new TreeNodeAdv(Properties.Resources.TrunkGroups)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 8 }
    };

    /// <summary>
    /// Index 10 is the "Employee" image.
    /// </summary>
    private readonly TreeNodeAdv mEmployeesNode = new TreeNodeAdv(Properties.Resources.Employees)
    {
      InteractiveCheckBox= true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 10 }
    };

    /// <summary>
    /// Index 13 is the "HuntGroup" image.
    /// </summary>
    private readonly TreeNodeAdv mHuntGroupsNode = new TreeNodeAdv(Properties.Resources.HuntGroups)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 13 }
    };

    /// <summary>
    /// Index 14 is the "EmployeeGroup" image.
    /// </summary>
    private readonly TreeNodeAdv mEmployeeGroupsNode = new TreeNodeAdv(Properties.Resources.EmployeeGroups)
    {
      InteractiveCheckBox = true,
      Tag = cParentNode,
      LeftImageIndices = new int[] { 14 }
    };

    #endregion

    #region Constructors

    public DSYourSiteSyncTree()
    {
      InitializeComponent();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Change set that every Build method except BuildEnterpriseTreeView reads without a null
    /// check, so it must be assigned before they run. It is hidden from designer serialization, so
    /// the designer never writes it out.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DSYourSite DSYourSiteConfigChanges { get; set; }

    /// <summary>
    /// Gives callers the inner tree; GetAllMediaServerNodes starts its walk from this tree's Root.
    /// </summary>
    public TreeViewAdv TreeView
    {
      get { return treeViewAdv; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the topmost unchecked nodes and stops descending once it finds one. A
    /// ParentNode-tagged node that is unchecked is not returned unless aIgnoreTopLevelNodes is
    /// true; otherwise its children are examined instead. Example: an unchecked Queues category
    /// holding rows A and B, with the flag false, yields A and B, since both are untagged and
    /// unchecked. With the flag true it yields only the Queues node, and A and B are never visited.
    /// </summary>
    public TreeNodeAdvCollection GetAllUnCheckedNodes(TreeNodeAdv aNode, bool aIgnoreTopLevelNodes)
    {
      var lNodes = new TreeNodeAdvCollection();

      // Checked and indeterminate nodes fail this test and fall through to the recursion, so a
      // checked leaf contributes nothing.
      if ((aNode.CheckState == CheckState.Unchecked) && ((aNode.Tag == null) || aIgnoreTopLevelNodes || !aNode.Tag.ToString().Equals(cParentNode)))
      {
        lNodes.Add(aNode);
      }
      else if (aNode.HasChildren)
      {
        foreach (TreeNodeAdv childNode in aNode.Nodes)
        {
          lNodes.AddRange(GetAllUnCheckedNodes(childNode, aIgnoreTopLevelNodes));
        }
      }

      return lNodes;
    }

    /// <summary>
    /// Employees are not tied to a media server, so every employee row is taken. The loading string
    /// is passed in the progress-text position, which selects the second AddDeviceNodes overload
    /// and reports that text without a media-server prefix.
    /// </summary>
    public void BuildEmployeeNode(TreeNodeAdv aParentNode, BackgroundWorker aBackgroundWorker)
    {
      AddDeviceNodes(aParentNode,
                     mEmployeesNode.Clone(),
                     aBackgroundWorker,
                     Properties.Resources.LoadingEmployees,
                     DSYourSiteConfigChanges.tblConfig_Employee.Cast<DSYourSite.tblConfig_EmployeeRow>().ToList(),
                     "Employee",
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameEmployeeIDDescription, string.Format("{0},{1}", aDeviceRow.LastName, aDeviceRow.FirstName), aDeviceRow.Reporting));
    }

    /// <summary>
    /// Same pattern as BuildEmployeeNode, for employee groups; the node text is built from Name and
    /// Reporting.
    /// </summary>
    public void BuildEmployeeGroupNode(TreeNodeAdv aParentNode, BackgroundWorker aBackgroundWorker)
    {
      AddDeviceNodes(aParentNode,
                     mEmployeeGroupsNode.Clone(),
                     aBackgroundWorker,
                     Properties.Resources.LoadingEmployeeGroups,
                     DSYourSiteConfigChanges.tblConfig_EmployeeGroup.Cast<DSYourSite.tblConfig_EmployeeGroupRow>().ToList(),
                     "EmployeeGroup",
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameReportingDescription, aDeviceRow.Name, aDeviceRow.Reporting));
    }

    /// <summary>
    /// Adds seven category nodes under the media server node in a fixed order: queues, extensions,
    /// trunks, trunk groups, hunt groups, agents and agent groups. Each holds the added or modified
    /// rows whose FKNode equals the server's ID. A category is added even when no row matches, so
    /// it can show up empty.
    /// </summary>
    public void BuildMediaServerDevicesSubTree(TreeNodeAdv aMediaServerNode, BackgroundWorker aBackgroundWorker)
    {
      // The node must carry a MediaServerBase as its TagObject, or this cast throws.
      MediaServerBase lMediaServer = (MediaServerBase)aMediaServerNode.TagObject;
      // Here the row list comes before the image name and loading text, which selects the first
      // overload; that overload prefixes the progress text with the server's name.
      AddDeviceNodes(aMediaServerNode,
                     mQueuesNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_Queue.Cast<DSYourSite.tblConfig_QueueRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "Queue",
                     Properties.Resources.LoadingQueues,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameDialableReportingDescription, aDeviceRow.Name, aDeviceRow.Dialable, aDeviceRow.Reporting));

      AddDeviceNodes(aMediaServerNode,
                     mExtensionsNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_Extension.Cast<DSYourSite.tblConfig_ExtensionRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "Extension",
                     Properties.Resources.LoadingExtensions,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameDialableDescription, aDeviceRow.Name, aDeviceRow.Reporting));

      AddDeviceNodes(aMediaServerNode,
                     mTrunksNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_Trunk.Cast<DSYourSite.tblConfig_TrunkRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "Trunk",
                     Properties.Resources.LoadingTrunks,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameReportingDescription, aDeviceRow.Name, aDeviceRow.Reporting));

      AddDeviceNodes(aMediaServerNode,
                     mTrunkGroupsNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_TrunkGroup.Cast<DSYourSite.tblConfig_TrunkGroupRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "TrunkGroup",
                     Properties.Resources.LoadingTrunkGroups,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameReportingDescription, aDeviceRow.Name, aDeviceRow.Reporting));

      AddDeviceNodes(aMediaServerNode,
                     mHuntGroupsNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_HuntGroup.Cast<DSYourSite.tblConfig_HuntGroupRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "HuntGroup",
                     Properties.Resources.LoadingHuntGroups,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameDialableDescription, aDeviceRow.Name, aDeviceRow.Dialable));

      AddDeviceNodes(aMediaServerNode,
                     mAgentsNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_Agent.Cast<DSYourSite.tblConfig_AgentRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "Agent",
                     Properties.Resources.LoadingUnassignedAgents,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameAgentLoginIDDescription, string.Format("{0},{1}", aDeviceRow.LastName, aDeviceRow.FirstName), aDeviceRow.Reporting));

      AddDeviceNodes(aMediaServerNode,
                     mAgentGroupsNode.Clone(),
                     aBackgroundWorker,
                     DSYourSiteConfigChanges.tblConfig_AgentGroup.Cast<DSYourSite.tblConfig_AgentGroupRow>().Where(aDeviceRow => aDeviceRow.FKNode.Equals(lMediaServer.ID)).ToList(),
                     "AgentGroup",
                     Properties.Resources.LoadingUnassignedAgentGroups,
                     aDeviceRow => string.Format(Properties.Resources.SyncTreeNodeNameReportingDescription, aDeviceRow.Name, aDeviceRow.Reporting));
    }

    /// <summary>
    /// Adds a new Enterprise root next to any nodes already in the tree. Media servers with a
    /// cluster go under a node for that cluster inside "Clusters"; those without one hang directly
    /// off the root, after the Clusters node. A server node starts checked only when
    /// aActiveContainer holds an entity of the same runtime type with the same ID.
    /// </summary>
    public void BuildEnterpriseTreeView(IBusinessObjectContainer aActiveContainer, BackgroundWorker aBackgroundWorker)
    {
      var lRootNode = new TreeNodeAdv(Properties.Resources.Enterprise)
      {
        Tag = cParentNode,
        LeftImageIndices = new int[] {imageList.Images.IndexOfKey("Enterprise") }
      };

      // Every cluster is loaded here; below, each group key is used as the index into this
      // collection to get the cluster's name.
      var lClusters = new ClusterCollection().Load();
      var lClustersNode = new TreeNodeAdv(Properties.Resources.Clusters)
      {
        Expanded = true,
        Tag = cParentNode,
        TagObject = lClusters,
        LeftImageIndices = new int[] { imageList.Images.IndexOfKey("Cluster") }
      };
      lRootNode.Nodes.Add(lClustersNode);

      treeViewAdv.Nodes.Add(lRootNode);

      // Servers are loaded in name order, and the grouping below only appends, so each cluster's
      // servers keep that order.
      var lMediaServers = new MediaServerCollection().WhereIsSyncable().OrderBy(MediaServerBase.Properties.Name).Load();

      var lMediaServerByClusterID = new Dictionary<System.Guid, List<MediaServerBase>>();

      // The first server seen for a cluster ID creates that ID's list. Later servers are appended,
      // and the early return skips the Add, which would throw on a duplicate key.
      lMediaServers.Cast<MediaServerBase>().ToList().ForEach(ms =>
      {
        List<MediaServerBase> listOfMediaServers;

        if (lMediaServerByClusterID.TryGetValue(ms.ClusterNameRefId, out listOfMediaServers))
        {
          listOfMediaServers.Add(ms);
          return;
        }

        lMediaServerByClusterID.Add(ms.ClusterNameRefId, new List<MediaServerBase> { ms });
      });

      foreach (var lClusterMediaServer in lMediaServerByClusterID)
      {
        // An empty cluster reference means the server belongs to no cluster.
        if (lClusterMediaServer.Key == System.Guid.Empty)
        {
          // The null test on aActiveContainer comes first so that a null container gives false
          // instead of being dereferenced.
          lClusterMediaServer.Value.ForEach(ms => lRootNode.Nodes.Add(new TreeNodeAdv(ms.Name)
                                                                        {
                                                                          Tag = cParentNode,
                                                                          TagObject = ms,
                                                                          Checked = (aActiveContainer != null) && (aActiveContainer.GetDataSourceType() == ms.GetType()) && aActiveContainer.FirstEntity.ID.Equals(ms.ID),
                                                                          LeftImageIndices = new[] { imageList.Images.IndexOfKey("MediaServer") }
                                                                        }));
        }
        else
        {
          // A non-empty cluster key with no matching cluster would fail at this lookup.
          var lCluster = lClusters[lClusterMediaServer.Key];

          var lClusterNode = new TreeNodeAdv(lCluster.Name)
          {
            Expanded = true,
            Tag = cParentNode,
            TagObject = lCluster,
            LeftImageIndices = new int[] { imageList.Images.IndexOfKey("Cluster") }
          };
          lClustersNode.Nodes.Add(lClusterNode);

          lClusterMediaServer.Value.ForEach(ms => lClusterNode.Nodes.Add(new TreeNodeAdv(ms.Name)
                                                                           {
                                                                             Tag = cParentNode,
                                                                             TagObject = ms,
                                                                             Checked = (aActiveContainer != null) && (aActiveContainer.GetDataSourceType() == ms.GetType()) && aActiveContainer.FirstEntity.ID.Equals(ms.ID),
                                                                             LeftImageIndices = new[] { imageList.Images.IndexOfKey("MediaServer") }
                                                                           }));
        }
      }

      // When every server lacks a cluster, the empty Clusters node is dropped so the root lists
      // only servers.
      if (lClustersNode.Nodes.Count == 0)
      {
        lRootNode.Nodes.Remove(lClustersNode);
      }
    }

    /// <summary>
    /// Walks the subtree recursively and sums counts from the bottom up. Example: a Queues category
    /// with three untagged rows, two of them checked, one showing Add and one showing Edit, gives 3
    /// children, 2 selected, 1 added and 1 modified at the category. One level up, at the media
    /// server, TotalChildren is 1 and TotalDesendants is 3 + 1 = 4. TotalDesendantsMinusParentNodes
    /// stays 3, because the tagged category is not counted.
    /// </summary>
    public DSYourSiteSyncTreeNodeInfo GetTotalChildrenCounts(TreeNodeAdv aNode)
    {
      DSYourSiteSyncTreeNodeInfo lChildCountInfo = new DSYourSiteSyncTreeNodeInfo();

      if (aNode.HasChildren)
      {
        var lChildNodes = aNode.Nodes.OfType<TreeNodeAdv>().ToList();

        lChildNodes.ForEach(lChildNode =>
                              {
                                var lGrandChildCountInfo = GetTotalChildrenCounts(lChildNode);

                                lChildCountInfo.TotalChildren++;
                                // Only untagged children, meaning row nodes, count toward the
                                // MinusParentNodes totals.
                                if (lChildNode.Tag == null)
                                {
                                  lChildCountInfo.TotalDesendantsMinusParentNodes++; 
                                }

                                // Only a full Checked state counts; an indeterminate child is not
                                // treated as selected.
                                if (lChildNode.CheckState == CheckState.Checked)
                                {
                                  lChildCountInfo.TotalSelectedChildren++;
                                  if (lChildNode.Tag == null)
                                  {
                                    lChildCountInfo.TotalSelectedDesendantsMinusParentNodes++; 
                                  }
                                }

                                // Right-hand images are set only on row nodes by AddDeviceNodes. A
                                // node showing Add is never also counted as modified.
                                if (lChildNode.RightImageIndices.Contains(imageList.Images.IndexOfKey("Add")))
                                {
                                  lChildCountInfo.TotalAddedChildren++;
                                }
                                else if (lChildNode.RightImageIndices.Contains(imageList.Images.IndexOfKey("Edit")))
                                {
                                  lChildCountInfo.TotalModifiedChildren++;
                                }

                                // The MinusParentNodes totals already include direct children from
                                // above, so they are the only sums not increased again after the
                                // loop.
                                lChildCountInfo.TotalDesendants += lGrandChildCountInfo.TotalDesendants;
                                lChildCountInfo.TotalSelectedDesendants += lGrandChildCountInfo.TotalSelectedDesendants;
                                lChildCountInfo.TotalDesendantsMinusParentNodes += lGrandChildCountInfo.TotalDesendantsMinusParentNodes;
                                lChildCountInfo.TotalSelectedDesendantsMinusParentNodes += lGrandChildCountInfo.TotalSelectedDesendantsMinusParentNodes;
                                lChildCountInfo.TotalAddedDesendants += lGrandChildCountInfo.TotalAddedDesendants;
                                lChildCountInfo.TotalModifiedDesendants += lGrandChildCountInfo.TotalModifiedDesendants;
                                lChildCountInfo.TotalDeletedDesendants += lGrandChildCountInfo.TotalDeletedDesendants;
                              });

        // Set total desendants
        lChildCountInfo.TotalDesendants += lChildCountInfo.TotalChildren;
        lChildCountInfo.TotalSelectedDesendants += lChildCountInfo.TotalSelectedChildren;
        lChildCountInfo.TotalAddedDesendants += lChildCountInfo.TotalAddedChildren;
        lChildCountInfo.TotalModifiedDesendants += lChildCountInfo.TotalModifiedChildren;
        lChildCountInfo.TotalDeletedDesendants += lChildCountInfo.TotalDeletedChildren;
      }

      return lChildCountInfo;
    }

    /// <summary>
    /// An empty match list turns off filtering, so every media server node in the tree is returned.
    /// </summary>
    public IEnumerable<TreeNodeAdv> GetAllMediaServerNodes()
    {
      return GetAllMediaServerNodes(TreeView.Root, new List<MediaServerBase>());
    }

    /// <summary>
    /// If aMediaServersToMatch is empty, this behaves like the overload without arguments and
    /// returns all media server nodes.
    /// </summary>
    public IEnumerable<TreeNodeAdv> GetAllMediaServerNodesMatching(IEnumerable<MediaServerBase> aMediaServersToMatch)
    {
      return GetAllMediaServerNodes(TreeView.Root, aMediaServersToMatch);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds the progress text from the MediaServer resource, the node's text and aLoadingText,
    /// then hands off to the second overload. For a node titled MS1 the text is "&lt;MediaServer
    /// resource&gt; MS1: &lt;loading text&gt;".
    /// </summary>
    private void AddDeviceNodes<T>(TreeNodeAdv aMediaServerNode, TreeNodeAdv aDeviceNode, BackgroundWorker aBackgroundWorker, ICollection<T> aDevices, string aImageName, string aLoadingText, System.Func<T, string> aNodeTextCreator) where T : System.Data.DataRow
    {
      AddDeviceNodes(aMediaServerNode, aDeviceNode, aBackgroundWorker, string.Format("{0} {1}: {2}", Properties.Resources.MediaServer, aMediaServerNode.Text, aLoadingText), aDevices, aImageName, aNodeTextCreator);
    }

    /// <summary>
    /// The category node is attached before any rows are examined, so it stays in the tree even
    /// when no row qualifies. The first report carries the total row count; then each row, kept or
    /// skipped, advances the counter. Four rows give reports 0, 1, 2, 3 and 4.
    /// </summary>
    private void AddDeviceNodes<T>(TreeNodeAdv aParentNode, TreeNodeAdv aDeviceNode, BackgroundWorker aBackgroundWorker, string aProgressText, ICollection<T> aDevices, string aImageName, System.Func<T, string> aNodeTextCreator) where T : System.Data.DataRow
    {
      aParentNode.Nodes.Add(aDeviceNode);
      aBackgroundWorker.ReportProgress(0, new ProgressInfo(aProgressText, aDevices.Count, ProgressBarStyle.Blocks));

      int lProgressCounter = 1;

      aDevices.ForEach(aDeviceRow =>
                       {
                         // Unchanged and deleted rows get no node but are still counted for
                         // progress.
                         if ((aDeviceRow.RowState == System.Data.DataRowState.Added) || (aDeviceRow.RowState == System.Data.DataRowState.Modified))
                         {
                           // The DataRow is stored as TagObject, and its row state picks the Add
                           // or Edit right-hand image that GetTotalChildrenCounts later counts.
                           aDeviceNode.Nodes.Add(new TreeNodeAdv(aNodeTextCreator.Invoke(aDeviceRow))
                                                   {
                                                     TagObject = aDeviceRow,
                                                     LeftImageIndices = new int[] { imageList.Images.IndexOfKey(aImageName) },
                                                     RightImageIndices = new int[] { imageList.Images.IndexOfKey(aDeviceRow.RowState == System.Data.DataRowState.Added ? "Add" : "Edit") }
                                                   });
                         }

                         aBackgroundWorker.ReportProgress(lProgressCounter++);
                       });
    }

    /// <summary>
    /// Searches depth-first, adding a node's descendants before the node itself. Row nodes hold
    /// DataRows, not MediaServerBase objects, so only server nodes can match. Servers are matched
    /// by ID rather than by reference.
    /// </summary>
    private static IEnumerable<TreeNodeAdv> GetAllMediaServerNodes(TreeNodeAdv aNode, IEnumerable<MediaServerBase> aMediaServersToMatch)
    {
      List<TreeNodeAdv> lMediaServerNodes = new List<TreeNodeAdv>();

      if (aNode.HasChildren)
      {
        var lChildNodes = aNode.Nodes.OfType<TreeNodeAdv>().ToList();
        lChildNodes.ForEach(lChildNode => lMediaServerNodes.AddRange(GetAllMediaServerNodes(lChildNode, aMediaServersToMatch)));
      }

      // The "is" test alone already fails when TagObject is null.
      if ((aNode.TagObject != null) && aNode.TagObject is MediaServerBase)
      {
        MediaServerBase lMediaServer = aNode.TagObject as MediaServerBase;
        if (!aMediaServersToMatch.Any() || aMediaServersToMatch.Where(ms => ms.ID.Equals(lMediaServer.ID)).Any())
        {
          lMediaServerNodes.Add(aNode);
        }
      }

      return lMediaServerNodes;
    }

    #endregion
  }
}
