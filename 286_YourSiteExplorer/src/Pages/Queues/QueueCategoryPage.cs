/*
 * Runs the grid page that lists queues, letting users add, filter, toggle and delete them.
 * InitializeGrid and InitializeCustomCellModels set up columns, license-dependent filters and
 * lookup cells. The designer's context-menu items are moved into the grid menu and shown per the
 * current row. The Add button toggles a popup whose menu is rebuilt from license flags on each
 * open. Each add handler puts a new queue at the top of the grid. Deletion picks a confirmation
 * text from the selected rows' media servers and removes SIP queues through the shared media sync
 * controller before the base delete runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using Csla.Validation;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Lookup;

using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.Properties;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Utils;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;


namespace YourSiteExplorer.Pages.Queues
{
    using Resources = YourSiteExplorer.Properties.Resources;
	public partial class QueueCategoryPage : CategoryPageBase
	{
		/// <summary>
		/// Static, so every page instance shares one controller; OnBeforeDelete uses it to delete
		/// SIP queues through media sync.
		/// </summary>
		private static readonly IMediaSyncController mMediaSyncController = new MediaSyncController(new MediaSyncFactory());

		public QueueCategoryPage()
		{
			InitializeComponent();

			/* this control is not using the smart layout */
			pnlAddOptions.Height = mnuAdd.Height = tsAddVoiceQueue.Height * (mnuAdd.Items.Count + 1);
			// The menu is built on each Add click, so it starts empty.
			mnuAdd.Items.Clear();
			// Focus leaving the popup by either route clears the menu and hides the panel. This is
			// what lets the next Add click rebuild it from scratch. The height set above was
			// measured while the menu still held all eight designer items, so it is nine item
			// heights.
			pnlAddOptions.LostFocus += OnPanelAddOptionsLostFocus;
			pnlAddOptions.Leave += OnPanelAddOptionsLostFocus;
		}

		#region public override System.Guid ID

		/// <summary>
		/// The page's identity is the application's queue category identifier.
		/// </summary>
		public override Guid ID
		{
			get
			{
				return ObjectModel.App.QueueCategoryIdentifier;
			}
		}

		#endregion      
 
		#region public override void LoadState ()

		/// <summary>
		/// Binding is suspended and the collection is replaced before base.LoadState runs, so base
		/// loading starts from an empty QueueCollection.
		/// </summary>
		public override void LoadState()
		{
			BindingSuspended = true;

			// Avoid first chance exception, list of devices doesn't get populated quick enough in a new datasource.  JIRA PFWM-6321
			m_collection = new QueueCollection();

			base.LoadState();
		}

		#endregion

		#region public override void ResetState ()

		/// <summary>
		/// Unlike LoadState, the base reset runs first and the empty collection is assigned
		/// afterwards, so it is what remains once the reset finishes.
		/// </summary>
		public override void ResetState()
		{
			base.ResetState();

			// Avoid first chance exception, list of devices doesn't get populated quick enough in a new datasource.  JIRA PFWM-6321
			m_collection = new QueueCollection();
		}

		#endregion

		#region public override void PageLoad()

		public override void PageLoad()
		{
			base.PageLoad();
			// Set after base.PageLoad has run.
			groupingFilteredList.ShowImportButton = true;
		}

		#endregion

		#region protected override void InitializeGrid()

		protected override void InitializeGrid()
		{
			base.InitializeGrid();
			// Grid setup runs only before the page is loaded and while the grid has no data
			// source, so later calls add no duplicate columns or filters.
			if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
			{
				groupingFilteredList.Grid.BeginUpdate();
				try
				{
					// EndUpdate sits in the finally block, so the grid resumes painting even if
					// column loading throws.
					LoadColumns();

					if (ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
					{
						// With the SIPCC license this column is removed from the table descriptor.
						groupingFilteredList.Grid.TableDescriptor.Columns.Remove("UnavailableAnswerPointDirectoryNumber");
					}
 

					// Filter set by license. Voice without SIPCC adds Voice, Path and Ring Group.
					// Voice with SIPCC adds only Voice. No voice and no SIPCC adds only Ring
					// Group. No voice with SIPCC adds none of these three.
					if (ObjectModel.App.LicenseInfo.IsLicensedForVoice)
					{
						base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByVoice, QueueCollection.VoiceOnlyClause());
						if (!ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
						{
							base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByPath, new WhereInfo(QueueBase.Properties.QueueType, QueueType.Call));
							base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByRingGroup, new WhereInfo(QueueBase.Properties.QueueType, QueueType.RingGroup));
						}
					}
					else if (!ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
					{
						base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByRingGroup, new WhereInfo(QueueBase.Properties.QueueType, QueueType.RingGroup));
					}


					// Email, Chat, Sms and Open Media filters are added whatever the license.
					base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByEmail, QueueCollection.EmailOnlyClause());
					base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByChat, QueueCollection.ChatOnlyClause());
					base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterBySms, QueueCollection.SmsOnlyClause());
					base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByOpenMedia, QueueCollection.OpenMediaOnlyClause());

					if (!ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
					{
						// Shown only without SIPCC, this filter keeps queues whose
						// Recording1Dialable is not equal to the empty string.
						base.AddFilterBy(YourSiteExplorer.Properties.Resources.FilterByRad, new WhereInfo(QueueBase.Properties.Recording1Dialable, new string[] { string.Empty }, CriteriaOperator.NotEqualTo));
					}

					// The Reporting and Dialable columns are added to the columns searched on.
					AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
					AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Dialable"]);


				}
				finally
				{
					groupingFilteredList.Grid.EndUpdate(true);
				}
			}
		}

		#endregion

		#region protected override void InitializeCustomCellModels()

		protected override void InitializeCustomCellModels()
		{
			base.InitializeCustomCellModels();

			// The business-hours cell offers every BusinessSchedule from the lookup manager and
			// browses by schedule name.
			AddLookupBrowseButtonCell(
			  QueueBase.Properties.BusinessHoursRefId.Name,
			  "BusinessHoursLookup",
			  new LookupBrowseButtonCellModel<
				  BusinessScheduleCollection, BusinessSchedule>(groupingFilteredList.Grid.TableModel,
				  LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>, QueueBase.Properties.BusinessHoursRefId.Name),
			  new BrowseEntityCollectionDialogInfo(YourSiteExplorer.Properties.Resources.SelectScheduleTitle, BusinessSchedule.Properties.Name.Name));


			// The media-server lookup is a lambda, so the WhereIsDeviceMediaOnly-filtered
			// collection is built whenever the cell model requests its values.
			AddLookupBrowseButtonCell(
			 QueueBase.Properties.MediaServerRefId.Name,
			 "MediaServerLookup",
			 new LookupBrowseButtonCellModel<
				 MediaServerCollection, MediaServerBase>(groupingFilteredList.Grid.TableModel,
				 () => LookupManagerEx.GetLookupValueList<MediaServerCollection>(new MediaServerCollection().WhereIsDeviceMediaOnly()), QueueBase.Properties.MediaServerRefId.Name),
			 new BrowseEntityCollectionDialogInfo(YourSiteExplorer.Properties.Resources.SelectMediaServerTitle, MediaServerBase.Properties.Name.Name));


			// QueueType values are shown through a localized enum cell model.
			GridHelper.InitializeCellModel(
			 groupingFilteredList.Grid, "QueueTypeViewer", new LocalizedEnumCellModel<QueueType>(groupingFilteredList.Grid.TableModel));	
		}

		#endregion

		#region protected override void InitializeContextMenu()

		protected override void InitializeContextMenu()
		{
			base.InitializeContextMenu();

			// A ToolStripItem can belong to one strip only, so adding these four moves them from
			// the designer's strip into the grid's context menu.
			GridContextMenu.Items.AddRange(
				new ToolStripItem[] { markDeviceInactiveToolStripMenuItem,
				markDeviceActiveToolStripMenuItem,
				enableMitaiToolStripMenuItem,
				disableMitaiToolStripMenuItem
			});
		}

		#endregion

		#region protected override void GridContextMenuStripOpening(object sender, CancelEventArgs args)

		protected override void GridContextMenuStripOpening(object sender, CancelEventArgs args)
		{
			base.GridContextMenuStripOpening(sender, args);

			// Visibility follows the current record only. If there is none, or it is not a
			// QueueBase, the items keep their previous visibility.
			if (groupingFilteredList.Grid.Table.CurrentRecord != null)
			{
				QueueBase queue = (groupingFilteredList.Grid.Table.CurrentRecord as Record).GetData() as QueueBase;
				if (queue != null)
				{
					// Exactly one of the active pair is shown. Example: an active Call queue with
					// IsMitaiEnabled false shows Mark Inactive and Enable Mitai.
					markDeviceInactiveToolStripMenuItem.Visible = queue.IsActive;
					markDeviceActiveToolStripMenuItem.Visible = !queue.IsActive;

					// Enable and disable are offered only for call and ring-group queues, according
					// to whether it is currently off or on.
					enableMitaiToolStripMenuItem.Visible = (queue.QueueType == QueueType.Call || queue.QueueType == QueueType.RingGroup) && !queue.IsMitaiEnabled;
					disableMitaiToolStripMenuItem.Visible = (queue.QueueType == QueueType.Call || queue.QueueType == QueueType.RingGroup) && queue.IsMitaiEnabled;
				}
			}
		}

		#endregion

		#region protected override void OnAddRow(object sender, AddRowEventArgs args)

		protected override void OnAddRow(object sender, AddRowEventArgs args)
		{
			// A non-empty menu means the popup is open, so a second Add click closes it instead of
			// rebuilding.
			if (mnuAdd.Items.Count > 0)
			{
				mnuAdd.Items.Clear();
				pnlAddOptions.Visible = false;
				return;
			}

			//Have we got a license for any of the Media Servers we want to add?
			if (ObjectModel.App.LicenseInfo.TotalVoiceMediaServerLicenses > 0 && !ObjectModel.App.LicenseInfo.IsBusinessReporter && !ObjectModel.App.LicenseInfo.IsBusinessReporterWithIvr)
			{
					// Example: voice licenses above zero, not a business reporter, MCC licensed
					// and no SIPCC gives Voice, Email, Chat, Sms, Open Media and Ring Group, in
					// that order.
					mnuAdd.Items.Add(tsAddVoiceQueue); //Add Voice Queue
			}

			if (ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
			{
				mnuAdd.Items.Add(tsAddSIPQueue); //add SIP Queue
			}

			if (ObjectModel.App.LicenseInfo.IsLicensedForMCC)
			{
				//if no license available then don't add menu option
				mnuAdd.Items.Add(tsAddEmailQueue); //Add Email Queue
				mnuAdd.Items.Add(tsAddChatQueue); //Add Chat Queue
				mnuAdd.Items.Add(tsAddSmsQueue); //Add sms Queue
                mnuAdd.Items.Add(tsAddOpenMediaQueue); //Add Open Media Queue

            }

			// Ring Group needs only voice media server licenses above zero; the business reporter
			// flags that hide Voice do not apply here.
			if (ObjectModel.App.LicenseInfo.TotalVoiceMediaServerLicenses > 0)
			{
				mnuAdd.Items.Add(tsAddRingGroup); //Add Ring Group
			}
			//Now do the show of the panel
			pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
			// The panel is shown even when no license added any item. Focusing it lets LostFocus
			// and Leave close it later.
			pnlAddOptions.Visible = true;
			pnlAddOptions.AutoSize = true;
			pnlAddOptions.BringToFront();
			pnlAddOptions.Focus();

			
		}

		#endregion

		#region protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs args)

		protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs args)
		{
			// These flags set the confirmation text. isSipHostEnabled is OR-ed across rows, so one
			// sync-enabled server keeps it true for every later row.
			bool is3300 = false;   //Check for 3300 queue type
			bool isSip = false;	//Check to see if there is a SIP queue type
			bool isSipHostEnabled = false;			//Check to see if SIP Queue has a host
			foreach (SelectedRecord rec in groupingFilteredList.Grid.Table.SelectedRecords)
			{
				QueueBase queue = rec.Record.GetData() as QueueBase;
				MediaServerBaseLookupValue server = LookupManagerEx.GetMediaServerBaseLookupList()
					.FirstOrDefault(ms => ms.ID.Equals(queue.MediaServerRefId));

				isSipHostEnabled |= MediaSyncUtil.SyncEnabledFor(server);

				// is3300 needs sync enabled on this or an earlier row, an Avaya-family queue, and
				// a Queue or RingGroup server. The queue must also exist on the media server and
				// not be new. Finding one ends the scan.
				if (isSipHostEnabled && queue != null && queue.MediaServerFamilyType == NodeFamilies.Avaya && server != null)
				{
					if (server.MediaServerType == NodeTypes.Queue || server.MediaServerType == NodeTypes.RingGroup)
					{
						if (queue.ExistsOnMediaServer && !queue.IsNew)
						{
							is3300 = true;
							break;
						}
					}
				}

				// The scan also stops at the first row on a SIP server, so rows after it are not
				// examined.
				if (server != null && server.MediaServerType == NodeTypes.SIP)
				{
					isSip = true;
					break;
				}
			}

			// is3300 takes priority. The SIP text needs both a SIP server and sync enabled; every
			// other case gets the permanent-delete text.
			if (is3300)
			{
				args.MessageBoxArgs.Text = Resources.ConfirmDeleteFrom3300;
			}
			else if (isSip && isSipHostEnabled)
			{
				args.MessageBoxArgs.Text = Resources.ConfirmDeleteFromSip;
			}
			else
			{
				args.MessageBoxArgs.Text = Resources.ConfirmPermanentlyDelete;
			}
			base.OnGroupingFilteredListQueryConfirmDelete(sender, args);
		}

		#endregion

		#region OnBeforeDelete

		/// <summary>
		/// Event handler for the <see cref="UserControlListBase.BeforeDelete"/> event. Initiates deletion of queue on the Sip host if the Sip media server is configured to use host.
		/// </summary>
		/// <param name="sender">The object that sent this event.</param>
		/// <param name="args">An <see cref="jaltaRen.CustomControls.Types.BeforeDeleteEventArgs"/> that contains the event data.</param>
		protected override void OnBeforeDelete(object sender, BeforeDeleteEventArgs args)
		{
			// ToList fixes the SIPQueue set before anything is deleted. Each one is removed
			// through media sync before the base handler performs the grid delete.
			args.Entities.OfType<SIPQueue>().ToList().ForEach(sipQueue => MediaSyncUtil.DeleteEntity<QueueBase>(mMediaSyncController, sipQueue));
			base.OnBeforeDelete(sender, args);
		}

		#endregion

		#region private void OnPanelAddOptionsLostFocus(object sender, EventArgs args)

		private void OnPanelAddOptionsLostFocus(object sender, EventArgs args)
		{
			mnuAdd.Items.Clear();
			pnlAddOptions.Visible = false;
		}

		#endregion

		#region private void OnMarkDeviceActiveToolStripMenuItemClick(object sender, EventArgs args)

		/// <summary>
		/// Acts on every selected record, not just the current one the menu was built from; rows
		/// that are not a QueueBase are skipped.
		/// </summary>
		private void OnMarkDeviceActiveToolStripMenuItemClick(object sender, EventArgs args)
		{
			foreach (SelectedRecord rec in groupingFilteredList.Grid.Table.SelectedRecords)
			{
				QueueBase queue = rec.Record.GetData() as QueueBase;
				if (queue != null)
				{
					queue.IsActive = true;
				}
			}
		}

		#endregion

		#region private void OnmarkDeviceInactiveToolStripMenuItemClick(object sender, EventArgs args)

		/// <summary>
		/// Same selection rule as marking active, clearing IsActive instead.
		/// </summary>
		private void OnmarkDeviceInactiveToolStripMenuItemClick(object sender, EventArgs args)
		{
			foreach (SelectedRecord rec in groupingFilteredList.Grid.Table.SelectedRecords)
			{
				QueueBase queue = rec.Record.GetData() as QueueBase;
				if (queue != null)
				{
					queue.IsActive = false;
				}
			}
		}

		#endregion

		#region private void OnEnableMitaiToolStripMenuItemClick(object sender, EventArgs args)

		private void OnEnableMitaiToolStripMenuItemClick(object sender, EventArgs args)
		{
			ToggleMitai(true);
		}

		#endregion

		#region private void OnDisableMitaiToolStripMenuItemClick(object sender, EventArgs args)

		private void OnDisableMitaiToolStripMenuItemClick(object sender, EventArgs args)
		{
			ToggleMitai(false);
		}

		#endregion

		#region void ToggleMitai(bool toggle)

		/// <summary>
		/// Sets the flag on every selected QueueBase whatever its type. The Call and RingGroup
		/// limit applies only to the menu's visibility, which is judged from the current record.
		/// </summary>
		void ToggleMitai(bool toggle)
		{
			foreach (SelectedRecord rec in groupingFilteredList.Grid.Table.SelectedRecords)
			{
				QueueBase queue = rec.Record.GetData() as QueueBase;
				if (queue != null)
				{
					queue.IsMitaiEnabled = toggle;
				}
			}
		}

		#endregion

		#region OnAdd methods

		/// <summary>
		/// Passing false clears the menu and hides the panel. Passing true only shows the panel and
		/// leaves the items as they are.
		/// </summary>
		private void SetEnabledAddButton(bool enabled)
		{
			if (!enabled)
			{
				mnuAdd.Items.Clear();
			}
			pnlAddOptions.Visible = enabled;
		}

		private void OnAddVoiceQueueClick(object sender, EventArgs args)
		{
			pnlAddOptions.Visible = false;
			VoiceQueue queue = VoiceQueue.New();
			// Voice queues start with Reporting set to "P", while queues made by CreateQueue start
			// with it empty.
			queue.Reporting = "P";
			DataSourceContainer.DataSource.Add(queue);
			SetEnabledAddButton(false);
			// The new queue is added to the data source first, then placed in grid row 0.
			AddRowToGrid(0);
		}

		private void OnAddRingGroupClick(object sender, EventArgs args)
		{
			pnlAddOptions.Visible = false;
			// Ring groups skip both the media-server check and the Reporting assignment.
			RingGroup queue = RingGroup.New();
			DataSourceContainer.DataSource.Add(queue);
			SetEnabledAddButton(false);
			AddRowToGrid(0);
		}

		
		private void OnAddSmsQueueClick(object sender, EventArgs args)
		{
			// SMS queues need at least one non-historical Sms media server.
			CreateQueue(new[] { NodeTypes.Sms }, SMSQueue.New);
		}

        private void OnAddOpenMediaQueueClick(object sender, EventArgs args)
        {
            CreateQueue(new[] { NodeTypes.OpenMedia }, OpenMediaQueue.New);
        }

        private void OnAddEmailQueueClick(object sender, EventArgs args)
        {
            CreateQueue(new[] { NodeTypes.Bes }, EmailQueue.New);
        }

        private void CreateQueue(IEnumerable<NodeTypes> mediaServerTypes, Func<QueueBase> queueCreator)
        {
            // Keeps lookup servers whose type is among the given NodeTypes and that are not
            // historical. Example: an Email add passes NodeTypes.Bes, so at least one
            // non-historical Bes server is needed.
            IEnumerable<MediaServerBaseLookupValue> mediaServers = LookupManagerEx
                .GetMediaServerBaseLookupList()
                .Where(mediaServer => mediaServerTypes.Contains(mediaServer.MediaServerType) && !mediaServer.IsHistorical);

            if (mediaServers.Any())
            {
                pnlAddOptions.Visible = false;

                QueueBase queue = queueCreator();
                queue.Reporting = "";
                DataSourceContainer.DataSource.Add(queue);
                SetEnabledAddButton(false);
                AddRowToGrid(0);
            }
            else
            {
                // When no server matches, the panel and its menu stay open and no queue is
                // created.
                MessageBox.Show(
                    Resources.ErrorQueuePageMustConfigureMediaServerText,
                    Resources.ErrorQueuePageMustConfigureMediaServerCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
                
		private void OnAddChatQueueClick(object sender, EventArgs args)
		{
			// Chat queues require a non-historical Crs media server.
			CreateQueue(new[] { NodeTypes.Crs }, ChatQueue.New);
		}

		private void OnAddSipQueueClick(object sender, EventArgs args)
		{
			// SIP queues require a non-historical SIP media server.
			CreateQueue(new[] { NodeTypes.SIP }, SIPQueue.New);
		}

		#endregion
	}
}
