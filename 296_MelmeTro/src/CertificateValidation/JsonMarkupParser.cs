/*
 * Parses JSON text one character at a time with a numbered state machine, throwing 10232 on bad
 * structure and, when buildDom is set, building a DomNode tree that paths can later select.
 * ParseText feeds AppendChar, which records the character into fullText when collecting, advances
 * charCount and runs ProcessChar; each state buffers characters into token and hands finished
 * tokens to FlushToken, while OpenContainer and CloseValue open and close containers and values.
 * containerStack records whether each open container is an object (2) or an array (3), so closing
 * markers are matched and a comma reopens the right kind. Names, values and whitespace go to the
 * writer through the Emit methods when one was given. After parsing, SelectPath, FindNode and
 * PathExists walk the tree from currentNode or documentRoot.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Security;

namespace CertificateValidation
{
    internal sealed class JsonMarkupParser : MarkupReaderBase
    {
        // characters processed
        private int      charCount=0;

        // the parsing state
        private int      state=0;

        // container nesting stack
        private ContainerStack       containerStack=new ContainerStack();

        /// <summary>
        /// Used only when buildDom is false: PushName adds to it and PopName takes its top entry in
        /// place of the name the caller passed.
        /// </summary>
        private ObjectList     nameStack=new ObjectList();

        // node under construction; the DOM root once parsing is complete
        protected internal DomNode     currentNode=null;

        // selected node
        protected internal DomNode     documentRoot=null;    

        // JSON markup storage
        private CharBuffer      fullText=null;
        /// <summary>
        /// Holds the token being read, which is whitespace between markers, a key or a value, until
        /// FlushToken hands it on.
        /// </summary>
        private CharBuffer      token=null;

        // when true, build the DOM tree while parsing.
        private bool     buildDom=false;

        /// <summary>
        /// When true, SelectPath stores the selected node's own V() path in lastPath instead of the
        /// path string the caller gave.
        /// </summary>
        private bool     trackNodePath=true;

        private string   extraWhitespace="";  // additional whitespace characters
        private string   lastPath=""; // xpath of the last node selected

        // last character processed
        private char     lastChar='\0';

        // stream wrapped in parentheses
        private bool     inParentheses=false;
        // pending characters of an escape sequence
        private int      escapeCount=0;

        // raw or non raw string mode
        private bool     decodeEscapes=false;

        // allow characters other than whitespace after the JSON stream
        private bool     trailingAllowed=false;

        // the output writer
        private IMarkupWriter      writer=null;

      /// <summary>
      /// Only an IMarkupWriter output is kept; any other object leaves writer null, and every Emit
      /// method and ReportError then return without doing anything.
      /// </summary>
      public JsonMarkupParser(object output, object owner) : base(owner)
      {
            bool notWriter =! (output is IMarkupWriter);

            if (!notWriter)
            {
               writer=(IMarkupWriter)output;
            }

            this.ResetState();
        }

      // clear the settings for the xpath and memory for markup storage.
        private void ResetState()
        {
            // fullText is recreated rather than dropped, so a reset turns text collection back on
            // even after SetTextCollection(false); state 0 makes the next character start a new
            // stream.
            lastChar='\0';

            this.escapeCount=0;

            this.charCount=0;

            this.state=0;

            this.inParentheses=false;

            containerStack.Reset();

            nameStack.Clear();

            fullText=new CharBuffer();
            token=new CharBuffer();

            currentNode=null;

            this.documentRoot=null;

            this.dZ("utf-8");

            return;
        }

        // forget the current xpath.
        public void Restart()
        {
            // Beyond ResetState, Restart also clears lastPath, so no earlier selection is
            // remembered.
            this.ResetState();

            lastPath="";

            this.dW(null);

            return;
        }

        protected internal override string ResolveText(ConfigurationSource source)
        {
      string result; 
      
      // For a source that rH matches with CacheContent: when source.t() is true the result is
      // Constants.dhl followed by True or False from HasTextCollector; otherwise source.C() sets
      // text collection and Constants.dhl is returned. Any other source goes to the base class.
      bool cond=! source.rH("CacheContent");

      if (!cond)
      {
        cond=!source.t();

        if (!cond)
        {
              result=Constants.dhl+this.HasTextCollector();
        }
        else
        {
        SetTextCollection(source.C());

        result=Constants.dhl;
        }
      }
      else
      {
        result=base.ResolveText(source);
      }

            return result;
     }

        // build the DOM tree while parsing.
        public void SetBuildDom(bool enabled)
        {
            buildDom=enabled;
        }

        // dump full json stream to memory
        public void SetTextCollection(bool enabled)
        {
            // A null buffer stops AppendChar from recording; enabling replaces any buffer already
            // held with a new one.
            fullText=enabled ? new CharBuffer(65536) : null;
        }


        public bool IsDecodingEscapes()
        {
            bool result=this.decodeEscapes;

            return result;
        }

        public void SetDecodingEscapes(bool value)
        {
            this.decodeEscapes=value;
        }

        public bool IsTrailingAllowed()
        {
            bool result=trailingAllowed;

            return result;
        }

        public void SetTrailingAllowed(bool value)
        {
            trailingAllowed=value;
        }

        public bool HasTextCollector()
        {
            bool result=! (fullText==null);

            return result;
        }


        public ObjectList GetRootChildren()
        {
        ObjectList result;
            // With nothing selected an empty ObjectList is returned rather than null, so callers
            // can iterate without a check.
            bool cond=! (this.documentRoot==null);

            if (!cond)
            {
            result=new ObjectList();
            }
            else
            {
            result=this.documentRoot.C();
            }
            return result;
        }

      public bool PathExists(string path)
        {
        bool result;

            // Null, empty and "." count as no path and give false before the tree is touched; a
            // null currentNode, meaning no container has opened since the reset, also gives false.
            bool cond=path != null && !path.Equals("") && !path.Equals(".");

            if (!cond)
            {
                result=false;
            }
            else
            {
            cond=! (currentNode==null);

            if (!cond)
            {
                result=false;
            }
            else
            {

            result=! (FindNode(path)==null);
            }
            }
            return result;
        }

        public void ValidatePath(string path)
        {
            // Empty paths pass silently; any other path must select a node or error 10233 is
            // thrown, and a successful call moves documentRoot as SelectPath does.
            bool cond=path != null && !path.Equals("") && !path.Equals(".");

            if (!cond)
            {
                return;
            }

            cond=SelectPath(path);

            if (!cond)
            {
                throw new CanonicalizationException(10233, "Invalid XPath.");
            }

            return;
        }


        // select the node at the given path in the dom
        public bool SelectPath(string path)
        {
        bool result;

            DomNode node;

            // The same empty-path rule gives false, but a missing tree throws 10234 here instead
            // of returning false.
            bool cond=path != null && !path.Equals("") && !path.Equals(".");

            if (!cond)
            {
                result=false;
            }
            else
            {
            cond=! (currentNode==null);

            if (!cond)
            {
                throw new CanonicalizationException(10234, "DOM tree unavailable (set "+"BuildDOM to true and reparse).");
            }

            node=FindNode(path);

            cond=(node == null);

            // A found node becomes the selection used by relative FindNode calls, GetRootText and
            // GetRootChildren; a miss leaves the old selection and lastPath as they were.
            if (!cond)
            {
                this.documentRoot=node;

                cond=! trackNodePath;

                if (!cond)
                {
                    lastPath=node.V();
                }
                else
                {
                    lastPath=path;
                }
            }

            result=! (node == null);
            }

            return result;
        }

        public DomNode FindNode(string path)
        {
        DomNode found;

            PathTokenizer tokens=new PathTokenizer(path, "/");

            // A path is absolute when it starts with / or nothing is selected yet; absolute paths
            // start at currentNode, relative ones at documentRoot. For example, after a selection,
            // "b" is resolved under the selected node while "/b" starts again from currentNode.
            bool absolute=path.StartsWith("/") || this.documentRoot == null;

            DomNode start=this.documentRoot;

            bool cond=! absolute;

            if (!cond)
            {
                start=currentNode;
            }

            // When tokens.re() is false or there is no start node, start itself is returned, which
            // may be null.
            cond=! tokens.re() || start == null;

            if (!cond)
            {
                start=start.cc(tokens, absolute);
            }

            found=start;

            return found;
        }

        public string GetRootText()
        {
        string result;

            bool cond=! (this.documentRoot==null);

        if (!cond)
        {
            result="";
        }
        else
        {
            // Empty string when nothing is selected; otherwise the text in the selected node's
            // drz, where FlushToken appends decoded values.
            result=this.documentRoot.drz.C();
        }
            return result;
        }

        public void ParseText(string text)
        {
            // All parse state lives in fields, so text can be fed in several chunks across calls;
            // a null text throws from Length.
            int length=text.Length;

            int i=0;

            for (; i < length; i++)
            {
                AppendChar(text[i]);
            }

            return;
        }

        protected internal void AppendChar(char c)
        {
            // charCount is advanced before ProcessChar, so offsets taken while handling a
            // character count from 1: the nodes created for a leading { get offset 1.
            bool cond=fullText==null;

            if (!cond)
            {
                fullText.ry(c);
            }

            this.charCount++;

            ProcessChar(c);

            return;
        }

        private void ProcessChar(char t)
        {
            int closed;

            string word;

          // States: 0 start, 1 before the first marker, 4 before an object key, 5 before a value,
          // 6 in a key, 7 in a quoted value, 8 in a number, 9 in a bare word, 10 before a colon,
          // 11 after a value, 13 after the outermost container.
          int current=this.state;

            bool cond;

          char marker;

        switch (current)
        {
            // an optional opening parenthesis may precede the JSON stream.
          case 0:

             // A character other than ( is reprocessed in state 1, so a stream without parentheses
             // loses nothing.
             this.state=1;

             cond=! (t == '(');

             if (cond)
             {
                ProcessChar(t);

                return;
             }

             // Records that one closing ) may follow the JSON; state 13 accepts it once.
             this.inParentheses=true;

             break;


            // skip whitespace until the first marker; capture the first marker (determine
            // if this looks like json).
          case 1:

             // Whitespace is buffered and passed on as one literal by FlushToken(1) when the next
             // non-whitespace character arrives, so layout reaches the writer; states 4, 5, 10 and
             // 11 do the same.
             cond=! IsWhitespace(t);

             if (!cond)
             {
                BufferChar(t);

                return;
             }

             FlushToken(1);

             marker=t;

             switch (marker)
             {
                case '{':

                 this.OpenContainer(true, 2);

                 break;

                case '[':

                 this.OpenContainer(true, 3);

                 break;

                default:

                 // Only an object or array may begin the stream; a bare value such as 5 throws
                 // 10232.
                 throw new CanonicalizationException(10232, "Invalid JSON markup.");

             }

             break;



            // if a valid object, skip whitespace until the first key; capture the first key.
          case 4:

             // Cleared before each key so state 6 starts outside an escape.
             this.escapeCount=0;

             cond=! IsWhitespace(t);

             if (!cond)
             {
                BufferChar(t);

                return;
             }

             FlushToken(1);

             cond=! (t == '}');

             if (!cond)
             {
                // An immediate } makes an empty object: it is reprocessed in state 11 to pop and
                // check the container, then CloseValue runs. lastChar still holds the previous
                // character during that call, since it is set only after the switch.
                this.state=11;

                ProcessChar(t);

                this.CloseValue();

                break;
             }

             cond=! (t == '"');

             if (!cond)
             {
                // The opening quote is not buffered, so the key token holds only what follows it.
                this.state=6;
             }
             else
             {
                throw new CanonicalizationException(10232, "Invalid JSON markup.");
             }

             break;

            // either a value or an array terminator marker; capture the first value or un-named array
            // terminator; otherwise the value can have leading whitespace.
          case 5:

             this.escapeCount=0;

             cond=! IsWhitespace(t);

             if (!cond)
             {
                BufferChar(t);

                return;
             }

             FlushToken(1);

             cond=! (t == '"');

             if (!cond)
             {
                // The opening quote is buffered with the value, so with decodeEscapes off the
                // emitted value keeps both quotes; DecodeString strips them only when decoding.
                BufferChar(t);

                this.state=7;

                break;
             }

             // Digits, signs, '.', e and E start a number, and state 8 keeps taking any of them.
             cond=! IsNumberChar(t);

             if (!cond)
             {
                BufferChar(t);

                this.state=8;

                break;
             }

             cond=! (t == '{');

             if (!cond)
             {
                this.OpenContainer(true, 2);

                break;
             }

             cond=! (t == '[');

             if (!cond)
             {
                this.OpenContainer(true, 3);

                break;
             }

             cond=! (t == ']');

             if (!cond)
             {
                // A ] where a value was expected is reprocessed in state 11 to close the array.
                this.state=11;

                ProcessChar(t);

                break;
             }

             // Anything else begins a bare word checked in state 9.
             BufferChar(t);

             this.state=9;

             break;

            // expect an object property name colon separator; capture it then expect a value.
          case 10:

             cond=! IsWhitespace(t);

             if (!cond)
             {
                BufferChar(t);

                return;
             }

             FlushToken(1);

             cond=! (t == ':');

             if (!cond)
             {
                // After the colon the value is read in state 5, the same state used for array
                // elements.
                this.state=5;
             }
             else
             {
                throw new CanonicalizationException(10232, "Invalid JSON markup.");
             }

             break;

            // expect either a new object or array value, a collection terminator,
            // or a collection value separator.
          case 11:

             cond=! IsWhitespace(t);

             if (!cond)
             {
                BufferChar(t);

                return;
             }

             FlushToken(1);

             marker=t;

             switch (marker)
             {
                case ',':

                 // A comma does not push: it starts the next member of the container on top of the
                 // stack, going to state 4 for an object or state 5 for an array.
                 this.OpenContainer(false, containerStack.Peek());

                 break;

                case '}':

                 closed=containerStack.Pop();

                 // The popped kind must match the marker, 2 for } and 3 for ]; in [1} the } pops 3
                 // and throws 10232.
                 cond=closed==2;

                 if (!cond)
                 {
                    throw new CanonicalizationException(10232, "Invalid JSON markup.");
                 }

                 // lastChar is { only for an empty object reached from state 4, where currentNode
                 // moves to currentNode.R() and state 4 runs CloseValue itself; otherwise
                 // CloseValue ends the object value here.
                 cond=! (lastChar=='{');

                 if (!cond)
                 {
                    cond=! buildDom;

                    if (!cond)
                    {
                       currentNode=currentNode.R();
                    }
                 }
                 else
                 {
                    this.CloseValue();
                 }

                 // An empty stack means the outermost container has closed, and only trailing
                 // characters are accepted from then on.
                 cond=! (containerStack.Depth()==0);

                 if (!cond)
                 {
                        this.state=13;
                 }

                 break;

                case ']':

                 closed=containerStack.Pop();

                 cond=closed==3;

                 if (!cond)
                 {
                    throw new CanonicalizationException(10232, "Invalid JSON markup.");
                 }

                 cond=!(lastChar=='[');

                 // For [] the element slot that OpenContainer opened got no value, so its name is
                 // popped and, with buildDom, currentNode moves to currentNode.R() before
                 // CloseValue closes the array.
                 if (!cond)
                 {
                    PopName(Constants.dhl);

                    cond=! buildDom;

                    if (!cond)
                    {
                        currentNode=currentNode.R();
                    }
                 }

                 this.CloseValue();

                 cond=! (containerStack.Depth()==0);

                 if (!cond)
                 {
                    this.state=13;
                 }

                 break;

                default:

                 throw new CanonicalizationException(10232, "Invalid JSON markup.");

             }

             break;



            // continue processing within a quoted string.
          case 6:

             // Inside an escape the character is buffered and the count drops; a u sets the count
             // to 4 so the four characters after it are taken without checks. The backslash itself
             // is never buffered in a key.
             cond=(this.escapeCount==0);

             if (!cond)
             {
                BufferChar(t);

                this.escapeCount--;

                cond=!(t=='u');

                if (!cond)
                {
                    this.escapeCount=4;
                }

                break;
             }

             cond=!(t=='\\');

             if (!cond)
             {
                this.escapeCount=1;

                break;
             }

             cond=!(t=='"');

             if (!cond)
             {
                cond=currentNode==null;

                if (!cond)
                {
                    // The key, decoded when decodeEscapes is set, goes to the open node's rH;
                    // FlushToken(2) then pushes the undecoded token as the name.
                    currentNode.rH(DecodeString(token.C()));
                }

                FlushToken(2);

                this.state=10;

                break;
             }

             BufferChar(t);

             break;



            // continue processing within a quoted value.
          case 7:

             // Every character, backslash and closing quote included, is buffered before the
             // checks, so the value token keeps its escapes for DecodeString.
             BufferChar(t);

             cond=(this.escapeCount==0);

             if (!cond)
             {
                this.escapeCount--;

                cond=!(t=='u');

                if (!cond)
                {
                    this.escapeCount=4;
                }

                break;
             }

             cond=!(t=='\\');

             if (!cond)
             {
                this.escapeCount=1;

                break;
             }

             cond=!(t=='"');

             if (!cond)
             {
                // The closing quote ends the value: it is flushed as text, its node closed, and
                // state 11 waits for a comma, } or ].
                FlushToken(0);

                this.CloseValue();

                this.state=11;
             }

             break;




            // continue processing within a non-quoted json value.
          case 8:

             // Whitespace or a comma, } or ] ends a number; that character is reprocessed in state
             // 11 so it still closes or continues the container.
             cond=!IsWhitespace(t) && !IsValueTerminator(t);

             if (!cond)
             {
                FlushToken(0);

                this.CloseValue();

                this.state=11;

                ProcessChar(t);

                break;
             }

             cond=!(IsNumberChar(t));

             if (!cond)
             {
                BufferChar(t);

                break;
             }

             // Any other character inside a number, such as the x in 12x, throws 10232.
             throw new CanonicalizationException(10232, "Invalid JSON markup.");



            // if the value is "true", "false", or "null" then we handle it. otherwise, do not.
          case 9:

             cond=!IsWhitespace(t) && !IsValueTerminator(t);

             if (!cond)
             {
                word=token.C();

                // On its terminator the word must be true, false or null as judged by
                // StringUtil.cT; tru, for example, throws 10232.
                cond=StringUtil.cT(word, "true") || StringUtil.cT(word, "false") || StringUtil.cT(word, "null");

                if (!cond)
                {
                    throw new CanonicalizationException(10232, "Invalid JSON markup.");
                }

                FlushToken(0);

                this.CloseValue();

                this.state=11;

                ProcessChar(t); 

                break;
             }

             // Once token.m() is 5 or more, a further character throws 10232 instead of being
             // buffered.
             cond=token.m()>=5;

             if (!cond)
             {
                BufferChar(t);

                break;
             }

             throw new CanonicalizationException(10232, "Invalid JSON markup.");


             // allow extra characters until the stream is complete; unless trailing characters
             // are allowed, these extra characters must be whitespace.
          case 13:

             // A single ) is accepted when the stream began with (, and clearing the flag makes a
             // second ) be checked like any other character.
             cond=this.inParentheses && (t==')');

             if (!cond)
             {
                // Other characters must be whitespace unless trailingAllowed is set.
                cond=trailingAllowed || IsWhitespace(t);

                if (!cond)
                {
                    throw new CanonicalizationException(10232, "Invalid JSON markup.");
                }

                break;
             }

             this.inParentheses=false;

             break;
        }

            // Set after the switch, including inside recursive calls, so the checks in state 11
            // see the character before the one being handled.
            this.lastChar=t;

            return;
        }

        // decode escape sequences and strip the surrounding quotes
        private string DecodeString(string t)
        {
        CharBuffer output;
        char c;
        int i;
        byte[] bytes;
        string result;

            // Null or empty text, or decoding switched off, is returned as is, quotes and
            // backslashes included.
            bool cond=t != null && t.Length != 0 && this.decodeEscapes;

            if (!cond)
            {
               result=t;
            }
            else
            {
            output=new CharBuffer();

            for (i=0; i < t.Length; i++)
            {
                c=t[i];

                // A backslash in the last position falls through and is copied literally.
                cond=(c != '\\') || !(i < (t.Length - 1));

                if (!cond)
                {
                    i++;

                    c=t[i];

                    char escape=c;

                    switch (escape)
                    {
                        case '"':
                        case '/':
                        case '\\':

                          output.ry(c);

                          break;

                        case 'b':

                          output.ry('\b');

                          break;

                        case 'f':

                          output.ry((char)0x0c);

                          break;

                        case 'n':

                          output.ry('\n');

                          break;

                        case 'r':

                          output.ry('\r');

                          break;

                        case 't':

                          output.ry('\t');

                          break;

                        case 'u':

                          cond=i >= (t.Length - 4);

                          if (!cond)
                          {
                                    bytes=new byte[2];

                                    // The two hex fields from StringUtil.Uo form the high and low
                                    // bytes, so 00 and e9 give (0x00 << 8) | 0xE9 = 0xE9; non-hex
                                    // digits make int.Parse throw FormatException. Adding 4 plus
                                    // the loop's own step moves past the u and all four digits.
                                    bytes[0]=(byte)(int.Parse(StringUtil.Uo(t, i+1, i+3), NumberStyles.HexNumber) & 0xff);

                                    bytes[1]=(byte)(int.Parse(StringUtil.Uo(t, i+3, i+5), NumberStyles.HexNumber) & 0xff);

                                    output.ry((char)(((bytes[0] & 0xff) << 8) | (bytes[1] & 0xff)));

                                    i+=4;

                                    break;
                            }

                          output.ry('\\');

                          output.ry(c);

                          break;

                        // Unknown escapes are kept with their backslash.
                        default:

                          output.ry('\\');

                          output.ry(c);

                          break;
                    }
                }
                else
                {
                // Only a quote in the first or last position is dropped; inner quotes are kept.
                cond=(c != '"') || (i != 0 && i != (t.Length - 1));

                if (!cond)
                {
                    continue;
                }

                output.ry(c);
                }
            }

            result=output.C();
            }

            return result;
        }

        /// <summary>
        /// Opens an object (kind 2) or array (kind 3), pushing the kind only when push is true; a
        /// comma passes false to start the next member of the same container.
        /// </summary>
        private void OpenContainer(bool push, int kind)
        {
            bool cond=! push;

            if (!cond)
            {
                containerStack.Push(kind);
            }

            cond=! (currentNode==null);

            if (!cond)
            {
                // The first container of a stream creates a root node named json even when
                // buildDom is false, so currentNode is non-null from then on and SelectPath can
                // run.
                currentNode=new DomNode(currentNode, "json", this.charCount);

                PushName("json");
            }

            cond=(kind == 2);

            if (!cond)
            {
                cond=! buildDom;

                if (!cond)
                {
                    // An array opens an element slot, an unnamed node when building plus an empty
                    // name, and state 5 waits for its value.
                    currentNode=new DomNode(currentNode, "", this.charCount);
                }

                PushName("");

                this.state=5;
            }
            else
            {
                cond=! buildDom;

                if (!cond)
                {
                    // An object member's node is created without a name; the key read in state 6
                    // is passed to it, and state 4 waits for that key.
                    currentNode=new DomNode(currentNode, this.charCount);
                }

                this.state=4;
            }

            return;
        }

        /// <summary>
        /// Ends the current value: its name is popped and emitted, and with buildDom the node's dsb
        /// gets charCount and, when currentNode.R() is non-null, the node is passed to that node's
        /// rp and currentNode moves there.
        /// </summary>
        private void CloseValue()
        {
            PopName((currentNode == null) ? Constants.dhl : currentNode.t());

            bool cond=! buildDom;

            if (!cond)
            {
                currentNode.dsb=this.charCount;

                cond=currentNode.R()==null;

                if (!cond)
                {
                    currentNode.R().rp(currentNode);

                    currentNode=currentNode.R();
                }
            }

            return;
        }

        private void BufferChar(char t)
        {
            token.ry(t);

            return;
        }

        /// <summary>
        /// Kind 0 finishes a value (decoded, emitted as text and appended to currentNode.drz), kind
        /// 1 passes buffered whitespace to EmitLiteral, and kind 2 pushes a key as a name; each
        /// ends with token.fW(0) before more characters are buffered.
        /// </summary>
        private void FlushToken(int kind)
        {
        string text;

            int current=kind;

            bool cond;
        switch (current)
        {
            case 0:

                    cond=! (token.m()<=0);

                    if (!cond)
                    {
                            text=DecodeString(token.C());

                            EmitText(text);

                            cond=! (currentNode==null);

                            if (!cond)
                            {
                                currentNode.drz.ry(text);
                            }
                    }
                        token.fW(0);

                break;



            case 1:


                cond=! (token.m()<=0);

                if (!cond)
                {
                        EmitLiteral(token.C());
                }

                token.fW(0);

                break;



            case 2:

                    PushName(token.C());

                    token.fW(0);

                break;
        }

            return;
        }

        private bool IsWhitespace(char t)
        {
            // Form feed is char 12; characters in extraWhitespace count as whitespace too.
            bool result=
                (t == ' ') || (t == '\t') || (t == '\n') || (t == '\r') || (t == 12) || (extraWhitespace.IndexOf(t) != -1);

            return result;
        }

        private bool IsNumberChar(char t)
        {
            bool result=
                (t >= '0' && t <= '9') || (t == '-') || (t == '+') || (t == '.') || (t == 'e') || (t == 'E');

            return result;
        }

        private bool IsValueTerminator(char t)
        {
            // Besides whitespace, these three characters end a number or bare word.
            bool result=
                (t == ',') || (t == '}') || (t == ']');

            return result;
        }

        private void PushName(string name)
        {
            // With buildDom the name goes only to the writer; otherwise it is also stacked so
            // PopName can emit the matching name.
            bool cond=buildDom;

            if (!cond)
            {
                nameStack.Add(name);
            }

            EmitElementName(name);

            return;
        }

        private void PopName(string name)
        {
            // Without buildDom the stacked name replaces the argument; the argument itself is used
            // when building or when the stack is empty.
            bool cond=buildDom || !(nameStack.t() > 0);

            if (!cond)
            {
                name=(string)nameStack.vc(nameStack.t()-1);

                nameStack.dZ(nameStack.t()-1);
            }

            EmitName(name);

            return;
        }

      public void EmitText(string text)
      {
        // Value text passes through StringUtil.rQ before the writer sees it; a null writer makes
        // this a no-op.
        bool cond=! (this.writer==null);

            if (!cond)
            {
         return;
            }
            writer.vp(StringUtil.rQ(text));

            return;
        }

        public void EmitName(string name)
        {
            bool cond=! (this.writer == null);

            if (!cond)
            {
                return;
            }

            writer.rW(name);

            return;
        }

        public override void ReportError(int code, string message)
        {
            // Errors go to the writer's Ho; without a writer they are dropped.
            bool cond=! (this.writer == null);

            if (!cond)
            {
                return;
            }

            writer.Ho(code, message);

            return;
        }

        public void EmitLiteral(string text)
        {
            bool cond=! (writer == null);

            if (!cond)
            {
                return;
            }

            writer.vo(text);

            return;
        }

        public void EmitElementName(string name)
        {
            bool cond=! (writer == null);

            if (!cond)
            {
                return;
            }

            writer.rU(name);
            
            return;
        }
    }
}
