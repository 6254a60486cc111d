/*
 * Runs a Graph API lookup or search for the requested type. Execute passes type to Unquote, then
 * chooses one of three request modes for the inherited Execute. The mode is 'GET' when id is set,
 * 'GETUSER' when only username is set, and 'SEARCH' otherwise.
 */
namespace FacebookConnector
{
    internal class SearchQuery : GetActionBase, IApiCommand
    {
        public override string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Performs a generic search on a given type.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC("<input name='type'           desc='The type of object to search. Possible values include: events, groups, pages, places, posts, users.' required='true' values='events,groups,pages,places,posts,users' default='posts' />");
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='url'            desc='Setting a URL will cause the search to ignore all other inputs. A search will be performed exclusively with the passed URL. For example, a url returned as nextpage or prevpage could be used here.' />");
            e.EC("<input name='id'             desc='The unique identifier for an entity.' />");
            e.EC("<input name='username'       desc='The username of a person or page.' />");
            e.EC("<input name='searchterms'    desc='A space separated list of words to search for.' />");
            e.EC("<input name='limit'          desc='The maximum number of results to return per page.' default='100' />");
            e.EC("<input name='fields'         desc='Specific fields to select from Facebook.' />");
            e.EC(FacebookRequestBase.DateRangeInputs);
            e.EC(FacebookRequestBase.LocationInputs);
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:*'     desc='Output will be dependent upon the search.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            this.Unquote(p.Jd("type"));
            // id is checked before username, so when both are given, username plays no part in
            // choosing the mode.
            bool flag = ConnectorHelpers.HM(p.Jd("id"));
            if (!flag)
            {
                ((JsonStreamBase)this).Unquote("/json");
                ((JsonStreamBase)this).ToUnixTimestamp("");
                this.Execute(p, "GET");
                // Each branch returns right after its Execute call, so only one request mode runs
                // per call.
                return;
            }
            flag = ConnectorHelpers.HM(p.Jd("username"));
            if (!flag)
            {
                ((JsonStreamBase)this).Unquote("/json");
                ((JsonStreamBase)this).ToUnixTimestamp("");
                this.Execute(p, "GETUSER");
                return;
            }
            ((JsonStreamBase)this).Unquote("/json/data");
            ((JsonStreamBase)this).ToUnixTimestamp("");
            this.Execute(p, "SEARCH");
        }
    }
}
