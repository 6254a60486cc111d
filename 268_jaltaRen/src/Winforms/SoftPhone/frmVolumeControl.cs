using System;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The softphone's volume control: one window at a time, with a speaker and a microphone
    /// slider that set the softphone connector's levels (both are sent together).
    /// </summary>
    public class frmVolumeControl : Form
    {
        private static frmVolumeControl s_instance;

        private readonly SoftPhoneConnector m_connector;
        private TrackBar trackSpeaker;
        private TrackBar trackMicrophone;
        private Label lblSpeaker;
        private Label lblMicrophone;

        private frmVolumeControl(SoftPhoneConnector connector)
        {
            m_connector = connector;
            InitializeComponent();
            // -1: the level could not be read; the slider then starts at 0.
            trackSpeaker.Value = System.Math.Max(0, System.Math.Min(trackSpeaker.Maximum, connector.SpeakerVolume));
            trackMicrophone.Value = System.Math.Max(0, System.Math.Min(trackMicrophone.Maximum, connector.MicrophoneVolume));
            trackSpeaker.Scroll += track_Scroll;
            trackMicrophone.Scroll += track_Scroll;
        }

        private void InitializeComponent()
        {
            this.lblSpeaker = new Label();
            this.trackSpeaker = new TrackBar();
            this.lblMicrophone = new Label();
            this.trackMicrophone = new TrackBar();
            this.SuspendLayout();
            this.lblSpeaker.Location = new Point(12, 12);
            this.lblSpeaker.Size = new Size(200, 16);
            this.lblSpeaker.Text = "Speaker";
            this.trackSpeaker.Location = new Point(12, 30);
            this.trackSpeaker.Size = new Size(200, 45);
            this.trackSpeaker.Maximum = 100;
            this.trackSpeaker.TickFrequency = 10;
            this.lblMicrophone.Location = new Point(12, 80);
            this.lblMicrophone.Size = new Size(200, 16);
            this.lblMicrophone.Text = "Microphone";
            this.trackMicrophone.Location = new Point(12, 98);
            this.trackMicrophone.Size = new Size(200, 45);
            this.trackMicrophone.Maximum = 100;
            this.trackMicrophone.TickFrequency = 10;
            this.ClientSize = new Size(224, 150);
            this.Controls.Add(this.lblSpeaker);
            this.Controls.Add(this.trackSpeaker);
            this.Controls.Add(this.lblMicrophone);
            this.Controls.Add(this.trackMicrophone);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Volume";
            this.ResumeLayout(false);
        }

        private void track_Scroll(object sender, EventArgs e)
        {
            m_connector.SetVolumeForMicAndSpeakers((ushort)trackSpeaker.Value, (ushort)trackMicrophone.Value);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (s_instance == this)
            {
                s_instance = null;
            }
        }

        /// <summary>Shows the volume control for the connector, or brings the open one to the front.</summary>
        public static void ShowVolumeControl(SoftPhoneConnector connector)
        {
            if (s_instance == null || s_instance.IsDisposed)
            {
                s_instance = new frmVolumeControl(connector);
            }
            Logger.Log(Level.Info, "frmVolumeControl::ShowVolumeControl - showing the volume control.");
            s_instance.Show();
            s_instance.BringToFront();
        }

        /// <summary>Closes the volume control if it is open.</summary>
        public static void CloseVolumeControl()
        {
            if (s_instance != null && !s_instance.IsDisposed)
            {
                s_instance.Close();
            }
            s_instance = null;
        }
    }
}
