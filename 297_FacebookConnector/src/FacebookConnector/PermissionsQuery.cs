/*
 * Reads the permissions on an object. Execute picks the URL, adds the access token, and hands the
 * result to the two-argument Execute from PermissionReaderBase. Response values are read under
 * '/json/data'.
 */
using System;
namespace FacebookConnector
{
    internal class PermissionsQuery : PermissionReaderBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            this.Unquote("/json/data");
            // An explicit url is used unchanged. Otherwise a target selects
            // '<target>/permissions?', and without a target the MeUrl form is used.
            string text = p.Jd("url");
            bool flag = !ConnectorHelpers.HM(text);
            if (!flag)
            {
                flag = ConnectorHelpers.HM(p.Jd("target"));
                if (!flag)
                {
                    text = FacebookRequestBase.GraphUrl + p.Jd("target") + "/permissions?";
                }
                else
                {
                    text = FacebookRequestBase.MeUrl + "permissions?";
                }
            }
            // No token is added when the URL already carries access_token= or when HM returns true
            // for accesstoken. Otherwise it is joined with '&' after the '?' that ends a built
            // URL, giving 'permissions?&access_token=...'.
            flag = (text.IndexOf("access_token=") >= 0 || ConnectorHelpers.HM(p.Jd("accesstoken")));
            if (!flag)
            {
                text = text + "&access_token=" + ConnectorHelpers.HV(p.Jd("accesstoken"));
            }
            // The inherited two-argument Execute receives the finished URL and performs the
            // request.
            this.Execute(p, text);
        }
        public string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Performs a generic search on a given type.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC("<input name='target'         desc='The id or username of the object you are getting a relationship for.' />");
            e.EC("<input name='url'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            e.EC("<input name='limit'          desc='The maximum number of results to return per page.' default='50' />");
            e.EC(FacebookRequestBase.DateRangeInputs);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.s);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:*'     desc='Output will be dependent upon the search.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
    }
}
