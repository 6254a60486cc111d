namespace Elderix.Routing.Workflow.Presentation.Dialogs
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for SurveyQuestionDialog.xaml
	/// </summary>
	public partial class SurveyQuestionDialog : Window
	{
		/// <summary>
		/// The constructor calls InitializeComponent, so the XAML content is loaded.
		/// </summary>
		public SurveyQuestionDialog()
		{
			InitializeComponent();
		}
	}
}
