using System;
using System.Windows;
using System.Windows.Controls;
using DialogResult = System.Windows.Forms.DialogResult;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    /// The installer's message box: the message under the caption, with Yes and No buttons (or OK,
    /// by the *ButtonVisible values "Visible"/"Collapsed"); Result holds the button pressed, None
    /// when the box is closed without an answer. Written from its callers: the class was in no file.
    /// </summary>
    public class MetroMessageBox : Window
    {
        private readonly TextBlock mMessage = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 420, Margin = new Thickness(16) };
        private readonly StackPanel mButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
        private readonly Button mYes, mNo, mOk;

        public MetroMessageBox()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            mYes = AddButton("Yes", System.Windows.Forms.DialogResult.Yes);
            mNo = AddButton("No", System.Windows.Forms.DialogResult.No);
            mOk = AddButton("OK", System.Windows.Forms.DialogResult.OK);
            mOk.Visibility = Visibility.Collapsed;
            var panel = new StackPanel();
            panel.Children.Add(mMessage);
            panel.Children.Add(mButtons);
            Content = panel;
        }

        public string Message { get { return mMessage.Text; } set { mMessage.Text = value; } }

        public string Caption { get { return Title; } set { Title = value; } }

        public DialogResult Result { get; private set; }

        public string YesButtonVisible { get { return mYes.Visibility.ToString(); } set { mYes.Visibility = ToVisibility(value); } }

        public string NoButtonVisible { get { return mNo.Visibility.ToString(); } set { mNo.Visibility = ToVisibility(value); } }

        public string NoButtonContent { get { return mNo.Content as string; } set { mNo.Content = value; } }

        public string OkButtonVisible { get { return mOk.Visibility.ToString(); } set { mOk.Visibility = ToVisibility(value); } }

        private static Visibility ToVisibility(string value)
        {
            return (Visibility)Enum.Parse(typeof(Visibility), value, true);
        }

        private Button AddButton(string text, DialogResult result)
        {
            var button = new Button { Content = text, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            button.Click += (sender, e) => { Result = result; Close(); };
            mButtons.Children.Add(button);
            return button;
        }
    }
}
