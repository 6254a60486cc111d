/*
 * Provides the Windows Forms editor page for one Prompt record. It binds the name, description,
 * category and language controls and five dual-grid membership controls to the Prompt taken from
 * the base DataSource, and it lists the callflows and subroutines that use the prompt. LoadState
 * runs its setup in a fixed order while binding is suspended: it registers the bound controls,
 * fills the category and language lists, creates the membership controls, caches the lookup
 * collections, builds the usage tree and loads data. Only then does it call base.LoadState,
 * default the category, refresh file sync status and apply site security. Save and VWM access
 * flags toggle the controls inside each tab, while site-based security toggles whole tab pages.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using DataFormats = System.Windows.DataFormats;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
	public partial class PromptPage : DataPageBase
	{
		private readonly Stopwatch mSaveStopWatch = new Stopwatch();
		private bool mApplyCopy;
		private CallVariableCollection mCallVariableCollection;
		private List<IWorkflowEntity> mWorkflowsPromptList = new List<IWorkflowEntity>();
		private bool mFirstChangeRequest = true;
		private IDictionary<eQueueStatType, string> mListQueueStats;
		private IEntityMembership mMembershipEntity;
		/// <summary>
		/// Turns the Languages enum into localized Key/Value pairs, which LoadState uses to fill
		/// the language combo for the current UI culture.
		/// </summary>
		private LocalizableEnumConverter<Languages> mLECLanguages = new LocalizableEnumConverter<Languages>(jaltaRen.Framework.Common.Properties.Resources.ResourceManager);
		/// <summary>
		/// These three lookup collections and the call variable collection are null until LoadState
		/// copies them from LookUpManager.
		/// </summary>
		private PromptCustomRecordingCollection mPromptCustomRecordingCollection;
		private PromptSystemRecordingCollection mPromptSystemRecordingCollection;
		private PromptTextCollection mPromptTextCollection;

		private IContainer components;
		private TabControlAdv tabControlPrompt;
		private ComboBox cmbCategory;
		private Label lblCategory;
		private Label lblDescription;
		private TextBox txtDescription;
		private Label lblName;
		private TextBox txtName;
		private TabPageAdv tabPageSystemPrompt;
		private TabPageAdv tabPageCustomPrompt;
		private TabPageAdv tabPageQueueStats;
		private DualGridMembershipControl dualGridMembershipControlSystemPrompt;
		private DualGridMembershipControl dualGridMembershipControlCustomPrompt;
		private DualGridMembershipControl dualGridMembershipControlQueuestats;
		private ComboBox cmbLanguage;
		private Label lblLanguage;
		private Panel pnlAddOptions;
		private MenuStrip mnuAdd;
		private ToolStripMenuItem tsAddNewWaveFile;
		private ToolStripMenuItem tsExistingAudio;
		private OpenFileDialog openFileDialog;
		private TabPageAdv tabPageCallflowPrompts;
		private TreeViewAdv tvdPromptInCallflows;
		private ImageList imageList1;
		private TabPageAdv tabPageVariablePrompt;
		private DualGridMembershipControl dualGridMembershipControlVariablePrompt;
		private TabPageAdv tabPageGeneral;
		private TableLayoutPanel tableLayoutPanel1;
		private TabPageAdv tabPageText;
		private DualGridMembershipControl dualGridMembershipControlText;
		private Panel pnlAddTextOptions;
		private MenuStrip mnuAddText;
		private ToolStripMenuItem tsmAddFile;
		private ToolStripMenuItem tsmText;
		
		public PromptPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Yields null when the base source is not a Prompt, but LoadState and
		/// SetupControlsForSiteBasedSecurity dereference it without a check, so a Prompt must be
		/// assigned before either runs.
		/// </summary>
		public Prompt DataSource
		{
			get => base.DataSource as Prompt;
		}

		public override DisplayLayout PageLayout
		{
			get => DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
		}
		
		public override void LoadState()
		{
			using (new DebugStopWatch("Loading Prompt page took", Level.Debug))
			{
				// Binding stays suspended while the controls are registered and the data is
				// loaded, so the setup steps do not push values back to the prompt.
				BindingSuspended = true;
				AddBoundControl(new BindingInfo(txtName, "Name", false, true, lblName));
				AddBoundControl(new BindingInfo(txtDescription, "Description", false, true, lblDescription));
				AddBoundControl(new BindingInfo(dualGridMembershipControlCustomPrompt, false, true, false, tabControlPrompt));
				AddBoundControl(new BindingInfo(dualGridMembershipControlSystemPrompt, false, true, false, tabControlPrompt));
				AddBoundControl(new BindingInfo(dualGridMembershipControlQueuestats, false, true, false, tabControlPrompt));
				AddBoundControl(new BindingInfo(dualGridMembershipControlVariablePrompt, false, true, false, tabControlPrompt));
				AddBoundControl(new BindingInfo(dualGridMembershipControlText, false, true, false, tabControlPrompt));
				// The Text (SSML) tab is shown only when the license includes TTS.
				tabPageText.TabVisible = App.LicenseInfo.IsLicensedForTTS;

				Prompt customCategory = null;
				var categories = PromptCollection.GetAllUniqueCategories();
				// The loop runs over a ToArray snapshot so that categories.Remove does not change
				// the collection being enumerated. The System Text category is dropped unless this
				// prompt already belongs to it, so a custom prompt cannot be moved into it while a
				// system-text prompt keeps its own value.
				foreach (var category in categories.ToArray())
				{
					if (category.Category == Resources.SystemText && DataSource.Category != Resources.SystemText)
					{
						categories.Remove(category);
					}
					if (category.Category == Resources.Custom)
					{
						customCategory = category;
					}
				}
				// Guarantees that a Custom choice exists by adding a new Prompt that carries only
				// the category string, which serves as a list entry.
				if (customCategory == null)
				{
					customCategory = Prompt.New();
					customCategory.Category = Resources.Custom;
					categories.Add(customCategory);
				}

				// Display and value both use the Category string, so the binding at the next step
				// matches Prompt.Category to a list entry by text.
				cmbCategory.DisplayMember = "Category";
				cmbCategory.ValueMember = "Category";
				cmbCategory.DataSource = categories;
				AddBoundControl(new BindingInfo(cmbCategory, "Category"));
				var langs = mLECLanguages.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
				cmbLanguage.DisplayMember = "Value";
				cmbLanguage.ValueMember = "Key";
				cmbLanguage.DataSource = langs;
				// The default language comes from the first site, if one exists, by matching the
				// site's LanguageRefId to a lookup Key. With no sites, the combo keeps its own
				// default.
				var site = LookUpManager.Sites.FirstOrDefault();
				if (site != null)
				{
					cmbLanguage.SelectedItem = langs.FirstOrDefault(k => k.Key == site.LanguageRefId);
				}

				createSystemPromptMembershipControl();
				createCustomPromptMembershipControl();
				createQueuePromptMembershipControl();
				createVariablePromptMembershipControl();
				createTextPromptMembershipControl();
				createSelectedPromptMembershipControl();

				// The lookup collections are cached after the membership controls are created and
				// before LoadData and InitializateMembershipControls, which come later in this
				// method.
				mPromptCustomRecordingCollection = LookUpManager.PromptCustomRecording;
				mPromptSystemRecordingCollection = LookUpManager.PromptSystemRecording;
				mPromptTextCollection = LookUpManager.PromptText;
				mCallVariableCollection = LookUpManager.CallVariableAll;

				LoadPromptCallflowTree();
				LoadData();
				InitializateMembershipControls();
				ResetRequestChange();
				GridMembers_UpdatePlayButtonStatus();
				dualGridMembershipControlText.LeftGridHeaderText = Resources.AllSSMLFiles;
				dualGridMembershipControlSystemPrompt.LeftGridHeaderText = Resources.AllSystemWaveFiles;
				dualGridMembershipControlCustomPrompt.LeftGridHeaderText = Resources.AllCustomWaveFiles;
				dualGridMembershipControlQueuestats.LeftGridHeaderText = Resources.AllQueueStats;
				dualGridMembershipControlVariablePrompt.LeftGridHeaderText = Resources.AllVariables;
				base.LoadState();
				// After base.LoadState, a SelectedIndex of -1 means the prompt's category matched
				// no list entry, for example an empty category. In that case the Custom entry is
				// selected.
				if (cmbCategory.SelectedIndex < 0)
				{
					cmbCategory.SelectedItem = customCategory;
				}
				// File sync status is refreshed only when remote IVR servers exist, by calling the
				// sync handler directly with empty event arguments.
				if (App.RemoteIvrServers.Count() > 0)
				{
					App_RemoteFileSyncUpdated(this, new FileSyncStatusEventArgs());
					UpdateFileSyncHeaderStatus();
				}
				SetupControlsForSiteBasedSecurity();
			}
		}

        private void SaveButtonEnabledChanged(object sender, EventArgs e)
        {
			// The controls in every tab are disabled when saving is off or when either VWM
			// read-only or no-access flag is set. Otherwise all of them are enabled again.
			if (!App.SaveButtonEnabled || App.VwmPromptDeviceReadOnlyEnabled || App.VwmPromptDeviceNoAccessEnabled)
            {
				DisableTabControls(tabPageGeneral);
				DisableTabControls(tabPageCallflowPrompts);
				DisableTabControls(tabPageCustomPrompt);
				DisableTabControls(tabPageQueueStats);
				DisableTabControls(tabPageSystemPrompt);
				DisableTabControls(tabPageText);
				DisableTabControls(tabPageVariablePrompt);
			}
			else
            {
				EnableTabControls(tabPageGeneral);
				EnableTabControls(tabPageCallflowPrompts);
				EnableTabControls(tabPageCustomPrompt);
				EnableTabControls(tabPageQueueStats);
				EnableTabControls(tabPageSystemPrompt);
				EnableTabControls(tabPageText);
				EnableTabControls(tabPageVariablePrompt);
			}
        }

		/// <summary>
		/// Touches only the direct children of the tab, so nested controls follow their parent's
		/// Enabled state.
		/// </summary>
		private void DisableTabControls(TabPageAdv tab)
        {
			foreach (Control control in tab.Controls)
			{
				control.Enabled = false;
			}
		}

		private void EnableTabControls(TabPageAdv tab)
		{
			foreach (Control control in tab.Controls)
			{
				control.Enabled = true;
			}
		}

		private void SetupControlsForSiteBasedSecurity()
		{
			// Applies only under site-based security. A user who is not an enterprise admin gets
			// read-only pages for a prompt shared between sites, and anyone else gets enabled
			// pages. Without site security, the pages are left as they are.
			if (App.UsingSiteBasedSecurity())
			{
				if (!App.UserIsEnterpriseAdmin() && DataSource.IsSharedBetweenSites())
				{
					SetPageEnabled(false);
				}
				else
				{
					SetPageEnabled(true);
				}

			}
		}

		private void SetPageEnabled(bool b)
		{
			// Sets Enabled on whole tab pages, unlike DisableTabControls and EnableTabControls,
			// which set it on each child control.
			foreach (TabPageAdv page in tabControlPrompt.TabPages)
				page.Enabled = b;
		}
		
		private void LoadPromptCallflowTree()
		{
			tvdPromptInCallflows.Nodes.Clear();
			// The workflow list is fetched again from the prompt on every call, and the tree is
			// cleared first so that nodes do not pile up.
			mWorkflowsPromptList = DataSource.GetWorkflowPromptMemberList();
			int i = 0;

			imageList1.Images.Add("Callflow", Resources.callflow16x16);
			imageList1.Images.Add("Subroutine", Resources.subroutines16x16);
			imageList1.Images.Add("Prompt", Resources.play);
			int index = imageList1.Images.IndexOfKey("Prompt");

			foreach (var workflow in mWorkflowsPromptList)
			{
				TreeNodeAdv wfNode = new TreeNodeAdv(workflow.Name);
				int indexWf;
				// Any workflow that is not a Callflow gets the subroutine icon.
				if (workflow is Callflow)
					indexWf = imageList1.Images.IndexOfKey("Callflow");
				else
					indexWf = imageList1.Images.IndexOfKey("Subroutine");
				wfNode.LeftImageIndices = new[] { indexWf };
				// Nodes store IDs in TagObject: the workflow ID for parent nodes and the workflow
				// member ID for child nodes.
				wfNode.TagObject = workflow.ID;
				tvdPromptInCallflows.Nodes.Insert(i++, wfNode);
				// Only the members of this workflow whose PromptRefID equals this prompt's ID
				// become child nodes.
				foreach (var promt in workflow.GetPromptWorkflowMemberCollection().FindAll(p => p.PromptRefID == DataSource.ID))
				{
					TreeNodeAdv node = new TreeNodeAdv(promt.Name);
					node.LeftImageIndices = new[] { index };
					node.TagObject = promt.ID;
					wfNode.Nodes.Add(node);
				}
			}

			// When no workflow references the prompt, a single "None" node with a null tag is
			// shown instead of an empty tree.
			if (tvdPromptInCallflows.Nodes.Count == 0)
			{
				TreeNodeAdv node = new TreeNodeAdv(Resources.None);
				node.TagObject = null;
				tvdPromptInCallflows.Nodes.Add(node);
			}

			// Sorting happens after all nodes are inserted, so the insert index i affects only the
			// order before sorting.
			tvdPromptInCallflows.Nodes.Sort(SortOrder.Ascending);
			tvdPromptInCallflows.ExpandAll();
		}

		public override void PageShown()
		{
			base.PageShown();
		}
		
		/// <summary>
		/// The empty override does not call the base handler, so option property changes cause no
		/// action on this page.
		/// </summary>
		protected override void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		public override void Activate()
		{
			base.Activate();
		}
	}
}
