/*
 * Plays pre-announcement audio and reports audio state changes for either a soft phone or a desk
 * phone. On a soft phone, playing and stopping go through the shared SoftphoneConnector; on a desk
 * phone, a WaveOut taken from WaveManager plays the file on the configured output device. WaveOut
 * playback-finished and interrupt-finished events, and the connector's pre-announcement start and
 * finish events, all become the single AudioStateEventChanged event with empty arguments, so
 * listeners read IsSoftPhonePreAnnouncementPlaying or IsDeskPhonePreAnnouncementPlaying for the
 * new state.
 */
using System;
using System.Windows.Forms;

using jaltaRen.WinForms.SoftPhone;
using jaltaRen.Common;
using jaltaRen.Common.WaveLib;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Wrapper around SoftphoneConnector & WaveOut/WaveInput classes.
    /// Used to play files and notify about AudioState even if it's SoftPhone or HardPhone object
    /// </summary>
    public class AudioWrapper
    {
        public event EventHandler AudioStateEventChanged;

        public AudioWrapper(SoftPhoneController controller)
        {
            m_bController = controller;
            m_bPlayPreAnnounceHardPhone = false;
            m_bWaveOutput = null;

            // The subscription goes through the controller's SoftPhoneState, so the controller
            // must already have its state when this wrapper is built.
            SoftPhoneState.SoftphoneConnector.SoftPhoneEvent += new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent); //allow usage of ....AudioStateEventChanged
        }

        /// <summary>
        /// Each call replaces the previous WaveOut: its handlers are detached and it is disposed
        /// before a new one is taken, so only the current instance can raise events here.
        /// </summary>
        private WaveOut getCreateWaveOutInstance()
        {
            if (m_bWaveOutput != null)
            {
                m_bWaveOutput.OnPlaybackFinished -= new EventHandler(AudioWrapper_OnPlaybackFinished);
                m_bWaveOutput.OnInterruptFinished -= new EventHandler(AudioWrapper_OnInterruptFinished);
                m_bWaveOutput.Dispose();
                m_bWaveOutput = null;
            }

            //if this wave output is created first time, it should be initialized according to Admin settings
            int indexDevice = 0;
            bool bWaveDeviceIsReady = false;
            // The device index is the position of the configured name in
            // WaveOut.OutputWaveDevices; with devices "A", "B", "C" and "B" configured it is 1. An
            // unset, empty or unmatched name makes -1 the value passed to GetNext.
            if (SoftPhoneState.OutputAudioDevice != null && SoftPhoneState.OutputAudioDevice != String.Empty)
            {
                foreach (WaveDeviceInfo wavInfo in WaveOut.OutputWaveDevices)
                {
                    if (SoftPhoneState.OutputAudioDevice == wavInfo.DeviceName)
                    {
                        bWaveDeviceIsReady = true;
                        break;
                    }
                    indexDevice++;
                }
            }

            m_bWaveOutput = WaveManager.GetInstance().GetNext(bWaveDeviceIsReady ? indexDevice : -1);

            m_bWaveOutput.OnPlaybackFinished += new EventHandler(AudioWrapper_OnPlaybackFinished);
            m_bWaveOutput.OnInterruptFinished += new EventHandler(AudioWrapper_OnInterruptFinished);

            return m_bWaveOutput;
        }

        private void AudioWrapper_OnInterruptFinished(object sender, EventArgs e)
        {
            if (AudioStateEventChanged != null)
                AudioStateEventChanged(this, EventArgs.Empty);
        }

        private void AudioWrapper_OnPlaybackFinished(object sender, EventArgs e)
        {
            if (AudioStateEventChanged != null)
                AudioStateEventChanged(this, EventArgs.Empty);
        }

        private void SoftphoneConnector_SoftPhoneEvent(object sender, SoftphoneEventArgs e)
        {
            // Only the two pre-announcement event types are forwarded; every other connector event
            // is ignored.
            switch (e.EventType)
            {
                case SoftphoneEventType.DevicePreAnnouncementStarted:
                case SoftphoneEventType.DevicePreAnnouncementFinished:
                    if (AudioStateEventChanged != null)
                        AudioStateEventChanged(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }

        public void PlayAudioFile(string fileName, string line)
        {
            // A new WaveOut is created on every call, in the soft phone case as well.
            WaveOut output = getCreateWaveOutInstance();

            if (SoftPhoneState.IsSoftphone)
            {
                SoftPhoneState.SoftphoneConnector.PlayAudioFile(fileName, line);
            }
            else //HardPhone is used for the first time we created WaveOut 
            {
                try
                {
                    // Desk phone playback starts only when PlayPreAnnounceHardPhone is true and
                    // this output is not already playing; otherwise the call does nothing.
                    if (!output.IsPlaying && PlayPreAnnounceHardPhone)
                    {
                        output.Play(fileName, false);

                        if (AudioStateEventChanged != null)
                            AudioStateEventChanged(this, EventArgs.Empty);
                    }
                }
                catch (Exception excp)
                {
                    // Playback failures are logged with their stack trace and shown in an error
                    // message box instead of being thrown.
                    Logger.Log(Level.Error, "AudioWrapper::PlayAudioFile {0} {1}", excp.Message, excp.StackTrace);
                    MessageBox.Show(MyResources.ErrorMessageCantPlayPreannounce, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Stop play if specified line is the same with started outpot one or specified line is empty
        /// </summary>
        /// <param name="line"></param>
        public void StopPlay(string line)
        {
            if (SoftPhoneState.IsSoftphone)
            {
                // An empty line stops whatever the connector is playing; null is not equal to
                // String.Empty, so it goes to the line comparison instead.
                if (line == String.Empty)
                {
                    if (SoftPhoneState.SoftphoneConnector.IsAudioPlaying)
                    {
                        SoftPhoneState.SoftphoneConnector.StopPlay();
                    }
                }
                else if (SoftPhoneState.SoftphoneConnector.PlayingOnLine == line)
                {
                    // For example, with PlayingOnLine "2", StopPlay("2") stops playback and
                    // StopPlay("3") does nothing.
                    SoftPhoneState.SoftphoneConnector.StopPlay();
                }
            }
            else
            {
                // The desk phone path ignores the line and stops the current WaveOut if it is
                // playing.
                if (m_bWaveOutput != null && m_bWaveOutput.IsPlaying)
                {
                    m_bWaveOutput.Stop();
                }
            }
        }

        /// <summary>
        /// Must be true before PlayAudioFile for desk phone playback to happen; the constructor
        /// sets it to false.
        /// </summary>
        public bool PlayPreAnnounceHardPhone
        {
            get { return m_bPlayPreAnnounceHardPhone; }
            set { m_bPlayPreAnnounceHardPhone = value; }
        }

        public bool IsSoftPhonePreAnnouncementPlaying
        {
            get { return SoftPhoneState.SoftphoneConnector.IsAudioPlaying; }
        }

        public bool IsDeskPhonePreAnnouncementPlaying
        {
            get
            {
                return m_bWaveOutput != null && m_bWaveOutput.IsPlaying;
            }
        }

        public SoftPhoneController SoftPhoneController
        {
            get { return m_bController; }
        }

        public SoftPhoneState SoftPhoneState
        {
            get { return SoftPhoneController.SoftPhoneState; }
        }

        private SoftPhoneController m_bController;
        /// <summary>
        /// The WaveOut most recently created by getCreateWaveOutInstance, or null before the first
        /// PlayAudioFile.
        /// </summary>
        private WaveOut m_bWaveOutput;
        private bool m_bPlayPreAnnounceHardPhone;
    }
}
