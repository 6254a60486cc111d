using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.XamlIntegration;
using System.ComponentModel;
using System.Linq.Expressions;
namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
	public partial class MenuBody : System.Activities.Activity, System.ComponentModel.ISupportInitialize, System.Activities.XamlIntegration.ICompiledExpressionRoot
	{
		private partial class MenuBody_TypedDataContext2_ForReadOnly : MenuBody_TypedDataContext1_ForReadOnly
		{
			[System.Diagnostics.DebuggerHidden]
			public int __Expr41Get()
			{
				return NoDigitTimeout;
			}
			public int ValueType___Expr41Get()
			{
				GetValueTypeValues();
				return __Expr41Get();
			}
			internal System.Linq.Expressions.Expression __Expr42GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectedDataSettings.TerminatingDigit;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr42Get()
			{
				return CollectedDataSettings.TerminatingDigit;
			}
			public string ValueType___Expr42Get()
			{
				GetValueTypeValues();
				return __Expr42Get();
			}
			internal System.Linq.Expressions.Expression __Expr43GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => MultiDigitDelay;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr43Get()
			{
				return MultiDigitDelay;
			}
			public int ValueType___Expr43Get()
			{
				GetValueTypeValues();
				return __Expr43Get();
			}
			internal System.Linq.Expressions.Expression __Expr44GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectDataVariable;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr44Get()
			{
				return CollectDataVariable;
			}
			public string ValueType___Expr44Get()
			{
				GetValueTypeValues();
				return __Expr44Get();
			}
			protected override void GetValueTypeValues()
			{
				OriginalNoDigitTimeoutVariable = ((int)(GetVariableValue(1 + locationsOffset + 6)));
				base.GetValueTypeValues();
			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 8)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 8;
				}
				expectedLocationsCount = 8;
				if (locationReferences[offset + 6].Name != "CollectDataVariable" || locationReferences[offset + 6].Type != typeof(string))
				{
					return false;
				}
				if (locationReferences[offset + 7].Name != "OriginalNoDigitTimeoutVariable" || locationReferences[offset + 7].Type != typeof(int))
				{
					return false;
				}
				return MenuBody_TypedDataContext1_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private class MenuBody_TypedDataContext3 : MenuBody_TypedDataContext2
		{
			private static int expectedLocationsCount;
			private int locationsOffset;
			protected int PromptDurationVar;
			public MenuBody_TypedDataContext3(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext3(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : base(locations, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext3(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : base(locationReferences)
			{

			}
			internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);

			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);

			}
			internal System.Linq.Expressions.Expression __Expr2GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => OriginalNoDigitTimeoutVariable;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr2Get()
			{
				return OriginalNoDigitTimeoutVariable;
			}
			public int ValueType___Expr2Get()
			{
				GetValueTypeValues();
				return __Expr2Get();
			}
			[System.Diagnostics.DebuggerHidden]
			public void __Expr2Set(int value)
			{
				OriginalNoDigitTimeoutVariable = value;
			}
			public void ValueType___Expr2Set(int value)
			{
				GetValueTypeValues();
				__Expr2Set(value);
				SetValueTypeValues();
			}
			internal System.Linq.Expressions.Expression __Expr4GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectDataVariable;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr4Get()
			{
				return CollectDataVariable;
			}
			public string ValueType___Expr4Get()
			{
				GetValueTypeValues();
				return __Expr4Get();
			}
			[System.Diagnostics.DebuggerHidden]
			public void __Expr4Set(string value)
			{
				CollectDataVariable = value;
			}
			public void ValueType___Expr4Set(string value)
			{
				GetValueTypeValues();
				__Expr4Set(value);
				SetValueTypeValues();
			}
			internal System.Linq.Expressions.Expression __Expr17GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectDataVariable;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr17Get()
			{
				return CollectDataVariable;
			}
			public string ValueType___Expr17Get()
			{
				GetValueTypeValues();
				return __Expr17Get();
			}
			[System.Diagnostics.DebuggerHidden]
			public void __Expr17Set(string value)
			{
				CollectDataVariable = value;
			}
			public void ValueType___Expr17Set(string value)
			{
				GetValueTypeValues();
				__Expr17Set(value);
				SetValueTypeValues();
			}
			protected override void GetValueTypeValues()
			{
				PromptDurationVar = ((int)(GetVariableValue(1 + locationsOffset + 7)));
				base.GetValueTypeValues();
			}
			protected override void SetValueTypeValues()
			{
				SetVariableValue((1 + locationsOffset + 7), PromptDurationVar);
				base.SetValueTypeValues();
			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 9)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 9;
				}
				expectedLocationsCount = 9;
				if (locationReferences[offset + 8].Name != "PromptDurationVar" || locationReferences[offset + 8].Type != typeof(int))
				{
					return false;
				}
				return MenuBody_TypedDataContext2.Validate(locationReferences, false, offset);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private class MenuBody_TypedDataContext3_ForReadOnly : MenuBody_TypedDataContext2_ForReadOnly
		{
			private static int expectedLocationsCount;
			private int locationsOffset;
			protected int PromptDurationVar;
			public MenuBody_TypedDataContext3_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext3_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : base(locations, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext3_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : base(locationReferences)
			{

			}
			internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);

			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);

			}
			internal System.Linq.Expressions.Expression __Expr1GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => NoDigitTimeout;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr1Get()
			{
				return NoDigitTimeout;
			}
			public int ValueType___Expr1Get()
			{
				GetValueTypeValues();
				return __Expr1Get();
			}
			internal System.Linq.Expressions.Expression __Expr3GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<bool>> obj = () => CollectedDataSettings.RecognitionEnabled == true;
				System.Linq.Expressions.Expression<System.Func<bool>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public bool __Expr3Get()
			{
				return CollectedDataSettings.RecognitionEnabled;
			}
			public bool ValueType___Expr3Get()
			{
				GetValueTypeValues();
				return __Expr3Get();
			}
			internal System.Linq.Expressions.Expression __Expr5GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => NoDigitTimeout + System.Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds);
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr5Get()
			{
				return NoDigitTimeout + System.Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds);
			}
			public int ValueType___Expr5Get()
			{
				GetValueTypeValues();
				return __Expr5Get();
			}
			internal System.Linq.Expressions.Expression __Expr6GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectedDataSettings.TerminatingDigit;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr6Get()
			{
				return CollectedDataSettings.TerminatingDigit;
			}
			public string ValueType___Expr6Get()
			{
				GetValueTypeValues();
				return __Expr6Get();
			}
			internal System.Linq.Expressions.Expression __Expr7GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => MultiDigitDelay;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr7Get()
			{
				return MultiDigitDelay;
			}
			public int ValueType___Expr7Get()
			{
				GetValueTypeValues();
				return __Expr7Get();
			}
			internal System.Linq.Expressions.Expression __Expr8GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => CollectedDataSettings.ConfidenceThreshold;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr8Get()
			{
				return CollectedDataSettings.ConfidenceThreshold;
			}
			public int ValueType___Expr8Get()
			{
				GetValueTypeValues();
				return __Expr8Get();
			}
			internal System.Linq.Expressions.Expression __Expr9GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes>> obj = () => CollectedDataSettings.SpeechGrammarType;
				System.Linq.Expressions.Expression<System.Func<global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes __Expr9Get()
			{
				return CollectedDataSettings.SpeechGrammarType;
			}
			public global::Elderix.Routing.Workflow.Common.Speech.GrammarTypes ValueType___Expr9Get()
			{
				GetValueTypeValues();
				return __Expr9Get();
			}
			internal System.Linq.Expressions.Expression __Expr10GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<System.Guid>> obj = () => CollectedDataSettings.GreetingPromptRefID;
				System.Linq.Expressions.Expression<System.Func<System.Guid>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public System.Guid __Expr10Get()
			{
				return CollectedDataSettings.GreetingPromptRefID;
			}
			public System.Guid ValueType___Expr10Get()
			{
				GetValueTypeValues();
				return __Expr10Get();
			}
			internal System.Linq.Expressions.Expression __Expr11GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => CollectedDataSettings.MaxDigitCollect;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr11Get()
			{
				return CollectedDataSettings.MaxDigitCollect;
			}
			public int ValueType___Expr11Get()
			{
				GetValueTypeValues();
				return __Expr11Get();
			}
			internal System.Linq.Expressions.Expression __Expr12GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => OriginalNoDigitTimeoutVariable;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr12Get()
			{
				return OriginalNoDigitTimeoutVariable;
			}
			public int ValueType___Expr12Get()
			{
				GetValueTypeValues();
				return __Expr12Get();
			}
			internal System.Linq.Expressions.Expression __Expr13GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => CollectedDataSettings.MinDigitCollect;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr13Get()
			{
				return CollectedDataSettings.MinDigitCollect;
			}
			public int ValueType___Expr13Get()
			{
				GetValueTypeValues();
				return __Expr13Get();
			}
			internal System.Linq.Expressions.Expression __Expr14GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<bool>> obj = () => BargeIn;
				System.Linq.Expressions.Expression<System.Func<bool>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public bool __Expr14Get()
			{
				return BargeIn;
			}
			public bool ValueType___Expr14Get()
			{
				GetValueTypeValues();
				return __Expr14Get();
			}
			internal System.Linq.Expressions.Expression __Expr15GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => System.Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds);
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr15Get()
			{
				return System.Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds);
			}
			public int ValueType___Expr15Get()
			{
				GetValueTypeValues();
				return __Expr15Get();
			}
			internal System.Linq.Expressions.Expression __Expr16GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectedDataSettings.SpeechGrammar;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr16Get()
			{
				return CollectedDataSettings.SpeechGrammar;
			}
			public string ValueType___Expr16Get()
			{
				GetValueTypeValues();
				return __Expr16Get();
			}
			internal System.Linq.Expressions.Expression __Expr18GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => NoDigitTimeout;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr18Get()
			{
				return NoDigitTimeout;
			}
			public int ValueType___Expr18Get()
			{
				GetValueTypeValues();
				return __Expr18Get();
			}
			internal System.Linq.Expressions.Expression __Expr19GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<string>> obj = () => CollectedDataSettings.TerminatingDigit;
				System.Linq.Expressions.Expression<System.Func<string>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public string __Expr19Get()
			{
				return CollectedDataSettings.TerminatingDigit;
			}
			public string ValueType___Expr19Get()
			{
				GetValueTypeValues();
				return __Expr19Get();
			}
			internal System.Linq.Expressions.Expression __Expr20GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<int>> obj = () => MultiDigitDelay;
				System.Linq.Expressions.Expression<System.Func<int>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public int __Expr20Get()
			{
				return MultiDigitDelay;
			}
			public int ValueType___Expr20Get()
			{
				GetValueTypeValues();
				return __Expr20Get();
			}
			internal System.Linq.Expressions.Expression __Expr21GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<System.Guid>> obj = () => CollectedDataSettings.GreetingPromptRefID;
				System.Linq.Expressions.Expression<System.Func<System.Guid>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public System.Guid __Expr21Get()
			{
				return CollectedDataSettings.GreetingPromptRefID;
			}
			public System.Guid ValueType___Expr21Get()
			{
				GetValueTypeValues();
				return __Expr21Get();
			}
			internal System.Linq.Expressions.Expression __Expr22GetTree()
			{
				System.Linq.Expressions.Expression<System.Func<bool>> obj = () => BargeIn;
				System.Linq.Expressions.Expression<System.Func<bool>> expression = obj;
				return RewriteExpressionTree(expression);
			}
			[System.Diagnostics.DebuggerHidden]
			public bool __Expr22Get()
			{
				return BargeIn;
			}
			public bool ValueType___Expr22Get()
			{
				GetValueTypeValues();
				return __Expr22Get();
			}
			protected override void GetValueTypeValues()
			{
				PromptDurationVar = ((int)(GetVariableValue(1 + locationsOffset + 7)));
				base.GetValueTypeValues();
			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 9)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 9;
				}
				expectedLocationsCount = 9;
				if (locationReferences[offset + 8].Name != "PromptDurationVar" || locationReferences[offset + 8].Type != typeof(int))
				{
					return false;
				}
				return MenuBody_TypedDataContext2_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private class MenuBody_TypedDataContext4 : MenuBody_TypedDataContext3
		{
			private static int expectedLocationsCount;
			private int locationsOffset;
			public MenuBody_TypedDataContext4(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext4(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : base(locations, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext4(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : base(locationReferences)
			{

			}
			internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);

			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);

			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 9)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 9;
				}
				expectedLocationsCount = 9;
				return MenuBody_TypedDataContext3.Validate(locationReferences, false, offset);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private class MenuBody_TypedDataContext4_ForReadOnly : MenuBody_TypedDataContext3_ForReadOnly
		{
			private static int expectedLocationsCount;
			private int locationsOffset;
			public MenuBody_TypedDataContext4_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext4_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : base(locations, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext4_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : base(locationReferences)
			{

			}
			internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);

			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);

			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 9)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 9;
				}
				expectedLocationsCount = 9;
				return MenuBody_TypedDataContext3_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private class MenuBody_TypedDataContext5 : MenuBody_TypedDataContext3
		{
			private static int expectedLocationsCount;
			private int locationsOffset;
			public MenuBody_TypedDataContext5(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext5(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : base(locations, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext5(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : base(locationReferences)
			{

			}
			internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);

			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);

			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 9)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 9;
				}
				expectedLocationsCount = 9;
				return MenuBody_TypedDataContext3.Validate(locationReferences, false, offset);
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Activities", "4.0.0.0")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private class MenuBody_TypedDataContext5_ForReadOnly : MenuBody_TypedDataContext3_ForReadOnly
		{
			private static int expectedLocationsCount;
			private int locationsOffset;
			public MenuBody_TypedDataContext5_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locations, System.Activities.ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext5_ForReadOnly(System.Collections.Generic.IList<System.Activities.Location> locations, bool computelocationsOffset) : base(locations, false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}
			public MenuBody_TypedDataContext5_ForReadOnly(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences) : base(locationReferences)
			{

			}
			internal static System.Activities.XamlIntegration.CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);

			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);

			}
			public static bool Validate(System.Collections.Generic.IList<System.Activities.LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 9)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 9;
				}
				expectedLocationsCount = 9;
				return MenuBody_TypedDataContext3_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}
	}
}
