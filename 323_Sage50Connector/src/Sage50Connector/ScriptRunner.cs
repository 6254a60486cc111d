/*
 * Parses script text into an element tree, acting as the SAX handler of a ScriptParser, and then
 * runs that tree. Text between tags is buffered and turned into rsb:print elements under the
 * parser's current element, and consecutive text in one parent is merged into a single print node.
 * Each closed element is compiled. Errors from creating prints and compiling are collected in a
 * string and raised together once parsing ends. ParseScript or LoadFromFile must run before
 * Render, since Render only executes RootNode.
 */
using System;
using System.IO;
using System.Text;
using System.Data.RSSBus;

namespace Sage50Connector {
  class ScriptRunner : ISaxHandler {

    TextNode currentPrint;

    string errors;
    ScriptElement currentPrintParent;
    string fileName;
    string scriptPath=null;

    ScriptParser parser;

    public bool WrapInScriptTag=true;

    TextBuffer buffer=new TextBuffer();

    bool hasText=false;
    string source="";

    public ScriptElement Root=null;
    public ScriptDocument RootNode=null;

    public ScriptRunner(string file) {
      // The file path is resolved and its directory kept as the script path; with a null file both
      // stay null.
      if(file != null) {
	fileName=FeedUtils.ResolvePath(null, file);
	scriptPath=FeedUtils.GetDirectory(fileName);
      }
      currentPrintParent=null;
      currentPrint=null;
    }

    public ScriptRunner(string file, string path) {
      // Takes the file and path as given, without resolving them.
      fileName=file;
      scriptPath=path;
      currentPrintParent=null;
      currentPrint=null;
    }
    
    public void Render(ExecutionContext context) {
      try {
	if(scriptPath != null) {
	  // Pushed only when known and popped in finally, so nested scripts see their own directory
	  // and the stack stays balanced if execution throws.
	  context.ScriptPaths.Push(scriptPath);
	}
	if(RootNode != null) {
	  RootNode.Execute(context);
	}
      } finally {
	if(scriptPath != null) {
	  context.ScriptPaths.Pop();
	}
      }
    }

    void ParseFile(string file) {
      string content=FeedUtils.ReadText(null, file, ReadMode.Default);      
      this.ParseScript(scriptPath, file, content, null, null);
    }

    // ********** html-specific methods

    void FlushLine() {
      // Prints the buffer up to the first newline and drops a carriage return before it; with no
      // newline, the whole buffer is printed. Example: buffer ab\r\ncd has its newline at 3, steps
      // back over the carriage return to 2, and prints ab.
      int end=buffer.IndexOf("\n");
      string line=null;
      if(end != -1) {
	if((end > 0) && (buffer.CharAt(end-1) == '\r')) end--;
	line=TextUtils.Substring(buffer, 0, end);
      } else {
	line=buffer.GetText();
      }
      Print(line);
    }

    void Print(String text) {
      try {
	// Text with no current element is dropped. While currentPrint belongs to the same parent, text
	// is appended to it; otherwise a new compiled print element is added and becomes currentPrint.
	// Parse errors are added to errors instead of thrown.
	ScriptElement parent=parser.CurrentElement;
	
	if(parent == null) return;
	if((currentPrintParent == parent) && (currentPrint != null)) { currentPrint.Append(text); return; }
	
	ScriptElement print=new ScriptElement(parent, Constants.ScriptNamespace, "rsb:print", "rsb", "print", new NodeList(), new NodeList(), -1, -1, parser, parser.LineNumber);
	print.Text.Append(text);
	ElementCompiler.Compile(print);
	parent.AddChild(print);
	currentPrintParent=parent;
	currentPrint=(TextNode)print.Handler;
      } catch(ParseException error) { errors=errors + "Code: " + error.GetCode() + "\nMessage: " + ExceptionFormatter.GetMessage(error) + "\n"; }
    }
    
    // ********** sax methods

    public void AppendBytes(byte[] bytes) {
      // Unlike AppendText, bytes are printed at once and the buffer cleared; hasText is set so the
      // next element end also flushes.
      if((bytes == null) || (bytes.Length == 0)) return;
      string text=TextEncoding.GetString(bytes);
      buffer.Append(text);
      Print(buffer.GetText());
      hasText=true;
      buffer.SetLength(0);
    }

    public void OnWhitespace(string text) {
    }

    public void EndElement(string uri, string localName, string qualifiedName, bool empty) {
      // Buffered text is flushed before the element is compiled, so it is added as this element's
      // child.
      if(hasText) {
	FlushLine();
      }
      buffer.SetLength(0);
      hasText=false;

      ScriptElement element=parser.CurrentElement;
      
      try {
	ElementCompiler.Compile(element);
	// Clearing currentPrint makes text after this element start a new print node instead of
	// merging across it.
	if(currentPrint != null) {
	  currentPrint=null;
	}
      } catch(ParseException error) {
	errors=errors + error.GetCode() + " -- " + error.GetSource() + " -- ";
	errors=errors + ExceptionFormatter.GetMessage(error) + "\n";
      }
    }
    public void OnEntity(string name) {
    }
    public void OnError(int code, string message) {
    }
    public void OnAttributes(string name, string[] attributes) {
    }
    
    public void AppendText(string text) {
      buffer.Append(text);
    }

    /// <summary>
    /// Comments become print elements holding the text wrapped back in &lt;! and &gt;, so they are
    /// kept as output text.
    /// </summary>
    public void PrintComment(string text) {
      if((text == null) || (text.Length == 0)) return;
      ScriptElement parent=parser.CurrentElement;
      if(parent == null) return;
      
      try {
	ScriptElement print=new ScriptElement(parent, Constants.ScriptNamespace, "rsb:print", "rsb", "print", new NodeList(), new NodeList(), -1, -1, parser, parser.LineNumber);
	print.Text.Append("<!" + text + ">");
	ElementCompiler.Compile(print);
	parent.AddChild(print);
      } catch(ParseException error) { errors=errors + "Code: " + error.GetCode() + "\nMessage: " + ExceptionFormatter.GetMessage(error) + "\n"; }
      // hasText is set even though the buffer holds no new text, so the next element end still
      // runs FlushLine.
      hasText=true;
    }
    
    /// <summary>
    /// Processing instructions are kept as print text the same way, wrapped in &lt;? and ?&gt;.
    /// </summary>
    public void PrintProcessingInstruction(string text) {
      if((text == null) || (text.Length == 0)) return;
      ScriptElement parent = parser.CurrentElement;
      if(parent == null) return;
      
      try {
	ScriptElement print=new ScriptElement(parent, Constants.ScriptNamespace, "rsb:print", "rsb", "print", new NodeList(), new NodeList(), -1, -1, parser, parser.LineNumber);
	print.Text.Append("<?" + text + "?>");
	ElementCompiler.Compile(print);
	parent.AddChild(print);
      } catch(ParseException error) { errors=errors + "Code: " + error.GetCode() + "\nMessage: " + ExceptionFormatter.GetMessage(error) + "\n"; }
      hasText=true;
    }

    public void OnDeclaration(string name, string value) {
    }

    public void EndPrint(string uri, string localName, string qualifiedName, bool empty) {
      if(hasText) {
	FlushLine();
      }
      buffer.SetLength(0);
      hasText=false;
    }
    
    public void OnNamespace(string prefix, string uri) {
    }
    public void LoadFromFile() {
      // Throws a ParseException when the name is empty or the file does not exist on the local
      // file system.
      if((fileName == null) || (fileName.Equals("")))
	throw new ParseException("rsb:parse", "The script filename should be specified.");

      string path=fileName;
      IFileSystem fileSystem=new LocalFileSystem(null);
      try {
	if(!fileSystem.Exists(path, PathType.File)) {
	  throw new IOException();
	}
      } catch(IOException) {
	throw new ParseException("rsb:parse", "The file '" + fileName + "' does not exist.");
      }
      ParseFile(fileName);
    }

    public void ParseScript(string path, string name, string content, string prefix, string suffix) {
      try {
	scriptPath=path;
	// Each call builds a new strict parser and clears errors, so nothing carries over from an
	// earlier parse.
	parser=new ScriptParser(this, this);
	parser.SetStrict(true);
	if(name == null) name="";
	parser.FileName=name;
	parser.ScriptPath=path;	
	parser.SetPrefix("rsb:");
	errors="";

	source=content;
	// The wrapper element declares the script namespace under both the rsb and RSB prefixes,
	// giving the content a single root.
	if(WrapInScriptTag) parser.Parse("<rsb:script xmlns:rsb=\"" + Constants.ScriptNamespace + "\" xmlns:RSB=\"" + Constants.ScriptNamespace + "\">");
	if(prefix != null) parser.Parse(prefix);
	// Offsets are taken after the wrapper and prefix, so reported positions count from the start
	// of content.
	parser.LineOffset=parser.LineNumber-1;
	parser.ColumnOffset=parser.ColumnNumber;
	parser.Parse(content);
	if(suffix != null) parser.Parse(suffix);

	if(WrapInScriptTag) parser.Parse("</rsb:script>");

	// Collected errors fail the parse as one exception even though the parser itself finished.
	if(!errors.Equals(""))
	  throw new ParseException("rsb:parse", "\n" + errors);

	SetRoot();

	if(RootNode == null)
	  throw new ParseException("rsb:parse", "The RSBScript being parsed is not a well structured XML document.");
      } catch(Exception error) {
	// Every failure, including those thrown above, is rethrown as rsb:parse with the collected
	// errors prepended.
	throw new ParseException("rsb:parse", "\n" + errors + "\n " + ExceptionFormatter.GetMessage(error));
      }
    }

    // ********** private methods

    void SetRoot() {
      // The root is the top of the parsed tree, and its compiled handler must be a ScriptDocument
      // for the cast to succeed.
      parser.Navigate("/");
      Root=parser.CurrentElement;
      RootNode=(ScriptDocument)Root.Handler;
    }

  }

}
