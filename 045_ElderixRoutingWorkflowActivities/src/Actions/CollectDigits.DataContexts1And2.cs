using System;
using System.Collections.Generic;
using System.Activities;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Activities.XamlIntegration;

using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
namespace Elderix.Routing.Workflow.Activities.Actions
{
	public partial class CollectDigits : Activity, ISupportInitialize, ICompiledExpressionRoot
	{
		private partial class CollectDigits_TypedDataContext1 : CollectDigits.CollectDigits_TypedDataContext0
		{
			public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 12)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 12;
				}
				CollectDigits.CollectDigits_TypedDataContext1.expectedLocationsCount = 12;
				if (locationReferences[offset + 3].Name != "CollectedDataSettings" || locationReferences[offset + 3].Type != typeof(VariableCollectionSetting))
				{
					return false;
				}
				if (locationReferences[offset + 5].Name != "MediaRecord" || locationReferences[offset + 5].Type != typeof(IMediaRecord))
				{
					return false;
				}
				if (locationReferences[offset + 7].Name != "ConfirmSpeechGrammarFile" || locationReferences[offset + 7].Type != typeof(string))
				{
					return false;
				}
				if (locationReferences[offset].Name != "BargeIn" || locationReferences[offset].Type != typeof(bool))
				{
					return false;
				}
				if (locationReferences[offset + 1].Name != "ConfirmInputPrompt" || locationReferences[offset + 1].Type != typeof(Guid))
				{
					return false;
				}
				if (locationReferences[offset + 2].Name != "NoDigitTimeout" || locationReferences[offset + 2].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 4].Name != "ConfirmDigit" || locationReferences[offset + 4].Type != typeof(eDigitNoDefault))
				{
					return false;
				}
				if (locationReferences[offset + 6].Name != "ConfirmConfidenceThreshold" || locationReferences[offset + 6].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 8].Name != "ConfirmGrammarType" || locationReferences[offset + 8].Type != typeof(GrammarTypes))
				{
					return false;
				}
				if (locationReferences[offset + 9].Name != "ConfirmRecognitionEnabled" || locationReferences[offset + 9].Type != typeof(bool))
				{
					return false;
				}
				if (locationReferences[offset + 10].Name != "MultiDigitDelay" || locationReferences[offset + 10].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 11].Name != "ReturnCode" || locationReferences[offset + 11].Type != typeof(eActivityReturns))
				{
					return false;
				}
				return CollectDigits.CollectDigits_TypedDataContext0.Validate(locationReferences, false, offset);
			}
		}
		[GeneratedCode("System.Activities", "4.0.0.0")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private class CollectDigits_TypedDataContext1_ForReadOnly : CollectDigits.CollectDigits_TypedDataContext0_ForReadOnly
		{
			private int locationsOffset;
			private static int expectedLocationsCount;
			protected bool BargeIn;
			protected Guid ConfirmInputPrompt;
			protected int NoDigitTimeout;
			protected eDigitNoDefault ConfirmDigit;
			protected int ConfirmConfidenceThreshold;
			protected GrammarTypes ConfirmGrammarType;
			protected bool ConfirmRecognitionEnabled;
			protected int MultiDigitDelay;
			protected eActivityReturns ReturnCode;
			protected VariableCollectionSetting CollectedDataSettings
			{
				get
				{
					return (VariableCollectionSetting)this.GetVariableValue(3 + this.locationsOffset);
				}
			}
			protected IMediaRecord MediaRecord
			{
				get
				{
					return (IMediaRecord)this.GetVariableValue(5 + this.locationsOffset);
				}
			}
			protected string ConfirmSpeechGrammarFile
			{
				get
				{
					return (string)this.GetVariableValue(7 + this.locationsOffset);
				}
			}
			public CollectDigits_TypedDataContext1_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset)
				: base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					this.SetLocationsOffset(locations.Count - CollectDigits.CollectDigits_TypedDataContext1_ForReadOnly.expectedLocationsCount);
				}
			}
			public CollectDigits_TypedDataContext1_ForReadOnly(IList<Location> locations, bool computelocationsOffset)
				: base(locations, false)
			{
				if (computelocationsOffset)
				{
					this.SetLocationsOffset(locations.Count - CollectDigits.CollectDigits_TypedDataContext1_ForReadOnly.expectedLocationsCount);
				}
			}
			public CollectDigits_TypedDataContext1_ForReadOnly(IList<LocationReference> locationReferences)
				: base(locationReferences)
			{
			}
			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				this.locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(this.locationsOffset);
			}
			protected override void GetValueTypeValues()
			{
				BargeIn = (bool)this.GetVariableValue(this.locationsOffset);
				ConfirmInputPrompt = (Guid)this.GetVariableValue(1 + this.locationsOffset);
				NoDigitTimeout = (int)this.GetVariableValue(2 + this.locationsOffset);
				ConfirmDigit = (eDigitNoDefault)this.GetVariableValue(4 + this.locationsOffset);
				ConfirmConfidenceThreshold = (int)this.GetVariableValue(6 + this.locationsOffset);
				ConfirmGrammarType = (GrammarTypes)this.GetVariableValue(8 + this.locationsOffset);
				ConfirmRecognitionEnabled = (bool)this.GetVariableValue(9 + this.locationsOffset);
				MultiDigitDelay = (int)this.GetVariableValue(10 + this.locationsOffset);
				ReturnCode = (eActivityReturns)this.GetVariableValue(11 + this.locationsOffset);
				base.GetValueTypeValues();
			}
			public static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 12)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 12;
				}
				CollectDigits.CollectDigits_TypedDataContext1_ForReadOnly.expectedLocationsCount = 12;
				if (locationReferences[offset + 3].Name != "CollectedDataSettings" || locationReferences[offset + 3].Type != typeof(VariableCollectionSetting))
				{
					return false;
				}
				if (locationReferences[offset + 5].Name != "MediaRecord" || locationReferences[offset + 5].Type != typeof(IMediaRecord))
				{
					return false;
				}
				if (locationReferences[offset + 7].Name != "ConfirmSpeechGrammarFile" || locationReferences[offset + 7].Type != typeof(string))
				{
					return false;
				}
				if (locationReferences[offset].Name != "BargeIn" || locationReferences[offset].Type != typeof(bool))
				{
					return false;
				}
				if (locationReferences[offset + 1].Name != "ConfirmInputPrompt" || locationReferences[offset + 1].Type != typeof(Guid))
				{
					return false;
				}
				if (locationReferences[offset + 2].Name != "NoDigitTimeout" || locationReferences[offset + 2].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 4].Name != "ConfirmDigit" || locationReferences[offset + 4].Type != typeof(eDigitNoDefault))
				{
					return false;
				}
				if (locationReferences[offset + 6].Name != "ConfirmConfidenceThreshold" || locationReferences[offset + 6].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 8].Name != "ConfirmGrammarType" || locationReferences[offset + 8].Type != typeof(GrammarTypes))
				{
					return false;
				}
				if (locationReferences[offset + 9].Name != "ConfirmRecognitionEnabled" || locationReferences[offset + 9].Type != typeof(bool))
				{
					return false;
				}
				if (locationReferences[offset + 10].Name != "MultiDigitDelay" || locationReferences[offset + 10].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 11].Name != "ReturnCode" || locationReferences[offset + 11].Type != typeof(eActivityReturns))
				{
					return false;
				}
				return CollectDigits.CollectDigits_TypedDataContext0_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}
		[GeneratedCode("System.Activities", "4.0.0.0")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private class CollectDigits_TypedDataContext2 : CollectDigits.CollectDigits_TypedDataContext1
		{
			private int locationsOffset;
			private static int expectedLocationsCount;
			protected int OriginalNoDigitTimeoutVar;
			protected DateTime DateTimeVar;
			protected string CollectedData
			{
				get
				{
					return (string)this.GetVariableValue(12 + this.locationsOffset);
				}
				set
				{
					this.SetVariableValue(12 + this.locationsOffset, (object)value);
				}
			}
			public CollectDigits_TypedDataContext2(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset)
				: base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					this.SetLocationsOffset(locations.Count - CollectDigits.CollectDigits_TypedDataContext2.expectedLocationsCount);
				}
			}
			public CollectDigits_TypedDataContext2(IList<Location> locations, bool computelocationsOffset)
				: base(locations, false)
			{
				if (computelocationsOffset)
				{
					this.SetLocationsOffset(locations.Count - CollectDigits.CollectDigits_TypedDataContext2.expectedLocationsCount);
				}
			}
			public CollectDigits_TypedDataContext2(IList<LocationReference> locationReferences)
				: base(locationReferences)
			{
			}
			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				this.locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(this.locationsOffset);
			}
			internal Expression __Expr2GetTree()
			{
				Expression<Func<string>> expression = (Expression<Func<string>>)(() => this.CollectedData);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public string __Expr2Get()
			{
				return this.CollectedData;
			}
			public string ValueType___Expr2Get()
			{
				this.GetValueTypeValues();
				return this.__Expr2Get();
			}
			[DebuggerHidden]
			public void __Expr2Set(string value)
			{
				this.CollectedData = value;
			}
			public void ValueType___Expr2Set(string value)
			{
				this.GetValueTypeValues();
				this.__Expr2Set(value);
				this.SetValueTypeValues();
			}
			internal Expression __Expr4GetTree()
			{
				Expression<Func<eActivityReturns>> expression = (Expression<Func<eActivityReturns>>)(() => this.ReturnCode);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public eActivityReturns __Expr4Get()
			{
				return ReturnCode;
			}
			public eActivityReturns ValueType___Expr4Get()
			{
				this.GetValueTypeValues();
				return this.__Expr4Get();
			}
			[DebuggerHidden]
			public void __Expr4Set(eActivityReturns value)
			{
				ReturnCode = value;
			}
			public void ValueType___Expr4Set(eActivityReturns value)
			{
				this.GetValueTypeValues();
				this.__Expr4Set(value);
				this.SetValueTypeValues();
			}
			internal Expression __Expr43GetTree()
			{
				Expression<Func<string>> expression = (Expression<Func<string>>)(() => this.CollectedData);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public string __Expr43Get()
			{
				return this.CollectedData;
			}
			public string ValueType___Expr43Get()
			{
				this.GetValueTypeValues();
				return this.__Expr43Get();
			}
			[DebuggerHidden]
			public void __Expr43Set(string value)
			{
				this.CollectedData = value;
			}
			public void ValueType___Expr43Set(string value)
			{
				this.GetValueTypeValues();
				this.__Expr43Set(value);
				this.SetValueTypeValues();
			}
			internal Expression __Expr49GetTree()
			{
				Expression<Func<string>> expression = (Expression<Func<string>>)(() => this.CollectedData);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public string __Expr49Get()
			{
				return this.CollectedData;
			}
			public string ValueType___Expr49Get()
			{
				this.GetValueTypeValues();
				return this.__Expr49Get();
			}
			[DebuggerHidden]
			public void __Expr49Set(string value)
			{
				this.CollectedData = value;
			}
			public void ValueType___Expr49Set(string value)
			{
				this.GetValueTypeValues();
				this.__Expr49Set(value);
				this.SetValueTypeValues();
			}
			internal Expression __Expr130GetTree()
			{
				Expression<Func<eActivityReturns>> expression = (Expression<Func<eActivityReturns>>)(() => this.ReturnCode);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public eActivityReturns __Expr130Get()
			{
				return ReturnCode;
			}
			public eActivityReturns ValueType___Expr130Get()
			{
				this.GetValueTypeValues();
				return this.__Expr130Get();
			}
			[DebuggerHidden]
			public void __Expr130Set(eActivityReturns value)
			{
				ReturnCode = value;
			}
			public void ValueType___Expr130Set(eActivityReturns value)
			{
				this.GetValueTypeValues();
				this.__Expr130Set(value);
				this.SetValueTypeValues();
			}
			protected override void GetValueTypeValues()
			{
				OriginalNoDigitTimeoutVar = (int)this.GetVariableValue(13 + this.locationsOffset);
				DateTimeVar = (DateTime)this.GetVariableValue(14 + this.locationsOffset);
				base.GetValueTypeValues();
			}
			protected override void SetValueTypeValues()
			{
				this.SetVariableValue(13 + this.locationsOffset, (object)OriginalNoDigitTimeoutVar);
				this.SetVariableValue(14 + this.locationsOffset, (object)DateTimeVar);
				base.SetValueTypeValues();
			}
			public static new bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
			{
				if (validateLocationCount && locationReferences.Count < 15)
				{
					return false;
				}
				if (validateLocationCount)
				{
					offset = locationReferences.Count - 15;
				}
				CollectDigits.CollectDigits_TypedDataContext2.expectedLocationsCount = 15;
				if (locationReferences[offset + 12].Name != "CollectedData" || locationReferences[offset + 12].Type != typeof(string))
				{
					return false;
				}
				if (locationReferences[offset + 13].Name != "OriginalNoDigitTimeoutVar" || locationReferences[offset + 13].Type != typeof(int))
				{
					return false;
				}
				if (locationReferences[offset + 14].Name != "DateTimeVar" || locationReferences[offset + 14].Type != typeof(DateTime))
				{
					return false;
				}
				return CollectDigits.CollectDigits_TypedDataContext1.Validate(locationReferences, false, offset);
			}
		}
		[GeneratedCode("System.Activities", "4.0.0.0")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private partial class CollectDigits_TypedDataContext2_ForReadOnly : CollectDigits.CollectDigits_TypedDataContext1_ForReadOnly
		{
			private int locationsOffset;
			private static int expectedLocationsCount;
			protected int OriginalNoDigitTimeoutVar;
			protected DateTime DateTimeVar;
			protected string CollectedData
			{
				get
				{
					return (string)this.GetVariableValue(12 + this.locationsOffset);
				}
			}
			public CollectDigits_TypedDataContext2_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset)
				: base(locations, activityContext, false)
			{
				if (computelocationsOffset)
				{
					this.SetLocationsOffset(locations.Count - CollectDigits.CollectDigits_TypedDataContext2_ForReadOnly.expectedLocationsCount);
				}
			}
			public CollectDigits_TypedDataContext2_ForReadOnly(IList<Location> locations, bool computelocationsOffset)
				: base(locations, false)
			{
				if (computelocationsOffset)
				{
					this.SetLocationsOffset(locations.Count - CollectDigits.CollectDigits_TypedDataContext2_ForReadOnly.expectedLocationsCount);
				}
			}
			public CollectDigits_TypedDataContext2_ForReadOnly(IList<LocationReference> locationReferences)
				: base(locationReferences)
			{
			}
			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}
			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				this.locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(this.locationsOffset);
			}
			internal Expression __Expr1GetTree()
			{
				Expression<Func<string>> expression = (Expression<Func<string>>)(() => string.Empty);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public string __Expr1Get()
			{
				return string.Empty;
			}
			public string ValueType___Expr1Get()
			{
				this.GetValueTypeValues();
				return this.__Expr1Get();
			}
			internal Expression __Expr3GetTree()
			{
				Expression<Func<eActivityReturns>> expression = (Expression<Func<eActivityReturns>>)(() => eActivityReturns.Fail);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public eActivityReturns __Expr3Get()
			{
				return eActivityReturns.Fail;
			}
			public eActivityReturns ValueType___Expr3Get()
			{
				this.GetValueTypeValues();
				return this.__Expr3Get();
			}
			internal Expression __Expr5GetTree()
			{
				Expression<Func<bool>> expression = (Expression<Func<bool>>)(() => this.BargeIn == true);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public bool __Expr5Get()
			{
				return BargeIn;
			}
			public bool ValueType___Expr5Get()
			{
				this.GetValueTypeValues();
				return this.__Expr5Get();
			}
			internal Expression __Expr32GetTree()
			{
				Expression<Func<Guid>> expression = (Expression<Func<Guid>>)(() => this.CollectedDataSettings.GreetingPromptRefID);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public Guid __Expr32Get()
			{
				return CollectedDataSettings.GreetingPromptRefID;
			}
			public Guid ValueType___Expr32Get()
			{
				this.GetValueTypeValues();
				return this.__Expr32Get();
			}
			internal Expression __Expr33GetTree()
			{
				Expression<Func<bool>> expression = (Expression<Func<bool>>)(() => this.BargeIn);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public bool __Expr33Get()
			{
				return BargeIn;
			}
			public bool ValueType___Expr33Get()
			{
				this.GetValueTypeValues();
				return this.__Expr33Get();
			}
			internal Expression __Expr34GetTree()
			{
				Expression<Func<bool>> expression = (Expression<Func<bool>>)(() => this.CollectedDataSettings.RecognitionEnabled == true);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public bool __Expr34Get()
			{
				return this.CollectedDataSettings.RecognitionEnabled;
			}
			public bool ValueType___Expr34Get()
			{
				this.GetValueTypeValues();
				return this.__Expr34Get();
			}
			internal Expression __Expr35GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.CollectedDataSettings.ConfidenceThreshold);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr35Get()
			{
				return this.CollectedDataSettings.ConfidenceThreshold;
			}
			public int ValueType___Expr35Get()
			{
				this.GetValueTypeValues();
				return this.__Expr35Get();
			}
			internal Expression __Expr36GetTree()
			{
				Expression<Func<GrammarTypes>> expression = (Expression<Func<GrammarTypes>>)(() => this.CollectedDataSettings.SpeechGrammarType);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public GrammarTypes __Expr36Get()
			{
				return CollectedDataSettings.SpeechGrammarType;
			}
			public GrammarTypes ValueType___Expr36Get()
			{
				this.GetValueTypeValues();
				return this.__Expr36Get();
			}
			internal Expression __Expr37GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.CollectedDataSettings.MaxDigitCollect);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr37Get()
			{
				return CollectedDataSettings.MaxDigitCollect;
			}
			public int ValueType___Expr37Get()
			{
				this.GetValueTypeValues();
				return this.__Expr37Get();
			}
			internal Expression __Expr38GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.NoDigitTimeout);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr38Get()
			{
				return NoDigitTimeout;
			}
			public int ValueType___Expr38Get()
			{
				this.GetValueTypeValues();
				return this.__Expr38Get();
			}
			internal Expression __Expr39GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.CollectedDataSettings.MinDigitCollect);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr39Get()
			{
				return CollectedDataSettings.MinDigitCollect;
			}
			public int ValueType___Expr39Get()
			{
				this.GetValueTypeValues();
				return this.__Expr39Get();
			}
			internal Expression __Expr40GetTree()
			{
				Expression<Func<bool>> expression = (Expression<Func<bool>>)(() => this.BargeIn);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public bool __Expr40Get()
			{
				return BargeIn;
			}
			public bool ValueType___Expr40Get()
			{
				this.GetValueTypeValues();
				return this.__Expr40Get();
			}
			internal Expression __Expr41GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds));
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr41Get()
			{
				return Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds);
			}
			public int ValueType___Expr41Get()
			{
				this.GetValueTypeValues();
				return this.__Expr41Get();
			}
			internal Expression __Expr42GetTree()
			{
				Expression<Func<string>> expression = (Expression<Func<string>>)(() => this.CollectedDataSettings.SpeechGrammar);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public string __Expr42Get()
			{
				return this.CollectedDataSettings.SpeechGrammar;
			}
			public string ValueType___Expr42Get()
			{
				this.GetValueTypeValues();
				return this.__Expr42Get();
			}
			internal Expression __Expr44GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.NoDigitTimeout + Convert.ToInt32(this.CollectedDataSettings.RecognitionTimeout.TotalSeconds));
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr44Get()
			{
				return NoDigitTimeout + Convert.ToInt32(CollectedDataSettings.RecognitionTimeout.TotalSeconds);
			}
			public int ValueType___Expr44Get()
			{
				this.GetValueTypeValues();
				return this.__Expr44Get();
			}
			internal Expression __Expr45GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.CollectedDataSettings.MaxDigitCollect);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr45Get()
			{
				return CollectedDataSettings.MaxDigitCollect;
			}
			public int ValueType___Expr45Get()
			{
				this.GetValueTypeValues();
				return this.__Expr45Get();
			}
			internal Expression __Expr46GetTree()
			{
				Expression<Func<string>> expression = (Expression<Func<string>>)(() => this.CollectedDataSettings.TerminatingDigit);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public string __Expr46Get()
			{
				return this.CollectedDataSettings.TerminatingDigit;
			}
			public string ValueType___Expr46Get()
			{
				this.GetValueTypeValues();
				return this.__Expr46Get();
			}
			internal Expression __Expr47GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.MultiDigitDelay);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr47Get()
			{
				return MultiDigitDelay;
			}
			public int ValueType___Expr47Get()
			{
				this.GetValueTypeValues();
				return this.__Expr47Get();
			}
			internal Expression __Expr48GetTree()
			{
				Expression<Func<int>> expression = (Expression<Func<int>>)(() => this.CollectedDataSettings.MinDigitCollect);
				return this.RewriteExpressionTree((Expression)expression);
			}
			[DebuggerHidden]
			public int __Expr48Get()
			{
				return CollectedDataSettings.MinDigitCollect;
			}
			public int ValueType___Expr48Get()
			{
				this.GetValueTypeValues();
				return this.__Expr48Get();
			}
		}
	}
}
