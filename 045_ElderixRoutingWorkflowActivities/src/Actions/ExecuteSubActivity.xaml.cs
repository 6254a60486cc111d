namespace Elderix.Routing.Workflow.Activities.Actions {
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Activities;
    using System.Activities.Expressions;
    using System.Activities.XamlIntegration;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Xaml;
    using System.Xml;
    using global::Elderix.Routing.Workflow.Activities.Execution;
    using global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
    using global::Elderix.Routing.Workflow.Common.Media;
    

    [ComVisible(false)]
    public partial class ExecuteSubActivity : Activity, ISupportInitialize, ICompiledExpressionRoot {

        private bool _contentLoaded;

        private System.Activities.InArgument<global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess> _theProcess;

        private System.Activities.InArgument<bool> _WaitForCompletion;

        private System.Activities.InArgument<jaltaRen.Framework.Common.Logging.Token> _token;

        private System.Activities.InArgument<global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity> _parent;

        private System.Activities.InArgument<int> _Timeout;

        private System.Activities.OutArgument<global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult> _Result;

        private System.Activities.InArgument<bool> _BargeIn;

        private System.Activities.InArgument<System.Guid> _WaitingForExecutionPromptRefID;

        private System.Activities.InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord> _MediaRecord;

        private System.Activities.Activity rootActivity;

        private object dataContextActivities;

        private bool forImplementation = true;

        private void BeforeInitializeComponent(ref bool isInitialized) {
            if (isInitialized) {
                return;
            }
            System.Activities.XamlIntegration.ActivityXamlServices.InitializeComponent(typeof(ExecuteSubActivity), this);
            isInitialized = true;
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("XamlBuildTask", "16.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            bool isInitialized = false;
            BeforeInitializeComponent(ref isInitialized);
            if (isInitialized) {
                return;
            }
            string resourcePath = this.FindResource();
            Stream stream = typeof(ExecuteSubActivity).Assembly.GetManifestResourceStream(resourcePath);
            XmlReader xmlReader = null;
            XamlReader xamlReader = null;
            XamlObjectWriter objectWriter = null;
            try {
                XamlSchemaContext schemaContext = XamlStaticHelperNamespace._XamlStaticHelper.SchemaContext;
                xmlReader = XmlReader.Create(stream);
                XamlXmlReaderSettings readerSettings = new XamlXmlReaderSettings();
                readerSettings.LocalAssembly = Assembly.GetExecutingAssembly();
                readerSettings.AllowProtectedMembersOnRoot = true;
                xamlReader = new XamlXmlReader(xmlReader, schemaContext, readerSettings);
                XamlObjectWriterSettings writerSettings = new XamlObjectWriterSettings();
                writerSettings.RootObjectInstance = this;
                writerSettings.AccessLevel = System.Xaml.Permissions.XamlAccessLevel.PrivateAccessTo(typeof(ExecuteSubActivity));
                objectWriter = new XamlObjectWriter(schemaContext, writerSettings);
                System.Xaml.XamlServices.Transform(xamlReader, objectWriter);
            }
            finally {
                if ((xmlReader != null)) {
                    ((IDisposable)(xmlReader)).Dispose();
                }
                if ((xamlReader != null)) {
                    ((IDisposable)(xamlReader)).Dispose();
                }
                if ((objectWriter != null)) {
                    ((IDisposable)(objectWriter)).Dispose();
                }
            }
        }
        
        [GeneratedCode("XamlBuildTask", "16.0.0.0")]
        private string FindResource() {
            Assembly assemblyObj = typeof(ExecuteSubActivity).Assembly;
            string resourceName;
            foreach (string argResourceName_loopVariable in assemblyObj.GetManifestResourceNames()) {
                resourceName = argResourceName_loopVariable;
                if ((resourceName.Contains(".ExecuteSubActivity.g.xaml") 
                            || resourceName.Equals("ExecuteSubActivity.g.xaml"))) {
                    return resourceName;
                }
            }
            // resource not found
            throw new InvalidOperationException("Resource not found.");
        }

        // <summary>
        // Constructor
        // </summary>
        [GeneratedCode("XamlBuildTask", "16.0.0.0")]
        public ExecuteSubActivity() {
            this.InitializeComponent();
        }

        [GeneratedCode("XamlBuildTask", "16.0.0.0")]
        void ISupportInitialize.BeginInit() {
        }

        [GeneratedCode("XamlBuildTask", "16.0.0.0")]
        void ISupportInitialize.EndInit() {
            this.InitializeComponent();
        }
        
        // <summary>
        // Gets or sets the process instance.
        // </summary>
        public System.Activities.InArgument<global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess> theProcess {
            get {
                return this._theProcess;
            }
            set {
                this._theProcess = value;
            }
        }
        
        // <summary>
        // Do not continue to next Activity until current action has completed.
        // </summary>
        public System.Activities.InArgument<bool> WaitForCompletion {
            get {
                return this._WaitForCompletion;
            }
            set {
                this._WaitForCompletion = value;
            }
        }
        
        // <summary>
        // Comm log token of current activity.
        // </summary>
        public System.Activities.InArgument<jaltaRen.Framework.Common.Logging.Token> token {
            get {
                return this._token;
            }
            set {
                this._token = value;
            }
        }

        public System.Activities.InArgument<global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity> parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        /// <summary>
        /// Timeout to wait around for execution to complete.
        /// </summary>
        public System.Activities.InArgument<int> Timeout {
            get {
                return this._Timeout;
            }
            set {
                this._Timeout = value;
            }
        }
        
        /// <summary>
        /// (Out) Stores result of the execution, including output.
        /// </summary>
        public System.Activities.OutArgument<global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult> Result {
            get {
                return this._Result;
            }
            set {
                this._Result = value;
            }
        }
        
        /// <summary>
        /// (Optional) Whether ExecuteActivity, which has usually ben interrupted, should barge in.
        /// </summary>
        public System.Activities.InArgument<bool> BargeIn {
            get {
                return this._BargeIn;
            }
            set {
                this._BargeIn = value;
            }
        }
        
        /// <summary>
        /// (Optional) This is only used for comm logging.
        /// </summary>
        public System.Activities.InArgument<System.Guid> WaitingForExecutionPromptRefID {
            get {
                return this._WaitingForExecutionPromptRefID;
            }
            set {
                this._WaitingForExecutionPromptRefID = value;
            }
        }
        
        // <summary>
        // Active Media Record
        // </summary>
        public System.Activities.InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord> MediaRecord {
            get {
                return this._MediaRecord;
            }
            set {
                this._MediaRecord = value;
            }
        }
        
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetLanguage() {
            return "C#";
        }

        [GeneratedCode("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object InvokeExpression(int expressionId, System.Collections.Generic.IList<LocationReference> locations, ActivityContext activityContext) {
            if ((rootActivity == null)) {
                rootActivity = this;
            }
            if ((dataContextActivities == null)) {
                dataContextActivities = ExecuteSubActivity_TypedDataContext0_ForReadOnly.GetDataContextActivitiesHelper(rootActivity, forImplementation);
            }
            if ((expressionId == 0)) {
                CompiledDataContext[] cacheHelper = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper[0] == null)) {
                    cacheHelper[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper[0]).ValueType___Expr0Get();
            }
            if ((expressionId == 1)) {
                CompiledDataContext[] cacheHelper0 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper0[0] == null)) {
                    cacheHelper0[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper0[0]).ValueType___Expr1Get();
            }
            if ((expressionId == 2)) {
                CompiledDataContext[] cacheHelper1 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper1[0] == null)) {
                    cacheHelper1[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper1[0]).ValueType___Expr2Get();
            }
            if ((expressionId == 3)) {
                CompiledDataContext[] cacheHelper2 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper2[0] == null)) {
                    cacheHelper2[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper2[0]).ValueType___Expr3Get();
            }
            if ((expressionId == 4)) {
                CompiledDataContext[] cacheHelper3 = ExecuteSubActivity_TypedDataContext1.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper3[1] == null)) {
                    cacheHelper3[1] = new ExecuteSubActivity_TypedDataContext1(locations, activityContext, true);
                }
                ExecuteSubActivity_TypedDataContext1 tempDataContext = ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper3[1]);
                 return ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper3[1])
                                .GetLocation<Execution.ExecutionResult>(new System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext.ValueType___Expr4Get), new System.Action<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext.ValueType___Expr4Set), expressionId, rootActivity, activityContext);
            }
            if ((expressionId == 5)) {
                CompiledDataContext[] cacheHelper4 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper4[0] == null)) {
                    cacheHelper4[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper4[0]).ValueType___Expr5Get();
            }
            if ((expressionId == 6)) {
                CompiledDataContext[] cacheHelper5 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper5[0] == null)) {
                    cacheHelper5[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper5[0]).ValueType___Expr6Get();
            }
            if ((expressionId == 7)) {
                CompiledDataContext[] cacheHelper6 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper6[0] == null)) {
                    cacheHelper6[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper6[0]).ValueType___Expr7Get();
            }
            if ((expressionId == 8)) {
                CompiledDataContext[] cacheHelper7 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper7[0] == null)) {
                    cacheHelper7[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper7[0]).ValueType___Expr8Get();
            }
            if ((expressionId == 9)) {
                CompiledDataContext[] cacheHelper8 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper8[0] == null)) {
                    cacheHelper8[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper8[0]).ValueType___Expr9Get();
            }
            if ((expressionId == 10)) {
                CompiledDataContext[] cacheHelper9 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper9[0] == null)) {
                    cacheHelper9[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper9[0]).ValueType___Expr10Get();
            }
            if ((expressionId == 11)) {
                CompiledDataContext[] cacheHelper10 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper10[0] == null)) {
                    cacheHelper10[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper10[0]).ValueType___Expr11Get();
            }
            if ((expressionId == 12)) {
                CompiledDataContext[] cacheHelper11 = ExecuteSubActivity_TypedDataContext1.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper11[1] == null)) {
                    cacheHelper11[1] = new ExecuteSubActivity_TypedDataContext1(locations, activityContext, true);
                }
                ExecuteSubActivity_TypedDataContext1 tempDataContext0 = ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper11[1]);
                 return ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper11[1])
                                .GetLocation<Execution.ExecutionResult>(new System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext0.ValueType___Expr12Get), new System.Action<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext0.ValueType___Expr12Set), expressionId, rootActivity, activityContext);
            }
            if ((expressionId == 13)) {
                CompiledDataContext[] cacheHelper12 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper12[0] == null)) {
                    cacheHelper12[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper12[0]).ValueType___Expr13Get();
            }
            if ((expressionId == 14)) {
                CompiledDataContext[] cacheHelper13 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper13[0] == null)) {
                    cacheHelper13[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper13[0]).ValueType___Expr14Get();
            }
            if ((expressionId == 15)) {
                CompiledDataContext[] cacheHelper14 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper14[0] == null)) {
                    cacheHelper14[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper14[0]).ValueType___Expr15Get();
            }
            if ((expressionId == 16)) {
                CompiledDataContext[] cacheHelper15 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper15[0] == null)) {
                    cacheHelper15[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper15[0]).ValueType___Expr16Get();
            }
            if ((expressionId == 17)) {
                CompiledDataContext[] cacheHelper16 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper16[0] == null)) {
                    cacheHelper16[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper16[0]).ValueType___Expr17Get();
            }
            if ((expressionId == 18)) {
                CompiledDataContext[] cacheHelper17 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper17[0] == null)) {
                    cacheHelper17[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper17[0]).ValueType___Expr18Get();
            }
            if ((expressionId == 19)) {
                CompiledDataContext[] cacheHelper18 = ExecuteSubActivity_TypedDataContext1.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper18[1] == null)) {
                    cacheHelper18[1] = new ExecuteSubActivity_TypedDataContext1(locations, activityContext, true);
                }
                ExecuteSubActivity_TypedDataContext1 tempDataContext1 = ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper18[1]);
                 return ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper18[1])
                                .GetLocation<Execution.ExecutionResult>(new System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext1.ValueType___Expr19Get), new System.Action<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext1.ValueType___Expr19Set), expressionId, rootActivity, activityContext);
            }
            if ((expressionId == 20)) {
                CompiledDataContext[] cacheHelper19 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper19[0] == null)) {
                    cacheHelper19[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper19[0]).ValueType___Expr20Get();
            }
            if ((expressionId == 21)) {
                CompiledDataContext[] cacheHelper20 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper20[0] == null)) {
                    cacheHelper20[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper20[0]).ValueType___Expr21Get();
            }
            if ((expressionId == 22)) {
                CompiledDataContext[] cacheHelper21 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper21[0] == null)) {
                    cacheHelper21[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper21[0]).ValueType___Expr22Get();
            }
            if ((expressionId == 23)) {
                CompiledDataContext[] cacheHelper22 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper22[0] == null)) {
                    cacheHelper22[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper22[0]).ValueType___Expr23Get();
            }
            if ((expressionId == 24)) {
                CompiledDataContext[] cacheHelper23 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper23[0] == null)) {
                    cacheHelper23[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper23[0]).ValueType___Expr24Get();
            }
            if ((expressionId == 25)) {
                CompiledDataContext[] cacheHelper24 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper24[0] == null)) {
                    cacheHelper24[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper24[0]).ValueType___Expr25Get();
            }
            if ((expressionId == 26)) {
                CompiledDataContext[] cacheHelper25 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper25[0] == null)) {
                    cacheHelper25[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper25[0]).ValueType___Expr26Get();
            }
            if ((expressionId == 27)) {
                CompiledDataContext[] cacheHelper26 = ExecuteSubActivity_TypedDataContext1.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper26[1] == null)) {
                    cacheHelper26[1] = new ExecuteSubActivity_TypedDataContext1(locations, activityContext, true);
                }
                ExecuteSubActivity_TypedDataContext1 tempDataContext2 = ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper26[1]);
                 return ((ExecuteSubActivity_TypedDataContext1)(object)cacheHelper26[1])
                                .GetLocation<Execution.ExecutionResult>(new System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext2.ValueType___Expr27Get), new System.Action<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>(tempDataContext2.ValueType___Expr27Set), expressionId, rootActivity, activityContext);
            }
            if ((expressionId == 28)) {
                CompiledDataContext[] cacheHelper27 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper27[0] == null)) {
                    cacheHelper27[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper27[0]).ValueType___Expr28Get();
            }
            if ((expressionId == 29)) {
                CompiledDataContext[] cacheHelper28 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper28[0] == null)) {
                    cacheHelper28[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper28[0]).ValueType___Expr29Get();
            }
            if ((expressionId == 30)) {
                CompiledDataContext[] cacheHelper29 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper29[0] == null)) {
                    cacheHelper29[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper29[0]).ValueType___Expr30Get();
            }
            if ((expressionId == 31)) {
                CompiledDataContext[] cacheHelper30 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper30[0] == null)) {
                    cacheHelper30[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper30[0]).ValueType___Expr31Get();
            }
            if ((expressionId == 32)) {
                CompiledDataContext[] cacheHelper31 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper31[0] == null)) {
                    cacheHelper31[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper31[0]).ValueType___Expr32Get();
            }
            if ((expressionId == 33)) {
                CompiledDataContext[] cacheHelper32 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper32[0] == null)) {
                    cacheHelper32[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper32[0]).ValueType___Expr33Get();
            }
            if ((expressionId == 34)) {
                CompiledDataContext[] cacheHelper33 = ExecuteSubActivity_TypedDataContext1_ForReadOnly.GetCompiledDataContextCacheHelper(dataContextActivities, activityContext, rootActivity, forImplementation, 2);
                if ((cacheHelper33[0] == null)) {
                    cacheHelper33[0] = new ExecuteSubActivity_TypedDataContext1_ForReadOnly(locations, activityContext, true);
                }
                 return ((ExecuteSubActivity_TypedDataContext1_ForReadOnly)(object)cacheHelper33[0]).ValueType___Expr34Get();
            }
            return null;
        }
    }
}
