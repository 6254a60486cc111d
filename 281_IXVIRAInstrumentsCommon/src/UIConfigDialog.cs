using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// The "Advanced Configuration" dialog of an instrument control: a tree of the control's
	/// objects (filled by IBaseControl.ConfigureDialog, each IBaseObject adding its children
	/// through ConfigureTree) beside a property grid for the selected one. A changed property
	/// marks the control dirty and redraws it.
	/// </summary>
	public class UIConfigDialog : Form
	{
		private readonly TreeView _tree = new TreeView();
		private readonly PropertyGrid _properties = new PropertyGrid();

		/// <summary>owner is whatever opened the dialog (the control, its designer or an editor).</summary>
		public UIConfigDialog(object owner)
		{
			Owner = owner;
			this.Text = "Advanced Configuration";
			this.Size = new Size(640, 480);
			this.StartPosition = FormStartPosition.CenterParent;

			_tree.Dock = DockStyle.Left;
			_tree.Width = 220;
			_tree.HideSelection = false;
			_tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
			_properties.Dock = DockStyle.Fill;
			_properties.PropertyValueChanged += new PropertyValueChangedEventHandler(Properties_PropertyValueChanged);

			this.Controls.Add(_properties);
			this.Controls.Add(_tree);
		}

		public new object Owner { get; private set; }

		/// <summary>The control being configured.</summary>
		public IBaseControl Control { get; set; }

		public void AddObject(object o)
		{
			IBaseObject baseObject = o as IBaseObject;
			AddObject(o, baseObject != null ? baseObject.GetName() : Convert.ToString(o));
		}

		public void AddObject(object o, string name)
		{
			AddNode(o, name, _tree.Nodes);
		}

		/// <summary>Adds o under parent (at the top when parent is null).</summary>
		public void AddObject(object o, TreeNode parent)
		{
			IBaseObject baseObject = o as IBaseObject;
			AddNode(o, baseObject != null ? baseObject.GetName() : Convert.ToString(o), parent != null ? parent.Nodes : _tree.Nodes);
		}

		private void AddNode(object o, string name, TreeNodeCollection nodes)
		{
			TreeNode node = new TreeNode(name);
			node.Tag = o;
			nodes.Add(node);
			IBaseObject baseObject = o as IBaseObject;
			if (baseObject != null)
				baseObject.ConfigureTree(this, node);
		}

		/// <summary>Selects the node of o; null selects the first node.</summary>
		public void SetSelectedObject(object o)
		{
			TreeNode node = o == null ? (_tree.Nodes.Count > 0 ? _tree.Nodes[0] : null) : Find(_tree.Nodes, o);
			_tree.SelectedNode = node;
			_properties.SelectedObject = node != null ? node.Tag : null;
		}

		private static TreeNode Find(TreeNodeCollection nodes, object o)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == o)
					return node;
				TreeNode child = Find(node.Nodes, o);
				if (child != null)
					return child;
			}
			return null;
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			IBaseObject previous = _properties.SelectedObject as IBaseObject;
			if (previous != null)
				previous.TreeLostFocus();

			_properties.SelectedObject = e.Node.Tag;
			IBaseObject current = e.Node.Tag as IBaseObject;
			if (current != null)
				current.TreeGetFocus();
		}

		private void Properties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			IBaseObject current = _properties.SelectedObject as IBaseObject;
			if (current != null && _tree.SelectedNode != null)
				_tree.SelectedNode.Text = current.GetName();
			if (Control != null)
			{
				Control.SetDirty(true);
				Control.StaticUpdate();
			}
		}
	}
}
