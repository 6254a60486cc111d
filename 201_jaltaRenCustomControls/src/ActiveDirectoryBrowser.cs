/*
 * Shows the Active Directory hierarchy in a tree that loads lazily. SetTreeRoot builds the forest
 * node, or the current domain when the forest cannot be reached, and each directory node starts
 * with one placeholder child. Selecting or expanding an unloaded node hands it to a
 * BackgroundWorker. The worker enumerates the entry's children off the UI thread into a
 * TreeNodeLoader, and on completion the placeholder is swapped for the real nodes on the UI
 * thread. ShownDirectoryTypes filters which schema classes get nodes, and SelectedEntryChanged
 * reports the entry behind the selected node.
 */
using DirectoryEntries = System.DirectoryServices.DirectoryEntries;
using DirectoryEntry = System.DirectoryServices.DirectoryEntry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActiveDirectory = System.DirectoryServices.ActiveDirectory;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CustomControls
{
    public class ActiveDirectoryBrowser : UserControl
    {
        /// <summary>
        /// Each value is both the index of its icon in mTreeImages and, through its member name,
        /// the schema class it matches. CreateTreeNodeFrom compares the name with
        /// DirectoryEntry.SchemaClassName, so names must keep the exact schema spelling; for
        /// example organizationalUnit = 7 selects image 7 for that class.
        /// </summary>
        public enum ImageType
        {
            computer = 5,
            container = 10,
            domainDNS = 0,
            group = 4,
            organizationalUnit = 7,
            server = 12,
            unknown = 11,
            user = 3,
            forest = 13
        }

        private System.ComponentModel.IContainer components;
        private TreeView mActiveDirectoryTreeView;
        private ImageList mTreeImages;
        private StatusStrip mStatusStrip;
        private ToolStripProgressBar mProgressBar;
        private BackgroundWorker mActiveDirectoryLoader;
        /// <summary>
        /// Last entry passed to SetSelectedEntry; null when the selected node carries no
        /// DirectoryEntry, such as the forest node.
        /// </summary>
        private DirectoryEntry mSelectedEntry;

        public ActiveDirectoryBrowser()
        {
            this.InitializeComponent();
            // ShownDirectoryTypes must exist before SetTreeRoot because CreateTreeNodeFrom looks
            // up every node type in it. InitializeComponent comes first so the tree and its
            // AfterSelect handler are in place when the root gets selected.
            this.ShownDirectoryTypes = ActiveDirectoryBrowser.CreateDefaultShownTypes();

            this.SetTreeRoot();
        }

        /// <summary>
        /// Raised on every selection, with null for nodes that have no entry.
        /// </summary>
        public event Action<DirectoryEntry> SelectedEntryChanged;

        /// <summary>
        /// Set when SetTreeRoot could not build a root, in which case no root node is added to the
        /// tree.
        /// </summary>
        public bool NoActiveDirectory
        {
            get;
            private set;
        }

        /// <summary>
        /// Every ImageType starts mapped to true. Callers toggle values through the returned
        /// dictionary; removing a key would make the CreateTreeNodeFrom lookup throw
        /// KeyNotFoundException. Changes only affect nodes built afterwards.
        /// </summary>
        public IDictionary<ImageType, bool> ShownDirectoryTypes
        {
            get;
            private set;
        }

        internal ImageList Images
        {
            get
            {
                return this.mTreeImages;
            }
        }

        public DirectoryEntry GetSelectedEntry()
        {
            return this.mSelectedEntry;
        }

        private void SetSelectedEntry(DirectoryEntry aEntry)
        {
            this.mSelectedEntry = aEntry;
            if (this.SelectedEntryChanged != null)
            {
                this.SelectedEntryChanged(aEntry);
            }
        }

        private void SetTreeRoot()
        {
            try
            {
                this.NoActiveDirectory = false;

                TreeNode lRootNode;
                try
                {
                    // The forest node becomes the root and each domain becomes a child of it. Each
                    // Domain is disposed once its DirectoryEntry is taken, while the entry itself
                    // lives on as the child node's Tag.
                    using (var lForest = ActiveDirectory.Forest.GetCurrentForest())
                    {
                        lRootNode = this.CreateTreeNodeFrom(lForest);
                        foreach (ActiveDirectory.Domain lDomain in lForest.Domains)
                        {
                            using (lDomain)
                            {
                                lRootNode.Nodes.Add(this.CreateTreeNodeFrom(lDomain.GetDirectoryEntry()));
                            }
                        }
                    }
                }
                catch (ActiveDirectory.ActiveDirectoryOperationException)
                {
                    Logger.Log(this, Level.Verbose, "Using the domain as the root AD object because the forest is inaccessible.");
                    // Fallback where the current domain alone is the root; if this also fails, the
                    // outer ActiveDirectoryOperationException handler sets NoActiveDirectory.
                    using (ActiveDirectory.Domain lDomain = ActiveDirectory.Domain.GetCurrentDomain())
                    {
                        lRootNode = this.CreateTreeNodeFrom(lDomain.GetDirectoryEntry());
                    }
                }

                this.mActiveDirectoryTreeView.Nodes.Clear();
                this.mActiveDirectoryTreeView.Nodes.Add(lRootNode);
                // Selecting the root raises AfterSelect, so OnTreeNodeSelected starts loading a
                // domain root's children at once.
                this.mActiveDirectoryTreeView.SelectedNode = this.mActiveDirectoryTreeView.Nodes[0];
            }
            catch (ActiveDirectory.ActiveDirectoryOperationException)
            {
                Logger.Log(this, Level.Verbose, "Error occurred trying to setup the Active Directory browser.  If this server is not connected to a domain, this error can be ignored.");
                this.NoActiveDirectory = true;
            }
            catch (Exception lException)
            {
                Logger.Log(this, Level.Error, "Unexpected exception detected while attempting to configure the Active Directory browser: {0}", lException.ToString());
                this.NoActiveDirectory = true;
            }
        }

        private void OnTreeNodeSelected(object aSender, TreeViewEventArgs aArgs)
        {
            TreeNode lCurrentNode = aArgs.Node;
            // Tag is null for the forest node, which is built without an entry.
            DirectoryEntry lEntry = (DirectoryEntry)lCurrentNode.Tag;
            this.SetSelectedEntry(lEntry);

            // Missing or vanished entries are not loaded, and an unloaded node gets the unknown
            // icon instead.
            if (lEntry == null || !DirectoryEntry.Exists(lEntry.Path))
            {
                if (!HasBeenPopulated(lCurrentNode))
                {
                    lCurrentNode.ImageIndex = (int)ImageType.unknown;
                    lCurrentNode.SelectedImageIndex = (int)ImageType.unknown;
                }
            }
            else if (this.mActiveDirectoryTreeView.Enabled && !HasBeenPopulated(lCurrentNode))
            {
                // The Enabled check keeps a second RunWorkerAsync from starting while a load runs,
                // since the tree stays disabled until RunWorkerCompleted. The BeforeExpand path
                // can reach this handler twice for one node.
                this.mProgressBar.Style = ProgressBarStyle.Marquee;
                this.mActiveDirectoryTreeView.Enabled = false;
                System.Windows.Forms.Application.UseWaitCursor = true;
                this.mActiveDirectoryLoader.RunWorkerAsync(lCurrentNode);
            }
        }

        /// <summary>
        /// True once real children have replaced the placeholder. A node whose load found no shown
        /// children ends with zero children and counts as unpopulated, so selecting it again
        /// reloads it.
        /// </summary>
        private static bool HasBeenPopulated(TreeNode aNode)
        {
            bool lNodeCouldBePopulated = aNode.Nodes.Count >= 1;
            if (!lNodeCouldBePopulated)
            {
                return false;
            }

            // Must match the placeholder text added in CreateTreeNodeFrom.
            const string EXPECTED_PLACEHOLDER_TREE_NODE_TEXT = "";
            bool lNodeHasPlaceholderChild = aNode.Nodes[0].Text == EXPECTED_PLACEHOLDER_TREE_NODE_TEXT;
            return !lNodeHasPlaceholderChild;
        }
        
        /// <summary>
        /// Expanding an unloaded node is cancelled and turned into a selection plus an explicit
        /// call to OnTreeNodeSelected. The explicit call covers a node that is already selected,
        /// for which setting SelectedNode raises no AfterSelect. TreeNodeLoader expands the node
        /// once its children arrive.
        /// </summary>
        private void OnActiveDirectoryTreeViewBeforeExpand(object aSender, TreeViewCancelEventArgs aArgs)
        {
            if(!ActiveDirectoryBrowser.HasBeenPopulated(aArgs.Node))
            {
                aArgs.Cancel = true;
                this.mActiveDirectoryTreeView.SelectedNode = aArgs.Node;
                this.OnTreeNodeSelected(aSender, new TreeViewEventArgs(aArgs.Node));
            }
        }

        /// <summary>
        /// For example, SchemaClassName "group" matches ImageType.group and gets image 4, while a
        /// class with no enum member falls back to unknown. A null return means the type is hidden.
        /// Otherwise the node keeps the entry in Tag and gets one placeholder child, so it shows an
        /// expand marker before loading.
        /// </summary>
        private TreeNode CreateTreeNodeFrom(DirectoryEntry aEntry)
        {
            const string PLACEHOLDER_TREE_NODE_TEXT = "";
            Func<ImageType, bool> predicate = (aValue) => aValue.ToString().Equals(aEntry.SchemaClassName);
            var lSchemaClasses = Enum.GetValues(typeof(ImageType)).Cast<ImageType>();
            var lMatchedClasses = lSchemaClasses.Where(predicate);
            ImageType lNodeType = lMatchedClasses.Any() ? lMatchedClasses.First() : ImageType.unknown;

            if (!this.ShownDirectoryTypes[lNodeType])
            {
                return null;
            }

            int lImageIndex = (int)lNodeType;
            return new TreeNode(aEntry.Properties["name"].Value.ToString(), lImageIndex, lImageIndex) { Tag = aEntry, Nodes = { PLACEHOLDER_TREE_NODE_TEXT } };
        }
        
        /// <summary>
        /// The forest node has no Tag and no placeholder; SetTreeRoot adds its domain children
        /// directly.
        /// </summary>
        private TreeNode CreateTreeNodeFrom(ActiveDirectory.Forest aForest)
        {
            if (!this.ShownDirectoryTypes[ImageType.forest])
            {
                return null;
            }
            
            int lImageIndex = (int)ImageType.forest;
            return new TreeNode(aForest.Name, lImageIndex, lImageIndex);
        }

        private static Dictionary<ImageType, bool> CreateDefaultShownTypes()
        {
            var lShownClasses = new Dictionary<ImageType, bool>();
            Enum.GetValues(typeof(ImageType)).Cast<ImageType>().ForEach((aIndex) => lShownClasses.Add(aIndex, true));
            return lShownClasses;
        }

        /// <summary>
        /// Runs on the worker thread: nodes are built but not attached, and the tree is only
        /// touched in RunWorkerCompleted. Entries of hidden types are disposed at once, while kept
        /// entries live on as node Tags.
        /// </summary>
        private void OnActiveDirectoryLoaderDoWork(object aSender, DoWorkEventArgs aArgs)
        {
            var lRootNode = (TreeNode) aArgs.Argument;
            var lResults = new TreeNodeLoader(lRootNode);
            aArgs.Result = lResults;

            var lEntry = (DirectoryEntry) lRootNode.Tag;
            foreach (DirectoryEntry lInnerEntry in lEntry.Children)
            {
                var lNewNode = this.CreateTreeNodeFrom(lInnerEntry);
                
                if(lNewNode != null)
                {
                    lResults.ChildNodes.Add(lNewNode);
                }
                else
                {
                    lInnerEntry.Dispose();
                }
            }
        }

        private void OnActiveDirectoryLoaderRunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
        {
            // Result is only read when DoWork completed without an error; otherwise the error is
            // logged and the node stays unloaded.
            if (aArgs.Error != null)
            {
                Logger.Log(this, Level.Error, "Unable to load Active Directory child entries: {0}", aArgs.Error.ToString());
            }
            else
            {
                var lTreeNodeLoader = (TreeNodeLoader) aArgs.Result;
                lTreeNodeLoader.AddChildrenToParent();
            }
            // Runs after success and failure alike, so the tree is always re-enabled. After a
            // failure the placeholder remains, and the next selection retries the load.
            this.mActiveDirectoryTreeView.Enabled = true;
            this.mActiveDirectoryTreeView.Focus();
            this.mProgressBar.Style = ProgressBarStyle.Blocks;
            System.Windows.Forms.Application.UseWaitCursor = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires BeforeExpand, AfterSelect and the worker's DoWork and RunWorkerCompleted handlers.
        /// The image indices set here are the ones ImageType values point to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveDirectoryBrowser));
            this.mActiveDirectoryTreeView = new System.Windows.Forms.TreeView();
            this.mTreeImages = new System.Windows.Forms.ImageList(this.components);
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mActiveDirectoryLoader = new System.ComponentModel.BackgroundWorker();
            this.mStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mActiveDirectoryTreeView
            // 
            resources.ApplyResources(this.mActiveDirectoryTreeView, "mActiveDirectoryTreeView");
            this.mActiveDirectoryTreeView.HideSelection = false;
            this.mActiveDirectoryTreeView.ImageList = this.mTreeImages;
            this.mActiveDirectoryTreeView.Name = "mActiveDirectoryTreeView";
            this.mActiveDirectoryTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnActiveDirectoryTreeViewBeforeExpand);
            this.mActiveDirectoryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeSelected);
            // 
            // mTreeImages
            // 
            this.mTreeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mTreeImages.ImageStream")));
            this.mTreeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mTreeImages.Images.SetKeyName(0, "data.png");
            this.mTreeImages.Images.SetKeyName(1, "folder.png");
            this.mTreeImages.Images.SetKeyName(2, "folder_closed.png");
            this.mTreeImages.Images.SetKeyName(3, "user.png");
            this.mTreeImages.Images.SetKeyName(4, "group.png");
            this.mTreeImages.Images.SetKeyName(5, "computer.png");
            this.mTreeImages.Images.SetKeyName(6, "monitor.png");
            this.mTreeImages.Images.SetKeyName(7, "index.png");
            this.mTreeImages.Images.SetKeyName(8, "briefcase2.png");
            this.mTreeImages.Images.SetKeyName(9, "address_book2.png");
            this.mTreeImages.Images.SetKeyName(10, "chest.png");
            this.mTreeImages.Images.SetKeyName(11, "unknown.png");
            this.mTreeImages.Images.SetKeyName(12, "server.png");
            this.mTreeImages.Images.SetKeyName(13, "forest 16x16.png");
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProgressBar});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.SizingGrip = false;
            // 
            // mProgressBar
            // 
            this.mProgressBar.Name = "mProgressBar";
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            // 
            // mActiveDirectoryLoader
            // 
            this.mActiveDirectoryLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnActiveDirectoryLoaderDoWork);
            this.mActiveDirectoryLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnActiveDirectoryLoaderRunWorkerCompleted);
            // 
            // ActiveDirectoryBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mActiveDirectoryTreeView);
            this.Controls.Add(this.mStatusStrip);
            this.Name = "ActiveDirectoryBrowser";
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Carries the target node and its freshly built children from DoWork to
        /// RunWorkerCompleted.
        /// </summary>
        private class TreeNodeLoader
        {
            private readonly TreeNode ParentNode;
            public readonly System.Collections.Generic.List<TreeNode> ChildNodes = new System.Collections.Generic.List<TreeNode>();

            public TreeNodeLoader(TreeNode aParent)
            {
                this.ParentNode = aParent;
            }

            public void AddChildrenToParent()
            {
                // Needs the UI thread and a parent that is still in a TreeView. Clearing removes
                // the placeholder before the real children are added, and BeginUpdate/EndUpdate
                // hold off repainting during the swap.
                this.ParentNode.TreeView.BeginUpdate();
                {
                    this.ParentNode.Nodes.Clear();
                    this.ParentNode.Nodes.AddRange(ChildNodes.ToArray());
                }
                this.ParentNode.TreeView.EndUpdate();
                this.ParentNode.Expand();
            }
        }
    }
}
