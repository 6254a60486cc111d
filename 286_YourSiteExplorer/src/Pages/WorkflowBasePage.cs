using System;
using YourSiteExplorer.ObjectModel.Types;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.ObjectModel;
using System.Linq;
using YourSiteExplorer.Utils;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using System.Windows.Forms.Integration;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	/// <summary>
	/// Workflow page base page used for workflows page
	/// </summary>
	public class WorkflowBasePage : DataPageBase
	{
        #region Constants

        #endregion

        #region Enumerations

        #endregion

        #region Delegates

        #endregion

        #region Events

        #endregion

        #region Fields
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Protected members to keep other pages aware of any workflow errors or warnings.
		/// </summary>
		protected bool WorkflowHasErrors = false;
		protected bool WorkflowHasWarnings = false;
        #endregion
		#region Construction/Destruction
		/// <summary>
		/// Construction
		/// </summary>
		public WorkflowBasePage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Event Handling
       
        /// <summary>
        /// Event notification when the workflow manager validation has changed.
        /// Catch this event to handle displaying any error or warning messages in the
        /// proper location.
        /// </summary>
        protected virtual void WorkflowManager_ValidationChanged(object sender, WorkflowValidationChangedArgs e)
        {
            // The designer activites could validate because it's opened and we're not interested in that validation change notification
            // with respect to this page's menu state.
            if (App.WorkflowManager.ActiveDataSource == this.DataSource)
            {
                // The flags are updated only for the workflow this page shows, so other pages can
                // read its error state.
                WorkflowHasErrors = e.HasErrors;
                WorkflowHasWarnings = e.HasWarnings;
            }        
        }

        /// <summary>
        /// Event notification when the workflow manager model has changed.
        /// </summary>
        protected virtual void WorkflowManager_ModelChanged(object sender, WorkflowModelChangedArgs e)
        {
        }

        /// <summary>
        /// This event handler is concerned with the updating of the workflow page's component's data related to the
        /// selected context.
        /// This method does not update the PropertyGrid.  This method examines the selected node and checks to
        /// see if the page that is being shown on the clientpanel of the containing form is taking advantage of
        /// the larger GroupingFilteredList.  If it is then the GroupingFilteredList.Grid.Binding must be updated.
        /// If the page is not using the grouping filtered list then the grid won't be loaded for that object the
        /// first time the property page is shown.
        /// </summary>
        protected virtual void App_SelectionChanged(object sender, EventArgs e)
        {
            if (App.ActiveTab != null)
            {
                // Determine if the Property Page of a Category Split Layout Page is active or this page is active
                // If this page is active then we can update.
                // Otherwise check to see if the property page is active in a Category Split Layout page.
                if (App.ActiveTab.Page == this ||
                   (App.ActiveTab.Page is WorkflowCategorySplitLayoutBasePage && 
                   (App.ActiveTab.Page as WorkflowCategorySplitLayoutBasePage).PropertyPage == this ))
                {
                    // The workflow manager is loaded only when the active tab's container actually
                    // holds this workflow. Otherwise a page that is not showing it could take over
                    // the designer.
                    if (App.ActiveTab.BusinessObjectContainer.DataSource.Contains(this.DataSource))
                    {
                        // GetDesignSurfaceHost throws in this base class, so any page that is
                        // selected must override it.
                        App.WorkflowManager.Load(DataSource, DataSource.Type, GetPlatformType(), GetMediaServer(), App.VwmPortCallflowDeviceReadOnlyEnabled, GetDesignSurfaceHost());
                    }
                }
            }           
        }
        protected virtual IMediaServer GetMediaServer()
        {
            // By default no media server is passed to the workflow manager. Derived pages can
            // override this.
            return null;
        }

        protected virtual PlatformType GetPlatformType()
        {
            
            // The media type of the workflow is checked before licensing, so chat, email, SMS and
            // open media workflows keep their own platform whatever licenses exist.
            if (WorkflowTypeHelper.IsChatType(this.DataSource.Type))
            {
                return PlatformType.Chat;
            }
            else if (WorkflowTypeHelper.IsEmailType(this.DataSource.Type))
            {
                return PlatformType.Email;
            }
            else if (WorkflowTypeHelper.IsSMSType(this.DataSource.Type))
            {
                return PlatformType.SMS;
            }
            else if (WorkflowTypeHelper.IsOpenMediaType(this.DataSource.Type))
            {
                return PlatformType.OpenMedia;
            }
            else if (App.LicenseInfo.IsLicensedForSIPCC)
            {
                return PlatformType.Xms;
            }
            else if (App.LicenseInfo.IsLicensedForElderixCC)
            {
                return PlatformType.Vwm;
            }
            else
            {
                // With no matching type and no matching license, the platform is None.
                return PlatformType.None;
            }
        }

        protected PlatformType GetPlatformType(MediaServerBase server)
        {
            PlatformType platformType = WorkflowHelper.GetPlatformType(server);
            return platformType;
        }

        /// <summary>
        /// Virtual method to allow derived class to specify a designer host wrapper to hold
        /// including a read only version.
        /// </summary>
        /// <returns></returns>
        protected virtual ElementHost GetDesignSurfaceHost()
        {
            // Derived pages must supply the host. App_SelectionChanged calls this whenever the
            // page becomes active.
            throw new NotImplementedException("This method should load the given WorkflowDesignSurface instance into this Host Control");
        }

        /// <summary>
        /// Event handler to receive notification that the remote file sync status has been updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_RemoteFileSyncUpdated(object sender, FileSyncStatusEventArgs e)
        {
            // A null first argument and the event ID are passed to the header update.
            UpdateFileSyncStatusHeader(null, e.ID);
        }
        /// <summary>
        /// Convenience property to get/set the data source.
        /// </summary>
        public IWorkflowEntity DataSource
        {
            get
            {
                return base.DataSource as IWorkflowEntity;
            }
        }
		#endregion

        #region Public 
		/// <summary>
		/// LoadState overriden so that we can just update the file sync status
		/// </summary>
		public override void LoadState()
		{
			base.LoadState();

			// Forces a file sync status refresh on every load, using an empty event args.
			this.App_RemoteFileSyncUpdated(this, new FileSyncStatusEventArgs());
		}

		#endregion 

		#region IPage Overridden Methods

		/// <summary>
		/// Overridden handle hotkey implementation
		/// </summary>
		public override void handleHotKey_Pressed(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Implement the keyhook eventing here.
		/// </summary>
		protected override void hookEvents()
		{
            App.SelectionChanged += App_SelectionChanged;
            App.WorkflowManager.ModelChanged += WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged += WorkflowManager_ValidationChanged;
            App.RemoteFileSyncUpdated += App_RemoteFileSyncUpdated;
			base.hookEvents();
		}

		/// <summary>
		/// Unhook keyhook events here.
		/// </summary>
		protected override void unhookEvents()
		{
            App.SelectionChanged -= App_SelectionChanged;
            App.WorkflowManager.ModelChanged -= WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged -= WorkflowManager_ValidationChanged;
            App.RemoteFileSyncUpdated -= App_RemoteFileSyncUpdated;
            base.unhookEvents();
		}
		/// <summary>
		/// OnDataSourceChanged handler that detects whether or not the data source is dirty.  
		/// If it is then he workflow page will propigate the pageisdirty message to the containing
		/// Category Parent Page so that the category knows that it's data source is now dirty.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnDataSourceChanged(Object sender, ContainerDataSourceChangedEventArgs e)
		{
			base.OnDataSourceChanged(sender, e);
			// The dirty flag is copied from the workflow after the base handler has run.
			PageIsDirty = this.DataSource.IsDirty;

            // update the dirty state of all the open call pages' Grouping filtered lists so that
            // workflows appear with * adjacent to their name in call page grids

            Category category;
            category = App.GetCategoryForContainer(DataSourceContainer);
            if (category != null)
            {
                List<Tab> tabList = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);
                if (tabList != null)
                {
                    DataSplitLayoutPageBase page;
                    foreach (Tab tab in tabList)
                    {
                        page = tab.Page as DataSplitLayoutPageBase;
                        if (page != null && page.CategoryPage != null)
                        {
                            // The flag is only ever raised on the split layout page, never
                            // cleared. Clearing is left to the save or reset path.
                            if (this.PageIsDirty && !page.PageIsDirty)
                            {
                                page.PageIsDirty = true;
                            }
                            // The grid is refreshed so a dirty workflow shows the * next to its
                            // name.
                            page.CategoryPage.GroupingFilteredList.Grid.Refresh();
                        }
                    }
                }
            }
        }
		/// <summary>
		/// Overrode Broken Rules dialog methods.
		/// </summary>
		protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
		{
			// Check to see if the workflow we are about to save has a broken rule set.
			// Also determine if the selection we are about to save is the one we are displaying
			// in this page.
            if (e.BeforeSaveResponse.BusinessObjectContainer.DataSource.Contains(this.DataSource) &&
                App.WorkflowManager.IsActive(this.DataSource))
			{
				// engage validation since it might actually have an error.
                System.Activities.Validation.ValidationResults workflowValidationResult = App.WorkflowManager.Validate(App.WorkflowManager.ExportWorkflow());
                // If validation results in an error and the validation rule is enabled, cancel the save
                if (DataSource.EnableValidationRule && workflowValidationResult.Errors.Count > 0)
                {
                    // The save is cancelled only when the rule is enabled. Warnings alone never
                    // block a save.
                    e.Cancel = true;
                    // The ID of the workflow with errors is reported back, so the caller can point
                    // to it.
                    e.BeforeSaveResponse.BrokenEntity = DataSource.ID;                    
                }
			}

			// Call the base since we have not cancelled
			base.App_BeforeSave(sender, e);
		}

		/// <summary>
		/// Override of the broken rule dialog population; returns the broken rules of the base page.
		/// </summary>
		protected override IEnumerable<BrokenRulesInfo> BrokenRulesDialog_PopulateGrid()
		{
			IEnumerable<BrokenRulesInfo> brokenRuleInfo = base.BrokenRulesDialog_PopulateGrid();

            return brokenRuleInfo;
		}

		/// <summary>
		/// When we clean up we need to unhook the model and clear the state of the workflow manager.
		/// </summary>
		protected override void cleanupBeforeDispose()
		{
			// RemoteFileSyncUpdated is not detached here; it is detached only in unhookEvents.
			App.WorkflowManager.ModelChanged -= WorkflowManager_ModelChanged;
			App.WorkflowManager.ValidationChanged -= WorkflowManager_ValidationChanged;
			App.SelectionChanged -= App_SelectionChanged;
			// The shared workflow manager is cleared only when it holds this page's workflow, so
			// the designer of another page is left alone.
			if (App.WorkflowManager.IsActive(DataSource))
			{
				// Clear will Dispose of the WorkflowDesignSurface which will reload the
				// WorkflowManager with a new WorkflowDesignerSurface, do not Save in the Dispose.
				App.WorkflowManager.Clear();
			}
			base.cleanupBeforeDispose();
		}

		/// <summary>
		/// Overrides the ValidationErrornotify event, which will update the
		/// (1) information bar, and (2) the grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ActiveEntity_ValidationErrorNotify(Object sender, ValidationErrorEventArgs e)
		{
			// update the information bar;
			UpdateInformationBar(e.Rule);

			// Only the extended layout has a category grid next to the page, so only then is the
			// rule also pushed to that grid.
			if (App.Options.DisplayLayout == DisplayLayout.Extended)
			{
				Tab tab = App.Tabs.FindTabForPage(this);
				if (tab != null)
				{
					DataSplitLayoutPageBase layoutPage = tab.Page as DataSplitLayoutPageBase;
					if (layoutPage != null && layoutPage.CategoryPage != null)
					{
						layoutPage.CategoryPage.SetInformationGridUpdate(e.Rule);
					}
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkflowBasePage));
			this.chkPublish = new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			this.SuspendLayout();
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
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
			this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			// 
			// informationBarControl
			// 
			resources.ApplyResources(this.informationBarControl, "informationBarControl");
			this.informationBarControl.FixItVisible = true;
			this.informationBarControl.TabStop = false;
			// 
			// panelContentContainer
			//
            this.panelContentContainer.Controls.Add(this.chkPublish);
            this.panelContentContainer.Controls.Add(this.txtName);
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			// 
			// panelBaseHeader
			// 
			resources.ApplyResources(panelBaseHeader, "panelBaseHeader");
			this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
			this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
			//
			// chkPublish
			//
			resources.ApplyResources(this.chkPublish, "chkPublish");
			this.chkPublish.Name = "chkPublish";
			this.chkPublish.Tag = "Publish";
			this.chkPublish.UseVisualStyleBackColor = true;
			//
			// txtName
			//
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			this.txtName.Tag = "Name";
			// 
			// WorkflowBasePage
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WorkflowBasePage";
			this.ShowInformationBar = false;
			this.panelContentContainer.ResumeLayout(false);
			this.panelContentContainer.PerformLayout();
			this.panelBaseHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion

        #region Fields

        #endregion

        #region Controls

        private System.Windows.Forms.CheckBox chkPublish;
        private System.Windows.Forms.TextBox txtName;

        #endregion
    }
}
