namespace MultimediaExtension.Views
{
    public class MultimediaView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        internal Ignite.Extensibility.UI.Controls.HeaderedPanel PART_FolderContentPanel;
        private bool _contentLoaded;

        public MultimediaView() => this.InitializeComponent();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            System.Windows.Application.LoadComponent((object) this, new System.Uri("/MultimediaExtension;component/views/multimediaview.xaml", System.UriKind.Relative));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
                this.PART_FolderContentPanel = (Ignite.Extensibility.UI.Controls.HeaderedPanel)target;
            else
                this._contentLoaded = true;
        }
    }
}
