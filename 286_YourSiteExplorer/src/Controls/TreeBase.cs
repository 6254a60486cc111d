/*
 * A user control that wraps a Syncfusion TreeViewAdv and lists root category nodes for one
 * section, chosen by the Guid given to the constructor. Outside design mode it subscribes to
 * App.AddedNewCategory, adds a node tagged with the category ID for each matching category, and
 * unsubscribes in Dispose. A left mouse-up on a node selects it and shows the matching Category.
 * The many AddChild click handlers all pass a category page Guid to AddNewSelectedNode, which asks
 * App to add a new item. Recursive depth-first helpers find nodes by text, by tag object or by
 * entity ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using Syncfusion.Windows.Forms.Tools;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.Properties;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
	using Resources = YourSiteExplorer.Properties.Resources;
	/// <summary>
	/// Derived trees only choose the section Guid, and the filtering, click handling and
	/// subscription lifetime all live here.
	/// </summary>
	public class TreeBase : DesignModeUserControl
	{
		private IContainer components;
		private TreeViewAdv treeView;
		private KryptonManager kryptonManager1;
	    protected TreeNodeAdv[] m_currentSourceNodes;

		/// <summary>
		/// Stays Guid.Empty with the parameterless constructor, which also leaves the tree
		/// unsubscribed from new categories.
		/// </summary>
		protected Guid m_treeSectionID = Guid.Empty;

	    protected TreeViewAdvDragHighlightTracker treeViewDragHighlightTracker;

		/// <summary>
		/// The designer uses this, and the section constructor calls it through this(). It builds
		/// the controls but subscribes to nothing.
		/// </summary>
		public TreeBase()
		{
			InitializeComponent();

			// Selection is limited to siblings, and AddNewSelectedNode falls back to
			// SelectionBaseNode when several nodes are selected.
			treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.MultiSelectSameLevel;
			treeView.ShouldSelectNodeOnEnter = false;
		}

		/// <summary>
		/// Chaining to this() first ensures treeView exists before any category event can add nodes
		/// to it.
		/// </summary>
		public TreeBase(Guid sectionID) : this()
		{
			m_treeSectionID = sectionID;

			// The designer hosts the control without a running App, so the subscription is skipped
			// there, and Dispose checks the same flag.
			if ( InDesignMode == false )
			{
				App.AddedNewCategory += App_AddedNewCategory;
			}
		}

		/// <summary>
		/// The count includes nested nodes, but any nonzero count implies a root exists, so
		/// Nodes[0] is valid. An empty tree clears the selection.
		/// </summary>
		public void SelectFirstNode()
		{
			treeView.SelectedNode = treeView.GetNodeCount(true) > 0 ? treeView.Nodes[0] : null;
		}
		/// <summary>
		/// Runs a preorder depth-first search with case-insensitive comparison by lowercasing both
		/// sides, returning the first hit. A null collection yields null, and text must not be
		/// null.
		/// </summary>
		public TreeNodeAdv FindNodeByText(TreeNodeAdvCollection nodeCollection, string text)
		{
			if (nodeCollection == null)
				return null;
			foreach (TreeNodeAdv node in nodeCollection)
			{
				if (node.Text.ToLower() == text.ToLower())
					return node;
				TreeNodeAdv foundNode = FindNodeByText(node.Nodes, text);
				if (foundNode != null)
					return foundNode;
			}
			return null;

		}
		/// <summary>
		/// Follows the same walk, but == on two object values compares references. A boxed Guid tag
		/// never matches a separately boxed Guid, so FindNodeByEntityID is the one to use for Guid
		/// tags.
		/// </summary>
		public TreeNodeAdv FindNodeByTagObject(TreeNodeAdvCollection nodeCollection, object tagObject)
		{
			if (nodeCollection == null)
				return null;
			foreach (TreeNodeAdv node in nodeCollection)
			{
				if (node.TagObject == tagObject)
					return node;
				TreeNodeAdv foundNode = FindNodeByTagObject(node.Nodes, tagObject);
				if (foundNode != null)
					return foundNode;
			}
			return null;
		}
        /// <summary>
        /// Unboxes each visited TagObject as a Guid, so a null tag throws NullReferenceException
        /// and a non-Guid tag throws InvalidCastException.
        /// </summary>
        public TreeNodeAdv FindNodeByEntityID(TreeNodeAdvCollection nodeCollection, Guid entityID)
        {
            if (nodeCollection == null)
                return null;
            foreach (TreeNodeAdv node in nodeCollection)
            {
                Guid id = (Guid)node.TagObject;
                if (id == entityID)
                    return node;
                TreeNodeAdv foundNode = FindNodeByEntityID(node.Nodes, entityID);
                if (foundNode != null)
                    return foundNode;
            }
            return null;
        }

		/// <summary>
		/// Each AddChild handler below only chooses the category page Guid for AddNewSelectedNode.
		/// They are virtual so derived trees can override them.
		/// </summary>
		protected virtual void carrierPlanCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.CarrierPlanCategoryIdentifier);
		}

		protected virtual void carrierRateCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.RateCategoryIdentifier);
		}

		protected virtual void TimeSlotCategoryAddChildClick(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.TimeSlotCategoryIdentifier);
		}

		protected virtual void ChargeBandCategoryAddChildClick(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.ChargeBandCategoryIdentifier);
		}

		protected virtual void callTypeCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.CallTypeCategoryIdentifier);
		}

		protected virtual void SubscriberPlanCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.SubscriberPlanCategoryIdentifier);
		}

		protected virtual void SubscriberCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.SubscriberCategoryIdentifier);
		}

		protected virtual void SubscriberGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.SubscriberGroupCategoryIdentifier);
		}

		/// <summary>
		/// Passes EmployeeCategoryIdentifier, the same Guid as
		/// EmployeeCategoryAddChildMenuItem_Click.
		/// </summary>
		protected virtual void EmployeeGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.EmployeeCategoryIdentifier);
		}

		protected virtual void DivisionCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.EmployeeDivisionCategoryIdentifier);
		}

		protected virtual void DNDReasonCodeAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.DNDReasonCodeCategoryIdentifier);
		}

		protected virtual void ExtensionDivisionAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.ExtensionCategoryIdentifier);
		}

		protected virtual void QueueGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.QueueGroupCategoryIdentifier);
		}

		protected virtual void QueueCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.QueueCategoryIdentifier);
		}

		protected virtual void TeamCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.TeamCategoryIdentifier);
		}

		protected virtual void MakeBusyReasonCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.MakeBusyReasonCategoryIdentifier);
		}

		protected virtual void AgentCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.AgentCategoryIdentifier);
		}

		protected virtual void AgentGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.AgentGroupCategoryIdentifier);
		}

		/// <summary>
		/// Passes ExtensionCategoryIdentifier, the same Guid as
		/// ExtensionDivisionAddChildMenuItem_Click.
		/// </summary>
		protected virtual void ExtensionCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.ExtensionCategoryIdentifier);
		}

		protected virtual void ExtensionGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.ExtensionGroupCategoryIdentifier);
		}

		protected virtual void TrunkCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.TrunkCategoryIdentifier);
		}

		protected virtual void TrunkGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.TrunkGroupCategoryIdentifier);
		}

		protected virtual void PhoneNumberCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.PhoneNumberCategoryIdentifier);
		}

		protected virtual void PhoneNumberGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.PhoneNumberGroupCategoryIdentifier);
		}

		protected virtual void EmployeeCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.EmployeeCategoryIdentifier);
		}

		protected virtual void AccountCodeCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.AccountCodeCategoryIdentifier);
		}

		protected virtual void AccountCodeGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.AccountCodeGroupCategoryIdentifier);
		}

		protected virtual void DNISGroupCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.DNISGroupCategoryIdentifier);
		}

		protected virtual void DNISCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.DNISCategoryIdentifier);
		}

		protected virtual void BillingOptionsCategoryAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.BillingPeriodOptionsCategoryIdentifier);
		}

		protected virtual void HuntGroupAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.HuntGroupCategoryIdentifier);
		}

		protected virtual void PromptGroupAddChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNewSelectedNode(App.PromptCategoryIdentifier);
		}

		/// <summary>
		/// These fields are built with their four items in InitializeComponent.
		/// </summary>
		private ContextMenuStrip contextMenuEntity;
		private ToolStripMenuItem drawOnExistingDiagramContextMenuItem;
		private ToolStripMenuItem drawOnNewDiagramContextMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem deleteAllPermanentlyContextMenuItem;
		/// <summary>
		/// Swaps in an empty strip. The designer-built one stays owned by components and is
		/// disposed with them.
		/// </summary>
		protected virtual void initializeEntityContextMenu()
		{
			contextMenuEntity = null;
			contextMenuEntity = new ContextMenuStrip();
		}

		/// <summary>
		/// Uses the single selected node, or the selection base node when several are selected. A
		/// node is needed here because it is dereferenced without a null check, and only
		/// Guid-tagged nodes trigger App.AddNew.
		/// </summary>
		private void AddNewSelectedNode(Guid categoryPageIdentifier)
		{
			TreeNodeAdv selectedNode = treeView.SelectedNodes.Count == 1 ? treeView.SelectedNode : treeView.SelectionBaseNode;
			if (selectedNode.TagObject is Guid)
			{
                // The event carries the category page found by the Guid argument. The selected
                // node only decides whether the call happens.
                AddNewEventArgs e = new AddNewEventArgs(App.Categories.FindByID(categoryPageIdentifier));
				App.AddNew(this, e);
			}
		}

		/// <summary>
		/// Accepts a category that asks to be shown when either its section matches and no override
		/// is set, or its override names this tree. Example: a category in section A with override
		/// B lands only in tree B, while with no override it lands in A.
		/// </summary>
		protected virtual void App_AddedNewCategory(object sender, AddCategoryEventArgs e)
		{
			if (e.ShowInTree && e.Category.Section != null && ((e.Category.Section.ID == m_treeSectionID && e.SectionIDOverride == Guid.Empty) || e.SectionIDOverride == m_treeSectionID))
			{
				Category category = e.Category;
				TreeNodeAdv newNode = new TreeNodeAdv(category.Name);
                
                // Images are keyed by category name, and IndexOfKey returns the first match, so a
                // second category with the same name reuses the earlier image.
                if ( category.Image != null)
                {
                    imageList1.Images.Add( category.Name, category.Image);
                    Int32 imageIndex = imageList1.Images.IndexOfKey( category.Name );
                    newNode.LeftImageIndices = new Int32[] { imageIndex };
                }

				// The Guid tag is what lets AddNewSelectedNode, treeView_MouseUp and
				// FindNodeByEntityID treat this node as a category.
				newNode.TagObject = category.ID;

				// Valid positions are 0 through Count, and Count appends. Example: with 3 roots,
				// Position 3 appends and Position 5 or -1 appends too.
				if (e.Position >= 0 && e.Position <= treeView.Nodes.Count)
					treeView.Nodes.Insert(e.Position, newNode);
				else
					treeView.Nodes.Add(newNode);

				newNode.Nodes.Sort(SortOrder.Ascending);
			}
		}

		/// <summary>
		/// Cancels expansion when the mouse is over a node's text, so clicking a label opens it
		/// instead of toggling it. The check uses the live mouse position, whatever triggered the
		/// expansion.
		/// </summary>
		protected virtual void treeView_BeforeExpand(object sender, TreeViewAdvCancelableNodeEventArgs e)
		{
			Point p = treeView.PointToClient(Control.MousePosition);
			TreeNodeAdv treeNode = treeView.GetNodeAtPoint(p, true);
			if (treeNode != null)
			{
				if (treeNode.TextBounds.Contains(p))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Only left-button releases open a category, and the node is found from the current cursor
		/// position.
		/// </summary>
		protected virtual void treeView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				try
				{
					Point p = treeView.PointToClient(Control.MousePosition);
					TreeNodeAdv treeNode = treeView.GetNodeAtPoint(p, false, false);
					if (treeNode != null)
					{
						// select the node since it may now be
						// selected by CurrentNode event.
						treeView.SelectedNode = treeNode;
						if (treeNode.TagObject != null)
						{
							// Loaded containers are shown directly. Otherwise the category comes
							// from App.Categories, and a loading message is shown first, such as
							// Resources.Loading followed by "...Trunks" for a category named
							// Trunks.
							Category category = App.BusinessObjectContainers.FindByID((Guid) treeNode.TagObject) as Category;
							if (category == null)
							{
								category = App.Categories.FindByID((Guid) treeNode.TagObject);
								App.ShowLoadingProgress(sender, new ShowLoadingProgressEventArgs( string.Format("{0}...{1}", Resources.Loading, category.Name) ));
							}
							category.Show();
						}
					}
				}
				catch (Exception exception )
				{
					// Failures are logged instead of escaping the mouse handler. These include a
					// non-Guid tag and an ID found in neither lookup.
					Logger.Log( Level.ERROR, "Error on treeView_Click. {0}", exception);
				}
				finally
				{
					// HideLoadingProgress runs on every left-button release, even when no progress
					// was shown or no node was hit.
					App.HideLoadingProgress(sender, new HideLoadingProgressEventArgs());
				}
			}			
		}

		/// <summary>
		/// App is a type, so its event is static, and a handler left attached would keep this
		/// control reachable and adding nodes after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && InDesignMode == false )
			{
				App.AddedNewCategory -= App_AddedNewCategory;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Wires BeforeExpand and MouseUp and sets LeftImageList to imageList1, the list that
		/// App_AddedNewCategory appends to. Resource keys here must exist in the control's
		/// resources.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeBase));
            this.treeView = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.kryptonManager1 = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.contextMenuEntity = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.drawOnExistingDiagramContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawOnNewDiagramContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteAllPermanentlyContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.contextMenuEntity.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.CanSelectDisabledNode = false;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.FullRowSelect = true;
            this.treeView.GridOfficeScrollBars = Syncfusion.Windows.Forms.OfficeScrollBars.Metro;
            // 
            // 
            // 
            this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.HelpTextControl.Location")));
            this.treeView.HelpTextControl.Name = "helpText";
            this.treeView.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.HelpTextControl.Size")));
            this.treeView.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeView.HelpTextControl.TabIndex")));
            this.treeView.HelpTextControl.Text = resources.GetString("treeView.HelpTextControl.Text");
            this.treeView.HotTracking = true;
            this.treeView.IgnoreThemeBackground = true;
            this.treeView.ItemHeight = 24;
            this.treeView.LeftImageList = this.imageList1;
            this.treeView.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.treeView.Name = "treeView";
            this.treeView.Office2007ScrollBars = true;
            this.treeView.ShowFocusRect = true;
            this.treeView.SortWithChildNodes = true;
            this.treeView.Style = Syncfusion.Windows.Forms.Tools.TreeStyle.Metro;
            this.treeView.ThemesEnabled = true;
            // 
            // 
            // 
            this.treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.ToolTipControl.Location")));
            this.treeView.ToolTipControl.Name = "toolTip";
            this.treeView.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.ToolTipControl.Size")));
            this.treeView.ToolTipControl.TabIndex = ((int)(resources.GetObject("treeView.ToolTipControl.TabIndex")));
            this.treeView.ToolTipControl.Text = resources.GetString("treeView.ToolTipControl.Text");
            this.treeView.BeforeExpand += new Syncfusion.Windows.Forms.Tools.TreeViewAdvCancelableNodeEventHandler(this.treeView_BeforeExpand);
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "address_book2.png");
            // 
            // contextMenuEntity
            // 
            resources.ApplyResources(this.contextMenuEntity, "contextMenuEntity");
            this.contextMenuEntity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drawOnExistingDiagramContextMenuItem,
            this.drawOnNewDiagramContextMenuItem,
            this.toolStripSeparator2,
            this.deleteAllPermanentlyContextMenuItem});
            this.contextMenuEntity.Name = "contextMenuEntity";
            // 
            // drawOnExistingDiagramContextMenuItem
            // 
            this.drawOnExistingDiagramContextMenuItem.Name = "drawOnExistingDiagramContextMenuItem";
            resources.ApplyResources(this.drawOnExistingDiagramContextMenuItem, "drawOnExistingDiagramContextMenuItem");
            // 
            // drawOnNewDiagramContextMenuItem
            // 
            this.drawOnNewDiagramContextMenuItem.Name = "drawOnNewDiagramContextMenuItem";
            resources.ApplyResources(this.drawOnNewDiagramContextMenuItem, "drawOnNewDiagramContextMenuItem");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // deleteAllPermanentlyContextMenuItem
            // 
            this.deleteAllPermanentlyContextMenuItem.Name = "deleteAllPermanentlyContextMenuItem";
            resources.ApplyResources(this.deleteAllPermanentlyContextMenuItem, "deleteAllPermanentlyContextMenuItem");
            // 
            // TreeBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "TreeBase";
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.contextMenuEntity.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Created in InitializeComponent with components as its owner, so Dispose releases it
        /// along with them.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
    }
}
