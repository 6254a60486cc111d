namespace Elderix.Routing.Workflow.Activities.Media
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class WaitForQueueExitBody : System.Activities.Activity, System.ComponentModel.ISupportInitialize
    {
        private bool _contentLoaded;

        private System.Activities.InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord> _MediaRecord;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        public WaitForQueueExitBody()
        {
            this.InitializeComponent();
        }

        public System.Activities.InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord> MediaRecord
        {
            get
            {
                return this._MediaRecord;
            }
            set
            {
                this._MediaRecord = value;
            }
        }

        private void BeforeInitializeComponent(ref bool isInitialized)
        {
            if (isInitialized)
                return;

            System.Activities.XamlIntegration.ActivityXamlServices.InitializeComponent(typeof(WaitForQueueExitBody), this);

            isInitialized = true;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded == true)
                return;

            this._contentLoaded = true;

            bool createDuringInitializeComponentCall = false;
            this.BeforeInitializeComponent(ref createDuringInitializeComponentCall);

            if (createDuringInitializeComponentCall == true)
                return;

            string resourceLocator = this.FindResource();
            System.IO.Stream s = typeof(WaitForQueueExitBody).Assembly.GetManifestResourceStream(resourceLocator);
            System.Xml.XmlReader xamlReader = null;
            System.Xaml.XamlReader xamlXamlReader = null;
            System.Xaml.XamlObjectWriter xamlWriter = null;
            try
            {
                System.Xaml.XamlSchemaContext schemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
                xamlReader = System.Xml.XmlReader.Create(s);
                System.Xaml.XamlXmlReaderSettings xamlSettings = new System.Xaml.XamlXmlReaderSettings();
                xamlSettings.LocalAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                xamlSettings.AllowProtectedMembersOnRoot = true;
                xamlXamlReader = new System.Xaml.XamlXmlReader(xamlReader, schemaContext, xamlSettings);
                System.Xaml.XamlObjectWriterSettings objectWriterSettings = new System.Xaml.XamlObjectWriterSettings();
                objectWriterSettings.RootObjectInstance = this;
                objectWriterSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(WaitForQueueExitBody));
                xamlWriter = new System.Xaml.XamlObjectWriter(schemaContext, objectWriterSettings);
                System.Xaml.XamlServices.Transform(xamlXamlReader, xamlWriter);
            }
            finally
            {
                if (xamlReader != null) ((System.IDisposable)(xamlReader)).Dispose();
                if (xamlXamlReader != null) ((System.IDisposable)(xamlXamlReader)).Dispose();
                if (xamlWriter != null) ((System.IDisposable)(xamlWriter)).Dispose();
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        private string FindResource()
        {
            string[] resourceNames = typeof(WaitForQueueExitBody).Assembly.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; i++)
            {
                if (resourceNames[i].Contains(".WaitForQueueExitBody.g.xaml") || resourceNames[i].Equals("WaitForQueueExitBody.g.xaml"))
                    return resourceNames[i];
            }
            throw new System.InvalidOperationException("Resource not found.");
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        void System.ComponentModel.ISupportInitialize.EndInit()
        {
            this.InitializeComponent();
        }
    }
}
