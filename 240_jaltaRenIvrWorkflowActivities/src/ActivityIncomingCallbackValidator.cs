/*
 * Validates the incoming callback activity, adding its own errors only when the activity has a
 * parent. It checks that a plan and a destination are assigned, sends the result as an alarm when
 * running in the service, then checks the destination text against a phone-number format and five
 * entity lookups, and finally checks the IVR licence level.
 */
using System;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using System.ServiceModel;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.Ivr.Workflow.Activities
{
	public class ActivityIncomingCallbackValidator : ActivityValidator
	{
		#region ActivityIncomingCallbackValidator Inherited Members
		/// <summary>
		/// Errors from the base validator are kept. Any other object, or an activity without a
		/// parent, gets only those errors.
		/// </summary>
		public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
		{
			ValidationErrorCollection baseCollection = base.Validate(manager, obj);
			ActivityIncomingCallback callback = obj as ActivityIncomingCallback;

			if (callback != null && callback.Parent != null)
			{
				// check if callback request is assigned to a callback plan
				if (callback.CallbackPlanId == Guid.Empty)
				{
					// Error number 100, reported as an error rather than a warning, like every
					// error this validator adds.
					ValidationError callbackPlanNotAssigned = new ValidationError(Resource.CallbackPlanNotAssigned, 100, false, "CallbackPlanID");
					baseCollection.Add(callbackPlanNotAssigned);
				}

				// Either an empty destination text or an empty entity id counts as no destination.
				if (String.IsNullOrEmpty(callback.Destination) || callback.DestinationRefId == Guid.Empty)
				{
					ValidationError callbackDestinationNotAssigned = new ValidationError(Resource.CallbackDestinationNotAssigned, 100, false, "CallbackPlanID");
					baseCollection.Add(callbackDestinationNotAssigned);
				}

				#region Virtual Wall Monitoring - send alarm if there are validation errors
				// The alarm flag counts the base errors and the two assignment checks only; the
				// destination-format and licence errors are added afterwards and do not affect it.
				if (WorkflowHelper.IsRunningInService())
				{
					ActivityHelper.SendVwmMissingCallflowDeviceAlarm(callback.CallbackPlanName, ActivityHelper.GetWorkflowName(callback), baseCollection.Count > 0);
				}
				#endregion Virtual Wall Monitoring

				// Check for valid destination based on type
				if (!callback.Destination.IsValidPhoneNumberWithStarAndPound() && LookupManagerEx.GetLookupValueList<CallVariableCollection>().FindByName(callback.Destination) == null &&
					LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.ExtensionCollection>().FindByName(callback.Destination) == null &&
					LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentCollection>().FindByName(callback.Destination) == null &&
					LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueCollection>().FindByName(callback.Destination) == null &&
					LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroupCollection>().FindByName(callback.Destination) == null
					)
				{
					// Added only when the text fails IsValidPhoneNumberWithStarAndPound and
					// matches no name among variables, extensions, agents, queues or queue groups.
					ValidationError destinationNotValid = new ValidationError(Resource.InvalidPhoneNumber, 100, false, "Destination");
					baseCollection.Add(destinationNotValid);
				}

                //check ivr license
                if (!Configuration.ConfigProviderSingleton.Instance.IsIvrEnterpriseLicenseAdvancedOrMore)
                {
                    // Added whenever the configured licence is below the advanced enterprise
                    // level, whatever the other checks found.
                    ValidationError vError = new ValidationError(Resource.NotLicensedActivity, 100, false, "CallbackPlanID");
                    baseCollection.Add(vError);
                }
			}
			return baseCollection;
		}
		#endregion
	}
}
