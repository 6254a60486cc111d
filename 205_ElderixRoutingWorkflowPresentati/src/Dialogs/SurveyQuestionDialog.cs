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
		/// The constructor does not call InitializeComponent, so the XAML content is never loaded.
		/// </summary>
		public SurveyQuestionDialog()
		{
		}
	}
}
