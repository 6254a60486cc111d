/*
 * Edits an SmsProvider record: a name text box and a settings grid are bound to its properties,
 * and a drop-down offers provider types fetched from the SMS media server on a background worker.
 * Choosing a type fetches that type's settings table on another worker and swaps it into the
 * provider's ProviderInfo. A per-type cache keeps tables already shown, so edits made under one
 * type survive switching away and back. LoadState must run first: it binds the controls, hooks the
 * grid events and starts the type fetch, and the selection handler is attached only once that
 * fetch succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class SmsProviderPage : DataPageBase
    {
        /// <summary>
        /// Held per instance of this page. It holds the type whose table the grid
        /// currently shows and is the key under which that table is saved when the type changes.
        /// </summary>
        private String comboBoxSelectedValue = "";
        
        private TextBox mNameTextBox;
        private Label mNameLabel;
        /// <summary>
        /// Column names that ConfigureTable looks up by name; a column with none of these names is
        /// left as it is.
        /// </summary>
        private const String mKeyColumnName = "Key";
        private const String mCaptionColumnName = "Caption";
        private const string mValueColumnName = "Value";

        /// <summary>
        /// Yields null when the base data source is missing or is not an SmsProvider, which is why
        /// the handlers below check it before use.
        /// </summary>
        public SmsProvider DataSource
        {
            get { return base.DataSource as SmsProvider; }
        }

        /// <summary>
        /// One entry per provider type from the server, all starting as null, meaning no table has
        /// been kept for that type yet; the table being shown is stored under the previous type
        /// each time the user moves to another type.
        /// </summary>
        private readonly Dictionary<String, DataTable> providerInfosDictionary = new Dictionary<String, DataTable>();
        
        public SmsProviderPage()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            AddBoundControl(new BindingInfo(mNameTextBox, SmsProvider.Properties.Name));
            AddBoundControl(new BindingInfo(mSmsProviderPropertyDataGridView, SmsProvider.Properties.ProviderInfo));
            // Every finished cell edit marks the provider dirty and revalidates it, through
            // DataGridChanged.
            mSmsProviderPropertyDataGridView.CellEndEdit += DataGridChanged;
            mSmsProviderPropertyDataGridView.DataSourceChanged += OnGridDataSourceChanged;
            comboBoxSelectedValue = mSmsProviderTypeComboBox.SelectedText;
            base.LoadState();

            SetupProviderTypeComboBox();
            // Acts only on the columns the grid has at this moment; columns that arrive later
            // through a rebinding are set up by OnGridDataSourceChanged.
            ConfigureTable();
        }

        private static void OnGridDataSourceChanged(object sender, EventArgs e)
        {
            var grid = sender as DataGridView;
            if (grid != null)
            {
                // Works by position, not name: with exactly three columns the first becomes
                // read-only, the second hidden and the third editable, and any other column count
                // is left untouched.
                if (grid.Columns.Count == 3)
                {
                    grid.Columns[0].ReadOnly = true;
                    grid.Columns[1].Visible = false;
                    grid.Columns[2].ReadOnly = false;
                }
            }
        }

        private void SetupProviderTypeComboBox()
        {
            // Both controls stay disabled until the types arrive, so no selection or edit can
            // happen before the cache has its keys.
            mSmsProviderTypeComboBox.Enabled = false;
            mSmsProviderPropertyDataGridView.Enabled = false;
            var loadProviderTypesWorker = new LoadWorker();
            loadProviderTypesWorker.OnDoWork((o, args) => args.Result = SmsMediaServer.GetAllSmsProviderTypes())
                .OnWorkComplete((o, args) =>
                                    {
                                        if (args.Error == null)
                                        {
                                            var smsProviderTypes = (String[]) args.Result;
                                            mSmsProviderTypeComboBox.DataSource = smsProviderTypes;
                                            foreach (String providerType in smsProviderTypes)
                                            {
                                                // Dictionary.Add throws if the server returns the
                                                // same type name twice.
                                                providerInfosDictionary.Add(providerType, null);
                                            }
                                            mSmsProviderTypeComboBox.Enabled = true;
                                            mSmsProviderPropertyDataGridView.Enabled = true;
                                            // Attached only after DataSource is set, so filling
                                            // the list does not itself start a settings fetch.
                                            mSmsProviderTypeComboBox.SelectedValueChanged += LoadProviderConfigFromSmsService;

                                            if (DataSource != null)
                                            {
                                                if (DataSource.IsNew)
                                                {
                                                    // A new provider gets the settings of whichever type
                                                    // the list selected first, fetched directly because
                                                    // no change event has fired.
                                                    LoadProviderConfigFromSmsService(mSmsProviderTypeComboBox, null);
                                                }
                                                else if(DataSource.ProviderInfo != null)
                                                {
                                                    // The chained assignment records the type before the
                                                    // item is selected. If this changes the selection,
                                                    // the handler fires, and when its fetch completes
                                                    // the selected type equals comboBoxSelectedValue, so
                                                    // the existing table is cached and kept rather than
                                                    // replaced by the fetched one.
                                                    mSmsProviderTypeComboBox.SelectedItem =
                                                        comboBoxSelectedValue = DataSource.ProviderInfo.TableName;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Matches the exact type only. Any other error shows
                                            // no message and leaves both the list and the grid
                                            // disabled.
                                            if (args.Error.GetType()
                                                == typeof (SmsServiceInaccessibleException))
                                            {
                                                MessageBox.Show(
                                                    YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm,
                                                    Resources.SmsServiceInaccessibleException, Resources.ErrorLoadingProviderInfo,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                        }
                                    }).RunWorkerAsync();
        }

        void DataGridChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DataSource != null)
            {
                DataSource.MarkDirty();
                DataSource.Validate();
            }
        }

        private void LoadProviderConfigFromSmsService(Object sender, EventArgs e)
        {
            var selectedComboBoxItemValue = "";
            var cmb = sender as ComboBox;
            if (cmb != null && cmb.SelectedItem != null)
            {
                // Captured so that the completion handler can tell whether the user has picked
                // another type while the fetch ran.
                selectedComboBoxItemValue = (cmb.SelectedItem).ToString();
                // Disabled until this fetch completes; if a newer selection supersedes it, the
                // grid stays disabled until the newer fetch finishes.
                mSmsProviderPropertyDataGridView.Enabled = false;
                var loadProviderConfigWorker = new LoadWorker();
                loadProviderConfigWorker.OnDoWork((o, args) => args.Result = SmsMediaServer.GetProviderDataTableByName((String)args.Argument))
                    .OnWorkComplete((o, args) =>
                                        {
                                            // The same comparison fails when the list holds no
                                            // selected item at completion time, so that result is
                                            // also dropped.
                                            if (!Equals(selectedComboBoxItemValue, mSmsProviderTypeComboBox.SelectedItem))
                                            {
                                                // A newer selection has been made; its own fetch decides what the grid shows.
                                                return;
                                            }
                                            if (args.Error == null)
                                            {
                                                var data = (DataTable)args.Result;
                                                if (DataSource != null)
                                                {

                                                    // A provider without any table simply takes the
                                                    // fetched one, and nothing is cached.
                                                    if (DataSource.ProviderInfo == null)
                                                    {
                                                        DataSource.ProviderInfo = data;
                                                        mSmsProviderPropertyDataGridView.Enabled = true;
                                                    }
                                                    else if (providerInfosDictionary[selectedComboBoxItemValue] == null)
                                                    {
                                                        // Example with types A and B, provider table for A:
                                                        // on load, comboBoxSelectedValue is A, so cache[A]
                                                        // gets the table and it is kept. Picking B stores
                                                        // the table again under A and shows the fetched B
                                                        // table.
                                                        providerInfosDictionary[comboBoxSelectedValue] =
                                                            DataSource.ProviderInfo;  

                                                        // if this selection was cancled
                                                        // then we are back at the original one
                                                        // so just set it back
                                                        //
                                                        DataSource.ProviderInfo = comboBoxSelectedValue.Equals(selectedComboBoxItemValue)
                                                                                      ? DataSource.ProviderInfo
                                                                                      : data;
                                                    }
                                                    else
                                                    {
                                                        // Example continued: picking A again finds cache[A]
                                                        // set, stores the edited B table under B and
                                                        // restores the original A table; the freshly fetched
                                                        // data is discarded.
                                                        providerInfosDictionary[comboBoxSelectedValue] =
                                                            DataSource.ProviderInfo;  
                                                        DataSource.ProviderInfo = providerInfosDictionary[selectedComboBoxItemValue];
                                                    }
                                                }
                                                mSmsProviderPropertyDataGridView.Enabled = true;
                                                // Updated only on success, so after an error the
                                                // previous type stays recorded and the next save
                                                // into the cache goes under it.
                                                comboBoxSelectedValue = selectedComboBoxItemValue;

                                            }
                                            else
                                            {
                                                if (args.Error.GetType()
                                                    == typeof(SmsServiceInaccessibleException))
                                                {
                                                    MessageBox.Show(
                                                        YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm,
                                                        Resources.SmsServiceInaccessibleException, Resources.ErrorLoadingProviderInfo,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // Errors other than an unreachable service show
                                                    // their own message under the same caption.
                                                    MessageBox.Show(
                                                        YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm,
                                                        args.Error.Message, Resources.ErrorLoadingProviderInfo,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                        }).RunWorkerAsync(cmb.SelectedItem);
            }
        }

        private void ConfigureTable()
        {
            // Each lookup by name returns null when that column is absent, so each setting applies
            // only to columns that are present.
            if (mSmsProviderPropertyDataGridView.Columns[mKeyColumnName] != null)
                mSmsProviderPropertyDataGridView.Columns[mKeyColumnName].Visible = false;
            if (mSmsProviderPropertyDataGridView.Columns[mCaptionColumnName] != null )
            {
                // Fill mode is set when either the Caption column or the Value column is present.
                mSmsProviderPropertyDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                mSmsProviderPropertyDataGridView.Columns[mCaptionColumnName].ReadOnly = true;
            }
            if (mSmsProviderPropertyDataGridView.Columns[mValueColumnName] != null)
                mSmsProviderPropertyDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsProviderPage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mNameTextBox = new System.Windows.Forms.TextBox();
            this.mNameLabel = new System.Windows.Forms.Label();
            this.mSmsProviderPropertyDataGridView = new System.Windows.Forms.DataGridView();
            this.mSmsProviderTypeComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmsProviderPropertyDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mNameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mSmsProviderPropertyDataGridView, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.mSmsProviderTypeComboBox, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Name = "mNameTextBox";
            // 
            // mNameLabel
            // 
            resources.ApplyResources(this.mNameLabel, "mNameLabel");
            this.mNameLabel.Name = "mNameLabel";
            // 
            // mSmsProviderPropertyDataGridView
            // 
            this.mSmsProviderPropertyDataGridView.AllowUserToAddRows = false;
            this.mSmsProviderPropertyDataGridView.AllowUserToDeleteRows = false;
            this.mSmsProviderPropertyDataGridView.AllowUserToResizeRows = false;
            this.mSmsProviderPropertyDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSmsProviderPropertyDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.mSmsProviderPropertyDataGridView, "mSmsProviderPropertyDataGridView");
            this.mSmsProviderPropertyDataGridView.Name = "mSmsProviderPropertyDataGridView";
            // 
            // mSmsProviderTypeComboBox
            // 
            this.mSmsProviderTypeComboBox.DisplayMember = "Name";
            resources.ApplyResources(this.mSmsProviderTypeComboBox, "mSmsProviderTypeComboBox");
            this.mSmsProviderTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mSmsProviderTypeComboBox.FormattingEnabled = true;
            this.mSmsProviderTypeComboBox.Name = "mSmsProviderTypeComboBox";
            this.mSmsProviderTypeComboBox.ValueMember = "Name";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SmsProviderPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSmsProviderPropertyDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private IContainer components;
        private DataGridView mSmsProviderPropertyDataGridView;
        private ComboBox mSmsProviderTypeComboBox;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
