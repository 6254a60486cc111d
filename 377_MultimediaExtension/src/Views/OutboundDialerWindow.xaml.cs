namespace MultimediaExtension.Views
{
    public class OutboundDialerWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        internal System.Windows.Controls.Border OutboundDialerBorder;
        internal System.Windows.Controls.ContentControl OutboundDialerHeader;
        internal System.Windows.Controls.Border OutboundDialerContentGrid;
        internal System.Windows.Controls.TextBlock TitleText;
        internal System.Windows.Controls.TextBlock DescriptionText;
        internal System.Windows.Controls.Grid DigitInputGrid;
        internal System.Windows.Controls.TextBox PART_DigitInput;
        internal System.Windows.Controls.Button DialPadButton;
        internal System.Windows.Controls.TextBlock TextboxDialable;
        internal System.Windows.Controls.Button DialNumberButton;
        internal System.Windows.Controls.Primitives.Popup DialPadPopup;
        internal MultimediaExtension.Views.DialPadWindow DialPadWindow;
        private bool _contentLoaded;

        public OutboundDialerWindow() => this.InitializeComponent();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/outbounddialerwindow.xaml", System.UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) => System.Delegate.CreateDelegate(delegateType, (object) this, handler);

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.OutboundDialerBorder = (System.Windows.Controls.Border)target;
                    break;
                case 2:
                    this.OutboundDialerHeader = (System.Windows.Controls.ContentControl)target;
                    break;
                case 3:
                    this.OutboundDialerContentGrid = (System.Windows.Controls.Border)target;
                    break;
                case 4:
                    this.TitleText = (System.Windows.Controls.TextBlock)target;
                    break;
                case 5:
                    this.DescriptionText = (System.Windows.Controls.TextBlock)target;
                    break;
                case 6:
                    this.DigitInputGrid = (System.Windows.Controls.Grid)target;
                    break;
                case 7:
                    this.PART_DigitInput = (System.Windows.Controls.TextBox)target;
                    break;
                case 8:
                    this.DialPadButton = (System.Windows.Controls.Button)target;
                    break;
                case 9:
                    this.TextboxDialable = (System.Windows.Controls.TextBlock)target;
                    break;
                case 10:
                    this.DialNumberButton = (System.Windows.Controls.Button)target;
                    break;
                case 11:
                    this.DialPadPopup = (System.Windows.Controls.Primitives.Popup)target;
                    break;
                case 12:
                    this.DialPadWindow = (MultimediaExtension.Views.DialPadWindow)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
