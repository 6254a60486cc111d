/*
 * Provides the WPF editor panel for the queue statistics of a QueueConditionTest. The constructor
 * fills the label texts from resources. Assigning Parameters runs OnParametersSet, which binds
 * each editor two-way to the matching property of the new object, so edits in the panel are
 * written straight into that object's statistics. Nothing is bound until Parameters is assigned a
 * new instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using Syncfusion.Windows.Shared;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    /// <summary>
    /// Interaction logic for QueueTestControl.xaml
    /// </summary>
    public partial class QueueTestControl : UserControl
    {
        /// <summary>
        /// The default value is one QueueConditionTest, created when the type initializes and
        /// shared by every control that never sets Parameters. WPF does not raise the changed
        /// callback for a default value, so a control left on the default has no bindings.
        /// Assigning the same instance again does not raise it either.
        /// </summary>
        public static DependencyProperty ParametersProperty =
            DependencyProperty.Register("Parameters", typeof(QueueConditionTest), typeof(QueueTestControl), new PropertyMetadata(new QueueConditionTest(), new PropertyChangedCallback(OnParametersSet)));

        public QueueConditionTest Parameters
        {
            get { return (QueueConditionTest)GetValue(ParametersProperty); }
            set { SetValue(ParametersProperty, value); }
        }


        /// <summary>
        /// The labels are set here in code rather than in the XAML, so their text comes from
        /// Properties.Resources. InitializeComponent must run first because it creates the tb*
        /// elements.
        /// </summary>
        public QueueTestControl()
        {
            InitializeComponent();

            tbAgentsAvailable.Text = Properties.Resources.AgentsAvailable;
            tbAgentsIdle.Text = Properties.Resources.AgentsIdle;
            tbAgentsUnavailable.Text = Properties.Resources.AgentsUnavailable;
            tbAverageTimeToAbandon.Text = Properties.Resources.AverageTimeToAbandon;
            tbAverageTimeToAnswer.Text = Properties.Resources.AverageTimeToAnswer;
            tbAverageWaitingContactsPerAgent.Text = Properties.Resources.AverageWaitingContactsPerAgent;
            tbExpectedWaitTime.Text = Properties.Resources.ExpectedWaitTime;
            tbLongestWaitingContact.Text = Properties.Resources.LongestWaitingContact;
            tbNumberOfContactsWaiting.Text = Properties.Resources.NumberOfContactsWaiting;
            tbQueueInDND.Text = Properties.Resources.QueueDND;
            tbQueueUnavailable.Text = Properties.Resources.QueueUnavailable;
            tbServiceLevel.Text = Properties.Resources.ServiceLevel;
            tbLastQueueUpdateReceived.Text = Properties.Resources.LastQueueUpdateReceived;
        }

        /// <summary>
        /// The bindings use e.NewValue as their Source, so they follow the specific object that was
        /// assigned, and each SetBinding replaces the earlier binding on that editor property. The
        /// path strings must match the QueueConditionTest property names exactly, because WPF
        /// binding fails silently on a misspelled path rather than throwing.
        /// </summary>
        private static void OnParametersSet(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            QueueTestControl control = source as QueueTestControl;

            control.AgentsAvailable.SetBinding(UpDown.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("AGENTS_AVAILABLE"), Mode = BindingMode.TwoWay });
            control.AgentsIdle.SetBinding(UpDown.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("AGENTS_IDLE"), Mode = BindingMode.TwoWay });
            control.AgentsUnavailable.SetBinding(UpDown.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("AGENTS_UNAVAILABLE"), Mode = BindingMode.TwoWay });
            
            control.AverageTimeToAbandon.SetBinding(TimeSpanEdit.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("AVERAGE_TIME_TO_ABANDON"), Mode = BindingMode.TwoWay });
            control.AverageTimeToAnswer.SetBinding(TimeSpanEdit.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("AVERAGE_TIME_TO_ANSWER"), Mode = BindingMode.TwoWay });
            control.CallLoad.SetBinding(UpDown.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("CALL_LOAD"), Mode = BindingMode.TwoWay });
            control.ExpectedWaitTime.SetBinding(TimeSpanEdit.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("EXPECTED_WAIT_TIME"), Mode = BindingMode.TwoWay });
            control.LongestWaitTime.SetBinding(TimeSpanEdit.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("LONGEST_WAIT_TIME"), Mode = BindingMode.TwoWay });
            control.NumberCallWaiting.SetBinding(UpDown.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("NUMBER_CALLS_WAITING"), Mode = BindingMode.TwoWay });
            // The two bool statistics go to CheckBox.IsChecked, and SERVICE_LEVEL goes to a
            // PercentTextBox rather than an UpDown.
            control.PathDND.SetBinding(CheckBox.IsCheckedProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("PATH_DND"), Mode = BindingMode.TwoWay });
            control.PathUnavailable.SetBinding(CheckBox.IsCheckedProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("PATH_UNAVAILABLE"), Mode = BindingMode.TwoWay });
            control.ServiceLevel.SetBinding(PercentTextBox.PercentValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("SERVICE_LEVEL"), Mode = BindingMode.TwoWay });
            control.LastUpdateQueueRecieved.SetBinding(TimeSpanEdit.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("LAST_QUEUE_UPDATE_RECEIVED"), Mode = BindingMode.TwoWay });
        }
    }
}
