/*
 * Finds connector types in loaded assemblies or script connector entries, indexes them by name for
 * four kinds (1 operations, 2 functions, 3 item formatters, 4 feed formatters), and supplies the
 * file, message and profile services used alongside them. ConnectorCache is the entry point:
 * RegisterAssembly or GetOrCreateConnector creates one ConnectorAssembly per lowercased key under
 * a lock, then adds each found type or operation both to the TypeIndex for its kind and to that
 * connector's entry list. FindByKind later resolves a name to the first locator indexed under it.
 * HttpFileProvider reads URIs with GET and writes them with POST, ResourceMessages maps English
 * messages to one alternate language, and ProfileConnector serves profile values from a static
 * cache guarded by a reader-writer lock, refilling it through a data connection and merging in
 * settings that GlobalProfileStore reads from a profile file.
 */
namespace SqlFunctions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Threading;

    /// <summary>
    /// Wraps either a reflected assembly or a script connector entry; each constructor sets only
    /// one of the two sources, and the methods check the assembly first and fall back to the entry.
    /// </summary>
    internal sealed class ConnectorAssembly : IConnectorBase, FunctionDispatcher
    {
        private Assembly assembly;
        private ConnectorEntry entry;
        
        /// <summary>
        /// Returns the live list rather than a copy, so callers see entries that AddType or
        /// AddEntry add later.
        /// </summary>
        public IList<global::ConnectorEntry> GetEntries() { return entries; }
        /// <summary>
        /// Filled by ConnectorCache during registration; each item's cpn holds the kind number 1 to
        /// 4 that GetEntries(int) filters on.
        /// </summary>
        private IList<global::ConnectorEntry> entries = new List<global::ConnectorEntry>();

        /// <summary>
        /// Construct a TypeFinder for an assembly.
        /// </summary>
        public ConnectorAssembly(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public ConnectorAssembly(ConnectorEntry entry)
        {
            this.entry = entry;
        }

        /// <summary>
        /// In assembly mode the info is rebuilt by reflection on every call; in entry mode the
        /// entry's stored metadata is returned as is. With neither source set it throws a
        /// ScriptException with code rsb:internal_error.
        /// </summary>
        public ConnectorInfo GetConnectorInfo()
        {
            ConnectorInfo info;
            if (this.assembly != null)
                info = GetAssemblyInfo(this.assembly);
            else
            {
                if (this.entry != null)
                {
                    info = entry.metadata;
                }
                else throw new ScriptException("rsb:internal_error", "The MelmeTro type finder failed to locate the connector.");
            }
            return info;
        }
        
        /// <summary>
        /// Add a Connector (search by full type name)
        /// </summary>
        public void AddType(Type type, int kind)
        {
            // Records a reflected type under its kind: M receives the full name passed through
            // NormalizeFormatterName with that same kind, l and J keep the plain and
            // assembly-qualified names, and cpo keeps the Type itself.
            var item = default(global::ConnectorEntry);
            
            item.M = EngineHelpers.NormalizeFormatterName(type.FullName, kind);
            item.l = type.FullName;
            item.J = type.AssemblyQualifiedName;

            item.cpn = kind;
            item.cpo = type;

            entries.Add(item);
        }

        /// <summary>
        /// Add a Connector (search by connector name)
        /// </summary>
        public void AddEntry(string connector, string operation, string info)
        {
            // The combined name from EngineHelpers.ChangeExtension fills M (after
            // NormalizeFormatterName with kind 1), l and J alike, since there is no Type here; the
            // kind is fixed at 1, so script entries appear only as operations, and their info XML
            // goes into r.
            var name = EngineHelpers.ChangeExtension(connector, operation);

            var item = default(global::ConnectorEntry);
            item.M = EngineHelpers.NormalizeFormatterName(name, 1);
            item.l = name;
            item.J = name;

            item.cpn = 1;
            item.r = info;

            entries.Add(item);
        }

        /// <summary>
        /// This is an iterator, so filtering runs lazily while the caller enumerates; adding
        /// entries to the underlying List during that enumeration makes it throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<global::ConnectorEntry> GetEntries(int kind)
        {
            foreach (var item in GetEntries())
            {
                if (item.cpn == kind)
                    yield return item;
            }
        }

        public FunctionDispatcher FindConnector(string name)
        {
            FunctionDispatcher dispatcher = null;
            return dispatcher;
        }
        
        /// <summary>
        /// Assembly mode scans types in GetTypes order and stops at the first whose FullName ends
        /// with name and which implements the interface for kind (1 IReportOperation, 2 IFunction,
        /// 3 IItemFormatter, 4 IFeedFormatter); a suffix match of the wrong kind is skipped. Entry
        /// mode does no lookup: any name yields a locator labelled with it under the entry's title.
        /// </summary>
        public MethodLocator FindType(string name, int kind)
        {
            var locator = new MethodLocator();

            if (this.assembly != null)
            {
                foreach (Type type in this.assembly.GetTypes())
                {
                    // This is a plain suffix comparison: name "Ops.Get" matches "A.Ops.Get" and
                    // also "A.XOps.Get", so passing more of the namespace narrows the match.
                    if (!type.FullName.EndsWith(name))
                        continue;

                    if (type.GetInterface(typeof(IReportOperation).FullName) != null && kind == 1)
                    {
                        locator.TargetType = type;
                        break;
                    }
                    else if (type.GetInterface(typeof(IFunction).FullName) != null && kind == 2)
                    {
                        locator.TargetType = type;
                        break;
                    }
                    else if (type.GetInterface(typeof(IItemFormatter).FullName) != null && kind == 3)
                    {
                        locator.TargetType = type;
                        break;
                    }
                    else if (type.GetInterface(typeof(IFeedFormatter).FullName) != null && kind == 4)
                    {
                        locator.TargetType = type;
                        break;
                    }
                }   
            }
            else 
            {
                if (entry != null)
                {
                    locator.Label = name;
                    locator.TypeName = entry.metadata.Title;
                }
            }
                

            // Null means not found; a locator counts only if the assembly scan set TargetType or
            // entry mode set Label.
            MethodLocator result;
            if (locator.TargetType != null || locator.Label != null)
                result = locator;
            else result = null;

            return result;
        }

        /// <summary>
        /// Retrieve information about an assembly.
        /// </summary>
        private ConnectorInfo GetAssemblyInfo(Assembly assembly)
        {
            var attributes = assembly.GetCustomAttributes(true);
            var assemblyConnectorInfo = new ConnectorInfo();

            // The version comes from the assembly name rather than from an attribute, so it is set
            // even when the assembly carries no attributes.
            assemblyConnectorInfo.c = assembly.GetName().Version.ToString();
            foreach (object attribute in attributes)
            {
                // Attributes are told apart by comparing ToString() with a full type name; each
                // recognised attribute is then cast to that type and one of its properties copied
                // into the info.
                if (attribute.ToString().Equals("System.Reflection.AssemblyCompanyAttribute"))
                    assemblyConnectorInfo.Version = ((AssemblyCompanyAttribute)attribute).Company;
                else if (attribute.ToString().Equals("System.Reflection.AssemblyConfigurationAttribute"))
                    assemblyConnectorInfo.Company = ((AssemblyConfigurationAttribute)attribute).Configuration;
                else if (attribute.ToString().Equals("System.Reflection.AssemblyTitleAttribute"))
                    assemblyConnectorInfo.i = ((AssemblyTitleAttribute)attribute).Title;
                else if (attribute.ToString().Equals("System.Reflection.AssemblyDescriptionAttribute"))
                    assemblyConnectorInfo.Trademark = ((AssemblyDescriptionAttribute)attribute).Description;
                else if (attribute.ToString().Equals("System.Reflection.AssemblyProductAttribute"))
                    assemblyConnectorInfo.Url = ((AssemblyProductAttribute)attribute).Product;
                else if (attribute.ToString().Equals("System.Reflection.AssemblyCopyrightAttribute"))
                    assemblyConnectorInfo.Copyright = ((AssemblyCopyrightAttribute)attribute).Copyright;
                else if (attribute.ToString().Equals("MelmeTro.ConnectorAttribute"))
                {
                    // The connector attribute is read through reflection on the property names
                    // Keywords, URL and Platforms rather than through its type; a missing property
                    // stores an empty string, a property returning null leaves the field
                    // untouched, and a non-string value makes the direct cast throw.
                    var propInfo = attribute.GetType().GetProperty("Keywords");

                    var keywords = "";
                    if (propInfo != null)
                    {
                        keywords = (string)propInfo.GetValue(attribute, null);
                    }

                    if (keywords != null)
                    {
                        assemblyConnectorInfo.Keywords = keywords;
                    }   

                    propInfo = attribute.GetType().GetProperty("URL");
                    var url = "";
                    if (propInfo != null)
                    {
                        url = (string) propInfo.GetValue(attribute, null);
                    }

                    if (url != null)
                    {
                        assemblyConnectorInfo.Y = url;
                    }

                    propInfo = attribute.GetType().GetProperty("Platforms");
                    var platforms = "";
                    if (propInfo != null)
                    {
                        platforms = (string) propInfo.GetValue(attribute, null);
                    }

                    if (platforms != null)
                    {
                        assemblyConnectorInfo.w = platforms;
                    }
                }
            }

            // Reading Location can throw for assemblies with no backing file, such as dynamically
            // emitted ones; both fields then fall back to the simple name. Otherwise Title is the
            // full path and Description the lowercased file name, so a path ending in Lib\Foo.dll
            // gives "foo.dll".
            try
            {
                assemblyConnectorInfo.Title = assembly.Location;
                assemblyConnectorInfo.Description = System.IO.Path.GetFileName(assembly.Location).ToLower();
            }
            catch (Exception)
            {
                assemblyConnectorInfo.Title = assembly.GetName().Name;
                assemblyConnectorInfo.Description = assembly.GetName().Name;
            }   

            return assemblyConnectorInfo;
        }
    }

    /// <summary>
    /// Holds a table of connectors keyed by lowercased name plus one TypeIndex per kind; syncRoot
    /// guards only the connector table, while each index has its own lock, which FindInIndex and
    /// AddToIndex take.
    /// </summary>
    internal sealed class ConnectorCache
    {
        private Hashtable connectors = new Hashtable();
        private object syncRoot = new object();
        private TypeIndex operationIndex = new TypeIndex(1);
        private TypeIndex functionIndex = new TypeIndex(2);
        private TypeIndex itemFormatterIndex = new TypeIndex(3);
        private TypeIndex feedFormatterIndex = new TypeIndex(4);
        private ErrorLogger2 logger = null;

        public ConnectorCache(ErrorLogger2 logger) { this.logger = logger; }

        /// <summary>
        /// A second call for the same title finds the cached connector and does no indexing.
        /// Otherwise the new connector is put in the table inside the lock, and its operations are
        /// indexed after the lock is released.
        /// </summary>
        public ConnectorAssembly GetOrCreateConnector(ConnectorEntry entry)
        {
            ConnectorAssembly connector = null;
            
            lock (syncRoot)
            {
                // entry, its metadata and its Title must be non-null, since ToLower is called on
                // the title; titles that differ only in case share one connector.
                connector = (ConnectorAssembly)this.connectors[entry.metadata.Title.ToLower()];
                
                if (connector != null)
                    return connector;

                connector = new ConnectorAssembly(entry);
                this.connectors[entry.metadata.Title.ToLower()] = connector;
            }

            // Each operation block is indexed as kind 1 under the title plus its operation name
            // and is also added to the connector's entry list with its info XML, so it can be
            // reached through FindByKind and through GetEntries.
            for (int i = 0; i < entry.operations.Jb(); i++)
            {
                var item = (ScriptBlock)entry.operations.Ja(i);
                var type = new MethodLocator();
                type.TypeName = entry.metadata.Title;
                type.Label = item.OperationName;
                    
                AddToIndex(type, operationIndex);
                connector.AddEntry(entry.metadata.Title, item.OperationName, item.GetInfo().BuildInfoXml());
            }

            return connector;
        }


        public ConnectorAssembly RegisterAssembly(Assembly assembly)
        {
            ConnectorAssembly connector;
            lock (syncRoot)
            {
                // Keyed by the lowercased assembly full name, so registering the same assembly
                // again returns the first connector without a rescan.
                connector = (ConnectorAssembly)this.connectors[assembly.FullName.ToLower()];
                if (connector != null)
                    return connector;

                connector = new ConnectorAssembly(assembly);
                this.connectors[assembly.FullName.ToLower()] = connector;
            }

            var fsrc = typeof(IReportOperation);
            var dsrc = typeof(IFunction);
            var ddst = typeof(IItemFormatter);
            var idst = typeof(IFeedFormatter);
            var typeList = new Type[0];
            try
            {
                typeList = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, GetTypes throws ReflectionTypeLoadException, whose
                // Types array holds the types that loaded and null for each that failed; that is
                // why nulls are skipped below.
                typeList = ex.Types;
            }   
            
            foreach(var type in typeList)
            {
                if (type == null)
                    continue;
                // Only public, concrete, non-interface types are indexed. The four checks are
                // independent, so a type implementing both IFunction and IItemFormatter goes into
                // both indexes and appears twice in the connector's entries, with kinds 2 and 3;
                // the same locator object is shared by every index it lands in.
                if (type.IsPublic && !type.IsAbstract && !type.IsInterface)
                {
                    var locator = new MethodLocator();
                    locator.TargetType = type;
                    if (fsrc.IsAssignableFrom(locator.TargetType))
                    {
                        AddToIndex(locator, operationIndex);
                        connector.AddType(locator.TargetType, 1);
                    }
                    if (dsrc.IsAssignableFrom(locator.TargetType))
                    {
                        AddToIndex(locator, functionIndex);
                        connector.AddType(locator.TargetType, 2);
                    }
                    if (ddst.IsAssignableFrom(locator.TargetType))
                    {
                        AddToIndex(locator, itemFormatterIndex);
                        connector.AddType(locator.TargetType, 3);
                    }
                    if (idst.IsAssignableFrom(locator.TargetType))
                    {
                        AddToIndex(locator, this.feedFormatterIndex);
                        connector.AddType(locator.TargetType, 4);
                    }
                }
            }
            return connector;
        }

        public ConnectorAssembly GetConnectorByName(string name)
        {
            // The name is parsed as an assembly display name, and its FullName, lowercased, is
            // looked up against the keys that RegisterAssembly writes; a missing key gives null.
            var assemblyName = new AssemblyName(name);
            ConnectorAssembly connector;
            lock (syncRoot)
            {
                connector = (ConnectorAssembly)this.connectors[assemblyName.FullName.ToLower()];
            }
            return connector; 
        }

        public MethodLocator FindByKind(string name, int kind)
        {
            // Kinds 1 to 4 select the matching index; any other kind returns null rather than
            // throwing.
            switch (kind)
            {
                case 1:
                    return FindInIndex(name, operationIndex);
                case 2:
                    return FindInIndex(name, this.functionIndex);
                case 3:
                    return FindInIndex(name, itemFormatterIndex);
                case 4:
                    return FindInIndex(name, this.feedFormatterIndex);
            }
            return null;
        }

        /// <summary>
        /// Returns the first locator registered under the exact, case-sensitive key, so when
        /// several types share a name the earliest registration wins; a name that was never added
        /// gives null.
        /// </summary>
        private MethodLocator FindInIndex(string name, TypeIndex index)
        {
            MethodLocator found = null;
            IList<MethodLocator> matches;

            lock (index.SyncRoot())
            {
                matches = index.GetMatches(name);
                if (matches == null || matches.Count == 0)
                    return null;

                found = matches[0];
            }
            return found;
        }
        
        /// <summary>
        /// Exceptions from index.AddType are swallowed, so a locator that fails to index is left
        /// out, while the caller still adds the connector entry.
        /// </summary>
        private void AddToIndex(MethodLocator locator, TypeIndex index)
        {
            lock (index.SyncRoot())
            {
                try
                {
                    index.AddType(locator);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The connector map
        /// </summary>
        private sealed class TypeIndex
        {
            /// <summary>
            /// Maps each registered name to a list of locators; kind is passed to
            /// NormalizeFormatterName so the normalised keys line up with those
            /// ConnectorAssembly.AddType builds for the same kind.
            /// </summary>
            private int kind;
            
            public object SyncRoot() { return syncObject; }
            private Hashtable types = new Hashtable();
            
            private object syncObject = new object();
            
            public TypeIndex(int kind) { this.kind = kind; }

            /// <summary>
            /// A reflected locator is stored under its FullName and under the normalised namespace
            /// plus name. These differ for nested types, whose FullName uses '+', and for types in
            /// no namespace, where the second key starts with "." because Namespace is null. A
            /// script locator is stored under the ChangeExtension name and its normalised form, and
            /// a locator with both TargetType and Label set gets all four keys.
            /// </summary>
            public void AddType(MethodLocator locator)
            {   
                if (locator.TargetType != null)
                {
                    string fullName = locator.TargetType.FullName;
                    var ns = locator.TargetType.Namespace;
                    this.Add(fullName, locator);

                    var formatted = EngineHelpers.NormalizeFormatterName(ns + "." + locator.TargetType.Name, kind);
                    Add(formatted, locator);
                }
                
                if (locator.Label != null && locator.TypeName != null)
                {
                    var name = EngineHelpers.ChangeExtension(locator.TypeName, locator.Label);
                    this.Add(name, locator);
                
                    var formatted = EngineHelpers.NormalizeFormatterName(name, kind);
                    Add(formatted, locator);
                }
            }
            
            public IList<MethodLocator> GetMatches(string name)
            {
                IList<MethodLocator> matches = this.Lookup(name);
                return matches;
            }
            
            private void Add(string name, MethodLocator locator)
            {
                // Appends rather than replaces, so duplicate names keep every locator in
                // registration order; if a normalised key equals the plain key, the same locator
                // is listed twice under it.
                var list = this.Lookup(name);

                if (list == null)
                {
                    list = new List<MethodLocator>();
                    this.types[name] = list;
                }

                list.Add(locator);
            }
            
            private IList<MethodLocator> Lookup(string name)
            {
                // Hashtable gives null for a missing key, which Add relies on to decide when to
                // create a new list.
                IList<MethodLocator> list = (IList<MethodLocator>)this.types[name];
                return list;
            }
        }
    }

    internal sealed class ResourceMessages:ConnectorBase
    {
        /// <summary>
        /// Keyed by the exact English format string, with the alternate-language text as value.
        /// </summary>
        private EntryMap<string, string> messages = null;

        protected internal ResourceMessages()
        {
            // Lookups need an exact match, punctuation included; two keys differ only by an
            // apostrophe after {1}, so both spellings of that message get a translation.
            messages = new EntryMap<string, string>();
            messages.Ji("The inputs could not be processed. An invalid attribute name '{0}' was used.", "入力値は処理できませんでした。無効な属性名'{0}'が使用されました。");
            messages.Ji("The operation {0} expects one of the following as a value for the attribute {1}'. The eligible values are: {2}.", "操作{0}は、属性{1}のために以下のいずれかを必要とします。有効値:{2}");
            messages.Ji("The operation {0} expects a single value for the attribute {1}. More than one value was provided.", "操作{0}は、属性{1}のために1つのみの値を必要とします。1つ以上の値が指定されました。");
            messages.Ji("The attribute {0} is required by {1}.", "{1}は、属性{0}を必要とします。");
            messages.Ji("The operation {0} expects one of the following as a value for the attribute {1}. The eligible values are: {2}.", "操作{0}は、属性{1}のために以下のいずれかを必要とします。有効値:{2}");
            messages.Ji("At least one attribute matching {0} is required to call the operation {1}.", "操作{1}を呼び出すには、{0}に一致する最低1つの属性が必要です。");
            messages.Ji("Trying to access an array as a value. Please use name# to get the count, or name#1 to reference a value.", "値として配列にアクセスしようとしています。カウントを取得するにはname#を使用し、または値を参照するにはname#1を使用してください。");
            messages.Ji("Trying to access the value of an attribute that does not exist.", "存在していない属性の値にアクセスしようとしています。");
        }

        /// <summary>
        /// Returns the translated text only when lang equals MessageCatalog.AlternateLanguage and
        /// the lookup for field yields a non-null value; any other language, or an unknown field,
        /// returns field unchanged. lang must be non-null because Equals is called on it.
        /// </summary>
        public string Localize(string lang, string field)
        {
            string s = field;

            if (lang.Equals(MessageCatalog.AlternateLanguage))
            {
                string translated = messages.JY(field);
                if (translated != null)
                {
                    s = translated;
                }
            }

            return s;
        }

        public static ScriptException CreateException(string code, string message, params object[] args)
        {
            // Passes the shared Instance to MessageCatalog as the message source, together with
            // the code, the message and its format arguments.
            ScriptException e = MessageCatalog.CreateException(Instance, code, message, args);
            return e;
        }

        /// <summary>
        /// Created during type initialisation, so the table is filled once and shared by every
        /// caller of CreateException.
        /// </summary>
        public static ResourceMessages Instance = new ResourceMessages();
    }

    internal static class ProviderFactory
    {
        public static HeaderSource Create()
        {
            return null;
        }
    }
    
    /// <summary>
    /// Opens a URI only for reading (GET) or for writing (POST); moving, deleting, creating
    /// directories and last-modified queries all throw NotSupportedException.
    /// </summary>
    internal sealed class HttpFileProvider : IFileService
    {
        /// <summary>
        /// Open a file 
        /// </summary>
        public Stream Open(string uri, string mode, bool wait)
        {
            // Mode letters are checked before any request is made: both 'w' and 'r', or any '+',
            // throws. After that, 'w' selects POST and anything else, an empty mode included,
            // performs a GET. The request sends the default credentials of the current security
            // context.
            if (mode.IndexOf('w') >= 0 && mode.IndexOf('r') >= 0)
                throw new NotSupportedException("Can't read and write to HTTP files at the same time");

            if (mode.IndexOf('+') >= 0)
                throw new NotSupportedException("Appending to HTTP files not supported at this time");

            var webReq = (HttpWebRequest)HttpWebRequest.Create(uri);
            webReq.UseDefaultCredentials = true;

            Stream s;
            if (mode.IndexOf('w') >= 0)
                s = new UploadStream(webReq);
            else
            {
                // The GET is sent right here, so connection failures and error statuses surface as
                // WebException from Open; the returned response stream belongs to the caller, who
                // must dispose it.
                HttpWebResponse webResp = (HttpWebResponse) webReq.GetResponse();
                s = webResp.GetResponseStream();
            }

            return s;
        }


        public void Move2(string source, string destination)
        {
            throw new NotSupportedException("Move() not supported for HTTP access");
        }

        public void Delete2(string path)
        {
            throw new NotSupportedException("Delete() not supported for HTTP access");
        }

        public void CreateDirectory(string path)
        {
            throw new NotSupportedException("CreateDir() not supported for HTTP access");
        }

        public string GetFileName(string path)
        {
            // Only the URI's path is used, so query and fragment are dropped: a path ending in
            // /a/b.txt gives "b.txt" whatever query follows. path must be an absolute URI or the
            // Uri constructor throws.
            var u = new Uri(path);
            var fileName = System.IO.Path.GetFileName(u.AbsolutePath);

            return fileName;
        }

        public long GetLastModified2(string path)
        {
            throw new NotSupportedException("GetLastModified() not supported for HTTP access");
        }

        public Stream OpenWrite(string path, string mode, bool wait)
        {
            // Appends 'w' to the mode, so a mode that already has 'r' or '+' is rejected by Open,
            // while an empty mode becomes "w" and yields an upload stream.
            var s = this.Open(path, mode + "w", wait);
            return s;
        }

        /// <summary>
        /// Private - create a wrapper stream that allows the entire Post transaction to be blockd up in a single HTTP Post
        /// </summary>
        private sealed class UploadStream : Stream
        {
            private HttpWebRequest request;
            private Stream requestStream;

            public UploadStream(HttpWebRequest request)
            {
                // Method must be set to POST before GetRequestStream is called, because
                // HttpWebRequest no longer accepts such property changes once the request stream
                // is open.
                this.request = request;
                request.Method = "POST";
                this.requestStream = request.GetRequestStream();
            }

            /// <summary>
            /// Closing the request stream ends the body, and GetResponse then completes the POST;
            /// the response is closed at once, so only a failure, thrown as WebException, is seen.
            /// requestStream is set to null so that a second Dispose does nothing.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if(disposing && requestStream != null)
                {
                    requestStream.Dispose();
                    this.request.GetResponse().Close();
                    requestStream = null;
                }
            }

            /// <summary>
            /// This member and the ones below forward straight to the request stream, so reading,
            /// seeking and the Can* answers behave as that stream allows.
            /// </summary>
            public override int EndRead(IAsyncResult asyncResult)
            {
                var read = requestStream.EndRead(asyncResult);
                return read;
            }

            public override void EndWrite(IAsyncResult asyncResult)
            {
                requestStream.EndWrite(asyncResult);
            }

            public override void Flush()
            {
                requestStream.Flush();
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                var read = requestStream.Read(buffer, offset, count);
                return read;
            }

            public override int ReadByte()
            {
                int value = requestStream.ReadByte();
                return value;
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                var position = requestStream.Seek(offset, origin);
                return position;
            }

            public override void SetLength(long value)
            {
                requestStream.SetLength(value);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                requestStream.Write(buffer, offset, count);
            }

            public override void WriteByte(byte value)
            {
                requestStream.WriteByte(value);
            }

            public override bool CanRead
            {
                get { 
                    var canRead = requestStream.CanRead;
                    return canRead;
                }
            }
            public override bool CanSeek
            {
                get { 
                    var canSeek = requestStream.CanSeek;
                    return canSeek; 
                }
            }
            public override bool CanWrite
            {
                get { 
                    var canWrite = requestStream.CanWrite;
                    return canWrite;
                }
            }
            
            public override long Length
            {
                get { 
                    var length = requestStream.Length;
                    return length;
                }
            }

            public override long Position { 
                get { 
                    var position = requestStream.Position;
                    return position;
                } 
                set { requestStream.Position = value; } 
            }
        }
    }
    
    /// <summary>
    /// Reads a profile file from the path given at construction; nothing is cached, so each
    /// GetValue call parses the file again.
    /// </summary>
    internal class GlobalProfileStore
    {
        /// <summary>
        /// Namespace for profile files
        /// </summary>
        internal static string ProfileNamespace = "http://www.melmetro.com/ns?Profile/v2/";
        
        private string profilePath = null;

        public GlobalProfileStore(string path)
        {
            this.profilePath = path;
            
        }

        public string GetValue(string name)
        {
            var profiles = this.LoadProfiles();
            // name is lowercased to match the keys that LoadProfiles stores, and must be non-null;
            // a missing name gives null.
            string value = (string)profiles[name.ToLower()];
            return value;
            
        }

        /// <summary>
        /// Returns an empty table when the file is absent. Any exception while reading or parsing
        /// is swallowed and the entries added before it are returned, so a malformed file yields
        /// partial or empty results instead of an error.
        /// </summary>
        public Hashtable LoadProfiles()
        {
            Hashtable profiles = null;
            FileStream stream = null;
            try
            {
                if (profiles == null)
                {
                    profiles = new Hashtable();

                    if (File.Exists(this.profilePath))
                    {
                        var parser = new MarkupParser(this, this);
                        parser.SetBuildDom(true);

                        stream = new FileStream(this.profilePath, FileMode.Open, FileAccess.Read);
                        // The whole file is read into one buffer and decoded with
                        // ConversionHelper.DecodeNullTerminated before being written to the
                        // parser, which was set to build a DOM.
                        var buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, buffer.Length);

                        parser.WriteString(ConversionHelper.DecodeNullTerminated(buffer));
                        parser.SetXPath("/MelmeTroGlobalProfile/");

                        // Children are addressed by 1-based position up to the bound read from
                        // parser.rootNode: the context moves to child i, its text becomes the key
                        // and its content the value, then the context resets to the root. Keys are
                        // lowercased, so a later element whose name differs only in case
                        // overwrites an earlier one.
                        for (int i = 1; i <= parser.rootNode.JZ(); i++)
                        {
                            parser.SetXPath("/MelmeTroGlobalProfile/[" + i + "]");
                            var name = parser.GetContextText();
                            var value = parser.GetContextContent();
                            profiles[name.ToLower()] = value;
                            parser.SetXPath("/MelmeTroGlobalProfile/");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return profiles;
        }
        
    }
            
    internal class ProfileManifest
    {
        /// <summary>
        /// Markup fragments that ProfileConnector.GetInfo joins: a namespace declaration, an action
        /// input with the values get, update, delete and replace, and wildcard profile:* input and
        /// output declarations.
        /// </summary>
        internal static string NamespaceDeclaration = "<ns prefix='profile' name='http://www.melmetro.com/ns?ProfileOps/v1'/>";
        internal static string ActionInputDeclaration = "<input name=action desc='The action to be performed on the profile.' values='get, update, delete, replace' default='get' req='true'/>";
        internal static string ProfileInputDeclaration = "<input name=profile:* desc='The profile attribute to be manipulated.'/>";
        internal static string ProfileOutputDeclaration = "<output name=profile:* desc='The profile as a result of the action.'/>";

        public ProfileManifest()
        {
        }
    }
    
    internal class ProfileConnector : IReportOperation
    {
        /// <summary>
        /// Cache hashtable, to never rebuild this from file each time.
        /// </summary>
        static private Hashtable profiles = new Hashtable();
        /// <summary>
        /// profiles is static, so every instance shares one cache keyed by user name, with
        /// "_global" for the anonymous profile; each access in the methods below happens under
        /// profileLock.
        /// </summary>
        static private ReaderWriterLockSlim profileLock = new ReaderWriterLockSlim();
        
        /// <summary>
        /// Return the user info
        /// </summary>
        private string GetUser()
        {
            string user = null;
            return user;
        }

        /// <summary>
        /// Return the operation info for this connector.
        /// </summary>
        public string GetInfo()
        {
            // The order of the pieces matters: the opening info tag must come first and the
            // closing tag last, with the manifest declarations between them.
            var sb = new string[6];
            
            sb[0] = "<rsb:info desc='Manages MelmeTro profile settings.'>";
            sb[1] = ProfileManifest.NamespaceDeclaration;
            sb[2] = ProfileManifest.ActionInputDeclaration;
            sb[3] = ProfileManifest.ProfileInputDeclaration;
            sb[4] = ProfileManifest.ProfileOutputDeclaration;
            sb[5] = "</rsb:info>";

            var info = string.Concat(sb);
            return info;
        }

        /// <summary>
        /// method for accessing local profile information
        /// </summary>
        public string GetValue(string name)
        {
            // A non-empty user reads only that user's cached profile, and an empty or null user
            // reads only "_global"; a named user with no cache entry gets null, not the global
            // value. name is passed on with the "profile:" prefix, and the finally block releases
            // the read lock even on the early returns.
            var user = this.GetUser();
            
            profileLock.EnterReadLock();
            
            try 
            {
                if (user != null && user.Length > 0 && ProfileConnector.profiles.Contains(user))
                {
                    var value = ((ColumnInfo2)ProfileConnector.profiles[user]).lZ("profile:" + name);
                    return value;
                }

                if ((user == null || user.Length == 0) && ProfileConnector.profiles.Contains("_global"))
                {
                    var globalValue = ((ColumnInfo2)ProfileConnector.profiles["_global"]).lZ("profile:" + name);
                    return globalValue;
                }
            }
            finally
            {
                profileLock.ExitReadLock();         
            }
            return null;
        }

        /// <summary>
        /// method for updating profile settings
        /// </summary>
        public void Execute(CommandRequest request)
        {
            //load up the profile from this file
            var context = ((ScriptCaller)request).GetContext();
            // The profile file named by context.response.H is read before any lock is taken, so
            // its contents are those at the start of the call.
            var store = new GlobalProfileStore(context.response.H);
            var storedProfile = store.LoadProfiles();

            //build a new name-value list for the DMO; load with entire profile
            //(individual user)
            ColumnInfo2 profile = request.GetInputItem();

            //(global)
            ColumnInfo2 globalProfile = request.CreateItem();
            // globalProfile is built from a new item and the input profile, before any cached or
            // fetched values are applied.
            globalProfile.Jr(profile);

            var user = this.GetUser();
            // action must be present, because ToLower is called on it below; only get, in any
            // letter case, can be served from the cache.
            var action = request.GetItemValue("action");
            
            bool loaded = false;

            // The read lock is released before the write lock is taken, because
            // ReaderWriterLockSlim in its default no-recursion mode throws LockRecursionException
            // if a thread that holds a read lock asks for the write lock.
            profileLock.EnterReadLock();
            
            ColumnInfo2 item;
            
            try 
            {
                //if this is a lookup by user, and the user has a profile, then set the profile
                //to the user only profile; otherwise we use the global profile always.
                if (action.ToLower().Equals("get") && (user != null && user.Length > 0 && ProfileConnector.profiles.Contains(user)))
                {
                    item = (ColumnInfo2)ProfileConnector.profiles[user];
                    profile.Jr(item);
                    loaded = true;
                }
                else if (action.ToLower().Equals("get") && (user == null || user.Length == 0) && ProfileConnector.profiles.Contains("_global"))
                {
                    item = (ColumnInfo2)ProfileConnector.profiles["_global"];
                    profile.Jr(item);
                    loaded = true;
                }
            }
            finally
            {
                profileLock.ExitReadLock();         
            }

            // Reached by any action other than get, or by a get with no cached profile for the
            // caller; the cache is rewritten under the write lock even when the connection does
            // not support profile.
            if (!loaded)
            {
                profileLock.EnterWriteLock();
                try
                {
                    //invoke another procedure to execute this
                    var connection = new DataConnection(context.response.H, context.response.X);
                    if (connection.IsSupported("profile"))
                    {
                        //copy all of the inputs into a single data map
                        item = connection.GetReader();
                        // The command receives all request inputs, plus user and action set
                        // explicitly, so it sees the same action that selected this branch.
                        item.Jr(request.GetItem());

                        //always set the user and the action
                        item.Jd("user", user);
                        item.Jd("action", action);
                        connection.PrepareCommand("profile", item);

                        //execute this data map
                        var results = connection.GetLastResults();
                        // A null result set is a failure with code rsbProfile, while an empty set
                        // is allowed and leaves profile as it was.
                        if (results == null)
                            throw new ScriptException("rsbProfile", "An unexpected exception happened in profile event.");

                        //if there is a result dataset - use it, as it should
                        //have the latest profile in it.
                        if (results != null && results.Length > 0)
                        {
                            // Only the first result row is used: each of its profile: columns is
                            // written into profile, and those whose names end in _global also go
                            // into globalProfile.
                            var first = results[0];
                            var names = first.Jc();
                            foreach (var name in names)
                            {
                                if (name.StartsWith("profile:"))
                                {
                                    profile.Jd(name, first.lZ(name));
                                    if (name.EndsWith("_global"))
                                    {
                                        globalProfile.Jd(name, first.lZ(name));
                                    }
                                }
                            }
                        }
                    }
                    
                    //this is this user's profile
                    item = request.CreateItem();
                    // A fresh item filled from profile is cached, not profile itself. An anonymous
                    // caller replaces "_global"; a named caller sets its own entry and then passes
                    // globalProfile to the existing "_global" item through Jr, so that item must
                    // already be cached.
                    item.Jr(profile);

                    //if this is a global profile, update the global profile
                    if (user == null || user.Length == 0)
                    {
                        ProfileConnector.profiles["_global"] = item;
                    }
                    //if this is a user profile, set the user's profile, and the global profile
                    else if (user != null && user.Length > 0)
                    {
                        ProfileConnector.profiles[user] = item;
                        item = (ColumnInfo2)ProfileConnector.profiles["_global"];
                        item.Jr(globalProfile);
                    }
                }
                finally
                {
                    profileLock.ExitWriteLock();         
                }
            }

            //as a final step, take the loaded profile and copy it into the 
            //connector data map
            var keys = storedProfile.Keys.GetEnumerator();
            try
            {
                while (keys.MoveNext())
                {
                    var key = ((string)keys.Current);
                    profile.Jd("profile:" + key, (string)storedProfile[key]);
                }
            }
            finally
            {
                var enumerator = keys as IDisposable;
                if (enumerator != null)
                    enumerator.Dispose();
            }   
            
            //return the data map
            request.Publish();
        }
    }
}
