/*
 * Configures and runs a workflow step that calls a remote web service, either SOAP or REST, chosen
 * by WebServiceType. Target holds the service URI as a string. For SOAP, a WebMethod picked from
 * the compiled WSDL must also be set, and IsValid checks these settings. At run time
 * Execute_OVERRIDE builds a fresh invoker, calls the service with the supplied input values, and
 * flattens the reply into ExecutionOutput key/value pairs. Child keys join a parent ID and a name
 * with the '|' separator. Property setters raise change notifications so bound views refresh, and
 * DisplayCommandString renders a readable preview of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable()]
    public class ExecuteProcessWebService : ExecuteProcess
    {
        #region Outputs
        /// <summary>
        /// Output IDs used as ExecutionOutput keys; ExitCode is added by Execute_OVERRIDE with
        /// value "0" only when the call threw nothing.
        /// </summary>
        public static string OutID_ExitCode = "ExitCode";
        /// <summary>
        /// Joins a parent output ID to a child name, e.g. a property Total on a returned object of
        /// type Ns.Reply gives the key "Ns.Reply|Total".
        /// </summary>
        public static char OutID_Separator = '|';
        public static string OutID_ReturnValue = "RValue";
        public static string OutID_ReturnObject = "RObj";
        public static string OutID_ReturnXML = "RXML";
        /// <summary>
        /// Friendly names looked up by GetOutputDescription; an ID not listed here falls back to
        /// the base class description.
        /// </summary>
        public static Dictionary<string, string> WebService_Output_Descriptions = new Dictionary<string, string>()
        {
            {OutID_ExitCode, "Exit Code" },
            {OutID_ReturnValue, "Return Value" }
        };
        #endregion

        #region Members
        /// <summary>
        /// Execute_OVERRIDE replaces these invokers on every run; Clone carries the stored
        /// references over to the copy.
        /// </summary>
        private WebServiceSOAP m_Invoker_SOAP;
        private WebServiceREST m_Invoker_REST;

        /// <summary>
        /// Credentials are kept with the process and copied by Clone; this class never reads them
        /// itself, but the REST invoker receives the whole process.
        /// </summary>
        private string m_REST_username;
        private string m_REST_password;

        /// <summary>
        /// The SOAP method chosen from the WSDL, held as names and a signature so it can be matched
        /// again in a freshly compiled proxy assembly.
        /// </summary>
        private SerializableMethod m_SOAP_WebMethod;

        private WebServiceType m_webServiceType;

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
                    this.m_Target = value;

                    // m_Target is assigned before this switch, and the switch reads the current
                    // WebServiceType, so the clearing applies only if the type is already SOAP
                    // when Target is set.
                    switch (this.WebServiceType)
                    {
                        case WebServiceType.SOAP:
                            {
                                // In SOAP mode the old parameter list and output mappings belonged
                                // to the previous service, so both are emptied.
                                this.InputParameters.Clear();
                                this.OutputMappings.Clear();
                            } break;
                        default:
                            break;
                    }
                    // Several derived properties depend on Target, so each is re-announced to
                    // bound listeners.
                    this.NotifyPropertyChanged("Type");
                    this.NotifyPropertyChanged("Target");
                    this.NotifyPropertyChanged("TargetAsString");
                    this.NotifyPropertyChanged("DescriptionShort");
                    this.NotifyPropertyChanged("DescriptionLong");
                    this.NotifyPropertyChanged("IsValid");
                }
                catch (Exception ex)
                {
                    // A failure while clearing or notifying is logged, not rethrown, and m_Target
                    // keeps the new value.
                    Logger.Log(Level.ALERT, ex.Message);
                }
            }
        }
        /// <summary>
        /// Retrieves the Web Service Uri from Target
        /// </summary>
        public string WebServiceURI
        {
            // Yields null when Target is null or not a string.
            get { return this.Target as string; }
        }
        /// <summary>
        /// A Specific WebMethod to Invoke
        /// </summary>
        public SerializableMethod WebMethod
        {
            get { return this.m_SOAP_WebMethod; }
            set
            {
                m_SOAP_WebMethod = value;
                this.NotifyPropertyChanged("WebMethod");
                this.NotifyPropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// The username to authenticate into the Remote Url
        /// </summary>
        public string Username
        {
            get { return this.m_REST_username; }
            set
            {
                this.m_REST_username = value;
                NotifyPropertyChanged("Username");
                NotifyPropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// The passowrd to authenticate in the Remote Url
        /// </summary>
        public string Password
        {
            get { return this.m_REST_password; }
            set
            {
                this.m_REST_password = value;
                NotifyPropertyChanged("Password");
                NotifyPropertyChanged("IsValid");
            }
        }
        
        /// <summary>
        /// The Selected Node to Extract Responses infromation
        /// </summary>
        public string XmlSelectedNode { get; set; }
        /// <summary>
        /// Like XmlSelectedNode, this is not read in this class; Clone copies both, and the REST
        /// invoker can reach them because it is handed the whole process.
        /// </summary>
        public string XmlSelectedNodeParentName { get; set; }
        
        public WebServiceType WebServiceType
        {
            get { return this.m_webServiceType; }
            set
            {
                this.m_webServiceType = value;
                NotifyPropertyChanged("WebServiceType");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// The Web Service Identified For Invokation
        /// </summary>
        public WebServiceSOAP WebServiceInvoker_SOAP
        {
            get { return this.m_Invoker_SOAP; }
            set
            {
                this.m_Invoker_SOAP = value;
                NotifyPropertyChanged("WebServiceInvoker_SOAP");
                NotifyPropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// The Web Service Identified For Invokation
        /// </summary>
        public WebServiceREST WebServiceInvoker_REST
        {
            get { return this.m_Invoker_REST; }
            set
            {
                this.m_Invoker_REST = value;
                NotifyPropertyChanged("WebServiceInvoker_REST");
                NotifyPropertyChanged("IsValid");
            }
        }
        #endregion

        public ExecuteProcessWebService() 
            : base()
        {
        }

        #region Overriden Properties

        /// <summary>
        /// Determines whether the WebService Execute Process is valid for execution.  Returns true if all properties are set, otherwise false.
        /// </summary>
        public override bool IsValid
        {
            get
            {

                // new Uri throws for a null Target, for a Target that is not a string (the cast
                // gives null) and for a string that is not an absolute URI, so each of these cases
                // reports invalid before the type-specific checks.
                try
                {
                    Uri uri = new Uri(this.Target as string);
                }
                catch (Exception ex)
                {
                    return false;
                }

                // REST needs only the URI; SOAP also needs a selected WebMethod; any other type is
                // never valid.
                if (WebServiceType == WebServiceType.REST)
                {
                    return WebServiceURI != null;
                }
                else if (WebServiceType == WebServiceType.SOAP)
                {
                    return WebServiceURI != null && WebMethod != null;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Gets friendly description of the class
        /// </summary>
        public override string DescriptionShort
        {
            get
            {
                return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.WebService;
            }
        }
        /// <summary>
        /// Gets friendly, complete descriptionof the class
        /// </summary>
        public override string DescriptionLong
        {
            get
            {
                // With a Target set, the text is the resource name, the URI and the type name
                // joined by " | ".
                if (this.Target != null)
                    return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.WebService + " | " + this.WebServiceURI + " | " + this.m_webServiceType.ToString();
                else
                    return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.WebService;
            }
        }

        /// <summary>
        /// Displays a friendly version of the command string that will be executed
        /// </summary>
        public override string DisplayCommandString
        {
            get
            {
                if (this.Target != null)
                {
                    // The preview starts with the URI and appends a type-specific tail; with no
                    // Target, or a type other than SOAP or REST, the result is empty.
                    StringBuilder display = new StringBuilder(this.WebServiceURI);

                    switch (this.WebServiceType)
                    {
                        case WebServiceType.SOAP:
                            {
                                if (this.WebMethod != null)
                                {
                                    display.Append("  " + this.WebMethod.ParentType + "." + this.WebMethod.Name);
                                    display.Append("(");
                                    foreach (ExecutionInputParameter inParam in this.InputParameters)
                                    {
                                        string param = "", value = "";

                                        Guid cvID;

                                        // A parameter or value that parses as a Guid is treated as
                                        // a call variable ID and shown by that variable's name, or
                                        // as "[NULL]" when no call variable has that ID; anything
                                        // else is shown verbatim.
                                        if (Guid.TryParse(inParam.Parameter, out cvID))
                                        {
                                            if (LookUpManager.CallVariableAll.Contains(cvID))
                                                param = LookUpManager.CallVariableAll.First<CallVariable>(cv => cv.ID == cvID).Name;
                                            else
                                                param = "[NULL]";
                                        }
                                        else
                                            param = inParam.Parameter;

                                        if (Guid.TryParse(inParam.Value, out cvID))
                                        {
                                            if (LookUpManager.CallVariableAll.Contains(cvID))
                                                value = LookUpManager.CallVariableAll.First<CallVariable>(cv => cv.ID == cvID).Name;
                                            else
                                                value = "[NULL]";
                                        }
                                        else
                                            value = inParam.Value;

                                        // The entry at index 0 gets no leading comma, e.g. two
                                        // parameters render as "Calc.Add(a=1, b=2)".
                                        display.Append(String.Format("{0}{1}={2}", this.InputParameters.IndexOf(inParam) == 0 ? "" : ", ", param, value));
                                    }
                                    display.Append(")");
                                }
                                // return
                                return display.ToString();
                            } break;
                        case WebServiceType.REST:
                            {
                                // The REST preview uses each parameter's TestValue, not a run-time
                                // value, e.g. a=1 and b=2 append "?a=1&b=2" to the URI.
                                Dictionary<ExecutionInputParameter, object> testParams = new Dictionary<ExecutionInputParameter, object>();
                                foreach (var param in this.InputParameters.ToList<ExecutionInputParameter>())
                                {
                                    testParams.Add(param, param.TestValue);
                                }
                                display = display.Append(FormatInputParametersToQueryString(this, testParams));
                                // return
                                return display.ToString();
                            } break;
                        default:
                            return string.Empty;
                    }

                }
                else
                    return string.Empty;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Executes the web service and returns the result outputs
        /// </summary>
        /// <param name="inputParameters">The input parameters required for configuration, if none needed just pass "new Dictionary<ExecutionInputParameters, object>()"</param>
        /// <returns>ExecutionResult</returns>
        protected override ExecutionResult Execute_OVERRIDE(Dictionary<ExecutionInputParameter, object> inputParameters, bool waitForCompletion, Token token)
        {
            // Outputs and errors are gathered separately so that a thrown exception still ends in
            // an ExecutionResult instead of propagating.
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            List<Exception> errors = new List<Exception>();

            try
            {
                switch (this.WebServiceType)
                {
                    case WebServiceType.SOAP:
                        {
                            // A new SOAP invoker is built on each run, which reads the WSDL from
                            // Target and compiles a proxy, so the service must be reachable at
                            // execution time; the field is set directly, so no change notification
                            // is raised.
                            this.m_Invoker_SOAP = new WebServiceSOAP(new Uri(this.Target as string));
                            // Returning Object
                            var returnObject = this.WebServiceInvoker_SOAP.InvokeMethod(this.m_SOAP_WebMethod, inputParameters, token);
                            // Attach to IVR Process
                            outputs.AddRange(this.InvokeReturnObject_to_ExecutionOutputs(returnObject));
                        } break;
                    case WebServiceType.REST:
                        {
                            // The REST invoker is given the process itself plus the inputs; the
                            // result of LoadXml is passed to FindResults, whose Results become the
                            // outputs.
                            this.m_Invoker_REST = new WebServiceREST();
                            // Returning Object
                            var xml = m_Invoker_REST.LoadXml(this, inputParameters);
                            var results = m_Invoker_REST.FindResults(this, xml);

                            outputs.AddRange(results.Results);
                        }
                        break;
                    default:
                        break;
                }

                // Reached only when nothing threw, so ExitCode "0" marks success; on an exception,
                // outputs gathered earlier are kept but no ExitCode is added.
                outputs.Add(new ExecutionOutput(ExecuteProcessWebService.OutID_ExitCode, "0"));
            }
            catch (Exception ex)
            {
                errors.Add(ex);

                Logger.Log(Level.ERROR, token, "Error running Web Service : {0}", ex.ToString());
            }

            // The lambda picks the activity return: a result with errors maps to FAILURE,
            // otherwise FINISHED_SUCCESSFULLY.
            return new ExecutionResult(this, outputs, errors, (result) => result.HasErrors ? eActivityReturns.FAILURE : eActivityReturns.FINISHED_SUCCESSFULLY);
        }
        /// <summary>
        /// Retrieves friendly description for output keys
        /// </summary>
        /// <param name="output"></param>
        /// <returns></returns>
        public override string GetOutputDescription(ExecutionOutput output)
        {
            if (ExecuteProcessWebService.WebService_Output_Descriptions.ContainsKey(output.ID))
                return ExecuteProcessWebService.WebService_Output_Descriptions[output.ID];
            else
                return base.GetOutputDescription(output);
        }
        #region RUN SOAP
        /// <summary>
        /// Takes the object and breaks it down to ExecutionOutputs.  Value types and strings become a single output; a string that parses as xml also yields one output per leaf node, keyed by its parent node's name.  Any other object yields one output for itself and one per public property.
        /// </summary>
        /// <param name="returnObject"></param>
        /// <returns></returns>
        private List<ExecutionOutput> InvokeReturnObject_to_ExecutionOutputs(Object returnObject)
        {
            // Each output ID starts from the runtime type's full name, e.g. an int reply gives one
            // output with ID "System.Int32"; a null reply matches no branch and gives an empty
            // list.
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            // Handle Value Types
            if (returnObject is ValueType)
                outputs.Add(new ExecutionOutput(returnObject.GetType().ToString(), (returnObject as object).ToString()));
            else if (returnObject is string)
            {
                // An xml string is kept whole as one output and is also split into leaf outputs
                // keyed under that output's ID.
                if (isXML(returnObject))
                {
                    var rpo = new ExecutionOutput(returnObject.GetType().ToString(), (returnObject as object).ToString());
                    outputs.Add(rpo);
                    // Unable to extraction outputs from string but has to be added to outputs above to be manually digested
                    outputs.AddRange(ExecuteProcessWebService.ExtractOutputsFromXML(rpo, (returnObject as string)));
                }
                else
                    outputs.Add(new ExecutionOutput(returnObject.GetType().ToString(), (returnObject as object).ToString()));
            }
            // Otherwise, itterate over properties of return object
            else if (returnObject != null)
            {
                var reflected = new ExecutionOutput(returnObject.GetType().ToString(), (returnObject as object).ToString());
                outputs.Add(reflected);
                // Convert to object properties
                var properties = returnObject.GetType().GetProperties();
                // Public properties are read by reflection, and null values become empty strings;
                // e.g. a reply of type Ns.Reply with Total=5 yields "Ns.Reply" plus
                // "Ns.Reply|Total"="5". The SOAP proxy is generated with properties, which is what
                // lets this walk see the reply's data.
                foreach (System.Reflection.PropertyInfo prop in properties)
                {
                    var mpo = prop.GetValue(returnObject, null);
                    // Parent / Child Outputs uses a delimiterfor child data
                    outputs.Add(new ExecutionOutput(reflected.ID + ExecuteProcessWebService.OutID_Separator + prop.Name, mpo != null ? mpo.ToString() : string.Empty));
                }
            }
            // Final Return
            return outputs;
        }
        /// <summary>
        /// Returns true if the object is an xml parseable string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool isXML(object value)
        {
            if (value is string)
            {
                var xmldoc = new XmlDocument();
                // With no resolver, references to external resources inside the document are not
                // fetched while parsing.
                xmldoc.XmlResolver = null;
                try
                {
                    // A string that loads is reported as xml; any failure other than XmlException
                    // propagates to the caller.
                    xmldoc.LoadXml(value as string);
                    return true;
                }
                catch (XmlException) { return false; }
            }
            else
                return false;
        }
        /// <summary>
        /// Attempts to digs node leaves and all parent data into a list of outputs 
        /// </summary>
        /// <param name="xmlContent"></param>
        /// <returns></returns>
        private static List<ExecutionOutput> ExtractOutputsFromXML(ExecutionOutput parent, string xmlContent)
        {
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();
            // Itterate through xml nodes extracting keys
            var xmldoc = new XmlDocument();
            // The string is parsed again here because isXML keeps no document.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(xmlContent);

            // Start to itterate nodes of xmldoc
            foreach (XmlNode n in xmldoc.ChildNodes)
            {
                // Get ALL node information
                outputs.AddRange(ExtractOutputsFromNodeLeaves(parent, n));
            }

            return outputs;
        }
        /// <summary>
        /// Extract leaves of each node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static List<ExecutionOutput> ExtractOutputsFromNodeLeaves(ExecutionOutput parent, XmlNode node)
        {
            List<ExecutionOutput> outputs = new List<ExecutionOutput>();

            // Recursion stops at nodes without children, usually text nodes, so a leaf is keyed by
            // its containing element. E.g. parent ID "System.String" and "<r><x>5</x><y/></r>"
            // give "System.String|x"="5" and, for the empty y, "System.String|r"="". Sibling
            // elements with the same name produce repeated keys, and attributes, not being child
            // nodes, are not read.
            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode n in node.ChildNodes)
                {
                    outputs.AddRange(ExtractOutputsFromNodeLeaves(parent, n));
                }
            }
            else
            {
                outputs.Add(new ExecutionOutput(parent.ID + ExecuteProcessWebService.OutID_Separator + (node.ParentNode != null ? node.ParentNode.Name : "Root"), node.InnerText));
            }

            return outputs;
        }
        #endregion

        /// <summary>
        /// Invalid
        /// </summary>
        public override void TrySetProcessTarget()
        {
            // Always throws for this process type.
            throw new NotImplementedException("Web Service Process does not support this function");
        }
        public override List<ExecutionOutputMapping> AutoGenerateOutputMappings(ExecutionResult source)
        {
            return base.AutoGenerateOutputMappings(source);
        }
        public override List<ExecutionInputParameter> AutoGenerateInputParameters()
        {
            List<ExecutionInputParameter> parameters = new List<ExecutionInputParameter>();

            // For SOAP, each name in the selected method's parameter list becomes one
            // ExecutionInputParameter, in declaration order; REST and any other type yield an
            // empty list.
            switch (this.WebServiceType)
            {
                case WebServiceType.SOAP:
                    {
                        if (this.Target != null && this.WebMethod != null)
                        {
                            foreach (string param in this.WebMethod.Parameters)
                            {
                                parameters.Add(new ExecutionInputParameter(param));
                            }
                        }
                    } break;
                case WebServiceType.REST:
                    break;
                default:
                    break;
            }

            return parameters;
        }
        public override List<string> GetAvailableInputParameters()
        {
            return base.GetAvailableInputParameters();
        }
        /// <summary>
        /// Creates and returns a copy of the ExecuteProcess
        /// </summary>
        /// <returns></returns>
        public override ExecuteProcess Clone()
        {
            // Target is assigned before the persisted arrays, so any clearing done by its setter
            // happens before they are filled in.
            var copy = new ExecuteProcessWebService();
            copy.Target = this.Target;
            copy.Username = this.Username;
            copy.Password = this.Password;
            copy.WebServiceType = this.WebServiceType;
            copy.WebMethod = this.WebMethod;
            // WebMethod and both invokers are shared references, not duplicated.
            copy.WebServiceInvoker_SOAP = this.WebServiceInvoker_SOAP;
            copy.WebServiceInvoker_REST = this.WebServiceInvoker_REST;
            copy.XmlSelectedNode = this.XmlSelectedNode;
            copy.XmlSelectedNodeParentName = this.XmlSelectedNodeParentName;

            // Fresh arrays of the same length receive the entries, so the copy holds array objects
            // distinct from this process's arrays.
            var tmpOutMappings = new ExecutionOutputMapping[this.OutputMappings_Persisted.Length];
            var tmpInParams = new ExecutionInputParameter[this.InputParameters_Persisted.Length];
            this.OutputMappings_Persisted.CopyTo(tmpOutMappings, 0);
            this.InputParameters_Persisted.CopyTo(tmpInParams, 0);
            copy.OutputMappings_Persisted = tmpOutMappings;
            copy.InputParameters_Persisted = tmpInParams;

            return copy;
        }
        #endregion

        #region Static Methods
        public static string FormatInputParametersToQueryString(ExecuteProcessWebService process, Dictionary<ExecutionInputParameter, object> inParams)
        {
            // Each pair is written as name=value followed by "&", and the last character is then
            // removed; e.g. a=1, b=2 gives "?a=1&b=2", while no parameters leave "?" which is
            // removed, giving "".
            var inputParams = new StringBuilder("?");

            // Set Params
            foreach (var param in inParams.Keys)
            {
                inputParams.Append(param.Parameter);
                inputParams.Append("=");
                inputParams.Append(inParams[param]);
                inputParams.Append("&");
            }
            inputParams = inputParams.Remove(inputParams.Length - 1, 1);
            // End
            return inputParams.ToString();
        }
        #endregion
    }
}
