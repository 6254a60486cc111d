/*
 * Defines a voice-workflow listen activity together with its toolbox item and designer. At run
 * time, Initialize asks the execution context for a state-machine cache service and, when one
 * exists, builds the activity's handler around the cached listen state machine. The toolbox item
 * supplies the default name, description and timeout for a newly created activity, and the
 * designer gives it its icon.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Workflow.ComponentModel.Design;

	using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
	using jaltaRen.Ivr.Workflow.Activities.Designers;
	using jaltaRen.Ivr.Workflow.Activities.Interfaces;
	using jaltaRen.Ivr.Workflow.Activities.Properties;
	using jaltaRen.Workflow.Caching;
	using System.Workflow.ComponentModel;
	using jaltaRen.Workflow.Telephony.Activities;

	[Designer(typeof(ActivityListenDesigner))]
	[ToolboxItem(typeof(ActivityListenToolboxItem))]
	[ToolboxBitmap(typeof(ActivityListen), "Resources.listen32x32.png")]
	[ActivityToolboxName("ActivityListen")]
	[WorkflowSupported(WorkflowType.Voice)]
	public class ActivityListen : jaltaRen.Ivr.Workflow.Activities.Telephony.ActivityAsyncTelephony
	{
		#region Constructors and Destructors

		public ActivityListen()
        { }

		#endregion

		/// <summary>
		/// Base initialization runs first, then the listen state machine is taken from the cache;
		/// when no StateMachineCacheService is registered, Handler is not assigned here.
		/// </summary>
		protected override void Initialize(IServiceProvider serviceProvider)
		{
			base.Initialize(serviceProvider);

			// The service provider is used as the execution context itself, because both the
			// service lookup and the state-machine lookup need that context.
			var lActivityActivityExecutionContext = serviceProvider as ActivityExecutionContext;
			var lCacheService = lActivityActivityExecutionContext.GetService<StateMachineCacheService>();

			if (lCacheService != null)
			{
				var lActivityStateMachine = lCacheService.GetStateMachine<ActivityStateMachineListen>(lActivityActivityExecutionContext);
				this.Handler = new HandlerActivityAsyncStateTelephony(lActivityActivityExecutionContext, lActivityStateMachine);
			}
		}
	}

	[Serializable]
	public class ActivityListenToolboxItem : ActivityToolboxItem
	{
		#region Constructors and Destructors

		public ActivityListenToolboxItem(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Serialization constructor, used when the toolbox item is deserialized; it restores the
		/// item's state from the serialized data.
		/// </summary>
		private ActivityListenToolboxItem(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
		{
			this.Deserialize(si, context);
		}

		#endregion

		#region Methods

		protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
		{
			// A new activity starts with a localized name and description and a Timeout of 30000.
			var lActivity = new ActivityListen { FriendlyName = Resource.nameListen, Description = Resource.ListenDescription, Timeout = 30000 };

			return new System.ComponentModel.IComponent[] { lActivity };
		}

		#endregion
	}

	[ActivityDesignerTheme(typeof(ActivityCallControlTheme))]
	public class ActivityListenDesigner : ActivityBaseDesigner
	{
		#region Methods

		protected override void Initialize(System.Workflow.ComponentModel.Activity activity)
		{
			base.Initialize(activity);
			this.SetImage(Resource.listen32x32);
		}

		#endregion
	}
}
