/*
 * Calls SOAP web services whose types are only known at run time. It downloads the service's WSDL,
 * generates a client proxy from it with ServiceDescriptionImporter, compiles that proxy into an
 * assembly and invokes its methods through reflection. Compiled assemblies live in a static
 * dictionary keyed by the service URI and shared by all instances. The URI constructor gets the
 * assembly at once to list the web methods; InvokeMethod later finds the method, rebuilds the
 * assembly once if the method is not found, converts the inputs to the parameter types and calls
 * it.
 */
#region using

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using Token = jaltaRen.Framework.Common.Logging.Token;
using System.Web.Services.Description;
using System.CodeDom;

#endregion

namespace Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren
{
    [Serializable]
    public class WebServiceSoap
    {
        #region Data Members

        private string        mWebServiceUri;
        /// <summary>
        /// Static, so one compiled proxy assembly per URI is shared by every instance and is not
        /// part of any instance's serialized state; ConcurrentDictionary lets parallel callers read
        /// and replace entries.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Assembly> mAssemblyCol = new ConcurrentDictionary<string, Assembly>();

        /// <summary>
        /// When true, each lookup drops the cached assembly and recompiles from the WSDL. Set only
        /// by the URI constructor, so instances made by the parameterless constructor keep it
        /// false.
        /// </summary>
        private readonly bool mAlwaysCompileAssembly;
        /// <summary>
        /// Held as SerializableMethod descriptions rather than reflection objects, and matched
        /// against the current assembly each time InvokeMethod runs.
        /// </summary>
        private SerializableMethod[] mWebMethods;

        #endregion

        #region Properties

        public string WebServiceUri
        {
            get { return mWebServiceUri; }
            set { mWebServiceUri = value; }
        }

        public SerializableMethod[] WebMethods
        {
            get { return mWebMethods; }
            set { mWebMethods = value; }
        }

        #endregion
        
        #region Construction

        /// <summary>
        /// Leaves the URI and method list unset, to be filled through the properties.
        /// </summary>
        public WebServiceSoap()
        {
        }

        public WebServiceSoap(Uri webServiceUri, bool alwaysCompileAssembly = false)
        {
            mAlwaysCompileAssembly = alwaysCompileAssembly;
            // AbsoluteUri serves both as the cache key and as the base of the WSDL address.
            mWebServiceUri = webServiceUri.AbsoluteUri;
            // If compilation failed, GetAssemblyByWebserviceUri has already logged the error and
            // returned null.
            mWebMethods = SerializableMethod.GetSerializableMethods(GetAssemblyByWebserviceUri());
        }

        #endregion

        #region Methods

        public object InvokeMethod(SerializableMethod method, Dictionary<ExecutionInputParameter, object> inParams, Token token, int timeout = -1)
        {
            var assembly = GetAssemblyByWebserviceUri();
            var methodInfo = method.GetMethod(assembly);

            // A method that cannot be found suggests a stale proxy, so the assembly is rebuilt
            // once with forceUpdate, which removes the cache entry first.
            if (methodInfo == null)
            {
                assembly = GetAssemblyByWebserviceUri(true);
                methodInfo = assembly != null ? method.GetMethod(assembly) : null;
            }

            if (methodInfo == null)
                throw new MissingMethodException(method.ParentTypeFull, method.Name);
            
            try
            {
                var typedParams = new List<object>();
                // Arguments are ordered by the method's own parameter list, not by the dictionary;
                // Single throws if no input, or more than one, carries a parameter's name.
                // Example: for GetQuote(string symbol, int days) with inputs days "5" and symbol
                // "X", the array is ["X", 5].
                methodInfo.GetParameters().ToList().ForEach(mparam =>
                {
                    var key = inParams.Keys.Single(k => k.Parameter == mparam.Name);
                    typedParams.Add(TryGet_InputParameterValue(mparam.ParameterType, inParams[key], token));

                });

                // A new proxy instance is created for every call through its parameterless
                // constructor.
                var parentType = assembly.CreateInstance(method.ParentTypeFull);
                var bindinginfo = parentType.GetType();
                // Generated SOAP proxies expose Timeout in milliseconds; whenever the property
                // exists it is set, including to the default of -1.
                var timeoutProperty = bindinginfo.GetProperty("Timeout");
                if (timeoutProperty != null)
                    timeoutProperty.SetValue(parentType, timeout);

                return bindinginfo.InvokeMember(method.Name, BindingFlags.InvokeMethod, null, parentType, typedParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<KeyValuePair<string, SerializableMethod>> GetAvailableWebMethods()
        {
            var outputarray = new List<KeyValuePair<string, SerializableMethod>>();
            foreach (var method in mWebMethods)
            {
                // The label has the form "[ParentType] Signature", so methods with the same
                // signature in different proxy classes remain distinguishable.
                outputarray.Add(new KeyValuePair<string, SerializableMethod>(string.Format("[{0}] {1}", method.ParentType, method.Signature), method));
            }
            return outputarray;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Converts a workflow value to a web method parameter type by parsing its string form, so
        /// either 42 or "42" gives int 42 for an int parameter. Parsing follows the current
        /// culture, and a malformed string throws FormatException. Only the listed numeric types,
        /// string, DateTime and TimeSpan are handled; any other type, such as a complex SOAP type,
        /// ends in InvalidDataException.
        /// </summary>
        private static object TryGet_InputParameterValue(Type type, object arg, Token token)
        {
            if (type == typeof(short))
                return short.Parse(arg.ToString());
            if (type == typeof(int))
                return int.Parse(arg.ToString());
            if (type == typeof(long))
                return long.Parse(arg.ToString());
            if (type == typeof(float))
                return float.Parse(arg.ToString());
            if (type == typeof(double))
                return double.Parse(arg.ToString());
            if (type == typeof(decimal))
                return decimal.Parse(arg.ToString());
            if (type == typeof(string))
                return arg.ToString();
            if (type == typeof(DateTime))
                return DateTime.Parse(arg.ToString());
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(arg.ToString());

            throw new InvalidDataException(string.Format("Unable to match Type=[{0}] to known .NET Type -> unable to Cast value [{1}]", type.FullName, arg != null ? arg.ToString() : "NULL"));
        }

        private static ServiceDescriptionImporter BuildServiceDescriptionImporter(XmlTextReader xmlreader)
        {
            // CanRead checks that the reader holds a WSDL document before it is parsed.
            if (!ServiceDescription.CanRead(xmlreader))
                throw new Exception("Invalid Web Service Description");

            var serviceDescription = ServiceDescription.Read(xmlreader);

            var importer = new ServiceDescriptionImporter
            {
                ProtocolName = "Soap"
            };

            // No app setting key or base URL is passed, so only this single WSDL document is
            // imported.
            importer.AddServiceDescription(serviceDescription, null, null);
            // Client style produces proxy classes that call the service, and GenerateProperties
            // makes generated data types use properties instead of public fields.
            importer.Style = ServiceDescriptionImportStyle.Client;
            importer.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;
            return importer;
        }

        private Assembly CompileAssembly(ServiceDescriptionImporter descriptionImporter)
        {
            var namespaceObject = new CodeNamespace();
            var unitObject = new CodeCompileUnit();
            unitObject.Namespaces.Add(namespaceObject);

            // Import returns ServiceDescriptionImportWarnings flags; zero means no warnings, and
            // any warning at all is treated as invalid WSDL.
            var importstatus = descriptionImporter.Import(namespaceObject, unitObject);

            if (importstatus == 0)
            {
                var provider = CodeDomProvider.CreateProvider("CSharp");
                // The generated proxy relies on classes from System.Web.Services and on XML
                // serialization, so both assemblies are referenced.
                var param = new CompilerParameters(new[] {"System.Web.Services.dll", "System.Xml.dll"});
                var results = provider.CompileAssemblyFromDom(param, unitObject);
                // Results.Errors holds warnings as well as errors, so the first entry of either
                // kind throws.
                foreach (CompilerError error in results.Errors)
                {
                    throw new Exception("Compilation Error Creating Assembly");
                }
                Logger.Log(Level.DEBUG, "{0} - Successfully CompileAssemblyFromDom for WebServiceUri: {1}", this, mWebServiceUri);
                return results.CompiledAssembly;
            }
            throw new Exception("Invalid WSDL");
        }

        /// <summary>
        /// Returns the proxy assembly for mWebServiceUri from the cache or builds it from the WSDL.
        /// Every exception from download, parsing or compiling is logged and swallowed, so callers
        /// get null on failure.
        /// </summary>
        private Assembly GetAssemblyByWebserviceUri(bool forceUpdate = false)
        {
            Assembly newAssembly = null;
            try
            {
                // A forced update or the always-compile setting removes the cached entry before
                // anything is rebuilt.
                if (forceUpdate || mAlwaysCompileAssembly)
                {
                    Assembly oldAssembly;
                    if (mAssemblyCol.TryRemove(mWebServiceUri, out oldAssembly))
                        Logger.Log(Level.DEBUG, "{0} - Successfully removed old assembly for WebServiceUri: {1}", this, mWebServiceUri);
                }

                // With mAlwaysCompileAssembly set the cache is never read; otherwise compiling
                // happens only on a cache miss.
                if (mAlwaysCompileAssembly || !mAssemblyCol.TryGetValue(mWebServiceUri, out newAssembly))
                {
                    if (string.IsNullOrEmpty(mWebServiceUri))
                        throw new Exception("Web Service Not Found");

                    ServiceDescriptionImporter descriptionImporter;
                    // Reads the WSDL from the service URI with ?wsdl appended; DTD processing is
                    // prohibited, so a document that contains a DTD makes the reader throw.
                    using (var wsdlReader = new XmlTextReader(mWebServiceUri + "?wsdl") { DtdProcessing = DtdProcessing.Prohibit })
                    {
                        descriptionImporter = BuildServiceDescriptionImporter(wsdlReader);
                    }
                    newAssembly = CompileAssembly(descriptionImporter);
                    // TryAdd keeps an entry that another caller added for the same URI in the
                    // meantime; this call still returns the assembly it compiled itself.
                    mAssemblyCol.TryAdd(mWebServiceUri, newAssembly);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return newAssembly;
        }

        #endregion
    }
}
