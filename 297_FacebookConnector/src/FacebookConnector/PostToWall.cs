/*
 * Posts name/value fields to a Graph object's edge through the PostActionBase send path. Insert
 * requires matching counts of fieldname, fieldvalue and fieldtype inputs. It builds the URL
 * GraphUrl + target + "/" + id + "/?" and appends each field as a URL-encoded pair, formatting
 * date and datetime values first. Row parsing is turned off before the POST is sent. Describe
 * returns the rsb:info XML listing the inputs.
 */
using System;
namespace FacebookConnector
{
    internal class PostToWall : PostActionBase, IApiCommand
    {
        public void Insert(IOperationContext context)
        {
            Context = context;
            // All three input lists must be the same length and hold at least one entry. With 2
            // names, 2 values and 1 type, the counts differ and the insert is refused.
            bool condition = context.GetInputCount("fieldname") == context.GetInputCount("fieldvalue") && context.GetInputCount("fieldvalue") == context.GetInputCount("fieldtype") && !(context.GetInputCount("fieldname") < 1);
            if (!condition)
            {
                throw new ApiException("An invalid insert was attempted. Please make sure at least one writable field is specified in the insert.");
            }
            Unquote("/json");
            string url = "";
            string target = context.GetInput("target");
            string[] parts = new string[5];
            int index = 0;
            parts[index++] = FacebookRequestBase.GraphUrl;
            parts[index++] = target;
            parts[index++] = "/";
            parts[index++] = context.GetInput("id");
            parts[index++] = "/?";
            // The five parts join into GraphUrl, target, "/", id, "/?". Neither target nor id is
            // URL-encoded.
            url = string.Concat(parts);
            try
            {
                for (int i = 0; i < context.GetInputCount("fieldname"); i++)
                {
                    string name = context.GetInputAt("fieldname", i);
                    string type = context.GetInputAt("fieldtype", i);
                    string value = context.GetInputAt("fieldvalue", i);
                    // The type comparison is case-sensitive, so only exactly "date" or "datetime"
                    // goes through FormatDate. Every other type is sent as its string value.
                    condition = type.Equals("date") || type.Equals("datetime");
                    if (condition)
                    {
                        value = this.FormatDate(value);
                    }
                    // No "&" before the first pair, so it follows "?" directly.
                    condition = i > 0;
                    if (condition)
                    {
                        url += "&";
                    }
                    // Names are lower-cased before encoding, so the field "Message" with value
                    // "hi" adds "message=hi".
                    url = url + ConnectorHelpers.UrlEncode(name.ToLower()) + "=" + ConnectorHelpers.UrlEncode(value);
                }
            }
            catch (System.Exception ex)
            {
                // A FormatDate failure or a missing field value in the loop surfaces as an
                // ApiException wrapping the original error.
                throw new ApiException(ex);
            }
            shouldParseRows = false;
            SendRequest(context, url, "POST");
        }

        public override string Describe()
        {
            LineBuilder builder = new LineBuilder();
            // The order of the appends is the order of elements in the returned XML. The '#'
            // suffix marks inputs that may repeat.
            builder.Append("<rsb:info                    desc='Posts a message to the wall of an object.'>");
            builder.Append(FacebookRequestBase.NamespaceDeclaration);
            builder.Append(FacebookRequestBase.AccessTokenInput);
            builder.Append("<input name='id'                 desc='The id of the object being updated.' required='true'/>");
            builder.Append("<input name='fieldname#'            desc='The name of the field used when inserting.'/>");
            builder.Append("<input name='fieldvalue#'           desc='The value to specify for the field when inserting.'/>");
            builder.Append("<input name='fieldtype#'            desc='The type of field being inserted.' values='string,double,integer,boolean,date,datetime'/>");
            builder.Append(CommonInfoXml.ConnectionInputs);
            builder.Append(CommonInfoXml.ProxyInputs);
            builder.Append(CommonInfoXml.FirewallInputs);
            builder.Append(CommonInfoXml.SslInputs);
            builder.Append(CommonInfoXml.LoggingInputs);
            builder.Append(CommonInfoXml.OtherInputs);
            builder.Append("");
            builder.Append("<output name='facebook:id'     desc='The id of the status update.' />");
            builder.Append("</rsb:info>");
            string result = builder.GetText();
            return result;
        }
    }
}
