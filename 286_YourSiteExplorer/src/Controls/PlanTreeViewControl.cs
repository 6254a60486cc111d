/*
 * Shows one digit-pattern plan's outbound pattern hierarchy in a tree and lets the user add,
 * validate and delete patterns. LoadState stores the plan container and starts a background worker
 * that flattens the outbound hierarchy into m_outboundDigitTree, a lookup keyed by uppercased
 * concatenated pattern strings, while a loading panel shows progress; on completion Initialize
 * builds the visible nodes and selects the first one. Every node carries its entity in TagObject,
 * and the search, paint, edit and selection handlers all read it from there. Adding puts an empty
 * node in edit mode; NodeEditorValidated then either creates the DigitPattern in both the parent's
 * Children and the lookup, or removes the node. Left clicks, real or synthesized, raise
 * SelectedEntityChanged; LoadState subscribes to App.AddDigitPattern, and ResetState and Dispose
 * unsubscribe.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Common;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.DigitTree;
using System.Text.RegularExpressions;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class PlanTreeViewControl : UserControl
    {
        /// <summary>
        /// Maximum label length accepted by NodeEditorValidateString; a 51-character label cancels
        /// the edit.
        /// </summary>
        const int cMaxDigitPatternSize = 50;

        /// <summary>
        /// Maps a full digit string to its DigitPattern. The key is the uppercased concatenation of
        /// patterns below the root, so "9" then "1X" gives "91X". BuildDigitPatternTree fills it on
        /// the worker thread, successful edits add to it, deletes remove from it, and ResetState
        /// replaces it with an empty tree.
        /// </summary>
        private DigitNode<DigitPattern> m_outboundDigitTree = new DigitNode<DigitPattern>();
        private BusinessObjectContainer m_entityContainer;
        /// <summary>
        /// Runs BuildDigitPatternTree for LoadState. ResetState replaces it, and LoadState replaces
        /// it while a run is still busy, so a new load attaches its handlers to a different
        /// instance.
        /// </summary>
        private BackgroundWorker m_digitPatternTreeWorker = new BackgroundWorker  { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        /// <summary>
        /// Only stored through AddedNode and cleared in Dispose.
        /// </summary>
        private IEntity m_addedNode;
        /// <summary>
        /// Set to a resource message when an edit is rejected as a duplicate or as invalid, and
        /// reset to empty when a pattern is created. A cancel for an empty label leaves it
        /// unchanged.
        /// </summary>
        private string m_lastKnownNodeValidationError = string.Empty;

        /// <summary>
        /// The event that occurs when the selected entity has changed.
        /// </summary>
        public event EventHandler<SelectedItemChangedEventArgs> SelectedEntityChanged;

        /// <summary>
        /// Gets or sets the entity container for this entity.
        /// </summary>
        /// <value>
        /// The entity container.
        /// </value>
        public BusinessObjectContainer EntityContainer
        {
            get { return m_entityContainer; }
            set { m_entityContainer = value; }
        }

        /// <summary>
        /// Gets the plan entity.
        /// </summary>
        /// <value>
        /// The plan entity.
        /// </value>
        public IDigitPatternPlan PlanEntity
        {
            // Yields null both when no container is set and when the container's first entity is
            // not a plan.
            get
            {
                if (m_entityContainer == null)
                {
                    return null;
                }

                return m_entityContainer.FirstEntity as IDigitPatternPlan;
            }
        }

        public IEntity DataSource
        {
            // Unlike PlanEntity, this has no null check, so it only makes sense after a container
            // has been assigned, as LoadState does just before reading it.
            get
            {
                return m_entityContainer.FirstEntity;
            }
        }

        /// <summary>
        /// The last known node validation error.
        /// </summary>
        public string LastKnownNodeValidationError
        {
            get { return m_lastKnownNodeValidationError; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlanTreeViewControl"/> class.
        /// </summary>
        public PlanTreeViewControl()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlanTreeViewControl"/> class.
        /// </summary>
        public PlanTreeViewControl(BusinessObjectContainer entityContainer)
        {
            // The parameterless constructor passes null, so such an instance has no plan until
            // LoadState supplies a container.
            InitializeComponent();
            m_entityContainer = entityContainer;
        }

        /// <summary>
        /// Determines whether the specified digit pattern is found in the digit tree.
        /// </summary>
        public bool ContainsExactDigitPattern(string fullPath)
        {
            // The node returned by the lookup only counts when its full path, rebuilt by
            // App.GetFullDigitPatternPathString, equals fullPath ignoring case; any other returned
            // node is treated as not found.
            DigitPattern testNode = m_outboundDigitTree.Traverse(fullPath, true);
            return testNode == null ? false : YourSiteExplorer.ObjectModel.App.GetFullDigitPatternPathString(testNode).ToUpper() == fullPath.ToUpper();
        }

        /// <summary>
        /// Depth-first, pre-order search comparing lowercased text, so the first match in display
        /// order wins. Because text is lowercased on each comparison, it must not be null.
        /// </summary>
        public TreeNodeAdv FindNodeByText(TreeNodeAdvCollection nodeCollection, string text)
        {
            if (nodeCollection == null)
            {
                return null;
            }

            foreach (TreeNodeAdv childNode in nodeCollection)
            {
                if (childNode.Text.ToLower() == text.ToLower())
                {
                    return childNode;
                }

                // Bubble up, found the node.
                TreeNodeAdv resultNode = FindNodeByText(childNode.Nodes, text);
                if (resultNode != null)
                {
                    return resultNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares TagObject by reference, because == on object is reference equality; an equal
        /// but distinct object is not found.
        /// </summary>
        public TreeNodeAdv FindNodeByTagObject(TreeNodeAdvCollection nodeCollection, object tagObject)
        {
            if (nodeCollection == null)
            {
                return null;
            }

            foreach (TreeNodeAdv childNode in nodeCollection)
            {
                if (childNode.TagObject == tagObject)
                {
                    return childNode;
                }

                // Bubble up, found the node.
                TreeNodeAdv resultNode = FindNodeByTagObject(childNode.Nodes, tagObject);
                if (resultNode != null)
                {
                    return resultNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the entity node.
        /// </summary>
        public TreeNodeAdv FindNodeByEntityID(TreeNodeAdvCollection nodeCollection, Guid entityID)
        {
            if (nodeCollection == null)
            {
                return null;
            }

            foreach (TreeNodeAdv childNode in nodeCollection)
            {
                // Nodes whose TagObject is not an IEntity, including nodes cleared by
                // CancelDigitPattern, never match, but their children are still searched.
                IEntity node = childNode.TagObject as IEntity;
                if (node != null && node.ID == entityID)
                {
                    return childNode;
                }

                // Bubble up, found the node.
                TreeNodeAdv resultNode = FindNodeByEntityID(childNode.Nodes, entityID);
                if (resultNode != null)
                {
                    return resultNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public void ResetState()
        {
            // Clear the tree nodes.
            unhookEvents();
            // Events are unhooked first so App.AddDigitPattern can no longer add nodes while the
            // tree is being emptied.
            treeView.Nodes.Clear();

            // Clear the outbound tree.
            m_outboundDigitTree = new DigitNode<DigitPattern>();

            // With no container, PlanEntity returns null and Initialize returns early if a running
            // worker still completes.
            m_entityContainer = null;

            // CancelAsync only sets CancellationPending; DoWork checks it once before building and
            // when an exception occurs, and RunWorkerCompleted skips Initialize when the run
            // reports cancellation.
            if (m_digitPatternTreeWorker != null && m_digitPatternTreeWorker.WorkerSupportsCancellation && m_digitPatternTreeWorker.IsBusy)
            {
                m_digitPatternTreeWorker.CancelAsync();
            }
            // The new worker has no handlers attached; LoadState adds them.
            m_digitPatternTreeWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        public void LoadState(BusinessObjectContainer planEntityContainer)
        {
            // Assigned first because DataSource reads it on the next line; the cast requires the
            // container's first entity to be an IDigitPatternPlan.
            m_entityContainer = planEntityContainer;
			 
            DigitPattern outboundPatternRoot = ((IDigitPatternPlan)DataSource).GetOutboundPatternRoot();

            // The panel is docked over the whole control and brought to the front so it covers the
            // tree until the completion handler removes and disposes it.
            var loadingPanel = new LoadingStatusPanel(Properties.Resources.Loading);
            Controls.Add(loadingPanel);
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.BringToFront();

            if (m_digitPatternTreeWorker == null)
            {
                m_digitPatternTreeWorker = new BackgroundWorker();
            }
            if (m_digitPatternTreeWorker.IsBusy)
            {
                m_digitPatternTreeWorker.CancelAsync();
                m_digitPatternTreeWorker = new BackgroundWorker();
            }
            // Both replacement branches above create workers without these flags, so they are set
            // here for every path.
            m_digitPatternTreeWorker.WorkerReportsProgress = true;
            m_digitPatternTreeWorker.WorkerSupportsCancellation = true;

            // When the worker is started from the UI thread, BackgroundWorker raises
            // ProgressChanged on that thread, so the progress bar can be set directly.
            m_digitPatternTreeWorker.ProgressChanged += (sender, args) =>
            {
                loadingPanel.ProgressBar.Value = args.ProgressPercentage;
            };

            // Runs on a thread-pool thread; if cancellation was already requested, the build is
            // skipped and the run is marked cancelled.
            m_digitPatternTreeWorker.DoWork += (sender, args) =>
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                if (bw == null || bw.CancellationPending)
                {
                    args.Cancel = true;
                    return;
                }

                try
                {
                    BuildDigitPatternTree(outboundPatternRoot, string.Empty);
                }
                catch (Exception)
                {
                    // An exception is swallowed only when cancellation is pending. Otherwise it is
                    // rethrown, and BackgroundWorker hands it to RunWorkerCompleted through
                    // args.Error.
                    if (!bw.CancellationPending)
                    {
                        throw;
                    }
                }
            };

            m_digitPatternTreeWorker.RunWorkerCompleted += (sender, args) =>
            {
                // A cancelled run or a disposed control skips building the visible tree and leaves
                // the panel in place.
                if (args.Cancelled || IsDisposed)
                {
                    return;
                }

                // Builds the visible nodes from PlanEntity, which reads the current container
                // rather than the one captured when the load started.
                Initialize();

                loadingPanel.ProgressBar.Value = 100;
                loadingPanel.StatusText = Properties.Resources.Complete;
                Controls.Remove(loadingPanel);
                loadingPanel.Dispose();
            };

            // The worker starts before hookEvents runs, so App.AddDigitPattern can reach this
            // control while the lookup is still being built.
            m_digitPatternTreeWorker.RunWorkerAsync();
            hookEvents();
        }

        /// <summary>
        /// Finds the pattern in the tree specified and highlights it.
        /// </summary>
        /// <param name="pattern"></param>
        public void HighlightPattern(DigitPattern pattern)
        {
            // A non-null pattern is selected by its ID; a null one, such as a search with no
            // result, falls back to the root node.
            if (pattern != null)
            {
                HighlightPattern(pattern.ID);
                return;
            }

            // Entity doesn't exist anymore; default to root.
            if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
                // The synthesized left-button MouseEventArgs sends this through treeView_Click's
                // left branch, which raises SelectedEntityChanged for the new selection.
                treeView_Click(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1));
            }
        }

        /// <summary>
        /// Finds the pattern in the tree specified and highlights it.
        /// </summary>
        public void HighlightPattern(Guid patternID)
        {
            // Does nothing when no node carries an entity with this ID.
            SelectEntityNodeInTree(patternID);
        }

        #region Private Methods

        private void Initialize()
        {
            // Returns quietly when the load was reset or the container's first entity is not a
            // plan.
            if (EntityContainer == null || PlanEntity == null)
            {
                return;
            }

            treeView.Nodes.Clear();

            treeView.ExpandAll();
            // Only the outbound root and its descendants become nodes; the inbound and internal
            // roots are only read while painting.
            PopulateTree(PlanEntity.GetOutboundPatternRoot());

            if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
                treeView_Click(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1));
            }
        }

        private void App_AddDigitPattern(object sender, EventArgs e)
        {
            // Routed through the menu item so external add requests run the same handler as the
            // context menu.
            addDigitPatternContextMenuItem.PerformClick();
        }

        private void PopulateTree(DigitPattern aDigitPattern)
        {
            if (aDigitPattern == null)
            {
                return;
            }

            // Unlike CreateChildNode, the root pattern is not subscribed to PropertyChanged, so a
            // change to its Pattern does not retitle the root node.
            string digitPatternName = App.GetDigitPatternName(aDigitPattern);
            TreeNodeAdv rootNode = new TreeNodeAdv(digitPatternName) { TagObject = aDigitPattern };
            treeView.Nodes.Add(rootNode);

            CreateChildNodes(rootNode, aDigitPattern.Children);
        }

        private void CreateChildNodes(TreeNodeAdv rootNode, DigitPatternCollection children)
        {
            if (children == null)
            {
                return;
            }

            // Construct alphabetical order nodes.
            List<DigitPattern> orderedDigitPatternList = children.Cast<DigitPattern>().OrderBy(x => x.Pattern).ToList();
            // OrderBy compares Pattern as strings, so siblings "2", "10" and "1X" appear as "10",
            // "1X", "2". Only the display order changes; the Children collection keeps its own
            // order.
            foreach (DigitPattern digitPattern in orderedDigitPatternList)
            {
                TreeNodeAdv childNode = CreateChildNode(rootNode, digitPattern);
                // Recursion stops at patterns with a null or empty Children collection.
                if (digitPattern.Children != null && digitPattern.Children.Count > 0)
                {
                    CreateChildNodes(childNode, digitPattern.Children);
                }
            }
        }

        private TreeNodeAdv CreateChildNode(TreeNodeAdv rootNode, DigitPattern pattern)
        {
            // Subscribing here lets treeNodeDigitPattern_PropertyChanged retitle this node when
            // its Pattern changes.
            pattern.PropertyChanged += new PropertyChangedEventHandler(treeNodeDigitPattern_PropertyChanged);
            string digitPatternName = App.GetDigitPatternName(pattern);
            TreeNodeAdv childNode = new TreeNodeAdv(digitPatternName) { TagObject = pattern };
            rootNode.Nodes.Add(childNode);

            return childNode;
        }

        private void SelectEntityNodeInTree(Guid id)
        {
            // Nothing is selected or reported when no node carries this ID.
            TreeNodeAdv node = FindNodeByEntityID(treeView.Nodes, id);
            if (node != null && treeView.SelectedNodes != null)
            {
                treeView.SelectedNode = node;
                node.BringIntoView();
                treeView_Click(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1));
            }
        }

        private void OnSelectedEntityChanged(object sender, SelectedItemChangedEventArgs e)
{
            // Listeners of SelectedEntityChanged are notified first, then the application-wide
            // selection notification runs.
            EventsHelper.Fire(SelectedEntityChanged, sender, e);
            App.NotifySelectionChanged();
        }

        private void treeView_Click(object sender, EventArgs e)
        {
			/*
			 * Right click.  Check to see if the tree node has a tag object.  If so, show the
			 * context menu.
			 */
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                // A right-clicked node outside the current selection becomes the only selection,
                // while right-clicking inside a multi-selection keeps it.
                TreeNodeAdv rightClickedNode = treeView.RMouseDownNode;
                if (rightClickedNode != null)
                {
                    if (!treeView.SelectedNodes.Contains(rightClickedNode))
                    {
                        treeView.SelectedNode = rightClickedNode;
                    }

                    // With several nodes selected, the selection base node decides whether the
                    // entity menu appears.
                    TreeNodeAdv selectedNode = treeView.SelectedNodes.Count == 1 ? treeView.SelectedNode : treeView.SelectionBaseNode;
                    if (selectedNode.TagObject != null && selectedNode.TagObject is IEntity && contextMenuEntity != null && contextMenuEntity.Items.Count > 0)
                    {
                        contextMenuEntity.Show(treeView, ((MouseEventArgs)e).Location);
                    }
                }
            }
			/*
			 * Left click.  Check to see if the tree node has a tag object.  If so, fire the 
			 * SelectedEntityChanged event.
			 */
            else if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                try
                {
                    // Any label edit in progress is ended before the selection is reported.
                    if (treeView.IsEditing)
                    {
                        treeView.EndEdit(false);
                    }
                    
                    TreeNodeAdv node = treeView.SelectedNode;
                    if (node != null)
                    {
                        // Only IEntity tags are reported, so a pending new node, whose tag is its
                        // parent's pattern, is reported as that parent, and cancelled nodes with
                        // no tag are left out.
                        List<object> nodes = treeView.SelectedNodes.Cast<TreeNodeAdv>().Where(aSelectedNode => aSelectedNode.TagObject != null && aSelectedNode.TagObject is IEntity).Select(aSelectedNode => aSelectedNode.TagObject).ToList();
                        OnSelectedEntityChanged(this, new SelectedItemChangedEventArgs(nodes));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Runs even when the catch swallows an error, so the loading indicator is
                    // always hidden after a left click.
                    App.HideLoadingProgress(sender, new HideLoadingProgressEventArgs());
                }
            }
        }

        private void treeNodeDigitPattern_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the Pattern property, matched ignoring case, can retitle a node.
            if (e.PropertyName.Equals("Pattern", StringComparison.InvariantCultureIgnoreCase))
            {
                DigitPattern dp = (DigitPattern)sender;
                string digitPatternString = dp.Pattern;
                DigitPatternCollection children = (sender as DigitPattern).GetParent().Children;
                // Every child of the parent, this pattern included, is compared by Name with a
                // case-sensitive Equals. For example, after Pattern becomes "44", a child named
                // "44" leaves the node text unchanged.
                foreach (IEntity iEntity in children)
                {
                    if (iEntity.Name.Equals(digitPatternString))
                    {
                        return;
                    }
                }

                // The node is located by entity ID and retitled only when its text differs from
                // the new pattern.
                TreeNodeAdv targetNode = FindNodeByEntityID(treeView.Nodes, dp.ID);
                if (targetNode.Text != dp.Pattern)
                    targetNode.Text = dp.Pattern;
            }
        }

        private void treeView_BeforeNodePaint(object sender, TreeNodeAdvPaintEventArgs args)
        {
            args.Active = false;
            IEntity node = args.Node.TagObject as IEntity;

            if (node != null)
            {
                // Changed patterns are drawn in bold black, except the inbound, outbound and
                // internal roots; those roots take the next branch and are always bold in the
                // standard text colour, changed or not. This requires PlanEntity to be available
                // whenever a tagged node is painted.
                if (node.IsDirty && !(node.ID == PlanEntity.GetInboundPatternRoot().ID || node.ID == PlanEntity.GetOutboundPatternRoot().ID || node.ID == PlanEntity.GetInternalPatternRoot().ID))
                {
                    using (Font boldFont = new Font(args.Node.NodeStyle.Font, FontStyle.Bold))
                    using (SolidBrush brush = new SolidBrush(Color.Black))
                    {
                        // Measuring with the bold font keeps the drawing rectangle wide enough for
                        // bold text starting at the node's text origin.
                        Size strLength = TextRenderer.MeasureText(args.Node.Text, boldFont);
                        var rec = new RectangleF(args.Node.TextBounds.Left, args.Node.TextBounds.Top, strLength.Width, strLength.Height);
                        args.Graphics.DrawString(args.Node.Text, boldFont, brush, rec);
                    }
                }
                else if (node.ID == PlanEntity.GetInboundPatternRoot().ID || node.ID == PlanEntity.GetOutboundPatternRoot().ID || node.ID == PlanEntity.GetInternalPatternRoot().ID)
                {
                    using (Font boldFont = new Font(args.Node.NodeStyle.Font, FontStyle.Bold))
                    using (SolidBrush brush = new SolidBrush(treeView.StandardStyle.TextColor))
                    {
                        Size strLength = TextRenderer.MeasureText(args.Node.Text, boldFont);
                        var rec = new RectangleF(args.Node.TextBounds.Left, args.Node.TextBounds.Top, strLength.Width, strLength.Height);
                        args.Graphics.DrawString(args.Node.Text, boldFont, brush, rec);
                    }
                }
                else
                {
                    // Unchanged, non-root patterns are drawn in the standard style's font and
                    // colour.
                    Size strLength = TextRenderer.MeasureText(args.Node.Text, treeView.StandardStyle.Font);
                    var rec = new RectangleF(args.Node.TextBounds.Left, args.Node.TextBounds.Top, strLength.Width, strLength.Height);
                    using (SolidBrush brush = new SolidBrush(treeView.StandardStyle.TextColor))
                        args.Graphics.DrawString(args.Node.Text, treeView.StandardStyle.Font, brush, rec);
                }

                // Only nodes with an IEntity tag are drawn here. HandledText stops the tree
                // drawing the text a second time, and untagged nodes keep the tree's default
                // drawing.
                args.HandledText = true;
            }
        }

        void treeView_AfterNodePaint(object sender, TreeNodeAdvPaintEventArgs e)
        {
        }

        private void hookEvents()
        {
            // Each call adds one subscription; unhookEvents in ResetState and Dispose removes one.
            App.AddDigitPattern += new EventHandler<EventArgs>(App_AddDigitPattern);
        }

        private void AddNodeToTreeView(IEntity entity, TreeNodeAdv node)
        {
            // Only DigitPattern entities get child nodes; any other entity is ignored.
            if (entity is DigitPattern)
            {
                // The new node is tagged with the parent's entity, not a new pattern;
                // NodeEditorValidated relies on this to find the parent, and the yellow background
                // marks the node as pending until validation replaces it.
                TreeNodeAdv newNode = new TreeNodeAdv { TagObject = entity, Text = string.Empty };
                newNode.BringIntoView();
                newNode.Background = new BrushInfo(GradientStyle.None, Color.Yellow, Color.Yellow);

                // A pending edit is ended first, whether on the parent itself when it has no
                // children or on its first child, so only one label edit is open when the new node
                // enters edit mode.
                if (node.IsEditing && node.Nodes.Count == 0)
                {
                    treeView.EndEdit(false);
                }
                else if (node.Nodes.Count > 0 && node.Nodes[0].IsEditing)
                {
                    treeView.EndEdit(false);
                }

                node.Nodes.Add(newNode);
                node.Expand();
                treeView.BeginEdit(newNode);
            }
        }

        private void treeView_NodeEditorValidateString(object sender, TreeNodeAdvCancelableEditEventArgs args)
        {
            // Cancelling here keeps the label from being accepted; no error message is recorded
            // for this case.
            if (args.Label.Length > cMaxDigitPatternSize)
            {
                args.Cancel = true;
                return;
            }
        }

        private void treeView_NodeEditorValidated(object sender, TreeNodeAdvEditEventArgs e)
        {
            // Only tagged nodes are handled; a pending node's tag is still the parent pattern that
            // AddNodeToTreeView set.
            if (e.Node.TagObject != null && e.Node.TagObject is IEntity)
            {
                // The candidate key is the node's full path without the root, so it can be
                // compared with keys in the lookup.
                string totalDigitsPattern = GetFullDigitsPattern(e.Node);

                // The duplicate check runs before the empty-label and regex checks; a duplicate
                // removes the node and shows a warning.
                if (ContainsExactDigitPattern(totalDigitsPattern))
                {
                    CancelDigitPattern(e);
                    m_lastKnownNodeValidationError = Properties.Resources.DuplicationDigitPatternCaption;

                    // The plan's tab is activated before the message box, as in the
                    // invalid-pattern branch below.
                    Tab tab = App.Tabs.FindByID(EntityContainer.ID);
                    if (tab != null)
                    {
                        tab.Activate();
                    }

                    MessageBox.Show(Properties.Resources.DuplicationDigitPatternCaption, Properties.Resources.DuplicationDigitPatternTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty label removes the pending node without any message.
                if (e.Label == string.Empty)
                {
                    CancelDigitPattern(e);
                    return;
                }

                try
                {
                    // The pattern is built from App.DIGIT_PATTERN_REGEX on every validation and
                    // tested against the whole concatenated path, not only the typed label.
                    Regex regularExpression = new Regex(App.DIGIT_PATTERN_REGEX, RegexOptions.IgnoreCase);
                    if (regularExpression.IsMatch(totalDigitsPattern))
                    {
                        // The new pattern copies the parent's call type and rate and stores the
                        // uppercased label as its Name; a parent with no Children collection gets
                        // one first.
                        DigitPattern parentPattern = (DigitPattern)e.Node.TagObject;
                        DigitPattern newPattern = Entity<DigitPattern>.New();
                        newPattern.Children = new DigitPatternCollection();
                        newPattern.SetParent(parentPattern);
                        newPattern.SetCallType(parentPattern.GetCallType());
                        newPattern.SetRate(parentPattern.GetRate());
                        newPattern.Name = e.Label.ToUpper();
                        if (parentPattern.Children == null)
                        {
                            parentPattern.Children = new DigitPatternCollection();
                        }
                        parentPattern.Children.Add(newPattern);
                        // The key is already uppercased by GetFullDigitsPattern, matching the keys
                        // written by BuildDigitPatternTree.
                        m_outboundDigitTree.Insert(totalDigitsPattern, newPattern);

                        newPattern.PropertyChanged += new PropertyChangedEventHandler(treeNodeDigitPattern_PropertyChanged);

                        // Retagging with the new pattern ends the pending state, and the
                        // background is reset from yellow to the normal window colour before the
                        // new selection is reported.
                        e.Node.TagObject = newPattern;
                        e.Node.Background = new BrushInfo(GradientStyle.None, SystemColors.Window, SystemColors.Window);
                        treeView.SelectedNode = e.Node;
                        treeView_Click(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1));
                        m_lastKnownNodeValidationError = string.Empty;
                    }
                    else
                    {
                        CancelDigitPattern(e);
                        m_lastKnownNodeValidationError = Properties.Resources.ErrorDigitPatternValidationRule;
                        // This is to work around an unusual behaviour with Avaya DMAP-28
                        // The issue is caused by an invisible overlay window causing a never ending 
                        // flicker (alt tab);
                        Tab tab = App.Tabs.FindByID(EntityContainer.ID);
                        if (tab != null)
                        {
                            tab.Activate();
                        }

                        MessageBox.Show(Properties.Resources.ErrorDigitPatternValidationRule, Properties.Resources.InvalidDigitPattern, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (ArgumentException ex)
                {
                    // The Regex constructor throws ArgumentException when the pattern string
                    // cannot be parsed; this is logged and rethrown.
                    Logger.Log(Level.Error, "Syntax error in the regular expression. {0}", new object[] { ex });
                    throw;
                }
            }
        }

        private static string GetFullDigitsPattern(TreeNodeAdv node)
        {
            // Drops the root segment: a FullPath of "Root\\9\\1x" becomes "9\\1x" and then "91X".
            // For the root node itself there is no backslash, so IndexOf returns -1 and the whole
            // text is used.
            int startLocation = node.FullPath.IndexOf("\\") + 1;
            string totalPath = node.FullPath.Substring(startLocation, node.FullPath.Length - startLocation);
            string totalDigitsPattern = totalPath.Replace("\\", string.Empty).ToUpper();
            return totalDigitsPattern;
        }

        void treeView_EditCancelled(object sender, TreeNodeAdvEditEventArgs e)
        {
            // A cancelled edit removes the pending node, and the click that follows reports the
            // remaining selection.
            CancelDigitPattern(e);
            treeView_Click(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1));
        }

        private void CancelDigitPattern(TreeNodeAdvEditEventArgs e)
        {
            // The tag is cleared first so painting, searching and selection all ignore the node
            // even while it is still referenced; it is then detached both from its parent and from
            // the top-level collection.
            e.Node.TagObject = null;
            e.Node.Remove();
            treeView.Nodes.Remove(e.Node);
        }

        private void treeView_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete acts only when exactly one node is selected and runs the same handler as the
            // context menu.
            if (treeView.SelectedNodes.Count != 1)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                deleteDigitPatternContextMenuItem.PerformClick();

            }
        }

        /// <summary>
        /// Post-order walk. Each child's subtree is inserted before the child itself, under the key
        /// prefix plus its pattern: under a root with child "9" and grandchild "1X", "91X" is
        /// inserted before "9". A leaf is inserted both by its own call and by its parent's loop,
        /// under the same uppercased key.
        /// </summary>
        private void BuildDigitPatternTree(DigitPattern root, string pattern)
        {
            int processedChildrenCount = 0;
            if (root != null)
            {
                if (root.Children != null && root.Children.Count > 0)
                {
                    foreach (DigitPattern childPattern in root.Children)
                    {
                        BuildDigitPatternTree(childPattern, pattern + childPattern.Pattern);
                        m_outboundDigitTree.Insert(pattern.ToUpper() + childPattern.Pattern.ToUpper(), childPattern);
                        processedChildrenCount++;
                        // Progress is computed per level. With four children, the bar shows 25%
                        // after the first child's subtree, but the nested calls report their own
                        // percentages in between.
                        m_digitPatternTreeWorker.ReportProgress(((processedChildrenCount * 100)) / root.Children.Count);

                    }
                }
                else
                {
                    // Skip the root digit pattern.
                    if (root.ParentRefId != Guid.Empty)
                    {
                        m_outboundDigitTree.Insert(pattern.ToUpper(), root);
                    }
                }
            }
        }

        public void PerformSearch(string value)
        {

            // A null result is passed on, and HighlightPattern then selects the root node.
            DigitPattern pattern = m_outboundDigitTree.Traverse(value, false);
            HighlightPattern(pattern);
        }

        private void unhookEvents()
        {
            // Removing a newly created delegate works because delegates compare equal when their
            // target and method match.
            App.AddDigitPattern -= new EventHandler<EventArgs>(App_AddDigitPattern);
        }

        #endregion

        /// <summary>
        /// Adds a digit pattern below the selected node.
        /// </summary>
        private void addDigitPatternContextMenuItem_Click(object sender, EventArgs e)
        {
			/*
			 * Use the selection base node if more than one node is selected.
			 */
			TreeNodeAdv node = (treeView.SelectedNodes.Count == 1) ? treeView.SelectedNode : treeView.SelectionBaseNode;
            // With several nodes selected, the selection base node becomes the parent; with
            // nothing selected, nothing is added.
            if (node == null)
            {
                return;
            }

			/*
			 * Add the digit pattern and set it in edit mode.
			 */
			if (node.TagObject != null && node.TagObject is IEntity)
            {
                AddNodeToTreeView(node.TagObject as IEntity, node);
            }
        }

        /// <summary>
        /// Deletes the selected outbound digit pattern.
        /// </summary>
        public void DeleteSelectedDigitPattern()
        {
            // Routed through the menu item so the save-enabled check and the confirmation apply
            // here as well.
            deleteDigitPatternContextMenuItem.PerformClick();
        }

        /// <summary>
        /// Adds a new digit pattern;
        /// </summary>
        public void AddNewDigitPattern()
        {
            // Uses the same path as the context menu and App.AddDigitPattern.
            addDigitPatternContextMenuItem.PerformClick();
        }

        public IEntity AddedNode
        {
            get { return m_addedNode; }
            set { m_addedNode = value; }
        }

        /// <summary>
        /// Gets the tree view control.
        /// </summary>
        /// <value>
        /// The tree view control.
        /// </value>
        public TreeViewAdv TreeViewControl
        {
            get { return treeView; }
       }

        /// <summary>
        /// Deletes the selected digit pattern.
        /// </summary>
        private void deleteDigitPatternContextMenuItem_Click(object aSender, EventArgs aArgs)
        {
			// Deleting is ignored while the application's save button is disabled. The cast below
			// requires a selected node tagged with a DigitPattern.
			if (!App.SaveButtonEnabled)
			{
				return;
			}

			DigitPattern selectedPattern = (DigitPattern)treeView.SelectedNode.TagObject;
			// The outbound root can never be deleted, and the confirmation box is only shown for
			// other patterns.
			if (!App.IsOutboundRootPattern(selectedPattern) &&
				MessageBox.Show(Properties.Resources.DeleteDigitPattenText, Properties.Resources.DeleteDigitPattenCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				treeView.SelectedNode.Remove();
				
				// The lookup key is computed from the pattern before it is removed from its
				// parent's Children below.
				m_outboundDigitTree.Remove(App.GetFullDigitPatternPathString(selectedPattern));

				DigitPattern parent = selectedPattern.GetParent();
				if (parent != null)
				{
					parent.Children.Delete(selectedPattern);
				}

				// Reports the selection that remains after the removed node is gone.
				treeView_Click(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1));
			}
		}

        private void contextMenuEntity_Opening(object sender, CancelEventArgs e)
        {
            // The menu text includes the selected pattern; the cast assumes the selected node
            // holds a DigitPattern, since the menu only opens for nodes tagged with an entity.
            deleteDigitPatternContextMenuItem.Text = String.Format(Properties.Resources.DeleteDigitPattern, ((DigitPattern)treeView.SelectedNode.TagObject).Pattern);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unhooking runs whether or not disposing is true, so the application event no longer
            // reaches this control.
            this.unhookEvents();

            if (m_addedNode != null)
            {
                m_addedNode = null;
            }

			// Tree nodes are cleared before the base class disposes the control.
			treeView.Nodes.Clear();
			
			base.Dispose(disposing);
        }
    }
}
