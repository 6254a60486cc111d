/*
 * Finds the access token for one Facebook page by name or id. A cached _persist_page_access_token
 * is returned when present and ParameterBinder.ER reports "new". Otherwise args is temporarily
 * pointed at the accounts relation of "me", and RelationshipQuery runs with AddPage collecting
 * pages, following nextpage links. A found token and its expiry are stored on the connection, and
 * args is restored before returning.
 */
namespace FacebookConnector
{
    using System;

    /// <summary>
    /// Retrieves an access token.
    /// </summary>
    internal class PageAccessTokenResolver : IRowSink
    {
        public string Name = "";
        public string PageId = "";
        private ItemList pages = new ItemList();

        public string GetPageAccessToken(IOperationContext context, IDataRow args, string pageName)
        {
            ConnectionService service = (ConnectionService)context.JR("language.service");
            IDataRow connection = service.JJ("_connection");

            if (!ConnectorHelpers.HM(connection.Jz("_persist_page_access_token")) && ParameterBinder.ER(context).Equals("new"))
            {
                return connection.Jz("_persist_page_access_token");
            }

            // We are going to have to search each account for the Page Access Token.
            // So we first must get the list of accounts, then query the token for each account until we find it.
            // We then must restore the arguments to how they were.
            string page_token = "";

            string prior_relationtype = args.Jz("relationtype");
            string prior_target = args.Jz("target");
            string prior_url = args.Jz("url");
            args.EM("relationtype", "accounts");
            args.EM("target", "me");
            ((IOperationHost)context).G(new RelationshipQuery(), args, this);

            // The lowercased pageName is compared with each page's id and with its lowercased
            // name.
            string find_name = pageName.ToLower();
            bool next = true;
            while (next)
            {
                string next_page = "";
                for (int i = 0; i < pages.Ed(); i++)
                {
                    IValueRecord box = (IValueRecord)pages.EX(i);
                    string page_name = box.EE("name");

                    if (!ConnectorHelpers.HM(page_name))
                        page_name = page_name.ToLower();

                    string page_id = box.EE("id");

                    if (find_name.Equals(page_id) || find_name.Equals(page_name))
                    {
                        DateTime utcTime = DateTime.UtcNow;
                        utcTime = utcTime.AddHours(2);
                        long thisUNIXTime = utcTime.Ticks;

                        // UNIX time stamp starts January 1st, 1970.
                        utcTime = new DateTime(1970, 1, 1);
                        // The expiry is the number of minutes from the Unix epoch to two hours
                        // after the current UTC time; at the epoch itself it would be 120.
                        long unixTime = (long)(new TimeSpan(thisUNIXTime - utcTime.Ticks)).TotalMinutes;

                        // The scan does not stop at a match, so if several pages in a batch match,
                        // the last one wins.
                        page_token = box.EE("access_token");

                        connection.EM("_persist_page_access_token_expires", "" + unixTime);
                        connection.EM("_persist_page_access_token", page_token);
                    }

                    // The last non-empty nextpage in the batch becomes the url for the next
                    // request.
                    if (!ConnectorHelpers.HM(box.EE("nextpage")))
                    {
                        next_page = box.EE("nextpage");
                    }
                }

                // The batch is cleared before the next request, so pages already scanned are not
                // scanned again.
                pages.Clear();

                // The loop ends when no further link exists or a token has been found.
                if (next_page.Equals("") || !ConnectorHelpers.HM(page_token))
                {
                    next = false;
                    continue; // end of the loop!
                }
                else
                {
                    args.EM("url", next_page);
                    ((IOperationHost)context).G(new RelationshipQuery(), args, this);
                }
            }

            // If no page yields a token, ApiException is thrown naming the requested page.
            if (ConnectorHelpers.HM(page_token))
                throw new ApiException("Unable to authenticate as " + pageName + ". It is not authorized for use by the current account or Facebook app.");

            args.EM("target", prior_target);
            args.EM("relationtype", prior_relationtype);
            args.EM("url", prior_url);

            return page_token;
        }

        public void AddPage(IDataRow row)
        {
            IValueRecord box = ((IRecordSource)row).EX();
            this.pages.Add(box);
        }
    }
}
