/*
 * Holds two pieces of the script engine. FileFeedSource reads a feed file and streams its text
 * into a FeedParser built on the request context. ScriptBuilder parses script markup into an
 * element tree whose root UserData is the executable ScriptBlock. ScriptBuilder acts as the
 * parser's handler: text between elements is gathered in a buffer and turned into rsb:print nodes,
 * and each finished element is turned into a command through CommandFactory. Errors from these
 * callbacks are collected in a string, which ParseScript checks after the whole input has been
 * written.
 */
using System; 

namespace SqlFunctions
{ 
internal sealed class FileFeedSource:DataSource 
{
    private string  fileName = "";
    private FeedParser  parser = null;
    private string  basePath = "";

    /// <summary>
    /// The file path is basePath followed by fileName. fileName starts as "" until SetFileName is
    /// called.
    /// </summary>
    public FileFeedSource(string  path)
    {
        this.basePath = path;
    }
    public FileFeedSource(string  path, bool  isFile)
    {
        this.basePath = path;
    }
    public void  SetFileName(string  fileName)
    {
        this.fileName = fileName;
    }
    /// <summary>
    /// Reads the file in 2048-byte chunks until ReadBuffer returns -1. Each chunk is decoded and
    /// passed to the parser as it arrives. Parser errors are checked only after all input has been
    /// read, and they are thrown with the parser's own code and message.
    /// </summary>
    public void  ReadFile(RequestContext  context, bool  infoOnly) {
        
        var  path = (this.basePath + this.fileName);
        StreamWrapper stream = null;
        try
        {
            var  buffer = new byte[2048];
            int count;
            var  location = path;
            var  fileService = (IFileService )context.CreateService("file.service");
            stream = (StreamWrapper )fileService.OpenRead(location, "r", false);
            this.parser = new FeedParser(context);
            while ((count = stream.ReadBuffer(buffer)) != -1)
            {
                var  text = ConversionHelper.DecodeDefaultRange(buffer, 0, count);
                this.parser.ParseFeed(text);
            }
            if (this.parser.GetErrorCode() != null)
                throw new ScriptException(this.parser.GetErrorCode(), this.parser.GetErrorMessage());
        } catch (System.IO.IOException ioError)
        {
            // The IOException becomes an rsb:call ScriptException that includes the full path. The
            // finally block closes the stream and ignores any IOException from closing.
            throw new ScriptException("rsb:call", "The feed file " + path + " could not be read because of the following error. " + CodedException.MessageOf(ioError));
        } finally {try{if (stream != null) stream.Close();} catch(System.IO.IOException) {} }
    }
    /// <summary>
    /// File sources always throw here; no descriptor is ever returned.
    /// </summary>
    public OperationDescriptor  GetInfo(RequestContext  context) {
        throw new ScriptException("info_not_available", "Info is not available for file calls."); 
    }
}
internal sealed class ScriptBuilder:IMarkupHandler
{
    /// <summary>
    /// The rsb:print command that following text is appended to, as long as printParent is still
    /// the parser's current root node.
    /// </summary>
    private PrintCommand printCommand;
    private string errors;
    public ElementNode RootElement = null;
    private ElementNode printParent;
    public ScriptBlock RootBlock = null;
    private string  fileName;
    private string  scriptName = null;
    public bool  WrapDocument = true;
    private TextBuilder  text = new TextBuilder();
    private bool  hasText = false;
    private MarkupParser parser;
    private string source = "";

    /// <summary>
    /// A non-null name is resolved to a path, and scriptName is taken from TryExecute on that path.
    /// A null name leaves both fields null.
    /// </summary>
    public ScriptBuilder(string  fileName)
    {
        if (fileName != null)
        {
            this.fileName = EngineHelpers.ResolvePath(null, fileName);
            this.scriptName = EngineHelpers.TryExecute(this.fileName);
        }
        this.printParent = null;
        this.printCommand = null;
    }
    public ScriptBuilder(string  fileName, string  scriptName)
    {
        this.fileName = fileName;
        this.scriptName = scriptName;
        this.printParent = null;
        this.printCommand = null;
    }
    /// <summary>
    /// When scriptName is set, it calls nameStack.JY with that name before running RootBlock and
    /// nameStack.JH in finally, so the two calls stay paired even if the block throws.
    /// </summary>
    public void  Execute(RequestContext  context) {
        
        try
        {
            if (this.scriptName != null)
                context.nameStack.JY(this.scriptName);
            if (this.RootBlock != null)
                this.RootBlock.Execute(context);
        } finally { if (this.scriptName != null) context.nameStack.JH(); }
    }
    /// <summary>
    /// The file name is passed as ParseScript's dataType argument, with no prefix or suffix.
    /// </summary>
    private void  ReadCode(string  fileName)
    {
        var  content = EngineHelpers.ReadFileContent(null, fileName, DataConnection.EnableLogging);
        this.ParseScript(this.scriptName, fileName, content, null, null);
    }
    /// <summary>
    /// Flushes the buffered text only up to the first "\n" as found by JQ. If the character before
    /// that position is '\r', it is excluded by stepping lineEnd back one. Without a newline, the
    /// whole buffer is used.
    /// </summary>
    private void  AddCode()
    {
        var  lineEnd = this.text.JQ("\n");
        string  line = null;
        if (lineEnd != -1)
        {
            if (lineEnd > 0 && (this.text.Jw((lineEnd - 1)) == '\r'))
                lineEnd--;
            line = StringUtil.p(this.text, 0, lineEnd);
        }
        else
            line = this.text.ToString();
        AddElements(line);
    }
    /// <summary>
    /// Consecutive text under the same parent is merged into one rsb:print command. A new print
    /// node is created only when the parent changed or printCommand was cleared. Script errors are
    /// appended to errors so that ParseScript can report them all together.
    /// </summary>
    private void AddElements(string  code) {
        
        try
        {
            var  parent = this.parser.rootNode;
            // If the parser has no current node, the text is dropped without an error.
            if (parent == null) return;
            if (this.printParent == parent && printCommand != null)
            {
                this.printCommand.AppendText(code);
                return;
            }
            var  node = new ElementNode(parent, "http://www.melmetro.com/ns?RsbOps/v2/", "rsb:print", "rsb", "print", new ObjectList(), new ObjectList(), -1, -1, this.parser, this.parser.lineNumber);
            node.Content.JY(code);
            CommandFactory.Create(node);
            parent.AppendChild(node);
            printParent = parent;
            printCommand = (PrintCommand)node.UserData;
        } catch (ScriptException scriptError)
        {
            this.errors = (this.errors + ("Code: " + (scriptError.GetErrorCode() + ("\nMessage: " + (CodedException.MessageOf(scriptError) + "\n")))));
        }
    }
    /// <summary>
    /// Null or empty input is ignored. Otherwise the text is decoded, turned into print elements at
    /// once, and hasText is set, which makes the next element end run AddCode.
    /// </summary>
    public void  WriteBytes(byte[] data) {
        
        if (data == null || data.Length == 0)
            return;
        var  decoded = ConversionHelper.DecodeNullTerminated(data);
        text.JY(decoded);
        AddElements(text.ToString());
        hasText = true;
        text.Ja(0);
    }
    public void  OnEntity(string  name)
    {
    }
    /// <summary>
    /// Pending text is flushed before the finished element becomes a command. printCommand is then
    /// cleared, so text after this element starts a new print node.
    /// </summary>
    public void  EndElement(string  name, string  uri, string  localName, bool  empty) {
        
        if (hasText)
            this.AddCode();
        text.Ja(0);
        hasText = false;
        var  node = parser.rootNode;
        try
        {
            CommandFactory.Create(node);
            if (printCommand != null)
                printCommand = null;
        } catch (ScriptException scriptError)
        {
            this.errors = (this.errors + (scriptError.GetErrorCode() + (" -- " + (scriptError.GetFullMessage() + (" -- " + (CodedException.MessageOf(scriptError) + "\n"))))));
        }
    }
    public void  OnDeclaration(string  value)
    {
    }
    public void  OnWarning(int  code, string  message)
    {
    }
    public void  OnElementStart(string  name, string [] attributes)
    {
    }
    public void  AppendText(string  value)
    {
        text.JY(value);
    }
    /// <summary>
    /// Comments are emitted as their own print node, wrapped as "&lt;!value&gt;". printCommand is
    /// not updated, so this node never absorbs later text.
    /// </summary>
    public void  WriteComment(string  value)
    {
        if (value == null || value.Length == 0)
            return;
        var  parent = this.parser.rootNode;
        if (parent == null) return;
        try
        {
            var  node = new ElementNode(parent, "http://www.melmetro.com/ns?RsbOps/v2/", "rsb:print", "rsb", "print", new ObjectList(), new ObjectList(), -1, -1, this.parser, this.parser.lineNumber);
            node.Content.JY("<!" + (value + ">"));
            CommandFactory.Create(node);
            parent.AppendChild(node);
        } catch (ScriptException scriptError)
        {
            this.errors = (this.errors + ("Code: " + (scriptError.GetErrorCode() + ("\nMessage: " + (CodedException.MessageOf(scriptError) + "\n")))));
        }
        hasText = true;
    }
    /// <summary>
    /// Processing instructions are handled like comments but wrapped as "&lt;?value?&gt;".
    /// </summary>
    public void  WriteProcessingInstruction(string  value) {
        
        if (value == null || value.Length == 0)
            return;
        var  parent = this.parser.rootNode;
        if (parent == null) return;
        try
        {
            var  node = new ElementNode(parent, "http://www.melmetro.com/ns?RsbOps/v2/", "rsb:print", "rsb", "print", new ObjectList(), new ObjectList(), -1, -1, this.parser, this.parser.lineNumber);
            node.Content.JY("<?" + (value + "?>"));
            CommandFactory.Create(node);
            parent.AppendChild(node);
        } catch (ScriptException scriptError)
        {
            this.errors = (this.errors + ("Code: " + (scriptError.GetErrorCode() + ("\nMessage: " + (CodedException.MessageOf(scriptError) + "\n")))));
        }
        hasText = true;
    }
    public void  OnAttribute(string  name, string  value)
    {
    }
    /// <summary>
    /// Flushes pending text like EndElement but creates no command for the element.
    /// </summary>
    public void  FlushElement(string  name, string  uri, string  localName, bool  empty)
    {
        if (hasText)
            this.AddCode();
        text.Ja(0);
        hasText = false;
    }
    public void  OnEntityReference(string  name, string  value)
    {
    }
    /// <summary>
    /// A null or empty file name, a file that does not exist, or an IOException during the check is
    /// reported as rsb:parse before any content is read.
    /// </summary>
    public void  CheckScriptFile() {
        
        if (this.fileName == null || this.fileName.Equals(""))
            throw new ScriptException("rsb:parse", "The script filename should be specified.");
        var  path = this.fileName;
        var  fileService = new RoutingFileService(null);
        try
        {
            if (!fileService.Exists(path, ""))
                throw new System.IO.IOException();
        } catch (System.IO.IOException)            { throw new ScriptException("rsb:parse", "The file '" + (this.fileName + "' does not exist.")); }
        this.ReadCode(fileName);
    }
    /// <summary>
    /// The call order is fixed. The parser is configured and errors is reset, then the optional
    /// wrapper open tag, prefix, code, suffix and close tag are written. Collected errors are
    /// checked next, and only then is the tree built. Any exception, including the ones thrown
    /// inside, is rethrown as rsb:parse with the collected errors prepended.
    /// </summary>
    public void  ParseScript(string  scriptName, string  dataType, string  code, string  prefix, string  suffix) {
        
        try
        {
            this.scriptName = scriptName;
            parser = new MarkupParser(this, this);
            parser.SetBuildDom(true);
            if (dataType == null)
                dataType = "";
            this.parser.dataTypeName = dataType;
            this.parser.defaultPrefix = scriptName;
            parser.SetNamespaceFilter("rsb:");
            this.errors = "";
            this.source = code;
            // The wrapper supplies a single rsb:script root and binds both the rsb and RSB
            // prefixes, so a script with several top-level elements still forms one document.
            if (this.WrapDocument)
                parser.WriteString("<rsb:script xmlns:rsb=\"http://www.melmetro.com/ns?RsbOps/v2/\" xmlns:RSB=\"http://www.melmetro.com/ns?RsbOps/v2/\">");
            if (prefix != null)
                parser.WriteString(prefix);
            // unusedCounter and cnt are recorded after the wrapper and prefix are written and
            // before the code, so they reflect where the caller's code starts.
            parser.unusedCounter = (parser.lineNumber - 1);
            parser.cnt = parser.charPosition;
            parser.WriteString(code);
            if (suffix != null)
                parser.WriteString(suffix);
            if (this.WrapDocument)
                parser.WriteString("</rsb:script>");
            if (!this.errors.Equals(""))
                throw new ScriptException("rsb:parse", ("\n" + this.errors));
            BuildTree();
            if (this.RootBlock == null)
                throw new ScriptException("rsb:parse", "The RSBScript being parsed is not a well structured XML document.");
        } catch (System.Exception e)
        {
            throw new ScriptException("rsb:parse", "\n" + (this.errors + ("\n " + (CodedException.MessageOf(e)))));
        }
    }
    /// <summary>
    /// The root node's UserData must be the ScriptBlock created by CommandFactory. If it is null,
    /// ParseScript reports the script as not well structured.
    /// </summary>
    private void  BuildTree()
    {
        parser.SetXPath("/");
        this.RootElement = parser.rootNode;
        this.RootBlock = (ScriptBlock )this.RootElement.UserData;
    }
}
}
