/*
 * Inserts an arbitrary Graph API relation by POSTing caller-supplied name/value pairs to
 * '<target>/<relationtype>/?'. Execute checks that the three indexed inputs line up and converts
 * date-typed values with FormatDate. It then joins the pairs into the query string.
 */
using System;
namespace FacebookConnector
{
    internal class GenericInsert : PostActionBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            // The insert goes ahead only when Jk gives the same value for fieldname, fieldvalue
            // and fieldtype, and the fieldname value is at least 1. Otherwise no request is made.
            bool flag = p.Jk("fieldname") == p.Jk("fieldvalue") && p.Jk("fieldvalue") == p.Jk("fieldtype") && !(p.Jk("fieldname") < 1);
            if (!flag)
            {
                throw new ApiException("An invalid insert was attempted. Please make sure at least one writable field is specified in the insert.");
            }
            this.Unquote("/json");
            string text = "";
            string arg = p.Jd("target");
            // target and relationtype go into the path unchanged. Only field names and values are
            // passed through HV.
            text = text + FacebookRequestBase.GraphUrl + arg + "/" + p.Jd("relationtype") + "/?";
            try
            {
                for (int i = 0; i < p.Jk("fieldname"); i++)
                {
                    string text2 = p.Ju("fieldname", i);
                    string text3 = p.Ju("fieldtype", i);
                    string text4 = p.Ju("fieldvalue", i);
                    // Only fieldtype 'date' or 'datetime' triggers FormatDate, and the match is
                    // exact and case-sensitive. string, double, integer and boolean values are
                    // sent as given.
                    flag = (!text3.Equals("date") && !text3.Equals("datetime"));
                    if (!flag)
                    {
                        text4 = this.FormatDate(text4);
                    }
                    flag = (i > 0);
                    if (flag)
                    {
                        text += "&";
                    }
                    // Names are lowercased first, so fieldname 'Message' with value 'hi' adds
                    // 'message=' followed by HV of 'hi'. Every pair after the first is preceded by
                    // '&'.
                    text = text + ConnectorHelpers.HV(text2.ToLower()) + "=" + ConnectorHelpers.HV(text4);
                }
            }
            catch (Exception ex)
            {
                // A formatting failure on any date field aborts the whole insert before anything
                // is sent.
                throw new ApiException(ex);
            }
            this.SendRequest(p, text, "POST");
        }
        public override string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Posts a message to the wall of an object.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='target'             desc='The id or username of the object the status update is being posted to. Possible id's include an event, group, or user.' required='true'/>");
            e.EC("<input name='relationtype'       desc='The relationship being used for the insert.'/>");
            e.EC("<input name='fieldname#'            desc='The name of the field used when inserting.'/>");
            e.EC("<input name='fieldvalue#'           desc='The value to specify for the field when inserting.'/>");
            e.EC("<input name='fieldtype#'            desc='The type of field being inserted.' values='string,double,integer,boolean,date,datetime'/>");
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
