/*
 * Sets up and runs a workflow step that calls a SOAP or REST web service and turns its reply into
 * execution outputs. Designers set Target and WebServiceType, then WebMethod for SOAP or
 * HttpAction with credentials for REST. On a SOAP step, setting Target clears the inputs, headers
 * and output mappings, so those must be filled in afterwards. IsValid and DisplayCommandString
 * read this setup, and for REST the display string is built from input test values using the
 * static formatting helpers. At run time Execute creates a new invoker for each call, collects
 * outputs from the reply, and adds ExitCode "0" only when no exception was thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using System.Web;

namespace Elderix.Routing.Workflow.Activities.Execution
{
    [Serializable]
    public class ExecuteProcessWebService : ExecuteProcess
    {
        public ExecuteProcessWebService()
        {
        }

        /// <summary>
        /// Friendly labels for the two fixed output IDs; GetOutputDescription falls back to the
        /// base class for any other ID, such as the type-name IDs built from a SOAP reply.
        /// </summary>
        private static readonly Dictionary<string, string> mWebServiceOutputDescriptions = new Dictionary<string, string> 
        { 
            { OutIdExitCode, "Exit Code"}, 
            { OutIdReturnValue, "Return Value"} 
        };

        #region Properties

        /// <summary>
        /// Execute replaces this with a new instance on every SOAP run, so a value set through
        /// WebServiceInvokerSoap is not the one used.
        /// </summary>
        private WebServiceSoap mInvokerSoap;
        /// <summary>
        /// Execute replaces this with a new instance on every REST run.
        /// </summary>
        private WebServiceRest mInvokerRest;
        private string mRestUsername;
        private string mRestPassword;
        /// <summary>
        /// The SOAP operation to call; if its Signature matches none the service lists, Execute
        /// logs a configuration mismatch but still invokes it.
        /// </summary>
        private SerializableMethod mSoapWebMethod;
        private WebServiceType mWebServiceType;
        private HttpActionType mHttpAction;

        #endregion

        #region IExecuteProcess Members

        /// <summary>
        /// ID of the output that gets the value "0" after a run that throws no exception.
        /// </summary>
        public const string OutIdExitCode = "ExitCode";
        /// <summary>
        /// Joins a parent output ID to a property or XML element name, e.g. "System.String|price".
        /// </summary>
        public const char OutIdSeparator = '|';
        public const string OutIdReturnValue = "RValue";
        public static string OutIdReturnObject = "RObj";
        public static string OutIdReturnXml = "RXML";
        public override object Target
        {
            get
            {
                return base.Target;
            }
            set
            {
                try
                {
                    // A null value throws here, before mTarget changes; the catch below only logs
                    // the exception at Info level.
                    mTarget = value.ToString();
                    if (mTarget.ToString().ToLower().Contains("/renvovik/"))
                    {
                        mTarget = mTarget.ToString().Replace("localhost", jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                        if (jaltaRen.BAL.Settings.Common.SSL && mTarget.ToString().Contains(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress))
                        {
                            mTarget = mTarget.ToString().Replace("http:", "https:");
                        }
                    }
                    // A new SOAP endpoint makes the old parameter list, headers and output
                    // mappings stale, so they are cleared; REST steps keep theirs.
                    if (WebServiceType == WebServiceType.Soap)
                    {
                        InputParameters.Clear();
                        Headers.Clear();
                        OutputMappings.Clear();
                    }
                    // The type, descriptions and validity all depend on Target, so every one of
                    // them is refreshed.
                    NotifyPropertyChanged("Type");
                    NotifyPropertyChanged("Target");
                    NotifyPropertyChanged("TargetAsString");
                    NotifyPropertyChanged("DescriptionShort");
                    NotifyPropertyChanged("DescriptionLong");
                    NotifyPropertyChanged("IsValid");
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Info, ex.Message);
                }
            }
        }

        public string WebServiceUri
        {
            // Null when Target is not a string.
            get { return Target as string; }
        }

        public SerializableMethod WebMethod
        {
            get { return mSoapWebMethod; }
            set
            {
                mSoapWebMethod = value;
                NotifyPropertyChanged("WebMethod");
                NotifyPropertyChanged("IsValid");
            }
        }

        public string Username
        {
            get { return mRestUsername; }
            set
            {
                mRestUsername = value;
                NotifyPropertyChanged("Username");
                NotifyPropertyChanged("IsValid");
            }
        }

        public string Password
        {
            get { return mRestPassword; }
            set
            {
                mRestPassword = value;
                NotifyPropertyChanged("Password");
                NotifyPropertyChanged("IsValid");
            }
        }

        public HttpActionType HttpAction
        {
            get { return mHttpAction; }
            set
            {
                mHttpAction = value;
                NotifyPropertyChanged("HttpAction");
                NotifyPropertyChanged("IsValid");
            }
        }

        public string XmlSelectedNode
        {
            get;
            set;
        }

        public string XmlSelectedNodeParentName
        {
            get;
            set;
        }

        public WebServiceType WebServiceType
        {
            get { return mWebServiceType; }
            set
            {
                mWebServiceType = value;
                NotifyPropertyChanged("WebServiceType");
                NotifyPropertyChanged("IsValid");
            }
        }

        public WebServiceSoap WebServiceInvokerSoap
        {
            get { return mInvokerSoap; }
            set
            {
                mInvokerSoap = value;
                NotifyPropertyChanged("WebServiceInvokerSoap");
                NotifyPropertyChanged("IsValid");
            }
        }

        public WebServiceRest WebServiceInvokerRest
        {
            get { return mInvokerRest; }
            set
            {
                mInvokerRest = value;
                NotifyPropertyChanged("WebServiceInvokerRest");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// When true, DisplayCommandString adds REST inputs as a ?name=value query; when false, it
        /// adds their values as /value path segments.
        /// </summary>
        public bool UseRestQueryString
        {
            get;
            set;
        }
        public override bool IsValid
        {
            get
            {
                // A REST step needs only a string URI, and a SOAP step also needs a WebMethod; any
                // other WebServiceType is never valid.
                if (Target == null) return false;
                switch (WebServiceType)
                {
                    case WebServiceType.Soap:
                        return WebServiceUri != null && WebMethod != null;
                    case WebServiceType.Rest:
                        return WebServiceUri != null;
                }
                return false;
            }
        }

        public override string DescriptionShort
        {
            get
            {
                return Activities.Properties.Resources.WebService;
            }
        }

        public override string DescriptionLong
        {
            get
            {
                if (Target == null)
                    return Activities.Properties.Resources.WebService;

                return Activities.Properties.Resources.WebService + " | " + WebServiceUri + " | " + mWebServiceType.ToString();
            }
        }

        public override string DisplayCommandString
        {
            get
            {
                // With no target the display string is empty.
                if (Target != null)
                {
                    StringBuilder builder = new StringBuilder(WebServiceUri);
                    switch (WebServiceType)
                    {
                        case WebServiceType.Soap:
                            {
                                if (WebMethod != null)
                                {
                                    builder.Append("  " + WebMethod.ParentType + "." + WebMethod.Name);
                                    builder.Append("(");
                                    foreach (ExecutionInputParameter p in InputParameters)
                                    {
                                        Guid cvID;
                                        // Names and values that parse as GUIDs are call variable
                                        // references and show that variable's name, or "[NULL]"
                                        // when no configured call variable has that ID; other text
                                        // is shown as is.
                                        string pName = Guid.TryParse(p.Parameter, out cvID) ? (LookUpManager.CallVariableAll.Contains(cvID) ? LookUpManager.CallVariableAll.First<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>(cv => cv.ID == cvID).Name : "[NULL]") : p.Parameter;
                                        string pValue = Guid.TryParse(p.Value, out cvID) ? (LookUpManager.CallVariableAll.Contains(cvID) ? LookUpManager.CallVariableAll.First<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>(cv => cv.ID == cvID).Name : "[NULL]") : p.Value;
                                        // The separator depends on the parameter's position in
                                        // InputParameters, so only the first entry has no leading
                                        // comma.
                                        builder.Append(string.Format("{0}{1}={2}", InputParameters.IndexOf(p) == 0 ? "" : ", ", pName, pValue));
                                    }
                                    builder.Append(")");
                                }
                            }
                            break;
                        case WebServiceType.Rest:
                            {
                                string uri = builder.ToString();
                                // A URI with {placeholders} is shown unchanged; inputs are added
                                // only to URIs without braces.
                                if (!uri.Contains("{") && !uri.Contains("}"))
                                {
                                    // The preview uses each input's TestValue, not its runtime
                                    // value.
                                    var headers = InputParameters.ToList().ToDictionary(inparam => inparam, inparam => (object)inparam.TestValue);
                                    if (UseRestQueryString)
                                    {
                                        builder.Append(ExecuteProcessWebService.FormatInputParametersToQueryString(this, headers));
                                    }
                                    else
                                    {
                                        var paramString = ExecuteProcessWebService.FormatInputParametersToRESTSvc(headers);
                                        if (paramString.Length > 0)
                                        {
                                            if (!builder.ToString().EndsWith("/"))
                                                builder.Append("/");
                                            builder.Append(paramString);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    return builder.ToString();
                }
                return string.Empty;
            }
        }


        public override string GetOutputDescription(ExecutionOutput output)
        {
            if (mWebServiceOutputDescriptions.ContainsKey(output.ID))
                return mWebServiceOutputDescriptions[output.ID];
            return base.GetOutputDescription(output);
        }

        public override void TrySetProcessTarget()
        {
            // Web service steps have no process target to set, so any call throws.
            throw new NotImplementedException("Web Service Process does not support this function");
        }

        public override List<ExecutionInputParameter> AutoGenerateInputParameters()
        {
            var parameters = new List<ExecutionInputParameter>();
            // Only a SOAP method describes its parameters, so REST steps and incomplete SOAP
            // setups get an empty list; otherwise there is one input per method parameter, built
            // from it.
            if (WebServiceType == WebServiceType.Soap && Target != null && WebMethod != null)
            {
                parameters.AddRange(from param in WebMethod.Parameters select new ExecutionInputParameter(param));
            }
            return parameters;
        }
        #endregion

        public override ExecuteProcess Clone()
        {
            // Settings are copied through the property setters, so they raise change notifications
            // on the new object. WebMethod and both invokers are shared by reference, not copied.
            ExecuteProcessWebService newClone = new ExecuteProcessWebService
            {
                Target = Target,
                Username = Username,
                Password = Password,
                WebServiceType = WebServiceType,
                HttpAction = HttpAction,
                WebMethod = WebMethod,
                WebServiceInvokerSoap = WebServiceInvokerSoap,
                WebServiceInvokerRest = WebServiceInvokerRest,
                XmlSelectedNode = XmlSelectedNode,
                XmlSelectedNodeParentName = XmlSelectedNodeParentName,
                UseRestQueryString = UseRestQueryString
            };
            //Deep clone output mappings
            ObservableCollection<ExecutionOutputMapping> cloneOutputMappings = new ObservableCollection<ExecutionOutputMapping>();
            foreach (var outmap in OutputMappings_Persisted)
            {
                cloneOutputMappings.Add((ExecutionOutputMapping)outmap.Clone());
            }
            //Deep clone input parameters
            ObservableCollection<ExecutionInputParameter> cloneInputParameters = new ObservableCollection<ExecutionInputParameter>();
            foreach (var inparam in InputParameters_Persisted)
            {
                cloneInputParameters.Add((ExecutionInputParameter)inparam.Clone());
            }
            //Deep clone headers parameters
            ObservableCollection<ExecutionInputParameter> cloneHeaders = new ObservableCollection<ExecutionInputParameter>();
            foreach (var headparam in Headers_Persisted)
            {
                cloneHeaders.Add((ExecutionInputParameter)headparam.Clone());
            }

            // Assigned after the initializer, whose Target setter may clear the clone's
            // collections.
            newClone.OutputMappings_Persisted = cloneOutputMappings;
            newClone.InputParameters_Persisted = cloneInputParameters;
            newClone.Headers_Persisted = cloneHeaders;

            return newClone;
        }

        public static string FormatInputParametersToQueryString(ExecuteProcessWebService process, Dictionary<ExecutionInputParameter, object> inParams)
        {
            // Pairs are written in key enumeration order, and each name and value is URL-encoded.
            // Example: {a:"x y", b:null} gives "?a=x+y&b=". With no inputs the lone "?" is removed
            // below, giving an empty string.
            StringBuilder sb = new StringBuilder("?");

            foreach (ExecutionInputParameter key in inParams.Keys)
            {
                sb.Append(HttpUtility.UrlEncode(key.Parameter));
                sb.Append("=");
                object val = inParams[key] ?? string.Empty;
                sb.Append(HttpUtility.UrlEncode(val.ToString()));
                sb.Append("&");
            }
            //Remove the & at the end of the query string
            sb = sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        public static string FormatInputParametersToRest(ExecuteProcessWebService process, Dictionary<ExecutionInputParameter, object> inParams, IMediaRecord mediaRecord)
        {
            string formattedUrl = process.DisplayCommandString;

            //Replace the input parameters if there are any matches between the parameter in the url and the parameter in the dictionary
            inParams.ForEach(p =>
            {
                string parameterString = string.Format("{{{0}}}", p.Key.Parameter);
                if (formattedUrl.Contains(parameterString))
                    formattedUrl = formattedUrl.Replace(parameterString, p.Value.ToString());
            });

            return formattedUrl;
        }

        public static string FormatInputParametersToRESTSvc(Dictionary<ExecutionInputParameter, object> inParams)
        {
            // Builds a path from URL-encoded values only, joined by slashes; parameter names are
            // left out. Example: values "a b" and "7" give "a+b/7".
            StringBuilder sb = new StringBuilder();
            int nonEmptyvals = 0;

            if (inParams != null && inParams.Count > 0)
            {
                foreach (ExecutionInputParameter key in inParams.Keys)
                {
                    // Each value must be non-null, since ToString is called on it.
                    string val = inParams[key].ToString();
                    if (!string.IsNullOrEmpty(val))
                    {
                        sb.Append(HttpUtility.UrlEncode(val));
                        sb.Append("/");
                        nonEmptyvals++;
                    }
                }
                //Remove the / at the end of the URI
                if (sb.Length > 0)
                {
                    sb = sb.Remove(sb.Length - 1, 1);
                }

                //Only return the path when every parameter has a value
                return inParams.Count != nonEmptyvals ? string.Empty : sb.ToString();
            }

            // Null or empty input gives an empty path.
            return string.Empty;
        }

        /// <summary>
        /// Errors are collected instead of thrown, so the caller always gets an ExecutionResult.
        /// When waitForCompletion is false the invokers get -1 instead of the timeout; otherwise
        /// Convert.ToInt32 rounds the timeout to a whole number.
        /// </summary>
        protected override ExecutionResult Execute(Dictionary<ExecutionInputParameter, object> inputParameters, Dictionary<ExecutionInputParameter, object> headers, bool waitForCompletion, Token token, IMediaRecord mediaRecord, double timeout)
        {
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            List<Exception> exceptions = new List<Exception>();

            try
            {
                switch (WebServiceType)
                {
                    case WebServiceType.Soap:
                        // Target must be an absolute URI string; otherwise the Uri constructor
                        // throws and the run ends in the catch below.
                        mInvokerSoap = new WebServiceSoap(new Uri((string)Target), false);
                        // A method whose Signature matches none the service reports is logged as a
                        // configuration mismatch, but the call still goes ahead.
                        if (WebServiceInvokerSoap.WebMethods.All(wm => mSoapWebMethod.Signature != wm.Signature))
                        {
                            new ZenvafenSystemMessage("VWM0027", "VWM Configuration mismatch error for WebService Process", Level.Error).Log();
                        }
                        var returnObject = WebServiceInvokerSoap.InvokeMethod(mSoapWebMethod, inputParameters, token, waitForCompletion ? Convert.ToInt32(timeout) : -1);
                        outputs.AddRange(InvokeReturnObjectToExecutionOutputs(returnObject));
                        break;
                    case WebServiceType.Rest:
                        mInvokerRest = new WebServiceRest();
                        // This step is passed to the invoker together with the inputs, headers,
                        // HttpAction and media record.
                        var restReturnXml = mInvokerRest.LoadXml(this, token, inputParameters, headers, HttpAction, mediaRecord, waitForCompletion ? Convert.ToInt32(timeout) : -1);
                        // A missing or empty reply adds no result outputs, yet the run still
                        // counts as successful.
                        if (restReturnXml != null && !string.IsNullOrEmpty(restReturnXml.OuterXml))
                        {
                            // The reply is parsed again as an XElement, and FindResults picks this
                            // step's outputs from it.
                            var response = mInvokerRest.FindResults(this, XElement.Parse(restReturnXml.OuterXml));
                            outputs.AddRange(response.Results);
                        }
                        break;
                }
                // Reached only when nothing above threw, so a failed run has no ExitCode output
                // and its error is in the exception list.
                outputs.Add(new ExecutionOutput(OutIdExitCode, "0"));
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
                Logger.Log(Level.Error, token, "Error running Web Service : {0}", ex);
            }

            return new ExecutionResult(this, outputs, exceptions);
        }

        /// <summary>
        /// Value types and plain strings give one output; XML strings also give one output per
        /// leaf; other objects also give one output per public property that takes no index.
        /// </summary>
        private static IEnumerable<ExecutionOutput> InvokeReturnObjectToExecutionOutputs(object returnObject)
        {
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            if (returnObject is ValueType)
            {
                // Output IDs are the runtime type's full name; an int 5 gives ID "System.Int32"
                // with value "5".
                outputs.Add(new ExecutionOutput(returnObject.GetType().ToString(), returnObject.ToString()));
            }
            else if (returnObject is string)
            {
                // A string that parses as XML is kept whole as one output and also adds one output
                // per leaf node.
                if (IsXml(returnObject))
                {
                    ExecutionOutput xmlValueOutput = new ExecutionOutput(returnObject.GetType().ToString(), returnObject.ToString());
                    outputs.Add(xmlValueOutput);
                    outputs.AddRange(ExtractOutputsFromXml(xmlValueOutput, returnObject as string));
                }
                else
                {
                    outputs.Add(new ExecutionOutput(returnObject.GetType().ToString(), returnObject.ToString()));
                }
            }
            else if (returnObject != null)
            {
                ExecutionOutput documentOutput = new ExecutionOutput(returnObject.GetType().ToString(), returnObject.ToString());
                outputs.Add(documentOutput);
                // Every public property is read, and indexers are skipped because they need
                // arguments. Example: a returned Order with Id=5 gives "MyNs.Order|Id" = "5", and
                // a null property gives empty text.
                foreach (var prop in returnObject.GetType().GetProperties())
                {
                    if (prop.GetIndexParameters().Length > 0)
                        continue;
                    var propValue = prop.GetValue(returnObject, null);
                    outputs.Add(new ExecutionOutput(documentOutput.ID + OutIdSeparator + prop.Name, propValue != null ? propValue.ToString() : string.Empty));
                }
            }

            // A null return gives an empty list.
            return outputs;
        }

        private static bool IsXml(object value)
        {
            if (value is string)
            {
                XmlDocument xdoc = new XmlDocument();
                try
                {
                    // Only an XmlException means the text is not XML; any other exception from
                    // loading is passed up to the caller.
                    xdoc.LoadXml(value as string);
                    return true;
                }
                catch (XmlException)
                {
                    return false;
                }
            }

            return false;
        }

        private static IEnumerable<ExecutionOutput> ExtractOutputsFromXml(ExecutionOutput parent, string xmlContent)
        {
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            XmlDocument xdoc = new XmlDocument();
            // Walks every top-level node of the document, including any declaration or comment,
            // not just the root element.
            xdoc.LoadXml(xmlContent);
            foreach (XmlNode node in xdoc.ChildNodes)
            {
                outputs.AddRange(ExtractOutputsFromNodeLeaves(parent, node));
            }
            return outputs;
        }

        private static IEnumerable<ExecutionOutput> ExtractOutputsFromNodeLeaves(ExecutionOutput parent, XmlNode node)
        {
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            // Leaves are nodes with no children, such as text nodes or empty elements, and each
            // becomes one output.
            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    outputs.AddRange(ExtractOutputsFromNodeLeaves(parent, child));
                }
            }
            else
            {
                // The ID uses the leaf's parent name, so <price>5</price> gives
                // "System.String|price" = "5". Leaves with the same parent name get duplicate IDs,
                // and a top-level leaf such as the declaration gets "#document".
                outputs.Add(new ExecutionOutput(parent.ID + OutIdSeparator + (node.ParentNode != null ? node.ParentNode.Name : "Root"), node.InnerText));
            }
            return outputs;
        }
    }
}
