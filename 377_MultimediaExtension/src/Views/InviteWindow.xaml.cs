namespace MultimediaExtension.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class InviteWindow : Window, System.Windows.Markup.IComponentConnector
    {
        internal Border InviteBorder;
        internal ContentControl InviteHeader;
        internal Border InviteContentGrid;
        internal TextBlock TitleText;
        internal TextBlock DescriptionText;
        internal Grid DigitInputGrid;
        internal TextBox PART_DigitInput;
        internal Button DialPadButton;
        internal TextBlock CancelInviteTextBlock;
        internal Button CancelInviteButton;
        internal TextBlock TextboxDialable;
        internal Button InviteNumberButton;
        internal Popup DialPadPopup;
        internal DialPadWindow DialPadWindow;
        private bool _contentLoaded;

        public InviteWindow() => this.InitializeComponent();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/invitewindow.xaml", UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(Type delegateType, string handler) => System.Delegate.CreateDelegate(delegateType, (object) this, handler);

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.InviteBorder = (Border)target;
                    break;
                case 2:
                    this.InviteHeader = (ContentControl)target;
                    break;
                case 3:
                    this.InviteContentGrid = (Border)target;
                    break;
                case 4:
                    this.TitleText = (TextBlock)target;
                    break;
                case 5:
                    this.DescriptionText = (TextBlock)target;
                    break;
                case 6:
                    this.DigitInputGrid = (Grid)target;
                    break;
                case 7:
                    this.PART_DigitInput = (TextBox)target;
                    break;
                case 8:
                    this.DialPadButton = (Button)target;
                    break;
                case 9:
                    this.CancelInviteTextBlock = (TextBlock)target;
                    break;
                case 10:
                    this.CancelInviteButton = (Button)target;
                    break;
                case 11:
                    this.TextboxDialable = (TextBlock)target;
                    break;
                case 12:
                    this.InviteNumberButton = (Button)target;
                    break;
                case 13:
                    this.DialPadPopup = (Popup)target;
                    break;
                case 14:
                    this.DialPadWindow = (DialPadWindow)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
