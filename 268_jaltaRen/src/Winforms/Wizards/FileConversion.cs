using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.WinForms.Wizards.Controllers;
using jaltaRen.WinForms.Wizards.States;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;

namespace jaltaRen.WinForms.Wizards
{
	/// <summary>
	/// Summary description for FileConversion.
	/// </summary>
	public partial class FileConversion : WindowsFormView
	{
		public FileConversion ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        /// <summary>
        /// This method gets called automatically from the framework when the view is initialized.
        /// This method can receive parameters from the current controller.
        /// </summary>
        /// <param name="args">Parameters receieved from Controller.</param>
        /// <param name="settings">View settings</param>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // The base call must come first, because State and Controller are read through the
            // base class's controller.
            base.Initialize(args, settings);
            // Start executing default startup task
            initialize();
        }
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

		#region Properties
		/// <summary>
		/// Gets the Controller that is associated with the view.
		/// </summary>
		public FileConversionController Controller
		{
			get
			{
				// This returns null if the base controller is not a FileConversionController.
				return (base.Controller as FileConversionController);
			}
		}

        /// <summary>
        /// Gets the State that is associated with the view.
        /// </summary>
		public FileConversionState State 
		{
            get
            {
                return (base.Controller.State as FileConversionState);
            }
		}

		#endregion

		#region Event Handlers - Private
		/// <summary>
		/// This method is triggered when the page is loaded.
		/// </summary>
		/// <param name="sender">Originator of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void pageDialog_PageLoad(object sender, EventArgs e)		
		{
			//Get Media Servers
			Controller.GetMediaServers();

			// Back is disabled because this is the first page. Next stays disabled until a path is
			// browsed or typed.
			pageDialog.BackEnabled = false;
            pageDialog.NextEnabled = false;
		}
		
		/// <summary>
		/// This method is triggered when the page is loaded.
		/// </summary>
		/// <param name="sender">Originator of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void pageProcessing_PageLoad(object sender, EventArgs e)
		{
			pageProcessing.BackEnabled = false;
            pageProcessing.NextEnabled = false;
			// Cancel is hidden and Finish stays disabled until the completion handler enables it,
			// so the user cannot leave while the conversion runs.
			pageProcessing.CancelOverFinish = false;
			pageProcessing.FinishEnabled = false;
			pageProcessing.FinishVisible = true;
			pageProcessing.CancelVisible = false;
			
			//start the conversion
			Controller.ProcessFileConversion(this.textBox_path.Text, this.comboBox_MediaServers.SelectedValue.ToString());
		}

        

        private void button_browse_Click(object sender, EventArgs e)
        {
            DialogResult retval = this.folderBrowserDialog1.ShowDialog();

            if (retval != DialogResult.Cancel)
            {
            this.textBox_path.Text = this.folderBrowserDialog1.SelectedPath;
            }
            // Next is enabled even if the dialog was cancelled. An empty or invalid path is caught
            // by validateUI when Next is pressed.
            pageDialog.NextEnabled = true;
        }

		/// <summary>
		/// This method is triggered when the page is validated.
		/// </summary>
		/// <param name="sender">Originator of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void pageDialog_ValidatePage (object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the wizard on the folder selection page.
			if (!validateUI ())
				e.Cancel = true;			
		}

		/// <summary>
		/// This method is triggered when the finish button is clicked.
		/// </summary>
		/// <param name="sender">Originator of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wizardControl1_Finish (object sender, EventArgs e)
		{
			closeWizard ();
		}
		
		/// <summary>
		/// This method is triggered when the path text changes.
		/// </summary>
		/// <param name="sender">Originator of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void textBox_path_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit enables Next, including clearing the box. validateUI rejects an empty path.
			pageDialog.NextEnabled = true;
		}

		/// <summary>
		/// This method is triggered when the cancel button is clicked.
		/// </summary>
		/// <param name="sender">Originator of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wizardControl1_Cancel(object sender, System.EventArgs e)
		{
			if (MessageBox.Show (Wizards.Properties.Resources.Areyousureyouwishtocancle ,this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				closeWizard ();
			}
		}

		private void closeWizard ()
		{
			// The controller is told to finish before unhooking. Unhooking comes before Close, so
			// the state no longer holds handlers that point at this form.
			Controller.FinshProcessFileConversion ();
			
			unHookEvents ();			
			this.Close();
		}
		
		#endregion
        /// <summary>
        /// Validates the folder selection page.
        /// </summary>
        /// <returns></returns>
        private bool validateUI()
        {
            bool retVal = true;

            // The checks run in order and stop at the first failure. Each failure shows its own
            // message and keeps the wizard on this page.
            if (this.textBox_path.Text == null || this.textBox_path.Text == string.Empty)
            {
                MessageBox.Show(Wizards.Properties.Resources.Youmustselectafolder, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retVal = false;
            }
            else if (!Directory.Exists(this.textBox_path.Text))
            {
                MessageBox.Show(Wizards.Properties.Resources.FolderdoesntexistPleaseselectvalidfolder, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retVal = false;
            }
            else if (CanAccessDir(this.textBox_path.Text) && Directory.GetFiles(this.textBox_path.Text).Length < 1 && Directory.GetDirectories(textBox_path.Text).Length < 1)
            {
                MessageBox.Show(Wizards.Properties.Resources.EmptyDirectory, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retVal = false;
            }
            else if (jaltaRen.BAL.Settings.Common.IsServer)
            {
                if (!CanAccessDir(textBox_path.Text))
                {
                    MessageBox.Show(Wizards.Properties.Resources.CannotaccessthedirectoryPleasemakesurethatthedirectoryisocatedatasharedlocation, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    retVal = false;
                }
            }

            else
            {
                // On a client machine, Yes keeps the user on this page to check the share, and No
                // goes on to the path-form check below.
                DialogResult retval =
                    MessageBox.Show(Wizards.Properties.Resources.ThisisclientmachinePleasemakesurethedirectoryissharedandcanbeaccessbytheserverDoyouwanttocheckfolderisshared, this.Text, MessageBoxButtons.YesNo);
                if (retval == DialogResult.No)
                {
                    // With a path such as "C:\Data", answering Yes to the next question keeps the
                    // user on the page. A path starting with a backslash, such as
                    // "\\server\share", passes without the question.
                    if (!this.textBox_path.Text.StartsWith(@"\"))
                    {
                        DialogResult retval1 = MessageBox.Show(Wizards.Properties.Resources.TheSelecteddirectorypathdoesfollowUniversalNamingConventionDoyouwanttocheckandmodify, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (retval1 == DialogResult.Yes)
                        {
                            retVal = false;
                        }
                    }

                }
                else
                {
                    retVal = false;
                }

            }
            return retVal;

        }
        /// <summary>
        /// Tries to access the directy and returns boolean
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool CanAccessDir(string path)
        {
            bool retVal=false;
            try
            {
                // This only lists the top-level files. Any exception, for example a denied share,
                // is logged and turns into false rather than reaching the caller.
                Directory.GetFiles(path);
                retVal = true;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Information, "Failed to access the source Direcotry. {0}", exception.Message);
            }
            return retVal;

        }
        /// <summary>
        /// Initializes the wizard by attachign to the state events and preseting the wizard with data.
        /// </summary>
        private void initialize()
        {
            // Process GUI update events on the original WinForms thread.
            State.SyncObject = this;

            // Hook into the state events.
            HookEvents();

            // Load the media servers.
            pageDialog_PageLoad(this, EventArgs.Empty);

        }

        #region  State Event Handlers

        /// <summary>
        /// This method is triggered when the state signals that getting the media servers has started.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Event arguments.</param>
        private void State_StartGetMediaServers(object sender, EventArgs e)
        {
            // Cursor to wait state while updateing the task UI.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }


        /// <summary>
        /// This method is triggered when the state signals that getting the media servers is complete.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Task Completion arguments that indicate pass/fail.</param>
        private void State_CompleteGetMediaServers(object sender, TaskCompleteEventArgs e)
        {
            // ValueMember and DisplayMember must match the "Value" and "Text" column names in
            // DtblMediaServers. With no rows, every input and Next are disabled, so Cancel is the
            // only way out.
            if (State.DtblMediaServers.Rows.Count > 0)
            {
                this.comboBox_MediaServers.Enabled = true;
                this.comboBox_MediaServers.DataSource = State.DtblMediaServers;
                this.comboBox_MediaServers.ValueMember = "Value";
                this.comboBox_MediaServers.DisplayMember = "Text";
            }
            else
            {
                this.comboBox_MediaServers.Enabled = false;
                this.textBox_path.Enabled = false;
                this.button_browse.Enabled = false;
                MessageBox.Show(Wizards.Properties.Resources.NomediaserverfoundItisnotpossibletoproceed, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                pageDialog.NextEnabled = false;

            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// This method is triggered when the state signals that Process has started.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Event arguments.</param>
        private void State_StartProcessFileConversion(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            processingControl1.Start();
        }

        /// <summary>
        /// This method is triggered when the state signals that Process is complete.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Task Completion arguments that indicate pass/fail.</param>
        private void State_CompleteProcessFileConversion(object sender, TaskCompleteEventArgs e)
        {
            processingControl1.Stop();
            this.Cursor = System.Windows.Forms.Cursors.Default;

            if (e.HasErrors)
            {
                processingControl1.SetStatusMessage(e.Errors, true);
            }
            // Finish is enabled whether or not the conversion reported errors. Any errors stay
            // visible in the processing control.
            pageProcessing.FinishEnabled = true;
        }

        #endregion

        #region Utilities - Private
        #region Events
        /// <summary>
        /// This method subscribes to the state raised events.
        /// </summary>
        private void HookEvents()
        {
            //Media servers
            State.StartGetMediaServers += new EventHandler(State_StartGetMediaServers);
            State.CompleteGetMediaServers += new EventHandler<TaskCompleteEventArgs>(State_CompleteGetMediaServers);

            //Conversion
            State.StartProcessFileConversion += new EventHandler(State_StartProcessFileConversion);
            State.CompleteProcessFileConversion += new EventHandler<TaskCompleteEventArgs>(State_CompleteProcessFileConversion);
        }

        /// <summary>
        /// This method unsubscribes from the state raised events.
        /// </summary>
        private void unHookEvents ()
		{
			//Media servers
			State.StartGetMediaServers -= new EventHandler (State_StartGetMediaServers);
			// Removing a new delegate works because delegates compare equal when their target and
			// method match.
			State.CompleteGetMediaServers -= new EventHandler<TaskCompleteEventArgs>(State_CompleteGetMediaServers);
			
			//Conversion
			State.StartProcessFileConversion-= new EventHandler(State_StartProcessFileConversion);
			State.CompleteProcessFileConversion-= new EventHandler<TaskCompleteEventArgs>(State_CompleteProcessFileConversion);
		}
        #endregion
        #endregion


        /// <summary>
        /// Configures logging so that all information gets logged into a log file in the startup folder.
        /// </summary>
        private void configureLogging ()
		{
			try
			{
				// Setup logging system
				// Get current directory.
				string sFileName = Assembly.GetExecutingAssembly().Location;
				int atPos = sFileName.LastIndexOf(@"\");
				// If the assembly is at "C:\App\W.dll", this yields "C:\App", then "C:\App\Logs",
				// then "C:\App\Logs\FileConversion_LOG.txt".
				string sLogFolder = sFileName.Substring(0, atPos);
				if (!sLogFolder.EndsWith(@"\"))
                    sLogFolder += @"\";

                //Logs for Storing Log file
                sLogFolder += "Logs";
                if (!Directory.Exists(sLogFolder))
                    Directory.CreateDirectory(sLogFolder);


                if (!sLogFolder.EndsWith(@"\"))
                    sLogFolder += @"\";

                sLogFolder += "FileConversion_LOG.txt"; //Keeps Pourign in all logs to 1 file.

                // 10485760 is 10 × 1024 × 1024.
                TextLogger logger = new TextLogger(sLogFolder, 10485760, 3, true);
				logger.UseFlatFileFormat = true;
				jaltaRen.Framework.Common.Logging.Logger.Detailed.AddLoggerMedium (
					jaltaRen.Framework.Common.Logging.Level.Information, 
					logger, 
					string.Empty, 
					false);
			}
			catch (Exception)
			{
				// No error. Just don't create a log file.
			}
		}
	}
}
