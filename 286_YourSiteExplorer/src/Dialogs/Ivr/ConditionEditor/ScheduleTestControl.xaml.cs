/*
 * Provides the WPF editor for a ScheduleConditionTest: assigning Parameters binds the date picker
 * and the time editor two-way to its Date and Time properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using Syncfusion.Windows.Shared;

namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    /// <summary>
    /// Interaction logic for ScheduleTestControl.xaml
    /// </summary>
    public partial class ScheduleTestControl : UserControl
    {
        /// <summary>
        /// The default instance is built once at type initialization, so its date and time are
        /// those of that moment. No bindings exist until Parameters is assigned.
        /// </summary>
        public static DependencyProperty ParametersProperty =
            DependencyProperty.Register("Parameters", typeof(ScheduleConditionTest), typeof(ScheduleTestControl), new PropertyMetadata(new ScheduleConditionTest(), new PropertyChangedCallback(OnParametersSet)));

        public ScheduleConditionTest Parameters
        {
            get { return (ScheduleConditionTest)GetValue(ParametersProperty); }
            set { SetValue(ParametersProperty, value); }
        }

        public ScheduleTestControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds against e.NewValue, replacing any earlier bindings on the two editors.
        /// </summary>
        private static void OnParametersSet(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ScheduleTestControl control = source as ScheduleTestControl;

            control.Date.SetBinding(DatePicker.SelectedDateProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("Date"), Mode = BindingMode.TwoWay });
            control.Time.SetBinding(TimeSpanEdit.ValueProperty, new Binding() { Source = e.NewValue, Path = new PropertyPath("Time"), Mode = BindingMode.TwoWay });
        }
    }

}
