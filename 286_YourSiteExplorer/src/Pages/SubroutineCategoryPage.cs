/*
 * Manages the list of subroutine workflows shown in a paged grid: it creates new ones, imports
 * them from XML and opens selected ones. LoadState and ResetState each swap in a fresh
 * SubroutineCollection before the base call, and LoadState then hides the workflow types the
 * current licenses do not cover. New and imported subroutines are added to the shared data
 * container first, and the base AddRowToGrid runs after that. Imports pass through IsLicensed,
 * which maps each activity's declared license key to a license check. Without a premium license,
 * an import is refused with a warning when any activity fails that check.
 */
using jaltaRen.CustomControls.Types;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using jaltaRen.Xml.Utilities.Workflow;
using Syncfusion.Grouping;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Workflow.Definitions;
using YourSiteExplorer.Workflow;
using YourSiteExplorer.Pages;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using YourSiteExplorer.ObjectModel.Types;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Activities.Base;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class SubroutineCategoryPage : WorkflowCategoryBasePage
    {
        #region Private Data

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        public SubroutineCategoryPage()
          : base()
        {
            InitializeComponent();

            //////////////////////////////////////////////////
            // Enable paging control.
            UsePagingControl = true;
        }

        #endregion

        #region Properties

        public override Guid ID
        {
            // Every instance returns the same fixed category identifier from App.
            get { return App.SubroutineCategoryIdentifier; }
        }

        #endregion

        #region Methods

        public override void LoadState()
        {
            // The collection is replaced before the base load runs, so each load starts from a new
            // SubroutineCollection.
            m_collection = new SubroutineCollection();
            base.LoadState();
            List<WorkflowType> exceptionType = new List<WorkflowType>();
            IvrLicenseType ivrLicenseType = ActivityDefinitionHelper.GetLicenseType(App.LicenseInfo);
            // Without the ElderixCC license, both wait-for-event types are hidden.
            if (!App.LicenseInfo.IsLicensedForElderixCC)
            {
                exceptionType.AddRange(new List<WorkflowType>
                {
                    WorkflowType.Digital_Network_Wait_For_Event,
                    WorkflowType.Internet_Wait_For_Event
                });
            }
            // HasFlag is true when Standalone is set, alone or with other flags; when both
            // conditions hold, six types are hidden.
            if (ivrLicenseType.HasFlag(IvrLicenseType.Standalone))
            {
                exceptionType.AddRange(new List<WorkflowType>
                {
                    WorkflowType.Change_Profile,
                    WorkflowType.Wait_For_Elderix_Standard_Event,
                    WorkflowType.Periodic_Wait_For_Elderix_Standard_Event,
                    WorkflowType.Wait_For_VWM_Standalone_Event
                });
            }
            // Called even when no condition applied, in which case the list is empty.
            HideWorkflowTypes(exceptionType);
        }

        public override void ResetState()
        {
            base.m_collection = new SubroutineCollection();
            base.ResetState();
        }

        #endregion

        #region Private Methods

        protected override void AddRowToGrid(int pos)
        {
            //////////////////////////////////////////////
            // Generate new Subroutine object.
            Subroutine workflow = Subroutine.New();
            // The type comes from the page's current WorkflowType property.
            workflow.Visible = true;
            workflow.Type = WorkflowType;

            LocalizableEnumConverter<WorkflowType> converter = new LocalizableEnumConverter<WorkflowType>(jaltaRen.Configuration.BusinessObjects.Properties.Resources.ResourceManager);
            // The converter looks the enum value up in the business objects resource manager for
            // the current UI culture; a null result falls back to the enum's own name below.
            var LocalizedName = converter.Convert(workflow.Type, null, System.Threading.Thread.CurrentThread.CurrentUICulture);

            // The suffix uses a 12-hour clock (hh) with an AM/PM designator (tt) and hyphens in
            // place of colons, so two subroutines of the same type created in the same second get
            // identical names.
            workflow.Name = String.Format("{0} ({1})", LocalizedName ?? workflow.Type.ToString(), DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss tt"));

            if (workflow.Name == null)
            {
                workflow.Name = WorkflowType.ToString();
            }
            // The entity is added before the base call so that the refreshed grid includes it.
            DataSourceContainer.DataSource.Add(workflow);

            //////////////////////////////////////////////////
            // Add the entity. Refreshing the grid.
            base.AddRowToGrid(pos);
        }

        protected override void ImportAddRowToGrid(Stream xmlStream)
        {
            XmlDocument document = WorkflowXmlServices.LoadFromStream(xmlStream);
            // The loaded document is passed through GetLatest with a YSEXmlConfigService context
            // and then serialized back to text, which the later steps work on.
            document = WorkflowXmlServices.GetLatest(document, new IXmlContextService[]
            {
                new YSEXmlConfigService()
            });

            String xmlText = WorkflowXmlServices.GetXML(document);

            // Site IDs are stamped only when site-based security is on and the client has an
            // associated site, meaning a non-empty Guid.
            if (App.UsingSiteBasedSecurity() &&
                ClientContext.AssociatedSite != Guid.Empty)
            {
                xmlText = this.SetSiteIdForActivities(xmlText);
            }

            //////////////////////////////////////////////
            // If there is no premium license or any exception cases, Checking for Premium activity.
            if (!App.HasPremiumIvrLicense)
            {
                    //XML check for premium (ICQ) features.
                    System.Activities.ActivityBuilder builder = WorkflowDesignerBase.GetBuilder(xmlText);
                    WorkflowCanvasBase workflowActivity = builder.Implementation as WorkflowCanvasBase;
                    // Workflows whose canvas ID is listed in DefaultWorkflowLicenseExceptions skip
                    // the activity check.
                    if (!DefaultWorkflowProvider.DefaultWorkflowLicenseExceptions.ContainsValue(workflowActivity.ID))
                    {
                        ActivityTreeNode node = new ActivityTreeNode(workflowActivity);
                        // The predicate selects every activity node that IsLicensed rejects.
                        IEnumerable<ActivityTreeNode> activities = ActivityTreeNode.Find(node, arg =>
                        {
                            return !IsLicensed(arg);
                        });
                        if (activities.Any())
                        {
                            // A single unlicensed activity is enough: the user is warned and
                            // nothing is added to the container.
                            MessageBox.Show(Properties.Resources.ImportWorkflowIVRLicenseRestriction_Text, Properties.Resources.ImportWorkflowLicenseRestriction_Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                //////////////////////////////////////////////
                // Generate new business object container.
                Subroutine entity = Subroutine.New();
                // WorkflowData receives the processed text, with site IDs already set where that
                // applied.
                entity.WorkflowData = xmlText;

                // Set some defaults.
                entity = this.SetCallFlowSettings(entity) as Subroutine;

            //////////////////////////////////////////////
            // Add the call flow to the list and create new container.
            DataSourceContainer.DataSource.Add(entity);
            //////////////////////////////////////////////
            // Add the opened container to the App collection.
            base.AddRowToGrid(0);
        }

        /// <summary>
        /// Activity types without a designer definition, and definitions without a
        /// DefinitionAttribute, count as licensed; otherwise the first EnterpriseVWMLicense in the
        /// attribute's LicenseKeys decides which license flag applies.
        /// </summary>
        private bool IsLicensed(ActivityTreeNode arg)
        {
            //If there is no specific activity do not check for the license. 
            if(!ActivityDefinitionHelper.DesignerDefinition.ActivityDefinitions.ContainsKey(arg.Activity.GetType()))
            {
                return true;
            }
            IActivityDefinition activity = ActivityDefinitionHelper.DesignerDefinition.ActivityDefinitions[arg.Activity.GetType()];
            DefinitionAttribute definitionAttribute = activity.GetType().GetCustomAttribute<DefinitionAttribute>();
            if (definitionAttribute != null)
            {
                // Casting to the nullable type makes an absent key give null, which falls to the
                // default branch, instead of the enum's zero value; for example, a definition
                // listing only PremiumIVR is licensed only when App.HasPremiumIvrLicense is true.
                var requiredLicense = definitionAttribute.LicenseKeys.OfType<EnterpriseVWMLicense>().Select(license => (EnterpriseVWMLicense?)license).FirstOrDefault();
                switch (requiredLicense)
                {
                    case EnterpriseVWMLicense.None:
                        return App.LicenseInfo.HasStandardIvrLicense;

                    case EnterpriseVWMLicense.PremiumIVR:
                        return App.HasPremiumIvrLicense;

                    // Covers both a missing key and any value other than None and PremiumIVR.
                    default:
                        return App.LicenseInfo.IsLicensedForIVR;
                }
            }
            else
            {
                return true;
            }
        }


        protected override void groupingFilteredList_EditRow(object sender, EditRowEventArgs e)
        {
            this.OpenWorkflowInNewWindow();
        }

        private void OpenWorkflowInNewWindow()
        {
            // Each selected row is looked up by its ID column, and a workflow is shown only if its
            // container is already registered in App.BusinessObjectContainers; for the other rows
            // nothing happens.
            foreach (SelectedRecord selectedRecord in this.groupingFilteredList.Grid.Table.SelectedRecords)
            {
                Subroutine workflow = Subroutine.GetByID((Guid)selectedRecord.Record.GetValue("ID"));

                BusinessObjectContainer openedContainer = App.BusinessObjectContainers.FindByID(workflow.ID) as BusinessObjectContainer;
                if (openedContainer != null)
                {
                    openedContainer.Show();
                }
            }
        }
        #endregion

        #region Dispose, Designer and Private Methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubroutineCategoryPage));
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVerticalBottomLeft;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderVisible = true;
            this.Name = "SubroutineCategoryPage";
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
