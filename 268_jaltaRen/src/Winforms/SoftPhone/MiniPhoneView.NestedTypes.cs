/*
 * Holds the nested helper types of MiniPhoneView and a tool-strip renderer. The audio notification
 * client watches for changes to the Windows default communication device. It acts only when the
 * phone's configured input or output device is set to follow that default. It waits two seconds,
 * then shows a warning, sets DeviceChangeDetected on the view and reloads the view's profile data.
 * MySR draws tool strips with the system look but no border.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
	public partial class MiniPhoneView : WindowsFormControlView
	{
        public delegate void TearDownMiniPhoneViewDelegate();

        private enum LoginType
        {
            ACD_LOGIN,
            HOTDESKING_USER_LOGIN
        }
	
        private struct ExtensionInfo
        {
            public string ICPIP;

            public string DN;
        }

        /// <summary>
        /// Pairs a selectable device's id with whether it is the soft phone and its external
        /// hot-desking type.
        /// </summary>
        private struct SelectableDeviceInfo
        {
            public Guid DeviceID;

            public bool IsSoftPhone;

            public ExternalHotDeskingType ExternalHotDeskingType;
        }

        /// <summary>
        /// Receives NAudio/Core Audio device notifications for the owning MiniPhoneView and reacts
        /// only to default-device changes.
        /// </summary>
        private class AudioDeviceNotificationClient : IMMNotificationClient
        {
            private MiniPhoneView parentPhoneView;

            private System.Timers.Timer defaultDeviceChangedTimer;

            public AudioDeviceNotificationClient(MiniPhoneView miniPhone)
            {
                parentPhoneView = miniPhone;
                // The timer waits 2000 ms, and with AutoReset false it fires once per Start, so a
                // burst of notifications collapses into one warning.
                defaultDeviceChangedTimer = new System.Timers.Timer(2000);
                defaultDeviceChangedTimer.Elapsed += delegate
                {
                    AudioDeviceChangedMessageBox();
                };
                defaultDeviceChangedTimer.AutoReset = false;
            }

            void IMMNotificationClient.OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId)
            {
                // The flag is set only when the changed flow's configured device is the default
                // communication device and the role is Communications; Console and Multimedia role
                // changes are ignored.
                bool flag = false;
                switch (flow)
                {
                    case DataFlow.Capture:
                        if (parentPhoneView.SoftPhoneController.SoftPhoneState.InputAudioDevice == MyResources.DefaultCommunicationDevice && role == Role.Communications)
                        {
                            flag = true;
                        }
                        break;
                    case DataFlow.Render:
                        if (parentPhoneView.SoftPhoneController.SoftPhoneState.OutputAudioDevice == MyResources.DefaultCommunicationDevice && role == Role.Communications)
                        {
                            flag = true;
                        }
                        break;
                }
                // A pending timer is not restarted, so the window runs from the first change:
                // capture at 0 ms and render at 300 ms give one warning at 2000 ms.
                if (flag && !defaultDeviceChangedTimer.Enabled)
                {
                    defaultDeviceChangedTimer.Start();
                }
            }

            private void AudioDeviceChangedMessageBox()
            {
                // The message box is modal, so the flag and the reload happen only after the user
                // closes it.
                MessageBox.Show(MyResources.AudioDeviceChanged, MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                parentPhoneView.DeviceChangeDetected = true;
                parentPhoneView.reloadDataFromProfile(bLoadFunctionButtons: true);
            }

            /// <summary>
            /// Added, removed, property and state notifications are deliberately ignored.
            /// </summary>
            void IMMNotificationClient.OnDeviceAdded(string pwstrDeviceId)
            {
            }

            void IMMNotificationClient.OnDeviceRemoved(string deviceId)
            {
            }

            void IMMNotificationClient.OnPropertyValueChanged(string pwstrDeviceId, PropertyKey key)
            {
            }

            void IMMNotificationClient.OnDeviceStateChanged(string deviceId, NAudio.CoreAudioApi.DeviceState newState)
            {
            }
        }
    }

    public class MySR : ToolStripSystemRenderer
    {
        /// <summary>
        /// The empty override skips the base border drawing, so tool strips render without a
        /// border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
