using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mi.GridComponent;
using Mi.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Mi.ElasticsearchManager
{
    /// <summary>
    /// The snapshot management dialog (written for this build from FrmMain, its one caller): a tab
    /// of the chosen repository's snapshots and a tab of the repositories. New snapshots and
    /// repositories are made through 262's FormNewSnapshot and FormNewRepository; restore and the
    /// deletes are raised as events for FrmMain, which reads the selection back.
    /// </summary>
    public class FormSnapshotManagement : Form
    {
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        public event CommonHandlerWithEventArgs OnUpdateRefreshRateButtonPressed;
        public event CommonHandlerWithEventArgs SnapshotBtnClicked;
        public event CommonHandlerWithEventArgs RestoreBtnClicked;
        public event CommonHandlerWithEventArgs DeleteSnapshotBtnClicked;
        public event CommonHandlerWithEventArgs DeleteRepositoryBtnClicked;

        /// <summary>
        /// The repository whose snapshots the snapshot tab shows.
        /// </summary>
        public string selectedRepository;

        private static readonly int[] RefreshRates = { 0, 1, 5, 10, 30, 60 };

        private readonly Global mGlobal = new Global();
        private IDralelioElasticClient mClient;
        private bool mSelectingRefreshOption;

        private TabControl tabs;
        private TabPage tabSnapshots;
        private ComboBox cboRepository;
        private ListView listSnapshots;
        private ListView listRepositories;
        private ComboBox cboRefresh;

        public FormSnapshotManagement()
        {
            InitializeComponent();
            SelectRefreshOption();
        }

        private IDralelioElasticClient Client => mClient ?? (mClient = jaltaRen.MCC.Server.Common.Util.CreateElasticsearchClient());

        public ListView GetSnapshotListView()
        {
            return listSnapshots;
        }

        public ListView GetRepositoryListView()
        {
            return listRepositories;
        }

        /// <summary>
        /// The names (first column) of the list's selected rows.
        /// </summary>
        public List<string> GetSelectedItems(ListView list)
        {
            if (InvokeRequired)
            {
                return (List<string>)Invoke(new Func<ListView, List<string>>(GetSelectedItems), list);
            }
            return (from ListViewItem item in list.SelectedItems select item.Text).ToList();
        }

        /// <summary>
        /// Lists the snapshots of the selected repository: name, state, start time, indices.
        /// </summary>
        public void PopulateSnapshotList()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)PopulateSnapshotList);
                return;
            }

            listSnapshots.BeginUpdate();
            listSnapshots.Items.Clear();
            if (!string.IsNullOrEmpty(selectedRepository))
            {
                foreach (var s in ElasticsearchUtil.GetAllSnapshots(selectedRepository).OrderBy(s => s.StartTime))
                {
                    listSnapshots.Items.Add(new ListViewItem(new[] { s.Name, s.State, s.StartTime.ToLocalTime().ToString("g"), string.Join(", ", s.Indices.Select(i => i.Name)) }));
                }
            }
            listSnapshots.EndUpdate();
        }

        /// <summary>
        /// Lists the repositories (name, type, location) and offers them on the snapshot tab; the
        /// chosen one stays chosen while it is there.
        /// </summary>
        private void PopulateRepositoryList()
        {
            var repositories = Client.Snapshot.GetRepository().Repositories;
            listRepositories.BeginUpdate();
            listRepositories.Items.Clear();
            foreach (var r in repositories.OrderBy(r => r.Key))
            {
                var location = (r.Value as Nest.FileSystemRepository)?.Settings.Location ?? "";
                listRepositories.Items.Add(new ListViewItem(new[] { r.Key, r.Value.Type, location }));
            }
            listRepositories.EndUpdate();

            var names = repositories.Keys.OrderBy(k => k).ToArray();
            var current = selectedRepository;
            cboRepository.Items.Clear();
            cboRepository.Items.AddRange(names);
            // Choosing the repository fills the snapshot list through the combo box's handler.
            cboRepository.SelectedIndex = names.Length == 0 ? -1 : Math.Max(Array.IndexOf(names, current), 0);
            if (names.Length == 0)
            {
                selectedRepository = null;
                PopulateSnapshotList();
            }
        }

        /// <summary>
        /// Lists again what the shown tab holds. Called from the refresh task too.
        /// </summary>
        public void RefreshSelectedTabListItems()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)RefreshSelectedTabListItems);
                return;
            }

            try
            {
                if (tabs.SelectedTab == tabSnapshots && cboRepository.Items.Count > 0)
                {
                    PopulateSnapshotList();
                }
                else
                {
                    PopulateRepositoryList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "RefreshSelectedTabListItems() - {0}", ex.Message);
                MessageBox.Show(this, "Failed to list snapshots.\n\n" + ex.Message, "Snapshot Management", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SelectRefreshOption()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)SelectRefreshOption);
                return;
            }
            mSelectingRefreshOption = true;
            cboRefresh.SelectedIndex = Math.Max(Array.IndexOf(RefreshRates, mGlobal.RefreshRate), 0);
            mSelectingRefreshOption = false;
        }

        private void cboRefresh_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mSelectingRefreshOption)
            {
                return;
            }
            mGlobal.Update(RefreshRates[cboRefresh.SelectedIndex]);
            OnUpdateRefreshRateButtonPressed?.Invoke(sender, e);
        }

        private void cboRepository_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedRepository = cboRepository.SelectedItem as string;
            PopulateSnapshotList();
        }

        private bool HasSelection(ListView list, string what)
        {
            if (list.SelectedItems.Count > 0)
            {
                return true;
            }
            MessageBox.Show(this, $"Please select a {what}.", "Snapshot Management", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        private void btnNewSnapshot_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(selectedRepository))
            {
                MessageBox.Show(this, "Please select a repository.", "Snapshot Management", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (var form = new FormNewSnapshot { Tag = selectedRepository })
            {
                form.SnapshotBtnClicked += (s, args) => SnapshotBtnClicked?.Invoke(s, args);
                form.ShowDialog(this);
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (HasSelection(listSnapshots, "snapshot"))
            {
                RestoreBtnClicked?.Invoke(sender, new SnapshotEventArgs { RepositoryName = selectedRepository, SnapshotName = GetSelectedItems(listSnapshots).First() });
            }
        }

        private void btnDeleteSnapshot_Click(object sender, EventArgs e)
        {
            if (HasSelection(listSnapshots, "snapshot"))
            {
                DeleteSnapshotBtnClicked?.Invoke(sender, e);
            }
        }

        private void btnNewRepository_Click(object sender, EventArgs e)
        {
            using (var form = new FormNewRepository())
            {
                form.OnRefreshRepos += (s, args) => PopulateRepositoryList();
                form.ShowDialog(this);
            }
        }

        private void btnDeleteRepository_Click(object sender, EventArgs e)
        {
            if (HasSelection(listRepositories, "repository"))
            {
                DeleteRepositoryBtnClicked?.Invoke(sender, e);
            }
        }

        private static ListView NewList(params string[] columns)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            foreach (var column in columns)
            {
                list.Columns.Add(column, 160);
            }
            return list;
        }

        private static FlowLayoutPanel NewButtons(params (string Text, EventHandler Click)[] items)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            foreach (var (text, click) in items)
            {
                var button = new Button { Text = text, AutoSize = true };
                button.Click += click;
                panel.Controls.Add(button);
            }
            return panel;
        }

        private void InitializeComponent()
        {
            cboRepository = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            cboRepository.SelectedIndexChanged += cboRepository_SelectedIndexChanged;
            listSnapshots = NewList("Snapshot", "State", "Started", "Indices");
            listRepositories = NewList("Repository", "Type", "Location");
            listRepositories.MultiSelect = false;

            tabSnapshots = new TabPage("Snapshots");
            tabSnapshots.Controls.Add(listSnapshots);
            tabSnapshots.Controls.Add(cboRepository);
            tabSnapshots.Controls.Add(NewButtons(("New Snapshot", btnNewSnapshot_Click), ("Restore", btnRestore_Click), ("Delete", btnDeleteSnapshot_Click)));
            var tabRepositories = new TabPage("Repositories");
            tabRepositories.Controls.Add(listRepositories);
            tabRepositories.Controls.Add(NewButtons(("New Repository", btnNewRepository_Click), ("Delete", btnDeleteRepository_Click)));

            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(tabSnapshots);
            tabs.TabPages.Add(tabRepositories);
            tabs.SelectedIndexChanged += (sender, e) => RefreshSelectedTabListItems();

            cboRefresh = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            cboRefresh.Items.AddRange(new object[] { "Manual refresh", "Refresh 1s", "Refresh 5s", "Refresh 10s", "Refresh 30s", "Refresh 60s" });
            cboRefresh.SelectedIndexChanged += cboRefresh_SelectedIndexChanged;
            var bottom = NewButtons(("Refresh", (sender, e) => RefreshSelectedTabListItems()));
            bottom.Controls.Add(cboRefresh);

            Controls.Add(tabs);
            Controls.Add(bottom);
            Text = "Snapshot Management";
            ClientSize = new System.Drawing.Size(720, 480);
            StartPosition = FormStartPosition.CenterParent;
            // With no repository listed yet, the refresh lists the repositories and the first one's snapshots.
            Shown += (sender, e) => RefreshSelectedTabListItems();
        }
    }
}
