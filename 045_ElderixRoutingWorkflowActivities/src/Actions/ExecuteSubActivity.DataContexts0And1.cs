using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Activities.Debugger;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace Elderix.Routing.Workflow.Activities.Actions
{
    public partial class ExecuteSubActivity : Activity, ISupportInitialize, ICompiledExpressionRoot
    {
        private partial class ExecuteSubActivity_TypedDataContext0_ForReadOnly : CompiledDataContext
        {
            public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
            {
                if (validateLocationCount)
                {
                    if (locationReferences.Count < 0)
                    {
                        return false;
                    }
                }
                expectedLocationsCount = (0);
                return true;
            }
        }
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private class ExecuteSubActivity_TypedDataContext1 : ExecuteSubActivity_TypedDataContext0
        {
            protected bool BargeIn;
            protected bool WaitForCompletion;
            protected int Timeout;
            protected System.Guid WaitingForExecutionPromptRefID;
            private int locationsOffset;
            private static int expectedLocationsCount = 0;
            public ExecuteSubActivity_TypedDataContext1(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) :
                    base(locations, activityContext, false)
            {
                if (computelocationsOffset)
                {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            public ExecuteSubActivity_TypedDataContext1(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) :
                    base(locations, false)
            {
                if (computelocationsOffset)
                {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            public ExecuteSubActivity_TypedDataContext1(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) :
                    base(locationReferences)
            {
            }
            protected global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess theProcess
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess)(this.GetVariableValue((1 
                                    + this.locationsOffset))));
                }
                set
                {
                    this.SetVariableValue((1 
                                    + this.locationsOffset), value);
                }
            }
            protected global::Elderix.Routing.Workflow.Common.Media.IMediaRecord MediaRecord
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Common.Media.IMediaRecord)(this.GetVariableValue((3 
                                    + this.locationsOffset))));
                }
                set
                {
                    this.SetVariableValue((3 
                                    + this.locationsOffset), value);
                }
            }
            protected global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult Result
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Activities.Execution.ExecutionResult)(this.GetVariableValue((5 
                                    + this.locationsOffset))));
                }
                set
                {
                    this.SetVariableValue((5 
                                    + this.locationsOffset), value);
                }
            }
            protected jaltaRen.Framework.Common.Logging.Token token
            {
                get
                {
                    return ((jaltaRen.Framework.Common.Logging.Token)(this.GetVariableValue((6 
                                    + this.locationsOffset))));
                }
                set
                {
                    this.SetVariableValue((6 
                                    + this.locationsOffset), value);
                }
            }
            protected global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity parent
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity)(this.GetVariableValue((8 
                                    + this.locationsOffset))));
                }
                set
                {
                    this.SetVariableValue((8 
                                    + this.locationsOffset), value);
                }
            }
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
            {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            public virtual void SetLocationsOffset(int locationsOffsetValue)
            {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }
            internal System.Linq.Expressions.Expression __Expr4GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>>)(() => this.Result));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult __Expr4Get()
            {
                return this.Result;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult ValueType___Expr4Get()
            {
                this.GetValueTypeValues();
                return this.__Expr4Get();
            }
            [DebuggerHidden()]
            public void __Expr4Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.Result = value;
            }
            public void ValueType___Expr4Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.GetValueTypeValues();
                this.__Expr4Set(value);
                this.SetValueTypeValues();
            }
            internal System.Linq.Expressions.Expression __Expr12GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>>)(() => this.Result));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult __Expr12Get()
            {
                return this.Result;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult ValueType___Expr12Get()
            {
                this.GetValueTypeValues();
                return this.__Expr12Get();
            }
            [DebuggerHidden()]
            public void __Expr12Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.Result = value;
            }
            public void ValueType___Expr12Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.GetValueTypeValues();
                this.__Expr12Set(value);
                this.SetValueTypeValues();
            }
            internal System.Linq.Expressions.Expression __Expr19GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>>)(() => this.Result));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult __Expr19Get()
            {
                return this.Result;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult ValueType___Expr19Get()
            {
                this.GetValueTypeValues();
                return this.__Expr19Get();
            }
            [DebuggerHidden()]
            public void __Expr19Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.Result = value;
            }
            public void ValueType___Expr19Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.GetValueTypeValues();
                this.__Expr19Set(value);
                this.SetValueTypeValues();
            }
            internal System.Linq.Expressions.Expression __Expr27GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.ExecutionResult>>)(() => this.Result));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult __Expr27Get()
            {
                return this.Result;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult ValueType___Expr27Get()
            {
                this.GetValueTypeValues();
                return this.__Expr27Get();
            }
            [DebuggerHidden()]
            public void __Expr27Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.Result = value;
            }
            public void ValueType___Expr27Set(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult value)
            {
                this.GetValueTypeValues();
                this.__Expr27Set(value);
                this.SetValueTypeValues();
            }
            protected override void GetValueTypeValues()
            {
                this.BargeIn = ((bool)(this.GetVariableValue(this.locationsOffset)));
                this.WaitForCompletion = ((bool)(this.GetVariableValue((2 
                                + this.locationsOffset))));
                this.Timeout = ((int)(this.GetVariableValue((4 
                                + this.locationsOffset))));
                this.WaitingForExecutionPromptRefID = ((System.Guid)(this.GetVariableValue((7 
                                + this.locationsOffset))));
                base.GetValueTypeValues();
            }
            protected override void SetValueTypeValues()
            {
                this.SetVariableValue(this.locationsOffset, this.BargeIn);
                this.SetVariableValue((2 
                                + this.locationsOffset), this.WaitForCompletion);
                this.SetVariableValue((4 
                                + this.locationsOffset), this.Timeout);
                this.SetVariableValue((7 
                                + this.locationsOffset), this.WaitingForExecutionPromptRefID);
                base.SetValueTypeValues();
            }
            public static new bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
            {
                if (validateLocationCount)
                {
                    if (locationReferences.Count < 9)
                    {
                        return false;
                    }
                }
                if (validateLocationCount)
                {
                    offset = locationReferences.Count - 9;
                }
                expectedLocationsCount = (9);
                if (locationReferences[offset + 1].Name != "theProcess" ||
                    locationReferences[offset + 1].Type != typeof(Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess))
                {
                    return false;
                }
                if (locationReferences[offset + 3].Name != "MediaRecord" ||
                    locationReferences[offset + 3].Type != typeof(Elderix.Routing.Workflow.Common.Media.IMediaRecord))
                {
                    return false;
                }
                if (locationReferences[offset + 5].Name != "Result" ||
                    locationReferences[offset + 5].Type != typeof(Elderix.Routing.Workflow.Activities.Execution.ExecutionResult))
                {
                    return false;
                }
                if (locationReferences[offset + 6].Name != "token" ||
                    locationReferences[offset + 6].Type != typeof(jaltaRen.Framework.Common.Logging.Token))
                {
                    return false;
                }
                if (locationReferences[offset + 8].Name != "parent" ||
                    locationReferences[offset + 8].Type != typeof(Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity))
                {
                    return false;
                }
                if (locationReferences[offset + 0].Name != "BargeIn" ||
                    locationReferences[offset + 0].Type != typeof(bool))
                {
                    return false;
                }
                if (locationReferences[offset + 2].Name != "WaitForCompletion" ||
                    locationReferences[offset + 2].Type != typeof(bool))
                {
                    return false;
                }
                if (locationReferences[offset + 4].Name != "Timeout" ||
                    locationReferences[offset + 4].Type != typeof(int))
                {
                    return false;
                }
                if (locationReferences[offset + 7].Name != "WaitingForExecutionPromptRefID" ||
                    locationReferences[offset + 7].Type != typeof(System.Guid))
                {
                    return false;
                }
                return ExecuteSubActivity.ExecuteSubActivity_TypedDataContext0.Validate(locationReferences, false, offset);
            }
        }
        [GeneratedCode("System.Activities", "4.0.0.0")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private partial class ExecuteSubActivity_TypedDataContext1_ForReadOnly : ExecuteSubActivity_TypedDataContext0_ForReadOnly
        {
            protected bool BargeIn;
            protected bool WaitForCompletion;
            protected int Timeout;
            protected System.Guid WaitingForExecutionPromptRefID;
            private int locationsOffset;
            private static int expectedLocationsCount = 0;
            public ExecuteSubActivity_TypedDataContext1_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) :
                    base(locations, activityContext, false)
            {
                if (computelocationsOffset)
                {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            public ExecuteSubActivity_TypedDataContext1_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) :
                    base(locations, false)
            {
                if (computelocationsOffset)
                {
                    this.SetLocationsOffset((locations.Count - expectedLocationsCount));
                }
            }
            public ExecuteSubActivity_TypedDataContext1_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) :
                    base(locationReferences)
            {
            }
            protected global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess theProcess
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess)(this.GetVariableValue((1 
                                    + this.locationsOffset))));
                }
            }
            protected global::Elderix.Routing.Workflow.Common.Media.IMediaRecord MediaRecord
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Common.Media.IMediaRecord)(this.GetVariableValue((3 
                                    + this.locationsOffset))));
                }
            }
            protected global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult Result
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Activities.Execution.ExecutionResult)(this.GetVariableValue((5 
                                    + this.locationsOffset))));
                }
            }
            protected jaltaRen.Framework.Common.Logging.Token token
            {
                get
                {
                    return ((jaltaRen.Framework.Common.Logging.Token)(this.GetVariableValue((6 
                                    + this.locationsOffset))));
                }
            }
            protected global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity parent
            {
                get
                {
                    return ((Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity)(this.GetVariableValue((8 
                                    + this.locationsOffset))));
                }
            }
            internal static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
            {
                return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
            }
            public virtual void SetLocationsOffset(int locationsOffsetValue)
            {
                this.locationsOffset = locationsOffsetValue;
                base.SetLocationsOffset(locationsOffset);
            }
            internal System.Linq.Expressions.Expression __Expr0GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.WaitForCompletion == false));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr0Get()
            {
                return (this.WaitForCompletion == false);
            }
            public bool ValueType___Expr0Get()
            {
                this.GetValueTypeValues();
                return this.__Expr0Get();
            }
            internal System.Linq.Expressions.Expression __Expr1GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.BargeIn == true && this.WaitingForExecutionPromptRefID != System.Guid.Empty));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr1Get()
            {
                return ((this.BargeIn == true) 
                            && (this.WaitingForExecutionPromptRefID != System.Guid.Empty));
            }
            public bool ValueType___Expr1Get()
            {
                this.GetValueTypeValues();
                return this.__Expr1Get();
            }
            internal System.Linq.Expressions.Expression __Expr2GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<System.Guid>> exprTree = ((System.Linq.Expressions.Expression<System.Func<System.Guid>>)(() => this.WaitingForExecutionPromptRefID));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public System.Guid __Expr2Get()
            {
                return this.WaitingForExecutionPromptRefID;
            }
            public System.Guid ValueType___Expr2Get()
            {
                this.GetValueTypeValues();
                return this.__Expr2Get();
            }
            internal System.Linq.Expressions.Expression __Expr3GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.BargeIn));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr3Get()
            {
                return this.BargeIn;
            }
            public bool ValueType___Expr3Get()
            {
                this.GetValueTypeValues();
                return this.__Expr3Get();
            }
            internal System.Linq.Expressions.Expression __Expr5GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>> exprTree = ((System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>>)(() => this.token));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public jaltaRen.Framework.Common.Logging.Token __Expr5Get()
            {
                return this.token;
            }
            public jaltaRen.Framework.Common.Logging.Token ValueType___Expr5Get()
            {
                this.GetValueTypeValues();
                return this.__Expr5Get();
            }
            internal System.Linq.Expressions.Expression __Expr6GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.WaitForCompletion));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr6Get()
            {
                return this.WaitForCompletion;
            }
            public bool ValueType___Expr6Get()
            {
                this.GetValueTypeValues();
                return this.__Expr6Get();
            }
            internal System.Linq.Expressions.Expression __Expr7GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Media.IMediaRecord>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Media.IMediaRecord>>)(() => this.MediaRecord));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.Media.IMediaRecord __Expr7Get()
            {
                return this.MediaRecord;
            }
            public global::Elderix.Routing.Workflow.Common.Media.IMediaRecord ValueType___Expr7Get()
            {
                this.GetValueTypeValues();
                return this.__Expr7Get();
            }
            internal System.Linq.Expressions.Expression __Expr8GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess>>)(() => this.theProcess));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess __Expr8Get()
            {
                return this.theProcess;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess ValueType___Expr8Get()
            {
                this.GetValueTypeValues();
                return this.__Expr8Get();
            }
            internal System.Linq.Expressions.Expression __Expr9GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity>>)(() => this.parent));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity __Expr9Get()
            {
                return this.parent;
            }
            public global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity ValueType___Expr9Get()
            {
                this.GetValueTypeValues();
                return this.__Expr9Get();
            }
            internal System.Linq.Expressions.Expression __Expr10GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<System.Guid>> exprTree = ((System.Linq.Expressions.Expression<System.Func<System.Guid>>)(() => this.WaitingForExecutionPromptRefID));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public System.Guid __Expr10Get()
            {
                return this.WaitingForExecutionPromptRefID;
            }
            public System.Guid ValueType___Expr10Get()
            {
                this.GetValueTypeValues();
                return this.__Expr10Get();
            }
            internal System.Linq.Expressions.Expression __Expr11GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.BargeIn));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr11Get()
            {
                return this.BargeIn;
            }
            public bool ValueType___Expr11Get()
            {
                this.GetValueTypeValues();
                return this.__Expr11Get();
            }
            internal System.Linq.Expressions.Expression __Expr13GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>> exprTree = ((System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>>)(() => this.token));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public jaltaRen.Framework.Common.Logging.Token __Expr13Get()
            {
                return this.token;
            }
            public jaltaRen.Framework.Common.Logging.Token ValueType___Expr13Get()
            {
                this.GetValueTypeValues();
                return this.__Expr13Get();
            }
            internal System.Linq.Expressions.Expression __Expr14GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.WaitForCompletion));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr14Get()
            {
                return this.WaitForCompletion;
            }
            public bool ValueType___Expr14Get()
            {
                this.GetValueTypeValues();
                return this.__Expr14Get();
            }
            internal System.Linq.Expressions.Expression __Expr15GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Media.IMediaRecord>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Media.IMediaRecord>>)(() => this.MediaRecord));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.Media.IMediaRecord __Expr15Get()
            {
                return this.MediaRecord;
            }
            public global::Elderix.Routing.Workflow.Common.Media.IMediaRecord ValueType___Expr15Get()
            {
                this.GetValueTypeValues();
                return this.__Expr15Get();
            }
            internal System.Linq.Expressions.Expression __Expr16GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess>>)(() => this.theProcess));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess __Expr16Get()
            {
                return this.theProcess;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess ValueType___Expr16Get()
            {
                this.GetValueTypeValues();
                return this.__Expr16Get();
            }
            internal System.Linq.Expressions.Expression __Expr17GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity>>)(() => this.parent));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity __Expr17Get()
            {
                return this.parent;
            }
            public global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity ValueType___Expr17Get()
            {
                this.GetValueTypeValues();
                return this.__Expr17Get();
            }
            internal System.Linq.Expressions.Expression __Expr18GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.WaitingForExecutionPromptRefID == System.Guid.Empty));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr18Get()
            {
                return (this.WaitingForExecutionPromptRefID == System.Guid.Empty);
            }
            public bool ValueType___Expr18Get()
            {
                this.GetValueTypeValues();
                return this.__Expr18Get();
            }
            internal System.Linq.Expressions.Expression __Expr20GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>> exprTree = ((System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>>)(() => this.token));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public jaltaRen.Framework.Common.Logging.Token __Expr20Get()
            {
                return this.token;
            }
            public jaltaRen.Framework.Common.Logging.Token ValueType___Expr20Get()
            {
                this.GetValueTypeValues();
                return this.__Expr20Get();
            }
            internal System.Linq.Expressions.Expression __Expr21GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.WaitForCompletion));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr21Get()
            {
                return this.WaitForCompletion;
            }
            public bool ValueType___Expr21Get()
            {
                this.GetValueTypeValues();
                return this.__Expr21Get();
            }
            internal System.Linq.Expressions.Expression __Expr22GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Media.IMediaRecord>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Common.Media.IMediaRecord>>)(() => this.MediaRecord));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Common.Media.IMediaRecord __Expr22Get()
            {
                return this.MediaRecord;
            }
            public global::Elderix.Routing.Workflow.Common.Media.IMediaRecord ValueType___Expr22Get()
            {
                this.GetValueTypeValues();
                return this.__Expr22Get();
            }
            internal System.Linq.Expressions.Expression __Expr23GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess>>)(() => this.theProcess));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess __Expr23Get()
            {
                return this.theProcess;
            }
            public global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess ValueType___Expr23Get()
            {
                this.GetValueTypeValues();
                return this.__Expr23Get();
            }
            internal System.Linq.Expressions.Expression __Expr24GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity>> exprTree = ((System.Linq.Expressions.Expression<System.Func<Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity>>)(() => this.parent));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity __Expr24Get()
            {
                return this.parent;
            }
            public global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.ExecuteActivity ValueType___Expr24Get()
            {
                this.GetValueTypeValues();
                return this.__Expr24Get();
            }
            internal System.Linq.Expressions.Expression __Expr25GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<System.Guid>> exprTree = ((System.Linq.Expressions.Expression<System.Func<System.Guid>>)(() => this.WaitingForExecutionPromptRefID));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public System.Guid __Expr25Get()
            {
                return this.WaitingForExecutionPromptRefID;
            }
            public System.Guid ValueType___Expr25Get()
            {
                this.GetValueTypeValues();
                return this.__Expr25Get();
            }
            internal System.Linq.Expressions.Expression __Expr26GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<bool>> exprTree = ((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.BargeIn));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public bool __Expr26Get()
            {
                return this.BargeIn;
            }
            public bool ValueType___Expr26Get()
            {
                this.GetValueTypeValues();
                return this.__Expr26Get();
            }
            internal System.Linq.Expressions.Expression __Expr28GetTree()
            {
                System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>> exprTree = ((System.Linq.Expressions.Expression<System.Func<jaltaRen.Framework.Common.Logging.Token>>)(() => this.token));
                return this.RewriteExpressionTree(exprTree);
            }
            [DebuggerHidden()]
            public jaltaRen.Framework.Common.Logging.Token __Expr28Get()
            {
                return this.token;
            }
        }
    }
}
