/*
 * Handles the employee page's agent, extension and account-code split buttons, the opening of
 * related entities, the after-save refresh and the Reporting field. hookEvents and unhookEvents
 * attach and detach the same handlers, and the handlers change the employee's agent memberships.
 * After each membership change, the code rebuilds the per-media agent lists on the buttons and
 * copies the recalculated licenses back into the voice and multimedia checkboxes. Delete handling
 * uses two page fields: the delete handler sets the chosen action and source button, and
 * UpdateVoiceMembership then reads the action.
 */
#region

using System;
using Csla;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Enums;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.GridSizeChanger;
using Syncfusion.Windows.Forms.Tools;

#endregion

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        /// <summary>
        /// Open child entity based on passed id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tp"></param>
        protected void DoubleClickEntityShow(Guid id, Type tp)
        {
            // Each branch first looks in the employee's assigned collection for that type, so an
            // unsaved in-memory entity is preferred, and only then loads the entity by ID. Any
            // type other than Agent, AccountCode or Extension does nothing.
            if (tp == typeof(Agent))
            {
                // The ?? fallback covers an ID that the indexer does not resolve to an assigned
                // agent, in which case the agent is fetched fresh by ID.
                Agent selectedAgent = DataSource.AssignedAgents[id] ?? Entity<Agent>.GetByID(id);
                // An already open container with this ID is reused and brought up. Only when none
                // is found, or the match is not a BusinessObjectContainer, is a new one built
                // around the selected agent.
                var businessObjectContainer = App.BusinessObjectContainers.FindByID(id) as BusinessObjectContainer ?? new BusinessObjectContainer(selectedAgent);
                businessObjectContainer.Show();
            }
            else if (tp == typeof(AccountCode))
            {
                AccountCode selectedAccountCode = DataSource.AssignedAccountCodes[id] ?? Entity<AccountCode>.GetByID(id);
                var businessObjectContainer = App.BusinessObjectContainers.FindByID(id) as BusinessObjectContainer ?? new BusinessObjectContainer(selectedAccountCode);
                businessObjectContainer.Show();
            }
            else if (tp == typeof(Extension))
            {
                Extension selectedExtension = DataSource.AssignedExtensions[id] ?? Entity<Extension>.GetByID(id);
                var businessObjectContainer = App.BusinessObjectContainers.FindByID(id) as BusinessObjectContainer ?? new BusinessObjectContainer(selectedExtension);
                businessObjectContainer.Show();
            }
        }

        /// <summary>
        /// The base save handling runs first. The lists are reloaded only when the save response
        /// has no errors or broken rules and the employee itself has no broken rules, so a failed
        /// save leaves the user's pending edits on screen.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
            if (!e.SaveResponse.HasErrors && !e.SaveResponse.HasBrokenRules && !((Employee)DataSource).BrokenRulesCollection.Any())
            {
                // PageStateInfo may be null, so its state is reset only when it exists.
                if (PageStateInfo != null)
                {
                    PageStateInfo.ResetState();
                }
                // Assigned agents are reloaded before unassigned ones, so both lists reflect what
                // was just stored.
                DataSource.LoadAssignedAgents();
                DataSource.LoadUnassignedAgents();
            }
        }



        /// <summary>
        /// Every subscription here has a matching removal in unhookEvents. Adding a handler in one
        /// place without the other leaves duplicate calls or a handler that stays attached. The
        /// base class hooks are attached last.
        /// </summary>
        protected override void hookEvents()
        {
            App.LicenseInfoRefreshedEvent += LicensesRefreshed;

            HookAgentCategoryEvents();
            HookExtensionCategoryEvents();

            // Toggling the workforce scheduling checkbox is routed to
            // OnWorkforceSchedulingLicenseChange.
            mLicenseOptions.WorkforceSchedulingLicense.CheckedChanged += OnWorkforceSchedulingLicenseChange;
            //Attached voice events
            customSplitButtonVoiceGeneric.CreateNewItem += CustomSplitButtonVoiceCreateNewItem;
            customSplitButtonVoiceGeneric.NewLinkClicked += CustomSplitButtonVoiceNewLinkClicked;
            customSplitButtonVoiceGeneric.AssociationLinkCLicked += CustomSplitButtonVoiceAssociationLinkCLicked;
            customSplitButtonVoiceGeneric.EditClicked += CustomSplitButtonAgentEditClicked;
            customSplitButtonVoiceGeneric.DeleteClicked += CustomSplitButtonAgentDeleteClicked;
            
            //Attached chat, email and fax events
            customSplitButtonChat.CreateNewItem += CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            // Chat, email, fax and SMS share one create handler and reuse the voice delete
            // handler. Only the voice button gets new-link, association and edit handlers. The
            // delete handler tells the buttons apart through its sender.
            customSplitButtonChat.DeleteClicked += CustomSplitButtonAgentDeleteClicked;
            customSplitButtonEmail.CreateNewItem += CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonEmail.DeleteClicked += CustomSplitButtonAgentDeleteClicked;
            customSplitButtonFax.CreateNewItem += CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonFax.DeleteClicked += CustomSplitButtonAgentDeleteClicked;
            customSplitButtonSMS.CreateNewItem += CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonSMS.DeleteClicked += CustomSplitButtonAgentDeleteClicked;

            //Attached events for extension grid
            customSplitButtonExtension.NewLinkClicked += CustomSplitButtonExtensionNewLinkClicked;
            customSplitButtonExtension.AssociationLinkCLicked += CustomSplitButtonExtensionAssociationLinkClicked;
            customSplitButtonExtension.CreateNewItem += CustomSplitButtonExtensionCreateNewItem;
            customSplitButtonExtension.EditClicked += CustomSplitButtonExtensionEditClicked;
            customSplitButtonExtension.DeleteClicked += CustomSplitButtonExtensionDeleteClicked;

            //Attached event for account code
            customSplitButtonAccountcode.NewLinkClicked += CustomSplitButtonAccountcodeNewLinkClicked;
            customSplitButtonAccountcode.AssociationLinkCLicked += CustomSplitButtonAccountcodeAssociationLinkCLicked;
            customSplitButtonAccountcode.CreateNewItem += CustomSplitButtonAccountcodeCreateNewItem;
            customSplitButtonAccountcode.EditClicked += CustomSplitButtonAccountcodeEditClicked;
            customSplitButtonAccountcode.DeleteClicked += CustomSplitButtonAccountcodeDeleteClicked;
            base.hookEvents();
        }

        /// <summary>
        /// Mirrors hookEvents subscription for subscription. Removal order does not matter, which
        /// is why the account-code lines are ordered differently.
        /// </summary>
        protected override void unhookEvents()
        {
            App.LicenseInfoRefreshedEvent -= LicensesRefreshed;

            UnhookAgentCategoryEvents();
            UnhookExtensionCategoryEvents();

            mLicenseOptions.WorkforceSchedulingLicense.CheckedChanged -= OnWorkforceSchedulingLicenseChange;
            //Deattached voice events
            customSplitButtonVoiceGeneric.CreateNewItem -= CustomSplitButtonVoiceCreateNewItem;
            customSplitButtonVoiceGeneric.NewLinkClicked -= CustomSplitButtonVoiceNewLinkClicked;
            customSplitButtonVoiceGeneric.AssociationLinkCLicked -= CustomSplitButtonVoiceAssociationLinkCLicked;
            customSplitButtonVoiceGeneric.EditClicked -= CustomSplitButtonAgentEditClicked;
            customSplitButtonVoiceGeneric.DeleteClicked -= CustomSplitButtonAgentDeleteClicked;

            //Deattached chat, email and fax events
            customSplitButtonChat.CreateNewItem -= CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonChat.DeleteClicked -= CustomSplitButtonAgentDeleteClicked;
            customSplitButtonEmail.CreateNewItem -= CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonEmail.DeleteClicked -= CustomSplitButtonAgentDeleteClicked;
            customSplitButtonFax.CreateNewItem -= CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonFax.DeleteClicked -= CustomSplitButtonAgentDeleteClicked;
            customSplitButtonSMS.CreateNewItem -= CustomSplitButtonMccSingleOffboardVoiceCreateNewItem;
            customSplitButtonSMS.DeleteClicked -= CustomSplitButtonAgentDeleteClicked;

            //Deattached events for extension grid
            customSplitButtonExtension.NewLinkClicked -= CustomSplitButtonExtensionNewLinkClicked;
            customSplitButtonExtension.AssociationLinkCLicked -= CustomSplitButtonExtensionAssociationLinkClicked;
            customSplitButtonExtension.CreateNewItem -= CustomSplitButtonExtensionCreateNewItem;
            customSplitButtonExtension.EditClicked -= CustomSplitButtonExtensionEditClicked;
            customSplitButtonExtension.DeleteClicked -= CustomSplitButtonExtensionDeleteClicked;

            //Deattached event for account code card
            customSplitButtonAccountcode.NewLinkClicked -= CustomSplitButtonAccountcodeNewLinkClicked;
            customSplitButtonAccountcode.CreateNewItem -= CustomSplitButtonAccountcodeCreateNewItem;
            customSplitButtonAccountcode.AssociationLinkCLicked -= CustomSplitButtonAccountcodeAssociationLinkCLicked;
            customSplitButtonAccountcode.EditClicked -= CustomSplitButtonAccountcodeEditClicked;
            customSplitButtonAccountcode.DeleteClicked -= CustomSplitButtonAccountcodeDeleteClicked;
            base.unhookEvents();
        }

        /// <summary>
        /// The tooltip component is disposed here before the base cleanup runs.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            superToolTip1.Dispose();
            base.cleanupBeforeDispose();
        }

        /// <summary>
        /// Checks if the instance is licensed for SIP
        /// </summary>
        /// <returns></returns>
        private static bool IsSipLicensed()
        {
            return App.LicenseInfo.IsLicensedForSIPCC;
        }

        /// <summary>
        /// Sets up the employee reporting filed. This field is required.
        /// </summary>
        private void SetupReportingField()
        {
            // The "Reporting" tag and binding tie the text box to the employee's Reporting
            // property, with labelEmployeeID passed as the associated label.
            reportingTextBox.Tag = "Reporting";
            AddBoundControl(new BindingInfo(reportingTextBox, "Reporting", false, true, labelEmployeeID));

            // Only a new employee gets a generated value, while an existing employee keeps its
            // stored Reporting value.
            if (DataSource.IsNew)
            {
                // While the value is being fetched, a banner in the box shows the Generating
                // resource text formatted with "...".
                mBannerTextProvider.SetBannerText(reportingTextBox,
                                                 new BannerTextInfo { Text = string.Format(Resources.Generating, "..."), Visible = true });
                var reportingCommand = new RetrieveUniqueReportingCommand();

                // The reporting command is executed through the data portal inside OnDoWork, and
                // its ReportingResponse becomes the worker result. The completion callback then
                // copies that result into the employee and replaces the banner text with an empty
                // string.
                new LoadWorker()
                            .OnDoWork((o, args) =>
                                args.Result = DataPortal.Execute<RetrieveUniqueReportingCommand>(reportingCommand).ReportingResponse)
                            .OnWorkComplete((o, args) =>
                            {
                                // The result is cast to string, so DataSource.Reporting is not set
                                // until the command completes.
                                DataSource.Reporting = (string)args.Result;
                                mBannerTextProvider.SetBannerText(reportingTextBox,
                                                                 new BannerTextInfo
                                                                 { Text = "", Visible = true });
                            })
                            .RunWorkerAsync();
            }
        }

        /// <summary>
        /// Updates the licensing select based on the memberships
        /// </summary>
        private void UpdateEmployeeLicense()
        {
            // Licenses are recalculated from the current memberships and the employee is validated
            // before the flags are read. Reading the flags first would show stale checkbox states.
            DataSource.UpdateLicenses();
            DataSource.Validate();
            mLicenseOptions.VoiceLicense.Checked = DataSource.HasLicenseForVoice;
            mLicenseOptions.MultimediaLicense.Checked = DataSource.HasLicenseForMCC;
        }

        /// <summary>
        /// Show the associated agent
        /// </summary>
        private void CustomSplitButtonAgentEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            // ItemTag carries the agent's ID. First throws InvalidOperationException if no
            // assigned agent matches it.
            var selectedAgent = DataSource.AssignedAgents.First(agent => agent.ID == e.ItemTag);

            // An agent with no unsaved changes is reloaded from the store, while a dirty agent is
            // kept so its pending edits appear in the dialog.
            if (!selectedAgent.IsDirty)
            {
                selectedAgent = Entity<Agent>.GetByID(selectedAgent.ID);
            }

            // The agent page is limited to voice-only media servers and hides the
            // associated-employee section.
            var agentPage = new AgentPage(BrowseEntityUtil.MediaServerFilterType.VoiceOnly) { ShowAssociatedEmployee = false };

            // Store is set only when the employee already exists, so a new employee's agent is not
            // flagged for storing by the dialog.
            using (var agentDialog = new PropertyForm(Resources.Agent, agentPage, selectedAgent) { Store = !DataSource.IsNew })
            {
                // Any result other than Cancel reloads the agent by ID and swaps the fresh copy
                // into the assigned collection.
                if (agentDialog.ShowDialog() != DialogResult.Cancel)
                {
                    selectedAgent = Entity<Agent>.GetByID(selectedAgent.ID);
                    DataSource.AssignedAgents.Swap(selectedAgent);
                }
            }

            // The lists and licenses are refreshed whether or not the dialog was cancelled.
            UpdateAssignedAgentLists();
            UpdateEmployeeLicense();
        }

        /// <summary>
        /// Delete the associated agent
        /// </summary>
        private void CustomSplitButtonAgentDeleteClicked(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            // The action defaults to Delete and the source button is recorded.
            // UpdateVoiceMembership reads mButtonAction, and the source button chooses the path
            // taken below.
            mButtonAction = CustomSplitButtonAction.Delete;
            mSelectedCustomSplitButton = sender as CustomSplitButton;

            // A direct delete skips the options dialog and only asks for OK/Cancel confirmation,
            // so the action stays Delete.
            if (e.DirectDelete)
            {
                var dialogResult = MessageBox.Show(Resources.WarningDeletingEmployeeAssosiatedAgent,
                                                       Resources.EmployeeAssosiateAgent, MessageBoxButtons.OKCancel,
                                                       MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.OK)
                {
                    // Removing a chat agent also turns off CloudlinkChatEnabled when it is set.
                    if (mSelectedCustomSplitButton == customSplitButtonChat && DataSource.CloudlinkChatEnabled)
                    {
                        DataSource.CloudlinkChatEnabled = false;
                    }

                    UpdateMemberships();
                }
            }
            else
            {
                var selectDeleteOptions = new DeleteOptionsDialog();
                selectDeleteOptions.ShowDialog();
                selectDeleteOptions.Dispose();

                // Delete maps to Delete, Disassociate to Disassociate and Historical to
                // MakeHistorical. None leaves the Delete default, but the check below then skips
                // any change.
                switch (selectDeleteOptions.SelectedOptions)
                {
                    case DeviceDeleteOptions.Delete:
                        mButtonAction = CustomSplitButtonAction.Delete;
                        break;
                    case DeviceDeleteOptions.Disassociate:
                        mButtonAction = CustomSplitButtonAction.Disassociate;
                        break;
                    case DeviceDeleteOptions.Historical:
                        mButtonAction = CustomSplitButtonAction.MakeHistorical;
                        break;
                }

                if (selectDeleteOptions.SelectedOptions != DeviceDeleteOptions.None)
                {
                    // The voice button updates only the agent named by the item tag, while the
                    // other media buttons go through UpdateMemberships.
                    if (mSelectedCustomSplitButton == customSplitButtonVoiceGeneric)
                    {
                        UpdateVoiceMembership(e.ItemTag);
                    }
                    else
                    {
                        UpdateMemberships();
                    }
                }
            }
        }

        /// <summary>
        /// Update voice membership based on action selected 
        /// </summary>
        private void UpdateVoiceMembership(Guid agentId)
        {
            // Binding and license-tracker events are suspended during the change so that
            // intermediate states do not fire updates. They are turned back on only after the
            // lists and licenses have been rebuilt.
            BindingSuspended = true;
            LicenseTracker.Get().SuspendEvents = true;
            try
            {
                switch (mButtonAction)
                {
                    case CustomSplitButtonAction.Delete:
                        // Each action looks up the assigned agent by agentId with First, so an ID
                        // missing from the list throws and ends up in the catch below.
                        DataSource.AssignedAgents.Delete(DataSource.AssignedAgents.First(agent => agent.ID == agentId));
                        break;
                    case CustomSplitButtonAction.Disassociate:
                        DataSource.UnassignAgents(DataSource.AssignedAgents.First(agent => agent.ID == agentId));
                        break;
                    case CustomSplitButtonAction.MakeHistorical:
                        SetAgentRealTimeHistorical(DataSource, DataSource.AssignedAgents.First(agent => agent.ID == agentId), false);
                        break;
                }
                UpdateAssignedAgentLists();
                UpdateEmployeeLicense();
                LicenseTracker.Get().SuspendEvents = false;
                BindingSuspended = false;
                // The dirty flag is sticky: once the page is dirty it stays dirty, and it becomes
                // dirty if the employee now is.
                PageIsDirty = PageIsDirty || DataSource.IsDirty;
                App.RefreshingTabs(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any failure shows the device-delete error box and logs the exception instead of
                // propagating it.
                MessageBox.Show(Resources.ErrorDeletingDeviceMessage, Resources.ErrorDeletingDeviceCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, "Following error occured while updating voice membership. {0}", ex);
            }
        }

        private void UpdateAssignedAgentLists()
        {
            // The voice button lists only offboard voice agents when there is exactly one
            // voice-only media server and exactly one offboard server of type CiscoOffboardVoice.
            // For example, one voice server with two CiscoOffboardVoice servers falls back to all
            // voice node types.
            if (LookUpManager.MediaServerVoiceOnly.Count == 1)
            {
                if (LookUpManager.MediaServerOffboardVoiceOnly.Count(ms => ms.MediaServerType == NodeTypes.CiscoOffboardVoice) == 1)
                {
                    // Where returns a deferred query, so the button sees AssignedAgents as they
                    // are when it enumerates the query, not as they were at this call.
                    customSplitButtonVoiceGeneric.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => MediaServerCollection.OffboardVoiceNodeTypes.Contains(agents.MediaServerType));
                }
                else
                {
                    customSplitButtonVoiceGeneric.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => MediaServerCollection.VoiceNodeTypes.Contains(agents.MediaServerType));
                }
            }
            else
            {
                customSplitButtonVoiceGeneric.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => MediaServerCollection.VoiceNodeTypes.Contains(agents.MediaServerType));
            }

            // Chat, email, fax and SMS each show only the agents whose media server type matches
            // their node type exactly.
            customSplitButtonChat.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => agents.MediaServerType == NodeTypes.Chat);
            customSplitButtonEmail.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => agents.MediaServerType == NodeTypes.Email);
            customSplitButtonFax.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => agents.MediaServerType == NodeTypes.Fax);
            customSplitButtonSMS.CollectionForContextMenu = DataSource.AssignedAgents.Where(agents => agents.MediaServerType == NodeTypes.Sms);
        }
    }
}
