// Written from its callers, frmCreateRule and WaveFileNameEditor (the dialog stands nowhere else in
// the tree), with RulesResources' three prompt-recorder messages that nothing else reads
// (ErrorInvalidFilename, ErrorMessageCantRecord, ErrorMessageCantPlayback).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaRen.Common.WaveLib;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    /// <summary>
    /// Records a pre-announcement prompt from the input device into a temporary wave file, plays it
    /// back on the output device, and names it. On OK the caller reads <see cref="WaveFileName"/> and
    /// the audio in <see cref="TempRecordingFile"/>; the file is deleted when the dialog is disposed.
    /// </summary>
    public class frmPromptRecorder : Form
    {
        /// <summary>
        /// A name starts with a letter or "_", holds only letters, digits and "_", and is at least
        /// two characters long (ErrorInvalidFilename).
        /// </summary>
        private static readonly Regex s_validName = new Regex("^[A-Za-z_][A-Za-z0-9_]+$");
        private const string WAVE_EXTENSION = ".wav";

        #region Designer Members
        private IContainer components;
        private Label lblName;
        private TextBox txtName;
        private Button btnRecord;
        private Button btnStop;
        private Button btnPlay;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        private readonly List<string> m_existingNames;
        private readonly int m_inputDeviceID;
        private readonly int m_outputDeviceID;
        private string m_tempFile;
        private bool m_hasAudio;
        private WaveIn m_recorder;
        private WaveOut m_player;

        public frmPromptRecorder(List<string> existingWaveFiles, int inputDeviceID, int outputDeviceID)
        {
            InitializeComponent();
            m_existingNames = existingWaveFiles ?? new List<string>();
            m_inputDeviceID = inputDeviceID;
            m_outputDeviceID = outputDeviceID;
            updateButtons();
        }

        /// <summary>
        /// The prompt's name as the callers list their waves: the typed name with ".wav".
        /// </summary>
        public string WaveFileName
        {
            get { return txtName.Text.Trim() + WAVE_EXTENSION; }
        }

        /// <summary>
        /// Path of the wave file holding the recorded (or loaded) audio.
        /// </summary>
        public string TempRecordingFile
        {
            get { return m_tempFile; }
        }

        /// <summary>
        /// Starts from an existing prompt: its name, and its audio to play or record over.
        /// </summary>
        public void LoadExistingFile(string waveFileName, MemoryStream waveData)
        {
            txtName.Text = Path.GetFileNameWithoutExtension(waveFileName ?? string.Empty);
            if (waveData != null)
            {
                File.WriteAllBytes(getTempFile(), waveData.ToArray());
                m_hasAudio = true;
            }
            updateButtons();
        }

        private string getTempFile()
        {
            if (m_tempFile == null)
            {
                m_tempFile = Path.Combine(Path.GetTempPath(), "prompt_" + Guid.NewGuid().ToString("N") + WAVE_EXTENSION);
            }
            return m_tempFile;
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            stopPlaying();
            try
            {
                m_recorder = WaveManager.GetInstance().GetNextWaveIn(m_inputDeviceID);
                m_recorder.OnRecordingFinished += new EventHandler(recorder_OnRecordingFinished);
                if (!m_recorder.Start(getTempFile()))
                {
                    throw new ApplicationException("The wave input did not start");
                }
                m_hasAudio = false;
            }
            catch (Exception)
            {
                releaseRecorder();
                MessageBox.Show(RulesResources.ErrorMessageCantRecord, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            updateButtons();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The file is complete only when OnRecordingFinished comes.
            if (m_recorder != null)
            {
                m_recorder.Stop();
            }
            stopPlaying();
            updateButtons();
        }

        private void recorder_OnRecordingFinished(object sender, EventArgs e)
        {
            // Raised on the wave thread.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    releaseRecorder();
                    m_hasAudio = File.Exists(m_tempFile);
                    updateButtons();
                }));
            }
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            stopPlaying();
            try
            {
                m_player = WaveManager.GetInstance().GetNext(m_outputDeviceID);
                if (!m_player.Play(m_tempFile, false))
                {
                    throw new ApplicationException("The wave output did not play");
                }
            }
            catch (Exception)
            {
                stopPlaying();
                MessageBox.Show(RulesResources.ErrorMessageCantPlayback, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            updateButtons();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (!s_validName.IsMatch(name))
            {
                MessageBox.Show(RulesResources.ErrorInvalidFilename, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.None;
                return;
            }
            // Saving under a name in use replaces that prompt's audio: No leaves without saving.
            if (m_existingNames.Exists(existing => string.Equals(existing, WaveFileName, StringComparison.OrdinalIgnoreCase)))
            {
                if (MessageBox.Show(RulesResources.WarningDuplicateWaveName, this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void updateButtons()
        {
            bool recording = m_recorder != null;
            btnRecord.Enabled = !recording;
            btnStop.Enabled = recording || m_player != null;
            btnPlay.Enabled = !recording && m_hasAudio;
            btnOK.Enabled = !recording && m_hasAudio;
        }

        private void releaseRecorder()
        {
            if (m_recorder != null)
            {
                m_recorder.OnRecordingFinished -= new EventHandler(recorder_OnRecordingFinished);
                WaveManager.GetInstance().DisposeWave(m_recorder);
                m_recorder = null;
            }
        }

        private void stopPlaying()
        {
            if (m_player != null)
            {
                WaveManager.GetInstance().DisposeWave(m_player);
                m_player = null;
            }
        }

        private void frmPromptRecorder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_recorder != null)
            {
                m_recorder.Stop();
                releaseRecorder();
            }
            stopPlaying();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_tempFile != null && File.Exists(m_tempFile))
                {
                    try
                    {
                        File.Delete(m_tempFile);
                    }
                    catch (IOException)
                    {
                        // still held by a wave device being disposed: left in the temp folder
                    }
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnRecord = new Button();
            this.btnStop = new Button();
            this.btnPlay = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 15);
            this.lblName.Text = "Name:";
            this.txtName.Location = new Point(60, 12);
            this.txtName.Size = new Size(197, 20);
            this.btnRecord.Location = new Point(12, 44);
            this.btnRecord.Text = "Record";
            this.btnRecord.Click += new EventHandler(this.btnRecord_Click);
            this.btnStop.Location = new Point(97, 44);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.btnPlay.Location = new Point(182, 44);
            this.btnPlay.Text = "Play";
            this.btnPlay.Click += new EventHandler(this.btnPlay_Click);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(97, 84);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(182, 84);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(269, 119);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnRecord);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Record Prompt";
            this.FormClosing += new FormClosingEventHandler(this.frmPromptRecorder_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
