/*
 * A two-page wizard form that gathers options for a support package and then has its controller
 * build it. On the selection page the user picks dates through a date picker and, when the
 * settings mark this as a server, extra files; the local-machine radio button decides where the
 * package is kept. Loading the processing page turns the dates and file paths into arrays and
 * calls Controller.StartCreateSupportPackage. The form then reacts to the state's started and
 * complete events to lock the buttons, run the progress control and show the result. Load must run
 * after the controller and state exist, and closing finishes the task and unhooks those events
 * before the form goes away.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.Controllers;
using jaltaRen.WinForms.Wizards.States;
using System.Collections;
using System.Collections.Generic;

namespace jaltaRen.WinForms.Wizards
{
	public class CreateSupportPackage : WindowsFormView
	{
        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageProcessing;
        private jaltaRen.WinForms.Wizards.Common.ProcessingControl processingControl1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage pageSelection;
        /// <summary>
        /// Backing field for PackageName, which is passed unchanged as the first argument of
        /// StartCreateSupportPackage.
        /// </summary>
        private string m_PackageName;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its FileName, which starts as "Package.zip" in InitializeComponent, is the path handed
        /// to the controller.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private Panel panel_CreateSupportPackageOnServer;
        private RadioButton radioButton_CreateSupportPackageOnLocalMachine;
        /// <summary>
        /// Holds each chosen date as the text of ToShortDateString; daystoSearch parses these
        /// strings back, so this list is the only record of the dates.
        /// </summary>
        private ListView listView_Dates;
        private Button button_Remove;
        private Button button_Add;
        private Label label6;
        private Label label7;
        private Button button_AdditionalFileAdd;
        private Label label8;
        private OpenFileDialog openFileDialog1;
        private Button button_AdditionalFileRemove;
        /// <summary>
        /// Each item's text is a full file path that AdditionalFilesToInclude passes to the
        /// controller.
        /// </summary>
        private ListView listView_AdditionalFiles;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;

		/// <summary>
		/// Constructor
		/// </summary>
		public CreateSupportPackage()
		{
			InitializeComponent();
            // Runs after InitializeComponent so the fixed 50-pixel banner height wins over any
            // height applied from resources.
            ChangeSizeGradient();
		}

		/// <summary>
		/// Initializes the application settings.
		/// </summary>
		/// <param name="args">The arguments that was passed to the view as part of the task initialization.</param>
		/// <param name="settings">Application settings</param>
		public override void Initialize(TaskArgumentsHolder args, Microsoft.ApplicationBlocks.UIProcess.ViewSettings settings)
		{
			base.Initialize( args, settings );
		}

		/// <summary>
		/// Gets the controller
		/// </summary>
		public CreateSupportPackageController Controller
		{
			get { return base.Controller as CreateSupportPackageController; }
		}

		/// <summary>
		/// Gets the task state
		/// </summary>
		public CreateSupportPackageState State
		{
			// Reads the state through the base controller and casts with as, so a state of another
			// type gives null and the later State calls throw.
			get { return base.Controller.State as CreateSupportPackageState; }
		}

		public bool IsKeepSupportPackageAtLocalMachine
		{
			// True picks the local machine; false, from the server handler unchecking it, makes
			// the fourth argument of StartCreateSupportPackage true.
			get { return radioButton_CreateSupportPackageOnLocalMachine.Checked; }
		}

		public string PackageName
		{
			get { return m_PackageName;}
			set { m_PackageName = value; }
		}

		/// <summary>
		/// Called from the form's Load, so the controller and its state must already be set by
		/// then. The synchronizing object is handed over before the handlers are hooked. The
		/// selection page's load logic is then run by hand to set its defaults. The extra-file
		/// controls are enabled only when the settings say this is a server.
		/// </summary>
		protected virtual void Initialize() 
		{
			State.SynchronizingObject = this;
			hookUpEvents();
            pageSelection_PageLoad_1(this, EventArgs.Empty);
            enableFileAdditionUI(jaltaRen.BAL.Settings.Common.IsServer);
		}

        private void wizardControl1_CancelButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(jaltaRen.WinForms.Wizards.Properties.Resources.Areyousureyouwishtocancle, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                closeWizard();
            }
        }

        private void pageProcessing_PageLoad(object sender, EventArgs e)
        {
            processCreateSupportPackage();
        }

        /// <summary>
        /// Reached only when the processing page loads, so moving to that page is what starts the
        /// work. The two calls differ only in the fourth argument, which is the inverse of
        /// IsKeepSupportPackageAtLocalMachine: a local package passes false, anything else true.
        /// </summary>
        private void processCreateSupportPackage()
        {
            DateTime[] toSearch;
            toSearch = daystoSearch();
            if (IsKeepSupportPackageAtLocalMachine)
            {
                Controller.StartCreateSupportPackage(PackageName, saveFileDialog1.FileName, toSearch, false, AdditionalFilesToInclude());
            }
            else
            {
                Controller.StartCreateSupportPackage(PackageName, saveFileDialog1.FileName, toSearch, true, AdditionalFilesToInclude());
            }
        }

		/// <summary>
		/// Locks Next, Back and Cancel while the package is built, so the user cannot leave the
		/// processing page mid-run.
		/// </summary>
		private void State_CreateSupportPackageStarted(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelEnabled = false;
			processingControl1.Start();
		}

		/// <summary>
		/// Stops the progress control and shows one of three messages. Errors win: the error text
		/// is shown, and a message box appears only on a client, when IsServer is false. Without
		/// errors, the state's KeepPackageAtServer flag chooses between the server path and the
		/// local path. Either way, only Finish is left usable afterwards, so the wizard ends
		/// through closeWizard.
		/// </summary>
		private void State_CreateSupportPackageStartedComplete(object sender, TaskCompleteEventArgs e)
		{
			pageProcessing.Description = "";
			processingControl1.Stop();

			if(e.HasErrors)
			{
                string text = string.Format("{0}: {1}", jaltaRen.WinForms.Wizards.Properties.Resources.CompletedWithError, e.Errors);
				processingControl1.SetStatusMessage(text);
                if (!jaltaRen.BAL.Settings.Common.IsServer)
                {
                    MessageBox.Show(jaltaRen.WinForms.Wizards.Properties.Resources.ErrorSupportPackageFailedClient, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
    
			}
            else if (State.KeepPackageAtServer)
            {
                string text = jaltaRen.WinForms.Wizards.Properties.Resources.PackageCreatedonServer + " : " + State.SupportPackagePath+".";
                processingControl1.SetStatusMessage(text);
            }
            else
            {
                string text = jaltaRen.WinForms.Wizards.Properties.Resources.Thefilewassavedto + " " + State.SupportPackagePathonLocalMachine;
                processingControl1.SetStatusMessage(text);
            }

			pageProcessing.FinishEnabled = true;
			pageProcessing.FinishVisible = true;
			pageProcessing.NextEnabled = false;
			pageProcessing.BackEnabled = false;
			pageProcessing.CancelVisible = false;
			pageProcessing.CancelOverFinish = false;

			this.Cursor = Cursors.Default;

		}

        /// <summary>
        /// Checks the local-machine radio button for true and unchecks it for false; that check is
        /// what IsKeepSupportPackageAtLocalMachine reads later.
        /// </summary>
        private void setDefaultUI(bool updateEnable)
        {
            radioButton_CreateSupportPackageOnLocalMachine.Checked = updateEnable;
        }

        private void wizardControl1_Finish(object sender, EventArgs e)
        {
            closeWizard();
        }

        private void wizardControl1_Cancel(object sender, EventArgs e)
        {
            if (MessageBox.Show(jaltaRen.WinForms.Wizards.Properties.Resources.Areyousureyouwishtocancle, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                closeWizard();
            }
        }

        /// <summary>
        /// The order matters: the controller finishes the task first, then the state's events are
        /// unhooked so they no longer reach this form, and only then does the form close.
        /// </summary>
        private void closeWizard()
        {
            Controller.FinshCreateSupportPackage();
            unHookEvents();
            this.Close();
        }

        private void hookUpEvents()
        {
            State.CreateSupportPackageStarted += new EventHandler(State_CreateSupportPackageStarted);
            State.CreateSupportPackageComplete += new jaltaRen.WinForms.Wizards.States.CreateSupportPackageState.TaskCompleteHandler(State_CreateSupportPackageStartedComplete);
        }

        /// <summary>
        /// Removing a freshly built delegate works because delegate removal matches on target and
        /// method, not on the delegate instance.
        /// </summary>
        private void unHookEvents()
        {
            State.CreateSupportPackageStarted -= new EventHandler(State_CreateSupportPackageStarted);
            State.CreateSupportPackageComplete -= new jaltaRen.WinForms.Wizards.States.CreateSupportPackageState.TaskCompleteHandler(State_CreateSupportPackageStartedComplete);
        }

        private void pageSelection_PageLoad_1(object sender, EventArgs e)
        {
            bool updateEnable = true;
            setDefaultUI(updateEnable);
            showPageSelectionButtonsWaiting(false);
        }

        private void CreateSupportPackage_Load_1(object sender, EventArgs e)
        {
            Initialize();
        }

        private void radioButton_CreateSupportPackageOnLocalMachine_Click(object sender, EventArgs e)
        {
            bool updateEnable = true;
            setDefaultUI(updateEnable);
            // Choosing local storage leaves Next enabled, as do the server option and the initial
            // page load.
            showPageSelectionButtonsWaiting(false);
        }

        private void radioButton_CreateSupportPackageOntheServer_Click(object sender, EventArgs e)
        {
            bool updateEnable = false;
            setDefaultUI(updateEnable);
            showPageSelectionButtonsWaiting(false);
        }

        private void showPageSelectionButtonsWaiting(bool waiting)
        {
            pageSelection.NextEnabled = !waiting;
        }

        private void pageFinish_FinishClick(object sender, EventArgs e)
        {
            closeWizard();
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            // The picker is disposed when the block ends. Its SelectedDates is read after
            // ShowDialog whatever the dialog result, and a null list adds nothing.
            using (DatePickerForm DtPrFrm = new DatePickerForm())
            {
            DtPrFrm.ShowDialog();
            if (DtPrFrm.SelectedDates != null)
            {
                foreach (DateTime date in DtPrFrm.SelectedDates)
                {
                    ListViewItem lstviewDate = new ListViewItem(date.ToShortDateString());

                    // True here means the date is not yet in the list; it turns
                    // false when a matching entry is found, and only true adds the item.
                    bool isNew = true;

                    for (int i = 0; i < listView_Dates.Items.Count; i++)
                    {
                        if (listView_Dates.Items[i].Text == lstviewDate.Text)
                        {
                            isNew = false;
                            break;
                        }
                    }

                    if (isNew)
                        listView_Dates.Items.Add(lstviewDate);
                }
            }
            }
        }

        /// <summary>
        /// The index moves on only when the current item stays, because removing an item shifts the
        /// later ones down. For A and B selected and C not, A is removed at 0, B slides to 0 and is
        /// removed, then C at 0 is kept and i becomes 1, ending the loop.
        /// </summary>
        private void button_Remove_Click(object sender, EventArgs e)
        {
            int i = 0;
            while (i < listView_Dates.Items.Count)
            {
                ListViewItem item = listView_Dates.Items[i];
                if (item.Selected)
                {
                    string date = item.Text;
                    item.Remove();
                }
                else
                {
                    i = i + 1;
                }
            }
        }

        /// <summary>
        /// Rebuilds the dates by parsing each item's short-date text, so the result has no time
        /// part and relies on parsing in the same culture that formatted it. An empty list gives an
        /// empty array.
        /// </summary>
        private DateTime[] daystoSearch()
        {
            ArrayList DaytoToSearch = new ArrayList();
            foreach (ListViewItem item in listView_Dates.Items)
            {
                DateTime toGet = System.DateTime.Parse(item.Text);
                DaytoToSearch.Add(toGet);
            }
            DaytoToSearch.TrimToSize();
            // ToArray with the DateTime type yields a typed array that can be cast to DateTime[].
            return (DateTime[])DaytoToSearch.ToArray(Type.GetType("System.DateTime"));
        }

        private void button_AdditionalFileBrowse_Click(object sender, EventArgs e)
        {
            // Any result other than Cancel goes on to the existence check, and a path that no
            // longer exists shows a warning instead of being added.
            DialogResult Answer = openFileDialog1.ShowDialog();
            if (Answer != DialogResult.Cancel)
            {
                if (File.Exists(openFileDialog1.FileName))
                {
                    // As in the date list, true means the path is new and
                    // may be added. The comparison is an exact string match, so the same file
                    // typed with different casing is kept twice.
                    bool isNew = true;

                    for (int i = 0; i < listView_AdditionalFiles.Items.Count; i++)
                    {
                        if (listView_AdditionalFiles.Items[i].Text == openFileDialog1.FileName)
                        {
                            isNew = false;
                            break;
                        }
                    }

                    if (isNew)
                        listView_AdditionalFiles.Items.Add(openFileDialog1.FileName);
                }
                else
                {
                    MessageBox.Show(jaltaRen.WinForms.Wizards.Properties.Resources.FiledoesntexistPleaseselectvalidfile, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The i-- undoes the loop's increment after a removal, so the item that slid into slot i
        /// is checked next.
        /// </summary>
        private void button_AdditionalFileRemove_Click_1(object sender, EventArgs e)
        {
            for (int i = 0; i < listView_AdditionalFiles.Items.Count; i++)
            {
                if (listView_AdditionalFiles.Items[i].Selected)
                {
                    listView_AdditionalFiles.Items[i].Remove();
                    i--;
                }
            }
        }
        
        /// <summary>
        /// Returns the paths in list order; with no items it returns an empty array, not null.
        /// </summary>
        private string[] AdditionalFilesToInclude()
        {
            List<string> fileList = new List<string>();
            for (int i = 0; i < listView_AdditionalFiles.Items.Count; i++)
            {
                fileList.Add(listView_AdditionalFiles.Items[i].Text);
            }
            return fileList.ToArray();
        }

        /// <summary>
        /// Called once from Initialize with IsServer, so on a client the extra-file list and its
        /// buttons stay disabled and the array passed is empty.
        /// </summary>
        private void enableFileAdditionUI(bool enable)
        {
            button_AdditionalFileAdd.Enabled = enable;
            button_AdditionalFileRemove.Enabled = enable;
            listView_AdditionalFiles.Enabled = enable;
        }

        private void pageSelection_ValidatePage(object sender, CancelEventArgs e)
        {

        }

        private void processingControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pins the banner at 50 pixels whenever it is resized. Setting the same height again
        /// causes no further size change, so this does not repeat endlessly.
        /// </summary>
        private void gradientPanel1_SizeChanged(object sender, EventArgs e)
        {
            gradientPanel1.Height = 50;
        }

        private void ChangeSizeGradient()
        {
            gradientPanel1.Height = 50;
        }

        private void wizardControl1_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and loads most sizes and texts from resources. It lists the
        /// wizard pages in the order selection then processing, and it wires every event handler
        /// this form uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateSupportPackage));
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.pageSelection = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel_CreateSupportPackageOnServer = new System.Windows.Forms.Panel();
            this.button_AdditionalFileRemove = new System.Windows.Forms.Button();
            this.listView_AdditionalFiles = new System.Windows.Forms.ListView();
            this.button_AdditionalFileAdd = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.listView_Dates = new System.Windows.Forms.ListView();
            this.button_Remove = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.radioButton_CreateSupportPackageOnLocalMachine = new System.Windows.Forms.RadioButton();
            this.pageProcessing = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.processingControl1 = new jaltaRen.WinForms.Wizards.Common.ProcessingControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageSelection)).BeginInit();
            this.pageSelection.SuspendLayout();
            this.panel_CreateSupportPackageOnServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).BeginInit();
            this.pageProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
            this.wizardControl1.BackButton.Enabled = ((bool)(resources.GetObject("wizardControl1.BackButton.Enabled")));
            this.wizardControl1.BackButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.BackButton.ImeMode")));
            this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
            this.wizardControl1.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControl1.Banner = null;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
            this.wizardControl1.CancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.CancelButton.ImeMode")));
            this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = null;
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.FinishButton.Anchor")));
            this.wizardControl1.FinishButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.FinishButton.ImeMode")));
            this.wizardControl1.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.FinishButton.Location")));
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = resources.GetString("wizardControl1.FinishButton.Text");
            this.wizardControl1.FinishButton.Visible = ((bool)(resources.GetObject("wizardControl1.FinishButton.Visible")));
            this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
            this.wizardControl1.HelpButton.Enabled = ((bool)(resources.GetObject("wizardControl1.HelpButton.Enabled")));
            this.wizardControl1.HelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.HelpButton.ImeMode")));
            this.wizardControl1.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.HelpButton.Location")));
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = resources.GetString("wizardControl1.HelpButton.Text");
            this.wizardControl1.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl1.HelpButton.Visible")));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.NextButton.Anchor")));
            this.wizardControl1.NextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.NextButton.ImeMode")));
            this.wizardControl1.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.NextButton.Location")));
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = resources.GetString("wizardControl1.NextButton.Text");
            this.wizardControl1.SelectedWizardPage = null;
            this.wizardControl1.Title = null;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
                this.pageSelection,
                this.pageProcessing};
            this.wizardControl1.Finish += new System.EventHandler(this.wizardControl1_Finish);
            this.wizardControl1.Cancel += new System.EventHandler(this.wizardControl1_Cancel);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.SteelBlue);
            this.gradientPanel1.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.SizeChanged += new System.EventHandler(this.gradientPanel1_SizeChanged);
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.pageSelection);
            this.wizardContainer1.Controls.Add(this.pageProcessing);
            resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
            this.wizardContainer1.Name = "wizardContainer1";
            // 
            // pageSelection
            // 
            this.pageSelection.BackColor = System.Drawing.SystemColors.Control;
            this.pageSelection.BackEnabled = false;
            this.pageSelection.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.White, System.Drawing.Color.FromArgb(201, 211, 243));
            this.pageSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageSelection.Controls.Add(this.panel_CreateSupportPackageOnServer);
            resources.ApplyResources(this.pageSelection, "pageSelection");
            this.pageSelection.FullPage = false;
            this.pageSelection.HelpEnabled = false;
            this.pageSelection.HelpVisible = false;
            this.pageSelection.LayoutName = "Card1";
            this.pageSelection.Name = "pageSelection";
            this.pageSelection.NextPage = null;
            this.pageSelection.PreviousPage = null;
            this.pageSelection.ValidatePage += new System.ComponentModel.CancelEventHandler(this.pageSelection_ValidatePage);
            this.pageSelection.PageLoad += new System.EventHandler(this.pageSelection_PageLoad_1);
            // 
            // panel_CreateSupportPackageOnServer
            // 
            this.panel_CreateSupportPackageOnServer.BackColor = System.Drawing.Color.Transparent;
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.button_AdditionalFileRemove);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.listView_AdditionalFiles);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.button_AdditionalFileAdd);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.label8);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.label7);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.label6);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.listView_Dates);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.button_Remove);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.button_Add);
            this.panel_CreateSupportPackageOnServer.Controls.Add(this.radioButton_CreateSupportPackageOnLocalMachine);
            resources.ApplyResources(this.panel_CreateSupportPackageOnServer, "panel_CreateSupportPackageOnServer");
            this.panel_CreateSupportPackageOnServer.Name = "panel_CreateSupportPackageOnServer";
            // 
            // button_AdditionalFileRemove
            // 
            resources.ApplyResources(this.button_AdditionalFileRemove, "button_AdditionalFileRemove");
            this.button_AdditionalFileRemove.Name = "button_AdditionalFileRemove";
            this.button_AdditionalFileRemove.UseVisualStyleBackColor = true;
            this.button_AdditionalFileRemove.Click += new System.EventHandler(this.button_AdditionalFileRemove_Click_1);
            // 
            // listView_AdditionalFiles
            // 
            resources.ApplyResources(this.listView_AdditionalFiles, "listView_AdditionalFiles");
            this.listView_AdditionalFiles.Name = "listView_AdditionalFiles";
            this.listView_AdditionalFiles.UseCompatibleStateImageBehavior = false;
            this.listView_AdditionalFiles.View = System.Windows.Forms.View.SmallIcon;
            // 
            // button_AdditionalFileAdd
            // 
            resources.ApplyResources(this.button_AdditionalFileAdd, "button_AdditionalFileAdd");
            this.button_AdditionalFileAdd.Name = "button_AdditionalFileAdd";
            this.button_AdditionalFileAdd.UseVisualStyleBackColor = true;
            this.button_AdditionalFileAdd.Click += new System.EventHandler(this.button_AdditionalFileBrowse_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // listView_Dates
            // 
            resources.ApplyResources(this.listView_Dates, "listView_Dates");
            this.listView_Dates.Name = "listView_Dates";
            this.listView_Dates.UseCompatibleStateImageBehavior = false;
            this.listView_Dates.View = System.Windows.Forms.View.List;
            // 
            // button_Remove
            // 
            resources.ApplyResources(this.button_Remove, "button_Remove");
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.UseVisualStyleBackColor = true;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // button_Add
            // 
            resources.ApplyResources(this.button_Add, "button_Add");
            this.button_Add.Name = "button_Add";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // radioButton_CreateSupportPackageOnLocalMachine
            // 
            resources.ApplyResources(this.radioButton_CreateSupportPackageOnLocalMachine, "radioButton_CreateSupportPackageOnLocalMachine");
            this.radioButton_CreateSupportPackageOnLocalMachine.Name = "radioButton_CreateSupportPackageOnLocalMachine";
            this.radioButton_CreateSupportPackageOnLocalMachine.TabStop = true;
            this.radioButton_CreateSupportPackageOnLocalMachine.UseVisualStyleBackColor = true;
            this.radioButton_CreateSupportPackageOnLocalMachine.Click += new System.EventHandler(this.radioButton_CreateSupportPackageOnLocalMachine_Click);
            // 
            // pageProcessing
            // 
            this.pageProcessing.BackColor = System.Drawing.Color.White;
            this.pageProcessing.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageProcessing.Controls.Add(this.processingControl1);
            resources.ApplyResources(this.pageProcessing, "pageProcessing");
            this.pageProcessing.FullPage = false;
            this.pageProcessing.HelpEnabled = false;
            this.pageProcessing.HelpVisible = false;
            this.pageProcessing.LayoutName = "Card2";
            this.pageProcessing.Name = "pageProcessing";
            this.pageProcessing.NextPage = null;
            this.pageProcessing.PreviousPage = null;
            this.pageProcessing.PageLoad += new System.EventHandler(this.pageProcessing_PageLoad);
            // 
            // processingControl1
            // 
            this.processingControl1.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.processingControl1, "processingControl1");
            this.processingControl1.Name = "processingControl1";
            this.processingControl1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.processingControl1.Load += new System.EventHandler(this.processingControl1_Load);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "zip";
            this.saveFileDialog1.FileName = "Package.zip";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // CreateSupportPackage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CreateSupportPackage";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CreateSupportPackage_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageSelection)).EndInit();
            this.pageSelection.ResumeLayout(false);
            this.panel_CreateSupportPackageOnServer.ResumeLayout(false);
            this.panel_CreateSupportPackageOnServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageProcessing)).EndInit();
            this.pageProcessing.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
