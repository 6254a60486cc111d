/*
 * Works out whether the text of a TextBlock or TextBox is wider than a limiting element, and
 * publishes the answer as the attached IsTextTrimmed flag on that element. Setting TextBinding
 * copies the string into the element. A change to the text, the element's size or the limiting
 * element triggers Update, which measures the text with FormattedText using the element's own font
 * settings. While the limiting element's arrange pass is not valid, the previous flag is kept
 * until a later update.
 */
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.Windows.Threading;

namespace Ignite.Extensibility.Behaviours
{
    public class TextTrimmedBehavior : SelfReferencingBehaviour<FrameworkElement>
    {
        /// <summary>
        /// Attached, so that styles or triggers on the element itself can read the result; it stays
        /// false until the first update that can measure.
        /// </summary>
        public static readonly DependencyProperty IsTextTrimmedProperty =
            DependencyProperty.RegisterAttached(
                "IsTextTrimmed",
                typeof(bool),
                typeof(TextTrimmedBehavior),
                new PropertyMetadata(false));

        public static bool GetIsTextTrimmed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsTextTrimmedProperty);
        }

        public static void SetIsTextTrimmed(DependencyObject obj, bool value)
        {
            obj.SetValue(IsTextTrimmedProperty, value);
        }

        public FrameworkElement LimitingElement
        {
            get { return (FrameworkElement)GetValue(LimitingElementProperty); }
            set { SetValue(LimitingElementProperty, value); }
        }

        /// <summary>
        /// The ActualWidth of this element is the space the text must fit into; Update uses the
        /// associated element whenever this is null.
        /// </summary>
        public static readonly DependencyProperty LimitingElementProperty =
           DependencyProperty.Register("LimitingElement", typeof(FrameworkElement),
           typeof(TextTrimmedBehavior), new PropertyMetadata(null, OnLimitingElementChanged));

        /// <summary>
        /// A new limiting element recomputes the flag right away; Update returns early if nothing
        /// is attached yet.
        /// </summary>
        public static void OnLimitingElementChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if(!(obj is TextTrimmedBehavior behavior))
            {
                return;
            }

            behavior.Update();
        }

        public string TextBinding
        {
            get { return (string)GetValue(TextBindingProperty); }
            set { SetValue(TextBindingProperty, value); }
        }

        /// <summary>
        /// The empty default is never pushed into the element, because OnAttached copies the text
        /// only when a local value was set.
        /// </summary>
        public static readonly DependencyProperty TextBindingProperty =
           DependencyProperty.Register("TextBinding", typeof(string),
           typeof(TextTrimmedBehavior), new PropertyMetadata("", OnTextChanged));

        private static void OnTextChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if(!(obj is TextTrimmedBehavior behavior))
            {
                return;
            }

            behavior.OnTextChanged((string)args.NewValue);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // Assigning here raises OnLimitingElementChanged, which itself calls Update.
            if(LimitingElement == null)
            {
                LimitingElement = AssociatedObject;
            }

            AssociatedObject.SizeChanged += OnSizeChanged;

            // Without this check, the empty default would overwrite text the element already
            // shows.
            if (ReadLocalValue(TextBindingProperty) != DependencyProperty.UnsetValue)
            {
                OnTextChanged(TextBinding);
            }

            Update();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SizeChanged -= OnSizeChanged;
            
            base.OnDetaching();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Update();
        }

        private void OnTextChanged(string newText)
        {
            var textElement = GetTextElement(AssociatedObject);

            if (textElement == null)
            {
                return;
            }

            // Skipping equal text avoids a redundant Update.
            if(textElement.Text == newText)
            {
                return;
            }

            textElement.Text = newText;

            Update();
        }

        /// <summary>
        /// Returned as dynamic so callers can read Text and the font properties, which TextBlock
        /// and TextBox each declare separately; any other element type yields null, and
        /// CalculateIsTextTrimmed then reports false.
        /// </summary>
        private static dynamic GetTextElement(FrameworkElement element)
        {
            if (element is TextBlock)
            {
                return element as TextBlock;
            }
            else if (element is TextBox)
            {
                return element as TextBox;
            }

            return null;
        }

        private static bool CalculateIsTextTrimmed(FrameworkElement element, FrameworkElement limitingElement )
        {
            if(!limitingElement.IsArrangeValid)
            {
                // We cannot calculate the trimming at this point because 
                // the limiting element hasn't been arranged yet (size & 
                // position out of date). Just copy the existing value.
                return GetIsTextTrimmed(element);
            }

            var textElement = GetTextElement(element);

            if (textElement == null)
            {
                return false;
            }

            var typeface = new Typeface(textElement.FontFamily, textElement.FontStyle, textElement.FontWeight, textElement.FontStretch);
            var formattedText = new FormattedText(
                textElement.Text,
                System.Threading.Thread.CurrentThread.CurrentCulture,
                element.FlowDirection,
                typeface,
                textElement.FontSize, textElement.Foreground);

            // Example: text 180 wide against a limiting ActualWidth of 150 gives true; text
            // exactly 150 wide gives false.
            return formattedText.Width > limitingElement.ActualWidth;
        }

        private void Update()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            SetIsTextTrimmed(AssociatedObject, CalculateIsTextTrimmed(AssociatedObject, LimitingElement ?? AssociatedObject));
        }
    }
}
