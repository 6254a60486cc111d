/*
 * Lets the user arrange account codes into a category tree and saves each code's category path.
 * When the form is shown, a background worker loads the account codes. Codes with no category path
 * go into the right-hand list. The rest are built into the tree, where category nodes have no Tag
 * and account-code nodes carry an AccountCodeDisplayItem as Tag. Drag and drop, toolbar and
 * context-menu commands edit only the tree and the list until OK is pressed. A second worker then
 * rewrites every code's CategoryPath from its position in the tree and saves the whole collection.
 */
namespace YourSiteExplorer.AccountCodeCategories
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Csla.Core;
	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
	using jaltaRen.Framework.Common.Collections;
	using jaltaRen.Framework.Common.Logging;
	using Syncfusion.Windows.Forms.Tools;
	using YourSiteExplorer.Controls;

	public partial class AccountCodeCategoryDesigner : Form
	{
		#region Constructors

		public AccountCodeCategoryDesigner()
		{
			// The drag tracker needs the tree view, so it is created here after
			// InitializeComponent. Calling UpdateContext with nothing selected enables only Add.
			// The progress dialog is added to components so that Dispose disposes it too.
			this.InitializeComponent();

			this.mDragTracker = new TreeViewAdvDragHighlightTracker(this.mCategoryTreeView);
			this.mDragTracker.QueryAllowedPositionsForNode += this.OnQueryAllowedPositionsForNode;

			this.mCategoryTreeView.NodeStateImageList = this.mTreeImages;
			this.mCategoryTreeView.OwnerDrawNodes = true;

			this.Shown += this.OnShown;
			this.mCategoryTreeView.BeforeSelect += this.BeforeSelectNode;
			this.mCategoryTreeView.AfterSelect += this.AfterSelectNode;
			this.mCategoryTreeView.BeforeNodePaint += CategoryTreeViewBeforeNodePaint;
			this.mCategoryTreeView.NodeEditorValidateString += CategoryTreeViewNodeEditorValidateString;
			this.UpdateContext();

			this.mProgressDialog = new LoadingProgressForm(LoadingProgressForm.Style.None, false, false);
			this.components.Add(this.mProgressDialog);
		}

		#endregion
		#region Instance members

		#region Properties

		private TreeNodeAdv SelectedNode
		{
			get { return this.mCategoryTreeView.SelectedNode; }
			set { this.mCategoryTreeView.SelectedNode = value; }
		}

		private BindingList<AccountCodeDisplayItem> UncategorizedAccountCodes
		{
			// The list box's data source is the list of account codes not yet placed in the tree,
			// so adding to or removing from this list updates the list box.
			get { return (BindingList<AccountCodeDisplayItem>)this.mAccountCodesListBox.DataSource; }
			set { this.mAccountCodesListBox.DataSource = value; }
		}

		#endregion
		#region Event handling

		private void OnShown(object aSender, EventArgs aEventArgs)
		{
			// Loading starts on Shown rather than in the constructor because RunWorker opens a
			// modal dialog with this form as its owner.
			this.RunWorker(this.mAccountCodeLoaderWorker);
		}

		/// <summary>
		/// Starts the worker, then blocks in ShowDialog while controls are disabled. The worker
		/// must start before ShowDialog because ShowDialog does not return until a completion
		/// handler calls SetControlsEnabled(true), whose DialogResult assignment closes the
		/// progress dialog.
		/// </summary>
		private void RunWorker(BackgroundWorker aWorker)
		{
			this.SetControlsEnabled(false);
			aWorker.RunWorkerAsync();
			this.mProgressDialog.ShowDialog(this);
		}

		private void SetControlsEnabled(bool aEnabled)
		{
			this.mProgressDialog.DialogResult = DialogResult.OK;
			this.mControlsToolStrip.Enabled = aEnabled;
			this.mLayoutSplitContainer.Enabled = aEnabled;
		}

		#endregion

		/// <summary>
		/// Clears the selection after replacing the root, so that no node from the old tree stays
		/// selected.
		/// </summary>
		private void SetNewRoot(TreeNodeAdv aNode)
		{
			this.mCategoryTreeView.Root = aNode;
			this.SelectedNode = null;
		}

		private static TreeNodeAdv CreateCategoryNode(string aName)
		{
			return CreateCategoryNode(aName, new List<TreeNodeAdv>());
		}

		private static TreeNodeAdv CreateCategoryNode(string aName, IEnumerable<TreeNodeAdv> aChildren)
		{
			// Image indices 3, 4 and 5 are the book images in mTreeImages, for open, closed and
			// childless categories.
			return new TreeNodeAdv(aName, aChildren.ToArray())
			{
				OpenImgIndex = 3,
				ClosedImgIndex = 4,
				NoChildrenImgIndex = 5
			};
		}

		#region Delete nodes

		private void OnAddClick(object aSender, EventArgs aArgs)
		{
			// With nothing selected, the new category goes under the root. Add is disabled while
			// an account code is selected, so the parent is always a category or the root.
			TreeNodeAdv lParent = this.SelectedNode ?? this.mCategoryTreeView.Root;
			TreeNodeAdv lNewChild = CreateCategoryNode(Properties.Resources.NewCategory);
			lParent.Nodes.Add(lNewChild);
			lParent.Expand();
			this.SelectedNode = lNewChild;

			// Puts the new node straight into label editing so the placeholder name can be
			// replaced.
			this.RenameSelectedNode();
		}

		private void OnDeleteClick(object aSender, EventArgs aArgs)
		{
			// Delete is enabled only when a node is selected, so lNode is not null here. The node
			// is detached first, then its subtree is walked.
			TreeNodeAdv lNode = this.SelectedNode;
			lNode.Parent.Nodes.Remove(lNode);
			this.DeleteNode(lNode);
		}

		/// <summary>
		/// Recursively returns every account code in the removed subtree to the uncategorized list.
		/// Category nodes are dropped. For example, deleting a category holding two codes and a
		/// subcategory with one code puts all three back in the list.
		/// </summary>
		private void DeleteNode(TreeNodeAdv aNode)
		{
			AccountCodeDisplayItem lDisplayItem = aNode.Tag as AccountCodeDisplayItem;
			if (lDisplayItem != null)
			{
				this.UncategorizedAccountCodes.Add(lDisplayItem);
			}

			aNode.Nodes.Cast<TreeNodeAdv>().ForEach(this.DeleteNode);
		}

		#endregion
		#region Rename node

		private void OnRenameClick(object aSender, EventArgs aArgs)
		{
			this.RenameSelectedNode();
		}

		private void RenameSelectedNode()
		{
			this.mCategoryTreeView.BeginEdit();
		}

		#endregion
		#region Handle dragging onto tree view

		private void OnCategoryTreeViewDragOver(object aSender, DragEventArgs aArgs)
		{
			// The handler converts the drag coordinates to tree-view client coordinates, because
			// both GetNodeAt and the tracker work in client space.
			Point lTreeViewPoint = this.mCategoryTreeView.PointToClient(new Point(aArgs.X, aArgs.Y));
			TreeNodeAdv lCurrentNode = this.GetNodeAt(lTreeViewPoint);

			aArgs.Effect = CanDrop(aArgs, lCurrentNode) ? DragDropEffects.Move : DragDropEffects.None;
			// mLastDragNode is recorded for OnQueryAllowedPositionsForNode. A list-box item yields
			// a fresh, unparented node on each call.
			this.mLastDragNode = CanDrop(aArgs, lCurrentNode) ? GetNodeFrom(aArgs) : null;
			this.mDragTracker.SetHighlightNode(lCurrentNode, lTreeViewPoint);
		}

		private TreeNodeAdv GetNodeAt(Point aScreenPoint)
		{
			// When no node is under the point, the root is used, so a drop on blank space targets
			// the top level.
			return this.mCategoryTreeView.GetNodeAtPointEx(aScreenPoint) ?? this.mCategoryTreeView.Root;
		}

		private static bool CanDrop(DragEventArgs aArgs, TreeNodeAdv aDestination)
		{
			if (IsRecognizedDropData(aArgs))
			{
				TreeNodeAdv lDraggedNode = (TreeNodeAdv)aArgs.Data.GetData(typeof(TreeNodeAdv));
				// A dragged list item has no TreeNodeAdv, so it can go anywhere. A dragged tree
				// node is accepted only when IsAncestor is true, which happens when the dragged
				// node is neither the destination nor on the destination's parent chain.
				return lDraggedNode == null || IsAncestor(lDraggedNode, aDestination);
			}

			return false;
		}

		/// <summary>
		/// Walks up from aDescendant and returns true when aAncestor is not met. For a chain A→B→C,
		/// IsAncestor(A, C) stops at A and returns false; IsAncestor(X, C) with X elsewhere reaches
		/// null and returns true.
		/// </summary>
		private static bool IsAncestor(TreeNodeAdv aAncestor, TreeNodeAdv aDescendant)
		{
			TreeNodeAdv lCurrentNode = aDescendant;

			while (lCurrentNode != null && lCurrentNode != aAncestor)
			{
				lCurrentNode = lCurrentNode.Parent;
			}

			return aAncestor != lCurrentNode;
		}

		private static bool IsRecognizedDropData(DragEventArgs aArgs)
		{
			return aArgs.Data.GetDataPresent(typeof(TreeNodeAdv))
				|| aArgs.Data.GetDataPresent(typeof(AccountCodeDisplayItem));
		}

		private void OnCategoryTreeViewItemDrag(object aSender, ItemDragEventArgs aArgs)
		{
			// Only the first selected node is dragged.
			TreeNodeAdv lDraggedNode = ((TreeNodeAdv[])aArgs.Item).FirstOrDefault();
			if (lDraggedNode != null)
			{
				this.mCategoryTreeView.DoDragDrop(lDraggedNode, DragDropEffects.All);
			}
		}

		private void OnCategoryTreeViewDragDrop(object aSender, DragEventArgs aArgs)
		{
			TreeNodeAdv lDraggedNode = GetNodeFrom(aArgs);
			// Target and position are read before ResetDragging, which clears the tracker's
			// highlight.
			TreeNodeAdv lDestination = this.mDragTracker.HighlightNode;
			TreeViewDropPositions lDropPosition = this.mDragTracker.DropPosition;

			this.ResetDragging();
			// Dropping a node onto itself is ignored, as is any position other than on, above or
			// below.
			if (lDestination != null && lDraggedNode != lDestination)
			{
				switch (lDropPosition)
				{
					case TreeViewDropPositions.OnNode:
						MoveNode(lDraggedNode, lDestination);
						lDestination.Expand();
						break;
					case TreeViewDropPositions.AboveNode:
						MoveNode(lDraggedNode, lDestination, NodePositions.Previous);
						break;
					case TreeViewDropPositions.BelowNode:
						MoveNode(lDraggedNode, lDestination, NodePositions.Next);
						break;
				}
			}

			// A node built from a list item has no parent unless the move placed it, so this check
			// tells whether the drop took effect. Only then is the code removed from the
			// uncategorized list and the node selected. For a moved category, the Tag is null.
			if (lDraggedNode.Parent != null)
			{
				this.UncategorizedAccountCodes.Remove((AccountCodeDisplayItem)lDraggedNode.Tag);
				this.SelectedNode = lDraggedNode;
			}
		}

		private static TreeNodeAdv GetNodeFrom(DragEventArgs aArgs)
		{
			// Tree-node data takes precedence. Otherwise a new account-code node is built from the
			// dragged list item.
			return (TreeNodeAdv)aArgs.Data.GetData(typeof(TreeNodeAdv)) ??
			       CreateNodeFrom((AccountCodeDisplayItem)aArgs.Data.GetData(typeof(AccountCodeDisplayItem)));
		}

		private void OnCategoryTreeViewDragLeave(object aSender, EventArgs aArgs)
		{
			this.ResetDragging();
		}

		private void ResetDragging()
		{
			this.mDragTracker.ClearHighlightNode();
			this.mLastDragNode = null;
		}

		#endregion
		#region Handle dragging from account codes list

		private void OnAccountCodesListBoxMouseDown(object aSender, MouseEventArgs aArgs)
		{
			int lIndex = this.mAccountCodesListBox.IndexFromPoint(aArgs.X, aArgs.Y);
			// IndexFromPoint returns a negative index when no item is under the cursor. The range
			// check stops a drag from starting in that case.
			if ((lIndex >= 0) && (lIndex < this.mAccountCodesListBox.Items.Count))
			{
				this.mAccountCodesListBox.DoDragDrop(this.mAccountCodesListBox.Items[lIndex], DragDropEffects.All);
			}
		}

		#endregion
		#region Drag restrictions

		private void OnQueryAllowedPositionsForNode(object aSender, QueryAllowedPositionsEventArgs aArgs)
		{
			// This sets which drop positions the tracker offers for the highlighted node during a
			// drag.
			bool lIsAccountCode = IsAccountCode(aArgs.HighlightNode);

			if (!IsAccountCode(this.mLastDragNode))
			{
				// When the dragged node is a category or nothing, every position is allowed unless
				// the highlighted node is the selected node or lies beneath it. This blocks
				// dropping a category into its own subtree.
				aArgs.AllowedPositions = IsAncestor(this.SelectedNode, aArgs.HighlightNode) ? TreeViewDropPositions.All : TreeViewDropPositions.None;
			}

			if (lIsAccountCode && aArgs.AllowedPositions != TreeViewDropPositions.None)
			{
				// Account codes are leaves, so a drop is allowed beside them but never onto them.
				aArgs.AllowedPositions = TreeViewDropPositions.AboveNode | TreeViewDropPositions.BelowNode;
			}

			//Sets the pixel height of the highlight area
			this.mDragTracker.EdgeSensitivityOnTop = aArgs.HighlightNode.Bounds.Height/(lIsAccountCode ? 2 : 4);

			aArgs.ShowSelectionHighlight = aArgs.AllowedPositions != TreeViewDropPositions.None && !lIsAccountCode;
		}

		private static bool IsAccountCode(TreeNodeAdv aNode)
		{
			return aNode != null && aNode.Tag is AccountCodeDisplayItem;
		}

		#endregion
		#region Visual aids

		/// <summary>
		/// Marks categories red with help text when they hold no account code. A category is empty
		/// if it has no children. It is also marked when it has at least one red child but no
		/// account-code child and no black child. For example, a category whose only children are
		/// two red subcategories turns red, while adding one code under it turns it black. Child
		/// colours are those set when the children were last painted.
		/// </summary>
		private static void CategoryTreeViewBeforeNodePaint(object sender, TreeNodeAdvPaintEventArgs e)
		{
			if (IsAccountCode(e.Node))
			{
				return;
			}

			bool lIsEmpty;
			bool lHasOnlyEmptyChildren;
			string lHelpText;
			Color lTextColor;

			if (!e.Node.HasChildren)
			{
				lIsEmpty = true;
				lHasOnlyEmptyChildren = false;
			}
			else
			{
				bool lHasAtLeastOneRedChild = false;
				bool lHasAtLeastOneBlackChild = false;

				foreach (TreeNodeAdv lChildNode in e.Node.Nodes)
				{
					lHasAtLeastOneRedChild |= lChildNode.TextColor == Color.Red;
					lHasAtLeastOneBlackChild |= IsAccountCode(lChildNode) || lChildNode.TextColor == Color.Black;
				}

				lIsEmpty = false;
				lHasOnlyEmptyChildren = lHasAtLeastOneRedChild && !lHasAtLeastOneBlackChild;
			}

			lHelpText = (lIsEmpty || lHasOnlyEmptyChildren) ? Properties.Resources.EmptyAccountCodeCategory : string.Empty;
			lTextColor = (lIsEmpty  || lHasOnlyEmptyChildren) ? Color.Red : Color.Black;

			// The values are assigned only when they change, so repeated paints do not reassign
			// the same values.
			if (!e.Node.HelpText.Equals(lHelpText))
			{
				e.Node.HelpText = lHelpText;
			}

			if (!e.Node.TextColor.Equals(lTextColor))
			{
				e.Node.TextColor = lTextColor;
			}
		}

		private static void CategoryTreeViewNodeEditorValidateString(object sender, TreeNodeAdvCancelableEditEventArgs e)
		{
			// "/" separates categories in the tree's PathSeparator and in the saved CategoryPath,
			// so a label containing it is refused.
			if (e.Label.Contains("/"))
			{
				e.Cancel = true;
			}
		}

		#endregion

		private void BeforeSelectNode(object aSender, TreeViewAdvCancelableSelectionEventArgs aArgs)
		{
			this.ResetDragging();
		}

		private void OnCategoryTreeViewMouseDown(object aSender, MouseEventArgs aArgs)
		{
			TreeNodeAdv lNode = this.GetNodeAt(aArgs.Location);
			// A click on blank space maps to the root, which clears the selection instead of
			// selecting the root.
			this.SelectedNode = lNode == this.mCategoryTreeView.Root ? null : lNode;
		}

        #region Loader

        private void OnLoaderDoWork(object aSender, DoWorkEventArgs aArgs)
        {
            // Runs on the worker thread. The collection is filtered on Reporting against "-1",
            // ordered, and kept in mMAccountCodes for both the completion handler and the save.
            this.mAccountCodes = new AccountCodeCollection().Where(AccountCode.Properties.Reporting, "-1").OrderBy(AccountCode.Properties.Reporting).Load();
        }

        private void OnLoaderWorkerRunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			// Codes with a null or empty CategoryPath are uncategorized. Their display items go to
			// the list box.
			this.UncategorizedAccountCodes = new BindingList<AccountCodeDisplayItem>(this.mAccountCodes
				.Cast<AccountCode>()
				.Where(aCode => string.IsNullOrEmpty(aCode.CategoryPath))
				.Select(aCode => new AccountCodeDisplayItem(aCode))
				.ToList()
				);

			// The factory receives both CreateNodeFrom overloads, one for category nodes with
			// children and one for account-code leaves.
			this.SetNewRoot(AccountCodeCategoryFactory.BuildRootedTree(
				this.mAccountCodes, CreateNodeFrom, CreateNodeFrom));

			// This also closes the progress dialog that RunWorker is blocked on.
			this.SetControlsEnabled(true);
		}

		private static TreeNodeAdv CreateNodeFrom(AccountCodeCategory aCategory, IEnumerable<TreeNodeAdv> aChildNodes)
		{
			return CreateCategoryNode(aCategory.Name, aChildNodes);
		}

		private static TreeNodeAdv CreateNodeFrom(AccountCodeDisplayItem aDisplayItem)
		{
			// Image index 2 is the pin image, which shows that a node is an account code.
			return new TreeNodeAdv(aDisplayItem.ToString())
			{
				Tag = aDisplayItem,
				LeftImageIndices = new[] { 2 }
			};
		}

		private static TreeNodeAdv CreateNodeFrom(AccountCode aAccountCode)
		{
			return CreateNodeFrom(new AccountCodeDisplayItem(aAccountCode));
		}

		#endregion
		#region Context menu stuff

		private void AfterSelectNode(object aSender, EventArgs aArgs)
		{
			this.UpdateContext();
		}

		private void UpdateContext()
		{
			// Add works with nothing selected, adding to the root, or with a category selected.
			// Rename needs a selected category. Moving needs an adjacent node with a non-null Text
			// and the same parent, so moves stay among siblings.
			bool lNodeSelected = this.SelectedNode != null;
			bool lCanInsert = !IsAccountCode(this.SelectedNode);
			bool lCanRename = lNodeSelected && !IsAccountCode(this.SelectedNode);
			bool lCanMoveUp = lNodeSelected && IsValidNode(this.SelectedNode.PrevNode) && HasSameParent(this.SelectedNode, this.SelectedNode.PrevNode);
			bool lCanMoveDown = lNodeSelected && IsValidNode(this.SelectedNode.NextNode) && HasSameParent(this.SelectedNode, this.SelectedNode.NextNode);


			this.mAddContextItem.Enabled = lCanInsert;
			this.mRenameContextItem.Enabled = lCanRename;
			this.mDeleteContextItem.Enabled = lNodeSelected;
			this.mMoveUpItem.Enabled = lCanMoveUp;
			this.mMoveDownItem.Enabled = lCanMoveDown;

			this.mAddStripButton.Enabled = lCanInsert;
			this.mRenameStripButton.Enabled = lCanRename;
			this.mDeleteStripButton.Enabled = lNodeSelected;
			this.mMoveUpStripButton.Enabled = lCanMoveUp;
			this.mMoveDownStripButton.Enabled = lCanMoveDown;
		}

		private static bool HasSameParent(TreeNodeAdv aNode1, TreeNodeAdv aNode2)
		{
			return aNode1.Parent == aNode2.Parent;
		}

		private static bool IsValidNode(TreeNodeAdv aNode)
		{
			return aNode != null && aNode.Text != null;
		}

		private void OnMoveUpClick(object aSender, EventArgs aArgs)
		{
			this.MoveSelectedNode(this.SelectedNode.PrevNode, NodePositions.Previous);
		}

		private void OnMoveDownClick(object aSender, EventArgs aArgs)
		{
			this.MoveSelectedNode(this.SelectedNode.NextNode, NodePositions.Next);
		}

		private void MoveSelectedNode(TreeNodeAdv aDestination, NodePositions aPosition)
		{
			TreeNodeAdv lMovedNode = this.SelectedNode;
			// The node is reselected after the move so that it stays selected in its new position.
			MoveNode(lMovedNode, aDestination, aPosition);

			this.SelectedNode = lMovedNode;
		}

		private static void MoveNode(TreeNodeAdv aNodeToMove, TreeNodeAdv aDestinationNode)
		{
			aNodeToMove.Move(aDestinationNode.Nodes);
		}

		private static void MoveNode(TreeNodeAdv aNodeToMove, TreeNodeAdv aDestinationNode, NodePositions aRelativePosition)
		{
			aNodeToMove.Move(aDestinationNode, aRelativePosition);
		}

		#endregion

		private void OnOkayButtonClick(object aSender, EventArgs aArgs)
		{
			// Red nodes are the empty categories marked while painting. The user may go on and
			// save anyway, or cancel and keep editing.
			bool lHasEmptyCategories = GetAllNodes(this.mCategoryTreeView).Any(x => x.TextColor == Color.Red);
			if( lHasEmptyCategories )
			{
				if (MessageBox.Show(
					this,
					Properties.Resources.AccountCodeDesignerHasEmptyCategories,
					Properties.Resources.WarningMessageTitle,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Exclamation) == DialogResult.Cancel)
				{
					return;
				}
			};

			this.RunWorker(this.mSaveChangesWorker);
		}

		private void OnSaveChangesWorkerDoWork(object aSender, DoWorkEventArgs aArgs)
		{
			List<Guid> lAccountCodeIds = new List<Guid>();
			// Walks the tree from the top with path "/", writing each placed code's path and
			// collecting its ID. Codes not found in the tree get a null path and so become
			// uncategorized. The whole collection is then saved.
			AlignAccountCodePaths(lAccountCodeIds, this.mCategoryTreeView.Nodes, "/");
            this.mAccountCodes.Cast<AccountCode>().Where(aCode => !lAccountCodeIds.Contains(aCode.ID)).ForEach(aCode => { aCode.CategoryPath = null; });
            this.mAccountCodes.Save();
        }

		private static void AlignAccountCodePaths(ICollection<Guid> aAccountCodeIds, TreeNodeAdvCollection aNodes, string aPath)
		{
			aNodes.Cast<TreeNodeAdv>().ForEach(aNode => AlignAccountCodePaths(aAccountCodeIds, aNode, aPath));
		}

		private static void AlignAccountCodePaths(ICollection<Guid> aAccountCodeIds, TreeNodeAdv aNode, string aPath)
		{
			if (IsAccountCode(aNode))
			{
				AccountCode lCode = ((AccountCodeDisplayItem)aNode.Tag).AccountCode;
				lCode.CategoryPath = aPath;
				aAccountCodeIds.Add(lCode.ID);
			}
			else
			{
				// The category's name is appended, then "//" is collapsed to "/". A top-level
				// category "Sales" gives "//Sales", which becomes "/Sales", and its child "North"
				// gives "/Sales/North". A code placed directly at the top level keeps "/".
				AlignAccountCodePaths(aAccountCodeIds, aNode.Nodes, (aPath + "/" + aNode.Text).Replace("/" + "/", "/"));
			}
		}

		private void OnSaveChangesWorkerRunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			// The handler re-enables the controls and closes the progress dialog before reporting
			// the outcome.
			this.SetControlsEnabled(true);

			if (aArgs.Error == null)
			{
				// On success, setting the form's DialogResult closes the designer. On failure, the
				// error is logged and shown, and the form stays open for another attempt.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				Logger.Log(this, Level.Error, "Unable to save account code categories because of {0}", aArgs.Error);
				System.Windows.Forms.MessageBox.Show(
					this,
					Properties.Resources.ErrorSaveFailed,
					Properties.Resources.ErrorUnableToSaveAccountCodeCategories,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns every node under the tree's top-level nodes, depth first, each parent before its
		/// children.
		/// </summary>
		private static IEnumerable<TreeNodeAdv> GetAllNodes(TreeViewAdv tree)
		{
			List<TreeNodeAdv> collection = new List<TreeNodeAdv>();
			foreach (TreeNodeAdv node in tree.Nodes)
			{
				collection.AddRange(GetAllNodes(node));
			}

			return collection;
		}

		private static IEnumerable<TreeNodeAdv> GetAllNodes(TreeNodeAdv node)
		{
			List<TreeNodeAdv> collection = new List<TreeNodeAdv> { node };
			foreach (TreeNodeAdv listedNode in node.Nodes)
			{
				collection.AddRange(GetAllNodes(listedNode));
			}

			return collection;
		}

		#endregion
	}
}
