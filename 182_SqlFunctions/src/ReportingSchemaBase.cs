/*
 * Serves session data from the core reporting API and describes the inputs it accepts.
 * ReportingSchemaBase holds the base URL and the input schema fragment that SessionsQuery includes
 * in its description. SessionsQuery.Execute either takes the nextlink input as the URL, or builds
 * one from BaseUrl and the request inputs, rejecting a missing profileid, startdate, enddate or
 * metrics. The finished URL goes to JH with the request, and the string it returns goes to JX with
 * the request.
 */
using System;

namespace SqlFunctions{
   /// <summary>
   /// This class defines the schema inputs for the analytics queries.
   /// </summary>
    internal class ReportingSchemaBase: CommonSchema {

        /// <summary>
        /// This is the initial url that the table appends the parameters to.
        /// </summary>
        /// <value>System.String</value>
        public static string BaseUrl = "https://www.googleapis.com/analytics/v3/data/ga";

        /// <summary>
        /// Contains the schema for Analytics input.
        /// </summary>
        /// <value>System.String</value>
        public static string InputSchema = "<input name=profileid          desc='The profile to retrieve data for.' />" +
                                        "<input name=metrics            desc='A list of comma-separated metrics.' />" +
                                        "<input name=startdate          desc='Start date for fetching Analytics data. Either a date string or a relative date (ex: today, yesterday, or #daysAgo).' />" +
                                        "<input name=enddate            desc='End date for fetching Analytics data. Either a date string or a relative date (ex: today, yesterday, or #daysAgo).' />" +
                                        "<input name=dimensions         desc='A list of comma-separated dimensions for your Analytics data.' />" +
                                        "<input name=filter             desc='Dimension or metric filters that restrict the data returned for your request.' />" +
                                        "<input name=samplinglevel      desc='The desired sampling level.' values='DEFAULT,FASTER,HIGHER_PRECISION' default='DEFAULT' />";
    }

    /// <summary>
    /// This class defines the Analytics table activity.
    /// </summary>
    internal class SessionsQuery : ReportingSchemaBase, IReportOperation{

        /// <summary>
        /// Returns the schema of the Analytics table.
        /// </summary>
        /// <returns><see cref="System.String"/> Returns the schema.</returns>
        public string GetDescription() {
            // The description wraps the CommonSchema fragments and this table's InputSchema in a
            // single rsb:info element.
            TextBuilder _schema = new TextBuilder();
            _schema.JY("<rsb:info desc='Queries session data using the core reporting API.'>");
            _schema.JY(CommonSchema.M);
            _schema.JY(CommonSchema.s);
            _schema.JY(ReportingSchemaBase.InputSchema); 
            _schema.JY("</rsb:info>");
            string ret = _schema.ToString();
            return ret;
        }

        /// <summary>
        /// Begin generating data for the this table.
        /// </summary>
        /// <param name="input"><see cref="CommandRequest"/> The request object.</param>
        public void Execute(CommandRequest input) {
            string _json = "";
            string nextlink = input.lT("nextlink");
            string _url;
            TextBuilder _params;

            // When nextlink is set, it is used as the URL exactly as given, and none of the input
            // checks below run.
            if (!CoreHelpers.IsNullOrEmpty(nextlink)) {
                _json = JH(input, nextlink);
            }
            else {
            _url = ReportingSchemaBase.BaseUrl;
            _params = new TextBuilder();

            if (!CoreHelpers.IsNullOrEmpty(input.lT("profileid"))) {
                // The ids= parameter has no leading ampersand, so it must stay the first parameter
                // appended; every later parameter begins with &.
                _params.JY("ids=" + CoreHelpers.EncodeUrlSafe(input.lT("profileid")));
            }
            else {
                // The required inputs are checked in the order profileid, startdate, enddate,
                // metrics, so only the first missing one is reported.
                throw ErrorMessages.CreateException("ReportingListException", "You must specify a profile Id to retrieve data from a Google Analytics profile.");
            }
            
            if (!CoreHelpers.IsNullOrEmpty(input.lT("startdate"))) {
                // The start and end dates go in unencoded, as do sort, samplingLevel, maxresults
                // and startindex; the profile id, metrics, dimensions, filter and segment pass
                // through EncodeUrlSafe.
                _params.JY("&start-date=" + input.lT("startdate"));
            }
            else {
                throw ErrorMessages.CreateException("ReportingListException", "No start date specified.");
            }
            
            if (!CoreHelpers.IsNullOrEmpty(input.lT("enddate"))) {
                _params.JY("&end-date=" + input.lT("enddate"));
            }
            else {
                throw new ScriptException("Google Analytics Error","No end date specified.");
            }

            if (!CoreHelpers.IsNullOrEmpty(input.lT("metrics"))) {
                _params.JY("&metrics=" + CoreHelpers.EncodeUrlSafe(input.lT("metrics")));
            }
            else {
                throw ErrorMessages.CreateException("ReportingListException", "No metrics specified.");
            }
            
            // Optional inputs that are null or empty are left out of the query string.
            if (!CoreHelpers.IsNullOrEmpty(input.lT("dimensions"))) {
                _params.JY("&dimensions=" + CoreHelpers.EncodeUrlSafe(input.lT("dimensions")));
            }
            
            if (!CoreHelpers.IsNullOrEmpty(input.lT("sort"))) {
                _params.JY("&sort=" + input.lT("sort"));
            }

            if (!CoreHelpers.IsNullOrEmpty(input.lT("filter"))) {
                _params.JY("&filters=" + CoreHelpers.EncodeUrlSafe(input.lT("filter")));
            }
            if (!CoreHelpers.IsNullOrEmpty(input.lT("segment"))) {
                _params.JY("&segment=" + CoreHelpers.EncodeUrlSafe(input.lT("segment")));
            }
            if (!CoreHelpers.IsNullOrEmpty(input.lT("samplingLevel"))) {
                _params.JY("&samplingLevel=" + input.lT("samplingLevel"));
            }

            if (!CoreHelpers.IsNullOrEmpty(input.lT("maxresults"))) {
                _params.JY("&max-results=" + input.lT("maxresults"));
            }
            if (!CoreHelpers.IsNullOrEmpty(input.lT("startindex"))) {
                _params.JY("&start-index=" + input.lT("startindex"));
            }

            if (_params.JH() > 0) {
                // For example, profileid ga:1, startdate today, enddate today and metrics
                // ga:sessions give BaseUrl?ids=<encoded
                // ga:1>&start-date=today&end-date=today&metrics=<encoded ga:sessions>.
                _url = _url + "?" + _params.ToString();
            }

            _json = JH(input,_url);
            }

            // Both branches end here, so a nextlink result and a freshly built query go through
            // the same call.
            JX(_json,input);
        }
    }
}
