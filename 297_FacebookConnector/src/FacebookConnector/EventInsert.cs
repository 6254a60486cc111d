/*
 * Creates an event on a Graph API object by POSTing to '<target>/events/?' with the event fields
 * as query parameters. Execute adds the name first and then the start time and optional end time
 * formatted by FormatDate. It then adds any description, location, location_id and privacy_type,
 * and passes the URL to PostActionBase.SendRequest. Describe lists the inputs and the facebook:id
 * output.
 */
using System;
namespace FacebookConnector
{
    internal class EventInsert : PostActionBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            this.Unquote("/json");
            string text = "";
            string arg = p.Jd("target");
            // name is the first parameter after '?', so it has no '&'. Every later parameter is
            // prefixed with '&'.
            text = text + FacebookRequestBase.GraphUrl + arg + "/events/?";
            text = text + "name=" + ConnectorHelpers.HV(p.Jd("name"));
            // start_time is formatted unconditionally, even when blank, while end_time is skipped
            // when HM returns true for it. Any exception in this block is rethrown wrapped in
            // ApiException, so the caller sees a single error type.
            try
            {
                string data = this.FormatDate(p.Jd("start_time"));
                text = text + "&start_time=" + data;
                bool flag = !ConnectorHelpers.HM(p.Jd("end_time"));
                if (flag)
                {
                    string data2 = this.FormatDate(p.Jd("end_time"));
                    text = text + "&end_time=" + data2;
                }
            }
            catch (Exception ex)
            {
                throw new ApiException(ex);
            }
            // description, location and location_id are each passed through ConnectorHelpers.HV.
            // Each is added only when HM returns false for it, always in that fixed order.
            bool flag2 = !ConnectorHelpers.HM(p.Jd("description"));
            if (flag2)
            {
                text = text + "&description=" + ConnectorHelpers.HV(p.Jd("description"));
            }
            flag2 = !ConnectorHelpers.HM(p.Jd("location"));
            if (flag2)
            {
                text = text + "&location=" + ConnectorHelpers.HV(p.Jd("location"));
            }
            flag2 = !ConnectorHelpers.HM(p.Jd("location_id"));
            if (flag2)
            {
                text = text + "&location_id=" + ConnectorHelpers.HV(p.Jd("location_id"));
            }
            flag2 = !ConnectorHelpers.HM(p.Jd("privacy_type"));
            if (flag2)
            {
                // The value is upper-cased before it is compared, so 'closed' and 'Closed' both
                // produce '&privacy_type=CLOSED'. The canonical spelling is written, not the raw
                // input.
                string a2 = p.Jd("privacy_type").ToUpper();
                flag2 = !a2.Equals("OPEN");
                if (!flag2)
                {
                    text += "&privacy_type=OPEN";
                }
                else
                {
                    flag2 = !a2.Equals("CLOSED");
                    if (!flag2)
                    {
                        text += "&privacy_type=CLOSED";
                    }
                    else
                    {
                        flag2 = !a2.Equals("SECRET");
                        if (!flag2)
                        {
                            text += "&privacy_type=SECRET";
                        }
                        else
                        {
                            // Any other non-empty value, for example 'FRIENDS', stops the command
                            // here before a request is sent. The original input is echoed in the
                            // message.
                            throw new ApiException("Unable to understand privacy_type: " + p.Jd("privacy_type") + ". Enter OPEN, CLOSED, or SECRET.");
                        }
                    }
                }
            }
            // The request is sent only after every input has been checked and appended.
            this.SendRequest(p, text, "POST");
        }
        public override string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Inserts an event. Requires the 'create_event' permission.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='target'         desc='The target id or username of the object you are inserting an event for. Possible id's include page and user.' required='true'/>");
            e.EC("<input name='name'           desc='The name of the event.' required='true'/>");
            e.EC("<input name='start_time'     desc='The start time of the event.' required='true'/>");
            e.EC("<input name='end_time'       desc='The end time of the event.'/>");
            e.EC("<input name='description'    desc='A description of the event.'/>");
            e.EC("<input name='location'       desc='The location of th event.'/>");
            e.EC("<input name='location_id'    desc='The facebook Place Id of the place the event is taking place.'/>");
            e.EC("<input name='privacy_type'   desc='The type of privacy for the event. Either OPEN, CLOSED, or SECRET.'/>");
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.s);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:id'     desc='The id of the status update.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
    }
}
