/*
 * Edits a license key split across six text boxes. The License property joins the box values with
 * "-", and setting License splits a dashed string back into the boxes. Each box's PreviewKeyDown
 * and PreviewKeyUp handler passes that box and its neighbours (null at either end) to the shared
 * OnKeyDown and OnKeyUp. OnKeyDown handles moving between boxes and stops typing into a box that
 * already holds five characters. OnKeyUp moves focus forward once a box fills. A paste into any
 * box is cancelled and its text is routed through the License setter instead. Every box property
 * setter raises PropertyChanged, so bound boxes refresh.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    ///     Interaction logic for LicenseKeyControl.xaml
    /// </summary>
    public partial class LicenseKeyControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start as null. string.Join treats null as empty, so a new control's
        /// License reads "-----", which the License setter treats as "clear all".
        /// </summary>
        private string mLicenseBox1Value;
        private string mLicenseBox2Value;
        private string mLicenseBox3Value;
        private string mLicenseBox4Value;
        private string mLicenseBox5Value;
        private string mLicenseBox6Value;

        /// <summary>
        /// Each setter raises PropertyChanged through CallerMemberName, so the notified name is the
        /// property's own name.
        /// </summary>
        public string LicenseBox1Value
        {
            get => mLicenseBox1Value;
            set
            {
                mLicenseBox1Value = value;
                OnPropertyChanged();
            }
        }

        public string LicenseBox2Value
        {
            get => mLicenseBox2Value;
            set
            {
                mLicenseBox2Value = value;
                OnPropertyChanged();
            }
        }

        public string LicenseBox3Value
        {
            get => mLicenseBox3Value;
            set
            {
                mLicenseBox3Value = value;
                OnPropertyChanged();
            }
        }

        public string LicenseBox4Value
        {
            get => mLicenseBox4Value;
            set
            {
                mLicenseBox4Value = value;
                OnPropertyChanged();
            }
        }

        public string LicenseBox5Value
        {
            get => mLicenseBox5Value;
            set
            {
                mLicenseBox5Value = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only the last box trims trailing spaces. For example, "A  " is stored as "A".
        /// </summary>
        public string LicenseBox6Value
        {
            get => mLicenseBox6Value;
            set
            {
                mLicenseBox6Value = value.TrimEnd(' ');
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new array is built on every read, so changing its elements does not change the boxes.
        /// </summary>
        public string[] LicenseBoxValues =>
            new[]
            {
                LicenseBox1Value,
                LicenseBox2Value,
                LicenseBox3Value,
                LicenseBox4Value,
                LicenseBox5Value,
                LicenseBox6Value
            };

        public string License
        {
            // For example, boxes "ABCDE", "FGHIJ", "KLMNO", "PQRST", "UVWXY" and "Z" give
            // "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-Z".
            get => string.Join("-",
                LicenseBox1Value,
                LicenseBox2Value,
                LicenseBox3Value,
                LicenseBox4Value,
                LicenseBox5Value,
                LicenseBox6Value);
            set
            {
                // Null, empty, or the getter's own output for six empty boxes clears every box.
                // This lets an empty License read back in without leaving stale values.
                if (string.IsNullOrEmpty(value) || value == "-----")
                {
                    LicenseBox1Value = string.Empty;
                    LicenseBox2Value = string.Empty;
                    LicenseBox3Value = string.Empty;
                    LicenseBox4Value = string.Empty;
                    LicenseBox5Value = string.Empty;
                    LicenseBox6Value = string.Empty;
                    return;
                }

                var licenseParts = value.Split('-');

                // Only a string with exactly six dash-separated parts is applied, and part lengths
                // are not checked here. Any other count, such as "AAAAA-BBBBB" with two parts,
                // leaves all boxes unchanged.
                if (licenseParts.Count() == 6)
                {
                    LicenseBox1Value = licenseParts[0];
                    LicenseBox2Value = licenseParts[1];
                    LicenseBox3Value = licenseParts[2];
                    LicenseBox4Value = licenseParts[3];
                    LicenseBox5Value = licenseParts[4];
                    // The last box keeps only the first character of the sixth part. For example,
                    // "...-XYZ" stores "X", and an empty sixth part stores an empty string.
                    LicenseBox6Value = licenseParts[5].Length > 0 ? licenseParts[5][0].ToString() : string.Empty;
                }
            }
        }

        /// <summary>
        /// These keys do not count as typing a character. OnKeyUp will not advance after them, and
        /// OnKeyDown's default branch will not block them in a full box. Shift, Delete, Back, Left,
        /// Right and Tab have their own cases in OnKeyDown, so only Ctrl and Insert reach that
        /// branch.
        /// </summary>
        private readonly Key[] mIgnoreKeys = new[]
        {
            Key.LeftShift,
            Key.RightShift,
            Key.Delete,
            Key.Back,
            Key.Left,
            Key.Right,
            Key.LeftCtrl,
            Key.RightCtrl,
            Key.Insert,
            Key.Tab
        };

        public LicenseKeyControl()
        {
            InitializeComponent();

            // Each box gets the paste handler, so pasting into any one of them fills all six. This
            // has to come after InitializeComponent, which creates the boxes.
            DataObject.AddPastingHandler(LicenseBox1, PasteHandler);
            DataObject.AddPastingHandler(LicenseBox2, PasteHandler);
            DataObject.AddPastingHandler(LicenseBox3, PasteHandler);
            DataObject.AddPastingHandler(LicenseBox4, PasteHandler);
            DataObject.AddPastingHandler(LicenseBox5, PasteHandler);
            DataObject.AddPastingHandler(LicenseBox6, PasteHandler);
        }

        /// <summary>
        /// The KeyUp handlers pass each box and the box after it. Box 6 passes null, so it never
        /// advances.
        /// </summary>
        private void LicenseBox1PreviewKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(LicenseBox1, LicenseBox2, e.Key);
        }

        private void LicenseBox2PreviewKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(LicenseBox2, LicenseBox3, e.Key);
        }

        private void LicenseBox3PreviewKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(LicenseBox3, LicenseBox4, e.Key);
        }

        private void LicenseBox4PreviewKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(LicenseBox4, LicenseBox5, e.Key);
        }

        private void LicenseBox5PreviewKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(LicenseBox5, LicenseBox6, e.Key);
        }

        private void LicenseBox6PreviewKeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(LicenseBox6, null, e.Key);
        }

        /// <summary>
        /// The KeyDown handlers pass each box with its previous and next box, with null at the
        /// ends. Setting Handled to true keeps the key from reaching the box.
        /// </summary>
        private void LicenseBox6PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = OnKeyDown(LicenseBox6, LicenseBox5, null, e.Key);
        }

        private void LicenseBox5PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = OnKeyDown(LicenseBox5, LicenseBox4, LicenseBox6, e.Key);
        }

        private void LicenseBox4PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = OnKeyDown(LicenseBox4, LicenseBox3, LicenseBox5, e.Key);
        }

        private void LicenseBox3PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = OnKeyDown(LicenseBox3, LicenseBox2, LicenseBox4, e.Key);
        }

        private void LicenseBox2PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = OnKeyDown(LicenseBox2, LicenseBox1, LicenseBox3, e.Key);
        }

        private void LicenseBox1PreviewKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = OnKeyDown(LicenseBox1, null, LicenseBox2, e.Key);
        }

        /// <summary>
        /// Advances only when the box holds five characters, nothing is selected, the caret is
        /// after the fifth character, and a next box exists. For example, typing the fifth
        /// character into box 2 focuses box 3 and selects all of its text, so the next keystroke
        /// replaces it.
        /// </summary>
        private void OnKeyUp(TextBox control, TextBox nextControl, Key key)
        {
            if (!mIgnoreKeys.Contains(key) && control.Text.Length == 5 &&
                string.IsNullOrEmpty(control.SelectedText) &&
                control.SelectionStart == 5 && nextControl != null)
            {
                nextControl.Focus();
                nextControl.SelectAll();
            }
        }

        /// <summary>
        /// Returns true when the key should be swallowed. Cases that only move focus leave it
        /// false.
        /// </summary>
        private bool OnKeyDown(TextBox control, TextBox previousControl, TextBox nextControl, Key key)
        {
            var eventResult = false;

            switch (key)
            {
                // Home always jumps to the first box, and End to the last box with the caret
                // placed after its first character. Neither marks the key handled.
                case Key.Home:
                    LicenseBox1.Focus();
                    break;

                case Key.End:
                    LicenseBox6.Focus();
                    LicenseBox6.SelectionStart = 1;
                    break;

                case Key.Left:
                    // Left at the start of a box moves to the end of the previous box. It is
                    // marked handled so the caret does not also move inside the newly focused box.
                    if (control.SelectionStart == 0 && previousControl !=null)
                    {
                        previousControl.CaretIndex = previousControl.Text.Length;
                        previousControl.Focus();
                        eventResult = true;
                    }

                    break;

                case Key.Right:
                    // Right at position 5, or at the end of shorter text, moves to the start of
                    // the next box.
                    if ((control.SelectionStart == 5 || control.SelectionStart == control.Text.Length) && nextControl != null)
                    {
                        nextControl.CaretIndex = 0;
                        nextControl.Focus();
                        eventResult = true;
                    }
                    break;

                // Backspace in an empty box moves focus back, and Delete in an empty box moves
                // focus forward to the next box's start. Neither is marked handled.
                case Key.Back:
                    if (control.Text.Length == 0 && previousControl != null)
                    {
                        previousControl.Focus();
                    }
                    break;

                case Key.Delete:
                    if (control.Text.Length == 0 && nextControl != null)
                    {
                        nextControl.Focus();
                        nextControl.CaretIndex = 0;
                    }
                    break;

                // Shift+Tab and Tab move one box back or forward and are swallowed. At the first
                // box (for Shift+Tab) or the last box (for Tab), the neighbour is null, so the key
                // stays unhandled and normal focus navigation leaves the control.
                case Key.Tab:
                    if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) && previousControl != null)
                    {
                        previousControl.CaretIndex = previousControl.Text.Length;
                        previousControl.Focus();
                        eventResult = true;
                    }
                    else if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) && nextControl!= null)
                    {
                        nextControl.Focus();
                        eventResult = true;
                    }
                    break;

                // A Shift key pressed on its own is swallowed.
                case Key.LeftShift:
                case Key.RightShift:
                    eventResult = true;
                    break;
                default:
                    // A full box with the caret at its end hands focus to the next box and selects
                    // that box's text, leaving the key unhandled. Otherwise, a full box with no
                    // selection swallows the key so a sixth character cannot be typed. With a
                    // selection, the key is allowed, so typing replaces the selected text.
                    if (!mIgnoreKeys.Contains(key) && control.Text.Length == 5)
                    {
                        if (control.SelectionStart == 5 && nextControl != null)
                        {
                            nextControl.Focus();
                            nextControl.SelectAll();
                        }
                        else if (string.IsNullOrEmpty(control.SelectedText))
                        {
                            eventResult = true;
                        }
                    }

                    break;
            }

            return eventResult;
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when this is called from a setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the pasted string and removes control characters such as line breaks, then
        /// upper-cases it and assigns it to License. For example,
        /// "abcde-fghij-klmno-pqrst-uvwxy-z\r\n" becomes "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-Z", which
        /// fills all six boxes. The paste is cancelled even when License ignores text that does not
        /// have six parts, so nothing is inserted into the single box.
        /// </summary>
        private void PasteHandler(object sender, DataObjectPastingEventArgs dataObjectPastingEventArgs)
        {
            try
            {
                if (dataObjectPastingEventArgs.DataObject.GetDataPresent(typeof(string)))
                {
                    var text = dataObjectPastingEventArgs.DataObject.GetData(typeof(string)) as string;
                    if (!string.IsNullOrEmpty(text))
                    {
                        License = new string(text.ToCharArray().Where(@char => !char.IsControl(@char)).ToArray())
                            .ToUpper();

                        dataObjectPastingEventArgs.CancelCommand();

                        LicenseBox6.Focus();
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception is logged and not rethrown.
                Logger.Log(Level.Error, "Exception caught while attempting to paste code: {0}", ex);
            }
        }
    }
}
