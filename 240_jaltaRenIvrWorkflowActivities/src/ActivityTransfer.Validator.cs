using System;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
	public class ActivityTransferValidator: ActivityValidator
	{
		public override ValidationErrorCollection Validate(ValidationManager manager, object obj)
		{
			ValidationErrorCollection validationErrors = base.Validate(manager, obj);

			ActivityTransfer transfer = obj as ActivityTransfer;

			// Steps without a parent are not checked, so a step that is not yet placed in a flow
			// gives no errors.
			if (transfer != null && transfer.Parent != null)
			{
				// Destination is a phone number.  This is valid since the DestinationRefId is set to a blank guid on
				// design create if the user selects "Edit transfer destination as text"
				if (transfer.Destination != null && transfer.Destination != string.Empty && transfer.DestinationRefId == Guid.Empty)
				{
					// A typed destination with no linked entity must be a phone number; star and
					// pound are allowed.
					if (!transfer.Destination.IsValidPhoneNumberWithStarAndPound())
					{
						ValidationError error = new ValidationError(Resource.InvalidPhoneNumber, 100, false, "Destination");
						validationErrors.Add(error);
					}
				}
				else if (transfer.Destination == null || transfer.DestinationRefId == Guid.Empty)
				{
					ValidationError error = new ValidationError(Resource.DestinationBlank, 100, false, "Destination");
					validationErrors.Add(error);
				}
			}
			
			return validationErrors;
		}
	}
}
