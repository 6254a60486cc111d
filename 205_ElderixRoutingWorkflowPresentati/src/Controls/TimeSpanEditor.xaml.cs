/*
 * Edits a TimeSpan as hh:mm:ss text in a masked text box, with step buttons and mouse-wheel
 * stepping. Keystrokes are intercepted before they reach the box and applied through a
 * MaskedTextProvider, and the resulting text is parsed back into Value. Every Value change
 * rewrites the text, clamped to Minimum and Maximum. TextChanged is detached during that rewrite
 * so the two directions don't feed each other. The day part of Value is never shown, and text
 * edits keep whatever days Value already had.
 */
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Activities.Presentation.Model;
using System;
using System.ComponentModel;
using System.Globalization;
namespace Elderix.Routing.Workflow.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for TimeSpanEditor.xaml
    /// </summary>
    public partial class TimeSpanEditor : UserControl
    {
        public static DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(TimeSpan), typeof(TimeSpanEditor),
            new PropertyMetadata(TimeSpan.Zero, OnValueChanged));

        public static DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(TimeSpan), typeof(TimeSpanEditor),
            new PropertyMetadata(TimeSpan.Zero, OnMinChanged));

        /// <summary>
        /// Defaults of zero and TimeSpan.MaxValue leave the value effectively unbounded above until
        /// Maximum is set.
        /// </summary>
        public static DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(TimeSpan), typeof(TimeSpanEditor),
            new PropertyMetadata(TimeSpan.MaxValue, OnMaxChanged));

        public TimeSpan Value { get { return (TimeSpan)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public TimeSpan Minimum { get { return (TimeSpan)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public TimeSpan Maximum { get { return (TimeSpan)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }

        private MaskedTextProvider mProvider;
        public TimeSpanEditor()
        {
            InitializeComponent();
            mProvider = GetProvider();
            this.TextEntry.PreviewTextInput += new TextCompositionEventHandler(TextEntry_PreviewTextInput);
            this.TextEntry.TextChanged += new TextChangedEventHandler(TextEntry_TextChanged);
        }

        void TextEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            TimeSpan result = TimeSpan.Zero;
            if(TimeSpan.TryParse(TextEntry.Text, out result) == true)
            {
                // Days are re-added because the text holds only hours to seconds; for example
                // Value 2.05:00:00 with text "01:30:00" becomes 2.01:30:00.
                this.Value = result.Add(TimeSpan.FromDays(this.Value.Days));
            }
        }

        void TextEntry_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled stops the text box from inserting it itself, so every
            // typed character goes through the mask instead.
            e.Handled = true;
            ReplaceText(e.Text, this.TextEntry.SelectionStart, this.TextEntry.SelectionLength);
        }

        private static MaskedTextProvider GetProvider()
        {
            var result = new MaskedTextProvider("00:00:00", CultureInfo.CurrentCulture);
            // Using '0' as the prompt makes unfilled positions read as zeros, so the text stays
            // parseable as a time.
            result.PromptChar = '0';
            result.IncludePrompt = true;
            result.IsPassword = false;
            return result;
        }

        private void ReplaceText(string text, int selectionStart, int selectionLength)
        {
            int start = selectionStart;
            // With no selection end falls below start, so insertion is used; e.g. start 3 and
            // length 2 replace positions 3 to 4.
            int end = selectionStart + selectionLength - 1;
            int position;
            MaskedTextResultHint hint;

            // The provider is reloaded from the box each time, because Value changes rewrite the
            // text without going through it.
            mProvider.Set(this.TextEntry.Text);

            if (end >= start)
            {                
                mProvider.Replace(text, start, end, out position, out hint);
            }
            else
            {
                mProvider.InsertAt(text, start, out position, out hint);
            }

            // Any other hint means the mask rejected the input, and since the keystroke was
            // already marked handled it is simply dropped.
            if (hint == MaskedTextResultHint.Success ||
                hint == MaskedTextResultHint.CharacterEscaped ||
                hint == MaskedTextResultHint.NoEffect ||
                hint == MaskedTextResultHint.SideEffect)
            {
              
                // Prompts and literals are included so the box always shows the full "00:00:00"
                // shape, which also fires TextChanged and updates Value.
                this.TextEntry.Text = mProvider.ToString(false, true, true, 0, mProvider.Length);
                this.TextEntry.SelectionStart = position + text.Length;
                this.TextEntry.SelectionLength = 0;
            }
        }

        private void OnInc(object sender, RoutedEventArgs e)
        {
            // Steps by one second and stops once the bound is reached.
            if (Value < Maximum)
                Value = Value.Add(TimeSpan.FromSeconds(1));
        }
        private void OnDec(object sender, RoutedEventArgs e)
        {
            if (Value > Minimum)
                Value = Value.Subtract(TimeSpan.FromSeconds(1));
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A standard wheel notch of 120 gives a step of 2, while smaller deltas below 60 round
            // to no change at all.
            int delta = e.Delta / 60;
            int selStart = TextEntry.SelectionStart;

            TimeSpan ts = TimeSpan.Zero;

            // The caret position picks the field: 0 to 1 is hours, up to 4 is minutes, and
            // anything further right is seconds.
            if (selStart <= 1)
                ts = TimeSpan.FromHours(delta);
            else if (selStart <= 4)
                ts = TimeSpan.FromMinutes(delta);
            else
                ts = TimeSpan.FromSeconds(delta);

            Value = Value.Add(ts);
        }

        #region Events

        private static void OnValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var editor = sender as TimeSpanEditor;

            editor.TextEntry.TextChanged -= editor.TextEntry_TextChanged;
            var newVal = (TimeSpan)args.NewValue;

            // Clamping applies only when the bounds form a valid range; newVal is a local copy, so
            // only the displayed text is clamped.
            if (editor.Minimum < editor.Maximum)
            {
                if (newVal < editor.Minimum)
                    newVal = editor.Minimum;
                else if (newVal > editor.Maximum)
                    newVal = editor.Maximum;
            }

            var pos = editor.TextEntry.SelectionStart;
            var sel = editor.TextEntry.SelectionLength;

            // Hours rather than TotalHours are shown, so a whole day wraps back to 00 in the text.
            editor.TextEntry.Text = string.Format("{0:00}:{1:00}:{2:00}", newVal.Hours, newVal.Minutes, newVal.Seconds);

            // The caret and selection are restored so that stepping or wheel scrolling doesn't
            // move the user's place in the text.
            editor.TextEntry.Select(pos, sel);
            editor.TextEntry.TextChanged += editor.TextEntry_TextChanged;
        }

        /// <summary>
        /// Rerunning the Value handler forces a redraw so the shown text is re-clamped to the new bound.
        /// </summary>
        private static void OnMinChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var editor = sender as TimeSpanEditor;
            OnValueChanged(editor, new DependencyPropertyChangedEventArgs(ValueProperty, editor.Value, editor.Value));
        }

        /// <summary>
        /// The same redraw as for Minimum, here applied when the upper bound changes.
        /// </summary>
        private static void OnMaxChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var editor = sender as TimeSpanEditor;
            OnValueChanged(editor, new DependencyPropertyChangedEventArgs(ValueProperty, editor.Value, editor.Value));
        }

        #endregion
    }
}
