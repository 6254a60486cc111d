/*
 * Edits the simulation settings of a voice media server: how many days to run, the speed
 * multiplier, start and end times, the MiTAI flag, and the SMDR and ACD simulation file paths.
 * LoadState binds the numeric, combo and check box controls through AddBoundControl. The two path
 * text boxes are wired by hand instead: their TextChanged handlers write SimFilePath on the
 * matching connection, validate it and mark the server dirty. Validation errors from those two
 * connections reach the information bar through handlers attached in hookEvents and detached in
 * unhookEvents.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using jaltaRen.Lookup;


namespace YourSiteExplorer.Controls
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class DataCollectionSimulationControl : DataPageBase
    {
        /// <summary>
        /// Set only inside LoadState when the server was clean on entry, so the TextChanged
        /// handlers skip MarkDirty while the saved paths are copied into the text boxes.
        /// </summary>
        private bool isLoadingFirstTime;

        public DataCollectionSimulationControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the parameterless constructor first, so the child controls exist before the data
        /// source container is assigned.
        /// </summary>
        public DataCollectionSimulationControl(BusinessObjectContainer entityContainer)
            : this()
        {
            this.DataSourceContainer = entityContainer;
        }




        /// <summary>
        /// Yields null when DataSource is not a VoiceMediaServerBase; unhookEvents is the only
        /// member that checks for null before using it.
        /// </summary>
        public VoiceMediaServerBase VoiceMediaServerDataSource
        {
            get
            {
                return this.DataSource as MediaServerBase as VoiceMediaServerBase;
            }
        }

        public override void LoadState()
        {
            HeaderVisible = true;
            
            // Binding is suspended and property-change events are turned off on all three
            // connections while the controls are filled. The finally block turns the events back
            // on even if a binding step throws.
            BindingSuspended = true;
            this.VoiceMediaServerDataSource.SMDRConnection.RaisePropertyChangedEvents = false;
            this.VoiceMediaServerDataSource.ACDConnection.RaisePropertyChangedEvents = false;
            this.VoiceMediaServerDataSource.TrafficConnection.RaisePropertyChangedEvents = false;
            try
            {
                // The check box is shown only for GenSpaceMessaging servers, but it is still bound
                // further down in every case.
                checkBoxEnableMiTAI.Visible = this.VoiceMediaServerDataSource.MediaServerType == NodeTypes.GenSpaceMessaging;
                AddBoundControl(new BindingInfo(numericUpDownSimulationDays, "RunSimulationForThisManyPBXDays", true, true, this.labelRunSimulationDays));
                
                AddBoundControl(new BindingInfo(numericUpDownSpeedMultiplier, "RunSimulationSpeedAtThisMultiplier",
                                                               true, true, new Control[] { this.labelRunSimulationAt,
                                                               this.labelTimesNormalSpeed }));
                // ValueMember is set before DataSource and DisplayMember after it. Binding on the
                // lookup list's CurrencyManager is then suspended before the selected value is
                // tied to RunSimulationStartTime.
                comboBoxStartTime.ValueMember = "Key";
                comboBoxStartTime.DataSource = LookUpManager.StartTime15MinIntervals;
                comboBoxStartTime.DisplayMember = "Value";
                ((CurrencyManager)this.comboBoxStartTime.BindingContext[LookUpManager.StartTime15MinIntervals]).SuspendBinding();
                AddBoundControl(new BindingInfo(comboBoxStartTime, "RunSimulationStartTime", true, true, this.labelStartTime));


                // Same setup as the start-time combo, using the end-time lookup list and
                // RunSimulationEndTime.
                comboBoxEndTime.ValueMember = "Key";
                comboBoxEndTime.DataSource = LookUpManager.EndTime15MinIntervals;
                comboBoxEndTime.DisplayMember = "Value";
                ((CurrencyManager)this.comboBoxEndTime.BindingContext[LookUpManager.EndTime15MinIntervals]).SuspendBinding();
                AddBoundControl(new BindingInfo(comboBoxEndTime, "RunSimulationEndTime", true, true, this.labelEndTime));

                AddBoundControl(new BindingInfo(checkBoxEnableMiTAI, "RunSimulationMiTAIIsConnected")); 
                // Example: for a clean server whose saved SMDR path differs from the box text, the
                // assignment below raises TextChanged. The handler stores and validates the path,
                // but it does not call MarkDirty. On an already dirty server the flag stays false
                // and MarkDirty runs.
                if (!this.VoiceMediaServerDataSource.IsDirty)
                {
                    isLoadingFirstTime = true;
                }
                this.textBoxSMDRFile.Text = this.VoiceMediaServerDataSource.SMDRConnection.SimFilePath;
                this.textBoxACDFile.Text = this.VoiceMediaServerDataSource.ACDConnection.SimFilePath;
            }
            finally
            {
                // Cleared in finally, so that edits made after loading are always marked dirty,
                // even if loading threw.
                isLoadingFirstTime = false;
                this.VoiceMediaServerDataSource.SMDRConnection.RaisePropertyChangedEvents = true;
                this.VoiceMediaServerDataSource.ACDConnection.RaisePropertyChangedEvents = true;
                this.VoiceMediaServerDataSource.TrafficConnection.RaisePropertyChangedEvents = true;
            }
            base.LoadState();
        }


        /// <summary>
        /// Revalidates both saved paths whenever the page is shown, so any existing path errors
        /// reach the information bar through the handlers attached in hookEvents.
        /// </summary>
        public override void Activate()
        {
            this.VoiceMediaServerDataSource.SMDRConnection.Validate();
            this.VoiceMediaServerDataSource.ACDConnection.Validate();
            base.Activate();
        }
        protected override void updateHeader()
        {
            this.kryptonHeader.Values.Heading = Resources.DataCollectionSimulationHeader;
        }

        /// <summary>
        /// Left empty, so errors from the active entity produce nothing here. This page's
        /// information bar is updated only by the SMDR and ACD connection handlers.
        /// </summary>
        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            
        }

        protected override void hookEvents()
        {
            this.VoiceMediaServerDataSource.SMDRConnection.ValidationError += new EventHandler<ValidationErrorEventArgs>(SMDRConnection_ValidationError);
            this.VoiceMediaServerDataSource.ACDConnection.ValidationError += new EventHandler<ValidationErrorEventArgs>(ACDConnection_ValidationError);
            base.hookEvents();
        }

        /// <summary>
        /// Guards against a missing voice server or connection, because VoiceMediaServerDataSource
        /// can be null here.
        /// </summary>
        protected override void unhookEvents()
        {
            if (this.VoiceMediaServerDataSource !=null && this.VoiceMediaServerDataSource.SMDRConnection !=null)
            {
                this.VoiceMediaServerDataSource.SMDRConnection.ValidationError -= new EventHandler<ValidationErrorEventArgs>(SMDRConnection_ValidationError);
            }
            if (this.VoiceMediaServerDataSource != null && this.VoiceMediaServerDataSource.ACDConnection != null)
            {
                this.VoiceMediaServerDataSource.ACDConnection.ValidationError -= new EventHandler<ValidationErrorEventArgs>(ACDConnection_ValidationError);
            }
            base.unhookEvents();
        }

        void SMDRConnection_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            UpdateInformationBar(e.Rule);
        }

        void ACDConnection_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            UpdateInformationBar(e.Rule);
        }

        /// <summary>
        /// Only the text box is updated. Its TextChanged handler then stores and validates the
        /// path. If the dialog is cancelled, the current path stays as it was.
        /// </summary>
        private void buttonSMDRBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                dialog.Multiselect = false;
                dialog.Title = Resources.SelectSMDRFileName;
                DialogResult result = dialog.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
                if (result == DialogResult.OK)
                {
                    this.textBoxSMDRFile.Text = dialog.FileName;
                }
            }
        }

        private void buttonACDBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Resources.SelectACDFileName;
                dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                dialog.Multiselect = false;
                DialogResult result = dialog.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
                if (result == DialogResult.OK)
                {
                    this.textBoxACDFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Runs on typing, on browse and on load, so every change, including each keystroke, is
        /// written to the connection and validated at once.
        /// </summary>
        private void textBoxSMDRFile_TextChanged(object sender, EventArgs e)
        {
            this.VoiceMediaServerDataSource.SMDRConnection.SimFilePath = this.textBoxSMDRFile.Text;
            this.VoiceMediaServerDataSource.SMDRConnection.Validate();
            // While isLoadingFirstTime is set, path changes are still stored and validated but
            // leave the dirty state alone. LoadState clears the flag once both paths are shown.
            if (!this.isLoadingFirstTime)
            {
                this.VoiceMediaServerDataSource.MarkDirty();
            }
        }

        /// <summary>
        /// Mirrors the SMDR handler for the ACD connection, with the same isLoadingFirstTime rule
        /// for MarkDirty.
        /// </summary>
        private void textBoxACDFile_TextChanged(object sender, EventArgs e)
        {
            this.VoiceMediaServerDataSource.ACDConnection.SimFilePath = this.textBoxACDFile.Text;
            this.VoiceMediaServerDataSource.ACDConnection.Validate();
            if (!this.isLoadingFirstTime)
            {
                this.VoiceMediaServerDataSource.MarkDirty();
            }
        }
    }
}
