/*
 * Turns a SOAP service's WSDL into a callable client at run time and invokes its methods by
 * reflection. The WSDL is read from the service URI with "?wsdl" appended, imported into a CodeDom
 * client proxy and compiled into an assembly. SerializableMethod records a method's type, name,
 * signature and parameter names as plain strings, so a selection can be stored and later matched
 * by signature against a newly compiled assembly. InvokeMethod maps workflow inputs to the
 * method's parameters by name, converts each to the parameter's type and calls the method on a new
 * proxy instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using jaltaRen.Framework.Common.Logging;

using System.Web.Services;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class WebServiceSOAP
    {
        /// <summary>
        /// The location of the Web Service to Oxecute
        /// </summary>
        private string m_WebServiceUri;
        public string WebServiceUri
        {
            get { return this.m_WebServiceUri; }
            set { m_WebServiceUri = value; }
        }
        /// <summary>
        /// The Exposed methods of this web service
        /// </summary>
        private SerializableMethod[] m_WebMethods;
        public SerializableMethod[] WebMethods
        {
            get { return this.m_WebMethods; }
            set { this.m_WebMethods = value; }
        }
        /// <summary>
        /// Leaves both fields unset, so WebMethods stays null until assigned.
        /// </summary>
        public WebServiceSOAP() 
        { 
        }
        /// <summary>
        /// Fetches and compiles the WSDL immediately, so construction needs the service to answer
        /// and the C# compiler to run; any failure surfaces as an exception from here.
        /// </summary>
        public WebServiceSOAP(Uri webServiceUri) 
        {
            this.m_WebServiceUri = webServiceUri.AbsoluteUri;
            this.m_WebMethods = SerializableMethod.GetSerializableMethods(this.BuildAssemblyFromWSDL(webServiceUri));
        }

        public object InvokeMethod(SerializableMethod method, Dictionary<ExecutionInputParameter, object> inParams, Token token)
        {
            // The assembly is rebuilt from the stored URI on every call, and the target method is
            // found by comparing signature strings.
            var methodInfo = method.GetMethod(this.BuildAssemblyFromWSDL(new Uri(this.m_WebServiceUri)));

            var typedParams = new List<object>();

            try
            {
                methodInfo.GetParameters().ToList<ParameterInfo>().ForEach(mparam =>
                    {
                        // Single throws unless exactly one input key has a Parameter equal to the
                        // method parameter's name; extra inputs are ignored. Values are added in
                        // the method's parameter order, which is the order Invoke expects.
                        var ip = inParams.Keys.Single(k => k.Parameter == mparam.Name);
                        typedParams.Add(TryGet_InputParameterValue(mparam.ParameterType, inParams[ip], token));
                    });
                // The method runs on a new instance of the type it was obtained from, i.e. a fresh
                // proxy object for each call.
                var returnObject = methodInfo.Invoke(Activator.CreateInstance(methodInfo.ReflectedType), typedParams.ToArray());
                // Return Object
                return returnObject;
            }
            catch (Exception ex)
            {
                // Throw
                throw ex;
            }
        }
        /// <summary>
        /// Converts by parsing the value's text, so the current culture decides formats such as the
        /// decimal separator; e.g. "42" for an int parameter becomes 42. Only the listed scalar
        /// types and string are handled, so any other parameter type, such as bool or a complex
        /// proxy type, throws InvalidDataException.
        /// </summary>
        private static object TryGet_InputParameterValue(Type type, object arg, Token token)
        {
            if (type == typeof(short))
                return short.Parse(arg.ToString());
            else if (type == typeof(int))
                return int.Parse(arg.ToString());
            else if (type == typeof(long))
                return long.Parse(arg.ToString());
            else if (type == typeof(float))
                return float.Parse(arg.ToString());
            else if (type == typeof(double))
                return double.Parse(arg.ToString());
            else if (type == typeof(decimal))
                return decimal.Parse(arg.ToString());
            else if (type == typeof(string))
                return arg.ToString();
            else if (type == typeof(DateTime))
                return DateTime.Parse(arg.ToString());
            else if (type == typeof(TimeSpan))
                return TimeSpan.Parse(arg.ToString());
            else
                throw new System.IO.InvalidDataException(String.Format("Unable to match Type=[{0}] to known .NET Type -> unable to Cast value [{1}]", type.FullName, arg != null ? arg.ToString() : "NULL"));
        }

        #region Helper Methods
        private ServiceDescriptionImporter BuildServiceDescriptionImporter(System.Xml.XmlTextReader xmlreader)
        {
            //We can read WSDL for either Services or Service Description
            if (!ServiceDescription.CanRead(xmlreader)) 
                throw new Exception("Invalid Web Service Description");

            //Deserialize WSDL into .NET Object Model for a Service Description
            ServiceDescription sd = ServiceDescription.Read(xmlreader);

            //Import Service Description into a CodeDom Object Model
            ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
            // "Soap" selects the SOAP binding, Client style generates a callable client class, and
            // GenerateProperties emits data members as properties, which the reply flattening in
            // ExecuteProcessWebService reads by reflection.
            sdi.ProtocolName = "Soap";
            sdi.AddServiceDescription(sd, null, null);

            //Generate Client-Side Proxy Class
            sdi.Style = ServiceDescriptionImportStyle.Client;
            sdi.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;

            return sdi;
        }
        private Assembly CompileAssembly(ServiceDescriptionImporter descriptionImporter)
        {
            //Create CodeCompileUnit and add Namespace
            CodeNamespace codeNamespace = new CodeNamespace();

            CodeCompileUnit codeUnit = new CodeCompileUnit();
            codeUnit.Namespaces.Add(codeNamespace);

            // Import WSDL into CodeCompileUnit and Output the Language
            ServiceDescriptionImportWarnings importWarnings = descriptionImporter.Import(codeNamespace, codeUnit);
            // Any import warning, not only an error, rejects the WSDL.
            if (importWarnings == 0)
            {
                //Create Output for C# Code
                CodeDomProvider csharpProvider = CodeDomProvider.CreateProvider("CSharp");
                // The generated proxy code is compiled against these two framework assemblies.
                String[] referencedAssemblies = { "System.Web.Services.dll", "System.Xml.dll" };
                CompilerParameters compilerParameters = new CompilerParameters(referencedAssemblies);
                CompilerResults results = csharpProvider.CompileAssemblyFromDom(compilerParameters, codeUnit);
                //Check for Errors
                foreach (CompilerError oops in results.Errors)
                    throw new Exception("Compilation Error Creating Assembly");
                return results.CompiledAssembly;
            }
            else
                throw new Exception("Invalid WSDL");
        }
        /// <summary>
        /// Takes the WSDL from the url and compiles it into an Assembly
        /// </summary>
        /// <param name="webServiceUri"></param>
        /// <returns></returns>
        private Assembly BuildAssemblyFromWSDL(Uri webServiceUri)
        {
            if (string.IsNullOrEmpty(webServiceUri.ToString()))
                throw new Exception("Web Service Not Found");

            // Read WSDL File describing a Service.
            ServiceDescriptionImporter sdi;
            // The WSDL is requested by appending "?wsdl", so the URI is expected to name the
            // endpoint without a query of its own, e.g. "/Calc.asmx" is read from
            // "/Calc.asmx?wsdl". DTDs are prohibited, so a WSDL containing one fails with
            // XmlException; the reader is disposed once the importer holds the parsed description.
            using (XmlTextReader xmlreader = new XmlTextReader(webServiceUri.ToString() + "?wsdl"))
            {
            xmlreader.DtdProcessing = DtdProcessing.Prohibit;

            // Build Service Description
            sdi = BuildServiceDescriptionImporter(xmlreader);
            }

            // Compile Assembly from Importer
            return CompileAssembly(sdi);
        }
        #endregion

        public List<KeyValuePair<string, SerializableMethod>> GetAvailableWebMethods()
        {
            var methods = new List<KeyValuePair<string, SerializableMethod>>();
            foreach (SerializableMethod method in this.m_WebMethods)
            {
                // Pairs a display label with each method, e.g. "[Calculator] Int32 Add(Int32
                // a,Int32 b)".
                methods.Add(new KeyValuePair<string, SerializableMethod>("[" + method.ParentType +"] " + method.Signature, method));
            }
            return methods;
        }
    }

    [Serializable()]
    public class SerializableMethod
    {
        private string m_Type_Persisted;
        /// <summary>
        /// Accesses the parent type
        /// </summary>
        public string ParentType
        {
            get { return this.m_Type_Persisted; }
            set { this.m_Type_Persisted = value; }
        }
        private string m_TypeFull_Persisted;
        public string ParentTypeFull
        {
            get { return this.m_TypeFull_Persisted; }
            set { this.m_TypeFull_Persisted = value; }
        }
        /// <summary>
        /// Accesses the serialized name of the method
        /// </summary>
        private string m_Name_Persisted;
        public string Name
        {
            get { return this.m_Name_Persisted; }
            set { this.m_Name_Persisted = value; }
        }
        /// <summary>
        /// Accesses the serialized signature of the method
        /// </summary>
        private string m_Signature_Persisted;
        public string Signature
        {
            get { return this.m_Signature_Persisted; }
            set { this.m_Signature_Persisted = value; }
        }
        /// <summary>
        /// Accesses an array of the method parameter names
        /// </summary>
        private string[] m_Parameters_Persisted;
        public string[] Parameters
        {
            get { return this.m_Parameters_Persisted; }
            set { this.m_Parameters_Persisted = value; }
        }
        /// <summary>
        /// For serialization
        /// </summary>
        public SerializableMethod() 
        { 
        }
        /// <summary>
        /// Creates a serializable method from a generic method
        /// </summary>
        /// <param name="method"></param>
        public SerializableMethod(MethodInfo method)
        {
            this.m_Name_Persisted = method.Name;
            // ParentType keeps the short type name and ParentTypeFull the namespace-qualified one.
            this.m_Type_Persisted = method.ReflectedType.Name;
            this.m_TypeFull_Persisted = method.ReflectedType.FullName;
            this.m_Signature_Persisted = SerializableMethod.GetSignature(method);
            var param = new List<string>();
            // Names are kept in position order; AutoGenerateInputParameters in
            // ExecuteProcessWebService turns them into input parameters in that order.
            method.GetParameters().OrderBy(n => n.Position).ToList<ParameterInfo>().ForEach(n => { param.Add(n.Name); });
            this.m_Parameters_Persisted = param.ToArray();
        }
        /// <summary>
        /// Retrieves signature for the method info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string GetSignature(MethodInfo info)
        {
            // Uses short type names and commas without spaces, e.g. "Int32 Add(Int32 a,Int32 b)",
            // so two methods differing only in a parameter type's namespace produce the same text.
            var parameters = info.GetParameters().Select(p => String.Format("{0} {1}", p.ParameterType.Name, p.Name)).ToArray();
            return string.Format("{0} {1}({2})", info.ReturnType.Name, info.Name, string.Join(",", parameters));
        }
        /// <summary>
        /// Retrieves a reference to the method from its persisted values
        /// </summary>
        /// <returns></returns>
        public MethodInfo GetMethod(Assembly from)
        {
            var types = from.GetExportedTypes();
            // Looks for the exported type whose FullName equals ParentType, then for the single
            // method whose GetSignature text equals Signature; SingleOrDefault throws if more than
            // one type or method matches.
            var member = types.DefaultIfEmpty()
                .SingleOrDefault(t => t.FullName == this.ParentType).GetMethods()
                .DefaultIfEmpty()
                .SingleOrDefault(m => SerializableMethod.GetSignature(m) == this.Signature);
            return member;
        }
        /// <summary>
        /// Retrieves serialized representation of the type and its methods
        /// </summary>
        /// <param name="from"></param>
        /// <returns></returns>
        public static SerializableMethod[] GetSerializableMethods(Assembly from)
        {
            var methods = new List<SerializableMethod>();
            foreach (var type in from.GetExportedTypes())
            {
                // DeclaredOnly drops inherited members, so only public instance methods declared
                // on each exported type of the compiled proxy are listed.
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    methods.Add(new SerializableMethod(method));
                }
            }
            return methods.ToArray();
        }
    }
}
