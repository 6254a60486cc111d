/*
 * Dialog that records an audio prompt to a WAV file in the application's music folder and turns it
 * into a PromptRecording. On load it creates one Recorder and lists only the input devices on
 * which a test recording starts. Record writes to the typed name, Stop ends the recording, Play
 * opens the result in an audio player, and OK or Cancel closes the dialog, Cancel also deleting
 * the recorded file. Callers then read the result through GetRecordedPromptRecord, or through
 * GetDefaultRecordedPromptRecord, which also removes older WAV files that share the typed name as
 * a prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WaveLib;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms;

namespace YourSiteExplorer
{
    public class RecordingForm : Office2007Form
    {
        /// <summary>
        /// Created in the load handler and then used by the probe loop and the record, stop and
        /// closing handlers.
        /// </summary>
        private Recorder m_recorder;
        /// <summary>
        /// Full path of the last recording started by Record, null until then; FileData and Cancel
        /// both read it.
        /// </summary>
        private string m_filename;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnRecord;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblLengthValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInputDevice;
        private System.Windows.Forms.ComboBox cmbAudioDevice;

        public Languages Language { get; set; }
        public Elderix.Routing.Workflow.Common.Prompt.PromptTypes PromptType { get; set; }

        /// <summary>
        /// Reads and compresses the file at m_filename on every access, so each get goes to disk.
        /// </summary>
        public byte[] FileData
        {
            get { return jaltaRen.Framework.IO.Compressor.StreamFileCompressed(m_filename); }
        }

        /// <summary>
        /// The typed name without folder or extension, e.g. Welcome for Welcome.wav.
        /// </summary>
        public string Filename
        {
            get { return this.txtName.Text; }
        }

        /// <summary>
        /// Language is set before InitializeComponent and PromptType after; both are copied into
        /// the record built by GetRecordedPromptRecord.
        /// </summary>
        public RecordingForm(Languages lang, Elderix.Routing.Workflow.Common.Prompt.PromptTypes promptType)
        {
            Language = lang;
            InitializeComponent();
            PromptType = promptType;
        }

        void btnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Deletes only the file recorded in this dialog, if any.
            string[] files = (string.IsNullOrEmpty(m_filename) || !System.IO.File.Exists(m_filename)) ? new string[0] : new[] { m_filename };
            if (files.Length > 0)
            {
                foreach (string fileName in files)
                {
                    System.IO.File.Delete(fileName);
                }
            }
            // Cancel is disabled while a recording runs, so this is reached only before recording
            // or after Stop.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            btnRecord.Enabled = (txtName.Text != string.Empty);
        }

        /// <summary>
        /// The recorder must exist before populateInputDevice, which uses it to probe devices. The
        /// completion and error handlers are attached only after probing, so the probe starts and
        /// stops happen before this form subscribes.
        /// </summary>
        private void RecordingForm_Load(object sender, System.EventArgs e)
        {
            // initialize recorder...

            m_recorder = new Recorder();

            populateInputDevice();
            m_recorder.RecordingCompleted += new EventHandler<jaltaRen.Framework.Common.WaveLib.EventArgs.RecordingEventArgs>(RecordingCompleted);
            m_recorder.RecordingError += new EventHandler<jaltaRen.Framework.Common.WaveLib.EventArgs.RecordingEventArgs>(RecordingError);
        }

        /// <summary>
        /// A device is kept only if a test recording into a temporary file reports Started. Any
        /// exception during the probe is swallowed, so that device is skipped, and the temporary
        /// file is disposed either way. Every device is logged, whether it is kept or not.
        /// </summary>
        private void populateInputDevice()
        {
            cmbAudioDevice.Items.Clear();
            foreach (var audioDevice in jaltaRen.Common.WaveLib.WaveIn.InputWaveDevices)
            {
                var file = new TemporaryFile();
                try
                {
                    m_recorder.StartRecording(file.FilePath, audioDevice.DeviceID);
                    if (m_recorder.Started)
                    {
                        cmbAudioDevice.Items.Add(audioDevice);
                        m_recorder.StopRecording();
                    }
                }
                catch { }
                finally
                {
                    file.Dispose();
                }

                Logger.Log(Level.Debug, "Device ID: {0}. Device Name: {1}", audioDevice.DeviceID, audioDevice.DeviceName);
            }

            // With no usable device nothing can be selected, so the user is told and the form
            // closes from inside Load.
            if (cmbAudioDevice.Items.Count > 0)
            {
                cmbAudioDevice.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(Properties.Resources.NoRecordingDeviceFound, Properties.Resources.NoRecordingDeviceFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }

        }

        /// <summary>
        /// Runs every 1000 ms while recording, so the label counts seconds: text 5 becomes 6. The
        /// text is parsed as a 16-bit integer on each tick.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            lblLengthValue.Text = (Convert.ToInt16(lblLengthValue.Text) + 1).ToString();
        }

        /// <summary>
        /// Error number 2 picks the no-recorder message; any other number gets the generic one.
        /// </summary>
        private static void RecordingError(object sender, jaltaRen.Framework.Common.WaveLib.EventArgs.RecordingEventArgs e)
        {
            string message = e.ErrorNumber == 2 ? Properties.Resources.ErrorRecordingNoRecorder : Properties.Resources.ErrorRecordingUnKnown;
            MessageBox.Show(message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Enables Play so the finished file can be reviewed.
        /// </summary>
        void RecordingCompleted(object sender, jaltaRen.Framework.Common.WaveLib.EventArgs.RecordingEventArgs e)
        {
            MessageBox.Show(Properties.Resources.RecordingCompleted, Properties.Resources.RecordingTitleCompleted, MessageBoxButtons.OK, MessageBoxIcon.Information);
            btnPlay.Enabled = true;
        }

        /// <summary>
        /// Builds the target path from the typed name, so Welcome gives Welcome.wav in
        /// PATH_MUSICFILES, and replaces m_filename before starting. The buttons switch to the
        /// recording state only if the recorder reports Started.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                MessageBox.Show(Properties.Resources.NameBlank, Properties.Resources.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            m_filename = System.IO.Path.Combine(ObjectModel.App.PATH_MUSICFILES, string.Concat(txtName.Text, ".wav"));
            m_recorder.StartRecording(m_filename, ((jaltaRen.Common.WaveLib.WaveDeviceInfo) cmbAudioDevice.SelectedItem).DeviceID);
            if (m_recorder.Started)
            {
                lblLengthValue.Text = "0";
                timer.Enabled = true;
                timer.Start();
                // Locking the name keeps Filename, which the lookup methods search with, in step
                // with m_filename during recording.
                txtName.ReadOnly = true;
                btnPlay.Enabled = false;
                btnStop.Enabled = true;
                btnCancel.Enabled = false;
                btnOK.Enabled = true;
                btnRecord.Enabled = false;
            }
        }

        /// <summary>
        /// OK becomes available once any recording has been started. The other controls return to
        /// the idle state only when the recorder confirms it has stopped.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            timer.Enabled = false;
            btnOK.Enabled = (!string.IsNullOrEmpty(m_filename));
            timer.Stop();
            m_recorder.StopRecording();
            if (!m_recorder.Started)
            {
                btnPlay.Enabled = true;
                btnCancel.Enabled = true;
                btnStop.Enabled = false;
                btnRecord.Enabled = true;
                txtName.ReadOnly = false;
            }
        }

        /// <summary>
        /// The player takes a list, so the single record is wrapped in one, and the player opens
        /// modally at the Play button. A null record, which comes from empty file data, shows an
        /// error instead.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            var item = GetRecordedPromptRecord();
            if (item != null)
            {
                var items = new List<jaltaRen.Configuration.BusinessObjects.IAudioFile> { item };
                var playerForm = new jaltaRen.CustomControls.AudioForm(items) { ShowLanguagePanel = false, Location = PointToScreen(btnPlay.Location) };
                playerForm.ShowDialog();
            }
            else
            {
                MessageBox.Show(Properties.Resources.NoFileToPlay_Text, Properties.Resources.NoFileToPlay_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts from the typed name and the data of m_filename. If more than one file matches
        /// name*.wav, the newest by last write time supplies both the name and the data: for
        /// Welcome, with Welcome.wav and a newer Welcome1.wav, the record uses Welcome1.wav.
        /// Returns null when the chosen data is empty.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording GetRecordedPromptRecord()
        {
            jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording item = null;
            string[] files = System.IO.Directory.GetFiles(ObjectModel.App.PATH_MUSICFILES, Filename + "*.wav");
            var fileName = Filename;
            var fileData = FileData;

            // With several matching files the most recently written one is used.
            if (files.Length > 1) // use only one file when more than one found.
            {
                fileName = System.IO.Path.GetFileName(files.ToArray().OrderByDescending(p => System.IO.File.GetLastWriteTime(p)).First());
                fileData = jaltaRen.Framework.IO.Compressor.StreamFileCompressed(files.ToArray().OrderByDescending(p => System.IO.File.GetLastWriteTime(p)).First());
            }

            if (fileData.Length > 0)
            {
                item = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording.New();
                item.FileData = fileData;
                // The typed name has no extension, so .wav is appended (Welcome becomes
                // Welcome.wav); a matched file name already ends in .wav and is kept.
                item.Filename = fileName.ToLower().EndsWith(".wav") ? fileName : string.Format("{0}.wav", fileName);
                item.Name =  fileName.ToLower().EndsWith(".wav") ? fileName : string.Format("{0}.wav", fileName);
                item.Language = Language;
                item.PromptType = PromptType;

                // Under this license the base name goes through GetASCIIFilename, and if the
                // result differs, both Filename and Name take it with .wav appended.
                if (ObjectModel.App.LicenseInfo.IsLicensedForSIPCC)
                {
                    string currentFileName = System.IO.Path.GetFileNameWithoutExtension(item.Filename);
                    string asciiOnlyFilename = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording.GetASCIIFilename(currentFileName);
                    if (currentFileName != asciiOnlyFilename)
                    {
                        item.Filename = string.Format("{0}.wav", asciiOnlyFilename);
                        item.Name = string.Format("{0}.wav", asciiOnlyFilename);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Builds the record first. When several files match, it deletes every one except the
        /// newest, renames that one to the typed name, and refreshes the record's names and data
        /// from the renamed file. For example, an older Welcome.wav and a newer Welcome1.wav leave
        /// a single Welcome.wav holding the newer recording.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording GetDefaultRecordedPromptRecord()
        {
            var item = GetRecordedPromptRecord();

            string[] files = System.IO.Directory.GetFiles(ObjectModel.App.PATH_MUSICFILES, Filename + "*.wav");
            if (files.Length > 1)
            {
                // remove the files that aren't required anymore.
                string chosenFile = System.IO.Path.GetFileName(files.OrderByDescending(p => System.IO.File.GetLastWriteTime(p)).First());
                foreach (var file in files)
                {
                    string defaultFile = System.IO.Path.GetFileName(file);
                    // Deletes every matching file except the one chosen for the record.
                    if (!defaultFile.Equals(chosenFile)) // remove the other files now...
                    {
                        System.IO.File.Delete(file);
                    }
                }

                // now adjust the filename saved...
                string newFilename = System.IO.Path.Combine(ObjectModel.App.PATH_MUSICFILES, string.Concat(txtName.Text, ".wav"));
                string oldFileName = System.IO.Path.Combine(ObjectModel.App.PATH_MUSICFILES, chosenFile);

                System.IO.File.Move(oldFileName, newFilename);

                item.Filename = txtName.Text + ".wav";
                item.Name = txtName.Text + ".wav";
                item.FileData = jaltaRen.Framework.IO.Compressor.StreamFileCompressed(newFilename);
            }
            return item;
        }

        private void lblLength_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stops any recording in progress whenever the dialog closes, including the close from
        /// Load when no device is found.
        /// </summary>
        private void RecordingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_recorder.StopRecording();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Record, Stop, Play and OK start disabled; text in the name box enables Record, and the
        /// timer's 1000 ms interval drives the seconds counter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnRecord = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnPlay = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblLength = new System.Windows.Forms.Label();
            this.lblLengthValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInputDevice = new System.Windows.Forms.Label();
            this.cmbAudioDevice = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnRecord
            // 
            this.btnRecord.Enabled = false;
            this.btnRecord.Image = Properties.Resources.media_rec16x16;
            this.btnRecord.Location = new System.Drawing.Point(196, 67);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(32, 32);
            this.btnRecord.TabIndex = 0;
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Image = Properties.Resources.media_stop16x16;
            this.btnStop.Location = new System.Drawing.Point(158, 66);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(32, 32);
            this.btnStop.TabIndex = 1;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(110, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(191, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 40);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(87, 37);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(179, 20);
            this.txtName.TabIndex = 6;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // btnPlay
            // 
            this.btnPlay.Enabled = false;
            this.btnPlay.Image = Properties.Resources.play;
            this.btnPlay.Location = new System.Drawing.Point(234, 67);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(32, 32);
            this.btnPlay.TabIndex = 7;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(9, 76);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(43, 13);
            this.lblLength.TabIndex = 8;
            this.lblLength.Text = "Length:";
            this.lblLength.Click += new System.EventHandler(this.lblLength_Click);
            // 
            // lblLengthValue
            // 
            this.lblLengthValue.AutoSize = true;
            this.lblLengthValue.Location = new System.Drawing.Point(86, 76);
            this.lblLengthValue.Name = "lblLengthValue";
            this.lblLengthValue.Size = new System.Drawing.Size(13, 13);
            this.lblLengthValue.TabIndex = 9;
            this.lblLengthValue.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(117, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "sec(s)";
            // 
            // lblInputDevice
            // 
            this.lblInputDevice.AutoSize = true;
            this.lblInputDevice.Location = new System.Drawing.Point(9, 15);
            this.lblInputDevice.Name = "lblInputDevice";
            this.lblInputDevice.Size = new System.Drawing.Size(71, 13);
            this.lblInputDevice.TabIndex = 11;
            this.lblInputDevice.Text = "Audio Device";
            // 
            // cmbAudioDevice
            // 
            this.cmbAudioDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAudioDevice.FormattingEnabled = true;
            this.cmbAudioDevice.Location = new System.Drawing.Point(86, 12);
            this.cmbAudioDevice.Name = "cmbAudioDevice";
            this.cmbAudioDevice.Size = new System.Drawing.Size(177, 21);
            this.cmbAudioDevice.TabIndex = 12;
            // 
            // RecordingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.ClientSize = new System.Drawing.Size(306, 165);
            this.Controls.Add(this.cmbAudioDevice);
            this.Controls.Add(this.lblInputDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLengthValue);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnRecord);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RecordingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "New Recording";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordingForm_FormClosing);
            this.Load += new System.EventHandler(this.RecordingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
