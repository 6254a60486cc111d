/*
 * A drop-down editor for an integer shortcut key value that has no free typing. Before the popup
 * opens, the current KeyValue is pushed into a ShortcutKeySelectorCtrl. When the popup closes, its
 * value is read back into KeyValue. Each assignment to KeyValue re-renders the display text
 * through ShortcutKeySelectorCtrl.setTextForValue. From the keyboard, only Delete or Backspace
 * act, and they reset the value to 0.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Editor for editing Shortcut Key values
    /// </summary>
    internal class ShortcutKeyEditor : ComboDropDown
    {
        private const int MOD_ALT = 0x10000;
        private const int MOD_CONTROL = 0x20000;
        private const int MOD_SHIFT = 0x40000;
        private const int MOD_WIN = 0x80000;

        private ShortcutKeySelectorCtrl m_selectorCtrl;
        private int m_keyValue;

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public ShortcutKeyEditor() : base()
        {
            m_selectorCtrl = new ShortcutKeySelectorCtrl();
            this.PopupControl = m_selectorCtrl;
            // Shows the "none" label until a KeyValue is assigned.
            this.Text = MyResources.LabelNone;
        }

        /// <summary>
        /// Shortcut key value being edited.
        /// </summary>
        [DefaultValue(0)]
        public int KeyValue
        {
            get
            {
                return m_keyValue;
            }
            set
            {
                m_keyValue = value;
                setTextForValue();
            }
        }

        protected override void OnBeforePopup()
        {
            base.OnBeforePopup();
            // Syncs the selector with the current value so the popup opens on it.
            m_selectorCtrl.SetKeyValue(KeyValue);
        }

        protected override void OnPopupClosed(Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            base.OnPopupClosed(e);
            // Reads the selector's value back however the popup was closed.
            this.KeyValue = m_selectorCtrl.GetKeyValue();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Every key press is swallowed, so nothing can be typed into the text.
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                this.KeyValue = 0;
            }
        }

        private void setTextForValue()
        {
            this.Text = ShortcutKeySelectorCtrl.setTextForValue(m_keyValue);
        }
    }
}
