/*
 * Combines four multi-binding values into one boolean that says whether a presence activity's
 * settings are complete: an employee reference is always required, and a reason is required only
 * when updating to Busy or DoNotDisturb.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Elderix.Routing.Workflow.Activities.EntityReferences;
using Elderix.Routing.Workflow.Activities.Interfaces;


namespace YourSiteExplorer.Dialogs.Ivr
{
	public class IsValidFlagConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// A null action or state yields false before the casts below, because unboxing null
			// into an enum would throw.
			if (values[0] == null || values[1] == null)
			{
				return false;
			}

			var presenceAction = (PresenceAction)values[0];
			var presenceState = (PresenceAvailability)values[1];
			var employeeRef = values[2] as IEntityReference;
			// A missing reference, a value of another type and an empty Guid all count as no
			// selection.
			var isValidEmployeeRef = employeeRef != null && employeeRef.Reference != Guid.Empty;
			var reasonRef = values[3] as IEntityReference;
			var isValidReasonRef = reasonRef != null && reasonRef.Reference != Guid.Empty;
			var isReasonMandatory = presenceState == PresenceAvailability.Busy ||
										   presenceState == PresenceAvailability.DoNotDisturb;

			if(!isValidEmployeeRef)
			{
				return false;
			}

			// Example: Update with Busy and no reason gives false; Read with Busy and no reason
			// gives true.
			if(presenceAction == PresenceAction.Update && !isValidReasonRef && isReasonMandatory)
			{
				return false;
			}

			return true;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("Cannot convert back");
		}
	}
}
