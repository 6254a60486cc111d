#pragma warning disable 1591

namespace Elderix.Routing.Workflow.Activities.Actions {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Activities;
    using System.Collections;
    
    
    public partial class CollectDigits : System.Activities.Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot {

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class CollectDigits_TypedDataContext45 : CollectDigits.CollectDigits_TypedDataContext40 {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            protected bool CollectedConfirmationDataIsSpeech;

            public CollectDigits_TypedDataContext45(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext45(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext45(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            protected string CollectedConfirmationData {
                get {
                    return ((string)(this.GetVariableValue((17 + this.locationsOffset))));
                }
                set {
                    this.SetVariableValue((17 + this.locationsOffset), ((object)(value)));
                }
            }

            protected object SpeechData {
                get {
                    return this.GetVariableValue((18 + this.locationsOffset));
                }
                set {
                    this.SetVariableValue((18 + this.locationsOffset), value);
                }
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            internal System.Linq.Expressions.Expression __Expr64GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<int>>)(() => this.NoDigitTimeout));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public int __Expr64Get() {
                return this.NoDigitTimeout;
            }

            public int ValueType___Expr64Get() {
                this.GetValueTypeValues();
                return this.__Expr64Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr64Set(int value) {
                this.NoDigitTimeout = value;
            }

            public void ValueType___Expr64Set(int value) {
                this.GetValueTypeValues();
                this.__Expr64Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr66GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CollectedConfirmationData));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public string __Expr66Get() {
                return this.CollectedConfirmationData;
            }

            public string ValueType___Expr66Get() {
                this.GetValueTypeValues();
                return this.__Expr66Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr66Set(string value) {
                this.CollectedConfirmationData = value;
            }

            public void ValueType___Expr66Set(string value) {
                this.GetValueTypeValues();
                this.__Expr66Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr80GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CollectedConfirmationData));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public string __Expr80Get() {
                return this.CollectedConfirmationData;
            }

            public string ValueType___Expr80Get() {
                this.GetValueTypeValues();
                return this.__Expr80Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr80Set(string value) {
                this.CollectedConfirmationData = value;
            }

            public void ValueType___Expr80Set(string value) {
                this.GetValueTypeValues();
                this.__Expr80Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr98GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CollectedConfirmationData));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public string __Expr98Get() {
                return this.CollectedConfirmationData;
            }

            public string ValueType___Expr98Get() {
                this.GetValueTypeValues();
                return this.__Expr98Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr98Set(string value) {
                this.CollectedConfirmationData = value;
            }

            public void ValueType___Expr98Set(string value) {
                this.GetValueTypeValues();
                this.__Expr98Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr105GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CollectedConfirmationData));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public string __Expr105Get() {
                return this.CollectedConfirmationData;
            }

            public string ValueType___Expr105Get() {
                this.GetValueTypeValues();
                return this.__Expr105Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr105Set(string value) {
                this.CollectedConfirmationData = value;
            }

            public void ValueType___Expr105Set(string value) {
                this.GetValueTypeValues();
                this.__Expr105Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr114GetTree() {
                System.Linq.Expressions.Expression<System.Func<string>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CollectedConfirmationData));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public string __Expr114Get() {
                return this.CollectedConfirmationData;
            }

            public string ValueType___Expr114Get() {
                this.GetValueTypeValues();
                return this.__Expr114Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr114Set(string value) {
                this.CollectedConfirmationData = value;
            }

            public void ValueType___Expr114Set(string value) {
                this.GetValueTypeValues();
                this.__Expr114Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr115GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.CollectedConfirmationDataIsSpeech));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr115Get() {
                return this.CollectedConfirmationDataIsSpeech;
            }

            public bool ValueType___Expr115Get() {
                this.GetValueTypeValues();
                return this.__Expr115Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr115Set(bool value) {
                this.CollectedConfirmationDataIsSpeech = value;
            }

            public void ValueType___Expr115Set(bool value) {
                this.GetValueTypeValues();
                this.__Expr115Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr120GetTree() {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>>)(() => this.ReturnCode));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.eActivityReturns __Expr120Get() {
                return this.ReturnCode;
            }

            public global::Elderix.Routing.Workflow.Common.eActivityReturns ValueType___Expr120Get() {
                this.GetValueTypeValues();
                return this.__Expr120Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr120Set(global::Elderix.Routing.Workflow.Common.eActivityReturns value) {
                this.ReturnCode = value;
            }

            public void ValueType___Expr120Set(global::Elderix.Routing.Workflow.Common.eActivityReturns value) {
                this.GetValueTypeValues();
                this.__Expr120Set(value);
                this.SetValueTypeValues();
            }

            internal System.Linq.Expressions.Expression __Expr122GetTree() {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.eActivityReturns>>)(() => this.ReturnCode));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.eActivityReturns __Expr122Get() {
                return this.ReturnCode;
            }

            public global::Elderix.Routing.Workflow.Common.eActivityReturns ValueType___Expr122Get() {
                this.GetValueTypeValues();
                return this.__Expr122Get();
            }

            [System.Diagnostics.DebuggerHidden()]
            public void __Expr122Set(global::Elderix.Routing.Workflow.Common.eActivityReturns value) {
                this.ReturnCode = value;
            }

            public void ValueType___Expr122Set(global::Elderix.Routing.Workflow.Common.eActivityReturns value) {
                this.GetValueTypeValues();
                this.__Expr122Set(value);
                this.SetValueTypeValues();
            }

            protected override void GetValueTypeValues() {
                this.CollectedConfirmationDataIsSpeech = ((bool)(this.GetVariableValue((19 + this.locationsOffset))));
                base.GetValueTypeValues();
            }

            protected override void SetValueTypeValues() {
                this.SetVariableValue((19 + this.locationsOffset), ((object)(this.CollectedConfirmationDataIsSpeech)));
                base.SetValueTypeValues();
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 20))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 20);
                }
                expectedLocationsCount = 20;
                if (((locationReferences[(offset + 17)].Name != "CollectedConfirmationData") 
                            || (locationReferences[(offset + 17)].Type != typeof(string)))) {
                    return false;
                }
                if (((locationReferences[(offset + 18)].Name != "SpeechData") 
                            || (locationReferences[(offset + 18)].Type != typeof(object)))) {
                    return false;
                }
                if (((locationReferences[(offset + 19)].Name != "CollectedConfirmationDataIsSpeech") 
                            || (locationReferences[(offset + 19)].Type != typeof(bool)))) {
                    return false;
                }
                return CollectDigits_TypedDataContext40.Validate(locationReferences, false, offset);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class CollectDigits_TypedDataContext44 : CollectDigits.CollectDigits_TypedDataContext40 {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            public CollectDigits_TypedDataContext44(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext44(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext44(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 17))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 17);
                }
                expectedLocationsCount = 17;
                return CollectDigits_TypedDataContext40.Validate(locationReferences, false, offset);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class CollectDigits_TypedDataContext44_ForReadOnly : CollectDigits.CollectDigits_TypedDataContext40_ForReadOnly {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            public CollectDigits_TypedDataContext44_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext44_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext44_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 17))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 17);
                }
                expectedLocationsCount = 17;
                return CollectDigits_TypedDataContext40_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }

        private partial class CollectDigits_TypedDataContext42 : CollectDigits.CollectDigits_TypedDataContext40 {

            public CollectDigits_TypedDataContext42(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 17))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 17);
                }
                expectedLocationsCount = 17;
                return CollectDigits_TypedDataContext40.Validate(locationReferences, false, offset);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class CollectDigits_TypedDataContext42_ForReadOnly : CollectDigits.CollectDigits_TypedDataContext40_ForReadOnly {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            public CollectDigits_TypedDataContext42_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext42_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext42_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 17))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 17);
                }
                expectedLocationsCount = 17;
                return CollectDigits_TypedDataContext40_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class CollectDigits_TypedDataContext43 : CollectDigits.CollectDigits_TypedDataContext40 {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            public CollectDigits_TypedDataContext43(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext43(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext43(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 17))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 17);
                }
                expectedLocationsCount = 17;
                return CollectDigits_TypedDataContext40.Validate(locationReferences, false, offset);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private class CollectDigits_TypedDataContext43_ForReadOnly : CollectDigits.CollectDigits_TypedDataContext40_ForReadOnly {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            public CollectDigits_TypedDataContext43_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext43_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext43_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool  validateLocationCount, int offset) {
                if ((validateLocationCount && (locationReferences.Count < 17))) {
                    return false;
                }
                if (validateLocationCount) {
                    offset = (locationReferences.Count - 17);
                }
                expectedLocationsCount = 17;
                return CollectDigits_TypedDataContext40_ForReadOnly.Validate(locationReferences, false, offset);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.BrowsableAttribute(false)]
        private partial class CollectDigits_TypedDataContext45_ForReadOnly : CollectDigits.CollectDigits_TypedDataContext40_ForReadOnly {
            
            private int locationsOffset;

            private static int expectedLocationsCount;

            protected bool CollectedConfirmationDataIsSpeech;

            public CollectDigits_TypedDataContext45_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool  computelocationsOffset) : 
                    base(locations, activityContext, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext45_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool  computelocationsOffset) : 
                    base(locations, false) {
                if (computelocationsOffset) {
                    this.SetLocationsOffset(locations.Count - expectedLocationsCount);
                }
            }

            public CollectDigits_TypedDataContext45_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : 
                    base(locationReferences) {
            }

            protected string CollectedConfirmationData {
                get {
                    return ((string)(this.GetVariableValue((17 + this.locationsOffset))));
                }
            }

            protected object SpeechData {
                get {
                    return this.GetVariableValue((18 + this.locationsOffset));
                }
            }

            internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, System.Activities.ActivityContext activityContext, System.Activities.Activity compiledRoot, bool forImplementation, int compiledDataContextCount) {
                return System.Activities.XamlIntegration.CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }

            public virtual void SetLocationsOffset(int locationsOffsetValue) {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }

            internal System.Linq.Expressions.Expression __Expr62GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => (this.BargeIn == true)));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr62Get() {
                return this.BargeIn;
            }

            public bool ValueType___Expr62Get() {
                this.GetValueTypeValues();
                return this.__Expr62Get();
            }

            internal System.Linq.Expressions.Expression __Expr63GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<int>>)(() => this.OriginalNoDigitTimeoutVar));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public int __Expr63Get() {
                return this.OriginalNoDigitTimeoutVar;
            }

            public int ValueType___Expr63Get() {
                this.GetValueTypeValues();
                return this.__Expr63Get();
            }

            internal System.Linq.Expressions.Expression __Expr65GetTree() {
                System.Linq.Expressions.Expression<System.Func<bool>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => (this.ConfirmRecognitionEnabled == true)));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public bool __Expr65Get() {
                return this.ConfirmRecognitionEnabled;
            }

            public bool ValueType___Expr65Get() {
                this.GetValueTypeValues();
                return this.__Expr65Get();
            }

            internal System.Linq.Expressions.Expression __Expr67GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<int>>)(() => (this.NoDigitTimeout + System.Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds))));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public int __Expr67Get() {
                return (this.NoDigitTimeout + System.Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds));
            }

            public int ValueType___Expr67Get() {
                this.GetValueTypeValues();
                return this.__Expr67Get();
            }

            internal System.Linq.Expressions.Expression __Expr68GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<int>>)(() => this.MultiDigitDelay));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public int __Expr68Get() {
                return this.MultiDigitDelay;
            }

            public int ValueType___Expr68Get() {
                this.GetValueTypeValues();
                return this.__Expr68Get();
            }

            internal System.Linq.Expressions.Expression __Expr73GetTree() {
                System.Linq.Expressions.Expression<System.Func<int>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<int>>)(() => this.ConfirmConfidenceThreshold));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public int __Expr73Get() {
                return this.ConfirmConfidenceThreshold;
            }

            public int ValueType___Expr73Get() {
                this.GetValueTypeValues();
                return this.__Expr73Get();
            }

            internal System.Linq.Expressions.Expression __Expr74GetTree() {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Speech.GrammarTypes>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Speech.GrammarTypes>>)(() => Elderix.Routing.Workflow.Common.Speech.GrammarTypes.YesNo));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes __Expr74Get() {
                return Elderix.Routing.Workflow.Common.Speech.GrammarTypes.YesNo;
            }

            public global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes ValueType___Expr74Get() {
                this.GetValueTypeValues();
                return this.__Expr74Get();
            }

            internal System.Linq.Expressions.Expression __Expr75GetTree() {
                System.Linq.Expressions.Expression<System.Func<System.Guid>> expTreeLambda = ((System.Linq.Expressions.Expression<System.Func<System.Guid>>)(() => this.ConfirmInputPrompt));
                return this.RewriteExpressionTree(((System.Linq.Expressions.Expression)(expTreeLambda)));
            }

            [System.Diagnostics.DebuggerHidden()]
            public System.Guid __Expr75Get() {
                return this.ConfirmInputPrompt;
            }
        }
    }
}
