/*
 * A dialog that edits one SoundAction: whether it beeps or plays a file, whether it triggers only
 * on entering the range or while in range, and whether it plays once or continuously. The
 * constructor loads an existing action into paired radio buttons, or creates a default one when
 * given null. The Save handler checks the file path, writes the controls back into that same
 * object and closes with OK. Cancel closes the dialog without touching the action, because the
 * object is only written in the Save handler.
 */
using System;
using System.Resources;
using System.IO;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Monitors
{
	public class AlarmSoundConfiguration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button CancelButtonBtn;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button BrowseFiles;
		private System.Windows.Forms.TextBox FileName;
		private System.Windows.Forms.RadioButton FileSound;
		private System.Windows.Forms.RadioButton BeepSound;
		private System.Windows.Forms.RadioButton RepetitionContinuously;
		private System.Windows.Forms.RadioButton RepetitionOnce;
		private System.Windows.Forms.RadioButton TriggerWhileInRange;
		private System.Windows.Forms.RadioButton TriggerOnlyOnEnter;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A non-null argument is kept by reference, so saving changes the caller's own instance
		/// rather than a copy.
		/// </summary>
		public AlarmSoundConfiguration(SoundAction aSoundAction)
		{
			//
			// Required designer support
			//
			InitializeComponent();

			if (aSoundAction != null)
			{
				this.SoundAction = aSoundAction;
				// Each pair is set to opposite values so that exactly one button of the pair is
				// checked; assigning Checked raises CheckedChanged only when the value actually
				// changes.
				BeepSound.Checked = this.SoundAction.IsBeep;
				FileSound.Checked = !this.SoundAction.IsBeep;
				FileName.Text = this.SoundAction.SoundFileName;
				TriggerOnlyOnEnter.Checked = this.SoundAction.TriggerOnEnterOnly;
				TriggerWhileInRange.Checked = !this.SoundAction.TriggerOnEnterOnly;
				RepetitionOnce.Checked = this.SoundAction.PlayOnce;
				RepetitionContinuously.Checked = !this.SoundAction.PlayOnce;
			}
			else
			{
				this.SoundAction = new SoundAction(true, string.Empty, true, true);
			}
		}

		public SoundAction SoundAction { get; set; }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmSoundConfiguration));
			this.SaveButton = new System.Windows.Forms.Button();
			this.CancelButtonBtn = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.RepetitionContinuously = new System.Windows.Forms.RadioButton();
			this.RepetitionOnce = new System.Windows.Forms.RadioButton();
			this.TriggerWhileInRange = new System.Windows.Forms.RadioButton();
			this.TriggerOnlyOnEnter = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.BrowseFiles = new System.Windows.Forms.Button();
			this.FileName = new System.Windows.Forms.TextBox();
			this.FileSound = new System.Windows.Forms.RadioButton();
			this.BeepSound = new System.Windows.Forms.RadioButton();
			this.groupBox3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// SaveButton
			// 
			resources.ApplyResources(this.SaveButton, "SaveButton");
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// CancelButtonBtn
			// 
			this.CancelButtonBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CancelButtonBtn, "CancelButtonBtn");
			this.CancelButtonBtn.Name = "CancelButtonBtn";
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.panel1);
			this.groupBox3.Controls.Add(this.TriggerWhileInRange);
			this.groupBox3.Controls.Add(this.TriggerOnlyOnEnter);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.RepetitionContinuously);
			this.panel1.Controls.Add(this.RepetitionOnce);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// RepetitionContinuously
			// 
			resources.ApplyResources(this.RepetitionContinuously, "RepetitionContinuously");
			this.RepetitionContinuously.Name = "RepetitionContinuously";
			// 
			// RepetitionOnce
			// 
			this.RepetitionOnce.Checked = true;
			resources.ApplyResources(this.RepetitionOnce, "RepetitionOnce");
			this.RepetitionOnce.Name = "RepetitionOnce";
			this.RepetitionOnce.TabStop = true;
			// 
			// TriggerWhileInRange
			// 
			resources.ApplyResources(this.TriggerWhileInRange, "TriggerWhileInRange");
			this.TriggerWhileInRange.Name = "TriggerWhileInRange";
			// 
			// TriggerOnlyOnEnter
			// 
			this.TriggerOnlyOnEnter.Checked = true;
			resources.ApplyResources(this.TriggerOnlyOnEnter, "TriggerOnlyOnEnter");
			this.TriggerOnlyOnEnter.Name = "TriggerOnlyOnEnter";
			this.TriggerOnlyOnEnter.TabStop = true;
			this.TriggerOnlyOnEnter.CheckedChanged += new System.EventHandler(this.TriggerOnlyOnEnter_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.BrowseFiles);
			this.groupBox1.Controls.Add(this.FileName);
			this.groupBox1.Controls.Add(this.FileSound);
			this.groupBox1.Controls.Add(this.BeepSound);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// BrowseFiles
			// 
			resources.ApplyResources(this.BrowseFiles, "BrowseFiles");
			this.BrowseFiles.Name = "BrowseFiles";
			this.BrowseFiles.Click += new System.EventHandler(this.BrowseFiles_Click);
			// 
			// FileName
			// 
			resources.ApplyResources(this.FileName, "FileName");
			this.FileName.Name = "FileName";
			// 
			// FileSound
			// 
			resources.ApplyResources(this.FileSound, "FileSound");
			this.FileSound.Name = "FileSound";
			this.FileSound.CheckedChanged += new System.EventHandler(this.FileSound_CheckedChanged);
			// 
			// BeepSound
			// 
			this.BeepSound.Checked = true;
			resources.ApplyResources(this.BeepSound, "BeepSound");
			this.BeepSound.Name = "BeepSound";
			this.BeepSound.TabStop = true;
			// 
			// AlarmSoundConfiguration
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.CancelButtonBtn);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AlarmSoundConfiguration";
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void FileSound_CheckedChanged(object sender, System.EventArgs e)
		{
			// The path box and the browse button are usable only while the file option is
			// selected.
			FileName.Enabled = FileSound.Checked;
			BrowseFiles.Enabled = FileSound.Checked;
		}

		private void BrowseFiles_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.AddExtension = true;
			openFileDialog.Filter = GetResourceManager().GetString("WavFileFilter");
			string systemPath = Environment.SystemDirectory; 
			// The dialog looks for a Media folder beside the system directory and starts in the
			// system directory itself when that folder does not exist.
			string mediaPath = systemPath + "\\..\\Media"; 

			openFileDialog.InitialDirectory = (Directory.Exists(mediaPath))? mediaPath : systemPath;
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				FileName.Text = openFileDialog.FileName;
			}
			openFileDialog.Dispose();
		}

		private ResourceManager GetResourceManager()
		{
			return new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", this.GetType().Assembly);
		}


		private void TriggerOnlyOnEnter_CheckedChanged(object sender, System.EventArgs e)
		{
			// The repetition choice is enabled only in trigger-on-enter mode.
			RepetitionOnce.Enabled = TriggerOnlyOnEnter.Checked;
			RepetitionContinuously.Enabled = TriggerOnlyOnEnter.Checked;
		}

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			bool isSaveReady = true;
			// A file path is required to exist only for file sound; with beep selected, the text
			// box is still saved as it is.
			if (FileSound.Checked && !File.Exists(FileName.Text))
			{
				MessageBox.Show(GetResourceManager().GetString("InvalidFileErrorMessage"), this.Text);
				isSaveReady = false;
			}

			if (isSaveReady)
			{
				this.SoundAction.IsBeep = BeepSound.Checked;
				this.SoundAction.SoundFileName = FileName.Text;
				this.SoundAction.TriggerOnEnterOnly = TriggerOnlyOnEnter.Checked;
				this.SoundAction.PlayOnce = RepetitionOnce.Checked;
				// OK is set before Close so that the caller's ShowDialog returns OK.
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
