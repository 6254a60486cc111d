/*
 * Lets a set of radio buttons be read and set as one object value. The constructor stores a tag on
 * each button, and Value maps between the checked button and its tag.
 */
using System;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    public class RadioGroup
    {
        private RadioButton[] buttons;

        public RadioGroup(RadioButton[] buttons, object[] tags)
        {
            this.buttons = buttons;
            // Tags are paired with buttons by index, so tags needs at least as many entries as
            // buttons.
            for (int i = 0; i < buttons.Length; ++i)
            {
                buttons[i].Tag = tags[i];
            }
        }

        public object Value
        {
            get
            {
                foreach (RadioButton button in buttons)
                {
                    if (button.Checked) return button.Tag;
                }
                // Null means no button is checked.
                return null;
            }
            set
            {
                foreach (RadioButton button in buttons)
                {
                    // Tags are compared with Equals, and an unmatched value throws instead of
                    // leaving the check state unchanged.
                    if (button.Tag.Equals(value))
                    {
                        button.Checked = true;
                        return;
                    }
                }
                throw new Exception("Cannot find radio button to check.");
            }
        }
    }
}
