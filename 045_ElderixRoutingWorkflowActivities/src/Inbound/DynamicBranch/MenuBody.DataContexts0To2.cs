#pragma warning disable 1591

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch {
    
    
    /// <summary>
    /// MenuBody
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class MenuBody : System.Activities.Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot {
        private partial class MenuBody_TypedDataContext0 : System.Activities.XamlIntegration.CompiledDataContext {
            
            public MenuBody_TypedDataContext0(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static object GetDataContextActivitiesHelper(System.Activities.Activity compiledRoot, bool forImplementation) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetDataContextActivities(compiledRoot, forImplementation);
            }
            
            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
            }
            
            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                MenuBody.MenuBody_TypedDataContext0.expectedLocationsCount = 0;
                return true;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class MenuBody_TypedDataContext0_ForReadOnly : System.Activities.XamlIntegration.CompiledDataContext {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            public MenuBody_TypedDataContext0_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext0_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext0_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : 
                    base(locations) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext0_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext0_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            internal static object GetDataContextActivitiesHelper(System.Activities.Activity compiledRoot, bool forImplementation) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetDataContextActivities(compiledRoot, forImplementation);
            }
            
            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
            }
            
            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 0))) {
                    return false;
                }
                MenuBody.MenuBody_TypedDataContext0_ForReadOnly.expectedLocationsCount = 0;
                return true;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class MenuBody_TypedDataContext1 : MenuBody.MenuBody_TypedDataContext0 {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            protected bool BargeIn;
            
            protected int NoDigitTimeout;
            
            protected int MultiDigitDelay;
            
            public MenuBody_TypedDataContext1(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext1.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext1(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext1.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext1(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting CollectedDataSettings {
                get {
                    return ((global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting)(this.GetVariableValue((2 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((2 + this.locationsOffset), value);
                }
            }
            
            protected global::Elderix.Routing.Workflow.Common.Media.IMediaRecord MediaRecord {
                get {
                    return ((global::Elderix.Routing.Workflow.Common.Media.IMediaRecord)(this.GetVariableValue((3 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((3 + this.locationsOffset), value);
                }
            }
            
            protected string CollectedDataOut {
                get {
                    return ((string)(this.GetVariableValue((5 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((5 + this.locationsOffset), value);
                }
            }
            
            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            protected override void GetValueTypeValues() {
                this.BargeIn = ((bool)(this.GetVariableValue((0 + this.locationsOffset))));
                this.NoDigitTimeout = ((int)(this.GetVariableValue((1 + this.locationsOffset))));
                this.MultiDigitDelay = ((int)(this.GetVariableValue((4 + this.locationsOffset))));
                base.GetValueTypeValues();
            }
            
            protected override void SetValueTypeValues() {
                this.SetVariableValue((0 + this.locationsOffset), this.BargeIn);
                this.SetVariableValue((1 + this.locationsOffset), this.NoDigitTimeout);
                this.SetVariableValue((4 + this.locationsOffset), this.MultiDigitDelay);
                base.SetValueTypeValues();
            }
            
            public static new bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 6))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 6);
                }
                MenuBody.MenuBody_TypedDataContext1.expectedLocationsCount = 6;
                if (((locationReferences[(offset + 2)].Name != "CollectedDataSettings") 
                            || (locationReferences[(offset + 2)].Type != typeof(global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting)))) {
                    return false;
                }
                if (((locationReferences[(offset + 3)].Name != "MediaRecord") 
                            || (locationReferences[(offset + 3)].Type != typeof(global::Elderix.Routing.Workflow.Common.Media.IMediaRecord)))) {
                    return false;
                }
                if (((locationReferences[(offset + 5)].Name != "CollectedDataOut") 
                            || (locationReferences[(offset + 5)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 0)].Name != "BargeIn") 
                            || (locationReferences[(offset + 0)].Type != typeof(bool)))) {
                    return false;
                }
                if (((locationReferences[(offset + 1)].Name != "NoDigitTimeout") 
                            || (locationReferences[(offset + 1)].Type != typeof(int)))) {
                    return false;
                }
                if (((locationReferences[(offset + 4)].Name != "MultiDigitDelay") 
                            || (locationReferences[(offset + 4)].Type != typeof(int)))) {
                    return false;
                }
                return MenuBody.MenuBody_TypedDataContext0.Validate(locationReferences, false, offset);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class MenuBody_TypedDataContext1_ForReadOnly : MenuBody.MenuBody_TypedDataContext0_ForReadOnly {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            protected bool BargeIn;
            
            protected int NoDigitTimeout;
            
            protected int MultiDigitDelay;
            
            public MenuBody_TypedDataContext1_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext1_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext1_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext1_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext1_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting CollectedDataSettings {
                get {
                    return ((global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting)(this.GetVariableValue((2 + this.locationsOffset))));
                }
            }
            
            protected global::Elderix.Routing.Workflow.Common.Media.IMediaRecord MediaRecord {
                get {
                    return ((global::Elderix.Routing.Workflow.Common.Media.IMediaRecord)(this.GetVariableValue((3 + this.locationsOffset))));
                }
            }
            
            protected string CollectedDataOut {
                get {
                    return ((string)(this.GetVariableValue((5 + this.locationsOffset))));
                }
            }
            
            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            protected override void GetValueTypeValues() {
                this.BargeIn = ((bool)(this.GetVariableValue((0 + this.locationsOffset))));
                this.NoDigitTimeout = ((int)(this.GetVariableValue((1 + this.locationsOffset))));
                this.MultiDigitDelay = ((int)(this.GetVariableValue((4 + this.locationsOffset))));
                base.GetValueTypeValues();
            }
            
            public static new bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 6))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 6);
                }
                MenuBody.MenuBody_TypedDataContext1_ForReadOnly.expectedLocationsCount = 6;
                if (((locationReferences[(offset + 2)].Name != "CollectedDataSettings") 
                            || (locationReferences[(offset + 2)].Type != typeof(global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting)))) {
                    return false;
                }
                if (((locationReferences[(offset + 3)].Name != "MediaRecord") 
                            || (locationReferences[(offset + 3)].Type != typeof(global::Elderix.Routing.Workflow.Common.Media.IMediaRecord)))) {
                    return false;
                }
                if (((locationReferences[(offset + 5)].Name != "CollectedDataOut") 
                            || (locationReferences[(offset + 5)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 0)].Name != "BargeIn") 
                            || (locationReferences[(offset + 0)].Type != typeof(bool)))) {
                    return false;
                }
                if (((locationReferences[(offset + 1)].Name != "NoDigitTimeout") 
                            || (locationReferences[(offset + 1)].Type != typeof(int)))) {
                    return false;
                }
                if (((locationReferences[(offset + 4)].Name != "MultiDigitDelay") 
                            || (locationReferences[(offset + 4)].Type != typeof(int)))) {
                    return false;
                }
                return MenuBody.MenuBody_TypedDataContext0_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class MenuBody_TypedDataContext2 : MenuBody.MenuBody_TypedDataContext1 {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            protected int OriginalNoDigitTimeoutVariable;
            
            public MenuBody_TypedDataContext2(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext2.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext2(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext2.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext2(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected string CollectDataVariable {
                get {
                    return ((string)(this.GetVariableValue((6 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((6 + this.locationsOffset), value);
                }
            }
            
            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            internal System.Linq.Expressions.Expression __Expr24GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.OriginalNoDigitTimeoutVariable;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr24Get() {
                return this.OriginalNoDigitTimeoutVariable;
            }
            
            public int ValueType___Expr24Get() {
                this.GetValueTypeValues();
                return this.__Expr24Get();
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public void __Expr24Set(int value) {
                this.OriginalNoDigitTimeoutVariable = value;
            }
            
            public void ValueType___Expr24Set(int value) {
                this.GetValueTypeValues();
                this.__Expr24Set(value);
                this.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr28GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expr = () => this.CollectDataVariable;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public string __Expr28Get() {
                return this.CollectDataVariable;
            }
            
            public string ValueType___Expr28Get() {
                this.GetValueTypeValues();
                return this.__Expr28Get();
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public void __Expr28Set(string value) {
                this.CollectDataVariable = value;
            }
            
            public void ValueType___Expr28Set(string value) {
                this.GetValueTypeValues();
                this.__Expr28Set(value);
                this.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr40GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expr = () => this.CollectDataVariable;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public string __Expr40Get() {
                return this.CollectDataVariable;
            }
            
            public string ValueType___Expr40Get() {
                this.GetValueTypeValues();
                return this.__Expr40Get();
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public void __Expr40Set(string value) {
                this.CollectDataVariable = value;
            }
            
            public void ValueType___Expr40Set(string value) {
                this.GetValueTypeValues();
                this.__Expr40Set(value);
                this.SetValueTypeValues();
            }
            
            internal System.Linq.Expressions.Expression __Expr45GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expr = () => this.CollectedDataOut;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public string __Expr45Get() {
                return this.CollectedDataOut;
            }
            
            public string ValueType___Expr45Get() {
                this.GetValueTypeValues();
                return this.__Expr45Get();
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public void __Expr45Set(string value) {
                this.CollectedDataOut = value;
            }
            
            public void ValueType___Expr45Set(string value) {
                this.GetValueTypeValues();
                this.__Expr45Set(value);
                this.SetValueTypeValues();
            }
            
            protected override void GetValueTypeValues() {
                this.OriginalNoDigitTimeoutVariable = ((int)(this.GetVariableValue((7 + this.locationsOffset))));
                base.GetValueTypeValues();
            }
            
            protected override void SetValueTypeValues() {
                this.SetVariableValue((7 + this.locationsOffset), this.OriginalNoDigitTimeoutVariable);
                base.SetValueTypeValues();
            }
            
            public static new bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 8))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 8);
                }
                MenuBody.MenuBody_TypedDataContext2.expectedLocationsCount = 8;
                if (((locationReferences[(offset + 6)].Name != "CollectDataVariable") 
                            || (locationReferences[(offset + 6)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 7)].Name != "OriginalNoDigitTimeoutVariable") 
                            || (locationReferences[(offset + 7)].Type != typeof(int)))) {
                    return false;
                }
                return MenuBody.MenuBody_TypedDataContext1.Validate(locationReferences, false, offset);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private partial class MenuBody_TypedDataContext2_ForReadOnly : MenuBody.MenuBody_TypedDataContext1_ForReadOnly {
            
            private int locationsOffset;
            
            private static int expectedLocationsCount;
            
            protected int OriginalNoDigitTimeoutVariable;
            
            public MenuBody_TypedDataContext2_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext2_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext2_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset((locations.Count - MenuBody.MenuBody_TypedDataContext2_ForReadOnly.expectedLocationsCount));
                }
            }
            
            public MenuBody_TypedDataContext2_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }
            
            protected string CollectDataVariable {
                get {
                    return ((string)(this.GetVariableValue((6 + this.locationsOffset))));
                }
            }
            
            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            
            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(this.locationsOffset);
            }
            
            internal System.Linq.Expressions.Expression __Expr0GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expr = () => (this.BargeIn == true);
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr0Get() {
                return this.BargeIn;
            }
            
            public bool ValueType___Expr0Get() {
                this.GetValueTypeValues();
                return this.__Expr0Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr23GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.NoDigitTimeout;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr23Get() {
                return this.NoDigitTimeout;
            }
            
            public int ValueType___Expr23Get() {
                this.GetValueTypeValues();
                return this.__Expr23Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr25GetTree() {
                System.Linq.Expressions.Expression<System.Func<System.Guid>> expr = () => this.CollectedDataSettings.GreetingPromptRefID;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public System.Guid __Expr25Get() {
                return this.CollectedDataSettings.GreetingPromptRefID;
            }
            
            public System.Guid ValueType___Expr25Get() {
                this.GetValueTypeValues();
                return this.__Expr25Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr26GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expr = () => this.BargeIn;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr26Get() {
                return this.BargeIn;
            }
            
            public bool ValueType___Expr26Get() {
                this.GetValueTypeValues();
                return this.__Expr26Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr27GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expr = () => (this.CollectedDataSettings.RecognitionEnabled == true);
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr27Get() {
                return this.CollectedDataSettings.RecognitionEnabled;
            }
            
            public bool ValueType___Expr27Get() {
                this.GetValueTypeValues();
                return this.__Expr27Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr29GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => (this.NoDigitTimeout + System.Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds));
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr29Get() {
                return (this.NoDigitTimeout + System.Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds));
            }
            
            public int ValueType___Expr29Get() {
                this.GetValueTypeValues();
                return this.__Expr29Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr30GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expr = () => this.CollectedDataSettings.TerminatingDigit;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public string __Expr30Get() {
                return this.CollectedDataSettings.TerminatingDigit;
            }
            
            public string ValueType___Expr30Get() {
                this.GetValueTypeValues();
                return this.__Expr30Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr31GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.MultiDigitDelay;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr31Get() {
                return this.MultiDigitDelay;
            }
            
            public int ValueType___Expr31Get() {
                this.GetValueTypeValues();
                return this.__Expr31Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr32GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.CollectedDataSettings.ConfidenceThreshold;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr32Get() {
                return this.CollectedDataSettings.ConfidenceThreshold;
            }
            
            public int ValueType___Expr32Get() {
                this.GetValueTypeValues();
                return this.__Expr32Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr33GetTree() {
                System.Linq.Expressions.Expression<System.Func<global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes>> expr = () => this.CollectedDataSettings.SpeechGrammarType;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes __Expr33Get() {
                return this.CollectedDataSettings.SpeechGrammarType;
            }
            
            public global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes ValueType___Expr33Get() {
                this.GetValueTypeValues();
                return this.__Expr33Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr34GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.CollectedDataSettings.MaxDigitCollect;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr34Get() {
                return this.CollectedDataSettings.MaxDigitCollect;
            }
            
            public int ValueType___Expr34Get() {
                this.GetValueTypeValues();
                return this.__Expr34Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr35GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.OriginalNoDigitTimeoutVariable;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr35Get() {
                return this.OriginalNoDigitTimeoutVariable;
            }
            
            public int ValueType___Expr35Get() {
                this.GetValueTypeValues();
                return this.__Expr35Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr36GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.CollectedDataSettings.MinDigitCollect;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr36Get() {
                return this.CollectedDataSettings.MinDigitCollect;
            }
            
            public int ValueType___Expr36Get() {
                this.GetValueTypeValues();
                return this.__Expr36Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr37GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expr = () => this.BargeIn;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr37Get() {
                return this.BargeIn;
            }
            
            public bool ValueType___Expr37Get() {
                this.GetValueTypeValues();
                return this.__Expr37Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr38GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => System.Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds);
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public int __Expr38Get() {
                return System.Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds);
            }
            
            public int ValueType___Expr38Get() {
                this.GetValueTypeValues();
                return this.__Expr38Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr39GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expr = () => this.CollectedDataSettings.SpeechGrammar;
                return this.RewriteExpressionTree(expr);
            }
            
            [System.Diagnostics.DebuggerHidden()]
            public string __Expr39Get() {
                return this.CollectedDataSettings.SpeechGrammar;
            }
            
            public string ValueType___Expr39Get() {
                this.GetValueTypeValues();
                return this.__Expr39Get();
            }
            
            internal System.Linq.Expressions.Expression __Expr41GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expr = () => this.NoDigitTimeout;
                return this.RewriteExpressionTree(expr);
            }
        }
    }
}

#pragma warning restore 1591
