using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Raised with the screen point and bounds of the control that asked for a window, so the
    /// window can open beside it (MiniPhoneView's conversation and contact windows).
    /// </summary>
    public class PointEventArgs : EventArgs
    {
        public PointEventArgs(Point coordinates, Rectangle bounds)
        {
            Coordinates = coordinates;
            Bounds = bounds;
        }

        public Point Coordinates { get; private set; }

        public Rectangle Bounds { get; private set; }
    }

    /// <summary>The soft key pressed, 0 to 2 from left to right (SoftPhoneConnector.PressSoftKey).</summary>
    public class SoftButtonPressedEventArgs : EventArgs
    {
        public SoftButtonPressedEventArgs(int buttonIndex)
        {
            ButtonIndex = buttonIndex;
        }

        public int ButtonIndex { get; private set; }
    }

    /// <summary>
    /// The softphone's line view: the phone's two display lines and its three soft keys, the
    /// panel that MiniPhoneView fills with line and function buttons, and the number entry with
    /// its dial, redial, cancel, message and contacts buttons (the display opens the conversation). It raises the
    /// requests and MiniPhoneView carries them out. Written from MiniPhoneView's calls.
    /// </summary>
    public class PhoneLinesView : UserControl
    {
        private const int cSoftKeys = 3;

        private readonly Label mDisplayLine0 = new Label { Dock = DockStyle.Top, AutoEllipsis = true, Height = 18 };
        private readonly Label mDisplayLine1 = new Label { Dock = DockStyle.Top, AutoEllipsis = true, Height = 18 };
        private readonly FlowLayoutPanel mSoftKeys = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel mButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Left, WrapContents = false };
        private readonly TextBox mNumber = new TextBox { Width = 160 };
        private readonly Button mDial = new Button { Text = MyResources.PhoneActionCall, AutoSize = true };
        private readonly Button mCancel = new Button { Text = MyResources.PhoneActionCancel, AutoSize = true };
        private readonly Button mMessage = new Button { Text = MyResources.PhoneActionLeaveMsg, AutoSize = true };
        private readonly Button mContacts = new Button { Text = "...", AutoSize = true };
        private string mRedialNumber = string.Empty;
        private bool mRedialMode;
        private bool mDialFunctionEnabled = true;

        public event EventHandler RequestingDial;
        public event EventHandler RequestingRedial;
        public event EventHandler RequestCancel;
        public event EventHandler RequestMessageFunction;
        public event EventHandler<PointEventArgs> RequestingConversationWindow;
        public event EventHandler<PointEventArgs> RequestingContactSelectWindow;
        public event EventHandler<SoftButtonPressedEventArgs> SoftButtonPressed;
        public event EventHandler<DialedDigitEventArgs> DigitPressed;

        public PhoneLinesView()
        {
            for (int i = 0; i < cSoftKeys; i++)
            {
                int index = i;
                var key = new Button { Width = 60, Height = 22 };
                key.Click += (sender, e) => Raise(SoftButtonPressed, new SoftButtonPressedEventArgs(index));
                mSoftKeys.Controls.Add(key);
            }
            var entry = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            entry.Controls.AddRange(new Control[] { mNumber, mDial, mCancel, mMessage, mContacts });
            Controls.Add(entry);
            Controls.Add(mButtonPanel);
            Controls.Add(mSoftKeys);
            Controls.Add(mDisplayLine1);
            Controls.Add(mDisplayLine0);

            mDial.Click += (sender, e) => Raise(mRedialMode ? RequestingRedial : RequestingDial, EventArgs.Empty);
            mCancel.Click += (sender, e) => Raise(RequestCancel, EventArgs.Empty);
            mMessage.Click += (sender, e) => Raise(RequestMessageFunction, EventArgs.Empty);
            mContacts.Click += (sender, e) => Raise(RequestingContactSelectWindow, PointOf(mContacts));
            // The display shows the current call; clicking it opens the conversation window.
            mDisplayLine0.Click += (sender, e) => Raise(RequestingConversationWindow, PointOf(mDisplayLine0));
            mDisplayLine1.Click += (sender, e) => Raise(RequestingConversationWindow, PointOf(mDisplayLine1));
            mNumber.KeyPress += Number_KeyPress;
            mNumber.TextChanged += (sender, e) => UpdateDialButton();
        }

        /// <summary>The panel the line and function buttons go in.</summary>
        public Panel ButtonPanel { get { return mButtonPanel; } }

        /// <summary>The number the user typed.</summary>
        public string DialableNumber
        {
            get { return mNumber.Text.Trim(); }
            set { mNumber.Text = value ?? string.Empty; }
        }

        /// <summary>Whether a new call may be dialled (false while a call is up).</summary>
        public bool DialFunctionEnabled
        {
            get { return mDialFunctionEnabled; }
            set
            {
                mDialFunctionEnabled = value;
                if (value)
                    mRedialMode = false;
                UpdateDialButton();
            }
        }

        /// <summary>The display text, its first line on top and the rest below.</summary>
        public void SetDisplay(string text)
        {
            string[] lines = (text ?? string.Empty).Split(new[] { '\n' }, 2);
            SetDisplay(lines[0].TrimEnd('\r'), lines.Length > 1 ? lines[1] : string.Empty);
        }

        public void SetDisplay(string line0, string line1)
        {
            mDisplayLine0.Text = line0 ?? string.Empty;
            mDisplayLine1.Text = line1 ?? string.Empty;
        }

        /// <summary>The number that redial calls; with an empty entry the dial button redials it.</summary>
        public void SetReDialNumber(string number)
        {
            mRedialNumber = number ?? string.Empty;
            UpdateDialButton();
        }

        /// <summary>The dial button redials the last number, whatever the entry holds.</summary>
        public void EnableRedialFunction()
        {
            mRedialMode = true;
            UpdateDialButton();
        }

        public void SetFocusOnDial()
        {
            mNumber.Focus();
        }

        private void UpdateDialButton()
        {
            if (!mRedialMode && mDialFunctionEnabled && mNumber.TextLength == 0 && mRedialNumber.Length > 0)
                mRedialMode = true;
            else if (mRedialMode && mNumber.TextLength > 0 && mDialFunctionEnabled)
                mRedialMode = false;
            mDial.Text = mRedialMode ? MyResources.PhoneActionRedial : MyResources.PhoneActionCall;
            mDial.Enabled = mRedialMode ? mRedialNumber.Length > 0 : mDialFunctionEnabled && mNumber.TextLength > 0;
        }

        /// <summary>Enter dials; a digit, * or # typed while a call is up goes to the call as a tone.</summary>
        private void Number_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if (mDial.Enabled)
                    mDial.PerformClick();
            }
            else if (!mDialFunctionEnabled && (char.IsDigit(e.KeyChar) || e.KeyChar == '*' || e.KeyChar == '#'))
            {
                e.Handled = true;
                Raise(DigitPressed, new DialedDigitEventArgs(e.KeyChar.ToString()));
            }
        }

        private static PointEventArgs PointOf(Control control)
        {
            return new PointEventArgs(control.PointToScreen(Point.Empty), control.Bounds);
        }

        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
                handler(this, e);
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
                handler(this, e);
        }
    }
}
