using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;

    /// <summary>
    /// What the media server pages (ICP 3300, SIP, Callator 5000, SX-200, e-mail/chat/SMS/open media)
    /// share: the tab control with the general, inbound, outbound, response and agent greeting
    /// tabs and their workflow design surfaces (each page's designer adds its own tabs and sets
    /// these up), loading a workflow into a surface, new default workflows, country and area
    /// selection, making a server historical, and the data collection change prompt.
    /// </summary>
    public class MediaServerBasePage : DataPageBase
    {
        /// <summary>Tag of the password box: the pages mark it so.</summary>
        public const string cPasswordKeyName = "Password";
        /// <summary>The columns of a key/value pair list bound to a combo box.</summary>
        protected const string cKeyColumnName = "Key";
        protected const string cValueColumnName = "Value";

        /// <summary>Raised when a page has made its media server historical.</summary>
        public static event EventHandler HistoricalMediaServer;

        private System.ComponentModel.IContainer components = null;
        protected TabControlAdv tabControlMain;
        protected TabPageAdv tabPageGeneral;
        protected TabPageAdv tabPageInboundRouting;
        protected TabPageAdv tabPageOutboundRouting;
        protected TabPageAdv mTabPageResponseRouting;
        protected TabPageAdv tabPageAgentGreeting;
        protected ElementHost InboundDesignSurfaceHost;
        protected ElementHost OutboundDesignSurfaceHost;
        protected ElementHost mResponseDesignSurfaceHost;
        protected ElementHost AgentGreetingSurfaceHost;

        public MediaServerBasePage()
        {
            InitializeComponent();
        }

        public MediaServerBase DataSource
        {
            get { return base.DataSource as MediaServerBase; }
        }

        public override void LoadState()
        {
            if (DataSource != null && DataSource.IsNew)
            {
                AssignDefaultServer();
            }
            base.LoadState();
        }

        /// <summary>
        /// Puts the workflows of the tab being shown into their design surfaces; each page loads its
        /// own.
        /// </summary>
        protected virtual void InitializeWorkflows()
        {
        }

        /// <summary>
        /// A new media server runs on the enterprise's server when there is only one.
        /// </summary>
        protected virtual void AssignDefaultServer()
        {
            if (DataSource == null || DataSource.ComputerRefID != Guid.Empty)
                return;
            try
            {
                ComputerCollection lComputers = new ComputerCollection();
                lComputers.Load();
                if (lComputers.Count == 1)
                {
                    DataSource.ComputerRefID = lComputers.Cast<Computer>().First().ID;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "MediaServerBasePage.AssignDefaultServer: {0}", e.Message);
            }
        }

        /// <summary>
        /// A default workflow of the given type for this server's platform, named after the server.
        /// </summary>
        protected virtual Callflow AddNewWorkflow(String name, WorkflowType workflowtype)
        {
            var lDefinition = new Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerDefinition(
                new System.Collections.Generic.List<global::System.Reflection.Assembly> { typeof(MediaServerBasePage).Assembly });
            return (Callflow)WorkflowHelper.GetDefaultWorkflow(lDefinition, WorkflowHelper.GetPlatformType(DataSource), workflowtype, name);
        }

        /// <summary>One of the shipped default workflows, named after the server.</summary>
        protected Callflow AddNewWorkflow(DefaultWorkflowProvider.DefaultWorkflow aDefaultWorkflow)
        {
            return WorkflowHelper.GetDefaultWorkflow(aDefaultWorkflow, DataSource == null ? string.Empty : DataSource.Name);
        }

        protected void LoadWorkflowToHostControl(IWorkflowEntity aWorkflow, PlatformType aPlatformType, bool aIsReadOnly, ElementHost aSurfaceHost)
        {
            if (aWorkflow == null)
            {
                ClearActiveWorkflows();
                return;
            }
            App.WorkflowManager.Load(aWorkflow, aWorkflow.Type, aPlatformType, DataSource as IMediaServer, aIsReadOnly, aSurfaceHost);
        }

        /// <summary>Takes the workflow that is open in the designer off its surface.</summary>
        protected void ClearActiveWorkflows()
        {
            App.WorkflowManager.Clear();
        }

        /// <summary>
        /// After the user confirms, the server is made historical (kept for reporting, no longer
        /// live), and the pages are told.
        /// </summary>
        protected void MakeHistorical()
        {
            if (DataSource == null || DataSource.IsHistorical)
                return;
            if (MessageBox.Show(Properties.Resources.MediaServerMakeHistoricalWarningMessage, Properties.Resources.ConfirmMakeHistoricalMessageBoxTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            DataSource.MakeHistorical();
            DataSource.IsHistorical = true;
            HistoricalMediaServer?.Invoke(this, EventArgs.Empty);
        }

        protected void LaunchCountrySelectionDialog()
        {
            Guid lOldCountry = DataSource.CountryRefID;
            BrowseEntityUtil.LaunchCountrySelectionDialog(DataSource, MediaServerBase.Properties.CountryRefID);
            // An area belongs to one country: a new country clears it.
            if (!lOldCountry.Equals(DataSource.CountryRefID))
            {
                DataSource.AreaCodeID = Guid.Empty;
            }
        }

        protected void LaunchAreaSelectionDialog()
        {
            BrowseEntityUtil.LaunchAreaSelectionDialog(DataSource, MediaServerBase.Properties.AreaCodeID, DataSource.CountryRefID);
        }

        protected void BindCountrySelector(EntityCollectionControl aCountrySelector, Control aRelatedControl)
        {
            BrowseEntityUtil.BindCountrySelector(this, aCountrySelector, aRelatedControl, MediaServerBase.Properties.CountryRefID, false);
        }

        protected void BindAreaSelector(EntityCollectionControl aSelector, Control aRelatedControl)
        {
            BrowseEntityUtil.BindAreaSelector(this, aSelector, aRelatedControl, MediaServerBase.Properties.AreaCodeID, false);
        }

        /// <summary>
        /// The data collection controls ask before a change that the user should confirm (its text
        /// and caption given); with no text the change goes ahead.
        /// </summary>
        protected void MediaServerPage_DataChangeCollection(object sender, DataCollectionChangeEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Text))
            {
                e.ChangeValue = MessageBox.Show(e.Text, e.CaptionText, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// The call recorder connection grid is bound to a table of the server: edits of its rows
        /// reach the server as edits of the grid.
        /// </summary>
        protected void OnRecorderConnectionInfoView_DataSourceChanged(object sender, EventArgs e)
        {
            DataGridView lGrid = sender as DataGridView;
            DataTable lTable = lGrid == null ? null : lGrid.DataSource as DataTable;
            if (lTable != null)
            {
                lTable.RowChanged += (s, args) => ControlChanged(lGrid, EventArgs.Empty);
                lTable.RowDeleted += (s, args) => ControlChanged(lGrid, EventArgs.Empty);
            }
        }

        protected void MRecorderConnectionInfoView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView lGrid = sender as DataGridView;
            if (lGrid != null)
            {
                lGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tabControlMain = new TabControlAdv();
            tabPageGeneral = new TabPageAdv();
            tabPageInboundRouting = new TabPageAdv();
            tabPageOutboundRouting = new TabPageAdv();
            mTabPageResponseRouting = new TabPageAdv();
            tabPageAgentGreeting = new TabPageAdv();
            InboundDesignSurfaceHost = new ElementHost();
            OutboundDesignSurfaceHost = new ElementHost();
            mResponseDesignSurfaceHost = new ElementHost();
            AgentGreetingSurfaceHost = new ElementHost();
            ((System.ComponentModel.ISupportInitialize)(tabControlMain)).BeginInit();
            tabControlMain.SuspendLayout();
            panelContentContainer.SuspendLayout();
            SuspendLayout();

            InboundDesignSurfaceHost.Dock = DockStyle.Fill;
            InboundDesignSurfaceHost.Name = "InboundDesignSurfaceHost";
            OutboundDesignSurfaceHost.Dock = DockStyle.Fill;
            OutboundDesignSurfaceHost.Name = "OutboundDesignSurfaceHost";
            mResponseDesignSurfaceHost.Dock = DockStyle.Fill;
            mResponseDesignSurfaceHost.Name = "mResponseDesignSurfaceHost";
            AgentGreetingSurfaceHost.Dock = DockStyle.Fill;
            AgentGreetingSurfaceHost.Name = "AgentGreetingSurfaceHost";

            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.Text = "General";
            tabPageInboundRouting.Name = "tabPageInboundRouting";
            tabPageInboundRouting.Text = "Inbound routing";
            tabPageInboundRouting.Controls.Add(InboundDesignSurfaceHost);
            tabPageOutboundRouting.Name = "tabPageOutboundRouting";
            tabPageOutboundRouting.Text = "Outbound routing";
            tabPageOutboundRouting.Controls.Add(OutboundDesignSurfaceHost);
            mTabPageResponseRouting.Name = "mTabPageResponseRouting";
            mTabPageResponseRouting.Text = "Response routing";
            mTabPageResponseRouting.Controls.Add(mResponseDesignSurfaceHost);
            tabPageAgentGreeting.Name = "tabPageAgentGreeting";
            tabPageAgentGreeting.Text = "Agent greeting";
            tabPageAgentGreeting.Controls.Add(AgentGreetingSurfaceHost);

            tabControlMain.Dock = DockStyle.Fill;
            tabControlMain.Name = "tabControlMain";
            tabControlMain.Controls.Add(tabPageGeneral);
            tabControlMain.Controls.Add(tabPageInboundRouting);
            tabControlMain.Controls.Add(tabPageOutboundRouting);
            tabControlMain.Controls.Add(mTabPageResponseRouting);
            tabControlMain.Controls.Add(tabPageAgentGreeting);
            panelContentContainer.Controls.Add(tabControlMain);

            Name = "MediaServerBasePage";
            ((System.ComponentModel.ISupportInitialize)(tabControlMain)).EndInit();
            tabControlMain.ResumeLayout(false);
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
