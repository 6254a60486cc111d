/*
 * Applies the action chosen on an extension or agent split button (assign, make historical,
 * disassociate or delete) to every employee in the page's data source, and opens dialogs that
 * create or link extensions for the current employee. UpdateAssignments reads the action and
 * button stored by the click handlers. It detaches the DataSourceChanged handler, branches per
 * employee on action and button, and refreshes the matching list. It re-attaches the handler at
 * the end. The real-time and historical helpers work on a fresh copy of each clean agent, fetched
 * by ID, swap it back into the employee's collection and recompute licenses. Default CoR and CoS
 * values come from the ICP3300 server's options, and Guid.Empty means no default exists.
 */
using System;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Dialogs;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using IEntity = jaltaRen.Configuration.BusinessObjects.IEntity;

namespace YourSiteExplorer.Pages
{
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {

	/// <summary>
	/// Works from mButtonAction and mSelectedCustomSplitButton, so a click handler such as
	/// CustomSplitButtonExtensionCreateNewItem must set both before this runs.
	/// </summary>
	private void UpdateAssignments()
	{
	    BindingSuspended = true;
	    LicenseTracker.Get().SuspendEvents = true;
	    // The loop edits entities, so OnDataSourceChanged is detached to keep it from firing for
	    // those edits. It is re-attached after the loop.
	    DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;
	    for (int i = 0; i < DataSourceContainer.DataSource.Count; i++)
		{
		    var employee = (Employee) DataSourceContainer.DataSource[i];
		    if (mButtonAction == CustomSplitButtonAction.Assign)
		    {
			if (mSelectedCustomSplitButton == customSplitButtonExtension)
			{
			    var app = ObjectModel.App.LicenseInfo;
			    // Under the Elderix licence, existing extensions are re-enabled for monitoring.
			    // The count checked is on the page's DataSource, not the loop's employee, and when
			    // it is zero the create-extension dialog opens.
			    if (app.IsLicensedForElderixCC)
			    {
				if (DataSource.AssignedExtensions.Count > 0)
				{
				    foreach (Extension extension in employee.AssignedExtensions.Cast<Extension>())
				    {
					// A clean extension is replaced by a copy fetched by ID, while a dirty one
					// keeps its pending edits. The name is taken from the listed extension either
					// way.
					Extension updatedExtension = extension.IsDirty ? extension : Extension.GetByID(extension.ID);
					updatedExtension.IsMitaiEnabled = true;
					updatedExtension.RealtimeMonitoringDisabled = false;
					updatedExtension.Name = extension.Name;
					employee.AssignedExtensions.Swap(updatedExtension);
				    }
				}
				else
				{
				    CreateExtension();
				}
				customSplitButtonExtension.CollectionForContextMenu = DataSource.AssignedExtensions;
			    }
			    else // Non-Elderix
			    {
				// Without the Elderix licence, a new costed extension named after the employee is
				// created on the employee's media server.
				MediaServerBase mediaServer = FindMediaServer(employee);
				Extension extension = Extension.New();
				extension.Name = employee.Name;
				extension.Reporting = employee.Reporting;
				extension.MediaServerRefId = mediaServer.ID;
				extension.IsCosted = true;
				employee.AssignExtensions(extension);
				customSplitButtonExtension.CollectionForContextMenu = DataSource.AssignedExtensions;
			    }
			}
                        else // customSplitButtonAgent
			{
			    // Agents are reloaded only when the ASSIGNEDAGENT property is unchanged and no
			    // assigned agent is dirty, so a reload never drops pending edits.
			    if (!employee.ChangedProperties.Contains("ASSIGNEDAGENT"))
			    {
				if (!employee.AssignedAgents.Any(a => a.IsDirty))
				{
				    employee.LoadAssignedAgents();
				    employee.LoadUnassignedAgents();
				}
			    }
			    MediaServerBase mediaServer = FindMediaServer(employee);
			    // A new agent is built only if the employee has none on this server. Otherwise the
			    // existing agents on it are switched to real-time (value true).
			    if (mediaServer != null && !employee.AssignedAgents.Any(agent => agent.MediaServerRefId == mediaServer.ID))
			    {
				    Agent agent = Agent.New();
				    agent.MediaServerRefId = mediaServer.ID;
				    agent.EmployeeRefId = employee.ID;
				    agent.FirstName = employee.FirstName;
				    agent.LastName = employee.LastName;
				    // Offboard voice is true only for an S320_SIP server, and such an agent takes
				    // the employee's Reporting number.
				    agent.IsOffboardVoice = (mediaServer.MediaServerType == NodeTypes.S320_SIP);

				    if (agent.IsOffboardVoice)
				    {
					agent.Reporting = employee.Reporting;
				    }

				    // For S320_SIP with an empty LineURI, the Reporting number becomes the
				    // LineURI, and the SIP address is built from it and the server's IP address.
				    // An S320_SIP server whose employee already has a LineURI falls to the else
				    // branch.
				    if (mediaServer.MediaServerType == NodeTypes.S320_SIP && string.IsNullOrEmpty(employee.LineURI))
				    {
					employee.LineURI = employee.Reporting;
					employee.SIPAddress = CreateSipAddress(employee.LineURI, mediaServer.IPAddress);
				    }
				    else
				    {
					agent.Reporting = employee.Reporting;
					// Elderix node types get their default CoR and CoS. Both helpers cast the
					// server directly to ICP3300MediaServer.
					if (MediaServerCollection.ElderixNodeTypes.Contains(mediaServer.MediaServerType))
					{
					    agent.CorRefID = GetDefaultCoR(mediaServer);
					    agent.CosRefID = GetDefaultCoS(mediaServer, agent.IsExternalHotDeskUserEnabled);
					}
				    }

				    // Hot desking is turned on only when the server really is an
				    // ICP3300MediaServer with ACD hot desking.
				    if (mediaServer.MediaServerType == NodeTypes.ICP3300)
				    {
					var icp3300 = mediaServer as ICP3300MediaServer;
					if (icp3300 != null)
					{
					    if (icp3300.HasACDHotDesking)
					    {
						agent.IsHotDesking = true;
					    }
					}
				    }

				    employee.AssignAgents(agent);
				    LookUpManager.ResetAgentsAll();
				    // On a SIP node type, a non-offboard agent whose employee has no extension
				    // also gets a new extension on the same server. Unlike the other paths, it is
				    // not marked costed.
				    if (MediaServerCollection.SIPNodeTypes.Contains(mediaServer.MediaServerType) && !agent.IsOffboardVoice &&
					!employee.AssignedExtensions.Any())
				    {
					Extension extension = Extension.New();
					extension.Name = employee.Name;
					extension.Reporting = employee.Reporting;
					extension.MediaServerRefId = mediaServer.ID;
					employee.AssignExtensions(extension);
					customSplitButtonExtension.CollectionForContextMenu = DataSource.AssignedExtensions;
				    }

			    }
			    else
			    {
				SetAssignedAgentsRealTimeHistorical(employee, mediaServer, true);
			    }
			    LookUpManager.ResetAgentsAll();
			}
		    }
		    else if (mButtonAction == CustomSplitButtonAction.MakeHistorical)
		    {
			if (mSelectedCustomSplitButton == customSplitButtonExtension)
			{

			    foreach (Extension extension in employee.AssignedExtensions.Cast<Extension>())
			    {
				Extension updatedExtension = extension.IsDirty ? extension : Extension.GetByID(extension.ID);
				updatedExtension.IsMitaiEnabled = false;
				updatedExtension.RealtimeMonitoringDisabled = true;
				updatedExtension.Name = extension.Name;
				employee.AssignedExtensions.Swap(updatedExtension);
			    }
			}
			else
			{
			    if (!employee.ChangedProperties.Contains("ASSIGNEDAGENT"))
			    {
				if (!employee.AssignedAgents.Any(a => a.IsDirty))
				{
				    employee.LoadAssignedAgents();
				    employee.LoadUnassignedAgents();
				}
			    }
			    // The AgentNameNotSet node applies the change to the agents on every voice-only
			    // media server that is not historical. Any other node applies it only to the
			    // employee's own server.
			    if (mSelectedCustomSplitButton.Node == NodeTypes.AgentNameNotSet)
			    {
				// Make all media servers historical
				var mediaServers = new MediaServerCollection().WhereIsVoiceOnly().Where(MediaServerBase.Properties.IsHistorical, false).Load();
				foreach (MediaServerBase mediaServer in mediaServers.Cast<MediaServerBase>())
				{
				    SetAssignedAgentsRealTimeHistorical(employee, mediaServer, false);
				}
			    }
			    else
			    {
				SetAssignedAgentsRealTimeHistorical(employee, FindMediaServer(employee), false);
			    }
			}
		    }
		    else if (mButtonAction == CustomSplitButtonAction.Disassociate)
		    {
			// Removes every agent whose media server type equals the selected button's node, cast
			// to NodeTypes.
			if (employee.AssignedAgents.Any(agent => agent.MediaServerType == (NodeTypes)mSelectedCustomSplitButton.Node))
			{
			    List<Agent> agentToDisassociate = employee.AssignedAgents.Where(agent => agent.MediaServerType == (NodeTypes)mSelectedCustomSplitButton.Node).ToList();
			    foreach (Agent agent in agentToDisassociate)
			    {
				employee.UnassignAgents(agent);
			    }

			    LookUpManager.ResetAgentsAll();
			}
		    }
		    else if (mButtonAction == CustomSplitButtonAction.Delete)
		    {
			if (mSelectedCustomSplitButton == customSplitButtonExtension)
			{
			    // Each assigned extension is passed to Delete, and the extension list is refreshed
			    // straight after.
			    foreach (Extension extension in employee.AssignedExtensions.Cast<Extension>())
			    {
				employee.AssignedExtensions.Delete(extension);
			    }
			    UpdateAssignedExtensionList();
			}
			else
			{
			    MediaServerBase mediaServer = FindMediaServer(employee);
			    // Deletes the agents on the employee's server type and drops them from the newly
			    // added collection, then recomputes licenses.
			    List<Agent> agents = employee.AssignedAgents.Where(agent => agent.MediaServerType == (NodeTypes)mediaServer.MediaServerType).ToList();
			    try
			    {
				foreach (Agent agent in agents)
				{
				    employee.AssignedAgents.Delete(agent);
				    employee.RemoveFromNewlyAddedAgentCollection(agent);
				}

				employee.UpdateLicenses();
				LookUpManager.ResetAgentsAll();
			    }
			    catch (Exception e)
			    {
				// The two Cloudlink proxy exceptions are logged and shown in a message box, and
				// the loop continues. Any other exception is rethrown.
				if (e is CloudlinkProxyInaccessibleException)
				{
				    Logger.Log(Level.ERROR, "CloudlinkProxyInaccessibleException {0}", e.Message);
				    MessageBox.Show(Properties.Resources.CloudlinkProxyInaccessibleException, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else if (e is CloudlinkProxyConfigValidationException)
				{
				    Logger.Log(Level.ERROR, "CloudlinkProxyConfigValidationException {0}", e.Message);
				    MessageBox.Show(Properties.Resources.CloudlinkProxyConfigValidationException, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
				    throw;
				}
			    }
			}

		    }
		    // The account code button refreshes neither list. Every other button that is not the
		    // extension button refreshes the agent lists.
		    if (mSelectedCustomSplitButton == customSplitButtonExtension)
		    {
			UpdateAssignedExtensionList();
		    }
		    else if (mSelectedCustomSplitButton != customSplitButtonAccountcode)
		    {
			UpdateAssignedAgentLists();
		    }
		}

            // Update employee default license value
            UpdateEmployeeLicense();

	    // Re-attached only after the license update, so that update does not trigger
	    // OnDataSourceChanged either.
	    DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
	}

	/// <summary>
	/// The direct cast throws for a server that is not an ICP3300, so the null check only covers a
	/// null server. Callers pass only Elderix node types.
	/// </summary>
	private static Guid GetDefaultCoR(MediaServerBase mediaServer)
	{
	    var elderix = (ICP3300MediaServer)mediaServer;
	    Guid corId = Guid.Empty;
	    if (elderix != null)
	    {
		// Takes the first CoR option flagged Default. Guid.Empty is returned when no option is
		// flagged.
		var cor = elderix.GetCorOptionsCollection().FirstOrDefault(cor1 => cor1.Default);
		if (cor != null)
		{
		    corId = cor.ID;
		}
	    }
	    return corId;
	}

	/// <summary>
	/// Same pattern as GetDefaultCoR. The default CoS is chosen by PageUtil according to the
	/// external hot-desk flag, and Guid.Empty is returned when none exists.
	/// </summary>
	private static Guid GetDefaultCoS(MediaServerBase mediaServer, bool isExternalHotDeskEnabled)
	{
	    var elderix = (ICP3300MediaServer)mediaServer;
	    Guid cosId = Guid.Empty;
	    if (elderix != null)
	    {
		var cos = PageUtil.GetDefaultCOS(elderix, isExternalHotDeskEnabled);
		if (cos != null)
		{
		    cosId = cos.ID;
		}
	    }
	    return cosId;
	}

	/// <summary>
	/// Single-agent form of SetAssignedAgentsRealTimeHistorical. A clean agent is re-fetched by ID
	/// before the flags are set, and the copy is swapped into the collection.
	/// </summary>
	private static void SetAgentRealTimeHistorical(Employee dataSource, Agent selectedAgent, bool value)
	{
	    Agent agent = selectedAgent.IsDirty ? selectedAgent : Agent.GetByID(selectedAgent.ID);
	    // IsRealTime and IsMitaiEnabled always receive the same value.
	    agent.IsRealTime = agent.IsMitaiEnabled = value;
	    if (agent.IsOffboardVoice)
	    {
		agent.Reporting = dataSource.Reporting;
	    }
	    dataSource.AssignedAgents.Swap(agent);
	}
        
	private static void SetAssignedAgentsRealTimeHistorical(Employee dataSource, MediaServerBase mediaServer, bool value)
	{
	    // Filtered by the server's ID and copied with ToList, so swapping entries inside the loop
	    // does not change the sequence being enumerated.
	    var agents = dataSource.AssignedAgents.Where(agent => agent.MediaServerRefId == mediaServer.ID).ToList();
	    foreach (Agent selectedAgent in agents)
	    {
		Agent agent = selectedAgent.IsDirty ? selectedAgent : Agent.GetByID(selectedAgent.ID);
		agent.IsRealTime = agent.IsMitaiEnabled = value;
		if (agent.IsOffboardVoice)
		{
		    agent.Reporting = dataSource.Reporting;
		}
		dataSource.AssignedAgents.Swap(agent);
	    }
	    // Licenses are recomputed once, after all agents on the server are swapped. This also runs
	    // when no agent matched.
	    dataSource.UpdateLicenses();
	}

	/// <summary>
	/// Stores the chosen action and the extension button for UpdateAssignments, then runs
	/// UpdateMemberships.
	/// </summary>
	private void CustomSplitButtonExtensionCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs e)
	{
	    mButtonAction = e.action;
	    mSelectedCustomSplitButton = customSplitButtonExtension;
	    UpdateMemberships();
        }

	private void CustomSplitButtonExtensionNewLinkClicked(object sender, EventArgs e)
	{
	    CreateExtension();
        }

	private void CreateExtension()
	{
	    var extension = Extension.New();
	    extension.Name = DataSource.Name;
	    // Dialable falls back to the Reporting number only when BusinessPhone is null, not when it
	    // is empty.
	    extension.Dialable = DataSource.BusinessPhone ?? DataSource.Reporting;
	    extension.IsCosted = true;
	    using (var page = new ExtensionPage())
	    {
		using (var form = new PropertyForm(Properties.Resources.Extensions, page, extension))
		{
		    if (form.ShowDialog() == DialogResult.OK)
		    {
			// The extension is assigned only on OK. The list below is refreshed even when the
			// dialog is cancelled.
			DataSource.AssignExtensions(form.PropertyControl.DataSource as Extension);
		    }
		}
	    }
	    UpdateAssignedExtensionList();
	}

	private void CustomSplitButtonExtensionAssociationLinkClicked(object sender, EventArgs e)
	{
	    using (var unassignExtension = new PagedEntityDialog(Properties.Resources.SelectUnassignedExtension))
	    {
		GroupingFilteredPagedList pagedList = unassignExtension.PagedList;
		var extensions = new ExtensionCollection();
		// Unassigned extensions are loaded only when the cached collection is empty, so an empty
		// result is reloaded on every open.
		if (DataSource.UnassignedExtensions.Count == 0)
		{
		    DataSource.LoadUnassignedExtensions();
		}
		extensions.AddRange(DataSource.UnassignedExtensions);
		// The source collection's where-infos are copied onto the new collection handed to the
		// paged list.
		extensions.SetWhereInfos(DataSource.UnassignedExtensions.GetWhereInfos());
		pagedList.DataSource = extensions;
		pagedList.SortByColumnName = Extension.Properties.Name.FieldName;
		pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(Extension.Properties.Name.FieldName));
		pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(Extension.Properties.Reporting.FieldName));

		AddColumn(pagedList, Extension.Properties.Name);
		AddColumn(pagedList, Extension.Properties.Reporting);

		GroupingFilteredList gFlist = pagedList.GroupingFilteredList;
		// The media-server lookup cell model is registered once per grid under cMediaServerLookUp,
		// and it lists only voice-only servers.
		if (!gFlist.Grid.TableModel.CellModels.ContainsKey(cMediaServerLookUp))
		{
		    gFlist.Grid.TableModel.CellModels.Add(cMediaServerLookUp,
						      new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(gFlist.Grid.TableModel,
														  new MediaServerCollection().WhereIsVoiceOnly()));
		}
		AddColumn(Extension.Properties.MediaServerRefId.Name, Properties.Resources.MediaServer, pagedList.GroupingFilteredList, cMediaServerLookUp, false, true);

		if (unassignExtension.ShowDialog(this) == DialogResult.OK)
		{
		    foreach (Guid checkedItemID in pagedList.CheckedEntities)
		    {
			// Each checked ID is matched against the unassigned extensions. If no extension
			// matches, FirstOrDefault passes null to AssignExtensions.
			DataSource.AssignExtensions(DataSource.UnassignedExtensions.FirstOrDefault(extension => extension.ID == checkedItemID));
		    }
		}
		UpdateAssignedExtensionList();
	    }
	}
    }
}
