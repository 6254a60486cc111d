using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	public partial class UICollectionEditor
	{
		/// <summary>
		/// The form UICollectionEditor opens for a collection property: the items in a list, the
		/// selected one in a property grid, Add and Remove buttons. OK hands the edited list back
		/// as Items; Cancel leaves the collection as it was.
		/// </summary>
		protected class UICollectionForm : CollectionForm
		{
			private readonly ListBox _list = new ListBox();
			private readonly PropertyGrid _properties = new PropertyGrid();
			private readonly ArrayList _items = new ArrayList();

			public UICollectionForm(CollectionEditor editor) : base(editor)
			{
				this.Text = "Collection Editor";
				this.Size = new Size(560, 400);

				Button add = new Button();
				add.Text = "Add";
				add.Click += new EventHandler(Add_Click);
				Button remove = new Button();
				remove.Text = "Remove";
				remove.Click += new EventHandler(Remove_Click);
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.Click += new EventHandler(Ok_Click);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;

				FlowLayoutPanel buttons = new FlowLayoutPanel();
				buttons.Dock = DockStyle.Bottom;
				buttons.Height = 32;
				buttons.Controls.AddRange(new Control[] { add, remove, ok, cancel });

				_list.Dock = DockStyle.Left;
				_list.Width = 200;
				_list.SelectedIndexChanged += new EventHandler(List_SelectedIndexChanged);
				_properties.Dock = DockStyle.Fill;

				this.Controls.Add(_properties);
				this.Controls.Add(_list);
				this.Controls.Add(buttons);
				this.AcceptButton = ok;
				this.CancelButton = cancel;
			}

			protected override void OnEditValueChanged()
			{
				_items.Clear();
				if (Items != null)
					_items.AddRange(Items);
				FillList();
			}

			private void FillList()
			{
				_list.Items.Clear();
				foreach (object item in _items)
					_list.Items.Add(item);
				_properties.SelectedObject = null;
			}

			private void List_SelectedIndexChanged(object sender, EventArgs e)
			{
				_properties.SelectedObject = _list.SelectedItem;
			}

			private void Add_Click(object sender, EventArgs e)
			{
				object item = CreateInstance(CollectionItemType);
				_items.Add(item);
				FillList();
				_list.SelectedIndex = _items.Count - 1;
			}

			private void Remove_Click(object sender, EventArgs e)
			{
				object item = _list.SelectedItem;
				if (item == null || !CanRemoveInstance(item))
					return;
				_items.Remove(item);
				DestroyInstance(item);
				FillList();
			}

			private void Ok_Click(object sender, EventArgs e)
			{
				Items = _items.ToArray();
			}
		}
	}
}
