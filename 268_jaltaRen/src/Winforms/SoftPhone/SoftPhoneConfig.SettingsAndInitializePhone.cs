/*
 * Runs the softphone configuration dialog, choosing between a softphone connection and a desk
 * phone, and saving the choices to SoftPhoneController.SoftPhoneState. loadSoftPhoneSettings
 * copies the saved state into the controls and fills the audio device lists.
 * StartMiaudioPhoneEmulation connects the softphone for the selected grid extension through a
 * progress dialog, then turns controls on or off depending on whether it succeeded. btnOK_Click
 * checks pending edits and the extension through verifyExtension and doInitializePhone, writes
 * every control value back to the state, and starts the phone. The fields m_strRegCode,
 * m_strReplacementCode, m_bUseQoS and m_strNicIpAddressSelected are shared: they are set from a
 * media server or the options dialog, used when connecting, and saved on OK. Each device combo
 * must be filled before selectAudioDevices runs, because that method matches items by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection;
using jaltaRen.CustomControls;
using jaltaRen.Contacts;
using Xceed.Utils.Collections;
using Xceed.Grid;
using Xceed.Grid.Collections;
using ICP3300MediaServer = jaltaRen.Configuration.BusinessObjects.ICP3300MediaServer;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using jaltaRen.Common.WaveLib;
using WaveIn = jaltaRen.Common.WaveLib.WaveIn;
using WaveOut = jaltaRen.Common.WaveLib.WaveOut;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class SoftPhoneConfig : Form
    {
        /// <summary>
        /// Sets the phone-mode radio buttons and the enabled state of the groups from
        /// SoftPhoneState, fills the device lists when audio is used, and selects the saved address
        /// book provider.
        /// </summary>
        private void loadSoftPhoneSettings()
        {
            // Records softphone mode so the enabling lines below can read it, since IsSoftphone
            // may be changed by StartMiaudioPhoneEmulation further down.
            bool bUsingSoftPhone = false;
            if (SoftPhoneController.SoftPhoneState.IsSoftphone == true)
            {
                // Select the input and output audio device 
                populateAudioDeviceSelection();
                // Must follow populateAudioDeviceSelection, because selectAudioDevices searches
                // the freshly filled combo items by device name.
                selectAudioDevices();
                bUsingSoftPhone = true;
            }
            // Device lists are filled when the desk phone uses the computer's audio, so
            // both cases end with the saved devices selected.
            if (!bUsingSoftPhone && cbUseAudioDevice.Checked)
            {
                // Select the input and output audio device 
                populateAudioDeviceSelection();
                selectAudioDevices();
            }

            // The radio buttons follow the mode: IsSoftphone true checks rbSoftPhone, otherwise
            // rbHardPhone.
            rbHardPhone.Checked = !bUsingSoftPhone;
            rbSoftPhone.Checked = bUsingSoftPhone;

            // With a disconnected connector, softphone mode reconnects through the progress
            // dialog. Desk phone mode takes StartMiaudioPhoneEmulation's failure path, which
            // disconnects, restores the desk phone controls and sets IsSoftphone to false.
            if (SoftPhoneController.SoftPhoneState.SoftphoneConnector.IsConnected == false)
                StartMiaudioPhoneEmulation();

            mAddExtensionsButton.Enabled = !bUsingSoftPhone;
            // In desk phone mode the softphone group is usable only when cbUseAudioDevice is both
            // enabled and checked. In softphone mode it is always usable.
            softPhoneGroup.Enabled = bUsingSoftPhone | (cbUseAudioDevice.Enabled & (cbUseAudioDevice.Checked == true));
            gridExtensions.Enabled = !bUsingSoftPhone;
            // Unlike softPhoneGroup, the rules group needs cbUseAudioDevice only to be enabled,
            // not checked.
            rulesGroup.Enabled = bUsingSoftPhone | cbUseAudioDevice.Enabled;
            cbDialedDigit.Enabled = !bUsingSoftPhone;

            // now select the current address book provider
            if (cbAddrBookProvider.Items.Count > 0)
            {
                // Index 0 is the fallback, so a provider stays selected even when no item's
                // ProviderType equals the saved ContactImporterType. The loop then picks the first
                // match.
                cbAddrBookProvider.SelectedIndex = 0;
                for (int i = 0; i < cbAddrBookProvider.Items.Count; i++)
                {
                    if (((AddressBookProviderItem)cbAddrBookProvider.Items[i]).ProviderType == SoftPhoneController.SoftPhoneState.ContactImporterType)
                    {
                        cbAddrBookProvider.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates an ExtensionContactsImporter only to read its display Name, adds one provider
        /// item and disposes the importer. Any exception is logged at debug level and the combo
        /// keeps the items it already had.
        /// </summary>
        private void populateAddressBookProviders()
        {
            try
            {
                IContactImporter contactImporterObject = (IContactImporter)Activator.CreateInstance(typeof(SoftPhoneState.ExtensionContactsImporter));
                // The second argument becomes the item's ProviderType. loadSoftPhoneSettings
                // compares it with SoftPhoneState.ContactImporterType, and btnOK_Click writes it
                // back there.
                AddressBookProviderItem assemblyObject = new AddressBookProviderItem(contactImporterObject.Name, "jaltaRen.WinForms.SoftPhone.SoftPhoneState+ExtensionContactsImporter, ContactCenterClient");
                cbAddrBookProvider.Items.Add(assemblyObject);
                contactImporterObject.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Log(Level._DEBUG, "SoftphoneConfig::populateAddressBookProviders {0} {1}", ex.Message, ex.StackTrace);
            }
        }



        /// <summary>
        /// Rebuilds both device combos. Each starts with a synthetic entry (ID -1, labelled
        /// DefaultCommunicationDevice), then adds the devices WaveIn and WaveOut report, logging
        /// each at verbose level. Index 0 is selected, so the default entry wins until
        /// selectAudioDevices picks a saved device.
        /// </summary>
        private void populateAudioDeviceSelection()
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level._VERBOSE, "***** LISTING ALL INPUT DEVICES ON THIS COMPUTER: *****");

            cbAudioInput.Items.Clear();
            // The same default object goes into both combos. Its DeviceName is the resource label,
            // so saving it and matching it by name later brings back index 0.
            WaveDeviceInfo defaultDevice = new WaveDeviceInfo(-1, MyResources.DefaultCommunicationDevice);
            cbAudioInput.Items.Add(defaultDevice);
            foreach (WaveDeviceInfo devInfo in WaveIn.InputWaveDevices)
            {
                cbAudioInput.Items.Add(devInfo);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level._VERBOSE, "Device ID: {0}. Device Name: {1}", devInfo.DeviceID, devInfo.DeviceName);
            }
            if (cbAudioInput.Items.Count > 0)
            {
                cbAudioInput.SelectedIndex = 0;
            }
            else
            {
                cbAudioInput.Enabled = false;
            }

            Logger.Log(jaltaRen.Framework.Common.Logging.Level._VERBOSE, "***** LISTING ALL OUTPUT DEVICES ON THIS COMPUTER: *****");

            cbAudioOutput.Items.Clear();
            cbAudioOutput.Items.Add(defaultDevice);
            foreach (WaveDeviceInfo devInfo in WaveOut.OutputWaveDevices)
            {
                cbAudioOutput.Items.Add(devInfo);
                Logger.Log(jaltaRen.Framework.Common.Logging.Level._VERBOSE, "Device ID: {0}. Device Name: {1}", devInfo.DeviceID, devInfo.DeviceName);
            }
            if (cbAudioOutput.Items.Count > 0)
                cbAudioOutput.SelectedIndex = 0;
            else
                cbAudioOutput.Enabled = false;
        }

        /// <summary>
        /// Fills the ringing combo with a DefaultLabel entry (ID -1) followed by every output
        /// device, and selects it. btnOK_Click treats index 0 as "no specific ringing device" and
        /// saves an empty name.
        /// </summary>
        private void populateRingingAudioDeviceSelection()
        {
            cbRingPlayDevice.Items.Clear();
            cbRingPlayDevice.Items.Add(new WaveDeviceInfo(-1, MyResources.DefaultLabel));
            foreach (WaveDeviceInfo devInfo in WaveOut.OutputWaveDevices)
            {
                cbRingPlayDevice.Items.Add(devInfo);
            }
            cbRingPlayDevice.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the saved input and output devices by exact DeviceName match. A null or empty
        /// saved name skips the search and keeps index 0. A saved name with no match, such as an
        /// unplugged headset, shows a warning and also keeps the current selection.
        /// </summary>
        private void selectAudioDevices()
        {
            bool found = false;

            // Check audio input
            if (!string.IsNullOrEmpty(SoftPhoneController.SoftPhoneState.InputAudioDevice))
            {
                for (int i = 0; i < cbAudioInput.Items.Count; i++)
                {
                    WaveDeviceInfo devInfo = (WaveDeviceInfo)cbAudioInput.Items[i];
                    if (devInfo.DeviceName == SoftPhoneController.SoftPhoneState.InputAudioDevice)
                    {
                        cbAudioInput.SelectedIndex = i;
                        found = true;
                        break;
                    }
                }
                if (!found)
                    MessageBox.Show(string.Format(MyResources.MessageInputDeviceNotFound, SoftPhoneController.SoftPhoneState.InputAudioDevice), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            // Check audio output
            if (!string.IsNullOrEmpty(SoftPhoneController.SoftPhoneState.OutputAudioDevice))
            {
                // found is shared with the input search. Without this reset, a found input device
                // would hide the output not-found warning.
                found = false;
                for (int i = 0; i < cbAudioOutput.Items.Count; i++)
                {
                    if (((WaveDeviceInfo)cbAudioOutput.Items[i]).DeviceName == SoftPhoneController.SoftPhoneState.OutputAudioDevice)
                    {
                        cbAudioOutput.SelectedIndex = i;
                        found = true;
                        break;
                    }
                }
                if (!found)
                    MessageBox.Show(string.Format(MyResources.MessageOutputDeviceNotFound, SoftPhoneController.SoftPhoneState.OutputAudioDevice), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Selects the saved ringing device by name, or index 0 when the saved name is empty. A
        /// non-empty name that matches nothing leaves the selection as it was.
        /// </summary>
        private void selectRingingAudioDevice()
        {
            if (this.SoftPhoneController.SoftPhoneState.RingingAudioDevice != string.Empty)
            {
                for (int i = 0; i < cbRingPlayDevice.Items.Count; i++)
                {
                    if (((WaveDeviceInfo)cbRingPlayDevice.Items[i]).DeviceName == this.SoftPhoneController.SoftPhoneState.RingingAudioDevice)
                    {
                        cbRingPlayDevice.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                cbRingPlayDevice.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking. Unchecking leads StartMiaudioPhoneEmulation into
        /// its failure path, which disconnects. While m_bIsLoading is set, loadSoftPhoneSettings
        /// changes the radio itself and calls the method directly.
        /// </summary>
        private void rbSoftPhone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!m_bIsLoading)
                StartMiaudioPhoneEmulation();
        }

        /// <summary>
        /// Connects only when rbSoftPhone is checked and a grid row is selected. It reads the row's
        /// reporting number and node, resolves the address, may refresh the access codes from the
        /// node's media server, and shows frmConnectProgress. OK from that dialog is the only
        /// success. Every other outcome, including desk phone mode, disconnects the connector and
        /// restores the desk phone controls. IsSoftphone is set to the result either way.
        /// </summary>
        private void StartMiaudioPhoneEmulation()
        {
            bool success = false;
            if (rbSoftPhone.Checked)
            {
                if (gridExtensions.SelectedRows.Count > 0)
                {
                    // Only the first selected row is used. Its reporting column is the number
                    // passed to frmConnectProgress.
                    string tele = ((CellRow)gridExtensions.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.ReportingColumn.ColumnName].Value.ToString();
                    Guid nodeID = (Guid)((CellRow)gridExtensions.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.FKNodeColumn.ColumnName].Value;
                    string ipAddr = SoftPhoneController.ConnectedMbgAddress();

                    // An already connected address takes priority. Otherwise the Key of the node's
                    // ConnectionInfoLookup entry is used.
                    if (ipAddr == null)
                        ipAddr = m_enterpriseData.ConnectionInfoLookup[nodeID].Key;

                    string mbg = ipAddr;
                    // First throws when no voice media server has this node's ID. The as cast
                    // gives null for other server types, so the codes from frmSoftphoneOptions are
                    // kept.
                    ICP3300MediaServer mediaServer = jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServerVoiceOnly.First<MediaServerBase>(x => x.ID.Equals(nodeID)) as ICP3300MediaServer;

                    if (mediaServer != null)
                    {
                        SystemOption so = mediaServer.GetSystemOption();
                        // These codes replace any entered in frmSoftphoneOptions and are passed
                        // straight to the connect dialog below.
                        m_strRegCode = so.RegistrationAccessCode;
                        m_strReplacementCode = so.ReplacementAccessCode;
                    }

                    // An empty address skips the dialog, leaving success false, so the failure
                    // branch disconnects.
                    if (mbg != string.Empty)
                    {
                        frmConnectProgress dialog = new frmConnectProgress(SoftPhoneController.SoftPhoneState.SoftphoneConnector, m_enterpriseData.SCRipAddresses, mbg, m_strNicIpAddressSelected, tele, m_strRegCode, m_strReplacementCode, m_bUseQoS, SoftPhoneController.SoftPhoneState.NiCAddressUsed);
                        DialogResult res = dialog.ShowDialog(this);
                        if (res == DialogResult.OK)
                        {
                            m_bNiCAddressUsed = dialog.NiCAddressUsed;

                            //Set Resilient System Info for miaudio
                            if (!this.SoftPhoneController.SoftPhoneState.isUsingSCR(nodeID))
                                this.SoftPhoneController.SoftPhoneState.SoftphoneConnector.SetResilientInfo();

                            success = true;
                        }
                    }
                }
                else
                    MessageBox.Show(MyResources.MessageNoPhoneSelected, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Success locks the extension grid and desk-phone-only options, and refills the device
            // combos for the softphone.
            if (success)
            {
                mAddExtensionsButton.Enabled = false;
                softPhoneGroup.Enabled = true;
                gridExtensions.Enabled = false;
                populateAudioDeviceSelection();
                selectAudioDevices();
                rbSoftPhone.Checked = true;
                cbDialedDigit.Enabled = false;
                rulesGroup.Enabled = true;
                cbUseAudioDevice.Enabled = false;
                cbEnableRingingDskPhone.Enabled = false;
            }
            else
            {
                // The failure path clears the NiC address and disconnects, even when no connection
                // was attempted.
                m_bNiCAddressUsed = string.Empty;
                SoftPhoneController.SoftPhoneState.SoftphoneConnector.Disconnect();
                mAddExtensionsButton.Enabled = true;
                cbUseAudioDevice.Enabled = true;
                cbEnableRingingDskPhone.Enabled = true;
                // cbUseAudioDevice.Enabled was set true just above, so this comes down to whether
                // the box is checked.
                softPhoneGroup.Enabled = (cbUseAudioDevice.Enabled & (cbUseAudioDevice.Checked == true));
                gridExtensions.Enabled = true;
                rbHardPhone.Checked = true;
                cbDialedDigit.Enabled = true;
                rulesGroup.Enabled = cbUseAudioDevice.Enabled;
            }

            // Keeps the saved mode in step with the connection result. loadSoftPhoneSettings reads
            // it on the next load.
            SoftPhoneController.SoftPhoneState.IsSoftphone = success;
        }

        /// <summary>
        /// Returns whether OK may go on with the first selected grid row. It assumes a row is
        /// selected, which btnOK's enabling in gridExtensions_SelectedRowsChanged ensures. With no
        /// current extension or no DeviceState, it initializes the phone on the selected extension.
        /// A different extension needs the user's Yes, and then the old monitor is torn down before
        /// initializing. The same extension returns true without reinitializing.
        /// </summary>
        private bool verifyExtension()
        {
            Guid selExtension = (Guid)((CellRow)gridExtensions.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.IDColumn.ColumnName].Value;
            if (SelectedExtension == Guid.Empty || SoftPhoneController.SoftPhoneState.DeviceState == null)
            {
                //If there is no selected Extension then Initialize the phone for the selected extension.
                checkForExternalHotDesking(selExtension);
                return doInitializePhone(selExtension);
            }
            if (selExtension != SoftPhoneController.SoftPhoneState.SelectedExtension)
            {
                // warn the user
                if (MessageBox.Show(MyResources.ConfirmChangeExtension, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {   
                    
                    // An external hot desk user is logged out and ExternalHotDeskingDeviceID
                    // cleared while the old MonitoredDevice is still reachable, before
                    // RemoveCurrentPhoneMonitor. checkForExternalHotDesking can then set the ID
                    // anew.
                    if (SoftPhoneController.SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType == jaltaRen.CallControl.Events.HotDeskUserType.External)
                    {
                        SoftPhoneController.SoftPhoneState.DeviceState.MonitoredDevice.SetExternalHotDskUsrLoginStatus(string.Empty, null, false);
                        SoftPhoneController.SoftPhoneState.ExternalHotDeskingDeviceID = Guid.Empty;
                    }
                    
                    SoftPhoneController.RemoveCurrentPhoneMonitor();
                    SoftPhoneController.SoftPhoneState.FireStateChanged("ExtensionChanged");
                    // Runs before doInitializePhone, so ExternalHotDeskingTypeOnPhoneInit
                    // describes the new extension when InitializePhone reads the state.
                    checkForExternalHotDesking(selExtension);

                    // update the extension before starting the phone
                    bool res = doInitializePhone(selExtension);
                    
                    // if initialize phone succeeded notify that the phone is restarting
                    if (res)
                        SoftPhoneController.SoftPhoneState.FireStateChanged("RestartingPhone");
                    return res;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Copies the selected row's ExternalHotDeskingType into the state, and records the
        /// extension as the hot desking device for any type other than None. For None, an earlier
        /// ExternalHotDeskingDeviceID is left untouched.
        /// </summary>
        private void checkForExternalHotDesking(Guid selectedExtension)
        {
            SoftPhoneController.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit = (ExternalHotDeskingType)((CellRow)gridExtensions.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.ExternalHotDeskingTypeColumn.ColumnName].Value;
            if (SoftPhoneController.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit != ExternalHotDeskingType.None)
                SoftPhoneController.SoftPhoneState.ExternalHotDeskingDeviceID = selectedExtension;
        }

        /// <summary>
        /// Initializes the phone for the extension. On success it applies default extension
        /// settings from phoneConfigData and reloads the sound tree and forwarding info, which
        /// depend on the new extension. On failure it shows AddMonitorFailedMessage and returns
        /// false.
        /// </summary>
        private bool doInitializePhone(Guid selectedExtension)
        {
            if (SoftPhoneController.InitializePhone(selectedExtension, false))
            {
                SoftPhoneController.SoftPhoneState.SetDefaultExtensionSettings(phoneConfigData);
                populateSoundTree();
                populateForwardingInfo();
                return true;
            }
            else
            {
                // warn the user
                MessageBox.Show(MyResources.AddMonitorFailedMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves the dialog in stages, and each early return leaves the form open. Forwarding
        /// destination errors stop it, then open grid insertion rows are committed, rules are
        /// ended, the extension is verified and missing sounds are confirmed. After that the form
        /// hides, state is written, and StartPhone runs. If StartPhone returns false, the form is
        /// already hidden but DialogResult stays unset and the audio devices are not saved.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Any forwarding destination box whose errorProvider message IsNullOrEmpty does not
            // accept stops the save with no message.
            if (!IsNullOrEmpty(errorProvider.GetError(txtAlwaysDestination)) ||
                !IsNullOrEmpty(errorProvider.GetError(txtExtBusyDestination)) ||
                !IsNullOrEmpty(errorProvider.GetError(txtExtNADestination)) ||
                !IsNullOrEmpty(errorProvider.GetError(txtIntBusyDestination)) ||
                !IsNullOrEmpty(errorProvider.GetError(txtAlwaysDestination)) ||
                !IsNullOrEmpty(errorProvider.GetError(txtIntNADestination)))
                return;

            // An open insertion row must validate before saving. If EndEdit throws and the row is
            // still blank (cell 1 DBNull, cell 2 an empty string), the half-started row is
            // dropped. Otherwise tab index 4 is shown so the user sees the invalid row, and the
            // save stops.
            if (insertionRow1.IsBeingEdited)
            {
                try
                {
                    insertionRow1.EndEdit();
                }
                catch (GridValidationException)
                {
                    if (insertionRow1.Cells[1].Value == DBNull.Value && (string)insertionRow1.Cells[2].Value == string.Empty)
                    {
                        insertionRow1.CancelEdit();
                    }
                    else
                    {
                        mainTabStrip.SelectedIndex = 4;
                        return;
                    }
                }
            }

            // Works like insertionRow1, but a row counts as blank only when both cells are DBNull,
            // and invalid input brings up tab index 3.
            if (insertionRow2.IsBeingEdited)
            {
                try
                {
                    insertionRow2.EndEdit();
                }
                catch (GridValidationException)
                {
                    if (insertionRow2.Cells[1].Value == DBNull.Value && insertionRow2.Cells[2].Value == DBNull.Value)
                    {
                        insertionRow2.CancelEdit();
                    }
                    else
                    {
                        mainTabStrip.SelectedIndex = 3;
                        return;
                    }
                }
            }

            if (!endRuleEditing())
                return;

            // Layout is suspended because verifyExtension may remove the monitor and reinitialize
            // the phone, which reloads data shown by the form.
            gridExtensions.SuspendLayout();
            // Read before verifyExtension and passed later to StartPhone.
            Guid ExtensionPKey = (Guid)((CellRow)gridExtensions.SelectedRows[0]).Cells[phoneConfigData.tblSelectableDevices.IDColumn.ColumnName].Value;
            bool extensionOK = verifyExtension();
            gridExtensions.ResumeLayout();
            if (extensionOK)
            {
                // With no sounds selected, only an explicit Yes (the default button) continues.
                if (!hasSoundsSelected())
                {
                    if (MessageBox.Show(
                        MyResources.NoSoundErrorMessage,
                        this.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                }
            }
            else
            {
                return;
            }

            // From here on nothing returns early to show the form again.
            Hide();
            disposeSampleSoundPlayer();

            removeDeletedSpeedCallsFromToolbar();

            // Marks the edited rows unchanged before the same data set is handed to
            // SoftPhoneState.ConfigData.
            phoneConfigData.AcceptChanges();

            SoftPhoneController.SoftPhoneState.PhoneToolbarSize = cbPhoneBarIconSize.SelectedIndex;
            SoftPhoneController.SoftPhoneState.FunctionToolbarSize = cbFunctionBarIconSize.SelectedIndex;
            SoftPhoneController.SoftPhoneState.ConfigData = phoneConfigData;
            SoftPhoneController.SoftPhoneState.PlaySoundOnDigitDialed = cbDialedDigit.Checked;
            SoftPhoneController.SoftPhoneState.PlaySoundOnIncomingCall = cbIncomingCall.Checked;
            SoftPhoneController.SoftPhoneState.PlaySoundOnSecondaryIncomingCall = cbSecIncomingCall.Checked;
            SoftPhoneController.SoftPhoneState.RememberExtension = cbRememberExtension.Checked;
            SoftPhoneController.SoftPhoneState.BringToFrontOnRing = cbBringToFrontRing.Checked;
            SoftPhoneController.SoftPhoneState.DisableToasterOnRing = cbDisableToaster.Checked;
            SoftPhoneController.SoftPhoneState.AutoLogoutACDAgent = cbAutoLogOutACD.Checked;
            SoftPhoneController.SoftPhoneState.AutoLaunchIgnite = cbAutoLaunchIgnite.Checked;
            SoftPhoneController.SoftPhoneState.BringToFrontCallNotes = cbBringToFrontCallNotes.Checked;

            // address book provider
            if (cbAddrBookProvider.Items.Count > 0)
            {
                // The selected provider's type string becomes ContactImporterType, and the contact
                // provider is rebuilt from it immediately.
                SoftPhoneController.SoftPhoneState.ContactImporterType = ((AddressBookProviderItem)cbAddrBookProvider.SelectedItem).ProviderType;
                SoftPhoneController.SoftPhoneState.InitializeContactProvider();
            }

            SoftPhoneController.SoftPhoneState.PreAnnounceCollection = m_preAnnounceCollection;
            SoftPhoneController.SoftPhoneState.IsScreenPopDisabled = !cbDisableScreenPop.Checked;
            SoftPhoneController.SoftPhoneState.ShowCallAnnotations = cbDisplayAnnotations.Checked;
            SoftPhoneController.SoftPhoneState.UseAudioDevices = cbUseAudioDevice.Checked;
            SoftPhoneController.SoftPhoneState.EnableRingingDskPhone = cbEnableRingingDskPhone.Checked;


            // The form's codes are stored first. The media server block below replaces them when
            // the extension's node has an ICP3300MediaServer.
            SoftPhoneController.SoftPhoneState.SoftphoneRegistrationCode = m_strRegCode;
            SoftPhoneController.SoftPhoneState.SoftphoneReplacementCode = m_strReplacementCode;
            SoftPhoneController.SoftPhoneState.SoftphoneUseQoS = m_bUseQoS;
            SoftPhoneController.SoftPhoneState.AddSharedProperty("PhoneIMSyncOption", cbSyncPhone.Checked, true);

            // GetMediaPkeyByExtension returns a node key, and First matches it against media
            // server IDs. Empty means the extension or its node was not found, so the lookup is
            // skipped.
            Guid mediaPKey = this.GetMediaPkeyByExtension(this.SelectedExtension);
            if (!mediaPKey.Equals(Guid.Empty))
            {
                ICP3300MediaServer mediaServer = LookUpManager.MediaServerVoiceOnly.First<MediaServerBase>(x => x.ID.Equals(mediaPKey)) as ICP3300MediaServer;
                if (mediaServer != null)
                {
                    SystemOption so = mediaServer.GetSystemOption();
                    this.SoftPhoneController.SoftPhoneState.SoftphoneRegistrationCode = so.RegistrationAccessCode;
                    this.SoftPhoneController.SoftPhoneState.SoftphoneReplacementCode = so.ReplacementAccessCode;
                }
            }

            // Index 0 is the DefaultLabel entry from populateRingingAudioDeviceSelection. It is
            // saved as an empty string, which selectRingingAudioDevice maps back to index 0.
            if (cbRingPlayDevice.SelectedIndex == 0)
            {
                this.SoftPhoneController.SoftPhoneState.RingingAudioDevice = string.Empty;
            }
            else
            {
                WaveDeviceInfo devInfo = (WaveDeviceInfo)cbRingPlayDevice.SelectedItem;
                this.SoftPhoneController.SoftPhoneState.RingingAudioDevice = devInfo.DeviceName;
            }

            if (extensionOK)
            {
                // Forwarding is written only when m_bWriteForwardingInfo is set, before
                // StartPhone.
                if (m_bWriteForwardingInfo)
                    setForwardingInfo();

                if (SoftPhoneController.StartPhone(ExtensionPKey, false))
                {
                    //If use audio device then use the selected input/output device
                    if (rbSoftPhone.Checked || (rbHardPhone.Checked && cbUseAudioDevice.Enabled))
                    {
                        if (cbAudioInput.Enabled && cbAudioInput.Items.Count > 0)
                        {
                            WaveDeviceInfo devInfo = (WaveDeviceInfo)cbAudioInput.SelectedItem;
                            SoftPhoneController.SoftPhoneState.InputAudioDevice = devInfo.DeviceName;
                        }
                        else
                            SoftPhoneController.SoftPhoneState.InputAudioDevice = string.Empty;
                        if (cbAudioOutput.Enabled && cbAudioOutput.Items.Count > 0)
                        {
                            WaveDeviceInfo devInfo = (WaveDeviceInfo)cbAudioOutput.SelectedItem;
                            SoftPhoneController.SoftPhoneState.OutputAudioDevice = devInfo.DeviceName;
                        }
                        else
                            SoftPhoneController.SoftPhoneState.OutputAudioDevice = string.Empty;
                    }

                    // Marks the state for saving. Setting DialogResult to OK then closes the modal
                    // form.
                    SoftPhoneController.SoftPhoneState.MakeStateDirty();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Finds the extension row by Pkey, then the node row its FKNode points to, and returns the
        /// node's Pkey. Returns Guid.Empty when either row is missing.
        /// </summary>
        private Guid GetMediaPkeyByExtension(Guid extnPkey)
        {
            ApplicationData.tblConfig_ExtensionRow extRow = this.SoftPhoneController.SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Extension.FirstOrDefault(x => x.Pkey.Equals(extnPkey));
            if (extRow == null)
                return Guid.Empty;
            ApplicationData.tblEnterpriseConfig_NodeRow nodeRow = this.SoftPhoneController.SoftPhoneState.GetAgentDataAdapter().Data.tblEnterpriseConfig_Node.FirstOrDefault(x => x.Pkey.Equals(extRow.FKNode));
            if (nodeRow == null)
                return Guid.Empty;
            return nodeRow.Pkey;
        }

        /// <summary>
        /// Only when m_bOnCancelDisconnectPhone is set, unchecking rbSoftPhone (if it was checked
        /// and the form is not loading) raises rbSoftPhone_CheckedChanged, whose failure path
        /// disconnects the softphone. The phone is closed only when the main view is not active.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (m_bOnCancelDisconnectPhone)
            {
                rbSoftPhone.Checked = false;
                disposeSampleSoundPlayer();
                if (!SoftPhoneController.SoftPhoneState.MainViewActive)
                    SoftPhoneController.ClosePhone();
            }

            Close();
        }

        /// <summary>
        /// OK needs a selected row, which verifyExtension and btnOK_Click rely on. The softphone
        /// radio and settings button are enabled only when the employee may use a softphone and the
        /// selection is not an external hot desking device.
        /// </summary>
        private void gridExtensions_SelectedRowsChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = (gridExtensions.SelectedRows.Count > 0);
            if (mDeviceSelectionHelper.EmployeeCanUseSoftPhone() && !mDeviceSelectionHelper.ExternalHotDeskingDeviceSelected())
            {
                rbSoftPhone.Enabled = btnSoftphoneSettings.Enabled = true;
            }
            else
            {
                rbSoftPhone.Enabled = btnSoftphoneSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the options dialog with the current codes, QoS flag and NiC address. On OK it
        /// updates the shared fields and SoftPhoneState.NiCAddressUsed. It reconnects only in
        /// softphone mode with at least one non-empty code, by disconnecting and running
        /// StartMiaudioPhoneEmulation, which may again replace the codes from the media server.
        /// </summary>
        private void btnSoftphoneSettings_Click(object sender, EventArgs e)
        {
            frmSoftphoneOptions frm = new frmSoftphoneOptions();
            frm.RegistrationCode = m_strRegCode;
            frm.ReplacementCode = m_strReplacementCode;
            frm.UseQoS = m_bUseQoS;
            frm.TopMost = this.Owner.TopMost;
            frm.NicIPAddress = this.SoftPhoneController.SoftPhoneState.NiCAddressUsed;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                m_strRegCode = frm.RegistrationCode;
                m_strReplacementCode = frm.ReplacementCode;
                m_bUseQoS = frm.UseQoS;
                m_strNicIpAddressSelected = frm.NicIPAddress;
                this.SoftPhoneController.SoftPhoneState.NiCAddressUsed = frm.NicIPAddress;

                // reconnect
                if (rbSoftPhone.Checked && (m_strRegCode != string.Empty || m_strReplacementCode != string.Empty))
                {
                    m_bNiCAddressUsed = string.Empty;
                    SoftPhoneController.SoftPhoneState.SoftphoneConnector.Disconnect();
                    StartMiaudioPhoneEmulation();
                }
            }
        }

        /// <summary>
        /// Checking refills and reselects both device combos. Unchecking empties them, so
        /// btnOK_Click saves empty device names whenever it still saves devices. The same flag
        /// switches pre-announce playback for the desk phone.
        /// </summary>
        private void cbUseAudioDevice_CheckedChanged(object sender, EventArgs e)
        {
            softPhoneGroup.Enabled = cbUseAudioDevice.Checked;
            rulesGroup.Enabled = cbUseAudioDevice.Checked;
            SoftPhoneController.SoftPhoneState.AudioWrapper.PlayPreAnnounceHardPhone = cbUseAudioDevice.Checked;
            if (cbUseAudioDevice.Checked)
            {
                populateAudioDeviceSelection();
                selectAudioDevices();
            }
            else
            {
                cbAudioInput.Items.Clear();
                cbAudioOutput.Items.Clear();
            }
        }

        /// <summary>
        /// Click is raised after CheckBox has toggled Checked, so both tests see the new state.
        /// Turning audio on while desk phone ringing is on asks whether to turn ringing off.
        /// Turning audio off while ringing is off turns ringing back on, so the two are never both
        /// off after this click.
        /// </summary>
        private void cbUseAudioDevice_Click(object sender, EventArgs e)
        {
            if (cbUseAudioDevice.Checked == true && cbEnableRingingDskPhone.Checked == true)
            {
                DialogResult dialogResult = MessageBox.Show(MyResources.RingingStatusInDeskPhone, MyResources.RingingStatusInDeskPhoneCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    cbEnableRingingDskPhone.Checked = false;
                }
            }
            else if (cbUseAudioDevice.Checked == false && cbEnableRingingDskPhone.Checked == false)
            {
                cbEnableRingingDskPhone.Checked = true;
            }
        }

        private void cbEnableRingingDskPhone_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the same prompt when desk phone ringing is turned on while the audio device option
        /// is checked. Yes turns ringing back off.
        /// </summary>
        private void cbEnableRingingDskPhone_Click(object sender, EventArgs e)
        {
            if (cbUseAudioDevice.Checked == true && cbEnableRingingDskPhone.Checked == true)
            {
                DialogResult dialogResult = MessageBox.Show(MyResources.RingingStatusInDeskPhone, MyResources.RingingStatusInDeskPhoneCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    cbEnableRingingDskPhone.Checked = false;
                }
            }
        }

        /// <summary>
        /// Shows a paged extension picker. On OK, each checked extension is added to the grid
        /// through mDeviceSelectionHelper. A null or empty result changes nothing. The dialog is
        /// disposed by the using block.
        /// </summary>
        private void mAddExtensionsButton_Click(object sender, System.EventArgs e)
        {
            ExtensionSelectionHelper extHelper = new ExtensionSelectionHelper();

            // get the set of listed extensions, and use a dialog to subtract those
            using (PagedEntityDialog dialog = new PagedEntityDialog(extHelper.DeviceGridHeaderText))
            {
                InitializePagedDialog(dialog, extHelper);
                dialog.TopMost = this.Owner.TopMost;
                DialogResult ret = dialog.ShowDialog(this);

                if (ret == DialogResult.OK)// get the checked records for possible insertion into the GRID
                {
                    List<Extension> list = GetCheckedExtensionsFrom(dialog);
                    if (list != null && list.Count > 0)
                    {
                        this.gridExtensions.SuspendLayout();

                        // add the monitored devices to the grid
                        foreach (Extension dev in list)
                            mDeviceSelectionHelper.AddExtensionToGrid(dev);

                        // mark the data as "flat", not "new & unchanged"
                        phoneConfigData.tblSelectableDevices.AcceptChanges();

                        // Grouping is refreshed after layout resumes, so the added rows land in
                        // their groups.
                        this.gridExtensions.ResumeLayout();
                        this.gridExtensions.UpdateGrouping();
                    }
                }
            }
        }
    }
}
