using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;
using Csla;
using Newtonsoft.Json;

using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;

namespace jaltaRen.WinForms.SoftPhone
{
	public partial class MiniPhoneView : WindowsFormControlView
	{
		#region Private Variables

		/// <summary>
		/// Signature of the pre-announce rule evaluation, run through BeginInvoke so rule matching
		/// happens off the calling thread. The returned key is the wave file of the first matching
		/// rule, or an empty string when none match; the flag is passed through unchanged.
		/// </summary>
		private delegate KeyValuePair< string, bool > preAnnounceEvaluator(
			CallReceivedEvent	call,
			DateTime			receivedTime,
			bool                isDefjamData);
        #endregion



        #region Event handlers
        /// <summary>
        /// Handle a new incoming call from the device driver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Device_IncomingCall( object sender, CallReceivedEventArgs e )
		{
            Logger.Log(Level.Info, $"Received an Incoming Call - DisableToasterOnRing = [{SoftPhoneState.DisableToasterOnRing}]");
			EnableSoftphoneToolBar( true );

            if ( e == null )
            {
                Logger.Log( Level.Fatal, "Device_IncomingCall - e is null." );
                return;
            }

            //CCSOG-769: According to Cisco, a recall should have the same behaviour as an incoming call.
            //STOP: Soft Phone tool tip continue to activate after hang up call
            if (e.Cause == CallReceivedCause.CAUSE_CALLHELD)
            {
                Logger.Log(Level.Info, $"Softphone toaster should not pop again after the call recalls.");
                return;
            }
            //CCSOS-841 Stop: Soft Phone tool tip continue to activate after hang up call
			if( SoftPhoneState.ConfigData == null )
            {
                Logger.Log(Level.Fatal, "Device_IncomingCall - SoftPhoneState.ConfigData is null.");
                return;
            }

            // Should never happen
            if (e.CallingDevice == null)
            {
                Logger.Log(Level.Fatal, "Device_IncomingCall - e.CallingDevice is null.");
                return;
            }

            if ( e.CallingDevice.CallReferenceID == null )
            {
                Logger.Log(Level.Fatal, "Device_IncomingCall - e.CallingDevice.CallReferenceID is null.");
                return;
            }

            if (SoftPhoneState.DeviceState == null)
            {
                Logger.Log(Level.Fatal, "Device_IncomingCall - SoftPhoneState.DeviceState is null.");
                return;
            }

            foreach(var item in SoftPhoneState.DeviceState.LineStates)
            {
                Logger.Log(Level.Info, "SoftPhoneState.DeviceState.LineStates contains: [{0}]", item.Key);
            }
            if (!SoftPhoneState.DeviceState.LineStates.ContainsKey(e.Line))
            {
                Logger.Log(Level.Fatal, "SoftPhoneState.DeviceState.LineStates does NOT contain key [e.Line] = [{0}].", e.Line);
                return;
            }

            LineState lineState = SoftPhoneState.DeviceState.LineStates[e.Line];
            if ( null == lineState )
            {
                Logger.Log( Level.Fatal, "lineState is null: [{0}] not found - LineStates.Count = [{1}].", e.Line, SoftPhoneState.DeviceState.LineStates.Count);
                return;
            }

            if (SoftPhoneState.DeviceState.MonitoredDevice == null)
            {
                Logger.Log(Level.Fatal, "SoftPhoneState.DeviceState.MonitoredDevice is null.");
                return;
            }

            if (SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length == 0)
            {
                Logger.Log(Level.Fatal, "SoftPhoneState.DeviceState.MonitoredDevice is empty.");
                return;
            }

            // If someone is not in the client, we will popup their call annotation input (if it isn't already up and they aren't doing other things)
            frmAnnotationInput.canBringToFront = SoftPhoneState.BringToFrontCallNotes;

            // True only when the ringing line is listed on the monitored device with the PrimeLine
            // type. This gates sending call details and adding the annotation monitor further
            // down.
            bool bIsPrimeLine = Array.Exists(SoftPhoneState.DeviceState.MonitoredDevice.Lines, item => { return (item.Key == e.Line && item.Value == (int)LineType.PrimeLine);});

            // If we want to bring client to the front, we need to do it BEFORE showing our toaster (see below), as we 
            // can't assume anything about the location of forms relative to one another.
            BringMainFormToFrontIfNeeded();

			//	CCSOS-764: for ACD pre-call steering
			if( (e.Cause) == CallReceivedCause.ACDCallReceived )
			{
				Logger.Log(Level.Info, "Incoming Call Received is an ACD call.");

				// Find the prime line information (if any)
                var lPrime = SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                Logger.Log(Level.Info, "Prime line = [{0}].", lPrime);

                if ( lPrime == string.Empty )
				{
					Logger.Log( Level.Fatal, "lPrime = string.Empty." );
					return;
				}

                if (!SoftPhoneState.DeviceState.LineStates.ContainsKey(lPrime))
                {
                    Logger.Log(Level.Fatal, "SoftPhoneState.DeviceState.LineStates does NOT contain key [lPrime]=[{0}].", lPrime);
                    return;
                }

				LineState lState = SoftPhoneState.DeviceState.LineStates[lPrime];
				if ( null == lState )
                {
                    Logger.Log(Level.Fatal, "lState is null: [{0}] not found.LineStates.Count = [{1}].", lPrime, SoftPhoneState.DeviceState.LineStates.Count);
                    return;
                }

				// Record the classification code entered flag for this line that has a new call in ACD queueing state.
				CccObjectModel.IsClassificationCodeEntered = false;
				lState.IsClassificationCodeEntered = false;

				// Pre-announce only applies when audio can be played on this device
				bool bCanPreAnnounce = true;
				// Hard phones can only pre-announce when audio devices are in use; soft phones
				// always can.
				if( !SoftPhoneState.IsSoftphone && !SoftPhoneController.SoftPhoneState.UseAudioDevices )
				{
					bCanPreAnnounce = false;
				}

				try
				{
					if( bCanPreAnnounce && SoftPhoneState != null && SoftPhoneState.PreAnnounceCollection != null )
					{
						if( SoftPhoneState.PreAnnounceCollection.PreAnnounceRules != null )
						{
							if( SoftPhoneState.PreAnnounceCollection.PreAnnounceRules.Count > 0 )
							{
								Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - Pre-announce is enabled with {0} rules.", SoftPhoneState.PreAnnounceCollection.PreAnnounceRules.Count );
								// These three fields snapshot the call that triggered pre-announce
								// evaluation; the same received event and time are passed to the
								// evaluator below, so the rules are judged against exactly what is
								// stored on the line.
								lineState.m_preAnnounceCallID = lineState.m_currentCallID;
								lineState.m_preAnnounceCallReceived = e.CallEventData as CallReceivedEvent;
								lineState.m_preAnnounceTimeReceived = DateTime.Now;
								Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - Accessing lineState members, m_preAnnounceTimeReceived={0}.", lineState.m_preAnnounceTimeReceived );

								// The evaluator and its callback are created once and reused for
								// every later ACD call on this view.
								if( m_evaluator == null )
								{
									Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - Pre-announce is enabled." );
									m_evaluator = new preAnnounceEvaluator( evaluatePreAnnounces );
									m_evaluatorResult = new AsyncCallback( evaluationResult );
								}

								if( m_evaluator != null && m_evaluatorResult != null )
								{
									Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - Pre-announce m_evaluator.BeginInvoke." );
									// Asynchronous delegate invocation; the lineState is handed
									// over as the async state so evaluationResult can attach the
									// chosen file to the same line once matching finishes.
									// BeginInvoke on delegates is only supported on .NET
									// Framework, not on .NET Core.
									m_evaluator.BeginInvoke( lineState.m_preAnnounceCallReceived, lineState.m_preAnnounceTimeReceived, false, m_evaluatorResult, lineState );
								}
								else
								{
									Logger.Log( Level.Fatal, "MiniPhoneView::Device_IncomingCall - pre-announce evaluator and/or result is null" );
								}
							}
							else
							{
								Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - PreAnnounceRules list is empty." );
							}
						}
						else
						{
							Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - PreAnnounceRules is NULL. No rules have been set." );
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log( Level.Fatal, "MiniPhoneView::Device_IncomingCall {0} {1}", ex.Message, ex.StackTrace );
				}
			}

			if( e.OriginalDest != null )
			{
				if( e.CallEventData != null )
				{
					if( SoftPhoneState.GetQueueHelper() != null )
					{
						Guid queuePKey = SoftPhoneState.GetQueueHelper().getQueuePKey( SoftPhoneState.SoftPhoneNode, e.OriginalDest.Dn, null );
						ScreenPopConnector.GetInstance().CallReceived( SoftPhoneState.SoftPhoneNode, SoftPhoneState.SelectedExtension, m_agentPKey,
							queuePKey,
							(e.CallEventData as CallReceivedEvent) );
					}
					else
					{
						Logger.Log( Level.Fatal, "SoftPhoneState.GetQueueHelper() is null, but moving on to pop up toaster" );
					}
				}
				else
				{
					Logger.Log( Level.Fatal, "e.CallEventData is null, but moving on to pop up toaster" );
				}
			}
			else
			{
				Logger.Log( Level.Fatal, "e.OriginalDest is null, but moving on to pop up toaster" );
			}

			SoftPhoneConfigData.tblExtensionSettingsRow toasterSetting = null;
			if( SoftPhoneState.ConfigData.tblExtensionSettings == null )
            {
                Logger.Log( Level.Fatal, "SoftPhoneState.ConfigData.tblExtensionSettings is null, but moving on to pop up toaster" );
            }
            else
            {
                toasterSetting = SoftPhoneState.ConfigData.tblExtensionSettings.FindByExtensionProperty( e.Line, "ShowPopup" );
            }
            var toasterLocation = Point.Empty;
			// A missing ShowPopup setting counts as enabled; the toaster is shown only when the
			// setting allows it and the screen-pop connector also permits display.
			if( (toasterSetting == null ||
				 Convert.ToBoolean( toasterSetting.Value ))  &&
                ScreenPopConnector.GetInstance().DisplayToaster)
			{
				try
				{
					// Get Call Display Info for a ScreenPop if we can.  For an Outgoing Call we may not have one.
					CallDisplayInfo info = null;
					if( m_bCanLoadScreenPopConnector )
					{
						Logger.Log( Level.Info, "m_bCanLoadScreenPopConnector is TRUE." );
						// Get a call display from the Screen Pop Connector if we did not get one from the View
						ICallDisplayConnector sc = CallDisplayConnectorClient.GetConnector();
						if( sc != null &&
							int.TryParse( e.CallingDevice.CallReferenceID.ID, out int callRefId ) )
						{
							info = sc.GetCallInfoDisplay( callRefId );
						}
					}

					if( info != null )
					{
						// Bring up a Popup toaster showing the call info we just received.
						if( InvokeRequired )
						{
                            // The popup is a Windows Forms window and has to be created on the UI
                            // thread. Invoke blocks until it returns, so toasterLocation is set
                            // before it is used further down.
                            Invoke(new MethodInvoker(ShowInfoToaster));
						}
						else
						{
                            ShowInfoToaster();
                        }

                        void ShowInfoToaster()
                        {
                            // DisableToasterOnRing suppresses only the popup. Screen-pop, monitors
                            // and recent numbers still run, and toasterLocation stays Point.Empty.
                            if (!SoftPhoneState.DisableToasterOnRing)
                            {
                                toasterLocation = frmPopup.ShowIncomingCall(SoftPhoneState,
                                    lineState,
                                    e.GlobalCallId, SoftPhoneState.ConfigData.tblCallForwardDestination,
                                    info, (SoftPhoneState.getDefaultForwardDN() != string.Empty && m_bHasForwardingEnabled));
                            }
                        }
					}
					else
					{
						// m_bCanLoadScreenPopConnector is FALSE
						Logger.Log( Level.Info, "Device_IncomingCall - m_bCanLoadScreenPopConnector is FALSE." );
						// Bring up a Popup toaster showing the call info we just received.
						NameValueCollection callData = BuildCallDetails(lineState, e);

                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(ShowDetailsToaster));
                        }
                        else
                        {
                            ShowDetailsToaster();
                        }

                        /*CCSOS-822 Softphone toaster pops up at the upper most of the screen instead at the location when dragged*/
                        void ShowDetailsToaster()
                        {
                            if (!SoftPhoneState.DisableToasterOnRing)
                            {
                                toasterLocation = frmPopup.ShowIncomingCall(	SoftPhoneState,
						                                    lineState,
						                                    e.GlobalCallId, SoftPhoneState.ConfigData.tblCallForwardDestination,
						                                    ref callData, (SoftPhoneState.getDefaultForwardDN() != string.Empty && m_bHasForwardingEnabled));
                            }
                        }

                        /*************/
                        // Kludge for Audio Recording. Send call details to the audio recorder in place of 
                        // the screen pop connector (see code above). For the soft phone, the data will ultimately
                        // be stored in ContactCenter.dbo.EXT_CALL_DETAIL. We have to do this here because we 
                        // sometimes have an ID and not a name.

                        // This should be rewritten to add an interface to the audio recorder. It is closed source
                        // so we can't discover what it requires. It should be passed in with a name towards the
                        // beginning of the call load.
                        if (bIsPrimeLine && this.IsCallAnnotationsRunning)
                        {
                            Logger.Log(Level.Info, "Sending Call Details...");
                            RealTimeFactory.GetRealtimeClient().SendCallDetails(e.GlobalCallId, this.SoftPhoneState.SoftPhoneNode, callData);
                        }
                        /***************/
                    }
              }
				catch (Exception ex)
				{
					Logger.Log( Level.Fatal, "miniphoneview::Device_IncomingCall {0} {1}", ex.Message, ex.StackTrace );
				}
			}

			bool bClientDetailMonitorAdded = false;
			Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - Evaluating need to add client detail monitor" );
			if( !m_bCanLoadScreenPopConnector )
			{
				if( ( m_bCanPerformScreenPop || m_bCanShowExtendedCallInfo ) && e.CallEventData != null )
				{
					// A detail monitor is added only once per line, but a transferred call always
					// gets a new one because its call reference differs.
					if( lineState.HasAddedClientDetailsMonitor == false ||
						e.Cause == CallReceivedCause.TransferredCall )
					{
						lineState.SetAddingClientDetailsMonitor();

                        if (bIsPrimeLine)
                        {
                            // Recorded before the monitor is added so the prime-line call ID is
                            // already set when the monitor starts sending updates.
                            m_strCurrentPrimeLineCallID = e.CallEventData.GlobalCallId.GlobalCallId;
                        }

                        RealTimeFactory.GetRealtimeClient().AddClientCallDetailMonitor(
							e.CallEventData.EventTime,
							SoftPhoneState.SoftPhoneNode, 
							(e.CallEventData as CallReceivedEvent).CallingDevice.CallReferenceID.ToString(),
							(e.CallEventData as CallReceivedEvent).GlobalCallId.GlobalCallId );

						bClientDetailMonitorAdded = true;	
					}
				}
			}

			Logger.Log( Level.Debug, "MiniPhoneView::Device_IncomingCall - Detail monitor was{0} added", bClientDetailMonitorAdded ? "" : " NOT" );

			// If this is a Client detail monitor (on the prime line) we will wait until the CallInfo Updated event is received for both the detail and annotation 
			// monitor before subscribing the annotation monitor.  For soft phone, the detail monitor might not be added... so we will subscribe the annotation 
			// monitor as the CallDetail monitor will never recieve an update, which it needs before it can subscribe to the annotation monitor.
			if( bIsPrimeLine && this.IsCallAnnotationsRunning )
			{
                // Don't notify on callback triggered re-queues
                if (e.Cause != CallReceivedCause.TransferredCall)
                {
                    // Transferred re-queues still get an annotation monitor but do not raise the
                    // new-call notification.
                    RealTimeFactory.GetRealtimeClient().InvokeNewCallReceived();
                }
                if( e.CallEventData != null )
                    RealTimeFactory.GetRealtimeClient().AddClientCallAnnotationMonitor( SoftPhoneState.SoftPhoneNode,
						(e.CallEventData as CallReceivedEvent).CallingDevice.CallReferenceID.ToString(), e.GlobalCallId );
			}

			// Update the recent numbers (Also dispaly their information in the left side pane)
			if( lineState.CurrentParty != null )
			{
				// Record format is number|name|1|time, where the third field 1 marks a received
				// call. The predicate below matches existing entries with the same number and that
				// marker, so repeat callers update one entry instead of adding another.
				string callrecord = string.Format( "{0}|{1}|1|{2:g}", lineState.CurrentParty.Number,
					lineState.CurrentParty.Name, DateTime.Now );
				Predicate<string> x = item =>
					{
						string[] aitems = item.Split(new char[] {'|'});
						return  (aitems[0] == lineState.CurrentParty.Number) &&
							(aitems[2] == "1");
					};

				// A second ring on the same line replaces this line's previous record instead of
				// adding a duplicate entry.
				if( lineState.LastCallReceivedRecord != string.Empty )
				{
					SoftPhoneState.ReplaceRecentNumber( lineState.LastCallReceivedRecord, callrecord, x );
				}
				else
				{
					SoftPhoneState.SetRecentNumber( callrecord, x );
				}
				lineState.SetLastCallReceivedRecord( callrecord );
			}
			else
			{
				Logger.Log(Level.Fatal, "lineState.CurrentParty is null." );
			}


			// If we have an enabled plugin copy the current Toaster location so the plugins will open in the 
			// same location. (CCSLOS-314)
            try
            {
                // Plugins are given the toaster position so they open in the same place. When no
                // toaster was shown, they get Point.Empty.
                ScreenPopConnector.GetInstance().ToasterDisplaying(e.CallEventData as CallReceivedEvent, toasterLocation);
                if (ProservPluginLoader.Instance.ProservPluginSettings != null)
                {
                    ProservPluginLoader.Instance.ProservPluginSettings.Point = toasterLocation;
                    ProservPluginLoader.Instance.Update(ProservPluginLoader.Instance.ProservPluginSettings);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "MiniPhoneView::Device_IncomingCall {0} {1}", ex.Message, ex.StackTrace);
            }
        }
		
		private void BringMainFormToFrontIfNeeded()
		{
			if (InvokeRequired)
            {
				Invoke(new MethodInvoker(BringMainFormToFrontIfNeeded));
				return;
			}
            if (!SoftPhoneState.BringToFrontOnRing) return;

            var f = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;

            // Let's set WindowState to what it looks like main form thinks it should be
            // This deals with issue where main form window state is out of sync with Settings property
            f.WindowState = Settings.WindowState;

            // Save the current topmost so we can restore it after we call activate.
            // If TopMost is already true, Activate() wouldn't force the main form to the
            // front, but it's something we want.  If some mysterious error causes the
            // app to loose its topmost setting, we'd still want the behavior of this
            // Activate() call to work as before.
            bool bTopmostOriginal = f.TopMost;
            // Switching TopMost on and then back to its saved value makes the form come to the
            // front even when it was already topmost, and leaves the TopMost setting as it was.
            f.Activate();
            f.TopMost = true;
            f.TopMost = bTopmostOriginal;
        }

        private NameValueCollection BuildCallDetails(LineState lineState, CallReceivedEventArgs e)
        {
            // The comparer controls how entry names are matched, so a label that differs only by
            // case replaces the existing entry instead of adding a second one.
            var callDetails = new NameValueCollection(m_caseInsensitiveComparer);
            try
            {
                // Add Information about the new call into this tooltip.
                if (lineState.CurrentParty != null)
                {
                    addCallDetailEntry(callDetails, MyResources.LabelName, lineState.CurrentParty.Name);
                    addCallDetailEntry(callDetails, MyResources.LabelPhoneNumber, lineState.CurrentParty.Number);
                }
                else
                {
                    Logger.Log(Level.Fatal, "lineState.CurrentParty is null.");
                }

                if (e.Cause == CallReceivedCause.ACDCallReceived)
                {
                    QueueDataHelper queueDataHelper = SoftPhoneState.GetQueueHelper();
                    if (queueDataHelper != null)
                    {
                        if (e.OriginalDest != null)
                        {
                            // Guid.Empty means the queue DN is not configured; in that case the
                            // raw DN is shown instead of a queue name.
                            Guid QPkey = queueDataHelper.getQueuePKey(SoftPhoneState.SoftPhoneNode, e.OriginalDest.Dn, this.SoftPhoneState.GetEnterpriseData().Data);
                            //ITR Bug 7414 - crash if queueconfig is null
                            addCallDetailEntry(callDetails,
                                MyResources.LabelQueue,
                                QPkey != Guid.Empty ? queueDataHelper.Data.tblConfig_Queue.FindByPkey(QPkey).Name : e.OriginalDest.Dn);
                        }
                        else
                        {
                            Logger.Log(Level.Fatal, "buildCallDetails - e.OriginalDest");
                        }

                    }
                    else
                    {
                        Logger.Log(Level.Fatal, "queue config data helper is null");
                    }
                }
                //	CCSOS-657
                //	For Recall on hard phone.
                //	RingBack displaying Transfer Recall
                else if (e.Cause == CallReceivedCause.Recall ||
                        e.Cause == CallReceivedCause.Transfer)
                {
                    // Recall and transfer text is written to the line display only on hard phones;
                    // soft phones show nothing extra here.
                    if (!SoftPhoneState.IsSoftphone)
                    {
                        string strLine = e.Line;
                        Logger.Log(Level.Fatal, "HardPhone extension: {0} received a RingBack",
                            strLine);
                        // CCSOS-924 Issues in Agent Stat Screen

                        if (lineState != null && lineState.CurrentParty != null)
                        {
                            var sb = new StringBuilder();
                            sb.AppendFormat(MyResources.LabelToolbarButtonLine, strLine);
                            sb.Append(": ");
                            sb.Append(string.Format(MyResources.ReceivedCauseNewCall,
                                lineState.CurrentParty.Name, lineState.CurrentParty.Number));

                            sb.Append(" " + MyResources.ReceivedCauseTransferRecall);
                            phoneLinesView1.SetDisplay(sb.ToString());
                        }
                        else
                        {
                            Logger.Log(Level.Fatal, "Either lineState or lineState.CurrentParty is NULL");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "{0} {1}", ex.Message, ex.StackTrace);
            }
            return callDetails;
        }

        /// <summary>
        /// Null or empty names and values are dropped, so the toaster never shows a blank row. A
        /// repeated name replaces the previous value instead of adding a second one.
        /// </summary>
        private static void addCallDetailEntry(NameValueCollection callDetails, string strEntryName, string strEntryValue)
        {
            // Don't add empty values
            if (strEntryName == null ||
                strEntryValue == null ||
                strEntryName == string.Empty ||
                strEntryValue == string.Empty)
            {
                return;
            }

            // Set rather add overrides existing entry values
            if (callDetails[strEntryName] != null)
            {
                callDetails.Set(strEntryName, strEntryValue);
            }
            else
            {
                callDetails.Add(strEntryName, strEntryValue);
            }
        }

        private KeyValuePair<string, bool> evaluatePreAnnounces(CallReceivedEvent call, DateTime receivedTime, bool isDefjamData)
		{
			try
			{
				// Return the first wave file that matches
				foreach (var rule in SoftPhoneState.PreAnnounceCollection.PreAnnounceRules.Where(rule => rule.Evaluate(call, receivedTime)))
				{
					return new KeyValuePair<string, bool>(rule.WaveFile, isDefjamData);
				}
			}
			catch (Exception ex)
			{
                Logger.Log(Level.Fatal, "miniphoneview::evaluatePreAnnounces {0} {1}", ex.Message, ex.StackTrace);
            }

			// Return empty if there were no matches
			return new KeyValuePair<string, bool>(string.Empty, isDefjamData);
		}
		
		private void evaluationResult( IAsyncResult result )
		{
			Logger.Log(Level.Debug, "MiniPhoneView::evaluationResult - Enter.");
			// EndInvoke must be called once for every BeginInvoke; it also rethrows anything that
			// escaped evaluatePreAnnounces, although that method already catches and logs its own
			// exceptions.
			var resultData = m_evaluator.EndInvoke( result );
			var lineState = (LineState)result.AsyncState;

			// An empty key means no rule matched, so the line keeps whatever pre-announce file it
			// already had.
			if (resultData.Key != string.Empty)
			{
				lineState.SetPreAnnounceFile(resultData);
			}
		}


		private bool findSoundForIncomingCall( LineState lineState )
		{
			string soundLocation = string.Empty;
			switch( lineState.ReceivedCause )
			{
			case CallReceivedCause.ACDHelpCall:
				soundLocation = findRingTone( "RequestHelpNode" );
				break;
			case CallReceivedCause.ACDCallReceived:
				soundLocation = findRingTone( "ACDCallNode" ); 
				break;
			case CallReceivedCause.CallbackMatured:
				soundLocation = findRingTone( "CallBackMaturingNode" ); 
				break;
			case CallReceivedCause.CAUSE_BRIDGE:
			case CallReceivedCause.CAUSE_CALLPARKED:
			case CallReceivedCause.CAUSE_CALLPICKUP:
			case CallReceivedCause.CAUSE_PARTIALDIAL:
				soundLocation = findRingTone( lineState.Line, "Diverted" ); 
				break;
			case CallReceivedCause.NewCall:
				if( lineState.CurrentParty != null )
				{
					// Callers on the core PBX domain get the internal ring tone; everyone else
					// gets the external one.
					if( lineState.CurrentParty.GetDeviceInfo().DeviceDomain == DeviceDomain.Internal )
					{
						soundLocation = findRingTone( lineState.Line, "InternalCall" );
					}
					else
					{
						soundLocation = findRingTone( lineState.Line, "ExternalCall" );
					}
				}
				else
				{
					Logger.Log(Level.Fatal, "lineState.CurrentParty is null." );
				}
				break;
			case CallReceivedCause.CAUSE_CALLHELD:
			case CallReceivedCause.RecallHeldParty:
				soundLocation = findRingTone( lineState.Line, "HoldRecall" ); 
				break;
			case CallReceivedCause.Recall:
			case CallReceivedCause.Transfer:
            case CallReceivedCause.Forwarded:
				soundLocation = findRingTone( lineState.Line, "Recall" ); 
				break;
			case CallReceivedCause.TransferredCall:
				soundLocation = findRingTone( lineState.Line, "Transferred" ); 
				break;
			case CallReceivedCause.WaitingCallRinging:
				soundLocation = findRingTone( lineState.Line, "WaitingCall" ); 
				break;
			default:
				break;
			}

			// A configured value that is not a .wav path, including an unmatched cause, becomes
			// "none" and still counts as found. A .wav path that does not exist on disk becomes
			// empty, so the method returns false and the stored ring location is left unchanged.
			if (!soundLocation.EndsWith(".wav"))
			{
				soundLocation = "none";
			}
			else if (!File.Exists(soundLocation))
			{
				soundLocation = string.Empty;
			}

			if( soundLocation != string.Empty )
			{
				m_strRingSoundLocation = soundLocation;
			}

			return soundLocation != string.Empty;
		}

		private string findRingTone( string strLine, string strRingType )
		{
			// Per-line keys have the form LineDeviceNode|line|type, for example line 201 ringing
			// externally looks up "LineDeviceNode|201|ExternalCall".
			return findRingTone( string.Format( "{0}|{1}|{2}", "LineDeviceNode", strLine, strRingType ));
		}

		private string findRingTone( string strNode )
		{
			// A missing sound configuration row yields an empty string.
			string ringTone = string.Empty;
			SoftPhoneConfigData.tblSoundConfigRow soundConfiguration = SoftPhoneState.ConfigData.tblSoundConfig.FindByPKey( strNode );
			if( soundConfiguration != null )
			{	
				ringTone = soundConfiguration.SoundLocation;
			}

			return ringTone;
		}

		/// <summary>
		/// ITR WFM-2071 Placemarker for reseize timer, and provides mechanism to repopulate the feature buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Device_FeatureActivationChanged( object sender, ActivateFeatureEventArgs e )
		{
			if( InvokeRequired )
			{
				// Feature changes arrive from the device thread and are marshalled onto the UI
				// thread before the toolbar state is changed.
				Invoke(new EventHandler<ActivateFeatureEventArgs>(Device_FeatureActivationChanged), new object[] { sender, e });
				return;
			}

			switch (e.Feature)
			{
				// The on and off cases both forward e.Enabled, so the displayed state follows the
				// flag rather than which case matched.
				case ActivateFeatureType.DNDFeature:
					{
						setDNDStatus(e.Enabled);
						break;
					}
				case ActivateFeatureType.AF_DONOTDISTURB_OFF:
					{
						setDNDStatus(e.Enabled);
						break;
					}
				case ActivateFeatureType.MakeBusyFeature:
					{
						setMKBStatus(e.Enabled);
						break;
					}
				case ActivateFeatureType.AF_MAKECALL_OFF:
					{
						setMKBStatus(e.Enabled);
						break;
					}
				case ActivateFeatureType.MessageWaitingIndicatorFeature:
					{
						setMessageWaiting(e.Enabled);
						break;
					}
				case ActivateFeatureType.AF_MESSAGEWAITING_OFF:
					{
						setMessageWaiting(e.Enabled);
						break;
					}
				case ActivateFeatureType.ReseizeTimerFeature:
					{
						setReseizeTimerStatus(e.Enabled);
						break;
					}
			}
		}

		#endregion
    }
}
