namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// The time-off page for a vertical split layout (App maps TimeOff to the base page and both
    /// layouts); the fields and behaviour are TimeOffPageBase's, arranged by the base's layout.
    /// </summary>
    public class TimeOffPageVerticalLayout : TimeOffPageBase
    {
        public TimeOffPageVerticalLayout()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeOffPageVerticalLayout";
            this.ResumeLayout(false);
        }
    }
}
