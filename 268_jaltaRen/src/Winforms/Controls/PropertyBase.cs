using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Common;

namespace jaltaRen.WinForms.Controls
{
    /// <summary>
    /// The monitors' properties dialog: the property pages (IPersistedControl user controls) added
    /// with AddModule are listed by group in a tree, and the chosen page shows beside it. OK saves
    /// the pages and closes; Apply saves them and stays; Cancel cancels every page.
    /// </summary>
    public class PropertyBase : Form
    {
        private readonly List<IPersistedControl> mModules = new List<IPersistedControl>();
        private readonly TreeView mTree = new TreeView { Dock = DockStyle.Left, Width = 180, HideSelection = false };
        private readonly System.Windows.Forms.Panel mPage = new System.Windows.Forms.Panel { Dock = DockStyle.Fill };
        private readonly Button mApply = new Button { Text = "&Apply", Enabled = false };

        public PropertyBase()
        {
            Text = "Properties";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            Size = new Size(720, 520);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { mApply, cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;

            ok.Click += (s, e) => SaveModules();
            mApply.Click += (s, e) => SaveModules();
            mTree.AfterSelect += (s, e) => ShowModule(e.Node.Tag as Control);

            Controls.Add(mPage);
            Controls.Add(mTree);
            Controls.Add(buttons);
        }

        /// <summary>Adds a page under the group of that name; the group's node is made on its
        /// first page. The first page added is the one shown first.</summary>
        public void AddModule(string groupName, IPersistedControl module)
        {
            var group = mTree.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == groupName)
                        ?? mTree.Nodes.Add(groupName);
            var node = group.Nodes.Add(module.ControlName ?? ((Control)module).Name);
            node.Tag = module;
            group.Expand();

            mModules.Add(module);
            module.ControlIsDirty += (s, e) => mApply.Enabled = true;
            if (mModules.Count == 1)
                mTree.SelectedNode = node;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                foreach (var module in mModules)
                    module.Cancel();
            base.OnFormClosed(e);
        }

        private void ShowModule(Control page)
        {
            if (page == null)
                return;
            mPage.Controls.Clear();
            page.Dock = DockStyle.Fill;
            mPage.Controls.Add(page);
        }

        private void SaveModules()
        {
            // Each page writes only what was changed on it, so every page is asked.
            foreach (var module in mModules)
            {
                module.Save();
                module.IsDirty = false;
            }
            mApply.Enabled = false;
        }
    }
}
