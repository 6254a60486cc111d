/*
 * Runs a general Graph operation. Execute reads the inputs from the operation context and checks
 * them against the relationtype, targetrequired and accesstokenrequired flags. It then rewrites
 * entries in cuu, may change the handler name cuv, and dispatches through IOperationHost.G with
 * this object as the row sink. Date filters and the field list come from the "_query" row of the
 * connection service, and a page token replaces accesstoken when the connection names a page.
 * GetDescription returns the rsb metadata, and CollectResult appends each returned row's column
 * record to cuq, which Execute clears before dispatching.
 */
using FacebookConnector;
namespace FacebookConnector
{
    // Summary:
    //     General operation for the Facebook connector. Derives from ProcedureBase.
    internal class FacebookOperation : ProcedureBase, IApiCommand, IRowSink
    {
        // Summary:
        //     Executes the operation.
        //
        // Parameters:
        //   context:
        //     Provides access to the inputs, the connection settings and the services of the
        //     current operation.
        public void Execute(IOperationContext context)
        {
            Ek(context);
            // The three flags start as "" rather than null, so the Equals tests below can run even
            // when an input is left out and HM returns true for it.
            string relationType = "";
            string targetRequired = "";
            string accessTokenRequired = "";
            string searchTerms = ParameterBinder.Ed(context);
            string target = ParameterBinder.Ew(context);

            // The "_connection" row of the language service supplies authenticateaspage. When
            // HM(pageId) is false, that value later drives both the newsfeed-to-feed rewrite and
            // the page token lookup.
            ConnectionService service = (ConnectionService)context.JR("language.service");
            IDataRow connection = service.JJ("_connection");
            string pageId = connection.Jz("authenticateaspage");

            // Only values for which HM returns false are copied into cuu, so an entry already in
            // cuu is not overwritten by a value that fails the check.
            if (!ConnectorHelpers.HM(searchTerms))
            {
                cuu.EM("searchterms", searchTerms);
            }

            if (!ConnectorHelpers.HM(target))
            {
                cuu.EM("target", target);
            }

            if (!ConnectorHelpers.HM(context.Jd("relationtype")))
            {
                relationType = context.Jd("relationtype");
            }

            if (!ConnectorHelpers.HM(context.Jd("targetrequired")))
            {
                targetRequired = context.Jd("targetrequired");
            }

            if (!ConnectorHelpers.HM(context.Jd("accesstokenrequired")))
            {
                accessTokenRequired = context.Jd("accesstokenrequired");
            }

            // Both flags are compared with case-sensitive Equals("true"), so "True" does not turn
            // a check on. Example: accesstokenrequired "true" with HM(ParameterBinder.Ey(cut))
            // true throws before any branch below runs.
            if (accessTokenRequired.Equals("true") && ConnectorHelpers.HM(ParameterBinder.Ey(cut)))
            {
                throw new ApiException("An access token must be specified in the connection string to perform this operation.");
            }

            if (targetRequired.Equals("true") && ConnectorHelpers.HM(target))
            {
                throw new ApiException("A target must be specified to perform this operation.");
            }

            // Only the first matching branch of this else-if chain runs. The cuv tests in the wall
            // branch and in the last branch are reached only when relationType matched no earlier
            // branch. For example, relationType "inbox" with cuv "facebookInsertPost" never
            // reaches the insert-post default target.
            if (relationType.Equals("inbox") || relationType.Equals("outbox"))
            {
                // For inbox and outbox, an id input switches the handler to facebookSearch.
                // Without an id, cuv keeps its value and no error is raised.
                if (!ConnectorHelpers.HM(context.Jd("id")))
                {
                    cuv = "facebookSearch";
                }
            }
            else if ((!ConnectorHelpers.HM(pageId) && relationType.Equals("newsfeed")))
            {
                // With a page in the connection, newsfeed is sent as relationtype feed. Without a
                // page, the newsfeed value stays unchanged and the chain goes on to the later
                // tests.
                cuu.EM("relationtype", "feed");
            }
            else if (relationType.Equals("comments") || relationType.Equals("insights") || relationType.Equals("messages"))
            {
                // With an id, insights go to facebookGetInsight while comments and messages go to
                // facebookSearch. Without an id, HM(target) must be false; otherwise the request
                // is rejected with the relation type named in the message.
                if ((!ConnectorHelpers.HM(context.Jd("id")) && relationType.Equals("insights")))
                {
                    cuv = "facebookGetInsight";
                }
                else if (!ConnectorHelpers.HM(context.Jd("id")))
                {
                    cuv = "facebookSearch";
                }
                else if (ConnectorHelpers.HM(target))
                {
                    throw new ApiException("Either an Id or a target must be specified to retrieve " + relationType + ".");
                }
            }
            else if (relationType.Equals("wall") || relationType.Equals("likes") || cuv.Equals("facebookInsertEvent"))
            {
                // When HM(target) is true, the target defaults to "me" if the connection carries a
                // token; without a token the request is rejected.
                if (ConnectorHelpers.HM(target))
                {
                    if (!ConnectorHelpers.HM(ParameterBinder.Ey(cut)))
                    {
                        cuu.EM("target", "me");
                    }
                    else
                    {
                        throw new ApiException("Either a target must be specified or an access token must be set in the connection string.");
                    }
                }
            }
            else if (relationType.Equals("pages") || relationType.Equals("places"))
            {
                // type is set to the relation type for both pages and places before the sub-checks
                // run.
                cuu.EM("type", relationType);
                // A page request with parentid but no id is fetched as the global_brand_children
                // relationship of the parent, so target, relationtype and cuv are all replaced.
                // Otherwise, a request for which HM is true for both id and searchTerms is
                // rejected.
                if (!ConnectorHelpers.HM(context.Jd("parentid")) && relationType.Equals("pages") && ConnectorHelpers.HM(context.Jd("id")))
                {
                    cuu.EM("target", context.Jd("parentid"));
                    cuu.EM("relationtype", "global_brand_children");
                    cuv = "facebookGetRelationship";
                }
                else if (ConnectorHelpers.HM(context.Jd("id")) && ConnectorHelpers.HM(searchTerms))
                {
                    throw new ApiException("Either an Id or SearchTerms must be specified to retrieve " + relationType + ".");
                }
            }
            else if (relationType.Equals("users"))
            {
                // The negated test is true unless HM returns true for both id and searchTerms; in
                // that case type is set to users. When HM is true for both, the request falls back
                // to id "me" if a token exists, and otherwise it throws.
                if (!(ConnectorHelpers.HM(context.Jd("id")) && ConnectorHelpers.HM(searchTerms)))
                {
                    cuu.EM("type", relationType);
                }
                else if (!ConnectorHelpers.HM(ParameterBinder.Ey(cut)))
                {
                    cuu.EM("id", "me");
                }
                else
                {
                    throw new ApiException("Either an Id or SearchTerms must be specified, or an access token must be set in the connection string to retrieve " + relationType + ".");
                }
            }
            else if (relationType.Equals("posts") || relationType.Equals("events") || relationType.Equals("groups"))
            {
                // This uses the same negated test as users. With an id or search terms, the
                // request becomes a facebookSearch of that type. With neither, a target for which
                // HM is true defaults to "me" when a token exists, while any other target is kept
                // and cuv is left unchanged.
                if (!(ConnectorHelpers.HM(context.Jd("id")) && ConnectorHelpers.HM(searchTerms)))
                {
                    cuu.EM("type", relationType);
                    cuv = "facebookSearch";
                }
                else if (ConnectorHelpers.HM(target))
                {
                    if (!ConnectorHelpers.HM(ParameterBinder.Ey(cut)))
                    {
                        cuu.EM("target", "me");
                    }
                    else
                    {
                        throw new ApiException("Either an Id, Target, or SearchTerms must be specified, or an access token must be set in the connection string to retrieve " + relationType + ".");
                    }
                }
            }
            else if (cuv.Equals("facebookInsertPost"))
            {
                // An insert post with no usable target defaults to "me"; no token check is made on
                // this path.
                if (ConnectorHelpers.HM(target))
                {
                    cuu.EM("target", "me");
                }
            }

            //set pseudocolumns
            cus = cut.EI();
            // ParameterBinder.EC runs only when the pseudocolumns input contains '*'. Otherwise
            // cus keeps the value returned by cut.EI().
            if (!ConnectorHelpers.HM(context.Jd("pseudocolumns")) && context.Jd("pseudocolumns").IndexOf('*') != -1)
            {
                ParameterBinder.EC(cus, cut);
            }

            // clear out last column list
            cuq.Clear();

            // This runs after the branch chain, so the page token from GetPageAccessToken
            // overwrites any accesstoken set earlier in cuu.
            if (!ConnectorHelpers.HM(pageId))
            {
                PageAccessTokenResolver resolver = new PageAccessTokenResolver();
                string pageToken = resolver.GetPageAccessToken(context, cuu, pageId);
                cuu.EM("accesstoken", pageToken);
            }

            IDataRow query = service.JJ("_query");
            try
            {
                // The pairs are applied in the order updated, created, event, so when several are
                // given the later one wins. Example: with FBStartUpdatedTime and
                // FBStartCreatedTime both set, fromdatetime ends up with the created value. A
                // JsonError from any Jz call ends the block silently and keeps the values already
                // set.
                if (!ConnectorHelpers.HM(query.Jz("FBStartUpdatedTime")))
                {
                    cuu.EM("fromdatetime", query.Jz("FBStartUpdatedTime"));
                }
                if (!ConnectorHelpers.HM(query.Jz("FBEndUpdatedTime")))
                {
                    cuu.EM("todatetime", query.Jz("FBEndUpdatedTime"));
                }
                if (!ConnectorHelpers.HM(query.Jz("FBStartCreatedTime")))
                {
                    cuu.EM("fromdatetime", query.Jz("FBStartCreatedTime"));
                }
                if (!ConnectorHelpers.HM(query.Jz("FBEndCreatedTime")))
                {
                    cuu.EM("todatetime", query.Jz("FBEndCreatedTime"));
                }
                if (!ConnectorHelpers.HM(query.Jz("FBStartEventTime")))
                {
                    cuu.EM("fromdatetime", query.Jz("FBStartEventTime"));
                }
                if (!ConnectorHelpers.HM(query.Jz("FBEndEventTime")))
                {
                    cuu.EM("todatetime", query.Jz("FBEndEventTime"));
                }
            }
            catch (JsonError) { }

            // select
            cuu.EM("fields", query.Jz("FBSelect"));

            // The FBSelect read above sits outside the JsonError catch, so an error there
            // propagates. Inside this try, only ApiException is caught and rewrapped; other
            // exceptions pass through unchanged.
            try
            {
                // Ed(cuv) is evaluated only after every branch change to cuv. cuq is cleared again
                // after Ew(this), so the list is empty at the moment G is called.
                this.Ew(this);
                // clear out last column list
                cuq.Clear();
                ((IOperationHost)context).G(Ed(cuv), cuu, this);
            }
            catch (ApiException e)
            {
                throw new ApiException(e);
            }

            // Ef() runs only when G returns without throwing.
            this.Ef();

        }

        // Summary:
        //     Returns the rsb metadata of the operation.
        public string GetDescription()
        {
            // The five EC calls build one rsb:info element. It declares a required operationname
            // input and a wildcard input, plus id and wildcard outputs; El produces the returned
            // string.
            LineBuilder meta = new LineBuilder();
            meta.EC("<rsb:info                     desc='Performs a FacebookOps operation.'>");
            meta.EC("<input name='operationname'   desc='The name of the FacebookOps operation being performed.' required='true' />");
            meta.EC("<input name='*'               desc='Inputs may vary for various operations.' />");
            meta.EC("<output name='id'             desc='Id of the returned entity.' />");
            meta.EC("<output name='*'              desc='Entities may be returned with many values.' />");
            meta.EC("</rsb:info>");

            string rv = meta.El();
            return rv;
        }

        // Summary:
        //     Collects the column metadata of a returned row.
        //
        // Parameters:
        //   row:
        //     The returned row.
        public void CollectResult(IDataRow row)
        {
            // Each call adds exactly one entry to cuq, with no check for duplicates.
            IValueRecord col = ((IRecordSource)row).EX();
            cuq.Add(col);
        }

    }

}
