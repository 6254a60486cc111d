// Stand-in for the NetSuite operation engine that 279's operation helpers (MelmeTro/NetSuite*OperationHelper)
// run in, served by no registry: the command that carries an operation's inputs and receives its rows,
// the helpers' base (input checks, the passport header, the SOAP client it sets up), the SOAP client
// that posts the envelope to the account's web services URL, and the reader that turns each response
// element at a record path into a row (its leaf elements' text under their lower-case paths joined by
// '_'), with NetSuite's status details thrown or pushed as error rows. Only the members the helpers call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace MelmeTro
{
    /// <summary>An operation the engine lists by its metadata and runs on a command.</summary>
    public interface IOperationHelper
    {
        string GetOperationMetaData();
        void Execute(NetSuiteCommand command);
    }

    /// <summary>An operation's inputs (by case-insensitive name, possibly several values) and the rows it writes.</summary>
    public class NetSuiteCommand
    {
        public Dictionary<string, List<string>> Inputs { get; } = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public List<Dictionary<string, string>> Rows { get; } = new List<Dictionary<string, string>>();

        public void SetInputParam(string name, params string[] values) => Inputs[name] = values.ToList();

        public string GetInputParam(string name) => Inputs.TryGetValue(name, out var values) && values.Count > 0 ? values[0] : null;
    }

    public static class NetSuiteDataHandler
    {
        public static Exception BuildCommonException(string operation, string message) => new RSBException(operation, operation + ": " + message);
    }

    public static class NetSuiteStringExtensions
    {
        public static bool isNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool toBoolean(this string value, bool fallback) => bool.TryParse(value?.Trim(), out var result) ? result : fallback;

        public static string toUpper(this string value) => value?.ToUpperInvariant();
    }

    public class NetSuiteXmlReqBuilder
    {
        private readonly StringBuilder text = new StringBuilder();

        public void Append(string part) => text.Append(part);

        public override string ToString() => text.ToString();
    }

    /// <summary>Where the SOAP client writes the header part: the envelope's header, or nothing until the passport is in.</summary>
    public enum HeaderValueType { Default, Passport }

    public abstract class NetSuiteOpHelper
    {
        public const string COMMON_ERROR_OUTPUT = "<output name='error_code' desc='The code of an error NetSuite returned.'/><output name='error_message' desc='The message of an error NetSuite returned.'/>";

        public NetSuiteCommand Command { get; set; }

        public NetSuiteSoapLogger Logger { get; private set; }

        /// <summary>Requires the input and keeps only its value at the index (the first when none is given).</summary>
        public void ValidateAndFlatten(string name, int index = 0)
        {
            if (!Command.Inputs.TryGetValue(name, out var values) || values.Count <= index || string.IsNullOrEmpty(values[index]))
                throw NetSuiteDataHandler.BuildCommonException(name, "The input " + name + " is required.");
            Command.SetInputParam(name, values[index]);
        }

        public void InitializeLogger() => Logger = new NetSuiteSoapLogger(Command);

        public HeaderValueType GetDefaultValueAuthType() => HeaderValueType.Default;

        public HeaderValueType GetPassportValueAuthType() => HeaderValueType.Passport;

        public string GetPassportString(NetSuiteCommand command)
        {
            string Element(string name, string input) => "<" + name + ">" + SecurityElement.Escape(command.GetInputParam(input) ?? "") + "</" + name + ">";
            return "<passport xmlns=\"urn:core_" + command.GetInputParam("version") + ".platform.webservices.netsuite.com\">"
                + Element("email", "user") + Element("password", "password") + Element("account", "accountid")
                + "<role internalId=\"" + SecurityElement.Escape(command.GetInputParam("roleid") ?? "") + "\"/></passport>"
                + "<applicationInfo xmlns=\"urn:messages_" + command.GetInputParam("version") + ".platform.webservices.netsuite.com\">" + Element("applicationId", "applicationid") + "</applicationInfo>";
        }
    }

    /// <summary>Builds the SOAP envelope, posts it to the web services URL and logs the exchange to the logfile input.</summary>
    public class NetSuiteSoapLogger
    {
        private readonly NetSuiteCommand command;
        private readonly StringBuilder body = new StringBuilder();
        private HeaderValueType headerType;
        private string action, namespaceUri, header = "";

        public NetSuiteSoapLogger(NetSuiteCommand command) { this.command = command; }

        public void SetHeaderValueType(HeaderValueType type) => headerType = type;

        public void SetSoapAction(string soapAction) => action = soapAction;

        public void SetNamespaceUri(string uri) => namespaceUri = uri;

        public string GetSoapNamespaceDefinition()
        {
            string Flag(string name, string input, bool fallback) => "<" + name + ">" + command.GetInputParam(input).toBoolean(fallback).ToString().ToLowerInvariant() + "</" + name + ">";
            return "<preferences xmlns=\"" + namespaceUri + "\">" + Flag("warningAsError", "warningAsError", false)
                + Flag("disableMandatoryCustomFieldValidation", "disableMandatoryCustomFieldValidation", false)
                + Flag("ignoreReadOnlyFields", "ignoreReadOnlyFields", true) + "</preferences>";
        }

        public void SetSoapRequestBody(string headerPart) => header = headerPart;

        public void AddSoapAction(string bodyPart) => body.Append(bodyPart);

        public string ReceiveSoapResponse()
        {
            string envelope = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:platformMsgs=\"" + namespaceUri + "\">"
                + "<soapenv:Header>" + (headerType == HeaderValueType.Passport ? header : "") + "</soapenv:Header>"
                + "<soapenv:Body>\r\n" + body + "</soapenv:Body></soapenv:Envelope>";
            var request = (HttpWebRequest)WebRequest.Create(command.GetInputParam("webservicesurl").TrimEnd('/') + "/services/NetSuitePort_" + command.GetInputParam("version"));
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = action;
            int seconds = int.TryParse(command.GetInputParam("timeout"), out var t) ? t : 60;
            request.Timeout = seconds > 0 ? seconds * 1000 : System.Threading.Timeout.Infinite;
            byte[] data = Encoding.UTF8.GetBytes(envelope);
            using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            string response;
            try { using (var r = request.GetResponse()) response = new StreamReader(r.GetResponseStream()).ReadToEnd(); }
            catch (WebException e) when (e.Response != null) { using (e.Response) response = new StreamReader(e.Response.GetResponseStream()).ReadToEnd(); }
            string log = command.GetInputParam("logfile");
            if (!string.IsNullOrEmpty(log)) File.AppendAllText(log, envelope + Environment.NewLine + response + Environment.NewLine);
            return response;
        }
    }

    /// <summary>Reads a SOAP response into the command's rows.</summary>
    public class NetSuiteStreamReader
    {
        private readonly NetSuiteCommand command;
        private bool pushErrors;
        private HashSet<string> errorPaths = new HashSet<string>(), statusPaths = new HashSet<string>();

        public NetSuiteStreamReader(NetSuiteCommand command) { this.command = command; }

        public void PushErrors(bool push) => pushErrors = push;

        public void SetErrorPaths(HashSet<string> paths) => errorPaths = paths;

        public void SetStatusPaths(HashSet<string> paths) => statusPaths = paths;

        public void Load(string response, HashSet<string> recordPaths) => Read(XDocument.Parse(response).Root, "", recordPaths);

        private static string PathOf(string parent, XElement e) => parent + "/" + e.Name.LocalName.ToLowerInvariant();

        private void Read(XElement element, string parent, HashSet<string> recordPaths)
        {
            string path = PathOf(parent, element);
            var fault = element.Name.LocalName == "Fault" ? element : null;
            if (fault != null) Error((string)fault.Element("faultcode"), (string)fault.Element("faultstring"));
            if (statusPaths.Contains(path) && string.Equals((string)element.Elements().FirstOrDefault(c => c.Name.LocalName == "type"), "ERROR", StringComparison.OrdinalIgnoreCase))
                Error(Child(element, "code"), Child(element, "message"));
            if (errorPaths.Contains(path) && !recordPaths.Contains(path))
                ReportFailedStatus(element);
            if (recordPaths.Contains(path))
            {
                if (errorPaths.Contains(path) && ReportFailedStatus(element)) return;
                var row = new Dictionary<string, string>();
                foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration)) row[attribute.Name.LocalName.ToLowerInvariant()] = attribute.Value;
                AddLeaves(element, "", row);
                command.Rows.Add(row);
                return;
            }
            foreach (var child in element.Elements()) Read(child, path, recordPaths);
        }

        private static string Child(XElement e, string name) => (string)e.Elements().FirstOrDefault(c => c.Name.LocalName == name);

        /// <summary>Reports the details of a status whose isSuccess is false; true when there was one.</summary>
        private bool ReportFailedStatus(XElement element)
        {
            var status = element.Elements().FirstOrDefault(c => c.Name.LocalName == "status");
            if (status == null || !string.Equals((string)status.Attribute("isSuccess"), "false", StringComparison.OrdinalIgnoreCase)) return false;
            foreach (var detail in status.Elements().Where(c => c.Name.LocalName == "statusDetail")) Error(Child(detail, "code"), Child(detail, "message"));
            return true;
        }

        private void AddLeaves(XElement element, string prefix, Dictionary<string, string> row)
        {
            foreach (var child in element.Elements())
            {
                string name = prefix + child.Name.LocalName.ToLowerInvariant();
                foreach (var attribute in child.Attributes().Where(a => !a.IsNamespaceDeclaration)) row[name + "_" + attribute.Name.LocalName.ToLowerInvariant()] = attribute.Value;
                if (child.HasElements) AddLeaves(child, name + "_", row);
                else row[name] = child.Value;
            }
        }

        private void Error(string code, string message)
        {
            if (!pushErrors) throw new RSBException(code, message);
            command.Rows.Add(new Dictionary<string, string> { ["error_code"] = code, ["error_message"] = message });
        }
    }
}
