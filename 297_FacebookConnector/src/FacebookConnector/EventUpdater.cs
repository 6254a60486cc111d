/*
 * Updates an existing Graph event by putting every change into the query string of a POST to
 * GraphUrl + id. Dates pass through the base FormatDate, text fields are URL-encoded, and
 * privacy_type is checked against three allowed values. The call succeeds only when the response
 * body is exactly "true". GetDescription returns the rsb:info XML that declares the inputs this
 * command accepts.
 */
using System;
namespace FacebookConnector
{
    internal class EventUpdater : FacebookRequestBase, IApiCommand
    {
        public void Update(IOperationContext context)
        {
            Context = context;
            GraphClient client = new GraphClient(context);
            string url = "";
            string id = context.GetInput("id");
            // Every parameter below is appended with a leading "&", so the first one follows "?"
            // directly, as in "/?&name=...". The id itself is not URL-encoded.
            url = FacebookRequestBase.GraphUrl + id + "/?";
            // Only the two date conversions are inside this try, so a FormatDate failure surfaces
            // as an ApiException wrapping the original error.
            try
            {
                bool isEmpty = ConnectorHelpers.IsEmpty(context.GetInput("start_time"));
                if (!isEmpty)
                {
                    // The formatted start and end times are appended as FormatDate returns them,
                    // without UrlEncode.
                    string startTime = this.FormatDate(context.GetInput("start_time"));
                    url = url + "&start_time=" + startTime;
                }
                isEmpty = ConnectorHelpers.IsEmpty(context.GetInput("end_time"));
                if (!isEmpty)
                {
                    string endTime = this.FormatDate(context.GetInput("end_time"));
                    url = url + "&end_time=" + endTime;
                }
            }
            catch (System.Exception ex)
            {
                throw new ApiException(ex);
            }
            bool condition = ConnectorHelpers.IsEmpty(context.GetInput("name"));
            if (!condition)
            {
                url = url + "&name=" + ConnectorHelpers.UrlEncode(context.GetInput("name"));
            }
            condition = ConnectorHelpers.IsEmpty(context.GetInput("description"));
            if (!condition)
            {
                url = url + "&description=" + ConnectorHelpers.UrlEncode(context.GetInput("description"));
            }
            condition = ConnectorHelpers.IsEmpty(context.GetInput("location"));
            if (!condition)
            {
                url = url + "&location=" + ConnectorHelpers.UrlEncode(context.GetInput("location"));
            }
            condition = ConnectorHelpers.IsEmpty(context.GetInput("location_id"));
            if (!condition)
            {
                url = url + "&location_id=" + ConnectorHelpers.UrlEncode(context.GetInput("location_id"));
            }
            condition = ConnectorHelpers.IsEmpty(context.GetInput("privacy_type"));
            if (!condition)
            {
                // Matching is case-insensitive because the input is upper-cased first: "closed"
                // sends CLOSED. Any other value throws before a request is made.
                string privacy = context.GetInput("privacy_type").ToUpper();
                condition = !privacy.Equals("OPEN");
                if (!condition)
                {
                    url += "&privacy_type=OPEN";
                }
                else
                {
                    condition = !privacy.Equals("CLOSED");
                    if (!condition)
                    {
                        url += "&privacy_type=CLOSED";
                    }
                    else
                    {
                        condition = !privacy.Equals("SECRET");
                        if (!condition)
                        {
                            url += "&privacy_type=SECRET";
                        }
                        else
                        {
                            throw new ApiException("Unable to understand privacy_type: " + context.GetInput("privacy_type") + ". Enter OPEN, CLOSED, or SECRET.");
                        }
                    }
                }
            }
            // The input is named "accesstoken" but goes to the URL as access_token. An empty input
            // adds no token at all.
            condition = ConnectorHelpers.IsEmpty(context.GetInput("accesstoken"));
            if (!condition)
            {
                url = url + "&access_token=" + ConnectorHelpers.UrlEncode(context.GetInput("accesstoken"));
            }
            // Sends with POST, then reads the body from the same GraphClient.
            SendWithMethod(client, url, "POST");
            string response = client.GetResponseString();
            // A body of anything other than "true", for example a JSON error object, becomes an
            // ApiException that carries the event id and the raw body.
            condition = response.Equals("true");
            if (!condition)
            {
                throw new ApiException("Error attempting to update the event id " + context.GetInput("id") + ". " + response);
            }
        }

        public string GetDescription()
        {
            // The order of the appends is the order of elements in the returned XML. Attribute
            // values use single quotes.
            LineBuilder builder = new LineBuilder();
            builder.Append("<rsb:info                    desc='Inserts an event. Requires the 'create_event' permission.'>");
            builder.Append(FacebookRequestBase.NamespaceDeclaration);
            builder.Append(FacebookRequestBase.AccessTokenInput);
            builder.Append("<input name='id'             desc='The id of the event you are updating.' required='true'/>");
            builder.Append("<input name='name'           desc='The name of the event. This may not be changed if the event is old or has over 5000 attendees.'/>");
            builder.Append("<input name='start_time'     desc='The start time of the event. This may not be changed if the event is old or has over 5000 attendees.'/>");
            builder.Append("<input name='end_time'       desc='The end time of the event.'/>");
            builder.Append("<input name='description'    desc='A description of the event.'/>");
            builder.Append("<input name='location'       desc='The location of th event.'/>");
            builder.Append("<input name='location_id'    desc='The facebook Place Id of the place the event is taking place.'/>");
            builder.Append("<input name='privacy_type'   desc='The type of privacy for the event. Either OPEN, CLOSED, or SECRET.'/>");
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
