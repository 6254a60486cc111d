/*
 * Links a rich text box's selection to a bindable formatting model in both directions. Model holds
 * the chosen font family, size, colours and styles, plus the lists a toolbar can offer.
 * UpdateCurrentTextFormatting copies a text range's formatting into the model. CommandHandler
 * applies model values to a RichTextBox in one of two modes: one constructor reacts to every model
 * change for a fixed box; the other yields a command for one Property that acts on the box passed
 * as its parameter. The Change methods skip a selection whose value already matches the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.UI.Controls
{
    public static class TextFormatting
    {
        /// <summary>
        /// CommandHandler passes Property.ToString() as the name of the changed property. These
        /// names must therefore stay equal to the Model property names and to the switch cases they
        /// select.
        /// </summary>
        public enum Property
        {
            Unset,
            FontSize,
            FontFamily,
            Foreground,
            Background,
            IsBold,
            IsItalic,
            IsUnderline
        }

        /// <summary>
        /// Each setter raises PropertyChanged, even when the new value equals the old one.
        /// </summary>
        public class Model : DependencyObject, INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            Brush _background;
            Brush _foreground;
            string _fontFamily;
            string _fontSize;
            bool _isBold;
            bool _isItalic;
            bool _isUnderline;

            /// <summary>
            /// Holds text such as "12", which the shared FontSizeConverter turns into a size when
            /// it is applied.
            /// </summary>
            public string FontSize
            {
                get { return _fontSize; }
                set
                {
                    _fontSize = value;
                    OnPropertyChanged("FontSize");
                }
            }

            public string FontFamily
            {
                get { return _fontFamily; }
                set
                {
                    _fontFamily = value;
                    OnPropertyChanged("FontFamily");
                }
            }

            public Brush Foreground
            {
                get { return _foreground; }
                set
                {
                    _foreground = value;
                    OnPropertyChanged("Foreground");
                }
            }

            public Brush Background
            {
                get { return _background; }
                set
                {
                    _background = value;
                    OnPropertyChanged("Background");
                }
            }

            public bool IsBold
            {
                get { return _isBold; }
                set
                {
                    _isBold = value;
                    OnPropertyChanged("IsBold");
                }
            }

            public bool IsItalic
            {
                get { return _isItalic; }
                set
                {
                    _isItalic = value;
                    OnPropertyChanged("IsItalic");
                }
            }

            public bool IsUnderline
            {
                get { return _isUnderline; }
                set
                {
                    _isUnderline = value;
                    OnPropertyChanged("IsUnderline");
                }
            }

            /// <summary>
            /// Choice lists are filled once in the constructor; the model does not change their
            /// contents afterwards.
            /// </summary>
            public List<string> FontSizes { get; private set; }

            public List<string> FontFamilies { get; private set; }

            /// <summary>
            /// Builds FontFamilies from the installed families and drops those whose first typeface
            /// is a symbol font. A family whose glyph typeface cannot be obtained is kept.
            /// </summary>
            public Model()
            {
                FontFamilies = System.Windows.Media.Fonts.SystemFontFamilies
                                     .Where(f =>
                                            {
                                                GlyphTypeface gt;

                                                f.GetTypefaces().First()
                                                          .TryGetGlyphTypeface(out gt);

                                                if (gt != null &&
                                                    gt.Symbol)
                                                    return false;

                                                return true;
                                            })
                                     .Select(f => f.ToString()).ToList();

                // Fixed size choices from 8 to 72, stored as strings to match FontSize.
                FontSizes = new List<string>
                            {
                                "8",
                                "9",
                                "10",
                                "11",
                                "12",
                                "14",
                                "16",
                                "18",
                                "20",
                                "22",
                                "24",
                                "26",
                                "28",
                                "36",
                                "48",
                                "72"
                            };
            }

            /// <summary>
            /// Raises PropertyChanged with the given name when any handler is attached.
            /// </summary>
            void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            /// <summary>
            /// Reads the range's formatting into the model, and each assignment raises
            /// PropertyChanged. When the range is the selection of a box that a CommandHandler
            /// watches, the compare-before-apply checks in the Change methods can see the value as
            /// unchanged and leave the text alone.
            /// </summary>
            internal void UpdateCurrentTextFormatting(TextRange textRange)
            {
                try
                {
                    if (textRange == null) { return; }

                    // A range with mixed fonts returns DependencyProperty.UnsetValue, so this cast
                    // throws and the catch logs it before any property has changed.
                    FontFamily family = (FontFamily)textRange.GetPropertyValue(TextElement.FontFamilyProperty);
                    if (family == null)
                        return;

                    // Matches the family name without regard to case. A font that is not installed
                    // stops the update and leaves the model as it was.
                    var activeFamily = System.Windows.Media.Fonts.SystemFontFamilies.FirstOrDefault(sys => sys.ToString().ToLower() == family.ToString().ToLower());
                    if (activeFamily == null)
                        return;

                    FontFamily = activeFamily.ToString();
                    var fontSize = textRange.GetPropertyValue(TextElement.FontSizeProperty);
                    // A mixed size is not a double, so the previous FontSize is kept. A size of
                    // 12.0 becomes "12", formatted in the current culture.
                    if (fontSize is double)
                        FontSize = ((double)fontSize).ToString();
                    // A mixed colour fails this cast. The properties below then keep their old
                    // values, while those above are already updated.
                    Foreground = (Brush)textRange.GetPropertyValue(TextElement.ForegroundProperty);
                    Background = (Brush)textRange.GetPropertyValue(TextElement.BackgroundProperty);

                    // Only exactly Bold counts; SemiBold or Black read as not bold.
                    IsBold = (FontWeight)textRange.GetPropertyValue(TextElement.FontWeightProperty) ==
                             FontWeights.Bold;
                    IsItalic = (FontStyle)textRange.GetPropertyValue(TextElement.FontStyleProperty) ==
                               FontStyles.Italic;
                    // Any underline decoration counts, whichever collection instance holds it.
                    var decorations = (TextDecorationCollection)textRange.GetPropertyValue(Inline.TextDecorationsProperty);
                    IsUnderline = decorations != null &&
                                  decorations.Any(d => d.Location == TextDecorationLocation.Underline);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Error updating current text formatting: {0}", new object[] { e });
                }
            }
        }

        /// <summary>
        /// One converter shared by all handlers for parsing Model.FontSize.
        /// </summary>
        static FontSizeConverter _fontSizeConverter = new FontSizeConverter();

        /// <summary>
        /// Applies model values to a RichTextBox. Its two constructors give two separate modes, and
        /// only the command mode fills Execute and CanExecute.
        /// </summary>
        public class CommandHandler
        {
            public Model Model { get; private set; }

            public Property Property { get; private set; }

            public RichTextBox TargetRichTextBox { get; private set; }

            public Action<RichTextBox> Execute { get; private set; }

            public Func<RichTextBox, bool> CanExecute { get; private set; }

            /// <summary>
            /// Listener mode: every model change is applied to the target box. The sender is the
            /// Model, not a RichTextBox, so OnModelPropertyChanged falls back to TargetRichTextBox.
            /// </summary>
            public CommandHandler(Model model, RichTextBox target)
            {
                Model = model;
                TargetRichTextBox = target;

                if (Model != null)
                    Model.PropertyChanged += OnModelPropertyChanged;
            }

            /// <summary>
            /// Command mode: no target and no subscription; the command parameter supplies the box.
            /// </summary>
            public CommandHandler(Property property, Model model)
            {
                Model = model;

                Property = property;

                Execute = (rtb) => ExecuteTextFormattingCommand(rtb);
                CanExecute = (rtb) => CanExecuteTextFormattingCommand(rtb);
            }

            /// <summary>
            /// Returns null for a listener-mode handler, which has no Execute or CanExecute.
            /// </summary>
            public DelegateCommand<RichTextBox> Delegate()
            {
                if (this.Execute == null || this.CanExecute == null)
                {
                    return null;
                }

                return new DelegateCommand<RichTextBox>(Execute,
                                                        CanExecute);
            }

            /// <summary>
            /// Replays a change of this handler's Property as if the model had raised it. It uses
            /// the given box or, when that is null, TargetRichTextBox.
            /// </summary>
            void ExecuteTextFormattingCommand(RichTextBox rtb)
            {
                OnModelPropertyChanged(rtb ?? TargetRichTextBox,
                                       new PropertyChangedEventArgs(Property.ToString()));
            }

            /// <summary>
            /// Allowed only for a box that has a non-empty selection.
            /// </summary>
            bool CanExecuteTextFormattingCommand(RichTextBox rtb)
            {
                return rtb != null && !rtb.Selection.IsEmpty;
            }

            /// <summary>
            /// The sender is used when it is a RichTextBox, as in command mode. Otherwise
            /// TargetRichTextBox is used, and with neither nothing happens.
            /// </summary>
            void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                RichTextBox rtb = sender as RichTextBox;
                if (rtb == null) { rtb = TargetRichTextBox; }
                if (rtb == null) { return; }

                try
                {
                    // Only these four names do anything. IsBold, IsItalic, IsUnderline and any
                    // other name do nothing here.
                    switch (e.PropertyName)
                    {
                        case "FontSize":
                            ChangeFontSize(rtb);
                            break;

                        case "FontFamily":
                            ChangeFontFamily(rtb);
                            break;

                        case "Foreground":
                            ChangeForeground(rtb);
                            break;

                        case "Background":
                            ChangeBackground(rtb);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.ERROR, "Error on richtextbox property changed: {0}", new object[] { ex });
                }
            }

            void ChangeFontSize(RichTextBox rtb)
            {
                if (rtb == null) { return; }

                try
                {
                    // Throws, and the error is logged, when Model.FontSize is null or is not a
                    // size the converter can read.
                    double size = (double)_fontSizeConverter.ConvertFromString(Model.FontSize);

                    TextPointer start = rtb.Document.ContentStart;
                    TextPointer end = rtb.Document.ContentEnd;

                    // An offset of 2 or less means an empty document, such as one empty paragraph
                    // whose start and end count 1 each. In that case the box's own FontSize is
                    // set, since there is no text to select.
                    if (start.GetOffsetToPosition(end) <= 2)
                    {
                        rtb.FontSize = size;
                    }
                    else if (!rtb.Selection.IsEmpty)
                    {
                        var currentSelectionSize = rtb.Selection.GetPropertyValue(TextElement.FontSizeProperty);

                        // Skips a selection that already has this size. A mixed selection is not a
                        // double, so it is changed.
                        if (!(currentSelectionSize is double) || (double)currentSelectionSize != size)
                        {
                            rtb.Selection.ApplyPropertyValue(TextElement.FontSizeProperty, size);

                            // Returns keyboard focus to the box, for example after a toolbar
                            // control took it.
                            if (Keyboard.FocusedElement != rtb)
                            {
                                Keyboard.Focus(rtb);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Error changing font size: {0}", new object[] { e });
                }
            }

            /// <summary>
            /// Compares family names as strings and applies the model's name to a non-empty
            /// selection only.
            /// </summary>
            void ChangeFontFamily(RichTextBox rtb)
            {
                if (rtb == null) { return; }

                try
                {
                    // A caret with no selected text leaves the family unchanged.
                    if (!rtb.Selection.IsEmpty)
                    {

                        string currentSelectionFontFamily = rtb.Selection.GetPropertyValue(TextElement.FontFamilyProperty)?.ToString();

                        if (currentSelectionFontFamily != Model.FontFamily)
                        {
                            rtb.Selection.ApplyPropertyValue(RichTextBox.FontFamilyProperty, Model.FontFamily);

                            if (Keyboard.FocusedElement != rtb)
                            {
                                Keyboard.Focus(rtb);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Error changing font family: {0}", new object[] { e });
                }
            }

            /// <summary>
            /// Brushes are compared by reference, so only the same brush object counts as
            /// unchanged.
            /// </summary>
            void ChangeForeground(RichTextBox rtb)
            {
                if (rtb == null) { return; }

                try
                {
                    if (!rtb.Selection.IsEmpty)
                    {

                        var currentSelectionForeground = (Brush)rtb.Selection.GetPropertyValue(TextElement.ForegroundProperty);

                        if (currentSelectionForeground != Model.Foreground)
                        {
                            rtb.Selection.ApplyPropertyValue(TextElement.ForegroundProperty, Model.Foreground);

                            if (Keyboard.FocusedElement != rtb)
                            {
                                Keyboard.Focus(rtb);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Error changing foreground: {0}", new object[] { e });
                }
            }

            /// <summary>
            /// Works as ChangeForeground does, but on the background property.
            /// </summary>
            void ChangeBackground(RichTextBox rtb)
            {
                if (rtb == null) { return; }

                try
                {
                    if (!rtb.Selection.IsEmpty)
                    {

                        var currentSelectionBackground = (Brush)rtb.Selection.GetPropertyValue(TextElement.BackgroundProperty);

                        if (currentSelectionBackground != Model.Background)
                        {
                            rtb.Selection.ApplyPropertyValue(TextElement.BackgroundProperty, Model.Background);

                            if (Keyboard.FocusedElement != rtb)
                            {
                                Keyboard.Focus(rtb);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "Error changing background: {0}", new object[] { e });
                }
            }
        }
    }
}
