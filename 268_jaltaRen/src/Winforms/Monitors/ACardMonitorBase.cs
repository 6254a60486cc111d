/*
 * Base for card-style monitors: it supplies card layout loading, alarm-filter property lookup and
 * a call-recording context menu, while derived monitors such as the agent and employee bases
 * override the virtual accessors that throw here. Initialize registers CallRecordingMenuItems with
 * the device context-menu provider and Dispose unregisters it, so the handler is live only between
 * those two calls. A context-menu request resolves the device's media server from the
 * configuration tables, asks that server's recorder whether it supports manual control, and, if
 * so, returns Start and Stop items that send recording requests and report failures in message
 * boxes. Card layouts come either from the profile stored on the monitor state or from the shared
 * card designs fetched from the configuration service, and fall back to the default layout.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using IXVIRA.Instruments.Common;
using IXVIRA.Instruments.Marquee;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForm_Applications.ClientShell.CallRecording;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.Alarms;
using jaltaRen.WinForms.Monitors.Alarms.Helpers;
using ClientApp = jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
	using Framework.Common.Logging;
	using Lookup;
	using Level = Framework.Common.Logging.Level;

	/// <summary>
	/// This class is not meant to replace the base Monitor class;  rather it is meant
	/// to serve as the template to which cards that have the same look and feel should adhere.
	/// As such, it relies on classes that move this cards display between what it was previously
	/// and what it is now.
	/// </summary>
	public class ACardMonitorBase : MonitorBase
	{
		#region Class Fields
		/// <summary>
		/// Set through the PositionProvider property, which also passes it to the alarm grid and
		/// the alarm helper.
		/// </summary>
		private IPositionProvider mPositionProvider;

		protected ACardAlarmHelper mAlarmHelper;

		protected CustomControls.CustomXceedGrid mAlarmGrid;
		/// <summary>
		/// Static, so it is shared by every card monitor: while one monitor is building its
		/// recording menu, any other call returns no items.
		/// </summary>
		private static bool mCallRecordingMenuLoadInProgress;

		#endregion

		#region Derived Class hide methods
		/// <summary>
		/// Allows Access to the Device Data
		/// </summary>
		public virtual CardMonitorState CardMonitorState
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Gets the alarms.
		/// </summary>
		/// <value>The alarms.</value>
		public virtual IDictionary Alarms
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Returns Whether Or Not The Monitor Monitors Failover
		/// </summary>
		public virtual bool IsResilient
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// This is the method used by the row to find the data.  The lack of this method in the derived
		/// class may make it difficult to interface with
		/// </summary>
		public virtual DataRow StateData(int aRow)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Finds the row.
		/// </summary>
		/// <param name="aPkey">A pkey.</param>
		public virtual DataRow FindRowBy(Guid aPkey)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Derived classed that need to get properties from the shared data can do so from the
		/// base class
		/// </summary>
		public virtual object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Returns null for anything that is not a DataRow; otherwise the value comes from
		/// PropertyValue.
		/// </summary>
		public object GetPropertyValue(object aData, string aPropertyName)
		{
			if (aData is DataRow)
			{
				return this.PropertyValue(aPropertyName, (DataRow)aData);
			}
			else
			{
				return null;
			}
		} 
		#endregion

		#region Control Methods

		public override void Initialize(TaskArgumentsHolder aArgs, ViewSettings aSettings)
		{
			base.Initialize(aArgs, aSettings);
			// Registration here is paired with the unregistration in Dispose; without it the
			// handler would stay attached after the monitor is gone.
			ContextFunctionalityProvider.GetInstance().RegisterForShowDeviceContextMenuEvent(CallRecordingMenuItems);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Disposes the position provider and stops providing the call recording menu items.
		/// </summary>
		/// <param name="aIsDisposing">if set to <c>true</c> disposing.</param>
		protected override void Dispose( bool aIsDisposing )
		{
			if( aIsDisposing )
			{
				// Disposal expects a position provider to have been assigned by this point.
				PositionProvider.Dispose();
				ContextFunctionalityProvider.GetInstance().UnregisterForShowDeviceContextMenuEvent(CallRecordingMenuItems);
			}

			base.Dispose( aIsDisposing );
		}

		/// <summary>
		/// Attempts to open a new view using the template provided by the default or saved profile.
		/// </summary>
		/// <returns>The restored card layout, or the default one when none is stored</returns>
		protected T LoadCardLayout<T>() where T : class, IStateTriggeredLayoutProvider, new()
		{
			// The design ID is read first so the security warning can name both the task design
			// and the card actually restored.
			Guid lTask = CardMonitorState.CardDesignID;
			T lCardLayout = AttemptRestoreCardLayout<T>();
			CardSecurityWarningHandler.ShowWarningMessage(Owner, lTask, lCardLayout.CardId);
			return lCardLayout;
		}

		protected override void AlarmItem_Click(object sender, EventArgs e)
		{
			// Alarm menu clicks are handled entirely by the alarm helper.
			mAlarmHelper.SetupAlarmItems();
		}
		#endregion

		protected IPositionProvider PositionProvider
		{
			set
			{
				// did we change the position providers?
				if ((mPositionProvider != null) && (mPositionProvider != value))
				{
					mPositionProvider.Dispose();
				}
				mPositionProvider = value;
				// The grid and helper must already exist before this setter runs, as both are
				// written unconditionally.
				mAlarmGrid.PositionProvider = mPositionProvider;
				mAlarmHelper.PositionProvider = mPositionProvider;
			}
			get { return mPositionProvider; }
		}

		public ShowContextMenuEventReturnData? CallRecordingMenuItems(object aSender, DeviceTypes aDeviceType, Guid aDeviceID, string aExtension, sbyte aDeviceState)
		{
			// The provider invokes every registered handler, so the sender check limits the menu
			// to the monitor that raised the event.
			if (aSender == this && !mCallRecordingMenuLoadInProgress)
			{
				try
				{
					mCallRecordingMenuLoadInProgress = true;

					// A device whose row is missing or has no FKNode column yields Guid.Empty
					// here.
					var lMediaId = GetMediaServerIdForDevice(aDeviceType, aDeviceID);

					var lRecordingController = RemoteRecorderFactory.GetRecorderFor(lMediaId);

					if (lRecordingController.SupportsManualControl(new SupportsManualControlRequest(lMediaId)).SupportsManualControl)
					{
						return CreateRecorderMenuItems(GetExtension(aExtension, aDeviceType, aDeviceID), lMediaId, lRecordingController);
					}
				}
				catch (Exception e)
				{
					// Any failure, including an unsupported device type or an unreachable
					// recorder, is logged and the method falls through to return null, so the
					// context menu simply shows no recording items.
					Logger.Log(Level.Critical, e.ToString());
				}
				finally
				{
					// Reset in finally so a thrown exception cannot leave every monitor's
					// recording menu blocked.
					mCallRecordingMenuLoadInProgress = false;
				}
			}
			return null;
		}

		private string GetExtension(string aExtension, DeviceTypes aDeviceType, Guid aDeviceID)
		{
			// When the caller supplies no extension it is looked up from the device, for example
			// an agent with an empty extension string gets the extension configured for that
			// device.
			return String.IsNullOrEmpty(aExtension) ? DeviceControl.GetExtensionForDevice(this, aDeviceType, aDeviceID, false) : aExtension;
		}

		private ShowContextMenuEventReturnData? CreateRecorderMenuItems(string aExtension, Guid aMediaServerId, IRemoteRecorderController aRecorderController)
		{
			var lContextMenu = new ContextMenuStrip();
			var lToplevelCommandHeader = new ToolStripMenuItem(MonitorResources.CallRecordingMenuItem);
			// Each lambda captures the media server, extension and controller at menu-build time,
			// so a later click uses those values even if the device changes.
			lToplevelCommandHeader.DropDownItems.Add(MonitorResources.CallRecordingStartMenuItem, null,
				(aSender, aArgs) => this.ExecuteRecorderAction("start", new StartRecordingRequest(aMediaServerId, aExtension), aRecorderController.StartRecording));
			lToplevelCommandHeader.DropDownItems.Add(MonitorResources.CallRecordingStopMenuItem, null,
				(aSender, aArgs) => this.ExecuteRecorderAction("stop", new StopRecordingRequest(aMediaServerId, aExtension), aRecorderController.StopRecording));
			lContextMenu.Items.Add(lToplevelCommandHeader);

			return new ShowContextMenuEventReturnData(lContextMenu, MenuTypeOrder.CallRecordingCommands);
		}

		private void ExecuteRecorderAction<T>(string aRecordingOperationHeader, 
			T aRequest, Func<T,RecordingResponse> aRecorderAction) where T:RecordingRequest
		{
			try
			{
				LogRecordingRequest(aRecordingOperationHeader, aRequest);
				var lResponse = aRecorderAction(aRequest);
				// Errors come back in the response rather than as exceptions; only thrown
				// exceptions reach the catch below.
				if (lResponse.HasErrors)
				{
					// The no-call case is recognised by comparing the error's type name string
					// with the full name of CallNotInProgressException.
					if (lResponse.Error.ExceptionType == typeof (CallNotInProgressException).ToString())
					{
						LogAndShowNoCallInProgress(aRequest.Extension);
					}
					else
					{
						LogAndShowCallRecordingServerError(lResponse.Error, aRequest.Extension);
					}
				}
			}
			catch (Exception e)
			{
				// Thrown exceptions are wrapped in an ESException so they are reported through the
				// same server-error dialog as response errors.
				LogAndShowCallRecordingServerError(ESException.FromException(e), aRequest.Extension);
			}
		}

		private static void LogRecordingRequest(string aRecordingOperationHeader, RecordingRequest aRequest)
		{
			// FirstOrDefault gives a null name when no configuration node matches the media server
			// ID; the request is still logged with the ID.
			var lMediaServerName = ClientApp.Configuration.GetApplicationData().tblEnterpriseConfig_Node
				.Where(aRow => aRow.Pkey == aRequest.MediaServerId).Select(aRow => aRow.Name).FirstOrDefault();
			Logger.Log(Level.Information, "Sending {0} recording request to server for extension [{1}] on media server [{2}] : [{3}]", aRecordingOperationHeader, aRequest.Extension, lMediaServerName, aRequest.MediaServerId);
		}

		private void LogAndShowCallRecordingServerError(ESException aException, string aExtension)
		{
			Logger.Log(Level.Critical, "Call recording server error trying to control extension {0} {1}", aExtension ,aException);
			MessageBox.Show(this, String.Format("{0} {1}:{2}", MonitorResources.ErrorFromCallRecordingServer, aException.ExceptionType, aException.Message),
				MonitorResources.ErrorOnServerTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void LogAndShowNoCallInProgress(string aExtension)
		{
			Logger.Log(Level.Critical, "Call Recording Control - There is no call in progress on extension {0}", aExtension);
			MessageBox.Show(this, MonitorResources.ErrorCallRecordingNotInProgress,
				MonitorResources.ErrorTitleCallRecording, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static Guid GetMediaServerIdForDevice(DeviceTypes aDeviceType, Guid aDeviceID)
		{
			// SelectSingle searches the device table by its PKey column using the table name
			// chosen from the device type.
			var lDeviceRow = ClientApp.Configuration.GetApplicationData().Tables[GetDeviceTableName(aDeviceType)].SelectSingle("PKey", aDeviceID);
			if (lDeviceRow != null && lDeviceRow.Table.Columns.Contains("FKNode"))
			{
				return (Guid) lDeviceRow["FKNode"];
			}
			return Guid.Empty;
		}

		private static string GetDeviceTableName(DeviceTypes aDeviceType)
		{
			switch (aDeviceType)
			{
				case DeviceTypes.Agent:
					return "tblConfig_Agent";
				case DeviceTypes.Employee:
					return "tblConfig_Employee";
				case DeviceTypes.VoiceExtension:
					return "tblConfig_Extension";
				case DeviceTypes.Queue:
					return "tblConfig_Queue";
				case DeviceTypes.QueueGroup:
					return "tblConfig_QueueGroup";
	
			}
			// Device types other than the five listed reach here; inside CallRecordingMenuItems
			// the exception is caught and logged.
			throw new ArgumentOutOfRangeException("aDeviceType");
		}

		private T AttemptRestoreCardLayout<T>() where T : class, IStateTriggeredLayoutProvider, new()
		{
			// start from the default card layout
			T lCardLayout = AStateCardLayoutProvider<T>.Default();

			// Profile mode takes the layout kept on the monitor state; every other mode fetches
			// the shared design from the server. Both fall back to the default when nothing is
			// found.
			lCardLayout = this.CardMonitorState.SelectedCardDesignMode == CardMonitorState.CardDesignMode.Profile ? this.RestoreLocalCard(lCardLayout) : this.RestoreSharedCard(lCardLayout);

			// Whichever layout was chosen is bound to the monitor's device data before it is
			// returned.
			lCardLayout.SetCccData(this.CardMonitorState.DeviceData);
			return lCardLayout;
		}

		private T RestoreSharedCard<T>(T lCardLayout) where T : class, IStateTriggeredLayoutProvider, new()
		{
			LoadCardDesignsResponse lCardDesignsResponse = ServiceFactory.Configuration.CreateProfileStateService().LoadCardDesigns(new LoadCardDesignsRequest());
			// Service errors are thrown from here and propagate out of LoadCardLayout rather than
			// falling back to the default.
			lCardDesignsResponse.CheckErrorsAndThrow();
			if (lCardDesignsResponse.CardDesignData != null)
			{
				DSMonitorCardDesign.tblMonitorCardDesignsRow lSharedCardDesign =
					lCardDesignsResponse.CardDesignData.tblMonitorCardDesigns.FindByPkey(this.CardMonitorState.CardDesignID);
				if (lSharedCardDesign != null)
				{
					// Only a design whose key matches the monitor's CardDesignID replaces the
					// default.
					lCardLayout = AStateCardLayoutProvider<T>.CreateFrom(lSharedCardDesign.DesignData);
				}
			}
			return lCardLayout;
		}

		private T RestoreLocalCard<T>(T lCardLayout) where T : class, IStateTriggeredLayoutProvider, new()
		{
			if (this.CardMonitorState.CardLayoutProvider != null)
			{
				// The stored provider is cast to T, so a provider of another layout type throws
				// InvalidCastException.
				T lRetrievedCardLayoutProvider = (T)this.CardMonitorState.CardLayoutProvider;
				lCardLayout = AStateCardLayoutProvider<T>.AllowedCard(lRetrievedCardLayoutProvider);
			}
			return lCardLayout;
		}

		protected virtual object PropertyValue(string aPropertyName, DataRow aDataRow)
		{
			// Fields the alarm helper marks as strings are wrapped in a StringLikeMatcher for
			// pattern matching rather than returned as plain strings.
			if (mAlarmHelper.IsStringField(aPropertyName))
			{
				return new StringLikeMatcher((string)aDataRow[aPropertyName]);
			}
			else if (aPropertyName == "CurrentOutOfAdherenceTime")
			{
				// This branch assumes the row is an employee state row and reads the first related
				// adherence row.
				ApplicationData.EmployeeStateRow lRow = (ApplicationData.EmployeeStateRow)aDataRow;
				ApplicationData.EmployeeAdherenceRow[] lChildRows = lRow.GetEmployeeAdherenceRows();
				// Minus one second marks "no value": with no adherence rows, or a null time on the
				// first one, the result is TimeSpan.FromSeconds(-1).
				TimeSpan lTimeInAdherence = TimeSpan.FromSeconds(-1);
				if (lChildRows != null && lChildRows.Length > 0 && !lChildRows[0].IsCurrentOutOfAdherenceTimeNull())
				{
					lTimeInAdherence = lChildRows[0].CurrentOutOfAdherenceTime;
				}
				return lTimeInAdherence;
			}
			else
			{
				// Any other name is read directly from the row's column of that name.
				return aDataRow[aPropertyName];
			}
		}
	}
}
