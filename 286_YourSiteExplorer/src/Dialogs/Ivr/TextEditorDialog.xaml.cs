using System;
using System.Activities.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace YourSiteExplorer.Dialogs.Ivr
{
    /// <summary>
    /// Dialog providing an editor for the text prompt.
    /// </summary>
    public partial class TextEditorDialog : Window, IDisposable
    {
        public TextEditorDialog()
        {
            this.InitializeComponent();

            // The XAML binds to TextValue with no source, so the window is its own data context.
            // The two-way binding with PropertyChanged updates TextValue on every keystroke, not
            // only when the box loses focus.
            this.DataContext = this;
        }

        #region Property EditingContext Context

        /// <summary>
        /// Gets or sets the editing context.
        /// </summary>
        /// <value>The editing context.</value>
        public EditingContext Context
        {
            get { return this.GetValue(ContextProperty) as EditingContext; }
            set { this.SetValue(ContextProperty, value); }
        }

        public static DependencyProperty ContextProperty =
            DependencyProperty.Register("Context", typeof(EditingContext), typeof(TextEditorDialog), new PropertyMetadata(OnContextPropertyChanged));

        /// <summary>
        /// Called when [Context property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        #endregion

        #region Property string TextValue

        /// <summary>
        /// Gets or sets the text value.
        /// </summary>
        /// <value>The text value.</value>
        public string TextValue
        {
            // The value is null until it is set, because the string property registers no default.
            get { return this.GetValue(TextProperty) as string; }
            set { this.SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The binding path resolves through the registered name "TextValue", not through this
        /// field's name. The two names must stay in step with the XAML.
        /// </summary>
        public static DependencyProperty TextProperty =
            DependencyProperty.Register("TextValue", typeof(string), typeof(TextEditorDialog), new PropertyMetadata(OnTextPropertyChanged));

        /// <summary>
        /// Called when [Text property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnTextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the Ok control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void Ok_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true. It is only
            // valid when the window was opened with ShowDialog.
            this.DialogResult = true;
        }

        /// <summary>
        /// Handles the Click event of the Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Clearing TextValue also pushes null into the bound text box through the two-way
            // binding. This does not close the window.
            this.Context = null;
            this.TextValue = null;
        }
    }
}
