/*
 * Runs a generic create against the Salesforce SOAP service for any object type. The info method
 * advertises the accepted inputs and outputs, and Run checks for objectname before handing the
 * request to the base command's shared Execute and ReportResults steps.
 */
using System;
using System.Data;

namespace SalesforceOps
{
	internal class AddOperation : SalesforceCommand2, ICommand
	{
		public string GetOperationInfo()
		{
			// The descriptor is assembled from shared fragments of the base class plus the
			// add-specific inputs and the id and success outputs.
			return "<rsb:info desc='Generic add applicable to all objects in your Salesforce account.'>" + SalesforceCommand2.NamespaceHeader + SalesforceCommand2.InputsXml + SalesforceCommand2.DatatypeInput + "<input name='objectname' desc='Name of the object to be updated (i.e. Account, Campaign, Event, etc.).' required='true'/><input name='new:*' desc='Field values for the new entry.'/><input name='null:*' desc='Null values for new entries. Since these can be input as arrays, we need a separate input for values that are null so that we can distinguish between ones that are being set to empty and ones that are not input in the first place.'/><input name='throwsoaperrors' desc='Boolean indicating if soap errors should be checked for and thrown. It is best to set this to false when multiple entities are added since some may be inserted without error and some may error.' values='true,false'/><input name='allornone' desc='An optional header indicating if you would like all items in the request to fail if even one fails.' default='false'/><output name='id' desc='ID of the object created.' /><output name='success' desc='True if the object was created, false otherwise.' />" + SalesforceCommand2.DefaultKey + "</rsb:info>";
		}

		/// <summary>
		/// Execute must run before ReportResults, because it fills LastResults, which ReportResults
		/// turns into outputs. A missing objectname throws before any login or request is made.
		/// </summary>
		public void Run(CommandContext context)
		{
			if (ConnectionUtils.IsTraceEnabled())
			{
				ConnectionUtils.TraceInputs(context, null);
			}
			if (ConnectionUtils.IsNullOrEmpty(context.GetValue("objectname")))
			{
				throw ErrorMessages.CreateException("QueryException", "The 'objectname' input attribute must be specified.");
			}
			this.outputContext = context;
			this.Execute(context, SalesforceCommand2.AddAction, context.GetValue("objectname"));
			this.ReportResults(context, context.GetValue("objectname"), SalesforceCommand2.AddAction);
		}
	}
}
