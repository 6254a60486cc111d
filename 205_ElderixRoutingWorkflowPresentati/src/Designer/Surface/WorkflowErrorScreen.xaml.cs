/*
 * A user control for a workflow that failed. Setting Error fills the message and stack trace text.
 * Setting ErrorSource fills the XAML text and a list of previous versions to revert to. Its
 * buttons can save a report, show confirmation prompts for importing or clearing the workflow, and
 * check that a revert target is selected. The Context property is stored but not otherwise used.
 */
using System;
using System.Activities.Presentation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.IO;

using jaltaRen.BAL.Settings;
using jaltaRen.BAL;

using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Microsoft.Win32;

namespace Elderix.Routing.Workflow.Presentation.Designer.Surface
{
    /// <summary>
    /// Interaction logic for WorkflowErrorScreen.xaml
    /// </summary>
    public partial class WorkflowErrorScreen : UserControl
    {
        public WorkflowErrorScreen()
        {
            InitializeComponent();
        }

        #region Fields
        /// <summary>
        /// Both properties update the screen only through their change callbacks, so the text boxes
        /// refresh on every assignment.
        /// </summary>
        public static DependencyProperty ErrorProperty = DependencyProperty.Register(
            "Error",
            typeof(Exception),
            typeof(WorkflowErrorScreen),
            new PropertyMetadata(new PropertyChangedCallback(WorkflowErrorScreen.OnErrorPropertyChanged)));

        public static DependencyProperty ErrorSourceProperty = DependencyProperty.Register(
            "ErrorSource",
            typeof(WorkflowDataSource),
            typeof(WorkflowErrorScreen),
            new PropertyMetadata(new PropertyChangedCallback(WorkflowErrorScreen.OnErrorSourcePropertyChanged)));

        public static DependencyProperty ContextProperty = DependencyProperty.Register(
            "Context",
            typeof(EditingContext),
            typeof(WorkflowErrorScreen),
            new PropertyMetadata(new PropertyChangedCallback(WorkflowErrorScreen.HostChanged)));


        #endregion

        #region Properties

        public EditingContext Context
        {
            get { return (EditingContext)GetValue(ContextProperty); }
            set { SetValue(ContextProperty, value); }
        }

        public Exception Error
        {
            get { return this.GetValue(ErrorProperty) as Exception; }
            set { this.SetValue(ErrorProperty, value); }
        }

        public WorkflowDataSource ErrorSource
        {
            get { return this.GetValue(ErrorSourceProperty) as WorkflowDataSource; }
            set { this.SetValue(ErrorSourceProperty, value); }
        }

        #endregion

        #region Events

        private static void OnErrorPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // If the new value is not an Exception, for example null, both the message and stack
            // trace boxes are set to empty.
            WorkflowErrorScreen wes = sender as WorkflowErrorScreen;

            (sender as WorkflowErrorScreen).ErrorText.Text = e.NewValue is Exception ? (e.NewValue as Exception).Message : String.Empty;
            wes.StackTraceText.Text = e.NewValue is Exception ? (e.NewValue as Exception).StackTrace : String.Empty;
        }

        private static void OnErrorSourcePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowErrorScreen wes = sender as WorkflowErrorScreen;

            // The revert list is reset first, so any value that is not a WorkflowDataSource leaves
            // it empty.
            wes.RevertTarget.ItemsSource = null;

            if (e.NewValue is WorkflowDataSource)
            {
                wes.XamlText.Text = (e.NewValue as WorkflowDataSource).SourceXaml;
                // The previous versions come from the data source and fill the RevertTarget
                // selector.
                wes.RevertTarget.ItemsSource = (e.NewValue as WorkflowDataSource).GetPreviousVersions();
            }
            else
            {
                wes.XamlText.Text = String.Empty;
            }

        }

        /// <summary>
        /// This is the registered change callback for Context; it runs on every change but has an
        /// empty body.
        /// </summary>
        private static void HostChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            
        }


        /// <summary>
        /// Writes two files: the error text, and the failed XAML saved beside it. Both Error and
        /// ErrorSource must be set before the click.
        /// </summary>
        private void ErrorReport_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                Title = "Save Error Report As...",
                Filter = "Text File (.txt)|*.txt"
            };

            // ShowDialog returns a nullable bool, so comparing with true ignores both false and
            // null, that is, cancel.
            if (sfd.ShowDialog() == true)
            {
                // The report is one line in the form "Message : StackTrace".
                File.WriteAllText(sfd.FileName, String.Format("{0} : {1}",this.Error.Message,this.Error.StackTrace));
                // SafeFileName keeps its extension, so choosing C:\out\crash.txt also writes
                // C:\out\crash.txt.xaml.
                File.WriteAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sfd.FileName),String.Format("{0}.xaml",sfd.SafeFileName)), this.ErrorSource.SourceXaml);
            }
        }

        private void ImportWorkflow_Click(object sender, RoutedEventArgs e)
        {

            // Only Yes continues; No and Cancel both skip the file dialog.
            if (MessageBox.Show("Importing Workflow will replace the existing workflow data. Proceed with this action?", "Import Workflow", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                OpenFileDialog ofd = new OpenFileDialog()
                {
                    Title = "Import Workflow",
                    InitialDirectory = jaltaRen.BAL.Settings.Common.WorkflowCompiledDir,
                    Filter = "Xaml Workflow (.xaml) | *.xaml | Legacy Xoml Workflow (.xoml) | *.xoml"
                };

                if (ofd.ShowDialog() == true)
                {
                    // The chosen file's text is read, but the result is not assigned here.
                    File.ReadAllText(ofd.FileName);
                }
            }
        }

        private void ReCreateWorkflow_Click(object sender, RoutedEventArgs e)
        {
            // The result of this prompt is not checked.
            MessageBox.Show("Clearing the Workflow will erase all existing workflow data. Proceed with this action?", "Clear Workflow", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
        }

        private void Revert_Click(object sender, RoutedEventArgs e)
        {
            // A warning is shown only when SelectedValue is not a String; that includes the case
            // where nothing is selected.
            if (!(this.RevertTarget.SelectedValue is String))
            {
                MessageBox.Show("To Revert, a previous version must be selected.", "Clear Workflow", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        #endregion

    }
}
