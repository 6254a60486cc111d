/*
 * Handles the voice-agent side of the employee page: creating a new voice agent for the employee,
 * attaching existing unassigned voice agents, and choosing the media server that a split-button
 * action targets. The create and associate handlers suspend binding and unhook OnDataSourceChanged
 * while their dialogs run, then restore both afterwards. Split-button option handlers store the
 * clicked button and action in shared fields and call UpdateMemberships, which applies assignments
 * and re-enables license events and binding. FindMediaServer reads the stored button to pick a
 * server, caching a chosen voice server in mSelectedVoiceMediaServer so a later VoiceServer lookup
 * can reuse it.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using Csla;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
namespace YourSiteExplorer.Pages {
    using App = YourSiteExplorer.ObjectModel.App;
    using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;
	public partial class EmployeePage : DataPageBase, IPersistPageStateInfo {
		/// <summary>
		/// Picks a voice server without asking when possible: a single non-historical voice server
		/// wins outright, otherwise a single match on the employee's site wins, otherwise the user
		/// chooses. For example, three voice servers with two on the employee's site open the
		/// dialog. Returns null if the dialog is cancelled.
		/// </summary>
		private static MediaServerBase FindAVoiceMediaServer(jaltaRen.Configuration.BusinessObjects.Employee currentEmp) {
			MediaServerBase returnValue = null;
			MediaServerCollection mediaServerCollectionVoice = (MediaServerCollection) new MediaServerCollection().WhereIsVoiceOnly()
			                                                                                                       .Where(MediaServerBase.Properties.IsHistorical, false)
			                                                                                                       .Load();
			if (mediaServerCollectionVoice.Count == 1) {
				returnValue = mediaServerCollectionVoice.First();
			}
			else {
				var voiceServers = mediaServerCollectionVoice.Where(server => server.SiteRefId == currentEmp.SiteRefId).ToList();

				if (voiceServers.Count == 1) {
					returnValue = voiceServers.First();
				}
				else {
					BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName });
					// The dialog lists every loaded voice server, not only those on the employee's
					// site.
					dialog.SetDataSource<MediaServerCollection, MediaServerBase>(null, mediaServerCollectionVoice);
					dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
					// Single selection keeps GetSelectedRecord to one server.
					dialog.GroupingFilteredpagedList.AllowMultiSelect = false;
					if (dialog.ShowDialog() == DialogResult.OK) {
						MediaServerBase record = (MediaServerBase)(dialog.GetSelectedRecord());
						returnValue = record;
					}
					dialog.Dispose();
				}
			}
			return returnValue;
		}
		
		private void CustomSplitButtonVoiceCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs e) {
			// Records the voice button whatever the sender was, so FindMediaServer takes its voice
			// branch.
			mSelectedCustomSplitButton = customSplitButtonVoiceGeneric;
			mButtonAction = e.action;
			UpdateMemberships();
		}
		
		private void CustomSplitButtonVoiceNewLinkClicked(object sender, EventArgs e) {
			CreateVoiceAgent();
		}
		
		private void CreateVoiceAgent() {
			// Binding and change notifications stay off while the agent is built and assigned, so
			// intermediate edits do not trigger rebinding; they are turned back on at the end on
			// both paths.
			BindingSuspended = true;
			DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;
			
			// When the button allows only one item, nothing is created if the employee already
			// holds an agent of a voice node type.
			if (!customSplitButtonVoiceGeneric.AllowOnlyOneItem || !(DataSource.AssignedAgents.Any(agents => MediaServerCollection.VoiceNodeTypes.Contains(agents.MediaServerType)))) {
				Agent agent = Agent.New();

				agent.EmployeeRefId = DataSource.ID;
				agent.FirstName = DataSource.FirstName;
				agent.LastName = DataSource.LastName;
				string regex = jaltaRen.Configuration.BusinessObjects.Properties.Resources.AgentReportingRegex;
				string reportingName = jaltaRen.Configuration.BusinessObjects.Employee.Properties.Reporting.Name;
				// The employee's reporting value is copied only if it passes the agent reporting
				// pattern with a range of 1 to 7; otherwise the new agent's reporting is left
				// unset.
				var range = new Range(1, 7);
				if (RegExMatch(DataSource, CommonRules.DialableValidator(reportingName, regex, range))) {
					agent.Reporting = DataSource.Reporting;
				}
				AgentPage page = new AgentPage(Utils.BrowseEntityUtil.MediaServerFilterType.VoiceOnly) {
					ShowAssociatedEmployee = false
				};
				using (PropertyForm form = new PropertyForm(Properties.Resources.Agent, page, agent)) {
					form.Store = false;
					if (form.ShowDialog() == DialogResult.OK) {
						// The offboard flag follows the media server chosen for the agent in the
						// page.
						agent.IsOffboardVoice = agent.GetMediaServer().IsOffboardAcdCapable;
						// The agent is attached to the employee only on OK; a cancelled form
						// leaves the employee unchanged.
						DataSource.AssignAgents(agent);
					}
				}
			
				UpdateAssignedAgentLists();
				UpdateEmployeeLicense();
			}

			BindingSuspended = false;
			DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
		}
		
		/// <summary>
		/// Candidates for association are agents with no employee and a voice media type.
		/// </summary>
		private static AgentCollection LoadAvailableVoiceAgents() {
			AgentCollection collection = (AgentCollection)new AgentCollection().WhereIsNull(Agent.Properties.EmployeeRefId).WhereIn(Agent.Properties.MediaServerType, MediaSyncUtil.VoiceMediaTypes).Load();
			return collection;
		}
		
		private void CustomSplitButtonVoiceAssociationLinkCLicked(object sender, EventArgs e) {
			BindingSuspended = true;
			DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;
			
			using (PagedEntityDialog pagedEntityDialog = new PagedEntityDialog(Properties.Resources.SelectUnassignedAgents)) {
				GroupingFilteredPagedList pagedList = pagedEntityDialog.PagedList;
				pagedList.DataSource = LoadAvailableVoiceAgents();
				pagedList.SortByColumnName = (Agent.Properties.Name.FieldName);
				pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(new GridColumnDescriptor(Agent.Properties.Name.FieldName));
				pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(new GridColumnDescriptor(Agent.Properties.Reporting.FieldName));
				pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(new GridColumnDescriptor(Agent.Properties.MediaServerName.FieldName));

				AddColumn(pagedList, Agent.Properties.Name);
				AddColumn(pagedList, Agent.Properties.Reporting);

				var grid = pagedList.GroupingFilteredList;
				// The lookup cell model is registered once per grid; the key check avoids adding
				// the same key twice.
				if (!grid.Grid.TableModel.CellModels.ContainsKey(cMediaServerLookUp)) {
					grid.Grid.TableModel.CellModels.Add(cMediaServerLookUp, new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(grid.Grid.TableModel, new MediaServerCollection().WhereIsVoiceOnly()));
				}

				AddColumn(Agent.Properties.MediaServerRefId.Name, Properties.Resources.MediaServer, pagedList.GroupingFilteredList, cMediaServerLookUp, false, true);
				
				if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK) {
					// Each checked ID is reloaded; IDs that no longer resolve to an agent are
					// skipped.
					foreach (Guid checkedRecordId in pagedList.CheckedEntities) {
						Agent selectedAgent = Agent.GetByID(checkedRecordId);
						if (selectedAgent != null) {
							DataSource.AssignAgents(selectedAgent);
						}
					}
				}
				
				// The lists and license are refreshed even when the dialog is cancelled.
				UpdateAssignedAgentLists();
				UpdateEmployeeLicense();
			}

			BindingSuspended = false;
			DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
		}
		
		private void CustomSplitButtonMccSingleOffboardVoiceCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs e) {
			// Stores the clicked button so FindMediaServer can choose a server by its Node.
			mSelectedCustomSplitButton = sender as CustomSplitButton;
			mButtonAction = e.action;
			UpdateMemberships();
		}
		
		private void UpdateMemberships() {
			UpdateAssignments();
			LicenseTracker.Get().SuspendEvents = false;
			BindingSuspended = false;

			// Once the page is dirty it stays dirty; otherwise it follows the employee's own dirty
			// state.
			PageIsDirty = PageIsDirty || DataSource.IsDirty;
			
			App.RefreshingTabs(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Returns the media server for the button stored by the option handlers. Voice and
		/// extension buttons run the voice picker, and every other button maps its node type to a
		/// server.
		/// </summary>
		private MediaServerBase FindMediaServer(jaltaRen.Configuration.BusinessObjects.Employee currentEmployee) {
			MediaServerBase returnValue = null;
			
			if (mSelectedCustomSplitButton == customSplitButtonVoiceGeneric || 
			    mSelectedCustomSplitButton == customSplitButtonExtension
			)
			{
				// The picker may show a dialog, so it has to run on the UI thread. Invoke blocks
				// until the lambda finishes, so returnValue is set before the return.
				if (InvokeRequired)
				{
					Invoke((MethodInvoker)(() =>
					{
						var mediaServer = FindAVoiceMediaServer(currentEmployee);
						mSelectedVoiceMediaServer = mediaServer;
						returnValue = mediaServer;
					}));
				}
				else
				{
					var mediaServer = FindAVoiceMediaServer(currentEmployee);
					mSelectedVoiceMediaServer = mediaServer;
					returnValue = mediaServer;
				}
			}
			else
			{ 
				switch (mSelectedCustomSplitButton.Node) {
					case NodeTypes.EmailServer:
						// First throws InvalidOperationException if no non-historical server of
						// that kind exists.
						returnValue = LookUpManager.EmailMediaServerOnly.First(ms => !ms.IsHistorical);
						break;
					case NodeTypes.ChatServer:
						returnValue = LookUpManager.ChatMediaServerOnly.First(ms => !ms.IsHistorical);
						break;
					case NodeTypes.VoiceServer:
						// Reuses the voice server cached by an earlier voice or extension lookup;
						// this is null if none was chosen.
						returnValue = mSelectedVoiceMediaServer;
						break;
					case NodeTypes.SocialMediaServer:
						returnValue = LookUpManager.OpenMediaMediaServerOnly.First(ms => !ms.IsHistorical);
						break;
					case NodeTypes.SmsServer:
						returnValue = LookUpManager.SmsMediaServerOnly.First(ms => !ms.IsHistorical);
						break;
					case NodeTypes.RemoteAgentOffboardVoiceServerClass:
						// Limits the choice to non-historical voice servers whose type is an
						// offboard voice node type.
						returnValue = LookUpManager.MediaServerVoiceOnly.First(ms => !ms.IsHistorical && MediaServerCollection.OffboardVoiceNodeTypes.Contains(ms.MediaServerType));
						break;
				}
			}
			return returnValue;
		}
	}
}
