// Written from its callers, ShortcutKeyEditor (its drop-down) and ShortcutKeyViewer (the text of a
// value); the control stands nowhere else in the tree.
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Drop-down for picking a shortcut key: four modifier check boxes and a box that takes the key
    /// pressed in it. A key value holds the virtual key in the low 16 bits and the hotkey modifiers
    /// (as RegisterHotKey takes them) in the high 16 bits; 0 is no shortcut.
    /// </summary>
    internal class ShortcutKeySelectorCtrl : UserControl
    {
        private const int MOD_ALT = 0x10000;
        private const int MOD_CONTROL = 0x20000;
        private const int MOD_SHIFT = 0x40000;
        private const int MOD_WIN = 0x80000;

        private CheckBox chkCtrl;
        private CheckBox chkAlt;
        private CheckBox chkShift;
        private CheckBox chkWin;
        private TextBox txtKey;
        private Keys m_keyCode;

        public ShortcutKeySelectorCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given key value in the check boxes and the key box.
        /// </summary>
        public void SetKeyValue(int keyValue)
        {
            chkCtrl.Checked = (keyValue & MOD_CONTROL) != 0;
            chkAlt.Checked = (keyValue & MOD_ALT) != 0;
            chkShift.Checked = (keyValue & MOD_SHIFT) != 0;
            chkWin.Checked = (keyValue & MOD_WIN) != 0;
            m_keyCode = (Keys)(keyValue & 0xFFFF);
            txtKey.Text = m_keyCode == Keys.None ? string.Empty : m_keyCode.ToString();
        }

        /// <summary>
        /// Returns the key value chosen; 0 when no key is chosen, whatever the modifiers.
        /// </summary>
        public int GetKeyValue()
        {
            if (m_keyCode == Keys.None)
            {
                return 0;
            }
            int keyValue = (int)m_keyCode;
            if (chkCtrl.Checked) keyValue |= MOD_CONTROL;
            if (chkAlt.Checked) keyValue |= MOD_ALT;
            if (chkShift.Checked) keyValue |= MOD_SHIFT;
            if (chkWin.Checked) keyValue |= MOD_WIN;
            return keyValue;
        }

        /// <summary>
        /// Text of a key value, such as "Ctrl + Shift + F5"; the "none" label for 0.
        /// </summary>
        public static string setTextForValue(int keyValue)
        {
            if (keyValue == 0)
            {
                return MyResources.LabelNone;
            }
            List<string> parts = new List<string>();
            if ((keyValue & MOD_CONTROL) != 0) parts.Add(MyResources.LabelCtrlKey);
            if ((keyValue & MOD_ALT) != 0) parts.Add(MyResources.LabelAltKey);
            if ((keyValue & MOD_SHIFT) != 0) parts.Add(MyResources.LabelShiftKey);
            if ((keyValue & MOD_WIN) != 0) parts.Add(MyResources.LabelWinKey);
            parts.Add(((Keys)(keyValue & 0xFFFF)).ToString());
            return string.Join(" + ", parts.ToArray());
        }

        private void txtKey_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Every key, Tab and the arrows included, goes to the key box.
            e.IsInputKey = true;
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
            switch (e.KeyCode)
            {
                case Keys.ControlKey:
                case Keys.Menu:
                case Keys.ShiftKey:
                case Keys.LWin:
                case Keys.RWin:
                    // A modifier alone is no key: it only ticks its box.
                    break;
                default:
                    m_keyCode = e.KeyCode;
                    txtKey.Text = m_keyCode.ToString();
                    break;
            }
            if (e.Control) chkCtrl.Checked = true;
            if (e.Alt) chkAlt.Checked = true;
            if (e.Shift) chkShift.Checked = true;
        }

        private void InitializeComponent()
        {
            this.chkCtrl = new CheckBox();
            this.chkAlt = new CheckBox();
            this.chkShift = new CheckBox();
            this.chkWin = new CheckBox();
            this.txtKey = new TextBox();
            this.SuspendLayout();

            this.chkCtrl.Text = MyResources.LabelCtrlKey;
            this.chkCtrl.SetBounds(4, 4, 60, 20);
            this.chkAlt.Text = MyResources.LabelAltKey;
            this.chkAlt.SetBounds(68, 4, 60, 20);
            this.chkShift.Text = MyResources.LabelShiftKey;
            this.chkShift.SetBounds(4, 26, 60, 20);
            this.chkWin.Text = MyResources.LabelWinKey;
            this.chkWin.SetBounds(68, 26, 60, 20);
            this.txtKey.SetBounds(4, 50, 124, 20);
            this.txtKey.ShortcutsEnabled = false;
            this.txtKey.PreviewKeyDown += new PreviewKeyDownEventHandler(this.txtKey_PreviewKeyDown);
            this.txtKey.KeyDown += new KeyEventHandler(this.txtKey_KeyDown);

            this.Controls.AddRange(new Control[] { this.chkCtrl, this.chkAlt, this.chkShift, this.chkWin, this.txtKey });
            this.Size = new System.Drawing.Size(132, 74);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
