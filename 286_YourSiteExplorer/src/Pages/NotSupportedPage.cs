namespace YourSiteExplorer.Pages
{
    using System.Diagnostics;
    using System.Windows.Forms;
    
    /// <summary>
    /// This class represents the not supported page which is used when the 
    /// control designer does not yet support controls on a page.
    /// </summary>
    public class NotSupportedPage : DataPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotSupportedPage"/> class.
        /// </summary>
        public NotSupportedPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the name of the process that is usually launched from within the information
        /// bar message.
        /// </summary>
        /// <value>A value representing the file path to the process.</value>
        public string ProcessToLaunchFileName
        {
            // Holds the path run from the information bar link; an empty or null value disables
            // the launch.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the information bar message.
        /// </summary>
        public string InformationBarMessage
        {
            get
            {
                // Reads and writes through to the information bar, so this page keeps no copy of
                // the message.
                return this.informationBarControl.Message;
            }
            set
            {
                this.informationBarControl.Message = value;
            }
        }

        /// <summary>
        /// Processes a links event on the information bar.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">An object that contains event data.</param>
        protected override void InformationBarMessageLinkClicked(object sender, jaltaRen.Windows.Forms.Controls.InformationBarMessageLinkClickedEventArgs e)
        {
            // The base handling always runs first, whether or not a process is launched
            // afterwards.
            base.InformationBarMessageLinkClicked(sender, e);

            // Nothing is launched when no file name has been set, so a link click then only does
            // the base handling.
            if (!string.IsNullOrEmpty(this.ProcessToLaunchFileName))
            {
                // Launch the configuration tool.
                using (Process configurationTool = new Process())
                {
                    ProcessStartInfo m_configurationToolStartInfo = new ProcessStartInfo();
                    m_configurationToolStartInfo.FileName = this.ProcessToLaunchFileName;
                    configurationTool.StartInfo = m_configurationToolStartInfo;

                    // Start runs whatever file name was set, using the default start settings; a
                    // failure to start is not caught here and reaches the caller.
                    configurationTool.Start();
                }
            }
        }

        /// <summary>
        /// Activates the page.
        /// <para>Use this method to bring this page into focus. This method is called when
        /// the page's group box is clicked. It is also called on pages within <see cref="RecordPropertyPageArea"/>
        /// when a record is either double clicked or selected by dragging the horizontal/vertical split bar.
        /// The later method of activation only works if AutoActivate is set to true.</para>
        /// </summary>
        public override void Activate()
        {
            // Call the base implementation first.
            base.Activate();

            // Re-display the information bar in case user closed it.
            this.informationBarControl.ShowInformationMessage(this.informationBarControl.Message);
        }
        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">Value indicating whether to dispose managed and unmanaged resources,
        /// or unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a created components container is disposed, and only when called with disposing
            // set.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
