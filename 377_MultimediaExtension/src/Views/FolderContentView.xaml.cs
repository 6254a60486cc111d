namespace MultimediaExtension.Views
{
    public class FolderContentView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        internal FolderContentView LayoutRoot;
        private bool _contentLoaded;

        public FolderContentView() => this.InitializeComponent();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/foldercontentview.xaml", System.UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) => System.Delegate.CreateDelegate(delegateType, (object) this, handler);

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
                this.LayoutRoot = (MultimediaExtension.Views.FolderContentView)target;
            else
                this._contentLoaded = true;
        }
    }
}
