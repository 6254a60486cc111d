/*
 * Connects the main ribbon form's menus, backstage buttons, toolbar buttons and keyboard shortcuts
 * to the application-wide ObjectModel.App. That object holds the shared state these handlers read
 * and write: active tab, active section, active business object container, options and categories.
 * Saving goes through SaveAll, which gets one container for a single save and null on the Save All
 * paths. Every new-entity button goes through the static AddNew with a category identifier. Long
 * operations, such as call accounting import/export and applying business hours to every queue,
 * run on a BackgroundWorker while a modal LoadingProgressForm blocks the UI, and their completion
 * handlers close that form and report the outcome. Switching sections is allowed only when the
 * user's culture appears in that section's allowed-culture setting.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using YourSiteExplorer.Plugins;
using jaltaRen.CustomControls.Dialog;
using Csla.Core;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Pages.Queues;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Resources;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Commands;
using Csla;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class MainForm : Syncfusion.Windows.Forms.Tools.RibbonForm, IProgressViewer
	{
		#region Private  Fields
		
		/// <summary>
		/// Asks a Yes/No question with an error icon. Only on Yes with a non-null entity does it
		/// open the entity, reusing a container already registered under the entity ID or else
		/// wrapping the entity in a new one. Workflow entities, email and chat media servers, and
		/// queues are opened through their category: through the already open category tab if there
		/// is one, or as a standalone container if the category exists but has no tab. Every other
		/// type, and an empty data source, goes straight to Show.
		/// </summary>
		private static void ShowBrokenEntityDialog(Form owner, IEntity aEntity, string aMessage)
		{
			DialogResult result = MessageBox.Show(owner, aMessage, owner.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error);

			if (result == DialogResult.Yes && aEntity != null)
			{
				try
				{
					// The progress indicator is shown before the lookup and hidden in the finally
					// block, so it is removed even if opening the container throws.
					ObjectModel.App.ShowLoadingProgress(owner, new ShowLoadingProgressEventArgs(string.Format("{0}...{1}", Properties.Resources.Loading, aEntity.Name)));

					IBusinessObjectContainer businessObjectContainer = ObjectModel.App.BusinessObjectContainers.FindByID(aEntity.ID) ?? new BusinessObjectContainer(aEntity);

					if (businessObjectContainer.DataSource.Count > 0)
					{
						// Only the first item of the data source decides the routing; later items
						// are not inspected.
						if ((businessObjectContainer.DataSource[0] is IWorkflowEntity) ||
						    (businessObjectContainer.DataSource[0] is EmailMediaServer) ||
						    (businessObjectContainer.DataSource[0] is ChatMediaServer) ||
						    (businessObjectContainer.DataSource[0] is QueueBase))
						{
							Category lCategory = ObjectModel.App.GetCategoryForContainer(businessObjectContainer);
							if (lCategory != null)
							{
								// Tabs are looked up by category ID, so this finds the tab that
								// lists the whole category rather than one for the entity itself.
								Tab existingTab = ObjectModel.App.Tabs.FindByID(lCategory.ID);
								if (existingTab != null)
								{
									// When the open tab is not a split layout page, neither branch
									// calls Show, so the entity is not opened.
									var queueCategorySplitLayoutPage = existingTab.Page as DataSplitLayoutPageBase;
									if (queueCategorySplitLayoutPage != null)
									{
										queueCategorySplitLayoutPage.CategoryPage.OpenEntityInNewWindow();
									}
								}
								else
								{
									businessObjectContainer.Show();
								}
							}
						}
						else
						{
							businessObjectContainer.Show();
						}
					}
					else
					{
						businessObjectContainer.Show();
					}
				}
				finally
				{
					ObjectModel.App.HideLoadingProgress(owner, new HideLoadingProgressEventArgs());
				}
			}
		}

		#endregion

		#region Events Handlers

		private void checkboxToolStripItemToggleYourSiteTreeWindow_Checked(object sender, CheckBoxCheckedChangedEventArgs e)
		{
			// An Indeterminate state counts as unchecked and hides the tree.
			dockingManager.SetDockVisibility(deviceTree, e.State == CheckState.Checked);
		}

		/// <summary>
		/// Runs before the group bar commits the new selection; setting args.Cancel keeps the
		/// previous section active. When the item's Tag is not a Section, the device section is
		/// used. The culture check is skipped when OldSelected is -1, the first selection, so the
		/// initial section always loads.
		/// </summary>
		private void groupBar_GroupBarItemSelectionChanging(object sender, GroupBarItemSelectionChangingEventArgs args)
		{
			var lNewSection = groupBar.GroupBarItems[args.NewSelected].Tag as ObjectModel.Types.Section ?? ObjectModel.App.Sections.FindByID(ObjectModel.App.DeviceSectionIdentifier);
			if (args.OldSelected != -1)
			{
				// The cast requires the current identity to be a UserIdentity; any other identity
				// type throws InvalidCastException here.
				var currentCulture = ((jaltaRen.Configuration.EnterpriseServices.Management.Types.UserIdentity)jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity).Culture;

				if (lNewSection.ID == ObjectModel.App.DeviceSectionIdentifier) // YourSite
				{
					// A culture passes if either its full name or its two-letter language is
					// listed. For example, de-AT is accepted when the list holds "de", because the
					// second check matches.
					if (!Properties.Settings.Default.YourSiteAllowedCultures.Contains(currentCulture.Name) &&
						!Properties.Settings.Default.YourSiteAllowedCultures.Contains(currentCulture.TwoLetterISOLanguageName))
					{
						MessageBox.Show(string.Format(Properties.Resources.LanguageNotSupportedBody, Properties.Resources.YourSiteExplorer), Properties.Resources.LanguageNotSupportedTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						args.Cancel = true;
					}
				} else if (lNewSection.ID == ObjectModel.App.CallAccountingSectionIdentifier)
				{
					if (!Properties.Settings.Default.CallAccountingAllowedCultures.Contains(currentCulture.Name) &&
					    !Properties.Settings.Default.CallAccountingAllowedCultures.Contains(currentCulture.TwoLetterISOLanguageName))
					{
						MessageBox.Show(string.Format(Properties.Resources.LanguageNotSupportedBody, Properties.Resources.CallAccounting), Properties.Resources.LanguageNotSupportedTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						args.Cancel = true;
					}
				} else if (lNewSection.ID == ObjectModel.App.CCSSectionIdentifier) // CCS
				{
					if (!Properties.Settings.Default.SchedulingAllowedCultures.Contains(currentCulture.Name) &&
					    !Properties.Settings.Default.SchedulingAllowedCultures.Contains(currentCulture.TwoLetterISOLanguageName))
					{
						MessageBox.Show(string.Format(Properties.Resources.LanguageNotSupportedBody, Properties.Resources.ContactCenterScheduling), Properties.Resources.LanguageNotSupportedTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						args.Cancel = true;
					}
				}
				else if (lNewSection.ID == ObjectModel.App.IntelligentQueueSectionIdentifier)
				{
					if (!Properties.Settings.Default.IQAllowedCultures.Contains(currentCulture.Name) &&
					    !Properties.Settings.Default.IQAllowedCultures.Contains(currentCulture.TwoLetterISOLanguageName))
					{
						MessageBox.Show(string.Format(Properties.Resources.LanguageNotSupportedBody, Properties.Resources.IntelligentQueue), Properties.Resources.LanguageNotSupportedTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						args.Cancel = true;
					}
				}
				else if (lNewSection.ID == ObjectModel.App.MCCSectionIdentifier) // Multimedia
				{
					if (!Properties.Settings.Default.MultimediaAllowedCultures.Contains(currentCulture.Name) &&
						!Properties.Settings.Default.MultimediaAllowedCultures.Contains(currentCulture.TwoLetterISOLanguageName))
					{
						MessageBox.Show(string.Format(Properties.Resources.LanguageNotSupportedBody, Properties.Resources.Multimedia), Properties.Resources.LanguageNotSupportedTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						args.Cancel = true;
						return;
					}
				}
			}

			// Only an accepted switch updates the heading, the active section and the tab group.
			// ActiveSection is assigned before ShowTabGroupBasedOnActiveSection is called.
			if (!args.Cancel)
			{
				kryptonHeaderGroup.ValuesPrimary.Heading = groupBar.GroupBarItems[args.NewSelected].Text;
				ObjectModel.App.ActiveSection = lNewSection;
				ShowTabGroupBasedOnActiveSection();
			}
		}

		private void toolStripButtonExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void toolStripButtonLogout_Click(object sender, EventArgs e)
		{
			logoutHelper();
		}

		private void toolStripButtonMainMenuClose_Click_1(object sender, EventArgs e)
		{
			// ActiveTab is null when no tab is open, and the button then does nothing.
			Tab tab = ObjectModel.App.ActiveTab;
			if (tab != null)
				tab.Close();
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void backStageMain_VisibleChanged(object sender, EventArgs e)
		{
			// The backstage and the main content are mutually exclusive: the header group and
			// splitter are hidden whenever the backstage is visible, and shown again when it
			// closes.
			this.kryptonHeaderGroup.Visible = this.splitterMainYourSite.Visible =  !backStageMain.Visible;
		}

		private void backStageButtonSave_Click(object sender, EventArgs e)
		{
			Save();

			backStageView1.HideBackStage();
		}

		private void Save()
		{
			// Saves only the active container and does nothing when none is active. The Save All
			// paths pass null to SaveAll instead.
			if (ObjectModel.App.ActiveBusinessObjectContainer == null) return;
			SaveAll(ObjectModel.App.ActiveBusinessObjectContainer);
		}		

		private void backStageButtonSaveAll_Click(object sender, EventArgs e)
		{
			SaveAll(null);
			backStageView1.HideBackStage();
		}

		private void backStageButtonRefresh_Click(object sender, EventArgs e)
		{
			// RefreshType.All is passed here, so the backstage refresh requests a full refresh.
			ObjectModel.Types.RefreshEventArgs refreshArgs = new ObjectModel.Types.RefreshEventArgs(RefreshType.All);

			refreshHelper(this, refreshArgs);

			backStageView1.HideBackStage();
		}

		private void backStageButtonExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void backStageButtonHelp_Click(object sender, EventArgs e)
		{
			this.OnHelpButtonClicked(new CancelEventArgs());
		}

		private void backStageButtonLogout_Click(object sender, EventArgs e)
		{
			logoutHelper();
		}
		
		private void OnmSiteSwitchToolStripButtonExClicked(object sender, EventArgs e)
		{
			SwapUserToSelectedSite();
		}
		 
		/// <summary>
		/// Acts only under site-based security. If the active window is not showing the site
		/// category, the site category is opened and the method returns, so the user first has to
		/// pick a site there. The cast assumes every MDI child is a Tab.
		/// </summary>
		private void SwapUserToSelectedSite()
		{
			if (ObjectModel.App.UsingSiteBasedSecurity())
			{
				IBusinessObjectContainer lActiveCategory = ActiveMdiChild != null
					? ObjectModel.App.GetCategoryForContainer(((Tab)ActiveMdiChild).BusinessObjectContainer)
					: null;

				if (lActiveCategory == null || lActiveCategory.ID != ObjectModel.App.SiteCategoryIdentifier)
				{
					ObjectModel.App.Categories.FindByID(ObjectModel.App.SiteCategoryIdentifier).Show();
					return;
				}

				// The site is taken from the category's FirstEntity. After the switch the site
				// category is shown again so it reflects the new site.
				var lSite = lActiveCategory.FirstEntity as Sites;
				if (lSite != null && ObjectModel.App.UsingSiteBasedSecurity())
				{
					ObjectModel.App.RefreshToNewSite(lSite.ID);
					ObjectModel.App.Categories.FindByID(ObjectModel.App.SiteCategoryIdentifier).Show();
				}
			}
		}

		private void tsCmbPageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The localized "all" entry is compared case-insensitively and stored as -1. Any other
			// entry is converted to a short, so "50" becomes 50. A non-numeric entry throws
			// FormatException, a value above 32767 throws OverflowException, and a null
			// SelectedItem throws before either branch.
			if (Properties.Resources.all.ToLower() == (tsCmbPageSize.SelectedItem.ToString().ToLower()))
			{
				ObjectModel.App.Options.PageSize = -1;
			}
			else
			{
				ObjectModel.App.Options.PageSize = Convert.ToInt16(tsCmbPageSize.SelectedItem);
			}

		}
		
		private void MainForm_KeyDown(object aSender, KeyEventArgs aArgs)
		{
			if (aArgs.Control)
			{
				// Ctrl+Shift+S saves everything only while the Save All button is enabled. If Save
				// All is disabled but Save is enabled, the second branch also matches, so
				// Ctrl+Shift+S then saves just the active container.
				if (aArgs.KeyCode == Keys.S && aArgs.Shift && tsbMainMenuSaveAll.Enabled)
				{
					SaveAll(null);
				}
				else if (aArgs.KeyCode == Keys.S && toolStripButtonMainMenuSave.Enabled)
				{
					SaveAll(ObjectModel.App.ActiveBusinessObjectContainer);
				}
				//Ctrl + r
				else if (aArgs.KeyCode == Keys.R)
				{
					// Unlike F5, Ctrl+R refreshes without checking whether the refresh button is
					// enabled.
					toolStripButtonMainMenuRefresh_Click(this, EventArgs.Empty);
				}
				//Ctrl + F12
				else if (aArgs.KeyCode == Keys.F12)
				{
					// Ctrl+F12 turns both refresh buttons back on, which then lets F5 work again.
					backStageButtonRefresh.Enabled = toolStripButtonMainMenuRefresh.Enabled = true;
				}

				// Every Control combination, including those already handled above, is also passed
				// to the active page. IsSubclassOf excludes the base types themselves, and the
				// split layout type is checked first.
				if (ObjectModel.App.ActiveTab != null)
				{
					Type activeType =ObjectModel.App.ActiveTab.Page.GetType();

					if (activeType.IsSubclassOf(typeof (DataSplitLayoutPageBase)))
					{
					   ((DataSplitLayoutPageBase)ObjectModel.App.ActiveTab.Page).OnHotKey_Pressed(aSender,aArgs);
					}
					else if (activeType.IsSubclassOf(typeof(DataPageBase)))
					{
						((DataPageBase)ObjectModel.App.ActiveTab.Page).OnHotKey_Pressed(aSender, aArgs);
					}
				}
			}
			//F5
			else if (aArgs.KeyCode == Keys.F5)
			{
				if (toolStripButtonMainMenuRefresh.Enabled)
					toolStripButtonMainMenuRefresh_Click(this, EventArgs.Empty);
			}
			//F1 Context Sensitive Help
			else if (aArgs.KeyCode == Keys.F1)
			{
				this.OnHelpButtonClicked(new CancelEventArgs());
			}
		}

		private void buttonImportCA_Click(object sender, EventArgs e)
		{
			// The import only goes ahead after the user confirms the warning.
			DialogResult dialogResult = MessageBox.Show(Properties.Resources.WarningCAImport, Text, MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning);
			if (dialogResult == DialogResult.Yes)
			{
				// The "{1}{0}{2}" format places the failure text, then a line break, then the call
				// type name message, so the user sees two lines.
				CaPorter(openFileDialogImportCA, "CA import failed", string.Format("{1}{0}{2}", Environment.NewLine, Properties.Resources.ErrorCAImportFailed, Properties.Resources.ErrorCAImportCallTypeName), Properties.Resources.InfoImportCAComplete,
						 Properties.Resources.CAImportProgressMessage, ObjectModel.App.ImportCAConfiguration);
			}
		}

		private void buttonExportCA_Click(object sender, EventArgs e)
		{
			// With no file dialog, CaPorter treats the dialog result as OK and uses the fixed name
			// "CAExport".
			CaPorter(null, "CA export failed", Properties.Resources.ErrorExportCAFailed, Properties.Resources.InfoExportCAComplete,
				Properties.Resources.CAExportProgressMessage, ObjectModel.App.ExportCAConfiguration);
		}

		/// <summary>
		/// Runs aPortAction with the file name on a worker thread while a modal progress form
		/// blocks the UI. Nothing runs if the dialog is cancelled or returns an empty name. The
		/// worker is started before ShowDialog, but its completion handler runs on the UI thread.
		/// That thread only processes it once ShowDialog's modal loop is pumping messages, so Hide
		/// always ends a dialog that is already open. The using block disposes the form after the
		/// dialog returns.
		/// </summary>
		private void CaPorter(FileDialog aFileDialog, string aErrorLogHeader, string aUserErrorMessage, string aUserSuccessMessage, string aProgressBarMessage, Action<string> aPortAction)
		{
			DialogResult lFileResult = aFileDialog != null ? aFileDialog.ShowDialog() : DialogResult.OK;

			string lFileName = aFileDialog != null ? aFileDialog.FileName : "CAExport";

			if (lFileResult == DialogResult.OK && !string.IsNullOrEmpty(lFileName))
			{
				using (LoadingProgressForm lProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, true))
				{
					ObjectModel.App.ShowStatusMessage(this, true);

					BackgroundWorker lWorker = new BackgroundWorker();
					lWorker.DoWork += (aSender, aE) => aPortAction(lFileName);

					lWorker.RunWorkerCompleted += (lSender, lArgs) =>
					{
						lProgressForm.Hide();
						ObjectModel.App.ShowStatusMessage(this, false);

						// A failure in aPortAction appears as lArgs.Error. The full exception goes
						// to the log under aErrorLogHeader, while the user sees only the friendly
						// message.
						if (lArgs.Error != null)
						{
							Logger.Log(Level.Error, "{0} {1}", aErrorLogHeader, lArgs.Error);
							MessageBox.Show(aUserErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							MessageBox.Show(aUserSuccessMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					};

					lWorker.RunWorkerAsync();
					lProgressForm.SetMessage(aProgressBarMessage);
					lProgressForm.ShowDialog(this);
				}
			}
		}

		private void currencyEditTollFraudToolStripItem_CurrencyEditDecimalValueChanged(object sender, CurrencyEditTextChangedEventArgs e)
		{
			// The new amount is written to the enterprise at once. Stopping and starting the timer
			// restarts its countdown, so it fires only after the value has stopped changing for
			// one full interval.
			GetEnterprise().ClassifyCallsCostingMoreThanThisAmountAsTollFraud = e.DecimalValue;
			mTollFraudChangedTimer.Stop();
			mTollFraudChangedTimer.Start();
		}

		private void chkShowPagingBar_CheckedChanged(object sender, EventArgs e)
		{
			var checkboxToolStripItemTogglePagingBar = chkShowPagingBar;
			ObjectModel.App.Options.PagingBar = checkboxToolStripItemTogglePagingBar.Checked;
		}

		private void chkTSFilterBar_CheckedChanged(object sender, EventArgs e)
		{
			var checkboxToolStripItemToggleFilterBar = chkTSFilterBar;
			ObjectModel.App.Options.FilterBar = checkboxToolStripItemToggleFilterBar.Checked;
		}

		private void MainForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// The configured base URI is passed through FormatUri and shown in a modal in-app
			// browser centered on this form. The backstage is hidden afterwards because help can
			// also be opened from there.
			var uri = Properties.Settings.Default.ContextSensitiveHelpBaseUri;

			var help = FormatUri(uri);

			using (WebBrowserDialog dialog = new WebBrowserDialog(Properties.Resources.YourSiteExplorer, help.ToString()))
			{
				dialog.Icon = this.Icon;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ShowDialog();
			}

			backStageView1.HideBackStage();
		}

		#endregion

		#region Event Handlers

		private void toolStripBtnPaste_Click(object sender, EventArgs e)
		{
			// A category page nested in a split layout page takes priority over the page itself.
			// If the active page is neither kind, nothing is pasted. An open ActiveTab is assumed.
			var dataSplitLayoutPageBase = ObjectModel.App.ActiveTab.Page as DataSplitLayoutPageBase;
			var categoryPageBase = ObjectModel.App.ActiveTab.Page as CategoryPageBase;
			if (dataSplitLayoutPageBase != null)
				categoryPageBase = dataSplitLayoutPageBase.CategoryPage;
			if (categoryPageBase != null)
				categoryPageBase.PerformPaste();
		}

		private void toolStripCopyButton_Click(object sender, EventArgs e)
		{
			// The page is resolved the same way as for paste.
			var dataSplitLayoutPageBase = ObjectModel.App.ActiveTab.Page as DataSplitLayoutPageBase;
			var categoryPageBase = ObjectModel.App.ActiveTab.Page as CategoryPageBase;
			if (dataSplitLayoutPageBase != null)
				categoryPageBase = dataSplitLayoutPageBase.CategoryPage;
			if (categoryPageBase != null)
				categoryPageBase.PerformCopy();
		}

		private void toolStripButtonToolsForceSync_Click(object sender, System.EventArgs e)
		{
			// Both tool buttons only forward to App: one asks for a resync of clients, the other
			// for a reset.
			YourSiteExplorer.ObjectModel.App.ReSyncClients(sender, new YourSiteExplorer.ObjectModel.Types.ReSyncClientsEventArgs());
		}

		private void toolStripButtonToolsResetAndSync_Click(object sender, EventArgs e)
		{
			YourSiteExplorer.ObjectModel.App.ResetClients(sender, new YourSiteExplorer.ObjectModel.Types.ResetClientsEventArgs());
		}

		private void toolStripCallTypeButton_Click(object sender, System.EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.CallTypeCategoryIdentifier);
		}

		private void toolStripButtonToolsValidate_Click(object sender, EventArgs e)
		{
			// Runs synchronously on the UI thread. The confirmation message appears after
			// DataPortal.Execute returns, and the returned command is not read here.
			jaltaRen.Configuration.BusinessObjects.Commands.ValidateBusinessRulesCommand command = new jaltaRen.Configuration.BusinessObjects.Commands.ValidateBusinessRulesCommand();
			DataPortal.Execute<jaltaRen.Configuration.BusinessObjects.Commands.ValidateBusinessRulesCommand>(command);
			MessageBox.Show(Properties.Resources.ValidateMessageBoxText);
		}

		/// <summary>
		/// Every "new item" button uses this helper. It resolves the category by ID and raises
		/// App.AddNew for it.
		/// </summary>
		private static void AddNew(object aSender, Guid aCategoryId)
		{
			App.AddNew(aSender, new YourSiteExplorer.ObjectModel.Types.AddNewEventArgs(App.Categories.FindByID(aCategoryId)));
		}

		private void toolStripCarrierPlanButton_Click(object sender, EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.CarrierPlanCategoryIdentifier);
		}

		private void toolStripCarrierRateButton_Click(object sender, EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.RateCategoryIdentifier);
		}

		private void mTimeSlotButton_Click(object sender, EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.TimeSlotCategoryIdentifier);
		}

		private void toolStripDigitPatternButton_Click(object sender, EventArgs e)
		{
			// The type must match CarrierPlan exactly, so a subclass would not match. An active
			// container is assumed.
			if (App.ActiveBusinessObjectContainer.GetDataSourceType() == typeof(CarrierPlan))
			{
				ObjectModel.App.AddingDigitPattern(sender, e);
			}
		}

		private void tsButtonSubscriber_Click(object sender, System.EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.SubscriberCategoryIdentifier);
		}

		private void tsButtonSubscriberPlan_Click(object sender, EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.SubscriberPlanCategoryIdentifier);
		}

		private void tsButtonBillingOption_Click(object sender, System.EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.BillingPeriodOptionsCategoryIdentifier);
		}

		private void toolStripGallery1_GalleryItemClicked(object sender, ToolStripGalleryItemEventArgs args)
		{
			// The gallery item's Tag carries the category Guid. A null Tag or Guid.Empty is
			// ignored, and a Tag of any other type throws on the cast.
			if (args.GalleryItem.Tag != null && ((Guid)args.GalleryItem.Tag) != Guid.Empty)
			{
				MainForm.AddNew(sender, (Guid)args.GalleryItem.Tag);
			}
		}
		
		private void tsButtonSubscriberGroup_Click(object sender, EventArgs e)
		{
			MainForm.AddNew(sender, ObjectModel.App.SubscriberGroupCategoryIdentifier);
		}

		private void toolStripButtonQueueApplyAllBusinessHours_Click(object sender, EventArgs e)
		{
			// Both apply buttons are disabled before the confirmation prompt. They are re-enabled
			// on cancel, on error, or in applyToAllQueuesWorkComplete.
			toolStripButtonQueueApplyAllBusinessHours.Enabled = false;
			toolStripButtonQueueApplyAllSpectrum.Enabled = false;

			DialogResult result = MessageBox.Show(this, string.Format(Properties.Resources.ConfirmApplyToAllQueues,
			                                                          Properties.Resources.BusinessHours),
				Properties.Resources.WarningString, MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);

			if (DialogResult.OK != result)
			{
				toolStripButtonQueueApplyAllBusinessHours.Enabled = true;
				toolStripButtonQueueApplyAllSpectrum.Enabled = true;
			}

			if (DialogResult.OK == result)
			{
				// The progress form is kept in mLoadingProgressForm so the completion handler can
				// dispose it on error. It is shown modally, owned by the application's main form,
				// until the worker finishes.
				BackgroundWorker confirmationBackGroundWorker = new BackgroundWorker();
				confirmationBackGroundWorker.DoWork += applyBusinessHoursBackGroundWorker_DoWork;
				confirmationBackGroundWorker.RunWorkerCompleted += applyBusinessHoursBackGroundWorker_RunWorkerCompleted;

				mLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, false);
				mLoadingProgressForm.ProgressBar.ProgressStyle = ProgressBarStyles.Metro;
				mLoadingProgressForm.LoadingStatusMessage = Properties.Resources.ApplyingChangesToQueues;

				confirmationBackGroundWorker.RunWorkerAsync();

				mLoadingProgressForm.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
			}
		}

		/// <summary>
		/// Runs on the worker thread. The active tab must be a queue split layout page. Its first
		/// listed queue is the source, and that queue's media server is read as well. An empty list
		/// throws at index 0, and the error reaches the completion handler as e.Error.
		/// </summary>
		private void applyBusinessHoursBackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			IList businessObjectList = ((QueueCategorySplitLayoutPage)App.ActiveTab.Page).DataSource;
			Guid mediaServerId = ((QueueBase)businessObjectList[0]).MediaServerRefId;
			Guid queueId = ((QueueBase)businessObjectList[0]).ID;

			// The field is cleared first so that a failed run leaves no text from an earlier run.
			mApplyToAllQueueMessageBoxString = string.Empty;

			ApplyToQueuesCommand command;

			// With more than one queue listed, the command targets exactly those IDs, including
			// the source itself. For example, [A, B, C] gives targets A, B, C with source A. With
			// a single queue A, the command targets A's media server instead, again with source A.
			if (businessObjectList.Count > 1)
			{
				command = new ApplyToQueuesCommand(businessObjectList.Cast<QueueBase>().AsQueryable().Select(queue => queue.ID).ToList(), queueId,ApplyToQueuesOption.BusinessHours);
			}
			else
			{
				command = new ApplyToQueuesCommand(mediaServerId, queueId, ApplyToQueuesOption.BusinessHours);
			}
			
			ApplyToQueuesCommand apply = DataPortal.Execute(command);

			// The text listing invalid queues is stored here for applyToAllQueuesWorkComplete to
			// use after the worker ends.
			mApplyToAllQueueMessageBoxString = apply.MessageInvalidQueueList;
		}

		private void applyBusinessHoursBackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// On failure, both apply buttons are re-enabled and the progress form is disposed,
			// which closes its modal dialog. The error is then logged and shown to the user.
			// Success is handled entirely by applyToAllQueuesWorkComplete.
			if (e.Error != null)
			{
				toolStripButtonQueueApplyAllBusinessHours.Enabled = true;
				toolStripButtonQueueApplyAllSpectrum.Enabled = true;
				if (mLoadingProgressForm != null) mLoadingProgressForm.Dispose();
				Logger.Log(Level.Error, "{0} {1}", "Apply business hours to queues failed", e.Error);
				MessageBox.Show(this, e.Error.Message, Properties.Resources.WarningString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			applyToAllQueuesWorkComplete();
		}
		#endregion
	}
}
