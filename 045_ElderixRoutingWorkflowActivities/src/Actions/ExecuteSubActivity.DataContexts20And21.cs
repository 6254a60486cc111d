using System.Activities;
using System.Activities.XamlIntegration;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;

namespace Elderix.Routing.Workflow.Activities.Actions
{
	public partial class ExecuteSubActivity : Activity, ISupportInitialize, ICompiledExpressionRoot
	{
		private partial class ExecuteSubActivity_TypedDataContext20 : ExecuteSubActivity_TypedDataContext1
		{
			public ExecuteSubActivity_TypedDataContext20(IList<LocationReference> locationReferences) : base(locationReferences)
			{
			}

			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}

			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);
			}

			public new static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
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
				return ExecuteSubActivity_TypedDataContext1.Validate(locationReferences, false, offset);
			}
		}

		[GeneratedCode("System.Activities", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		private class ExecuteSubActivity_TypedDataContext20_ForReadOnly : ExecuteSubActivity_TypedDataContext1_ForReadOnly
		{
			private int locationsOffset;

			private static new int expectedLocationsCount;

			public ExecuteSubActivity_TypedDataContext20_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, computelocationsOffset: false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}

			public ExecuteSubActivity_TypedDataContext20_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : base(locations, computelocationsOffset: false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}

			public ExecuteSubActivity_TypedDataContext20_ForReadOnly(IList<LocationReference> locationReferences) : base(locationReferences)
			{
			}

			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}

			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);
			}

			public new static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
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
				return ExecuteSubActivity_TypedDataContext1_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}

		[GeneratedCode("System.Activities", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		private class ExecuteSubActivity_TypedDataContext21 : ExecuteSubActivity_TypedDataContext1
		{
			private int locationsOffset;

			private static new int expectedLocationsCount;

			public ExecuteSubActivity_TypedDataContext21(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, computelocationsOffset: false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}

			public ExecuteSubActivity_TypedDataContext21(IList<Location> locations, bool computelocationsOffset) : base(locations, computelocationsOffset: false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}

			public ExecuteSubActivity_TypedDataContext21(IList<LocationReference> locationReferences) : base(locationReferences)
			{
			}

			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}

			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);
			}

			public new static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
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
				return ExecuteSubActivity_TypedDataContext1.Validate(locationReferences, false, offset);
			}
		}

		[GeneratedCode("System.Activities", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		private class ExecuteSubActivity_TypedDataContext21_ForReadOnly : ExecuteSubActivity_TypedDataContext1_ForReadOnly
		{
			private int locationsOffset;

			private static new int expectedLocationsCount;

			public ExecuteSubActivity_TypedDataContext21_ForReadOnly(IList<LocationReference> locations, ActivityContext activityContext, bool computelocationsOffset) : base(locations, activityContext, computelocationsOffset: false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}

			public ExecuteSubActivity_TypedDataContext21_ForReadOnly(IList<Location> locations, bool computelocationsOffset) : base(locations, computelocationsOffset: false)
			{
				if (computelocationsOffset)
				{
					SetLocationsOffset(locations.Count - expectedLocationsCount);
				}
			}

			public ExecuteSubActivity_TypedDataContext21_ForReadOnly(IList<LocationReference> locationReferences) : base(locationReferences)
			{
			}

			internal new static CompiledDataContext[] GetCompiledDataContextCacheHelper(object dataContextActivities, ActivityContext activityContext, Activity compiledRoot, bool forImplementation, int compiledDataContextCount)
			{
				return CompiledDataContext.GetCompiledDataContextCache(dataContextActivities, activityContext, compiledRoot, forImplementation, compiledDataContextCount);
			}

			public virtual void SetLocationsOffset(int locationsOffsetValue)
			{
				locationsOffset = locationsOffsetValue;
				base.SetLocationsOffset(locationsOffset);
			}

			public new static bool Validate(IList<LocationReference> locationReferences, bool validateLocationCount, int offset)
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
				return ExecuteSubActivity_TypedDataContext1_ForReadOnly.Validate(locationReferences, false, offset);
			}
		}
	}
}
