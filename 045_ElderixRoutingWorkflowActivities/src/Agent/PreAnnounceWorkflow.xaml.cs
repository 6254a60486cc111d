using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;

using Elderix.Routing.Workflow.Common.Media;
using System.CodeDom.Compiler;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// Processing of Pre Announce information for an individual conversation.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class PreAnnounceWorkflow : Activity
    {

        public InArgument<IMediaRecord> MediaRecord { get; set; }

        [GeneratedCode("XamlBuildTask", "16.0.0.0")]
        public PreAnnounceWorkflow()
        {
            this.InitializeComponent();
        }
    }
	
	/// <summary>
	/// Interaction logic for PreAnnounceWorkflow.xaml
	/// </summary>

	public partial class PreAnnounceWorkflow : System.Activities.Activity, System.ComponentModel.ISupportInitialize {
		
		private bool _contentLoaded;
		
		private void BeforeInitializeComponent(ref bool isInitialized) {
			if (isInitialized) {
				return;
			}
			System.Activities.XamlIntegration.ActivityXamlServices.InitializeComponent(typeof(PreAnnounceWorkflow), this);
			isInitialized = true;
		}
		
		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			bool isInitialized = false;
			this.BeforeInitializeComponent(ref isInitialized);
			if (isInitialized) {
				return;
			}
			string resourceLocater = this.FindResource();
			System.IO.Stream stream9 = typeof(PreAnnounceWorkflow).Assembly.GetManifestResourceStream(resourceLocater);
      System.Xml.XmlReader xamlReader9 = null;
			System.Xaml.XamlReader reader9 = null;
			System.Xaml.XamlObjectWriter writer9 = null;
			try {
				System.Xaml.XamlSchemaContext schemaContext9 = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
				xamlReader9 = System.Xml.XmlReader.Create(stream9);
				System.Xaml.XamlXmlReaderSettings readerSettings9 = new System.Xaml.XamlXmlReaderSettings();
				readerSettings9.LocalAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				readerSettings9.AllowProtectedMembersOnRoot = true;
				reader9 = new System.Xaml.XamlXmlReader(xamlReader9, schemaContext9, readerSettings9);
				System.Xaml.XamlObjectWriterSettings writerSettings9 = new System.Xaml.XamlObjectWriterSettings();
				writerSettings9.RootObjectInstance = this;
				writerSettings9.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(PreAnnounceWorkflow));
				writer9 = new System.Xaml.XamlObjectWriter(schemaContext9, writerSettings9);
				System.Xaml.XamlServices.Transform(reader9, writer9);
			}
			finally {
				if ((xamlReader9 != null)) {
					((System.IDisposable)(xamlReader9)).Dispose();
				}
				if ((reader9 != null)) {
					((System.IDisposable)(reader9)).Dispose();
				}
				if ((writer9 != null)) {
					((System.IDisposable)(writer9)).Dispose();
				}
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
		private string FindResource() {
			foreach (string item in typeof(PreAnnounceWorkflow).Assembly.GetManifestResourceNames()) {
				if ((
							item.Contains(".PreAnnounceWorkflow.g.xaml") || 
							item.Equals("PreAnnounceWorkflow.g.xaml"))) {
					return item;
				}
			}
			throw new System.InvalidOperationException("Resource not found.");
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
		void System.ComponentModel.ISupportInitialize.BeginInit() {
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
		void System.ComponentModel.ISupportInitialize.EndInit() {
			this.InitializeComponent();
		}
	}
}
