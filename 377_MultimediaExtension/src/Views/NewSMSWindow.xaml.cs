namespace MultimediaExtension.Views
{
    public class NewSMSWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        internal System.Windows.Controls.Border NewSMSBorder;
        internal System.Windows.Controls.ContentControl NewSMSHeader;
        internal System.Windows.Controls.TextBox MessageeTextBox;
        internal System.Windows.Controls.Button SendButton;
        internal System.Windows.Controls.Button CancelButton;
        private bool _contentLoaded;

        public NewSMSWindow()
        {
            this.InitializeComponent();
            this.MaxHeight = System.Windows.SystemParameters.MaximizedPrimaryScreenHeight;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/newsmswindow.xaml", System.UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.NewSMSBorder = (System.Windows.Controls.Border)target;
                    break;
                case 2:
                    this.NewSMSHeader = (System.Windows.Controls.ContentControl)target;
                    break;
                case 3:
                    this.MessageeTextBox = (System.Windows.Controls.TextBox)target;
                    break;
                case 4:
                    this.SendButton = (System.Windows.Controls.Button)target;
                    break;
                case 5:
                    this.CancelButton = (System.Windows.Controls.Button)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
