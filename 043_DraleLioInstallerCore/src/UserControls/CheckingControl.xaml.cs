/*
 * Shows the state of one check (Checking, Failure, Success or Warning) as a short text and a
 * tooltip, and callers can replace the text or tooltip of each state with their own string.
 * TestResult and the eight custom-string dependency properties each carry a changed callback. That
 * callback raises PropertyChanged for the computed TestResultText and/or TestResultTooltip. The
 * computed values are not stored anywhere, so these notifications are the only way bindings in the
 * XAML, which use the control itself as DataContext, learn that they must re-read them. Changing
 * TestResult raises both names, because the displayed text and tooltip both depend on it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    ///     Interaction logic for CheckingControl.xaml
    /// </summary>
    public partial class CheckingControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The four tooltip properties share UpdateTestResultTooltip. Setting any of them, even one
        /// for a state that is not currently shown, makes bindings re-read TestResultTooltip, and
        /// that re-read just returns the same string again.
        /// </summary>
        public static readonly DependencyProperty CustomCheckingTooltipProperty
            = DependencyProperty.Register("CustomCheckingTooltip", typeof(string), typeof(CheckingControl),
                new FrameworkPropertyMetadata(UpdateTestResultTooltip));

        public static readonly DependencyProperty CustomFailureTooltipProperty
            = DependencyProperty.Register("CustomFailureTooltip", typeof(string), typeof(CheckingControl),
                new FrameworkPropertyMetadata(UpdateTestResultTooltip));

        public static readonly DependencyProperty CustomWarningTooltipProperty
          = DependencyProperty.Register("CustomWarningTooltip", typeof(string), typeof(CheckingControl),
              new FrameworkPropertyMetadata(UpdateTestResultTooltip));
        public static readonly DependencyProperty CustomSuccessTooltipProperty
            = DependencyProperty.Register("CustomSuccessTooltip", typeof(string), typeof(CheckingControl),
                new FrameworkPropertyMetadata(UpdateTestResultTooltip));

        /// <summary>
        /// The four text properties share UpdateTestResultText, so changing any of them re-notifies
        /// TestResultText in the same way the tooltip properties do.
        /// </summary>
        public static readonly DependencyProperty CustomCheckingTextProperty
            = DependencyProperty.Register("CustomCheckingText", typeof(string), typeof(CheckingControl),
                new FrameworkPropertyMetadata(UpdateTestResultText));

        public static readonly DependencyProperty CustomFailureTextProperty
            = DependencyProperty.Register("CustomFailureText", typeof(string), typeof(CheckingControl),
                new FrameworkPropertyMetadata(UpdateTestResultText));

        public static readonly DependencyProperty CustomSuccessTextProperty
            = DependencyProperty.Register("CustomSuccessText", typeof(string), typeof(CheckingControl),
                new FrameworkPropertyMetadata(UpdateTestResultText));
        public static readonly DependencyProperty CustomWarningTextProperty
          = DependencyProperty.Register("CustomWarningText", typeof(string), typeof(CheckingControl),
              new FrameworkPropertyMetadata(UpdateTestResultText));

        /// <summary>
        /// Defaults to Checking, so a new control shows the Checking text and tooltip until a
        /// result is set. The lambda raises both notifications because both computed strings switch
        /// on this value.
        /// </summary>
        public static readonly DependencyProperty TestResultProperty
            = DependencyProperty.Register("TestResult", typeof(TestResult), typeof(CheckingControl),
                new FrameworkPropertyMetadata(TestResult.Checking, (d, e) => { UpdateTestResultText(d, e); UpdateTestResultTooltip(d, e); }));

        public string CustomCheckingTooltip
        {
            get => (string)GetValue(CustomCheckingTooltipProperty);
            set => SetValue(CustomCheckingTooltipProperty, value);
        }

        public string CustomFailureTooltip
        {
            get => (string)GetValue(CustomFailureTooltipProperty);
            set => SetValue(CustomFailureTooltipProperty, value);
        }
        public string CustomWarningTooltip
        {
            get => (string)GetValue(CustomWarningTooltipProperty);
            set => SetValue(CustomWarningTooltipProperty, value);
        }
        public string CustomSuccessTooltip
        {
            get => (string)GetValue(CustomSuccessTooltipProperty);
            set => SetValue(CustomSuccessTooltipProperty, value);
        }

        public string CustomCheckingText
        {
            get => (string)GetValue(CustomCheckingTextProperty);
            set => SetValue(CustomCheckingTextProperty, value);
        }

        public string CustomFailureText
        {
            get => (string)GetValue(CustomFailureTextProperty);
            set => SetValue(CustomFailureTextProperty, value);
        }

        public string CustomSuccessText
        {
            get => (string)GetValue(CustomSuccessTextProperty);
            set => SetValue(CustomSuccessTextProperty, value);
        }

        public string CustomWarningText
        {
            get => (string)GetValue(CustomWarningTextProperty);
            set => SetValue(CustomWarningTextProperty, value);
        }

        /// <summary>
        /// These are computed on every read and are not dependency properties, so WPF cannot see
        /// them change. The static callbacks above raise PropertyChanged for them instead.
        /// </summary>
        public string TestResultTooltip => GetCustomTestResultTooltip();
        public string TestResultText => GetCustomTestResultTextOrDefault();

        /// <summary>
        /// A null or empty custom string falls back to a built-in mark. For example, TestResult =
        /// Success with CustomSuccessText unset gives "✔", Failure gives "✘", Warning gives "!",
        /// and Checking gives the enum name "Checking".
        /// </summary>
        private string GetCustomTestResultTextOrDefault()
        {
            switch (TestResult)
            {
                case TestResult.Checking:
                    return string.IsNullOrEmpty(CustomCheckingText) ? TestResult.Checking.ToString() : CustomCheckingText;

                case TestResult.Failure:
                    return string.IsNullOrEmpty(CustomFailureText) ? "✘" : CustomFailureText;

                case TestResult.Success:
                    return string.IsNullOrEmpty(CustomSuccessText) ? "✔" : CustomSuccessText;

                case TestResult.Warning:
                    return string.IsNullOrEmpty(CustomWarningText) ? "!" : CustomWarningText;

                // Any TestResult value outside the four named members shows nothing.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the text, every tooltip falls back to the enum name of the current state. For
        /// example, Warning with no CustomWarningTooltip gives "Warning".
        /// </summary>
        private string GetCustomTestResultTooltip()
        {
            switch (TestResult)
            {
                case TestResult.Checking:
                    return string.IsNullOrEmpty(CustomCheckingTooltip)
                        ? TestResult.Checking.ToString()
                        : CustomCheckingTooltip;

                case TestResult.Failure:
                    return string.IsNullOrEmpty(CustomFailureTooltip)
                        ? TestResult.Failure.ToString()
                        : CustomFailureTooltip;

                case TestResult.Success:
                    return string.IsNullOrEmpty(CustomSuccessTooltip)
                        ? TestResult.Success.ToString()
                        : CustomSuccessTooltip;

                case TestResult.Warning:
                    return string.IsNullOrEmpty(CustomWarningTooltip)
                       ? TestResult.Warning.ToString()
                       : CustomWarningTooltip;

                default:
                    return string.Empty;
            }
        }

        public TestResult TestResult
        {
            get => (TestResult)GetValue(TestResultProperty);
            set => SetValue(TestResultProperty, value);
        }

        public CheckingControl()
        {
            InitializeComponent();
            // The DataContext is set on LayoutRoot, not on the control itself. The control's own
            // DataContext stays inherited from its parent, so bindings a user places on this
            // control's properties (such as TestResult) still resolve against the parent.
            // LayoutRoot exists only after InitializeComponent has run.
            LayoutRoot.DataContext = this;
        }

        /// <summary>
        /// Runs for the instance whose property changed and asks bindings to re-read
        /// TestResultText. The old and new values are not used.
        /// </summary>
        private static void UpdateTestResultText(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            (dependencyObject as CheckingControl).RaisePropertyChangedEvent(nameof(TestResultText));
        }

        private static void UpdateTestResultTooltip(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            (dependencyObject as CheckingControl).RaisePropertyChangedEvent(nameof(TestResultTooltip));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Lets other code in the assembly force bindings to re-read a property by name.
        /// </summary>
        internal void RaisePropertyChangedEvent(string propName)
        {
            OnPropertyChanged(propName);
        }

        private void OnPropertyChanged(string propName)
        {
            // With no subscribers this does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }
}
