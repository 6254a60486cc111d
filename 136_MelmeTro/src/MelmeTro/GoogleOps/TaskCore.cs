/*
 * Base class for the Google Tasks operations. It fixes the service id, the URL root and the JSON
 * content type, and its constructor requires an API key for every subclass instance. Subclasses
 * build their URLs from TURL, send bodies produced by BuildJsonData and pass a failed request's
 * exception to ParseJSONException, which never returns normally. _jparser is shared state:
 * ParseJSONException replaces it while reading an error body, subclasses assign their own, and
 * GetJsonText reads whichever EJSON object it currently holds.
 */
using System;
using App.Pairs;
using nsoftware.IPWorks;

namespace MelmeTro.GoogleOps {
    public class TaskCore : Core {
        //""" Google Task API wrapper """
        //Constants

        // The Google Task Service
        public static String SERVICE = "cl";
        // The URL root for Google Task API requests.
        public static String TURL = "https://www.googleapis.com/tasks/v1/";
        // The JSON content type
        public static String JSON_CONTENT_TYPE = "application/json";


        /// <summary>
        /// Null until a subclass or ParseJSONException assigns an EJSON object.
        /// </summary>
        protected internal nsoftware.IPWorks.EJSON _jparser = null;

        public TaskCore() {
            SetRequireAPIKey(true);
        }

        /// <summary>
        /// Any exception, including the one raised while _jparser is still null, is caught and
        /// returned as an empty string, so a missing path and an empty value look the same.
        /// </summary>
        protected internal String GetJsonText(String path) {
            try {
                _jparser.LD(path);
                return _jparser.Bf();
            } catch (Exception) {
                return "";
            }
        }

        /// <summary>
        /// Every path ends in a throw: a brace-wrapped message gives an OperationException built
        /// from the members under /json/error, and any other message is wrapped unchanged.
        /// </summary>
        protected internal void ParseJSONException(Exception ex) {

            //Look for a JSON error message and parse it
            String msg = ex.Message.Trim();
            // The check runs on the trimmed text, so a message beginning with Error: and followed
            // by a braced body is not parsed and goes straight to the final throw.
            if (msg.StartsWith("{") && msg.EndsWith("}")) {
                try {
                    _jparser = new EJSON();
                    _jparser.Lx(true);
                    _jparser.LG("CacheContent=true");
                    _jparser.Lf(msg);
                    _jparser.LD("/json/error");
                    InfoBuilder builder = new InfoBuilder();
                    // Each member with a non-empty value adds a space, its name, a colon and the
                    // value after the error: prefix, and members with empty values are skipped.
                    for (int index = 0; index < _jparser.BG(); index++) {
                        String name = _jparser.LE(index);
                        String value = _jparser.LV(index);
                        if (!ApiHelper.jI(value)) {
                            builder.qB(" ").qB(name).qB(":").qB(value);
                        }
                    }
                    throw new OperationException("error: " + builder.jq());
                } catch (IPWorksException) {
                    //no-op and throw original IPWorks exception
                }
            }
            // Reached for messages that are not brace-wrapped and after an IPWorksException during
            // parsing.
            throw new OperationException(ex);
        }

        protected internal String BuildJsonData(QueryParameters parameters) {
            InfoBuilder json = new InfoBuilder();
            json.qB("{");
            // A null parameters object, or one whose qz() is zero or less, produces only the two
            // braces.
            if (!(parameters == null || parameters.qz() <= 0)) {
                Object value = null;
                for (ParameterEnumerator keys = parameters.jY(); keys.qk(); ) {
                    String key = (String)keys.qf();
                    json.qB(ApiHelper.jr(key)).qB(":");
                    value = parameters.qB(key);
                    if (value is String) {
                        String text = (String)value;
                        json.qB(ApiHelper.jr(text));
                    } else if (value is Boolean || value is int || value is double) {
                        json.qB(value);
                    } else if (value is QueryParameters) {
                        QueryParameters nested = (QueryParameters)value;
                        json.qB(BuildJsonData(nested));
                    } else if (value is EntryList) {
                        EntryList list = (EntryList)value;
                        json.qB("[");
                        for (int index = 0; index < list.qf(); index++) {
                            Object item = list.qr(index);
                            if (item is String) {
                                json.qB(ApiHelper.jr((String)item));
                            } else if (item is Boolean || item is int || item is double) {
                                json.qB(item);
                            } else if (item is QueryParameters) {
                                json.qB(BuildJsonData((QueryParameters)item));
                            }
                            // A comma follows every list item except the last, which keeps the
                            // closing bracket free of a trailing separator.
                            if (index != list.qf() - 1) {
                                json.qB(",");
                            }
                        }
                        json.qB("]");
                    }
                    // A comma is added only while keys.qk() still reports another entry, so none
                    // comes before the closing brace.
                    if (keys.qk()) {
                        json.qB(",");
                    }
                }
            }
            json.qB("}");
            String result = json.jq();
            return result;
        }
    }
}
