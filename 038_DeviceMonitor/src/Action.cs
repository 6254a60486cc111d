using jaltaRen.CallControl.Toolkit;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeviceMonitor
{
    public static class Action
    {
        /// <summary>
        /// Matches the operation names shown in the last-operation column, ignoring case. Any other
        /// text, including an empty string, counts as no consultation in progress. A null value
        /// throws here.
        /// </summary>
        private static bool IsConsultationCallInProgress(string lastOperation)
        {
            return lastOperation.Equals("Make Consultation Call", StringComparison.CurrentCultureIgnoreCase)
                || lastOperation.Equals("Trade Call", StringComparison.CurrentCultureIgnoreCase);
        }
        /// <summary>
        /// Sets the monitors for the specified device.
        /// </summary>
        /// <param name="device">The device on which the monitors are to be set.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the monitors were successfully set; false, otherwise.</returns>
        public static bool SetAllMonitors(Device device, ListViewItem item)
        {
            // Both monitors are always tried, because the non-short-circuit &= does not stop after
            // the first failure. The result is true only if both succeed.
            bool result = true;
            // Phone is set before Realtime. A false result here still lets the Realtime monitor be set.
            result &= SetPhoneMonitor(device, item);
            result &= SetRealtimeMonitor(device, item);
            return result;
        }
        /// <summary>
        /// Sets the phone monitor for the specified device.
        /// </summary>
        /// <param name="device">The device on which the phone monitor is to be set.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the phone monitor was successfully set; false, otherwise.</returns>
        public static bool SetPhoneMonitor(Device device, ListViewItem item)
        {
            // A monitor that is already set returns false and attaches no handlers. This keeps the
            // Main handlers from being added twice.
            if (device.IsMonitorSet(MonitorTypes.Phone))
                return false;
            if (!device.SetMonitor(MonitorTypes.Phone))
                return false;
            // Call events exist only on Voice devices. A Queue gets the monitor but no handlers.
            var voice = device as Voice;
            if (voice != null)
            {
                // These handlers are the same list that RemovePhoneMonitor detaches. Keep the two
                // lists in step, or events will keep firing after the monitor is removed.
                voice.CallInfoReceived += Main.Instance.device_CallInfoReceived;
                voice.CallNotesReceived += Main.Instance.device_CallNotesReceived;
                voice.CallReceived += Main.Instance.device_CallReceived;
                voice.CallDelivered += Main.Instance.device_CallDelivered;
                voice.CallDiverted += Main.Instance.device_CallDiverted;
                voice.CallOriginated += Main.Instance.device_CallOriginated;
                voice.CallRetrieved += Main.Instance.device_CallRetrieved;
                voice.CallCleared += Main.Instance.device_CallCleared;
                voice.CallTransferred += Main.Instance.device_CallTransferred;
                voice.CallConferenced += Main.Instance.device_CallConferenced;
                voice.CallEstablished += Main.Instance.device_CallEstablished;
                voice.CallFailed += Main.Instance.device_CallFailed;
                voice.DeviceDropped += Main.Instance.device_DeviceDropped;
                voice.CallHeld += Main.Instance.device_CallHeld;
            }
            return true;
        }
        /// <summary>
        /// Sets the real-time monitor for the specified device.
        /// </summary>
        /// <param name="device">The device on which the real-time monitor is to be set.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the real-time monitor was successfully set; false, otherwise.</returns>
        public static bool SetRealtimeMonitor(Device device, ListViewItem item)
        {
            // Returns false when Realtime is already set, so repeated calls never set the monitor
            // twice.
            if (device.IsMonitorSet(MonitorTypes.Realtime))
                return false;
            if (!device.SetMonitor(MonitorTypes.Realtime))
                return false;
            return true;
        }
        /// <summary>
        /// Removes all monitors for the specified device.
        /// </summary>
        /// <param name="device">The device for which all the monitors are to be removed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if all the monitors were successfully removed; false, otherwise.</returns>
        public static bool RemoveAllMonitors(Device device, ListViewItem item)
        {
            // Both removals are always attempted, even when the first one fails. The result is
            // true only if both succeed.
            bool result = true;
            result &= RemovePhoneMonitor(device, item);
            result &= RemoveRealtimeMonitor(device, item);
            return result;
        }
        /// <summary>
        /// Removes the phone monitor for the specified device.
        /// </summary>
        /// <param name="device">The device for which the phone monitor is to be removed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the phone monitor was successfully removed; false, otherwise.</returns>
        public static bool RemovePhoneMonitor(Device device, ListViewItem item)
        {
            // Returns false without touching the handlers when no phone monitor is set.
            if (!device.IsMonitorSet(MonitorTypes.Phone))
                return false;
            // Handlers are detached only after the monitor is actually removed. If removal fails,
            // they stay attached and still match the live monitor.
            if (!device.RemoveMonitor(MonitorTypes.Phone))
                return false;
            var voice = device as Voice;
            if (voice != null)
            {
                voice.CallInfoReceived -= Main.Instance.device_CallInfoReceived;
                voice.CallNotesReceived -= Main.Instance.device_CallNotesReceived;
                voice.CallReceived -= Main.Instance.device_CallReceived;
                voice.CallDelivered -= Main.Instance.device_CallDelivered;
                voice.CallDiverted -= Main.Instance.device_CallDiverted;
                voice.CallOriginated -= Main.Instance.device_CallOriginated;
                voice.CallRetrieved -= Main.Instance.device_CallRetrieved;
                voice.CallCleared -= Main.Instance.device_CallCleared;
                voice.CallTransferred -= Main.Instance.device_CallTransferred;
                voice.CallConferenced -= Main.Instance.device_CallConferenced;
                voice.CallEstablished -= Main.Instance.device_CallEstablished;
                voice.CallFailed -= Main.Instance.device_CallFailed;
                voice.DeviceDropped -= Main.Instance.device_DeviceDropped;
                voice.CallHeld -= Main.Instance.device_CallHeld;
            }
            return true;
        }
        /// <summary>
        /// Removes the real-time monitor for the specified device.
        /// </summary>
        /// <param name="device">The device for which the real-time monitor is to be removed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the real-time monitor was successfully removed; false, otherwise.</returns>
        public static bool RemoveRealtimeMonitor(Device device, ListViewItem item)
        {
            // Returns false when no Realtime monitor is set, so nothing is removed.
            if (!device.IsMonitorSet(MonitorTypes.Realtime))
                return false;
            return device.RemoveMonitor(MonitorTypes.Realtime);
        }
        /// <summary>
        /// Logs into system with the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which login is to be performed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the login is successful; false, otherwise.</returns>
        public static bool Login(Device device, ListViewItem item)
        {
            bool result = false;
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            // The dialog is pre-filled from columns 0 and 1 of the row, but the values the
            // operator confirms are the ones used.
            string extension = item.SubItems[0].Text;
            string PIN = item.SubItems[1].Text;
            var form = new AgentLogin(voice.DeviceType.ToString(), extension, PIN);
            // Cancelling the dialog leaves the result false, and no login is attempted.
            if (form.ShowDialog() == DialogResult.OK)
            {
                // External login uses no extension. The PIN is sent only when the operator asks
                // for it.
                if (form.External)
                {
                    if (form.SendPIN)
                    {
                        result = voice.ExternalLogin(form.PIN);
                    }
                    else
                    {
                        result = voice.ExternalLogin();
                    }
                }
                else
                {
                    // Internal login uses the extension from the dialog, with or without the PIN.
                    if (form.SendPIN)
                    {
                        result = voice.Login(form.Extension, form.PIN);
                    }
                    else
                    {
                        result = voice.Login(form.Extension);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Logs out of the system with the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which logout is to be performed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the logout is successful; false, otherwise.</returns>
        public static bool Logout(Device device, ListViewItem item)
        {
            // Every single-step action below returns false for a device that is not Voice, without
            // contacting the toolkit.
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.Logout(); ;
        }
        /// <summary>
        /// Sets the device to Make Busy state.
        /// </summary>
        /// <param name="device">The Voice device which is to be set to the Make Busy state.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the Make Busy is successful; false, otherwise.</returns>
        public static bool SetMakeBusy(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.SetMakeBusy();
        }
        /// <summary>
        /// Removes the Make Busy status from the specified device.
        /// </summary>
        /// <param name="device">The Voice device from which the Make Busy status is to be removed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the Make Busy is successfully removed; false, otherwise.</returns>
        public static bool RemoveMakeBusy(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.RemoveMakeBusy();
        }
        /// <summary>
        /// Sets the device to Do Not Disturb state.
        /// </summary>
        /// <param name="device">The Voice or Queue device which is to be set to the DND state.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the DND state is set successfully; false, otherwise.</returns>
        public static bool SetDND(Device device, ListViewItem item)
        {
            // DND applies to both Voice and Queue devices. Any other type returns false.
            if (device is Voice)
                return (device as Voice).SetDND();
            if (device is Queue)
                return (device as Queue).SetDND();
            return false;
        }
        /// <summary>
        /// Removes the device from Do Not Disturb state.
        /// </summary>
        /// <param name="device">The Voice or Queue device which is to be removed from the DND state.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the device DND state is successfully removed; false, otherwise.</returns>
        public static bool RemoveDND(Device device, ListViewItem item)
        {
            // Mirrors SetDND. Any device type other than Voice or Queue returns false.
            if (device is Voice)
                return (device as Voice).RemoveDND();
            if (device is Queue)
                return (device as Queue).RemoveDND();
            return false;
        }
        /// <summary>
        /// Cancels the work timer for the specified device.
        /// </summary>
        /// <param name="device">The Voice device on which cancel work timer operation is to be performed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the work timer is successfully cancelled; false, otherwise.</returns>
        public static bool CancelWorkTimer(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.CancelWorkTimer(); ;
        }
        /// <summary>
        /// Cancels the reseize timer for the specified device.
        /// </summary>
        /// <param name="device">The Voice device on which cancel reseize timer operation is to be performed.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the reseize timer is successfully cancelled; false, otherwise.</returns>
        public static bool CancelReseizeTimer(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.CancelReseizeTimer(); ;
        }
        /// <summary>
        /// Makes a call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call is to be made.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call was successfully made; false, otherwise.</returns>
        public static bool MakeCall(Device device, ListViewItem item)
        {
            bool result;
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            PhoneNumberForm form = new PhoneNumberForm("Make Call");
            // The call is placed only if the dialog returns OK. The && stops a cancelled dialog
            // from dialing.
            result = (form.ShowDialog() == System.Windows.Forms.DialogResult.OK && voice.MakeCall(form.NumberToCall)) ? true : false;
            return result;
        }
        /// <summary>
        /// Makes a consultation call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the consultation call is to be made.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the consultation call was successfully made; false, otherwise.</returns>
        public static bool MakeConsultationCall(Device device, ListViewItem item)
        {
            bool result;
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            PhoneNumberForm form = new PhoneNumberForm("Make Consultation Call");
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            Device userDevice = null;
			try
			{
				var listItems = Main.Instance.DevicesListView.Items;
				// Scans the monitored rows for one whose extension (column 1) equals the number
				// from the form, so the call details can be keyed to the target device's PBX
				// address. The first row that yields a device wins.
				foreach (ListViewItem lvItem in listItems)
				{
					string extn = lvItem.SubItems[1].Text;
					string agentId = lvItem.SubItems[3].Text;
					DeviceType deviceType = lvItem.SubItems[2].Text.Equals(DeviceType.Extension.ToString()) ? DeviceType.Extension : DeviceType.Queue;
					if (extn == form.NumberToCall)
					{
						userDevice = DeviceManager.Instance.GetDevice(form.NumberToCall, agentId, deviceType);
						if (userDevice != null)
							break;
					}
				}
			}
			catch (Exception)
			{
			}
			// Details are stored only when a target device was found and a key was entered. The
			// map is keyed by this device's base ID, the target's PBX address and the dialed
			// number, so the details can be matched when the call arrives.
			if (userDevice != null && !string.IsNullOrEmpty(form.CallInfoKey))
			{
				var key = Utility.MakeCallInfoKey((device as Voice).BaseDeviceID,
								userDevice.PBXIPAddress, form.NumberToCall);
				var value = new Dictionary<string, string>();
				value.Add(form.CallInfoKey, form.CallInfoValue);
				Main.Instance.CallDetailsMap.Add(key, value);
			}
            // The consultation is placed only when the dialog returns OK. IsCallAvailable is
            // passed through to the toolkit along with the number.
            result = voice.MakeConsultationCall(form.NumberToCall, voice.IsCallAvailable) ? true : false;
            return result;
        }
        /// <summary>
        /// Answers the call top the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call is to be answered.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call is successfully answered; false, otherwise.</returns>
        public static bool AnswerCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.AnswerCall(); ;
        }
        /// <summary>
        /// Holds the call on the specified device.
        /// </summary>
        /// <param name="device">The Voice device which is to be set to Hold.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call is successfully held; false, otherwise.</returns>
        public static bool HoldCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.HoldCall(); ;
        }
        /// <summary>
        /// Retrieves the held call on the specified device.
        /// </summary>
        /// <param name="device">The Voice device which is to be Retrieved.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the held call is successfully retrieved; false, otherwise.</returns>
        public static bool RetrieveCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.RetrieveCall(); ;
        }
        /// <summary>
        /// Transfers a call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call is to be transferred.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call is successfully transferred; false, otherwise.</returns>
        public static bool TransferCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            // Column 5 of the device's row holds the last operation run on it. When that was a
            // consultation or a trade, the held and active calls are joined directly, so no number
            // is asked for.
            if (IsConsultationCallInProgress(item.SubItems[5].Text))
            {
                return voice.TransferConsultationCall();
            }
            bool result = false;
            // The second argument to PhoneNumberForm is set only for transfers in this file.
            PhoneNumberForm form = new PhoneNumberForm("Transfer Call", true);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
				Device userDevice = null;
				try
				{
					var listItems = Main.Instance.DevicesListView.Items;
					// Looks for a monitored row whose extension (column 1) equals the dialed
					// number, so the call details can be keyed to that device's PBX address.
					// Column 2 decides the device type, and any text other than the Extension name is
					// treated as Queue. Column 3 supplies the agent ID.
					foreach (ListViewItem lvItem in listItems)
					{
						string extn = lvItem.SubItems[1].Text;
						string agentId = lvItem.SubItems[3].Text;
						DeviceType deviceType = lvItem.SubItems[2].Text.Equals(DeviceType.Extension.ToString()) ? DeviceType.Extension : DeviceType.Queue;
						if (extn == form.NumberToCall)
						{
							userDevice = DeviceManager.Instance.GetDevice(form.NumberToCall, agentId, deviceType);
							if (userDevice != null)
								break;
						}
					}
				}
				catch (Exception)
				{
				}
				// Details are stored only when a target device was found and a key was entered.
				// Each stored entry maps that one key to its value.
				if (userDevice != null && !string.IsNullOrEmpty(form.CallInfoKey))
				{
					var key = Utility.MakeCallInfoKey((device as Voice).BaseDeviceID,
									userDevice.PBXIPAddress, form.NumberToCall);
					var value = new Dictionary<string, string>();
					value.Add(form.CallInfoKey, form.CallInfoValue);
					Main.Instance.CallDetailsMap.Add(key, value);
				}
				// The transfer goes ahead whether or not any call details were stored.
				result = voice.TransferCall(form.NumberToCall);
            }
            return result;
        }
        /// <summary>
        /// Transfers a consultation call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the consultation call is to be transferred.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the consultation call is successfully transferred; false, otherwise.</returns>
        public static bool TransferConsultationCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            bool result = false;
            // IsCallAvailable is passed through to the toolkit when completing the transfer.
            result = voice.TransferConsultationCall(voice.IsCallAvailable);
            return result;
        }
        /// <summary>
        /// Conferences a call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call is to be conferenced.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call is successfully conferenced; false, otherwise.</returns>
        public static bool ConferenceCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            bool result = false;
            // Joins the existing consultation legs when one is in progress. Otherwise it asks for
            // a number and conferences that party in. Cancelling the dialog leaves the result
            // false.
            if (IsConsultationCallInProgress(item.SubItems[5].Text))
            {
                result = voice.ConferenceCall();
            }
            else
            {
                PhoneNumberForm form = new PhoneNumberForm("Conference Call");
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    result = voice.ConferenceCall(form.NumberToCall);
                }
            }
            return result;
        }
        /// <summary>
        /// Clears a call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call is to be cleared.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call is successfully cleared; false, otherwise.</returns>
        public static bool ClearCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.ClearCall(); ;
        }
        /// <summary>
        /// Cancels a consultation call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the consultation call is to be cancelled.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the consultation call is successfully cancelled; false, otherwise.</returns>
        public static bool CancelConsultationCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            // IsCallAvailable is passed through to the toolkit when cancelling the consultation.
            return (voice == null) ? false : voice.CancelConsultationCall(voice.IsCallAvailable); ;
        }
        /// <summary>
        /// Trades a call using the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call is to be traded.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call is successfully traded; false, otherwise.</returns>
        public static bool TradeCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice == null) ? false : voice.TradeCall(); ;
        }
        /// <summary>
        /// Adds call notes for the specified device.
        /// </summary>
        /// <param name="device">The Voice device with which the call notes is to be added.</param>
        /// <param name="item">The item from the list view represeting the device.</param>
        /// <returns>true, if the call notes is successfully added; false, otherwise.</returns>
        public static bool AddCallNotes(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            if (voice == null)
                return false;
            CallNotesForm form = new CallNotesForm("Add Call Notes");
            // The notes are added only if the dialog returns OK.
            return (form.ShowDialog() == System.Windows.Forms.DialogResult.OK && voice.AddCallNotes(form.CallNotes)) ? true : false;
        }
    }
}
