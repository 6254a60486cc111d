/*
 * Issues Facebook Graph API requests and turns their JSON responses into rows. JsonStreamBase and
 * PermissionReaderBase attach themselves as the response sink of an HttpSession, and track the
 * current element path through the OnFlag, OnBinary and OnText callbacks. Errors found during
 * those callbacks are stored in a field and thrown only after the request ends. GetActionBase
 * builds search, id, user or default URLs and then hands off to JsonStreamBase.Execute.
 * PostActionBase sends POST or DELETE requests and can read the reply's top-level fields back as
 * one row, while DeleteObjectAction and UnlikeAction issue single DELETE calls that expect the
 * literal reply "true".
 */
namespace FacebookConnector
{
    internal static class TokenMasking
    {
        /// <summary>
        /// Every access_token value, up to the next '&amp;', is replaced, so
        /// "a?access_token=abc&amp;x=1" is logged as "a?access_token=***&amp;x=1". A null url is
        /// returned as it is.
        /// </summary>
        public static string HideAccessToken(string url)
        {
            if (url == null)
            {
                return url;
            }
            return System.Text.RegularExpressions.Regex.Replace(url, "access_token=[^&]*", "access_token=***");
        }
    }

    /// <summary>
    /// Streams a Graph response into rows. Each element path is tracked in path, and nested arrays
    /// under specific elements are collected into a JsonNode tree and rendered as one XML or JSON
    /// value. Call Unquote, ToUnixTimestamp and SetResultShape before Execute, because the
    /// callbacks read that state during the request.
    /// </summary>
    internal abstract class JsonStreamBase : FacebookRequestBase, IResponseSink
    {
        /// <summary>
        /// This sets the data path whose children become columns; it may hold "/[n]" placeholders,
        /// which GetResolvedDataPath swaps for the live path segment.
        /// </summary>
        public void Unquote(string dataPath)
        {
            this.dataPath = dataPath;
        }

        /// <summary>
        /// Despite its name, this stores the row element name, which OnFlag uses to spot row
        /// boundaries.
        /// </summary>
        public void ToUnixTimestamp(string rowName)
        {
            this.rowName = rowName;
        }

        /// <summary>
        /// A shape of 0 renders collected nodes as XML and 1 renders them as a JSON array; any
        /// other shape leaves the collected value empty.
        /// </summary>
        public void SetResultShape(int shape)
        {
            resultShape = shape;
        }

        public void Execute(IOperationContext context, string url)
        {
            // Context must be set before the request, because the callbacks write values through
            // it.
            Context = context;
            HttpSession http = base.BuildHttpClient(Context);
            WriteLogLine("Requesting url: [" + TokenMasking.HideAccessToken(url) + "]", Context.Jd("logfile"));
            http.Cf(this);
            http.CQ(false);
            for (int i = 0; i < context.Jk(CommonInfoXml.Jd); i++)
            {
                http.uG(context.Ju(CommonInfoXml.Jd, i));
            }
            // The finally block disposes the session on every path, including when the catch
            // rethrows.
            try
            {
                try
                {
                    // startDepth is taken from the data path and used by OnFlag as the nesting
                    // level at which collecting may begin.
                    startDepth = ConnectorHelpers.EO(dataPath, "/").Length;
                    http.uG("AllowHTTPCompression=True");
                    http.uX(url);
                    int verbosity = 0;
                    if (!ConnectorHelpers.HM(Context.Jd("verbosity")))
                    {
                        verbosity = ConnectorHelpers.Ez(Context.Jd("verbosity"));
                    }
                    if (verbosity > 2)
                    {
                        WriteLogBytes("Response data:", http.ba(), Context.Jd("logfile"));
                    }
                }
                catch (System.Exception ex)
                {
                    // When the failed request returned a body, that body is passed to
                    // ThrowApiError; otherwise the exception is logged and wrapped in an
                    // ApiException.
                    WriteLogBytes("Response data:", http.ba(), Context.Jd("logfile"));
                    if (http.ba().Length > 0)
                    {
                        ThrowApiError(ConnectorHelpers.Ip(http.ba()), ConnectorHelpers.IJ(ex));
                    }
                    else
                    {
                        LogEntry("Error", ConnectorHelpers.IJ(ex), Context.Jd("logfile"));
                        throw new ApiException(ex);
                    }
                }
            }
            finally
            {
                http.Dispose();
            }
            // An error stored by a callback, such as a /json/error/message value, is thrown only
            // now that the session is disposed.
            if (error != null)
            {
                throw error;
            }
            // The last row has no following element to flush it, so it is flushed here.
            if (hasRow)
            {
                Context.EM();
            }
            // A non-empty path means that the OnFlag and OnText calls did not balance.
            if (path.Ey() > 0)
            {
                throw new ApiException("Invalid response.");
            }
        }

        /// <summary>
        /// Ends an element: the element's segment is cut from path, a completed collection is
        /// serialized, and level and the node depth are stepped back.
        /// </summary>
        public void OnText(string name)
        {
            if (!name.Equals(""))
            {
                // For path "/json/data/id" and name "id", 13 - (2 + 1) = 10, which is the length
                // of "/json/data".
                int length = path.Ey() - (name.Length + 1);
                path.EG(length);
            }
            // The collection ends when the element that started it closes at or above the level
            // where collecting began.
            if (collecting && level <= collectLevel && name.Equals(currentElement))
            {
                PopNode(outputName);
                collecting = false;
                try
                {
                    string value = "";
                    if (resultShape == 0)
                    {
                        value = ToXml(nodes, "  ");
                        string[] parts = new string[7];
                        parts[0] = "<";
                        parts[1] = outputName;
                        parts[2] = ">\r\n";
                        parts[3] = value;
                        parts[4] = "</";
                        parts[5] = outputName;
                        parts[6] = ">";
                        value = string.Concat(parts);
                    }
                    else if (resultShape == 1)
                    {
                        value = ToJson(nodes, "  ");
                        value = "[\r\n" + value + "]";
                    }
                    Context.Js(outputName, value);
                    // depth and nodes are reset so the next collected element starts a fresh tree.
                    depth = 0;
                    nodes.Clear();
                }
                catch (System.Exception)
                {
                    error = new JsonError("json", "Unable to process JSON response, conversion from byte to string failed.");
                }
                currentElement = "";
                collectLevel = 0;
                hasRow = true;
            }
            // level is decremented after the check above, so collectLevel is compared with the
            // level of the closing element itself.
            level--;
            // Unnamed elements were pushed as "Row", so they are popped the same way.
            if (collecting && name.Equals(""))
            {
                PopNode("Row");
            }
            else if (collecting)
            {
                PopNode(name);
            }
        }

        /// <summary>
        /// Starts an element. It may flush the pending row, pushes the name onto path, and either
        /// adds a node to the collection or records the element as the current column.
        /// </summary>
        public void OnFlag(string name)
        {
            // A row flushes when a row is pending and either path equals dataPath while the name
            // is rowName, or dataPath holds "/[" and the path length equals its index. With
            // "/json/[1]" that index is 5, so every new child of "/json" flushes the previous
            // object.
            bool skipRow = (!StringUtil.EC(path, 0).Equals(dataPath) || !name.Equals(rowName)) && (dataPath.IndexOf("/[") <= -1 || path.Ey() != dataPath.IndexOf("/[")) || !hasRow;
            if (!skipRow)
            {
                try
                {
                    Context.EM();
                }
                catch (JsonError ex)
                {
                    error = ex;
                }
                // hasRow is cleared even when EM threw, so the same row is not flushed twice.
                hasRow = false;
            }
            if (!name.Equals(""))
            {
                path.EC("/" + name);
            }
            level++;
            // Collecting starts only past startDepth, and only for unnamed array items or when the
            // current element is story_tags, message_tags, with_tags, category_list or hours.
            bool skipCollect = level < startDepth + 1 || !name.Equals("") && !currentElement.Equals("story_tags") && !currentElement.Equals("message_tags") && !currentElement.Equals("with_tags") && !currentElement.Equals("category_list") && !currentElement.Equals("hours");
            if (!skipCollect)
            {
                collectLevel = level;
                collecting = true;
            }
            if (collecting && name.Equals(""))
            {
                PushNode("Row");
            }
            else if (collecting)
            {
                PushNode(name);
            }
            else
            {
                // When not collecting, this element becomes the candidate column; its name is what
                // OnText matches to close a collection.
                currentElement = name;
                outputName = GetElementName();
            }
        }

        /// <summary>
        /// Handles a value token. Paging links and error messages are recognized by exact path, and
        /// other values under the resolved data path become columns or leaf values in the
        /// collection.
        /// </summary>
        public void OnBinary(byte[] data)
        {
            try
            {
                string resolved = GetResolvedDataPath();
                // Both "/json/paging/next" and "/json/data/paging/next" feed the same 'nextpage'
                // value.
                if (StringUtil.EC(path, 0).Equals("/json/paging/next"))
                {
                    Context.Js("nextpage", ConnectorHelpers.Hs(base.Unquote(ConnectorHelpers.HM(data, ConnectorHelpers.E))));
                }
                else if (StringUtil.EC(path, 0).Equals("/json/data/paging/next"))
                {
                    Context.Js("nextpage", ConnectorHelpers.Hs(base.Unquote(ConnectorHelpers.HM(data, ConnectorHelpers.E))));
                }
                else if (StringUtil.EC(path, 0).Equals("/json/error/message"))
                {
                    string message = ConnectorHelpers.HM(data, ConnectorHelpers.E);
                    // The message is only stored here and is thrown by Execute after the request
                    // completes.
                    error = new JsonError("json", message);
                }
                else if (path.Ek(resolved) != -1 && path.Ey() > resolved.Length)
                {
                    string name = GetElementName();
                    string value = ConnectorHelpers.HM(data, ConnectorHelpers.E);
                    if (!collecting)
                    {
                        // With idPrefix "123" and value "456", the id column becomes "123_456".
                        if (name.Equals("id") && hasIdPrefix && !idPrefix.Equals(""))
                        {
                            Context.Js(name, idPrefix + "_" + ConnectorHelpers.Hs(base.Unquote(value)));
                        }
                        else
                        {
                            Context.Js(name, ConnectorHelpers.Hs(base.Unquote(value)));
                        }
                        hasRow = true;
                    }
                    else
                    {
                        // This is the same walk that PushNode uses, so the value lands on the node
                        // pushed most recently at the current depth.
                        JsonNode node = (JsonNode)nodes.Ew();
                        if (depth != 0)
                        {
                            for (int i = 0; i < depth - 1; i++)
                            {
                                node = (JsonNode)node.Children.Ew();
                            }
                        }
                        node.Value = value;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure here is stored rather than thrown, because throwing inside the sink
                // callback would surface from the session call.
                error = new JsonError("json", "Unable to process JSON response, conversion from byte to string failed.");
            }
        }

        /// <summary>
        /// Joins the path segments below the resolved data path with '_', so "/json/data/from/name"
        /// under "/json/data" gives "from_name".
        /// </summary>
        private string GetElementName()
        {
            string name = "";
            string resolved = GetResolvedDataPath();
            if (path.Ey() > resolved.Length)
            {
                name = StringUtil.EC(path, resolved.Length + 1);
                if (name.IndexOf('/') != -1)
                {
                    string[] parts = StringUtil.Eb(name, "/");
                    name = parts[0];
                    for (int i = 1; i < parts.Length; i++)
                    {
                        name = name + "_" + parts[i];
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Each "/[n]" placeholder is replaced with the real segment at that position. For dataPath
        /// "/json/[1]" and path "/json/12345/name", start is 5 and end is 9, the segment is
        /// "12345", and the result is "/json/12345".
        /// </summary>
        private string GetResolvedDataPath()
        {
            string resolved = dataPath;
            while (path.Ey() > resolved.Length && resolved.IndexOf("[") > 0)
            {
                int start = resolved.IndexOf("/[");
                int end = resolved.IndexOf("]") + 1;
                string segment = StringUtil.EC(path, start + 1);
                if (segment.IndexOf("/") > -1)
                {
                    segment = StringUtil.R(segment, 0, segment.IndexOf("/"));
                }
                string rest = "";
                if (resolved.Length > end)
                {
                    rest = StringUtil.R(resolved, end, resolved.Length);
                }
                resolved = StringUtil.R(resolved, 0, start) + "/" + segment + rest;
            }
            return resolved;
        }

        /// <summary>
        /// At depth 0 a new top-level node is added. Deeper, the code descends through the last
        /// child depth-1 times and appends a child there. depth then counts how deep the next push
        /// goes.
        /// </summary>
        private void PushNode(string name)
        {
            if (depth == 0)
            {
                nodes.Add(new JsonNode(name));
            }
            else
            {
                JsonNode node = (JsonNode)nodes.Ew();
                for (int i = 0; i < depth - 1; i++)
                {
                    node = (JsonNode)node.Children.Ew();
                }
                node.Children.Add(new JsonNode(name));
            }
            depth++;
        }

        /// <summary>
        /// Only depth moves, so popped nodes stay in the tree for serialization; name is not used.
        /// </summary>
        private void PopNode(string name)
        {
            depth--;
        }

        /// <summary>
        /// Renders nodes as loose JSON text: names other than "Row" become "name: " prefixes and
        /// leaf values are appended as they were received. Nodes whose first child is "Row" are
        /// rendered with brackets instead of braces.
        /// </summary>
        private string ToJson(ItemList items, string indent)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < items.Ed(); i++)
            {
                JsonNode node = (JsonNode)items.EG(i);
                char open = '{';
                char close = '}';
                if (!node.Name.Equals("Row"))
                {
                    builder.Append(indent + node.Name + ": ");
                }
                // Renders as an array when there is at least one child and the first is
                // "Row".
                if (node.Children.Ed() > 0 && ((JsonNode)node.Children.EG(0)).Name.Equals("Row"))
                {
                    open = '[';
                    close = ']';
                }
                if (node.Value.Equals(""))
                {
                    string inner = ToJson(node.Children, indent + "  ");
                    // A named node with no rendered children becomes "[]", and an empty "Row"
                    // writes nothing.
                    if (ConnectorHelpers.HM(inner))
                    {
                        if (!node.Name.Equals("Row"))
                        {
                            builder.Append("[]");
                        }
                    }
                    else
                    {
                        // Only brace blocks get the indent before the opening character; brackets
                        // follow the "name: " prefix directly.
                        if (open == '{')
                        {
                            builder.Append(indent);
                        }
                        builder.Append(open + "\r\n" + inner + indent + close);
                    }
                }
                else
                {
                    builder.Append(node.Value);
                }
                // Commas go between siblings only, never after the last one.
                if (i + 1 < items.Ed())
                {
                    builder.Append(",");
                }
                if (builder.Length > 0)
                {
                    builder.Append("\r\n");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Renders nodes as indented XML elements. Leaf values go through Hs, Unquote and Hu, and
        /// branch nodes recurse with two more spaces of indent.
        /// </summary>
        private string ToXml(ItemList items, string indent)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < items.Ed(); i++)
            {
                JsonNode node = (JsonNode)items.EG(i);
                // Rendering of this list stops at the first "Row" node that has no children, so
                // any siblings after it are not written.
                if (!ConnectorHelpers.HM(node.Name) && node.Name.Equals("Row") && node.Children.Ed() == 0)
                {
                    break;
                }
                if (!ConnectorHelpers.HM(node.Name))
                {
                    builder.Append(indent + "<" + node.Name + ">");
                }
                if (!ConnectorHelpers.HM(node.Value))
                {
                    builder.Append(ConnectorHelpers.Hu(ConnectorHelpers.Hs(base.Unquote(node.Value))));
                }
                else
                {
                    string inner = ToXml(node.Children, indent + "  ");
                    if (!ConnectorHelpers.HM(inner))
                    {
                        builder.Append("\r\n" + inner + indent);
                    }
                }
                if (!ConnectorHelpers.HM(node.Name))
                {
                    builder.Append("</" + node.Name + ">\r\n");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// error holds the first callback failure for Execute to throw. nodes and depth hold the
        /// collection tree. path holds the current element path, and level counts open elements.
        /// </summary>
        private JsonError error = null;
        private ItemList nodes = new ItemList();
        private int depth = 0;
        private LineBuilder path = new LineBuilder();
        private string dataPath = "/json/data";
        private string rowName = "";
        private string currentElement = "";
        private string outputName = "";
        private int level = 0;
        private int startDepth = 0;
        private int collectLevel = 0;
        private int resultShape = 0;
        private bool hasRow = false;
        private bool collecting = false;
        /// <summary>
        /// Subclasses set these fields so that id values are written as idPrefix + "_" + id.
        /// </summary>
        protected internal string idPrefix = "";
        protected internal bool hasIdPrefix = false;
    }

    /// <summary>
    /// Tree node used while collecting: Value holds a leaf's raw text, and Children holds nested
    /// nodes, with "Row" for unnamed array items.
    /// </summary>
    internal sealed class JsonNode
    {
        public ItemList Children = new ItemList();
        public string Value = "";
        public string Name = "";

        public JsonNode(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Reads a permissions response in which each value under dataPath becomes its own row, pairing
    /// the element name under 'permissionname' with the value under 'isenabled'.
    /// </summary>
    internal abstract class PermissionReaderBase : FacebookRequestBase, IResponseSink
    {
        public void Unquote(string dataPath)
        {
            this.dataPath = dataPath;
        }

        public void Execute(IOperationContext context, string url)
        {
            Context = context;
            HttpSession http = BuildHttpClient(Context);
            WriteLogLine("Requesting url: [" + TokenMasking.HideAccessToken(url) + "]", Context.Jd("logfile"));
            http.Cf(this);
            http.CQ(false);
            for (int i = 0; i < context.Jk(CommonInfoXml.Jd); i++)
            {
                http.uG(context.Ju(CommonInfoXml.Jd, i));
            }
            try
            {
                try
                {
                    http.uG("AllowHTTPCompression=True");
                    http.uX(url);
                    WriteLogBytes("Response data", http.ba(), Context.Jd("logfile"));
                }
                catch (System.Exception ex)
                {
                    WriteLogBytes("Response data:", http.ba(), Context.Jd("logfile"));
                    if (http.ba().Length > 0)
                    {
                        ThrowApiError(ConnectorHelpers.Ip(http.ba()), ConnectorHelpers.IJ(ex));
                    }
                    else
                    {
                        LogEntry("Error", ConnectorHelpers.IJ(ex), Context.Jd("logfile"));
                        throw new ApiException(ex);
                    }
                }
            }
            finally
            {
                http.Dispose();
            }
            if (error != null)
            {
                throw error;
            }
            if (hasRow)
            {
                Context.EM();
            }
            if (path.Ey() > 0)
            {
                throw new ApiException("Invalid response.");
            }
        }

        public void OnText(string name)
        {
            if (!name.Equals(""))
            {
                int length = path.Ey() - (name.Length + 1);
                path.EG(length);
            }
        }

        public void OnFlag(string name)
        {
            // Any new element under dataPath flushes the pending pair, so each permission is
            // emitted separately.
            if (StringUtil.EC(path, 0).StartsWith(dataPath) && hasRow)
            {
                try
                {
                    Context.EM();
                }
                catch (JsonError ex)
                {
                    error = ex;
                }
                hasRow = false;
            }
            if (!name.Equals(""))
            {
                path.EC("/" + name);
            }
        }

        public void OnBinary(byte[] data)
        {
            try
            {
                if (StringUtil.EC(path, 0).Equals("/json/paging/next"))
                {
                    Context.Js("nextpage", ConnectorHelpers.Hs(base.Unquote(ConnectorHelpers.HM(data, ConnectorHelpers.E))));
                }
                else if (StringUtil.EC(path, 0).Equals("/json/error/message"))
                {
                    string message = ConnectorHelpers.HM(data, ConnectorHelpers.E);
                    error = new JsonError("json", message);
                }
                else if (path.Ek(dataPath) != -1 && path.Ey() > dataPath.Length)
                {
                    string name = GetElementName();
                    string value = ConnectorHelpers.HM(data, ConnectorHelpers.E);
                    Context.Js("permissionname", name);
                    Context.Js("isenabled", ConnectorHelpers.Hs(base.Unquote(value)));
                    hasRow = true;
                }
            }
            catch (System.Exception)
            {
                error = new JsonError("json", "Unable to process JSON response, conversion from byte to string failed.");
            }
        }

        /// <summary>
        /// Nested segments below dataPath are joined with '_', as in JsonStreamBase.
        /// </summary>
        private string GetElementName()
        {
            string name = "";
            if (path.Ey() > dataPath.Length)
            {
                name = StringUtil.EC(path, dataPath.Length + 1);
                if (name.IndexOf('/') != -1)
                {
                    string[] parts = StringUtil.Eb(name, "/");
                    name = parts[0];
                    for (int i = 1; i < parts.Length; i++)
                    {
                        name = name + "_" + parts[i];
                    }
                }
            }
            return name;
        }

        private JsonError error = null;
        private LineBuilder path = new LineBuilder();
        private string dataPath = "/json/data";
        private bool hasRow = false;
    }

    /// <summary>
    /// Sends POST or DELETE requests through GraphClient and can parse the JSON reply under
    /// rootPath into one row of name/value pairs.
    /// </summary>
    internal abstract class PostActionBase : FacebookRequestBase
    {
        public abstract string Describe();

        public void Unquote(string rootPath)
        {
            this.rootPath = rootPath;
        }

        /// <summary>
        /// accesstoken is required. Because the token is joined with '&amp;', url must already
        /// carry a '?' query part.
        /// </summary>
        public void SendRequest(IOperationContext context, string url, string method)
        {
            Context = context;
            GetRequiredInput("accesstoken", context);
            if (url.IndexOf("access_token=") < 0)
            {
                url = url + "&access_token=" + ConnectorHelpers.HV(context.Jd("accesstoken"));
            }
            GraphClient client = new GraphClient(context);
            HttpSession http = BuildHttpClient(context);
            try
            {
                try
                {
                    try
                    {
                        // A method other than "POST" or "DELETE" sends nothing, but the reply is
                        // still parsed and logged.
                        if (method.Equals("POST"))
                        {
                            WriteLogLine("Posting to url: [" + TokenMasking.HideAccessToken(url) + "]", context.Jd("logfile"));
                            client.EQ(url);
                        }
                        else if (method.Equals("DELETE"))
                        {
                            WriteLogLine("Deleting to url: [" + TokenMasking.HideAccessToken(url) + "]", context.Jd("logfile"));
                            client.ET(url);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogEntry("Response data:", client.HI(), context.Jd("logfile"));
                        if (!ConnectorHelpers.HM(client.HI()))
                        {
                            // When the failed call returned a body, that body goes to
                            // ThrowApiError; otherwise the exception is logged and wrapped.
                            ThrowApiError(client.HI(), ConnectorHelpers.IJ(ex));
                        }
                        else
                        {
                            LogEntry("Error", ConnectorHelpers.IJ(ex), Context.Jd("logfile"));
                            throw new ApiException(ex);
                        }
                    }
                    // The reply body is loaded into the HttpSession only so that ParseRows can
                    // walk it by path; subclasses clear shouldParseRows to skip this step.
                    if (shouldParseRows)
                    {
                        try
                        {
                            http.CQ(true);
                            http.uk(ConnectorHelpers.Ip(client.HM()));
                        }
                        catch (System.Exception ex)
                        {
                            throw new ApiException(ex);
                        }
                        ParseRows(http);
                    }
                    WriteLogBytes("Response data", client.HM(), context.Jd("logfile"));
                }
                catch (System.Exception ex)
                {
                    // Any failure from this point, including an ApiException from the inner catch,
                    // leaves this method as an ApiException.
                    throw new ApiException(ex);
                }
            }
            finally
            {
                http.Dispose();
            }
        }

        private void ParseRows(HttpSession http)
        {
            try
            {
                http.us(rootPath);
                int count = http.bT();
                // Children are addressed with 1-based "/[i]" indexes, so the loop runs from 1
                // through count inclusive.
                for (int i = 1; i < count + 1; i++)
                {
                    http.us(rootPath + "/[" + i + "]");
                    string name = http.bO();
                    string value = http.bz();
                    Context.Js(name, base.Unquote(value));
                }
                // All children form a single row, which EM is called on once after the loop.
                Context.EM();
            }
            catch (System.Exception)
            {
                throw new ApiException("Error parsing response data.");
            }
        }

        private string rootPath = "/json";
        protected internal bool shouldParseRows = true;
    }

    /// <summary>
    /// Builds the URL for a GET, GETUSER, SEARCH or default request and then streams the reply
    /// through JsonStreamBase.Execute. entityType selects search behaviour.
    /// </summary>
    internal abstract class GetActionBase : JsonStreamBase, IResponseSink
    {
        public abstract string Describe();

        public string GetBasePath()
        {
            return entityType;
        }

        /// <summary>
        /// This hides the inherited Unquote, which is why BuildIdUrl calls base.Unquote explicitly
        /// to change the data path.
        /// </summary>
        public void Unquote(string entityType)
        {
            this.entityType = entityType;
        }

        /// <summary>
        /// A single id gives GraphUrl + id + "/?". A comma list such as "1,2" uses "?ids=" and
        /// resets the data path to "/json/[1]", so each id's object comes back as its own row.
        /// </summary>
        public string BuildIdUrl(IOperationContext context)
        {
            string id = GetRequiredInput("id", context);
            string url = FacebookRequestBase.GraphUrl;
            if (id.IndexOf(",") == -1)
            {
                url = url + id + "/?";
            }
            else
            {
                url = url + "/?ids=" + ConnectorHelpers.HV(id) + "&";
                base.Unquote("/json/[1]");
            }
            string fields = GetFields(context);
            if (!ConnectorHelpers.HM(fields))
            {
                url = url + "fields=" + fields;
            }
            return url;
        }

        public string BuildUserUrl(IOperationContext context)
        {
            string username = GetRequiredInput("username", context);
            string url = FacebookRequestBase.GraphUrl + username + "/?";
            string fields = GetFields(context);
            if (!ConnectorHelpers.HM(fields))
            {
                url = url + "fields=" + fields;
            }
            return url;
        }

        /// <summary>
        /// Despite its name, this returns the search URL built from the search parameters.
        /// </summary>
        public string BuildHttpClient(IOperationContext context)
        {
            ParamCollection parameters = new ParamCollection();
            AddSearchParams(context, parameters);
            string query = ToQueryString(parameters);
            return FacebookRequestBase.SearchUrl + "?" + query;
        }

        public string GetEmptyUrl(IOperationContext context)
        {
            return FacebookRequestBase.MeUrl;
        }

        /// <summary>
        /// An explicit 'url' input bypasses URL building. In that case only a "places" entity gets
        /// the search parameters the url does not already contain.
        /// </summary>
        public void Execute(IOperationContext context, string method)
        {
            string url = context.Jd("url");
            if (ConnectorHelpers.HM(url))
            {
                if (method.Equals("SEARCH"))
                {
                    url = BuildHttpClient(context);
                }
                else if (method.Equals("GET"))
                {
                    url = BuildIdUrl(context);
                }
                else if (method.Equals("GETUSER"))
                {
                    url = BuildUserUrl(context);
                }
                else
                {
                    url = GetEmptyUrl(context);
                }
            }
            else if (GetBasePath().ToLower().Equals("places"))
            {
                ParamCollection parameters = new ParamCollection();
                AddSearchParams(context, parameters);
                string query = BuildQueryString(url, parameters);
                if (query.Length > 0)
                {
                    url = url + "&" + query;
                }
            }
            // The token joins with '?' or '&' depending on whether url already has a query, and it
            // is skipped when url already contains access_token= or no accesstoken is given.
            if (url.IndexOf("access_token=") < 0 && !ConnectorHelpers.HM(context.Jd("accesstoken")))
            {
                url = url + (url.IndexOf("?") == -1 ? "?" : "&") + "access_token=" + ConnectorHelpers.HV(context.Jd("accesstoken"));
            }
            base.Execute(context, url);
        }

        /// <summary>
        /// Fills the search parameters; searchterms is required and is sent as q.
        /// </summary>
        private void AddSearchParams(IOperationContext context, ParamCollection parameters)
        {
            string terms = GetRequiredInput("searchterms", context);
            parameters.Eb("q", ConnectorHelpers.HV(terms));
            string type = GetBasePath().ToLower();
            // The trailing letter is dropped from these plural entity types, so "places" is sent
            // as type "place".
            if (type.Equals("events") || type.Equals("groups") || type.Equals("pages") || type.Equals("places") || type.Equals("posts") || type.Equals("users"))
            {
                parameters.Eb("type", StringUtil.R(type, 0, type.Length - 1));
            }
            if (type.Equals("places") && !ConnectorHelpers.HM(context.Jd("location")))
            {
                HttpSession geo = new HttpSession();
                try
                {
                    try
                    {
                        string geoUrl = "http://api.twitter.com/1/geo/search.json?";
                        geoUrl = geoUrl + "query=" + ConnectorHelpers.HV(context.Jd("location"));
                        for (int i = 0; i < context.Jk(CommonInfoXml.Jd); i++)
                        {
                            geo.uG(context.Ju(CommonInfoXml.Jd, i));
                        }
                        geo.uX(geoUrl);
                        // Coordinates from the first place's bounding box are read, with index [2]
                        // as latitude and index [1] as longitude.
                        string latitude = ReadJsonValue(geo, "/json/result/places/[1]/bounding_box/coordinates/[1]/[1]/[2]/");
                        string longitude = ReadJsonValue(geo, "/json/result/places/[1]/bounding_box/coordinates/[1]/[1]/[1]/");
                        if (!latitude.Equals("") && !longitude.Equals(""))
                        {
                            parameters.Eb("center", latitude + "," + longitude);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
                finally
                {
                    geo.Dispose();
                }
            }
            string fields = GetFields(context);
            if (!ConnectorHelpers.HM(fields))
            {
                parameters.Eb("fields", fields);
            }
            if (!ConnectorHelpers.HM(context.Jd("fromdatetime")))
            {
                parameters.Eb("since", ((FacebookRequestBase)this).ToUnixTimestamp(context.Jd("fromdatetime")));
            }
            if (!ConnectorHelpers.HM(context.Jd("todatetime")))
            {
                parameters.Eb("until", ((FacebookRequestBase)this).ToUnixTimestamp(context.Jd("todatetime")));
            }
            if (!ConnectorHelpers.HM(context.Jd("offset")))
            {
                parameters.Eb("offset", ((FacebookRequestBase)this).ToUnixTimestamp(context.Jd("offset")));
            }
            // The limit defaults to 100 and is capped there: 250 is sent as "100", 25 as "25", and
            // unparsable text leaves 100.
            int limit = 100;
            if (!ConnectorHelpers.HM(context.Jd("limit")))
            {
                try
                {
                    limit = int.Parse(context.Jd("limit"));
                }
                catch (System.Exception)
                {
                }
            }
            if (limit < 100)
            {
                parameters.Eb("limit", System.Convert.ToString(limit));
            }
            else
            {
                parameters.Eb("limit", "100");
            }
            if (!ConnectorHelpers.HM(context.Jd("latitude")) && !ConnectorHelpers.HM(context.Jd("longitude")))
            {
                parameters.Eb("center", ConnectorHelpers.HV(context.Jd("latitude")) + "," + ConnectorHelpers.HV(context.Jd("longitude")));
            }
            // distance must parse as an int, but the original text is what gets sent.
            if (!ConnectorHelpers.HM(context.Jd("distance")))
            {
                try
                {
                    int.Parse(context.Jd("distance"));
                }
                catch (System.Exception)
                {
                    throw new ApiException("Could not convert the distance into an int.");
                }
                parameters.Eb("distance", context.Jd("distance"));
            }
        }

        private string GetFields(IOperationContext context)
        {
            string fields = "";
            if (!ConnectorHelpers.HM(context.Jd("fields")))
            {
                fields = ConnectorHelpers.HV(context.Jd("fields"));
            }
            return fields;
        }

        private string ToQueryString(ParamCollection parameters)
        {
            return BuildQueryString("", parameters);
        }

        /// <summary>
        /// Joins the parameters as key=value pairs separated by '&amp;' and drops the trailing
        /// '&amp;'. A key is skipped when url already contains "key=".
        /// </summary>
        private string BuildQueryString(string url, ParamCollection parameters)
        {
            LineBuilder query = new LineBuilder();
            IParamEnumerator keys = parameters.ER();
            while (keys.Ew())
            {
                string key = (string)keys.Ed();
                if (!url.Contains(key + "="))
                {
                    query.EC(key);
                    query.EC("=");
                    query.EC(parameters.EC(key));
                    query.EC("&");
                }
            }
            string result;
            if (query.Ey() > 0)
            {
                result = query.El().Substring(0, query.Ey() - 1);
            }
            else
            {
                result = "";
            }
            return result;
        }

        private string entityType = "";
    }

    /// <summary>
    /// Deletes the object named by 'id' with a Graph DELETE and requires the reply text to be
    /// exactly "true".
    /// </summary>
    internal class DeleteObjectAction : FacebookRequestBase, IApiCommand
    {
        public void Delete(IOperationContext context)
        {
            Context = context;
            GetRequiredInput("id", context);
            GetRequiredInput("accesstoken", context);
            GraphClient client = new GraphClient(context);
            string url = FacebookRequestBase.GraphUrl + ConnectorHelpers.HV(context.Jd("id")) + "?access_token=" + ConnectorHelpers.HV(context.Jd("accesstoken"));
            try
            {
                string response = client.ET(url);
                if (!response.Equals("true"))
                {
                    // This ApiException is caught by the catch below as well, so it reaches the
                    // caller through ThrowApiError or wrapped in a new ApiException.
                    throw new ApiException("Error attempting to delete id " + context.Jd("id") + ". " + response);
                }
            }
            catch (System.Exception ex)
            {
                if (!ConnectorHelpers.HM(client.HI()))
                {
                    ThrowApiError(client.HI(), ConnectorHelpers.IJ(ex));
                }
                else
                {
                    throw new ApiException(ex);
                }
            }
        }

        public string Describe()
        {
            LineBuilder info = new LineBuilder();
            info.EC("<rsb:info                    desc=\'Delete a given entity from Facebook.\'>");
            info.EC(FacebookRequestBase.NamespaceDeclaration);
            info.EC(FacebookRequestBase.AccessTokenInput);
            info.EC("<input name=\'id\'             desc=\'The id of the object you are deleting. You may only delete entities created by your app.\' required=\'true\'/>");
            info.EC(CommonInfoXml.R);
            info.EC(CommonInfoXml.a);
            info.EC(CommonInfoXml.Q);
            info.EC(CommonInfoXml.w);
            info.EC(CommonInfoXml.s);
            info.EC(CommonInfoXml.f);
            info.EC("");
            info.EC("<output name=\'facebook:id\'     desc=\'The id of the status update.\' />");
            info.EC("</rsb:info>");
            string result = info.El();
            return result;
        }
    }

    /// <summary>
    /// Removes a like by sending DELETE to the target's "/likes" edge; the reply must be exactly
    /// "true", and failures are reported as in DeleteObjectAction.
    /// </summary>
    internal class UnlikeAction : FacebookRequestBase, IApiCommand
    {
        public void Unlike(IOperationContext context)
        {
            Context = context;
            GetRequiredInput("target", context);
            GetRequiredInput("accesstoken", context);
            GraphClient client = new GraphClient(context);
            string url = FacebookRequestBase.GraphUrl + ConnectorHelpers.HV(context.Jd("target")) + "/likes?access_token=" + ConnectorHelpers.HV(context.Jd("accesstoken"));
            try
            {
                string response = client.ET(url);
                if (!response.Equals("true"))
                {
                    throw new ApiException("Error attempting to unlike the target " + context.Jd("target") + ". " + response);
                }
            }
            catch (System.Exception ex)
            {
                if (!ConnectorHelpers.HM(client.HI()))
                {
                    ThrowApiError(client.HI(), ConnectorHelpers.IJ(ex));
                }
                else
                {
                    throw new ApiException(ex);
                }
            }
        }

        public string Describe()
        {
            LineBuilder info = new LineBuilder();
            info.EC("<rsb:info                    desc=\'Unlikes a given id.\'>");
            info.EC(FacebookRequestBase.NamespaceDeclaration);
            info.EC(FacebookRequestBase.AccessTokenInput);
            info.EC("<input name=\'target\'             desc=\'The target or username of the object you are attempting to like. This may be an album, checkin, comment, photo, post, or status update.\' required=\'true\'/>");
            info.EC(CommonInfoXml.R);
            info.EC(CommonInfoXml.a);
            info.EC(CommonInfoXml.Q);
            info.EC(CommonInfoXml.w);
            info.EC(CommonInfoXml.s);
            info.EC(CommonInfoXml.f);
            info.EC("");
            info.EC("<output name=\'facebook:id\'     desc=\'The id of the object you are unliking.\' />");
            info.EC("</rsb:info>");
            string result = info.El();
            return result;
        }
    }
}
