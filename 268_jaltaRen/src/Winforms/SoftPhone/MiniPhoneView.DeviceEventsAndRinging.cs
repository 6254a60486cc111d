/*
 * Reacts to device, softphone-service, ringing and agent-state events for the mini phone view and
 * keeps its buttons, menus, ringing tone, incoming-call popup and stored agent state in step with
 * them. Most handlers first re-post themselves onto the UI thread through Invoke, so control
 * updates always run on the thread that owns the form. Several fields shared across handlers carry
 * state between events: the toolbar-locked flag and the automatic-login flag decide whether a
 * reconnect logs the device back in, and the last agent state decides which classification-code
 * menu items stay enabled. Ringing flows from the softphone display update through the toaster
 * popup, while agent-state changes drive the make-busy, reseize-timer and do-not-disturb
 * indicators.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Client.CallControl;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;

namespace jaltaRen.WinForms.SoftPhone
{
	public partial class MiniPhoneView : WindowsFormControlView
	{
		/// <summary>
		/// Re-shows the login, make-busy, reseize-timer and message-waiting indicators from the
		/// current device state, then publishes one feature event per feature. A single
		/// ActivateFeatureEvent and its args object are reused: each step overwrites FeatureType
		/// and State and fires again, giving four events (DND, make busy, message waiting, auto
		/// answer) in that order.
		/// </summary>
		private void UpdateActionBtn(string dn)
		{
			setLoginState(true, dn);
			// Make busy and reseize timer are only shown as on when an ACD agent is logged in; an
			// empty ACDAgent forces both off.
			setMKBStatus(this.SoftPhoneState.DeviceState.ACDAgent != string.Empty && this.SoftPhoneState.DeviceState.IsMKB);
			setReseizeTimerStatus(this.SoftPhoneState.DeviceState.ACDAgent != string.Empty && this.SoftPhoneState.DeviceState.IsReseizeTimerActive);
			setMessageWaiting(this.SoftPhoneState.DeviceState.IsMsgWaiting);
			jaltaRen.CallControl.Events.ActivateFeatureEvent activateFeatureEvent = new jaltaRen.CallControl.Events.ActivateFeatureEvent();
			activateFeatureEvent.FeatureType = jaltaRen.CallControl.Events.ActivateFeatureType.DoNotDisturb;
			((jaltaRen.CallControl.Events.FeatureEvent)activateFeatureEvent).State = (this.SoftPhoneState.DeviceState.IsDND ? jaltaRen.CallControl.Events.FeatureState.On : jaltaRen.CallControl.Events.FeatureState.Off);
			jaltaRen.CallControl.Events.ActivateFeatureEvent callEvent = activateFeatureEvent;
			jaltaRen.Client.CallControl.ActivateFeatureEventArgs e = new jaltaRen.Client.CallControl.ActivateFeatureEventArgs(callEvent);
			this.SoftPhoneState.DeviceState.FireActivateFeatureEvent(e);
			callEvent.FeatureType = jaltaRen.CallControl.Events.ActivateFeatureType.MakeBusyFeature;
			((jaltaRen.CallControl.Events.FeatureEvent)callEvent).State = (this.SoftPhoneState.DeviceState.IsMKB ? jaltaRen.CallControl.Events.FeatureState.On : jaltaRen.CallControl.Events.FeatureState.Off);
			this.SoftPhoneState.DeviceState.FireActivateFeatureEvent(e);
			callEvent.FeatureType = jaltaRen.CallControl.Events.ActivateFeatureType.MessageWaitingIndicatorFeature;
			((jaltaRen.CallControl.Events.FeatureEvent)callEvent).State = (this.SoftPhoneState.DeviceState.IsMsgWaiting ? jaltaRen.CallControl.Events.FeatureState.On : jaltaRen.CallControl.Events.FeatureState.Off);
			this.SoftPhoneState.DeviceState.FireActivateFeatureEvent(e);
			callEvent.FeatureType = jaltaRen.CallControl.Events.ActivateFeatureType.AutoAnswerFeature;
			((jaltaRen.CallControl.Events.FeatureEvent)callEvent).State = (this.SoftPhoneState.DeviceState.AutoAnswer ? jaltaRen.CallControl.Events.FeatureState.On : jaltaRen.CallControl.Events.FeatureState.Off);
			this.SoftPhoneState.DeviceState.FireActivateFeatureEvent(e);
			reloadMKBMenu();
		}

		/// <summary>
		/// The action buttons are enabled on every in-service event; the extra refresh below runs
		/// only for an agent logged in on an extension served by a different PBX.
		/// </summary>
		private void MonitoredDevice_InService(object sender, CallEventArgs e)
		{
			setBtnActionState(true);
			if (!this.SoftPhoneState.IsExtAgtOnDifferentPBX())
			{
				return;
			}
			Guid nodeForAgent = this.SoftPhoneState.GetAgentDataAdapter().GetNodeForAgent(((jaltaRen.CallControl.Events.BaseEvent)e.CallEventData).DN);
			// All four conditions must hold: the agent's node is known, is not this softphone's
			// node, is in the same cluster, and a resilient agent is set.
			if (nodeForAgent != Guid.Empty && !(nodeForAgent == this.SoftPhoneState.SoftPhoneNode) && this.SoftPhoneState.isPartOfSameCluster(nodeForAgent, this.SoftPhoneState.SoftPhoneNode) && !(this.SoftPhoneState.ResilientAgent == Guid.Empty))
			{
				Logger.Log(Level.DEBUG, "MiniPhoneView::MonitoredDevice_InService - When logging an agent to an extension on a diff media, we do not receive a UserIdFeatureEvent.");
				Logger.Log(Level.DEBUG, "MiniPhoneView::MonitoredDevice_InService - Relying on the InService event to know that an agent has just logged in, agent/ext on diff media server");
				// Extension info is fetched before the button refresh so UpdateActionBtn reads
				// current device flags.
				this.SoftPhoneState.DeviceState.GetExtensionInfo();
				if (base.InvokeRequired)
				{
					base.Invoke((Delegate)new MethodInvoker(delegate
					{
						UpdateActionBtn(((jaltaRen.CallControl.Events.BaseEvent)e.CallEventData).DN);
					}));
				}
				else
				{
					UpdateActionBtn(((jaltaRen.CallControl.Events.BaseEvent)e.CallEventData).DN);
				}
			}
		}

		/// <summary>
		/// Converts the configured interval from seconds to milliseconds, truncating the fraction;
		/// for example 1.5 gives 1500 ms and 0.0004 gives 0.
		/// </summary>
		private void startBtnActionTimer()
		{
			btnActionTimer.Interval = (int)(this.SoftPhoneState.BtnActionTimeInterval * 1000.0);
			btnActionTimer.Enabled = true;
		}

		/// <summary>
		/// Builds a recent-number record "digits|name|0|time", with the time in the short general
		/// date/time format. A plain delivery records the ringing party; redirected, forwarded,
		/// parked and seizure-expired calls record the original destination instead. Any other
		/// cause leaves the record empty, and nothing is stored.
		/// </summary>
		private void MonitoredDevice_CallDelivered(object sender, CallDeliveredEventArgs e)
		{
			string strRecentNumberRecord = string.Empty;
			switch (e.Cause)
			{
			case jaltaRen.CallControl.Events.CallDeliveredCause.Delivered:
				strRecentNumberRecord = $"{e.RingingParty.DialedDigits}|{e.RingingParty.Name}|0|{DateTime.Now:g}";
				break;
			case jaltaRen.CallControl.Events.CallDeliveredCause.RedirectedTo:
			case jaltaRen.CallControl.Events.CallDeliveredCause.CallForwardedAll:
			case jaltaRen.CallControl.Events.CallDeliveredCause.CallPark:
			case jaltaRen.CallControl.Events.CallDeliveredCause.SeizureTimerExpired:
				strRecentNumberRecord = $"{e.OriginalDestination.DialedDigits}|{e.OriginalDestination.Name}|0|{DateTime.Now:g}";
				break;
			}
			if (strRecentNumberRecord != string.Empty)
			{
				// The predicate picks out stored entries whose first field equals this record's
				// number and whose third field is "0"; for "5551234|Front Desk|0|…" it matches any
				// item that begins "5551234|" with "0" as its third field.
				this.SoftPhoneState.SetRecentNumber(strRecentNumberRecord, (string item) => item.Split('|')[0] == strRecentNumberRecord.Substring(0, strRecentNumberRecord.IndexOf('|')) && item.Split('|')[2] == "0");
			}
		}

		private void DeviceState_CallWaiting(object sender, EventArgs e)
		{
			// Checked before marshalling and checked again when the marshalled call re-enters, so
			// a connector that disconnects in between plays no sound.
			if (this.SoftPhoneState.SoftphoneConnector == null || !this.SoftPhoneState.SoftphoneConnector.IsConnected)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					DeviceState_CallWaiting(sender, e);
				}));
			}
			else
			{
				this.SoftPhoneState.SoftphoneConnector.PlayCamponSound();
			}
		}

		private void AudioWrapper_AudioStateEventChanged(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				base.Invoke((Delegate)new MethodInvoker(updatePhoneFunctionToolbar));
			}
			else
			{
				updatePhoneFunctionToolbar();
			}
		}

		/// <summary>
		/// Re-posts itself to the UI thread and returns, so the switch below only ever runs on the
		/// UI thread. Event types not listed are ignored.
		/// </summary>
		private void SoftphoneConnector_SoftPhoneEvent(object sender, SoftphoneEventArgs e)
		{
			if (base.InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					SoftphoneConnector_SoftPhoneEvent(sender, e);
				}));
				return;
			}
			switch (e.EventType)
			{
			case SoftphoneEventType.MINET_CONFIG_CHANGED:
				updateSoftphoneView();
				break;
			// Once transmit audio opens, the call is connected and the local ringback tone is no
			// longer wanted.
			case SoftphoneEventType.TX_AUDIO_OPEN:
				cancelRingback();
				break;
			case SoftphoneEventType.MIAUDIO_EXCEPTION:
				try
				{
					Logger.Log(Level.INFO, "MiniPhoneView::SoftphoneConnector_SoftPhoneEvent - Locking down SoftphoneToolbar - MiAudio Exception received.");
					EnableSoftphoneToolBar(enable: false);
				}
				catch (Exception ex)
				{
					Logger.Log(Level.ERROR, "MiniPhoneView::SoftphoneConnector_SoftPhoneEvent {0}", ex);
				}
				finally
				{
					// Set in finally so the user sees the audio error message even if disabling
					// the toolbar throws.
					phoneLinesView1.SetDisplay(MyResources.MiAudioUnhandledexceptionMsg, string.Empty);
				}
				break;
			case SoftphoneEventType.MIAUDIO_SERVICE_STOPPED:
				try
				{
					Logger.Log(Level.INFO, "MiniPhoneView::SoftphoneConnector_SoftPhoneEvent - Locking down SoftphoneToolbar - MiAudio Service Stopped.");
					EnableSoftphoneToolBar(enable: false);
				}
				catch (Exception ex)
				{
					Logger.Log(Level.ERROR, "MiniPhoneView::SoftphoneConnector_SoftPhoneEvent {0}", ex);
				}
				finally
				{
					phoneLinesView1.SetDisplay(MyResources.MiAudioEmulationServiceStoppedMsg, string.Empty);
				}
				break;
			}
		}

		/// <summary>
		/// Enabling is downgraded to disabling when the phone set manager cannot be used, so a
		/// caller asking for true may still leave the toolbar locked. The locked flag recorded here
		/// is what the service-state handler later reads to decide whether to reconnect audio and
		/// log back in.
		/// </summary>
		private void EnableSoftphoneToolBar(bool enable)
		{
			if (base.InvokeRequired)
			{
				Invoke((Delegate)new MethodInvoker(delegate
				{
					EnableSoftphoneToolBar(enable);
				}));
				return;
			}
			if (enable && !this.SoftPhoneController.SoftPhoneState.CanUsePhoneSetManager())
			{
				enable = false;
			}
			m_bSoftphoneToolBarIsLocked = !enable;
			phoneLinesView1.Enabled = enable;
			phoneFunctionsStrip.Enabled = enable;
			configureToolStripMenuItem.Visible = enable;
			viewToolStripMenuItem.Visible = enable;
		}

		/// <summary>
		/// Logs the last hot-desking user or ACD agent back in with the stored key and PIN, but
		/// only when automatic login is allowed and a key was recorded; an empty key means nobody
		/// was logged in.
		/// </summary>
		private void LoginDeviceAutomatically()
		{
			if (m_bEnableAutomaticDeviceLogin)
			{
				if (m_bLoggedInHotDeskAgentOrUserPkey != Guid.Empty)
				{
					if (isHotDeskingUserLoggedIn)
					{
						LoginDevice(LoginType.HOTDESKING_USER_LOGIN, true, m_bLoggedInHotDeskAgentOrUserPkey, m_bLoginPin);
						Logger.Log(Level.INFO, "MiAudio Service restarted, login back in hotdeskign user.");
					}
					else
					{
						LoginDevice(LoginType.ACD_LOGIN, true, m_bLoggedInHotDeskAgentOrUserPkey, m_bLoginPin);
						Logger.Log(Level.INFO, "MiAudio Service restarted, login back in the ACD agent.");
					}
				}
				else
				{
					Logger.Log(Level.INFO, "No ACD agent or Hotdesking user was logged in when the MiAudio service stopped.");
				}
			}
			else
			{
				Logger.Log(Level.INFO, "Automatic device login is disabled.");
			}
		}

		/// <summary>
		/// Clearing the state tone to none is what stops ringback; a missing state or connector
		/// makes this a no-op.
		/// </summary>
		private void cancelRingback()
		{
			if (base.InvokeRequired)
			{
				Invoke(new Action(cancelRingback));
			}
			else if (this.SoftPhoneState != null && this.SoftPhoneState.SoftphoneConnector != null)
			{
				this.SoftPhoneState.SoftphoneConnector.CurrentStateTone = CallStateTone.eNone;
			}
		}

		/// <summary>
		/// Plays the incoming-call tone once per ring cycle: while tmrRingPlay is enabled a new
		/// request is ignored, so repeated ringing events do not restart the sound.
		/// </summary>
		private void playRingingSound(string strRingingLine)
		{
			if (base.InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					playRingingSound(strRingingLine);
				}));
				return;
			}
			if (m_ringWaveOut == null)
			{
				Logger.Log(Level.INFO, "Opening WaveOut device to play ringing tone...");
				// The wave-out device is opened lazily here; if reloading still leaves it null, no
				// tone is played.
				reloadAudioDevices();
			}
			if (m_ringWaveOut != null && !tmrRingPlay.Enabled)
			{
				m_ringWaveOut.Stop();
				m_strRingSoundLocation = this.SoftPhoneState.DefaultRingingSound;
				// A softphone always rings; a desk phone rings locally only when desk-phone
				// ringing is enabled.
				if (this.SoftPhoneState.IsSoftphone || (!this.SoftPhoneState.IsSoftphone && this.SoftPhoneState.EnableRingingDskPhone))
				{
					// When no per-call sound is found, the location is reset to the default
					// ringing sound.
					if (!findSoundForIncomingCall(this.SoftPhoneState.DeviceState.LineStates[strRingingLine]))
					{
						m_strRingSoundLocation = this.SoftPhoneState.DefaultRingingSound;
					}
					// The value "none" suppresses playback, and the ring timer then stays off.
					if (!m_strRingSoundLocation.Equals("none"))
					{
						m_ringWaveOut.Play(m_strRingSoundLocation, false);
						tmrRingPlay.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Splits the first softphone display line on every non-digit (or every digit) and joins
		/// the pieces, keeping only digits or only non-digits. For "Front Desk 555-1234" digits
		/// give "5551234" and characters give "Front Desk -". Any exception is logged and an empty
		/// string is returned.
		/// </summary>
		private string ExtractDigitsOrChar(bool extractDigits)
		{
			string text = string.Empty;
			if (this.SoftPhoneState != null && this.SoftPhoneState.SoftphoneConnector != null)
			{
				try
				{
					string input = this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0];
					text = string.Join(null, extractDigits ? Regex.Split(input, "[^\\d]") : Regex.Split(input, "[^\\D]"));
				}
				catch (Exception ex)
				{
					Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
				}
			}
			return text;
		}

		private void showToaster(LineState lState)
		{
			if (base.InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					showToaster(lState);
				}));
				return;
			}
			// Name and number entries are added only when non-empty, so the popup can receive an
			// empty collection.
			NameValueCollection nameValueCollection = new NameValueCollection(m_caseInsensitiveComparer);
			string text = ExtractDigitsOrChar(extractDigits: false);
			if (text != string.Empty)
			{
				nameValueCollection.Add(MyResources.LabelName, text);
			}
			string text2 = ExtractDigitsOrChar(extractDigits: true);
			if (text2 != string.Empty)
			{
				nameValueCollection.Add(MyResources.LabelPhoneNumber, text2);
			}
			// The ringing indicator is updated even when the popup is disabled.
			updateRinging(lState.Line);
			if (!this.SoftPhoneState.DisableToasterOnRing)
			{
				frmPopup.ShowIncomingCall(this.SoftPhoneState, lState, nameValueCollection);
			}
		}

		/// <summary>
		/// Checks each link from the softphone state down to the line state for the given line
		/// index, logging and returning at the first missing one, so a toaster is shown only for a
		/// fully resolved ringing line.
		/// </summary>
		private void processSoftphoneExtensionRinging(int lineIndex)
		{
			if (this.SoftPhoneState == null || this.SoftPhoneState.SoftphoneConnector == null)
			{
				Logger.Log(Level.ERROR, "Either SoftphoneState or SoftPhoneState.SoftphoneConnector is null");
				return;
			}
			if (this.SoftPhoneState.DeviceState == null)
			{
				Logger.Log(Level.ERROR, "SoftPhoneState.DeviceState is null");
				return;
			}
			if (this.SoftPhoneState.DeviceState.LineStates == null)
			{
				Logger.Log(Level.ERROR, "SoftPhoneState.DeviceState.LineStates is null");
				return;
			}
			if (this.SoftPhoneState.DeviceState.MonitoredDevice == null)
			{
				Logger.Log(Level.ERROR, "SoftPhoneState.DeviceState.MonitoredDevice is null");
				return;
			}
			// Guards the upper bound only; the single caller passes an index that is zero or more.
			if (lineIndex >= this.SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length)
			{
				Logger.Log(Level.ERROR, "SoftPhoneState.DeviceState.MonitoredDevice.Lines does not contain an entry for index: [{0}]", lineIndex);
				return;
			}
			string key = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[lineIndex].Key;
			if (key == string.Empty)
			{
				Logger.Log(Level.ERROR, "line = string.Empty.");
				return;
			}
			if (!this.SoftPhoneState.DeviceState.LineStates.ContainsKey(key))
			{
				Logger.Log(Level.ERROR, "SoftPhoneState.DeviceState.LineStates does NOT contain key [line] = [{0}].", key);
				return;
			}
			LineState lState = this.SoftPhoneState.DeviceState.LineStates[key];
			if (lState == null)
			{
				Logger.Log(Level.ERROR, "lState is null: [{0}] not found.LineStates.Count = [{1}].", key, this.SoftPhoneState.DeviceState.LineStates.Count);
			}
			else
			{
				showToaster(lState);
			}
		}

		/// <summary>
		/// A negative index from the connector means no line is ringing, and nothing is shown.
		/// </summary>
		private void attemptToShowToaster()
		{
			int num = this.SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Ringing);
			if (num >= 0)
			{
				processSoftphoneExtensionRinging(num);
			}
		}

		/// <summary>
		/// The toolbar and display are refreshed before the toaster so the popup reads the updated
		/// display text.
		/// </summary>
		private void updateSoftphoneView()
		{
			updatePhoneFunctionToolbar();
			updateSoftphoneDisplay();
			attemptToShowToaster();
		}

		/// <summary>
		/// On Connected, a previously locked toolbar means the service had gone down, so audio
		/// devices are reconnected and a login is attempted before the flags are reset. That login
		/// runs only if automatic login was still on, so after a MiAudio stop (flag untouched) the
		/// agent is logged back in, while after failover, homing back or initialization (flag
		/// cleared below) it is skipped.
		/// </summary>
		private void SoftphoneConnector_ServiceStateChanged(object sender, PhoneStateChangedEventArgs e)
		{
			if (base.InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					SoftphoneConnector_ServiceStateChanged(sender, e);
				}));
				return;
			}
			try
			{
				if (e.State == ePhoneState.Connected)
				{
					if (m_bSoftphoneToolBarIsLocked)
					{
						attemptConnectAudioDevices();
						LoginDeviceAutomatically();
					}
					// Automatic login is turned on only after the login attempt, so the attempt
					// just made is governed by the flag's previous value.
					m_bEnableAutomaticDeviceLogin = true;
					EnableSoftphoneToolBar(enable: true);
					Logger.Log(Level.INFO, "Automatic agent login is set to [TRUE].");
					Logger.Log(Level.INFO, "Enabling SoftphoneToolbar - ePhoneState is connected.");
				}
				if (e.State == ePhoneState.FailingToSecondary || e.State == ePhoneState.HomingBack || e.State == ePhoneState.Initialized)
				{
					m_bEnableAutomaticDeviceLogin = false;
					EnableSoftphoneToolBar(enable: false);
					Logger.Log(Level.INFO, "Automatic agent login is set to [FALSE].");
					Logger.Log(Level.INFO, "Locking down SoftphoneToolbar - ePhoneState NOT connected.");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.ERROR, "MiniPhoneView::SoftphoneConnector_ServiceStateChanged {0}", ex);
			}
			// Runs after the try block, so the connection state, information panel and display
			// refresh even when the state handling threw.
			updateConnectionState(this.SoftPhoneState.CallControlClient.ConnectionState);
			updateInformationPanel();
			updateSoftphoneDisplay();
		}

		/// <summary>
		/// Stores the ACD clock minus the local clock for this softphone's node only; a server time
		/// of 10:00:05 against a local 10:00:00 gives +5 seconds.
		/// </summary>
		private void MiniPhoneView_MediaTimeChanged(object sender, MediaTimeChangedEventArgs e)
		{
			if (Convert.ToInt32(e.NodeID) == this.SoftPhoneState.SoftPhoneNodeID)
			{
				m_clientServerTimeDiff = e.ACDTime - DateTime.Now;
			}
		}

		private void MiniPhoneview_OnAgentPresenceChanged(object sender, PresenceEventArgs e)
		{
			if (base.InvokeRequired)
			{
				Invoke((Delegate)new MethodInvoker(delegate
				{
					MiniPhoneview_OnAgentPresenceChanged(sender, e);
				}));
			}
			else if (e.DevicePKey == m_agentPKey)
			{
				// Only presence changes for the agent this view tracks refresh the group-presence
				// flag.
				UpdateAgentStatePrescense();
			}
		}

		/// <summary>
		/// Sets isAgtPresentInGroup to whether the agent's present-in-groups list has any entry.
		/// When the configuration, application data, agent key or row is missing, or the column is
		/// null, the flag keeps its previous value; exceptions are logged.
		/// </summary>
		private void UpdateAgentStatePrescense()
		{
			try
			{
				if (jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration != null)
				{
					jaltaRen.Application.Data.Configuration.ApplicationData applicationData = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
					if (applicationData != null && m_agentPKey != Guid.Empty)
					{
						jaltaRen.Application.Data.Configuration.ApplicationData.AgentStateRow agentStateRow = applicationData.AgentState.FindByPkey(m_agentPKey);
						if (agentStateRow != null && !agentStateRow.IsPresentInGroupsNull())
						{
							isAgtPresentInGroup = !jaltaRen.Framework.Common.Collections.CollectionUtil.IsNullOrEmpty((IEnumerable<Guid>)agentStateRow.ObservablePresentInGroups);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
			}
		}

		private void MiniPhoneView_AgentStateChanged(object sender, AgentStateChangedEventArgs e)
		{
			// Filtered before marshalling: events for other agents, and all events while a profile
			// is loading, are dropped without touching the UI thread.
			if (e.DevicePKey != m_agentPKey || jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				Invoke((Delegate)new MethodInvoker(delegate
				{
					MiniPhoneView_AgentStateChanged(sender, e);
				}));
				return;
			}
			m_agentState = e.Stats;
			// State 10 sets a work-timer expiry; states 11, 2, 9 and 3 clear it to MinValue; other
			// states leave it as it was.
			if (m_agentState.EventState == 10)
			{
				setWorktimerExpiryTime();
			}
			else if (m_agentState.EventState == 11 || m_agentState.EventState == 2 || m_agentState.EventState == 9 || m_agentState.EventState == 3)
			{
				m_WorkTimerExpiryTime = DateTime.MinValue;
			}
			// Once the realtime server reports the agent as external, the device is switched to an
			// agent hot-desk type, and the condition stops this from repeating on later events.
			if (m_agentState.IsExternal && this.SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType != jaltaRen.CallControl.Events.HotDeskUserType.AGENT)
			{
				Logger.Log(Level.DEBUG, "MiniPhoneView::MiniPhoneView_AgentStateChanged - Agent is external according to Realtime server");
				this.SoftPhoneController.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit = ExternalHotDeskingType.Agent;
				this.SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType = jaltaRen.CallControl.Events.HotDeskUserType.AGENT;
			}
			if (m_agentState.EventState == 3)
			{
				jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsClassificationCodeEntered = false;
				// Only the classification flag on the first monitored line is reset.
				this.SoftPhoneState.DeviceState.LineStates[this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsClassificationCodeEntered = false;
			}
			// The reporting code decides between two indicators in state 11: a code of -2 turns on
			// the reseize timer, any other code (including -99 for no reason code) turns on make
			// busy.
			sbyte mkBusyOrDndCode = GetMkBusyOrDndCode(m_agentState.ReasonCodeIfMakeBusyOrDnd);
			attemptToEnforceClassificationCode(m_agentState.EventState == 10);
			setMKBStatus(m_agentState.EventState == 11 && mkBusyOrDndCode != -2);
			setReseizeTimerStatus(m_agentState.EventState == 11 && mkBusyOrDndCode == -2);
			setDNDStatus(m_agentState.EventState == 9);
			// The ignore-monitor-reset flag survives only state 2 events; any other state clears
			// it.
			if (m_agentState.EventState != 2)
			{
				m_bIgnoreMonitorReset = false;
			}
			Logger.Log(Level.DEBUG, "MiniPhoneView::MiniPhoneView_AgentStateChanged - EventState: {0}", m_agentState.EventState);
			UpdateAgentStatePrescense();
			UpdateAccountCodeMenuAvailability();
			UpdateClassificationCodesAvailability();
			UpdateButtonState();
			// State 1 for an agent that came in as an external hot-desking agent tears the view
			// down, after all indicators above are updated.
			if (m_agentState.EventState == 1 && this.SoftPhoneController.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.Agent)
			{
				tearDownMiniPhoneView();
			}
		}

		/// <summary>
		/// Looks up the reason key first among make-busy reason codes, then among DND reason codes,
		/// and parses the matching row's Reporting text as a signed byte. Returns -99 when the key
		/// is empty or matches neither table; sbyte.Parse throws on text that is not a number in
		/// -128 to 127.
		/// </summary>
		private static sbyte GetMkBusyOrDndCode(Guid reasonCodeIfMakeBusyOrDnd)
		{
			sbyte result = -99;
			if (reasonCodeIfMakeBusyOrDnd != Guid.Empty)
			{
				jaltaRen.Application.Data.Configuration.ApplicationData applicationData = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
				jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_MakeBusyReasonCodeRow tblConfig_MakeBusyReasonCodeRow = applicationData.tblConfig_MakeBusyReasonCode.FindByPkey(reasonCodeIfMakeBusyOrDnd);
				if (tblConfig_MakeBusyReasonCodeRow != null)
				{
					result = sbyte.Parse(tblConfig_MakeBusyReasonCodeRow.Reporting);
					return result;
				}
				jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_DNDReasonCodeRow tblConfig_DNDReasonCodeRow = applicationData.tblConfig_DNDReasonCode.FindByPkey(reasonCodeIfMakeBusyOrDnd);
				result = ((tblConfig_DNDReasonCodeRow != null) ? sbyte.Parse(tblConfig_DNDReasonCodeRow.Reporting) : result);
			}
			return result;
		}

		private void UpdateAccountCodeMenuAvailability()
		{
			try
			{
				// Each account-code button definition can map to several toolbar items, and every
				// one of them receives the same menu list.
				foreach (AccountCodeFunctionButtonDefinition item in m_functionsToolbar.Keys.OfType<AccountCodeFunctionButtonDefinition>())
				{
					// Without category display enabled, every definition is skipped.
					if (!this.SoftPhoneState.GetCccDataAdapter().Data.GetEnterprise().DisplayAccountCodesInCategories)
					{
						continue;
					}
					IEnumerable<jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow> availableAccountCodes = this.SoftPhoneState.GetAvailableAccountCodes();
					if (jaltaRen.Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(availableAccountCodes))
					{
						// An empty code list ends the whole loop, not just this button, since the
						// list is the same for every definition.
						break;
					}
					// Codes that have classification enabled are left out here; the
					// classification-code pass handles those.
					List<string> accountCodesToDisplay = availableAccountCodes.Where((jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow code) => !code.IsClassificationCodeEnabled).Select((jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow code) => AccountCodeMenuItemsHelper.MakeMenuNameFormatting(code.Reporting, code.Name)).ToList();
					if (!jaltaRen.Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(accountCodesToDisplay))
					{
						for (int i = 0; i < m_functionsToolbar[item].Count; i++)
						{
							ToolStripDropDownItem item2 = m_functionsToolbar[item][i] as ToolStripDropDownItem;
							SetAccountCodeMenuValues(item2, accountCodesToDisplay);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.ERROR, "MiniPhoneView::UpdateAccountCodeMenuAvailability {0} {1}", ex.Message, ex.StackTrace);
			}
		}

		private void UpdateClassificationCodesAvailability()
		{
			// Exceptions are caught per button definition, so one failing definition is logged and
			// the loop moves on; an empty code list stops the loop.
			foreach (AccountCodeFunctionButtonDefinition item in m_functionsToolbar.Keys.OfType<AccountCodeFunctionButtonDefinition>())
			{
				try
				{
					List<string> ccToDisplay = (from code in this.SoftPhoneState.GetAvailableClassificationCodes()
						select AccountCodeMenuItemsHelper.MakeMenuNameFormatting(code.Reporting, code.Name)).ToList();
					if (jaltaRen.Framework.Common.Collections.CollectionUtil.IsNullOrEmpty(ccToDisplay))
					{
						break;
					}
					for (int i = 0; i < m_functionsToolbar[item].Count; i++)
					{
						ToolStripDropDownItem item2 = m_functionsToolbar[item][i] as ToolStripDropDownItem;
						UpdateClassificationCodesAvailability(item2, ccToDisplay);
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
				}
			}
		}

		/// <summary>
		/// Walks the drop-down tree depth-first, so nested submenu items are handled before their
		/// parent. An item whose text equals a formatted classification code is enabled unless the
		/// last agent state is 7 or 5; items with other text keep their current enabled state.
		/// </summary>
		private void UpdateClassificationCodesAvailability(ToolStripDropDownItem item, List<string> cc)
		{
			if (item.DropDownItems.Count > 0)
			{
				foreach (ToolStripDropDownItem item2 in item.DropDownItems.OfType<ToolStripDropDownItem>())
				{
					UpdateClassificationCodesAvailability(item2, cc);
				}
			}
			if (cc.Contains(item.Text))
			{
				item.Enabled = m_agentState.EventState != 7 && m_agentState.EventState != 5;
			}
		}
	}
}
