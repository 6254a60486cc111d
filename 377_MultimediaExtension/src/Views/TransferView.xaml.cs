namespace MultimediaExtension.Views
{
    public class TransferView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        internal System.Windows.Controls.TextBlock PART_Caption;
        internal System.Windows.Controls.TextBox PART_SearchTitle;
        internal System.Windows.Controls.TextBox PART_SearchInputBox;
        internal System.Windows.Controls.RadioButton PART_EnableInternalTransfer;
        internal System.Windows.Controls.Expander PART_AgentExpander;
        internal System.Windows.Controls.ListBox PART_TransferAgentsLists;
        internal System.Windows.Controls.Expander PART_QueueExpander;
        internal System.Windows.Controls.ListBox PART_TransferQueuesList;
        internal System.Windows.Controls.RadioButton PART_EnableExternalTransfer;
        internal System.Windows.Controls.TextBox PART_ExternalTransferTitle;
        internal System.Windows.Controls.TextBox PART_TransferToInputBox;
        internal System.Windows.Controls.WebBrowser MicrosoftTransferBrowser;
        private bool _contentLoaded;

        public TransferView() => this.InitializeComponent();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/transferview.xaml", System.UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.PART_Caption = (System.Windows.Controls.TextBlock)target;
                    break;
                case 2:
                    this.PART_SearchTitle = (System.Windows.Controls.TextBox)target;
                    break;
                case 3:
                    this.PART_SearchInputBox = (System.Windows.Controls.TextBox)target;
                    break;
                case 4:
                    this.PART_EnableInternalTransfer = (System.Windows.Controls.RadioButton)target;
                    break;
                case 5:
                    this.PART_AgentExpander = (System.Windows.Controls.Expander)target;
                    break;
                case 6:
                    this.PART_TransferAgentsLists = (System.Windows.Controls.ListBox)target;
                    break;
                case 7:
                    this.PART_QueueExpander = (System.Windows.Controls.Expander)target;
                    break;
                case 8:
                    this.PART_TransferQueuesList = (System.Windows.Controls.ListBox)target;
                    break;
                case 9:
                    this.PART_EnableExternalTransfer = (System.Windows.Controls.RadioButton)target;
                    break;
                case 10:
                    this.PART_ExternalTransferTitle = (System.Windows.Controls.TextBox)target;
                    break;
                case 11:
                    this.PART_TransferToInputBox = (System.Windows.Controls.TextBox)target;
                    break;
                case 12:
                    this.MicrosoftTransferBrowser = (System.Windows.Controls.WebBrowser)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
