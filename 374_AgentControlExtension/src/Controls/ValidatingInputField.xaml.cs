/*
 * A labelled input field that shows its FieldLabel as placeholder text inside either a TextBox or
 * a PasswordBox, and sets HasError when the unfocused value is empty or equals the label. When the
 * DataContext changes, text mode gets a two-way binding to the property named by PropertyName,
 * with a converter that keeps the label from being written back. Password mode instead reads and
 * writes that property by reflection and listens to PasswordChanged. Focus events clear the label
 * on entry and restore it on exit, and DataContext notifications refresh the field only while it
 * is unfocused. IsPassword must be set before the DataContext, because the mode is chosen in
 * OnDataContextChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace AgentControlExtension.Controls
{
    /// <summary>
    /// Interaction logic for ValidatingInputField.xaml
    /// </summary>
    public partial class ValidatingInputField : INotifyPropertyChanged
    {
        #region Dependency Properties
        /// <summary>
        /// Used both as a binding path and as a reflection lookup name, so it must name a public
        /// property on the DataContext.
        /// </summary>
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(ValidatingInputField),
            new PropertyMetadata(null, OnPropertyNameChanged));

        public string PropertyName
        {
            get { return (string) GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        private static void OnPropertyNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The text shown in an empty field, and the value that input is compared against
        /// case-insensitively to decide whether the field still holds the placeholder.
        /// </summary>
        public static readonly DependencyProperty FieldLabelProperty =
            DependencyProperty.Register("FieldLabel", typeof(string), typeof(ValidatingInputField),
            new PropertyMetadata(""));

        public string FieldLabel
        {
            get { return (string)GetValue(FieldLabelProperty); }
            set { SetValue(FieldLabelProperty, value); }
        }
        #endregion Dependency Properties

        private Brush _darkTextBrush, _mediumTextBrush;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Whether the field has an error or not. This also triggers this specific instance showing the validation error.
        /// </summary>
        public bool HasError
        {
            get { return _hasError; }
            // Every set raises PropertyChanged, even when the value is unchanged.
            set
            {
                _hasError = value;
                OnPropertyChanged("HasError");
            }
        }
        private bool _hasError;


        /// <summary>
        /// Whether this field is a password field. Passwords have slightly different logic for their display.
        /// </summary>
        public bool IsPassword
        {
            get { return _isPassword; }
            // The text or password mode is only read when the DataContext changes, so toggling
            // this later does not rebind the field.
            set
            {
                _isPassword = value;
                OnPropertyChanged("IsPassword");
            }
        }
        private bool _isPassword;

        public Control InputElement
        {
            // Returns whichever of the two controls is active for the current mode; focus checks
            // and dispatcher access go through it.
            get { return (!IsPassword) ? PART_FieldInputBox : (Control) PART_FieldPasswordInputBox; }
        }

        public string InputElementValue
        {
            // Can return the label itself while the placeholder is showing, so callers compare it
            // with FieldMatchesLabel.
            get { return (!IsPassword) ? PART_FieldInputBox.Text : PART_FieldPasswordInputBox.Password; }
        }


        /// <summary>
        /// Constructor for an input field.
        /// </summary>
        public ValidatingInputField()
        {
            InitializeComponent();

            // FindResource throws if either key cannot be resolved from the control's resource
            // scope.
            _darkTextBrush = FindResource("ViewTextDarkBrush") as Brush;
            _mediumTextBrush = FindResource("ViewTextMediumBrush") as Brush;
            DataContextChanged += OnDataContextChanged;
            GotKeyboardFocus += OnGotKeyboardFocus;
            LostKeyboardFocus += OnLostKeyboardFocus;
        }

        /// <summary>
        /// Clears the placeholder on entry, passing allowEmpty true so the empty string is not
        /// turned back into the label; with label "IP Address", shown text "ip address " trims and
        /// lowercases to a match and is cleared.
        /// </summary>
        private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (FieldMatchesLabel(InputElementValue))
            {
                SetInputElementValue("", true);
            }
        }

        /// <summary>
        /// Puts the label back when the user leaves the field empty.
        /// </summary>
        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(InputElementValue))
            {
                SetInputElementValue(FieldLabel);
            }
        }

        /// <summary>
        /// Handle listening and updating itself when the DataContext object's properties change.
        /// Ex, when the DataContext property updates to "IPAddress", update that binding if this field is bound to that property.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // On every DataContext change the old context is unsubscribed and the new one subscribed.
            if (e.OldValue is INotifyPropertyChanged)
                ((INotifyPropertyChanged) e.OldValue).PropertyChanged -= OnDataContextPropertyChanged;
            // The old context was unsubscribed just above, so each context has at most one handler
            // from this control.
            if (DataContext is INotifyPropertyChanged)
                ((INotifyPropertyChanged) DataContext).PropertyChanged += OnDataContextPropertyChanged;
            if (IsPassword)
            {
                // Detaching before the null check prevents duplicate handlers across repeated
                // DataContext changes, and leaves none attached when the context becomes null.
                PART_FieldPasswordInputBox.PasswordChanged -= OnPasswordChanged;
                if (DataContext == null)
                    return;
                PART_FieldPasswordInputBox.PasswordChanged += OnPasswordChanged;

                // An unknown PropertyName makes GetProperty return null and this throws; a
                // non-string property fails the cast. A null or empty value becomes the label.
                // Setting Password raises PasswordChanged, which runs OnPasswordChanged.
                SetInputElementValue((string) DataContext.GetType().GetProperty(PropertyName).GetValue(DataContext));
                // Reuses the restore-label logic; the handler does not read its arguments, so null
                // is passed.
                OnLostKeyboardFocus(PART_FieldPasswordInputBox, null);
            }
            else
            {
                // Bind the text box to the named property of the DataContext.
                Binding binding = new Binding
                {
                    Source = DataContext,
                    Path = new PropertyPath(PropertyName),
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    Converter = new LabelGuardConverter(this)
                };
                // Typing updates the source on every keystroke; the converter's ConvertBack
                // discards text equal to the label.
                BindingOperations.SetBinding(PART_FieldInputBox, TextBox.TextProperty, binding);

                // Removing and then adding keeps exactly one value-changed handler, however many
                // times the DataContext changes.
                DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof (TextBox)).RemoveValueChanged(PART_FieldInputBox, OnInputFieldChanged);
                DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof (TextBox)).AddValueChanged(PART_FieldInputBox, OnInputFieldChanged);

                // Shows the label when the bound value arrived empty.
                OnLostKeyboardFocus(PART_FieldInputBox, null);
            }            
        }

        private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Deferred to the control's dispatcher, so notifications raised on other threads can
            // touch the controls; the focus check runs when the callback executes, not when the
            // event fired.
            InputElement.Dispatcher.BeginInvoke((Action) (() =>
            {
                // Skips the refresh while the user is typing, so the source does not overwrite
                // their edit.
                if (!InputElement.IsKeyboardFocused)
                {
                    var effectiveProp = PropertyName;
                    // Removes every "Property" substring, so PropertyName "IPAddressProperty"
                    // matches a notification for "IPAddress"; the reflection read below still uses
                    // the full PropertyName.
                    effectiveProp = effectiveProp.Replace("Property", "");
                    if (e.PropertyName == effectiveProp)
                    {
                        SetInputElementValue((string) DataContext.GetType().GetProperty(PropertyName).GetValue(DataContext));
                    }

                }
            }));
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // A label shown as a placeholder is not written back to the source.
            if (String.IsNullOrEmpty(InputElementValue) || !FieldMatchesLabel(InputElementValue))
                DataContext.GetType().GetProperty(PropertyName).SetValue(DataContext, InputElementValue);
            // Recomputed on every password change, including changes made programmatically by
            // SetInputElementValue.
            UpdateInputFieldValue();
        }

        private void OnPropertyChanged(String name)
        {
            // Copying the delegate first keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private void OnInputFieldChanged(object sender, EventArgs e)
        {
            UpdateInputFieldValue();
        }

        /// <summary>
        /// Errors are suppressed while the field is focused, so the field is only marked once the
        /// user leaves it.
        /// </summary>
        private void UpdateInputFieldValue()
        {
            var inputText = InputElementValue;

            if (InputElement.IsKeyboardFocused)
            {
                HasError = false;
                return;
            }

            // Example: label "Name", unfocused value "name" gives HasError true; value "Bob" gives
            // false; an empty value gives true.
            HasError = String.IsNullOrEmpty(inputText) || FieldMatchesLabel(inputText);
        }

        /// <summary>
        /// Lowercases with the current culture and trims only the input, not the label; a null
        /// value or a null FieldLabel throws.
        /// </summary>
        private bool FieldMatchesLabel(string fieldValue)
        {
            return fieldValue.ToLower().Trim() == FieldLabel.ToLower();
        }

        private void SetInputElementValue(string value)
        {
            SetInputElementValue(value, false);
        }

        /// <summary>
        /// Empty input is replaced by the label unless allowEmpty is true, which only the
        /// focus-gain path passes.
        /// </summary>
        private void SetInputElementValue(string value, bool allowEmpty)
        {
            if (String.IsNullOrEmpty(value) && !allowEmpty)
                value = FieldLabel;

            if (IsPassword)
                PART_FieldPasswordInputBox.Password = value;
            else
                PART_FieldInputBox.Text = value;
        }

        /// <summary>
        /// Passes values through to the control unchanged; on the way back, the label text becomes
        /// Binding.DoNothing, so the source keeps its previous value. Empty text still goes
        /// through, so clearing the field clears the source.
        /// </summary>
        private class LabelGuardConverter : IValueConverter
        {
            private readonly ValidatingInputField _owner;

            public LabelGuardConverter(ValidatingInputField owner)
            {
                _owner = owner;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var text = value as string;
                return !String.IsNullOrEmpty(text) && _owner.FieldMatchesLabel(text) ? Binding.DoNothing : value;
            }
        }
    }
}
