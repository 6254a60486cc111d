using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Mi.GridComponent;
using Mi.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Mi.ElasticsearchManager
{
    /// <summary>
    /// The index management dialog (written for this build from FrmMain, its one caller): lists the
    /// cluster's indices with a check box each, and raises an event for each action button; FrmMain
    /// does the work on the checked indices it reads back through GetSelectedIndices.
    /// </summary>
    public class FormIndexManagement : Form
    {
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        public event CommonHandlerWithEventArgs OnOpenIndicesButtonPressed;
        public event CommonHandlerWithEventArgs OnCloseIndicesButtonPressed;
        public event CommonHandlerWithEventArgs OnFlushIndicesButtonPressed;
        public event CommonHandlerWithEventArgs OnFixShardCorruptionButtonPressed;
        public event CommonHandlerWithEventArgs OnDeleteIndicesButtonPressed;
        public event CommonHandlerWithEventArgs OnCopyIndicesButtonPressed;
        public event CommonHandlerWithEventArgs OnMergeIndexButtonPressed;
        public event CommonHandlerWithEventArgs OnReindexIndicesButtonPressed;
        public event CommonHandlerWithEventArgs OnUpdateRefreshRateButtonPressed;

        // The refresh choices and their rates in seconds, as the grid's refresh menu offers them.
        private static readonly int[] RefreshRates = { 0, 1, 5, 10, 30, 60 };

        private readonly Global mGlobal = new Global();
        private IDralelioElasticClient mClient;
        private bool mSelectingRefreshOption;

        private ListView listIndices;
        private ComboBox cboRefresh;
        private Label lblTotal;
        private FlowLayoutPanel buttons;

        public FormIndexManagement()
        {
            InitializeComponent();
            SelectRefreshOption();
        }

        /// <summary>
        /// The client is made on first use, so the form can be built before a server answers.
        /// </summary>
        private IDralelioElasticClient Client => mClient ?? (mClient = jaltaRen.MCC.Server.Common.Util.CreateElasticsearchClient());

        /// <summary>
        /// Lists every index of the cluster (name, status, health, documents, size); checks on
        /// indices still there are kept. Called from the refresh task too, so it runs on the
        /// form's thread.
        /// </summary>
        public void PopulateIndices()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)PopulateIndices);
                return;
            }

            var records = Client.Cat.Indices(c => c.Index(Nest.Indices.All)).Records;
            ShowIndices(records.Select(r => new[] { r.Index, r.Status, r.Health, r.DocsCount, r.StoreSize }));
        }

        /// <summary>
        /// Fills the list from rows of name, status, health, documents and size, sorted by name.
        /// </summary>
        public void ShowIndices(IEnumerable<string[]> rows)
        {
            var selected = GetSelectedIndices();
            listIndices.BeginUpdate();
            listIndices.Items.Clear();
            foreach (var row in rows.OrderBy(r => r[0], StringComparer.Ordinal))
            {
                listIndices.Items.Add(new ListViewItem(row) { Tag = row[0], Checked = selected.Contains(row[0]) });
            }
            listIndices.EndUpdate();
            lblTotal.Text = $"Total indices: {listIndices.Items.Count}";
        }

        /// <summary>
        /// The names of the checked indices.
        /// </summary>
        public List<string> GetSelectedIndices()
        {
            if (InvokeRequired)
            {
                return (List<string>)Invoke(new Func<List<string>>(GetSelectedIndices));
            }
            return (from ListViewItem item in listIndices.CheckedItems select item.Tag.ToString()).ToList();
        }

        public void UncheckAllCheckboxes()
        {
            foreach (ListViewItem item in listIndices.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Shows the stored refresh rate; a rate other than those offered shows as manual.
        /// </summary>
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
            // The rate is stored before the listener reads it.
            mGlobal.Update(RefreshRates[cboRefresh.SelectedIndex]);
            OnUpdateRefreshRateButtonPressed?.Invoke(sender, e);
        }

        private void FormIndexManagement_Shown(object sender, EventArgs e)
        {
            try
            {
                PopulateIndices();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "PopulateIndices() - Failed to list indices. {0}", ex.Message);
                MessageBox.Show("Failed to list indices.\n\n" + ex.Message, "Index Management", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void AddButton(string text, Func<CommonHandlerWithEventArgs> handler)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) => handler()?.Invoke(sender, e);
            buttons.Controls.Add(button);
        }

        private void InitializeComponent()
        {
            listIndices = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false };
            listIndices.Columns.Add("Index", 260);
            listIndices.Columns.Add("Status", 70);
            listIndices.Columns.Add("Health", 70);
            listIndices.Columns.Add("Documents", 100);
            listIndices.Columns.Add("Size", 90);
            listIndices.ColumnClick += (sender, e) => listIndices.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.Ascending);

            cboRefresh = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            cboRefresh.Items.AddRange(new object[] { "Manual refresh", "Refresh 1s", "Refresh 5s", "Refresh 10s", "Refresh 30s", "Refresh 60s" });
            cboRefresh.SelectedIndexChanged += cboRefresh_SelectedIndexChanged;

            lblTotal = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, WrapContents = true };
            AddButton("Open", () => OnOpenIndicesButtonPressed);
            AddButton("Close", () => OnCloseIndicesButtonPressed);
            AddButton("Flush", () => OnFlushIndicesButtonPressed);
            AddButton("Fix Shard Corruption", () => OnFixShardCorruptionButtonPressed);
            AddButton("Delete", () => OnDeleteIndicesButtonPressed);
            AddButton("Copy", () => OnCopyIndicesButtonPressed);
            AddButton("Merge", () => OnMergeIndexButtonPressed);
            AddButton("Reindex", () => OnReindexIndicesButtonPressed);
            var refreshButton = new Button { Text = "Refresh", AutoSize = true };
            refreshButton.Click += (sender, e) => FormIndexManagement_Shown(sender, e);
            buttons.Controls.Add(refreshButton);
            buttons.Controls.Add(cboRefresh);
            buttons.Controls.Add(lblTotal);

            Controls.Add(listIndices);
            Controls.Add(buttons);
            Text = "Index Management";
            ClientSize = new System.Drawing.Size(720, 480);
            StartPosition = FormStartPosition.CenterParent;
            Shown += FormIndexManagement_Shown;
        }
    }
}
