/*
 * Provides two callback workflow activities, each with its toolbox item and designer.
 * ActivityConference dials a destination: its Initialize wraps a cached conference state machine
 * in a telephony handler. Its GetDestinationRuntime turns the stored destination into a dial
 * string, using the media server of the port's extension and the callback plan's digit threshold.
 * Its toolbox item adds one shared failure branch, and its designer blocks every structural edit
 * of the children. ActivityDBCallbackRequest, when executed on an outbound callback port that
 * holds a request, writes the Status and Reason of its CallbackRequest through a shared singleton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Activities;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using System.Collections;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Themes;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks
{
    #region Activity

    [ActivityToolboxName("ActivityConference")]
    [ToolboxItem(typeof(ActivityConferenceToolboxItem))]
    [System.ComponentModel.Designer(typeof(ActivityConferenceDesigner))]
    [System.Drawing.ToolboxBitmap(typeof(ActivityConference), "Resources.Conference32x32.png")]
    public class ActivityConference : ActivityDecisionAsyncReturnCode
    {
        /// <summary>
        /// Holds the plan whose MinNumberDigitExternalCallbacks decides internal versus external
        /// dialing in GetDestinationRuntime. It must be set before that method runs.
        /// </summary>
        private CallbackPlan m_callbackPlan;
        #region Make Outbound Call - Use Call Variable as destination
        private string m_destination = string.Empty;
        [Category("Dialing"), GlobalizedPropertyAttribute("Destination", Description = "Desc_Destination", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource"), Browsable(true)]
        public string Destination { get { return m_destination; } set { Set(ref m_destination, value, "Destination"); } }
        #endregion
        public CallbackPlan CallbackPlan { get { return m_callbackPlan; } set { Set(ref m_callbackPlan, value, "CallbackPlan"); } }
        /// <summary>
        /// Optional country and area code ids; GetDestinationRuntime passes Guid.Empty for either
        /// one left null.
        /// </summary>
        public Guid? CountryCodeID { get; set; }
        public Guid? AreaCityCodeID { get; set; }
        [DefaultValue(Languages.English_UnitedStates)] // Default English
        public Languages LanguageType { get; set; }
        private Guid m_mediaServer = Guid.Empty;
        private string m_arsDigit = string.Empty;

        public ActivityConference(): base()
        {}

        protected override void Initialize(IServiceProvider serviceProvider)
        {
            base.Initialize(serviceProvider);
            // The provider must be an ActivityExecutionContext, or the GetService call throws on a
            // null context. Without a cache service, no handler is assigned.
            ActivityExecutionContext context = serviceProvider as ActivityExecutionContext;
            jaltaRen.Workflow.Caching.StateMachineCacheService cacheStateMachine = context.GetService<jaltaRen.Workflow.Caching.StateMachineCacheService>();
            if(cacheStateMachine != null)
            {
                Callbacks.States.ActivityStateMachineConference stateMachine = cacheStateMachine.GetStateMachine<Callbacks.States.ActivityStateMachineConference>(context);
                Handler = new jaltaRen.Workflow.Telephony.Activities.HandlerActivityAsyncStateTelephony(context, stateMachine);
            }
        }

        /// <summary>
        /// Return the destination number to transfer a call to after building the full ARS GUID+Digit.
        /// </summary>
        /// <returns></returns>
        public string GetDestinationRuntime()
        {
            // Stays empty unless a media server is found, so a failed lookup yields an empty dial
            // string rather than an exception.
            StringBuilder sbPhoneNumber = new StringBuilder();
            ICP3300MediaServerLookupValue mediaServer = null;

            try
            {
                // Finds the media server whose ID matches the MediaServerRefId of the port's
                // Extension business object. If Port is not a WFPortBase, or its business object
                // is not an Extension, the exception is logged and mediaServer stays null. No
                // matching server also leaves it null.
                mediaServer = LookupManagerEx.GetICP3300MediaServerLookupList().FirstOrDefault(c => c.ID == ((Extension)(Port as jaltaRen.Ivr.Workflow.Telephony.WFPortBase).BusinessObject).MediaServerRefId);

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            if (mediaServer != null && mediaServer.ID != Guid.Empty)
            {
                // Length alone decides external versus internal. With a threshold of 7, "1234" is
                // dialed as-is, while "5551234" gets the server's outbound prefix and is fully
                // qualified. CallbackPlan is read outside any try, so it must not be null here.
                if (CallbackPlan.MinNumberDigitExternalCallbacks <= m_destination.Length)
                {
                    Logger.Log(Level.Debug, Port.LoggingToken, string.Format("{0} - Destination is an external number.", this));

                    sbPhoneNumber.Append(mediaServer.OutboundDialingPrefix);

                    string fullDestination = m_destination;
                    // Get the fully qualified number
                    try
                    {
                        Guid currentCountryCodeId = CountryCodeID.HasValue ? CountryCodeID.Value : Guid.Empty;
                        Guid currentAreaCodeId = AreaCityCodeID.HasValue ? AreaCityCodeID.Value : Guid.Empty;
                        Logger.Log(Level.Debug, Port.LoggingToken, string.Format("{0} - Country ID {1} and Area ID {2}.", this, currentCountryCodeId, currentAreaCodeId));
                        // If qualification throws, fullDestination keeps the raw destination, so
                        // the result is the prefix followed by the unqualified number.
                        fullDestination = PhoneNumber.GetFullyQualifiedPhoneNumber(mediaServer, m_destination, currentCountryCodeId, currentAreaCodeId);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Error, Port.LoggingToken, string.Format("{0} - Falied trying to get the fully qualified phone number: Reason[{1}]", this, e.ToString()));
                    }
                    sbPhoneNumber.Append(fullDestination);
                    Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - External Destination number is {1} .", this, sbPhoneNumber.ToString()));
                }
                else
                {
                    Logger.Log(Level.Debug, Port.LoggingToken, string.Format("{0} - Destination is an internal number.", this));
                    // Internal numbers get neither the outbound prefix nor qualification.
                    sbPhoneNumber.Append(m_destination);
                }
            }
            return (sbPhoneNumber.ToString());
        }
    }

    [Serializable]
    public class ActivityConferenceToolboxItem : ActivityToolboxItem
    {
        public ActivityConferenceToolboxItem(System.Type type)
            : base(type)
        {
        }

        private ActivityConferenceToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            // One fault branch covers three outcomes: Failure, Invalid and Busy all select it,
            // instead of one branch per code. The activity itself is created with Timeout 10000.
            Branch.ActivityBranchFaultBase decisionBranchDestFailure = new Branch.ActivityBranchFaultBase();

            ConditionActivityReturnCode conditionFault = new ConditionActivityReturnCode();
            conditionFault.AddReturnCode(eActivityReturns.Failure);
            conditionFault.AddReturnCode(eActivityReturns.Invalid);
            conditionFault.AddReturnCode(eActivityReturns.Busy);
            decisionBranchDestFailure.Condition = conditionFault;

            ActivityConference activity = new ActivityConference() { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameConference, Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.ConferenceDescription, Timeout = 10000 };
            activity.Activities.Add(decisionBranchDestFailure);
            return new IComponent[] { activity };
        }
    }

    [ActivityDesignerTheme(typeof(CompositeActivityCallControlTheme))]
    public class ActivityConferenceDesigner : ActivityDecisionDesigner
    {
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            base.SetImage(Properties.Resource.transfer32x32);
        }

        /// <summary>
        /// Lets the user collapse the activity to hide its fixed branch.
        /// </summary>
        public override bool CanExpandCollapse
        {
            get
            {
                return true;
            }
        }

        #region Designer
        /// <summary>
        /// The branch layout from the toolbox item is fixed. This method, together with
        /// CanRemoveActivities and CanMoveActivities returning false and OnCreateNewBranch
        /// returning null, makes the designer refuse every structural edit.
        /// </summary>
        public override bool CanInsertActivities(HitTestInfo insertLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToInsert)
        {
            return false;
        }

        public override bool CanRemoveActivities(System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToRemove)
        {
            return false;
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<Activity> activitiesToMove)
        {
            return false;
        }

        protected override CompositeActivity OnCreateNewBranch()
        {
            return null;
        }
        #endregion Designer

        #region Properties
        /// <summary>
        /// The empty override never calls the base implementation, so the base designer's property
        /// filtering is skipped and the property set passes through unchanged.
        /// </summary>
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
        }
        #endregion
    }

    #endregion

    #region DBCallbackRequest
    [ActivityToolboxName("ActivityDBCallbackRequest")]
    [ToolboxItem(typeof(ActivityDBCallbackRequestToolboxItem))]
    [System.ComponentModel.Designer(typeof(ActivityDBCallbackRequestDesigner))]
    [System.Drawing.ToolboxBitmap(typeof(ActivityDBCallbackRequest), "Resources.DBLookup32x32.png")]
    public class ActivityDBCallbackRequest : ActivityTelephony
    {
        /// <summary>
        /// Carries the Status and Reason to be written; Execute reads it but never creates it.
        /// </summary>
        public jaltaRen.Ivr.Common.DataContracts.CallbackRequest CallbackRequest { get; set; }

        public ActivityDBCallbackRequest()
        {
        }

        protected override System.Workflow.ComponentModel.ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            Token token = ActivityHelper.GetLoggingToken(executionContext);
            Logger.Log(Level.Debug, Port.LoggingToken, string.Format("{0} - Executing...", this));

            base.Execute(executionContext);

            // Looks up the outbound callback port for this context. The update below also requires
            // that port to hold its own CallbackRequest, so on a port without one nothing is
            // written.
            jaltaRen.Ivr.Workflow.Callback.WFOutboundPort port = jaltaRen.Workflow.Telephony.TelephonyActivityHelper.GetPort<jaltaRen.Ivr.Workflow.Callback.WFOutboundPort>(executionContext);

            // A missing request is only logged; execution reaches the final base.Execute call
            // either way.
            if (CallbackRequest == null)
            {
                Logger.Log(Level.Error, Port.LoggingToken, string.Format("{0} - No Callback request was found", this));
            }
            else
            {
                if (port != null && port.CallbackRequest != null)
                {
                    Logger.Log(Level.Info, Port.LoggingToken, string.Format("{0} - Updating Callback Request. [Status:{1}, Reason:{2}].", this, CallbackRequest.Status, CallbackRequest.Reason));
                    // The singleton receives the context plus this activity's Status and Reason,
                    // not the values stored on the port's request.
                    jaltaRen.Ivr.Workflow.Callback.CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(executionContext, CallbackRequest.Status, CallbackRequest.Reason);
                }
            }
            // The status returned by the base class decides how this activity finishes.
            return base.Execute(executionContext);
        }
    }
    #endregion DBCallbackRequest

    #region DBCallbackRequest
    [Serializable]
    public class ActivityDBCallbackRequestToolboxItem : ActivityToolboxItem
    {
        public ActivityDBCallbackRequestToolboxItem(System.Type type)
            : base(type)
        {
        }

        private ActivityDBCallbackRequestToolboxItem(SerializationInfo si, StreamingContext context)
        {
            Deserialize(si, context);
        }

        protected override IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            // Created without branches, since this activity derives from ActivityTelephony rather
            // than a decision base.
            ActivityDBCallbackRequest activity = new ActivityDBCallbackRequest { FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.nameDBCallbackRequest, Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.DBCallbackRequestDescription };
            return new IComponent[] { activity };
        }
    }

    [ActivityDesignerTheme(typeof(ActivityUserTheme))]
    public class ActivityDBCallbackRequestDesigner : Activities.Designers.ActivityBaseDesigner
    {
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);
            base.SetImage(Properties.Resource.DBLookup32x32);
        }
    }
    #endregion DBCallbackRequest
}
