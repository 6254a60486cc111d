/*
 * Sends an HTTP GET, PUT or POST to a configured web service and turns the reply into an
 * XmlDocument, and separately pulls named values out of an XML result into an ExecutionResult.
 * LoadXml builds an HttpClient from the process settings and caller headers, picks a templated
 * REST path or a query string, and converts JSON replies to XML through Json.NET. When that
 * conversion fails for a GET, RenameBadProperties strips '@' and ':' from property names and the
 * conversion is retried. FindResults copies the input through StripNamespace and collects outputs
 * from elements whose local name matches the selected node. The class has no fields, so the public
 * methods share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using DataColumn = System.Data.DataColumn;
using DataRow = System.Data.DataRow;
using DataSet = System.Data.DataSet;
using DataTable = System.Data.DataTable;

using HttpClient = System.Net.Http.HttpClient;
using System.Management.Automation;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren
{
    /// <summary>
    /// Holds no state; each call builds and disposes its own HttpClient.
    /// </summary>
    [Serializable]
    public class WebServiceRest
    {
        #region Public Methods

        /// <summary>
        /// Returns the parsed reply, an empty XmlDocument for an empty body, or null when GET
        /// parsing fails or the action is neither Get, Put nor Post; transport and status failures
        /// are logged and rethrown.
        /// </summary>
        public XmlDocument LoadXml(
            ExecuteProcessWebService process,
            Token token,
            Dictionary<ExecutionInputParameter, object> inputParameters,
            Dictionary<ExecutionInputParameter, object> headers,
            HttpActionType httpAction,
            IMediaRecord mediaRecord,
            int timeout = -1)
        {
            try
            {
                // ServicePointManager is static, so this protocol set applies to every connection
                // in the process, not only this request.
                ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls13;

                // Setup client
                System.Net.Http.HttpClientHandler httpClientHandler = new System.Net.Http.HttpClientHandler();
               


                // Credentials are attached only when both user name and password are non-empty;
                // otherwise the handler sends none.
                if (!string.IsNullOrEmpty(process.Username) && !string.IsNullOrEmpty(process.Password))
                {
                    httpClientHandler.Credentials = new NetworkCredential(process.Username, process.Password);
                }

                // Disposing the client also disposes the handler passed to its constructor.
                using (HttpClient client = new HttpClient(httpClientHandler))
                {
                    Boolean isAuthOverridden = false;
                    string contentType = "application/json";
                    // Add headers
                    foreach (ExecutionInputParameter param in headers.Keys)
                    {
                        // A content_type key is consumed here and is never sent as a header,
                        // because Content-Type is a content header that DefaultRequestHeaders
                        // rejects; it only chooses the PUT/POST body encoding.
                        if (String.Equals(param.Parameter, "content_type", StringComparison.InvariantCultureIgnoreCase))
                        {
                            contentType = headers[param].ToString();
                        }
                        else
                        {
                            client.DefaultRequestHeaders.Add(param.Parameter, headers[param].ToString());
                        }

                        // Runs for every key, so a caller header named " Authorization " (any
                        // case, padded) suppresses the bearer token below.
                        if (param.Parameter.ToLower().Trim() == "authorization")
                        {
                            isAuthOverridden = true;
                        }
                    }

                    // The path test runs against DisplayCommandString, not WebServiceUri, and
                    // matches anywhere in it, case-insensitively.
                    if (process.DisplayCommandString.ToLowerInvariant()
                            .Contains("/renvovik/api/") ||
                        process.DisplayCommandString.ToLowerInvariant()
                            .Contains("/cloudlinkproxy/api/") ||
                        process.DisplayCommandString.ToLowerInvariant()
                            .Contains("/miccconfig/api/"))
                    {
                        if (!isAuthOverridden)
                        {
                            client.DefaultRequestHeaders.Authorization =
                                new AuthenticationHeaderValue(
                                    "Bearer",
                                    Authentication.Instance.CurrentIdentity.AccessToken);
                        }
                    }
                    // The default of -1 ms equals the infinite timeout HttpClient accepts; zero or
                    // any other negative value makes this setter throw.
                    client.Timeout = TimeSpan.FromMilliseconds(timeout);

                    string fullPath = process.WebServiceUri;
                    string query = ExecuteProcessWebService.FormatInputParametersToQueryString(process, inputParameters);

                    // A URI holding both braces is treated as a template; the query is cleared so
                    // the GET does not also append the parameters.
                    if (process.WebServiceUri.Contains("{") && process.WebServiceUri.Contains("}"))
                    {
                        fullPath = ExecuteProcessWebService.FormatInputParametersToRest(process, inputParameters, mediaRecord);
                        query = string.Empty;
                        Logger.Log(Level.Debug, token, "<{0}> Formatted REST endpoint: [{1}]", this.GetType().Name, fullPath);
                    }
                    // The branch follows process.HttpAction, not the httpAction argument.
                    switch (process.HttpAction)
                    {
                        case HttpActionType.Get:
                            {
                                HttpResponseMessage response;
                                client.BaseAddress = new Uri(fullPath);
                                response = AuthenticationUtil.AuthGetAsync(client, query).Result;
                                // A non-2xx status throws HttpRequestException here, which reaches
                                // the outer catch, is logged and rethrown.
                                response = response.EnsureSuccessStatusCode();

                                if (response.IsSuccessStatusCode)
                                {
                                    try
                                    {
                                        string result = response.Content.ReadAsStringAsync().Result;
                                        if (string.IsNullOrEmpty(result))
                                        {
                                            Logger.Log(Level.Warn, token, "<{0}> Response is empty. HTTP status code [{1}] was returned from [{2}].", this.GetType().Name, response.StatusCode, response.RequestMessage.RequestUri);
                                            return new XmlDocument();
                                        }

                                        // Matches any media type containing "json", for example
                                        // application/json or application/problem+json.
                                        if (response.Content.Headers != null && response.Content.Headers.ContentType != null && response.Content.Headers.ContentType.MediaType.Contains("json"))
                                        {

                                            XmlDocument converttoXml = null;
                                            try
                                            {
                                                // Wrapping lets a top-level array or multi-property
                                                // object convert: "[1,2]" becomes {"root":[1,2]} and
                                                // yields <root><root>1</root><root>2</root></root>.
                                                converttoXml = Newtonsoft.Json.JsonConvert.DeserializeXmlNode("{\"root\":" + result + "}", "root");
                                            }
                                            catch (Exception ex)
                                            {
                                                // Reached when a property name cannot become an XML
                                                // name; the payload is re-read as an ExpandoObject,
                                                // cleaned, re-serialized and converted again.
                                                Logger.Log(this, Level.Warn, "Exception occured while loading data. We will try to remove any bad property names on the json result before trying again. {0}", ex);
                                                var converter = new Newtonsoft.Json.Converters.ExpandoObjectConverter();
                                                dynamic dynamicObject = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Dynamic.ExpandoObject>(result, converter);
                                                //because the deserialization process does not do a good job of skipping/ignoring/removing invalid keys in the json string
                                                //we need to clean up the object that was deserialized. This process is message syntax agnostic.
                                                RenameBadProperties(dynamicObject);
                                                var test = Newtonsoft.Json.JsonConvert.SerializeObject(dynamicObject, Newtonsoft.Json.Formatting.Indented);
                                                // With an empty root name no extra wrapper is added,
                                                // so the "root" property itself becomes the document
                                                // element.
                                                converttoXml = Newtonsoft.Json.JsonConvert.DeserializeXmlNode("{\"root\":" + test + "}", "");
                                            }
                                            return converttoXml;
                                        }
                                        else
                                        {
                                            var doc = new XmlDocument();
                                            doc.LoadXml(result);
                                            return doc;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Parse errors are swallowed here; control falls to break
                                        // and the method returns null instead of throwing.
                                        Logger.Log(this, Level.Error, "<{0}> Exception occured while loading data {1}", this.GetType().Name, ex.ToString());
                                    }
                                }
                                
                                break;
                            }
                        case HttpActionType.Put:
                        case HttpActionType.Post:
                            {
                                // The query string is rebuilt from the input parameters, so the
                                // body carries them even when a REST template cleared the query
                                // above.
                                NameValueCollection parsedQueryString = HttpUtility.ParseQueryString(ExecuteProcessWebService.FormatInputParametersToQueryString(process, inputParameters));
                                // NameValueCollection joins repeated keys with commas, so
                                // "a=1&a=2" produces one entry a → "1,2".
                                var parsedDictionary =
                                    parsedQueryString.Cast<string>()
                                        .ToDictionary(item => item, item => parsedQueryString[item]);

                                HttpContent content;

                                if (string.Equals(
                                    contentType,
                                    "application/x-www-form-urlencoded",
                                    StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Form encoding is used only for an exact (case-insensitive)
                                    // match; any other content_type value still sends a JSON body.
                                    content = new FormUrlEncodedContent(parsedDictionary);
                                }
                                else
                                {
                                    // The body is a flat JSON object of string values, e.g.
                                    // {"a":"1,2"}; numbers and nesting are not preserved.
                                    content = new StringContent(
                                        JsonConvert.SerializeObject(parsedDictionary),
                                        Encoding.UTF8,
                                        "application/json");
                                }

                                // Both helpers receive a factory that returns the same content
                                // instance on every call.
                                HttpResponseMessage httpResponse = process.HttpAction == HttpActionType.Put
                                                                       ? AuthenticationUtil.AuthPutAsync(client, fullPath, () => content).Result
                                                                       : AuthenticationUtil.AuthPostAsync(client, fullPath, () => content).Result;

                                httpResponse = httpResponse.EnsureSuccessStatusCode();

                                if (httpResponse.IsSuccessStatusCode)
                                {
                                    Logger.Log(
                                        this,
                                        Level.Debug,
                                        "<{0}> {1} request was successful to [{2}]",
                                        GetType().Name,
                                        process.HttpAction,
                                        fullPath);

                                    var result = httpResponse.Content.ReadAsStringAsync().Result;

                                    if (string.IsNullOrEmpty(result))
                                    {
                                        Logger.Log(
                                            Level.Warn,
                                            token,
                                            "<{0}> Response is empty. HTTP status code [{1}] was returned from [{2}].",
                                            GetType().Name,
                                            httpResponse.StatusCode,
                                            httpResponse.RequestMessage.RequestUri);


                                        return new XmlDocument();
                                    }

                                    // A reply without a Content-Type header is parsed as XML.
                                    if (httpResponse.Content.Headers.ContentType != null && httpResponse.Content.Headers.ContentType.MediaType.Contains("json"))
                                    {
                                        XmlDocument converttoXml;
                                        try
                                        {
                                            // Unlike GET, the reply is not wrapped, so {"id":5}
                                            // becomes <root><id>5</id></root>.
                                            converttoXml = Newtonsoft.Json.JsonConvert.DeserializeXmlNode(
                                                result,
                                                "root");
                                        }
                                        catch (Exception)
                                        {
                                            // On failure the raw text is serialized as a JSON
                                            // string, so "[1,2]" becomes {"root":"[1,2]"} and the
                                            // document is <root>[1,2]</root>.
                                            var text = Newtonsoft.Json.JsonConvert.SerializeObject(result);
                                            converttoXml =
                                                Newtonsoft.Json.JsonConvert.DeserializeXmlNode(
                                                    "{\"root\":" + text + "}",
                                                    "");
                                        }

                                        return converttoXml;
                                    }

                                    var doc = new XmlDocument();
                                    // Malformed XML throws here and, unlike GET, propagates
                                    // through the outer catch to the caller.
                                    doc.LoadXml(result);
                                    return doc;
                                }
                                break;
                            }
                    }
                    // Reached after a swallowed GET parse error or for an action other than Get,
                    // Put or Post.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        /// <summary>
        /// Removes every '@' and ':' from the keys of the object and its nested ExpandoObjects in
        /// place; values that are lists are not descended into.
        /// </summary>
        private static void RenameBadProperties(System.Dynamic.ExpandoObject expando)
        {
            try
            {
                //cast out explando to IDictionary so that we can iterate over each item
                IDictionary<string, object> dictionary = expando;

                //The following for loop will cycle through each item in the dictionary and attempt to extract that value and add a new property/value back into the dictionary.
                //If an item in the dictionary does not match the pattern, it can be skipped without changing any further values.
                //Otherwise the old property and value are removed.
                List<string> keysAsList = new List<string>(dictionary.Keys);
                // Walks a snapshot of the keys backwards because keys are added and removed during
                // the loop.
                for (int i = keysAsList.Count - 1; i >= 0; i--)
                {
                    //grab the value, if the value is another expando object we need to call this function recursively so that the cleanup process dives down into the child properites.
                    object value = dictionary[keysAsList[i]];
                    if (value is System.Dynamic.ExpandoObject)
                    {
                        // Children are cleaned first; the renamed key below keeps the same object
                        // reference, so the cleaned child moves with it.
                        RenameBadProperties(value as System.Dynamic.ExpandoObject);
                    }

                    // Any occurrence matches, not only a prefix: "@id" becomes "id" and "ns:name"
                    // becomes "nsname".
                    if (Regex.IsMatch(keysAsList[i], @"[@:]+"))
                    {
                        //add the value
                        dictionary.Add(Regex.Replace(keysAsList[i], @"[@:]+", ""), value);
                        //remove the old item
                        dictionary.Remove(keysAsList[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // If a cleaned name already exists, Add throws, the error is logged and keys not
                // yet visited stay unrenamed; the caller then serializes the partly cleaned
                // object.
                Logger.Log(Level.Error, "Error while trying to remove invalid characters from json result {0}", ex);
            }
        }

        /// <summary>
        /// Collects outputs and any exception into one ExecutionResult; it never throws for errors
        /// inside the try block.
        /// </summary>
        public ExecutionResult FindResults(ExecuteProcessWebService process, XElement xmlResult)
        {
            var listOfOutputs = new List<ExecutionOutput>();
            var listOfExceptions = new List<Exception>();

            try
            {
                string nodeName;
                if (process.XmlSelectedNode != null)
                {
                    // Turns a tag-like value into a bare name, e.g. "<item id=\"1\">" → "item
                    // id=\"1\"" → "item"; a leading space (index 0) is not cut.
                    nodeName = process.XmlSelectedNode.Replace("<", "").Replace(">", "");
                    if (nodeName.IndexOf(" ") > 0)
                    {
                        nodeName = nodeName.Substring(0, nodeName.IndexOf(" "));
                    }
                }
                else
                {
                    // With no selected node, the root element itself is the match.
                    nodeName = xmlResult.Name.LocalName;
                }

                // Matching uses local names on a namespace-free copy, so prefixed and unprefixed
                // elements with the same local name both match.
                var results =
                    StripNamespace(xmlResult)
                        .DescendantsAndSelf()
                        .Where(el => el.Name.LocalName == nodeName)
                        .ToList();

                foreach (var attribute in results.Attributes())
                {
                    // Attribute.Parent is the matched element and Parent.Parent is that element's
                    // parent. If the matched element is the root, its parent is null and the
                    // attribute is skipped.
                    if (attribute.Parent.Parent != null && process.XmlSelectedNodeParentName == attribute.Parent.Parent.Name.LocalName)
                    {
                        // The output is named after the matched element, not the attribute, so
                        // several attributes give several outputs with the same name.
                        listOfOutputs.Add(new ExecutionOutput(attribute.Parent.Name.LocalName, attribute.Value));
                    }
                }

                if (results.Nodes().Any())
                {
                    foreach (var node in results.Nodes())
                    {
                        switch (node.NodeType)
                        {
                            case XmlNodeType.Element:
                                string nodeNameLocalized = (node as XElement).Name.LocalName;
                                var element = (node as XElement);

                                // A child element with attributes yields one output per attribute
                                // value and its text is skipped; without attributes its
                                // concatenated descendant text is used.
                                if (element.HasAttributes)
                                {
                                    foreach (var attribute in element.Attributes())
                                    {
                                        listOfOutputs.Add(new ExecutionOutput(nodeNameLocalized, attribute.Value));
                                    }
                                }
                                else
                                {
                                    listOfOutputs.Add(new ExecutionOutput(nodeNameLocalized, element.Value));
                                }
                                break;
                            // Because StripNamespace keeps either child elements or a single text
                            // value, this case covers matched leaf elements.
                            case XmlNodeType.Text:
                                // ToString gives the node's XML form, so characters such as &
                                // appear escaped.
                                string nodeText = node.ToString();

                                listOfOutputs.Add(new ExecutionOutput(nodeName, nodeText));
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                listOfExceptions.Add(ex);
                Logger.Log(this, ex);
            }

            // Copies of both lists are passed, so outputs and errors are reported together even
            // when the try block failed partway.
            return new ExecutionResult(process, new List<ExecutionOutput>(listOfOutputs), new List<Exception>(listOfExceptions));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Strip namespace from XmlNode.
        /// </summary>
        /// <param name="root">
        /// The root.
        /// </param>
        /// <returns>
        /// The <see cref="XElement"/>.
        /// </returns>
        private static XElement StripNamespace(XElement root)
        {
            // Each copy is named by local name only; an element with child elements keeps just
            // those elements (text and comments beside them are dropped), while a leaf keeps its
            // text as one value.
            var cleanRoot =
                new XElement(
                    (XName)root.Name.LocalName,
                    root.HasElements ? (object)root.Elements().Select(StripNamespace) : root.Value);
            // Only xmlns declarations are dropped; attributes in a namespace keep their namespaced
            // names.
            cleanRoot.ReplaceAttributes(root.Attributes().Where(attr => !attr.IsNamespaceDeclaration));
            return cleanRoot;
        }

        #endregion
    }
}
