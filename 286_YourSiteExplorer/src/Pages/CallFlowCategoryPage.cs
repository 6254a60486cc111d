/*
 * Shows call flows in a paged grid, adds new ones built from a default workflow, and imports ones
 * from workflow XML. LoadState swaps in a fresh CallflowCollection, runs the base load, then hides
 * the workflow types the license does not allow. An import upgrades the XML, may stamp site ids on
 * it, and builds a canvas from it. Up to three license checks then walk the activity tree, and the
 * first that finds a match shows a warning and drops the import. Deletes go through
 * ValidateDeleteOperation. A second class puts this grid beside a CallflowPage and shares one
 * DataSourceContainer between them.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Xml;

using Csla;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using Syncfusion.Grouping;

using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using ActivityTreeNode = Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices.ActivityTreeNode;
using jaltaRen.Configuration.BusinessObjects.Properties;
using YourSiteExplorer.Utils;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using Res=YourSiteExplorer.Properties.Resources;

using Elderix.Routing.Workflow.Common;
using YourSiteExplorer.Workflow.Definitions;
using YourSiteExplorer.Workflow;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Configuration.EnterpriseServices.Management;

#endregion


namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Grid page for Callflow entities, built on the shared workflow category page.
    /// </summary>
    public class CallflowCategoryPage : WorkflowCategoryBasePage
    {
        private System.ComponentModel.IContainer components;

        public CallflowCategoryPage()
        {
            InitializeComponent();
            // The grid calls ValidateDeleteOperation with the rows chosen for deletion.
            groupingFilteredList.ValidateDelete = ValidateDeleteOperation;
        }

        /// <summary>
        /// Identifies this page by the application-wide call flow category id.
        /// </summary>
        public override Guid ID
        {
            get { return App.CallflowCategoryIdentifier; }
        }

        /// <summary>
        /// Refreshes the data of the page
        /// </summary>
        public override void LoadState()
        {
            // A fresh collection is assigned on every load, before the base load runs.
            m_collection = new CallflowCollection();
            base.LoadState();

            // Queue, popout and survey are always hidden. Game is also hidden without the Elderix
            // CC license, and a standalone IVR license hides four more types. For example, a
            // standalone license without CC hides 8 types.
            List<WorkflowType> hideWorkflowTypes = new List<WorkflowType>
            {
                WorkflowType.Queue, 
                WorkflowType.popout,
                WorkflowType.survey
            };

            var licType = ActivityDefinitionHelper.GetLicenseType(App.LicenseInfo);
            if (!App.LicenseInfo.IsLicensedForElderixCC)
            {
                hideWorkflowTypes.AddRange(new List<WorkflowType> { WorkflowType.game });
            }

            // The license type is a flags value, so Standalone may be set together with other
            // flags.
            if (licType.HasFlag(IvrLicenseType.Standalone))
            {
                hideWorkflowTypes.AddRange(new List<WorkflowType> { WorkflowType.EMail, WorkflowType.chat, WorkflowType.Outbound, WorkflowType.agentless });
            }

            HideWorkflowTypes(hideWorkflowTypes);
        }

        /// <summary>
        /// Resets with a new empty collection, as LoadState does.
        /// </summary>
        public override void ResetState()
        {
            m_collection = new CallflowCollection();
            base.ResetState();
        }

        protected override void AddRowToGrid(int pos)
        {
            // The designer definition is built from the assembly that holds
            // WorkflowCategoryBasePage, and the default workflow is for the page's current
            // WorkflowType.
            var designerDefinition = new WorkflowDesignerDefinition(new List<Assembly> { typeof(WorkflowCategoryBasePage).Assembly });
            Callflow callflow = WorkflowHelper.GetDefaultWorkflow(designerDefinition, PlatformType.YSE, WorkflowType);
            callflow.Visible = true;
            // Only Outbound and inbound workflows are set to run continuously.
            if(callflow.Type == WorkflowType.Outbound || callflow.Type == WorkflowType.inbound)
            {
                callflow.ContinuouslyExecute = true;
            }

            LocalizableEnumConverter<WorkflowType> enumConverter = new LocalizableEnumConverter<WorkflowType>(jaltaRen.Configuration.BusinessObjects.Properties.Resources.ResourceManager);
            // Localizes the type name for the current UI culture. If the converter gives null, the
            // enum name is used instead.
            string convertedType = enumConverter.Convert(callflow.Type, null, Thread.CurrentThread.CurrentUICulture);

            // The name is the type, then the local time in parentheses. The time uses 12-hour hh
            // with an AM/PM tt and hyphens in place of colons.
            callflow.Name = string.Format("{0} ({1})", (convertedType ?? callflow.Type.ToString()), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));

            if (callflow.Name == null)
                callflow.Name = WorkflowType.ToString();

            // The entity must be in the data source before the base adds the grid row at pos.
            DataSourceContainer.DataSource.Add(callflow);
            base.AddRowToGrid(pos);
        }

        protected override void ImportAddRowToGrid(Stream xmlStream)
        {
            // Upgrades the imported document to the latest format using the YSE config service,
            // then turns it back into a string for storage.
            XmlDocument xmlDoc = WorkflowXmlServices.LoadFromStream(xmlStream);
            xmlDoc = WorkflowXmlServices.GetLatest(xmlDoc, new YSEXmlConfigService());
            string workflowXML = WorkflowXmlServices.GetXML(xmlDoc);

            // Only when site-based security is on and the client has an associated site is the XML
            // passed through SetSiteIdForActivities.
            if (App.UsingSiteBasedSecurity() && jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite != Guid.Empty)
            {
                workflowXML = SetSiteIdForActivities(workflowXML);
            }

            var wfBuilder = WorkflowDesignerBase.GetBuilder(workflowXML);

            var wfCanvas = wfBuilder.Implementation as WorkflowCanvasBase;
            // First check, skipped with a premium IVR license or when the canvas ID is in
            // DefaultWorkflowLicenseExceptions. Any activity for which IsLicensed is false stops
            // the import.
            if(!App.HasPremiumIvrLicense && !DefaultWorkflowProvider.DefaultWorkflowLicenseExceptions.ContainsValue(wfCanvas.ID))
            {
                var tree = new ActivityTreeNode(wfCanvas);
                IEnumerable<ActivityTreeNode> nodes = ActivityTreeNode.Find(tree, node =>
                {
                    return !IsLicensed(node);
                });

                if(nodes.Any())
                {
                    MessageBox.Show(Res.ImportWorkflowIVRLicenseRestriction_Text, Res.ImportWorkflowLicenseRestriction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Without an IVR license, any activity whose definition supports a voice workflow type
            // stops the import.
            if(!App.LicenseInfo.IsLicensedForIVR)
            {
                var tree = new ActivityTreeNode(wfCanvas);
                IEnumerable<ActivityTreeNode> nodes = ActivityTreeNode.Find(tree, node =>
                {
                    return HasActivitiesBasedOnWorkflowType(node, WorkflowTypeHelper.IsVoice);
                });

                if (nodes.Any())
                {
                    MessageBox.Show(Res.ImportWorkflowIVRLicenseRestriction_Text, Res.ImportWorkflowLicenseRestriction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            
            // Applies only when the canvas type is one WorkflowIsMCC lists. Then any activity that
            // supports a multimedia type stops the import under a missing MCC license.
            if(!App.LicenseInfo.IsLicensedForMCC && WorkflowIsMCC(wfCanvas))
            {
                var tree = new ActivityTreeNode(wfCanvas);
                IEnumerable<ActivityTreeNode> nodes = ActivityTreeNode.Find(tree, node =>
                {
                    return HasActivitiesBasedOnWorkflowType(node, WorkflowTypeHelper.IsMultimediaType);
                });

                if(nodes.Any())
                {
                    MessageBox.Show(Res.ImportWorkflowMCCRestriction_Text, Res.ImportWorkflowMCCRestriction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Reached only when every check passes. The imported call flow always goes in at grid
            // position 0.
            Callflow newEntity = Callflow.New();
            newEntity.WorkflowData = workflowXML;
            newEntity.Visible = true;
            newEntity = SetCallFlowSettings(newEntity) as Callflow;
            DataSourceContainer.DataSource.Add(newEntity);
            base.AddRowToGrid(0);
        }

        /// <summary>
        /// Activities with no registered definition, or whose definition has no
        /// DefinitionAttribute, count as licensed.
        /// </summary>
        private bool IsLicensed(ActivityTreeNode arg)
        {
            if(!ActivityDefinitionHelper.DesignerDefinition.ActivityDefinitions.ContainsKey(arg.Activity.GetType()))
            {
                return true;
            }

            IActivityDefinition activityDefinition = ActivityDefinitionHelper.DesignerDefinition.ActivityDefinitions[arg.Activity.GetType()];

            DefinitionAttribute def = activityDefinition.GetType().GetCustomAttribute<DefinitionAttribute>();
            if (def == null)
            {
                return true;
            }

            // Takes the first EnterpriseVWMLicense key. With no such key, int.MaxValue stands in,
            // so the switch falls to default and asks only for the IVR license.
            EnterpriseVWMLicense license = def.LicenseKeys.OfType<EnterpriseVWMLicense>().DefaultIfEmpty((EnterpriseVWMLicense)int.MaxValue).FirstOrDefault();
            switch (license)
            {
                case EnterpriseVWMLicense.IVRPremium:
                    return App.HasPremiumIvrLicense;

                case EnterpriseVWMLicense.IVRStandard:
                    return App.LicenseInfo.HasStandardIvrLicense;

                default:
                    return App.LicenseInfo.IsLicensedForIVR;
            }
        }

        /// <summary>
        /// True when any of the definition's SupportedWorkflowTypes satisfies workflowHelper. False
        /// when the activity has no registered definition or no DefinitionAttribute.
        /// </summary>
        private bool HasActivitiesBasedOnWorkflowType(ActivityTreeNode arg, Func<WorkflowType, bool> workflowHelper)
        {
            bool activityFound = false;
            if (!ActivityDefinitionHelper.DesignerDefinition.ActivityDefinitions.ContainsKey(arg.Activity.GetType()))
            {
                return activityFound;
            }

            IActivityDefinition activityDefinition = ActivityDefinitionHelper.DesignerDefinition.ActivityDefinitions[arg.Activity.GetType()];
            DefinitionAttribute def = activityDefinition.GetType().GetCustomAttribute<DefinitionAttribute>();

            if (def != null)
            {
                // ForEach visits every supported type and does not stop at the first match.
                def.SupportedWorkflowTypes.ToList().ForEach(x =>
                {
                    if (workflowHelper(x)) activityFound = true;
                });
            }
            return activityFound;
        }

        /// <summary>
        /// Every item must be a SelectedRecord, or the cast throws. Rows with a null Callflow are
        /// skipped. At the first row for which CanDeleteWorkflow returns true, it shows the in-use
        /// warning, refreshes and returns false. If no row matches, it returns true.
        /// </summary>
        private bool ValidateDeleteOperation(List<object> gridRowsToDelete)
        {
            foreach (SelectedRecord currentRow in gridRowsToDelete)
            {
                Callflow curCallflow = (Callflow)((Element)currentRow.Record).GetData();
                if (curCallflow == null || !CanDeleteWorkflow(curCallflow)) continue;

                var messageArgs = new MessageBoxArgs(Res.YSEWorkflowInUse, Res.YSEWorkflowInUseTitle,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                                     MessageBoxDefaultButton.Button1);
                App.DisplayMessageBox(this, messageArgs);
                Refresh();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false for non-multimedia types. For multimedia types, &amp;&amp; binds tighter
        /// than ||. So it is true when an in-queue type has any active assigned queue, or an
        /// inbound type has any non-historical media server.
        /// </summary>
        private static bool CanDeleteWorkflow(Callflow curCallflow)
        {
            if (WorkflowTypeHelper.IsMultimediaType(curCallflow.Type))
            {
                return WorkflowTypeHelper.IsInqueueType(curCallflow.Type) &&
                       curCallflow.AssignedQueues.Any(q => q.IsActive) ||
                       WorkflowTypeHelper.IsWorkflowInbound(curCallflow.Type) &&
                       curCallflow.AssignedMediaServers.Any(ms => !ms.IsHistorical);
            }

            return false;
        }
        /// <summary>
        /// Looks only at the canvas's own type, not its activities. Twenty workflow types count as
        /// MCC, and every other type returns false.
        /// </summary>
        private static bool WorkflowIsMCC(WorkflowCanvasBase wfCanvas)
        {
            switch(wfCanvas.Type)
            {
                case WorkflowType.web_callback:
                case WorkflowType.social:
                case WorkflowType.click_to_chat:
                case WorkflowType.shared_queue:
                case WorkflowType.widget:
                case WorkflowType.global_callback:
                case WorkflowType.eservice:
                case WorkflowType.callback:
                case WorkflowType.qwidget:
                case WorkflowType.consultative:
                case WorkflowType.sms:
                case WorkflowType.qcallback:
                case WorkflowType.click_to_call:
                case WorkflowType.outpulse:
                case WorkflowType.SERVICE:
                case WorkflowType.queueonly:
                case WorkflowType.open_media:
                case WorkflowType.messaging:
                case WorkflowType.web_chat:
                case WorkflowType.ticket:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Layout stays suspended until every control is set up, and the child
        /// panel is moved to the front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallflowCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = Res.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = Res.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = (Image)resources.GetObject("kryptonHeader.Values.Image");
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = true;
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.IsSupportedQuickSetUp = false;
            this.groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            // 
            // CallflowCategoryPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "CallflowCategoryPage";
            this.UsePagingControl = true;
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Split page with the call flow grid in the left panel and a CallflowPage for properties in
    /// the right panel.
    /// </summary>
    public class CallflowCategorySplitLayoutPage : WorkflowCategorySplitLayoutBasePage
    {
        private System.ComponentModel.IContainer components;
        private CallflowCategoryPage callflowCategoryPage;
        private CallflowPage callflowPropertiesPage;

        /// <summary>
        /// The base page reaches the grid through this property.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get { return callflowCategoryPage; }
        }

        public CallflowCategorySplitLayoutPage()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            // Binding stays suspended during the whole load. The grid gets this page's
            // DataSourceContainer before its own LoadState, so both pages work on one data source,
            // and the grid loads before the base does.
            BindingSuspended = true;
            callflowCategoryPage.DataSourceContainer = DataSourceContainer;
            callflowCategoryPage.LoadState();
            base.LoadState();
            BindingSuspended = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both child pages are created before they are added to the split panels. The grid's
        /// standard columns come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallflowCategorySplitLayoutPage));
            this.callflowCategoryPage = new CallflowCategoryPage();
            this.callflowPropertiesPage = new CallflowPage();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.callflowCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.callflowPropertiesPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // callflowCategoryPage
            // 
            resources.ApplyResources(this.callflowCategoryPage, "callflowCategoryPage");
            this.callflowCategoryPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.callflowCategoryPage.BackColor = Color.White;
            this.callflowCategoryPage.BorderStyle = BorderStyle.FixedSingle;
            this.callflowCategoryPage.FillLastColumn = true;
            this.callflowCategoryPage.HeaderVisible = false;
            this.callflowCategoryPage.MinimumSize = new Size(2, 2);
            this.callflowCategoryPage.Name = "callflowCategoryPage";
            this.callflowCategoryPage.StandardColumns = (List<string>)resources.GetObject("callflowCategoryPage.StandardColumns");
            // 
            // callflowPropertiesPage
            // 
            resources.ApplyResources(this.callflowPropertiesPage, "callflowPropertiesPage");
            this.callflowPropertiesPage.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.callflowPropertiesPage.BackColor = Color.White;
            this.callflowPropertiesPage.BorderStyle = BorderStyle.FixedSingle;
            this.callflowPropertiesPage.GradientEndColor = SystemColors.ControlLight;
            this.callflowPropertiesPage.GradientStartColor = Color.White;
            this.callflowPropertiesPage.MinimumSize = new Size(2, 2);
            this.callflowPropertiesPage.Name = "callflowPropertiesPage";
            // 
            // CallflowCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "CallflowCategorySplitLayoutPage";
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
