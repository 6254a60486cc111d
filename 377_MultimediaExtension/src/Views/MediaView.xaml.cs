namespace MultimediaExtension.Views
{
    public class MediaView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        internal System.Windows.Controls.Grid PART_MediaHeader;
        internal Ignite.Extensibility.UI.Controls.WebBrowserControl PART_WebBrowserControl;
        internal System.Windows.Controls.DataGrid CaseHistoryGrid;
        internal System.Windows.Controls.DataGrid CustomerHistoryGrid;
        internal MultimediaExtension.Views.TransferView PART_TransferView;
        private bool _contentLoaded;

        public MediaView() => this.InitializeComponent();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/mediaview.xaml", System.UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.PART_MediaHeader = (System.Windows.Controls.Grid)target;
                    break;
                case 2:
                    this.PART_WebBrowserControl = (Ignite.Extensibility.UI.Controls.WebBrowserControl)target;
                    break;
                case 3:
                    this.CaseHistoryGrid = (System.Windows.Controls.DataGrid)target;
                    break;
                case 4:
                    this.CustomerHistoryGrid = (System.Windows.Controls.DataGrid)target;
                    break;
                case 5:
                    this.PART_TransferView = (MultimediaExtension.Views.TransferView)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) => System.Delegate.CreateDelegate(delegateType, (object) this, handler);
    }
}
