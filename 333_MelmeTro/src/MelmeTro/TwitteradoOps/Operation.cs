/*
 * Runs a single Twitter table request. Exec checks the credentials, then replaces the requested
 * operation name with a more specific one according to which inputs pass or fail the Hc tests. It
 * copies paging bounds from the current query and calls the chosen operation, with this object as
 * the callback. CommonSetup, operationName, _input, _ctx, results, pseudoColumns and PushEntity
 * all come from Core. Each item the inner call fires is copied into a fresh item and added to
 * results before PushEntity runs. Info returns a fixed XML description of the inputs and outputs.
 */
using System;
using System.Collections.Generic;
using rsscom;
using MelmeTro;
using System.Security;

using CertStore;

namespace MelmeTro.TwitteradoOps
{
    // An operation begins with a derived RSBOperation class.
    public class Operation : Core, RSBOperation, RSBCallback
    {
        // Operations's must implmenent an Exec() method
        public void Exec(RSBContext ctx)
        {
            // Runs before anything else here reads the inherited fields such as _input, _ctx and
            // operationName.
            CommonSetup(ctx);
            string accessToken = Connection.GetAccessToken(ctx);
            string secret = Connection.GetSecretKey(ctx);
            RSBLanguageService ls = (RSBLanguageService)ctx.GetService("language.service");
            
            //Determine if using Application Authentication
            RSBItem connection = ls.GetItem("_connection");
            // Stays false unless Hc is false for the connection's useapponlyauthentication
            // attribute, in which case HE converts that attribute, with false as the fallback.
            Boolean useAppOnlyAuthentication = false;
            if(!AttributeHelpers.Hc(connection.GetAttr("useapponlyauthentication")))
            useAppOnlyAuthentication = AttributeHelpers.HE(connection.GetAttr("useapponlyauthentication"), false);            

            // The name the caller asked for; operationName may be replaced below, but every rule
            // tests this unchanged value.
            string origOpName = ctx.GetInput("operationname");

            //throw error if authentication is not used and authentication is required
            if (!(origOpName.Equals("twitterAuth") || origOpName.Equals("twitterGetUserAuthorizationURL"))){
                // Passes in only two cases: app-only is off and Hc is false for both accessToken
                // and secret, or app-only is on and Hc is false for accessToken. For example,
                // app-only on with Hc true for accessToken throws.
                if (!(((!AttributeHelpers.Hc(accessToken) && !AttributeHelpers.Hc(secret)) || useAppOnlyAuthentication) && (!AttributeHelpers.Hc(accessToken) || !useAppOnlyAuthentication)))
                    throw new OperationException("Authentication is required in all requests to Twitter. Please set the OAuth connection properties.");
            }

            #region Determine Operation

            //determine proper operation
            if (origOpName.Equals("twitterStatusHomeTimeline"))
            {
                // Branches are tried in order and the first one whose test succeeds wins; for
                // example, when Hc is false for id, twitterStatusShow is chosen before any user,
                // list or search input is examined.
                if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    operationName = "twitterStatusShow";
                else if (!AttributeHelpers.Hc(ctx.GetInput("user_id")) || !AttributeHelpers.Hc(ctx.GetInput("screen_name")))
                    operationName = "twitterStatusUserTimeline";
                else if (!AttributeHelpers.Hc(ctx.GetInput("from_user_screen_name")))
                {
                    // The value is copied into screen_name so that the user timeline operation
                    // receives it under that attribute name.
                    _input.SetAttr("screen_name", ctx.GetInput("from_user_screen_name"));
                    operationName = "twitterStatusUserTimeline";
                }
                else if (!AttributeHelpers.Hc(ctx.GetInput("from_user_id")))
                {
                    _input.SetAttr("user_id", ctx.GetInput("from_user_id"));
                    operationName = "twitterStatusUserTimeline";
                }
                else if (!AttributeHelpers.Hc(ctx.GetInput("list_id")) || (!AttributeHelpers.Hc(ctx.GetInput("slug")) && (!AttributeHelpers.Hc(ctx.GetInput("owner_user_id")) || !AttributeHelpers.Hc(ctx.GetInput("owner_screen_name")))))
                    operationName = "twitterListStatuses";
                else if (!AttributeHelpers.Hc(ctx.GetInput("searchterms")))
                    operationName = "twitterSearch";
                else if (!AttributeHelpers.Hc(Connection.GetSearchTerms(ctx)))
                {
                    // This falls back to the connection's search terms when the input's own
                    // searchterms did not match; the connection value is fetched twice, once to
                    // test it and once to store it.
                    _input.SetAttr("searchterms", Connection.GetSearchTerms(ctx));
                    operationName = "twitterSearch";
                }
                else if (AttributeHelpers.Hc(accessToken) || AttributeHelpers.Hc(secret))
                    throw new OperationException("You must specify the SearchTerms, User, or List fields to retrieve Tweets with application-only authentication.");

            }

            else if (origOpName.Equals("twitterStatusUpdate"))
            {
                // When Hc is false for id, the update becomes twitterStatusRetweet; otherwise a
                // usable retweetid is copied into id for the same operation, and with neither
                // input the original name is kept.
                if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    operationName = "twitterStatusRetweet";
                //convert retweetid to id
                else if (!AttributeHelpers.Hc(ctx.GetInput("retweetid")))
                {
                    _input.SetAttr("id", ctx.GetInput("retweetid"));
                    operationName = "twitterStatusRetweet";
                }
            }

            else if (origOpName.Equals("twitterDirectMessageSent") || origOpName.Equals("twitterDirectMessageList"))
            {
                // When Hc is false for id, both listing operations are redirected to
                // twitterDirectMessageGet.
                if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    operationName = "twitterDirectMessageGet";
            }

            else if (origOpName.Equals("twitterStatusRetweetsOfMe"))
            {
                if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    operationName = "twitterStatusRetweetsId";
            }


            else if (origOpName.Equals("twitterUserLookup"))
            {
                // When Hc is true for all four of user_id, screen_name, id and searchterms,
                // screen_name is set to the literal "twitter". Otherwise id is copied to user_id,
                // or search terms from the input or the connection switch the operation to
                // twitterUserSearch.
                if (AttributeHelpers.Hc(ctx.GetInput("user_id")) && AttributeHelpers.Hc(ctx.GetInput("screen_name")) && AttributeHelpers.Hc(ctx.GetInput("id")) && AttributeHelpers.Hc(ctx.GetInput("searchterms")))
                    _input.SetAttr("screen_name", "twitter");
                else if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    _input.SetAttr("user_id", ctx.GetInput("id"));
                else if (!AttributeHelpers.Hc(ctx.GetInput("searchterms")))
                    operationName = "twitterUserSearch";
                else if (!AttributeHelpers.Hc(Connection.GetSearchTerms(ctx)))
                {
                    _input.SetAttr("searchterms", Connection.GetSearchTerms(ctx));
                    operationName = "twitterUserSearch";
                }
            }
            else if (origOpName.Equals("twitterListAll"))
            {
                // An id, or a slug together with either owner field, selects twitterListShow, and
                // either member field selects twitterListMemberships. When Hc is true for both
                // subscriber fields, the credential test below decides whether to throw; in every
                // other case operationName is left unchanged.
                if (!AttributeHelpers.Hc(ctx.GetInput("id")) || (!AttributeHelpers.Hc(ctx.GetInput("slug")) && (!AttributeHelpers.Hc(ctx.GetInput("owner_user_id")) || !AttributeHelpers.Hc(ctx.GetInput("owner_screen_name")))))
                    operationName = "twitterListShow";
                else if (!AttributeHelpers.Hc(ctx.GetInput("member_id")) || !AttributeHelpers.Hc(ctx.GetInput("member_screen_name")))
                    operationName = "twitterListMemberships";
                else if (AttributeHelpers.Hc(ctx.GetInput("subscriber_id")) && AttributeHelpers.Hc(ctx.GetInput("subscriber_screen_name")))
                {
                    if (AttributeHelpers.Hc(accessToken) || AttributeHelpers.Hc(secret))
                        throw new OperationException("You must specify the Subscriber, Member, Owner, or ListId fields to retrieve Lists with application-only authentication.");
                }
            }

            else if (origOpName.Equals("twitterUserFollowers") || origOpName.Equals("twitterUserFollowing") || origOpName.Equals("twitterUserFollow"))
            {
                // When Hc is false for id, it is copied into user_id. Without it, Hc true for
                // user_id and screen_name, together with Hc true for either credential, ends in an
                // error.
                if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    _input.SetAttr("user_id", ctx.GetInput("id"));
                else if (AttributeHelpers.Hc(ctx.GetInput("user_id")) && AttributeHelpers.Hc(ctx.GetInput("screen_name")) && (AttributeHelpers.Hc(accessToken) || AttributeHelpers.Hc(secret)))
                    throw new OperationException("You must specify a User_Id or Screen_Name to retrieve this table with application-only authentication.");
            }
            else if (origOpName.Equals("twitterUserUnfollow"))
            {
                if (!AttributeHelpers.Hc(ctx.GetInput("id")))
                    _input.SetAttr("user_id", ctx.GetInput("id"));
            }

            // Runs after the renaming but tests the original name, so these five tables are
            // rejected whenever Hc is true for either credential, whatever operationName has
            // become.
            if ((origOpName.Equals("twitterStatusMentions") || origOpName.Equals("twitterFavoritesGet") || origOpName.Equals("twitterDirectMessageSent") ||
                origOpName.Equals("twitterDirectMessageList") || origOpName.Equals("twitterStatusRetweetsOfMe")) && (AttributeHelpers.Hc(accessToken) || AttributeHelpers.Hc(secret)))
                throw new OperationException("You must use user authentication to interact with this table.");


            // Placed after the check above, so the credential rule still applies to
            // twitterFavoritesGet even when it is redirected.
            if (origOpName.Equals("twitterFavoritesGet") && !AttributeHelpers.Hc(ctx.GetInput("id")))
                    operationName = "twitterStatusShow";


            #endregion

            // A new item is created on every Exec, replacing any pseudoColumns left from an
            // earlier call on this instance.
            pseudoColumns = _ctx.CreateItem();

            // GetPseudoColumns runs only when Hc is false for the pseudocolumns input and that
            // input contains '*'.
            if (!(AttributeHelpers.Hc(ctx.GetInput("pseudocolumns")) || ctx.GetInput("pseudocolumns").IndexOf('*') == -1))
            {
                Connection.GetPseudoColumns(pseudoColumns, _ctx);
            }


            #region Support pagination pseudocolumns (Max_Id/Min_Id)
            //First, get the query object:
            RSBItem query = ls.GetItem("_query");
            // An RSBException while reading the query is swallowed, so the paging bounds are just
            // not applied and the call still goes ahead.
            try
            {
                //If the query is not null, this is a paging request
                if (query != null)
                {
                    // QBMinId and QBMaxId match the names QueryBoundAttributes lists; each one is
                    // copied only when Hc is false for it.
                    if (!AttributeHelpers.Hc(query.GetAttr("QBMinId")))
                    {
                        _input.SetAttr("min_id", query.GetAttr("QBMinId"));
                    }
                    if (!AttributeHelpers.Hc(query.GetAttr("QBMaxId")))
                    {
                        _input.SetAttr("max_id", query.GetAttr("QBMaxId"));
                    }
                }
            }
            catch (RSBException)
            {
                //Ignore.
            }
            #endregion


            // Cleared before the call so that results holds only the rows fired during this
            // request.
            results.Clear();
            
            _input.SetAttr("user", "");
            _input.SetAttr("password", "");
            //Call the proc:
            ctx.Call(operationName, _input, this);

            // Runs after ctx.Call returns, with results holding the rows that FireItem collected.
            PushEntity();
        }//end exec()

        /// <summary>
        /// Returns the same fixed description on every call; the lines are added through GB and the
        /// string is taken from HG.
        /// </summary>
        public string Info()
        {
            InfoBuilder sb = new InfoBuilder();
            sb.GB("<rsb:info                     desc='Performas a TwitterOps Operation.'>");
            sb.GB("<input name='operationname'   desc='The name of the TwitterOps operation being performed.' required='true' />");
            sb.GB("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.GB("<output name='id'             desc='Id of the returned entity.' />");
            sb.GB("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.GB("</rsb:info>");
            string xmlDesc = sb.HG();
            return xmlDesc;
        }

        // Implement the RSBCallback interface for returning results.
        public void FireItem(RSBItem item)
        {
            // The fired item itself is not kept. A new item from _ctx is passed to Y together with
            // it, and the new item is what goes into results.
            RSBItem newRow = _ctx.CreateItem();
            AttributeHelpers.Y(item, newRow, false);
            results.Add(newRow);
        }//end FireItem()

    }//end Operation class


}//end namespace
