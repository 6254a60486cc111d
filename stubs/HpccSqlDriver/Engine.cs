// Stand-in for the provider engine that the HPCC SQL driver's operations (303) run in, served by no
// registry: the request context (the operation's inputs, the connection's attributes, the rows it
// writes), rows of named multi-valued attributes, the engine's collections, an XML reader that turns
// each element at a path into a row (child elements' text under their lower-case paths joined by '_'),
// and a SOAP client that posts over HTTP. Only the members the driver's operations call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace HpccSqlDriver
{
    /// <summary>An operation the engine runs: its description and its work on the request.</summary>
    public interface ICommand
    {
        string GetInfo();
        void Execute(RequestContext context);
    }

    /// <summary>Receives each row the XML reader reads, through the request context's current node.</summary>
    public interface RowHandlerBase
    {
        void ReadRow(RequestContext context);
    }

    [Serializable]
    public class ServiceException : Exception
    {
        public ServiceException(string message) : base(message) { }
    }

    /// <summary>A row of named attributes, each holding one or more values.</summary>
    public class ResultRow
    {
        private readonly Dictionary<string, List<string>> attrs = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public IEnumerable<string> Names => attrs.Keys;
        public string SQL(string name) { return SQL(name, 0); }
        public string SQL(string name, int index)
        {
            return attrs.TryGetValue(name, out var values) && index < values.Count ? values[index] : null;
        }
        public int MultiCount(string name) { return attrs.TryGetValue(name, out var values) ? values.Count : 0; }
        public void SetAttr(string name, string value) { attrs[name] = new List<string> { value }; }
        public void AddValue(string name, string value)
        {
            if (!attrs.TryGetValue(name, out var values)) attrs[name] = values = new List<string>();
            values.Add(value);
        }
    }

    public class RowList : List<object>
    {
        public int size() { return Count; }
        public object get(int index) { return this[index]; }
    }

    public class RowSet<T> : List<T>
    {
        public int count() { return Count; }
        public T get(int index) { return this[index]; }
    }

    public class KeyedStore<K, V> : Dictionary<K, V>
    {
        public void put(K key, V value) { this[key] = value; }
        public V get(K key) { return TryGetValue(key, out var value) ? value : default(V); }
        public void remove(K key) { Remove(key); }
        public DictionaryEnumerator entries() { return new DictionaryEnumerator(Keys.Cast<object>().ToList()); }
    }

    /// <summary>Maps an absolute element path to the attribute name it is read under (not read by this stand-in).</summary>
    public class XPathMap : KeyedStore<string, object> { }

    public class DictionaryEnumerator
    {
        private readonly List<object> keys;
        private int position = -1;
        internal DictionaryEnumerator(List<object> keys) { this.keys = keys; }
        public bool moveNext() { return ++position < keys.Count; }
        public object key() { return keys[position]; }
    }

    /// <summary>The session of the language service: the nodes it keeps by name, such as the connection's.</summary>
    public class LanguageServiceSession
    {
        public KeyedStore<string, ResultRow> Nodes { get; } = new KeyedStore<string, ResultRow>();
        public ResultRow getParseModeFormNN(string name) { return Nodes.get(name) ?? new ResultRow(); }
    }

    /// <summary>One request: its inputs, the connection's attributes, shared values, and the rows it writes.</summary>
    public class RequestContext
    {
        private ResultRow output = new ResultRow();

        public ResultRow Input { get; } = new ResultRow();
        public ResultRow Connection { get; } = new ResultRow();
        public KeyedStore<string, object> Values { get; } = new KeyedStore<string, object>();
        public List<ResultRow> Rows { get; } = new List<ResultRow>();
        internal ResultRow Current { get; set; }

        public string SQL(string name) { return Input.SQL(name); }
        public object getValue(string name) { return Values.get(name); }
        public ResultRow GetConnection() { return Connection; }
        public ResultRow NewNode() { return new ResultRow(); }
        public ResultRow CreateNode() { return Current ?? (Current = new ResultRow()); }
        public void AddSysCell(string name, string value) { output.SetAttr(name, value); }
        public void NextRow() { Rows.Add(output); output = new ResultRow(); }
    }

    public static class StringUtil
    {
        public static bool ST_IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        public static string ST_Format(string format, string[] args) { return string.Format(format, args); }
        public static string Base64Encode(string value) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(value)); }
        public static void CopyAttributes(ResultRow from, ResultRow to, bool overwrite)
        {
            foreach (var name in from.Names)
                if (overwrite || to.MultiCount(name) == 0) to.SetAttr(name, from.SQL(name));
        }
    }

    /// <summary>Reads XML into rows: each element at the selected path.</summary>
    public class XmlResultReader
    {
        private readonly RequestContext context;
        private RowHandlerBase handler;
        private string selection;
        private string xml;

        public XmlResultReader(RequestContext context) { this.context = context; }
        public void SetRowHandler(RowHandlerBase handler) { this.handler = handler; }
        public void setSelectionXPath(XPathMap paths, string selection, bool repeat) { this.selection = selection; }
        public void setUseTemplates(bool useTemplates) { }
        public void setXMLDataXPath(string xml) { this.xml = xml; }

        public void Parse()
        {
            foreach (var row in SchemaFromDataStreamString())
            {
                context.Current = row;
                handler?.ReadRow(context);
            }
            context.Current = null;
        }

        public RowSet<ResultRow> SchemaFromDataStreamString()
        {
            var rows = new RowSet<ResultRow>();
            var root = XDocument.Parse(xml).Root;
            foreach (var e in Select(root, selection))
            {
                var row = new ResultRow();
                foreach (var d in e.Descendants().Where(d => !d.HasElements))
                {
                    var names = d.AncestorsAndSelf().TakeWhile(a => a != e).Reverse().Select(a => a.Name.LocalName.ToLowerInvariant());
                    row.AddValue(string.Join("_", names), d.Value);
                }
                rows.Add(row);
            }
            return rows;
        }

        private static IEnumerable<XElement> Select(XElement root, string path)
        {
            var steps = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (steps.Length == 0) return new[] { root };
            if (root.Name.LocalName != steps[0]) return Enumerable.Empty<XElement>();
            IEnumerable<XElement> found = new[] { root };
            foreach (var step in steps.Skip(1))
                found = found.Elements().Where(x => x.Name.LocalName == step);
            return found;
        }
    }

    /// <summary>Posts a SOAP message over HTTP to the endpoint in the node's unnamed attribute.</summary>
    public class HttpSoapClient
    {
        private readonly HttpWebRequest request;
        private WebResponse response;
        private string responseText;

        public HttpSoapClient(ResultRow info)
        {
            request = (HttpWebRequest)WebRequest.Create(info.SQL(""));
            request.Method = "POST";
            var authorization = info.SQL("Authorization");
            if (!string.IsNullOrEmpty(authorization)) request.Headers["Authorization"] = authorization;
        }

        public void setContentType(string contentType) { request.ContentType = contentType; }
        public void setRequestHeader(string name, string value) { request.Headers[name] = value; }
        public void SetUserAndPassword(string authorization)
        {
            if (authorization != null && request.Headers["Authorization"] == null) request.Headers["Authorization"] = authorization;
        }
        public void SendData(string message)
        {
            var body = Encoding.UTF8.GetBytes(message);
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
        }
        public void Receive()
        {
            response = request.GetResponse();
            using (var reader = new StreamReader(response.GetResponseStream())) responseText = reader.ReadToEnd();
        }
        public void close() { response?.Close(); }
        public string GetResponseString() { return responseText; }
    }
}
