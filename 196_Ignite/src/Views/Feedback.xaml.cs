/*
 * Hosts a Windows Forms FeedbackControl inside this WPF window: the constructor creates it and
 * places it in the WindowsFormsHost, and the Loaded handler reloads it.
 */
using jaltaRen.CustomControls;
using System.Windows;

namespace Ignite.Views
{
    /// <summary>
    /// Logical view.
    /// </summary>
    public partial class Feedback : Window
    {
        FeedbackControl mFeedbackControl;

        public Feedback()
        {
            InitializeComponent();
            
            mFeedbackControl = new FeedbackControl();
            WindowsFormsHost.Child = mFeedbackControl;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            mFeedbackControl.Reload();
        }
    }
}
