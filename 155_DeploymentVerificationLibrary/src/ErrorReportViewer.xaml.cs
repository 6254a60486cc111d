using System.Windows.Controls;

namespace DeploymentVerificationLibrary
{
    /// <summary>
    /// Interaction logic for ErrorReportViewer.xaml
    /// </summary>
    public partial class ErrorReportViewer : UserControl
    {
        /// <summary>
        /// Shell for a list view of error report entries. Its contents are set from outside.
        /// </summary>
        public ErrorReportViewer()
        {
            InitializeComponent();
        }
    }
}
