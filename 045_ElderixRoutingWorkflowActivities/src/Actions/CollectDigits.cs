using System;
using System.Activities;
using System.CodeDom;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Xaml;
using System.Xml;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using System.Runtime.InteropServices;
using Elderix.Routing.Workflow.Common.Speech;
using System.Activities.XamlIntegration;
using System.Xml.Serialization;
using Activity = System.Activities.Activity;
using ActivityContext = System.Activities.ActivityContext;


namespace Elderix.Routing.Workflow.Activities.Actions {
    /// <summary>
    /// Interaction logic for CollectDigits.xaml
    /// </summary>
    [ComVisible(false)]
    public partial class CollectDigits : Activity, System.ComponentModel.ISupportInitialize, ICompiledExpressionRoot {
        
        private bool _contentLoaded;
        
        bool forImplementation = true;
        
        private System.Activities.InArgument<int> _MultiDigitDelay;

        private System.Activities.InArgument<int> _NoDigitTimeout;

        private System.Activities.InArgument<bool> _BargeIn;

        private System.Activities.InArgument<VariableCollectionSetting> _CollectedDataSettings;

        private System.Activities.InArgument<IMediaRecord> _MediaRecord;
 
        private System.Activities.OutArgument<eActivityReturns> _ReturnCode;

        private System.Activities.InArgument<eDigitNoDefault> _ConfirmDigit;

        private InArgument<Guid> _ConfirmInputPrompt;

        private System.Activities.InArgument<bool> _ConfirmRecognitionEnabled;

        private System.Activities.InArgument<int> _ConfirmConfidenceThreshold;

        private System.Activities.InArgument<string> _ConfirmSpeechGrammarFile;

        private System.Activities.InArgument<GrammarTypes> _ConfirmGrammarType;

        private Activity rootActivity;

        private object dataContextActivities;

        private void BeforeInitializeComponent(ref System.Boolean isInitialized) {
            if (isInitialized) {
                return;
            }
            System.Activities.XamlIntegration.ActivityXamlServices.InitializeComponent(typeof(CollectDigits), this);
            isInitialized = true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("System.Reflection", "UseReflectionOnlyLoadingCorrectly", Justification="MergeComponents method is only for XOML files and should never be pregenerated app" +
            "lication code.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        public CollectDigits() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// MultiDigitDelay
        /// </summary>
        public InArgument<Int32> MultiDigitDelay {
            get {
                return this._MultiDigitDelay;
            }
            set {
                this._MultiDigitDelay = value;
            }
        }
        
        /// <summary>
        /// NoDigitTimeout
        /// </summary>
        public InArgument<Int32> NoDigitTimeout {
            get {
                return this._NoDigitTimeout;
            }
            set {
                this._NoDigitTimeout = value;
            }
        }
        
        /// <summary>
        /// BargeIn
        /// </summary>
        public InArgument<Boolean> BargeIn {
            get {
                return this._BargeIn;
            }
            set {
                this._BargeIn = value;
            }
        }
        
        /// <summary>
        /// CollectedDataSettings
        /// </summary>
        public InArgument<VariableCollectionSetting> CollectedDataSettings {
            get {
                return this._CollectedDataSettings;
            }
            set {
                this._CollectedDataSettings = value;
            }
        }
        
        /// <summary>
        /// MediaRecord
        /// </summary>
        public InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord> MediaRecord {
            get {
                return this._MediaRecord;
            }
            set {
                this._MediaRecord = value;
            }
        }
        
        /// <summary>
        /// ReturnCode
        /// </summary>
        public OutArgument<global::Elderix.Routing.Workflow.Common.eActivityReturns> ReturnCode {
            get {
                return this._ReturnCode;
            }
            set {
                this._ReturnCode = value;
            }
        }
        
        /// <summary>
        /// ConfirmDigit
        /// </summary>
        public InArgument<global::Elderix.Routing.Workflow.Common.Telephony.eDigitNoDefault> ConfirmDigit {
            get {
                return this._ConfirmDigit;
            }
            set {
                this._ConfirmDigit = value;
            }
        }
        
        /// <summary>
        /// ConfirmInputPrompt
        /// </summary>
        public InArgument<System.Guid> ConfirmInputPrompt {
            get {
                return this._ConfirmInputPrompt;
            }
            set {
                this._ConfirmInputPrompt = value;
            }
        }
        
        /// <summary>
        /// ConfirmRecognitionEnabled
        /// </summary>
        public InArgument<Boolean> ConfirmRecognitionEnabled {
            get {
                return this._ConfirmRecognitionEnabled;
            }
            set {
                this._ConfirmRecognitionEnabled = value;
            }
        }
        
        /// <summary>
        /// ConfirmConfidenceThreshold
        /// </summary>
        public InArgument<Int32> ConfirmConfidenceThreshold {
            get {
                return this._ConfirmConfidenceThreshold;
            }
            set {
                this._ConfirmConfidenceThreshold = value;
            }
        }
        
        /// <summary>
        /// ConfirmSpeechGrammarFile
        /// </summary>
        public InArgument<String> ConfirmSpeechGrammarFile {
            get {
                return this._ConfirmSpeechGrammarFile;
            }
            set {
                this._ConfirmSpeechGrammarFile = value;
            }
        }
        
        /// <summary>
        /// ConfirmGrammarType
        /// </summary>
        public InArgument<global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes> ConfirmGrammarType {
            get {
                return this._ConfirmGrammarType;
            }
            set {
                this._ConfirmGrammarType = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("System.Reflection", "UseReflectionOnlyLoadingCorrectly", Justification="MergeComponents method is only for XOML files and should never be pregenerated app" +
            "lication code.")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Boolean isInitialized = false;
            this.BeforeInitializeComponent(ref isInitialized);
            if (isInitialized) {
                return;
            }
            System.String resourceName = this.FindResource();
            System.IO.Stream stream = typeof(CollectDigits).Assembly.GetManifestResourceStream(resourceName);
            System.Xml.XmlReader reader = null;
            XamlReader xamlReader = null;
            System.Xaml.XamlObjectWriter objectWriter = null;
            try {
                System.Xaml.XamlSchemaContext schemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
                reader = System.Xml.XmlReader.Create(stream);
                System.Xaml.XamlXmlReaderSettings xamlXmlReaderSettings = new System.Xaml.XamlXmlReaderSettings();
                xamlXmlReaderSettings.LocalAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                xamlXmlReaderSettings.AllowProtectedMembersOnRoot = true;
                xamlReader = new System.Xaml.XamlXmlReader(reader, schemaContext, xamlXmlReaderSettings);
                System.Xaml.XamlObjectWriterSettings settings = new System.Xaml.XamlObjectWriterSettings();
                settings.RootObjectInstance = this;
                settings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(CollectDigits));
                objectWriter = new System.Xaml.XamlObjectWriter(schemaContext, settings);
                System.Xaml.XamlServices.Transform(xamlReader, objectWriter);
            }
            finally {
                if ((reader != null)) {
                    ((System.IDisposable)(reader)).Dispose();
                }
                if ((xamlReader != null)) {
                    ((System.IDisposable)(xamlReader)).Dispose();
                }
                if ((objectWriter != null)) {
                    ((System.IDisposable)(objectWriter)).Dispose();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        private System.String FindResource() {
            System.String[] resourceNames = typeof(CollectDigits).Assembly.GetManifestResourceNames();
            foreach (System.String resourceName in resourceNames) {
                if (resourceName.Contains(".CollectDigits.g.xaml")) {
                    return resourceName;
                }
                if (resourceName.Equals("CollectDigits.g.xaml")) {
                    return resourceName;
                }
            }
            throw new System.InvalidOperationException("Resource not found.");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        void System.ComponentModel.ISupportInitialize.BeginInit() {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("XamlBuildTask", "16.0.0.0")]
        void System.ComponentModel.ISupportInitialize.EndInit() {
            this.InitializeComponent();
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("System.Reflection", "UseReflectionOnlyLoadingCorrectly", Justification="MergeComponents method is only for XOML files and should never be pregenerated app" +
            "lication code.")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public string GetLanguage() {
            return "C#";
        }
    }

    /// <summary>
    /// The compiled-expression half of CollectDigits: the expressions of its XAML body and their
    /// typed data contexts are not in the tree (CollectDigits.InvokeExpression/.DataContexts1And2/.DataContexts42To45.cs hold fragments of them,
    /// without the base contexts and most of the 131 expressions), so no expression is compiled
    /// here: the runtime reports the body's expressions as uncompiled.
    /// </summary>
    public partial class CollectDigits
    {
        public bool CanExecuteExpression(string expressionText, bool isReference, System.Collections.Generic.IList<LocationReference> locations, out int expressionId)
        {
            expressionId = -1;
            return false;
        }

        public object InvokeExpression(int expressionId, System.Collections.Generic.IList<Location> locations)
        {
            return null;
        }

        public object InvokeExpression(int expressionId, System.Collections.Generic.IList<LocationReference> locations, ActivityContext activityContext)
        {
            return null;
        }

        public System.Collections.Generic.IList<string> GetRequiredLocations(int expressionId)
        {
            return null;
        }

        public System.Linq.Expressions.Expression GetExpressionTreeForExpression(int expressionId, System.Collections.Generic.IList<LocationReference> locationReferences)
        {
            return null;
        }
    }
}
