using System;

namespace SqlFunctions{
   /// <summary>
   /// The class defines the Web Properties list activity.
   /// </summary>
    internal class WebPropertiesQuery: ManagementQueryBase, IReportOperation  {
        
        /// <summary>
        /// Returns the information about the Web Properties list table api.
        /// </summary>
        /// <returns><see cref="System.String"/> Returns the schema.</returns>
        public string GetDescription() { 
            TextBuilder _schema = new TextBuilder();
            _schema.JY("<rsb:info desc='Queries the Web Properties list using the management API.'>");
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
            string accountId;
            string _urlFilter;
            TextBuilder webFilter;

            // A nextlink is used unchanged, so accountid and maxresults apply only to the first
            // request.
            if (!CoreHelpers.IsNullOrEmpty(nextlink)) {
                _json = JH(input, nextlink);
            }
            else {
            accountId = input.lT("accountid");
            // An empty account id becomes the "~all" wildcard, for example
            // accounts/~all/webproperties/.
            _urlFilter = ManagementQueryBase.M + "accounts/" + (CoreHelpers.IsNullOrEmpty(accountId) ? "~all" : accountId) +
                           "/webproperties/";

            webFilter = new TextBuilder();
            if (!CoreHelpers.IsNullOrEmpty(input.lT("maxresults"))) {
                webFilter.JY("max-results=" + CoreHelpers.EncodeUrlSafe(input.lT("maxresults")));
            }

            // The "?" is added only when maxresults was set, so an unfiltered request keeps a bare
            // path.
            if (webFilter.JH() > 0) {
                _urlFilter = _urlFilter + "?" + webFilter.ToString();
            }

            _json = JH(input, _urlFilter);
            }

            JX(_json,input);
        }
    }

}
