/*
 * Handles an add-item request. Execute prepares a QuickBooks request builder, requires a name
 * input, and fills in item fields and other fields. It then either sends the request and writes
 * the output, or writes the built XML to a file when the writetofile input is given. GetHelpXml
 * returns the matching input and output description, and GetFlags reports no flags.
 */
using System;
namespace App.QuickBooks.Requests
{
    internal class AddItemAction : ActionBase, IRequestHandler
    {
        public void Execute(RequestContext context)
        {
            QbRequestBuilder request = new QbRequestBuilder();
            try
            {
                // Preparation runs first, so shared request settings are in place before any item
                // fields are set.
                PrepareRequest(context, request);
                // A missing name stops the request before anything is sent. That error is then
                // re-wrapped by the catch below.
                bool hasValue = !BoolParser.IsNullOrEmpty(context.GetInput("name"));
                if (!hasValue)
                {
                    throw new RequestException("Item name is missing.");
                }
                request.SetName(context.GetInput("name"));
                this.AddItemFields(context, request);
                // Item-specific fields are added before the generic other fields, and all of them
                // go in before the request is begun or built.
                AddOtherFields(context, request);
                hasValue = !BoolParser.IsNullOrEmpty(context.GetInput("writetofile"));
                if (!hasValue)
                {
                    // Only this branch begins, sends and reports the request. The file branch
                    // never contacts QuickBooks.
                    request.BeginRequest();
                    SendRequest(context, request);
                    WriteOutput(context, request);
                }
                else
                {
                    // The option is added before BuildXml, which is the only point in this branch
                    // where the XML is produced.
                    request.AddOption("FullRequest=True");
                    this.WriteRequestToFile(context, request.BuildXml());
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is wrapped in a new RequestException, including the missing-name one
                // thrown above.
                throw new RequestException(ex);
            }
        }
        public string GetHelpXml()
        {
            LineBuilder builder = new LineBuilder();
            // The help text follows the order of the AppendLine calls.
            builder.AppendLine("<rsb:info                      desc='Adds an Item in QuickBooks.'>");
            builder.AppendLine(InfoTemplates.ItemOperationInputs);
            builder.AppendLine(InfoTemplates.CommonInputs);
            builder.AppendLine(InfoTemplates.ItemFieldInputs);
            builder.AppendLine("<input name=name               desc='The name of the item.' required=true/>");
            builder.AppendLine("<input name=account            desc='Account name this item is associated with. This must exist in QuickBooks (in Chart of Accounts).'/>");
            builder.AppendLine("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be an entity.' default='entity' values='entity,lineitem,salestaxitem'/>");
            builder.AppendLine(ActionBase.OutputItemInputs);
            builder.AppendLine("<input name=type               desc='Item type to add.' required='true' />");
            builder.AppendLine("<input name=cogsaccount        desc='Cost of Goods Sold account for this item.' />");
            builder.AppendLine("<input name=assetaccount       desc='Inventory asset account for this item (if this is an inventory item).' />");
            builder.AppendLine(InfoTemplates.CustomFieldInputs);
            builder.AppendLine(ActionBase.CommonOutputs);
            builder.AppendLine("</rsb:info>");
            string result = builder.ToString();
            return result;
        }
        protected internal override int GetFlags()
        {
            // Zero means no flag bits are set for this action.
            int flags = 0;
            return flags;
        }
    }
}
