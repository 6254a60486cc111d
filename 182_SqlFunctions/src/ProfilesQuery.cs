using System;
using System.Collections.Generic;

namespace SqlFunctions{
   /// <summary>
   /// The activity class that returns the Profiles List.
   /// </summary>
    internal class ProfilesQuery: ManagementQueryBase, IReportOperation  {
        
        /// <summary>
        /// Returns the information about the Profiles list table api.
        /// </summary>
        /// <returns><see cref="System.String"/> Returns the schema.</returns>
        public string GetDescription() { 
            TextBuilder _schema = new TextBuilder();
            _schema.JY("<rsb:info desc='Queries the Profiles list using the management API.'>");
            _schema.JY(CommonSchema.M);
            _schema.JY(CommonSchema.s);
            _schema.JY(ManagementQueryBase.J);
            _schema.JY("</rsb:info>");
            string ret = _schema.ToString();
            return ret;
        }

        /// <summary>
        /// Begin generating data for the this table.
        /// </summary>
        /// <param name="input"><see cref="CommandRequest"/> The request object.</param>
        public void Execute(CommandRequest input){
            string _json = "";
            string nextlink = input.lT("nextlink");
            string accountId, webPropertyId;
            TextBuilder url;

            // A nextlink from an earlier page is used as is, so accountid, webpropertyid and
            // maxresults are ignored on later pages.
            if (!CoreHelpers.IsNullOrEmpty(nextlink)) {
                _json = JH(input, nextlink);
            }
            else {
            accountId = input.lT("accountid");
            webPropertyId = input.lT("webpropertyid");
            // An empty account or web property id becomes the "~all" wildcard, for example
            // accounts/~all/webproperties/~all/profiles/ when neither is given.
            string _urlProfileFilter = ManagementQueryBase.M + "accounts/" + (CoreHelpers.IsNullOrEmpty(accountId) ? "~all" : accountId) +
                                    "/webproperties/" + (CoreHelpers.IsNullOrEmpty(webPropertyId) ? "~all" : webPropertyId) + "/profiles/";

            url = new TextBuilder();
            if (!CoreHelpers.IsNullOrEmpty(input.lT("maxresults"))) {
                url.JY("max-results=" + CoreHelpers.EncodeUrlSafe(input.lT("maxresults")));
            }

            // The query string is added only when maxresults was set, so no bare "?" is ever left
            // on the URL.
            if (url.JH() > 0) {
                _urlProfileFilter = _urlProfileFilter + "?" + url.ToString();
            }

            _json = JH(input,_urlProfileFilter);
            }

            // Both branches end here, so paging and plain requests share the same response
            // handling.
            JX(_json,input);
        }
    }

}
