/*
 * Builds a SOAP envelope from parameters the caller has collected and sends it through a Dg
 * request object. It then either keeps the whole response text or, when streaming, parses the
 * response piece by piece into rows of column values. Callers set the method, namespaces, header,
 * parameters and result path, call W(true) if they want streaming, and then call k or T to send.
 * While streaming, r feeds response chunks to the parser, which calls b at each start tag and K at
 * each end tag; these two keep the xpath string, the current row and any pending subquery rows.
 * Finished rows go to ctx through G, and errors caught inside callbacks are kept in
 * pendingException and rethrown by k once the call returns.
 */
using System;
using System.Data.SqlTypes;

using rfo160;

namespace rfo160R
{
  // Salesforce SOAP connect object with SOAP response parsing
  class DnD : DB, Dl, Rv
  {
    /// <summary>
    /// When true, element type attributes are tracked on typeStack so that columns get dotted names
    /// like "Account.Name"; set by uk.
    /// </summary>
    private bool parseTypes;
    /// <summary>
    /// Lower-cased tag or type name mapped to an alias, filled by uG; a tag found here is treated
    /// by b as a nested object or a subquery.
    /// </summary>
    private uv<string, string> typeAliases;

    // Variables initialized from ctor
    private DDX ctx = null;
    /// <summary>
    /// Must be set through P before W(true), because W reads it and strips any trailing slash.
    /// </summary>
    private String resultPath = null;  // XPath of the result element

    // Variables initialized from SOAP call
    private String responseText = "";
    private byte[] byteSOAPResponse = null;
    private DBu rgSOAPResponse = new DBu();
    private String soapHeader = null;
    private String soapRequest = null;  // Prepared SOAP body
    private String soapwsdlns = null;
    private String logFileName = null;
    private String soapns = null;
    private String soapMethod = null;

    private DBu rawParameters = new DBu();
    private DBu parameters = new DBu();
    private DBu methodParameters = new DBu();
    private DBu wrapperTags = new DBu();
    private DHi envelopeAttributes = new DHi();
    private DHi requestHeaders = new DHi();
    /// <summary>
    /// Created only by W(true); PushType reads the current element's attributes from it, so typed
    /// parsing needs streaming.
    /// </summary>
    private DKu parser = null;
    private DHi soapParams = null;
    /// <summary>
    /// Slash-joined names of the open elements with prefixes stripped; b appends "/tag" and K cuts
    /// it back by the tag length plus one.
    /// </summary>
    private DHJ xpath = new DHJ();
    /// <summary>
    /// Row for the result element that is open now; null outside it, and that null state lets K
    /// read the done, queryLocator and size values.
    /// </summary>
    private DBu currentRow = null;
    /// <summary>
    /// Row for a records element inside a subquery; K moves it to pendingRows when that element
    /// closes.
    /// </summary>
    private DBu childRow = null;
    private String columnName = null;
    private String propertyMap = null;
    private DHJ text = new DHJ();
    private bool inElement = false;
    /// <summary>
    /// Column name mapped to its position in a row, given out in first-seen order by SetValue
    /// through columnCount.
    /// </summary>
    private DHi columnIndexes = new DHi();
    private DHi columnProperties = new DHi();
    private int columnCount = -1;
    /// <summary>
    /// Stack of Dnv entries for the typed elements that enclose the current position.
    /// </summary>
    private DHK typeStack = null;
    /// <summary>
    /// Subquery child rows held until the outer result closes; K then fills each one with the outer
    /// row's values before adding it.
    /// </summary>
    private DBu pendingRows = null;
    private DBu rows = null;
    private string resultSize = null;
    private string doneValue = null;
    private string queryLocator = null;

    private iB pendingException = null;  // Exception thrown from the streaming parser
    private iS responseBuffer = null;    // Storage for an SOAP response in progress
    private Boolean inSubquery = false;
    private int rowCount = 0;
    private Boolean streaming = false;
    private Boolean consume = false;
    private Boolean requireNested = false;
    private Boolean hasNested = false;

    /// <summary>
    /// Keeps the context and resets all request and parse state through M().
    /// </summary>
    public DnD(DDX ctx)
    {
      this.ctx = ctx;
      M();
    }

    /// <summary>
    /// Clears the header, method, namespaces, parameter lists, response text and parse state;
    /// streaming is switched off, so W(true) must be called again after each reset.
    /// </summary>
    public void M()
    {
      this.H("");
      q("");
      this.J("");
      x("");
      parameters = new DBu();  methodParameters = new DBu();  rawParameters = new DBu();  wrapperTags = new DBu();
      z("");
      responseText = "";
      envelopeAttributes = new DHi();
      soapParams = new DHi();
      streaming = false;
      typeAliases = new uv<string, string>();
      queryLocator = null;
      this.xpath = new DHJ();
      currentRow = null;  childRow = null;
      columnName = null;
      text = new DHJ();
      inElement = false;

      typeStack = new DHK();
      columnCount = 0;
      this.pendingRows = new DBu();
      rows = new DBu();

    }

    /// <summary>
    /// Writes the envelope; a merge call also declares the xsi namespace. If a prepared body was
    /// set through B(string), it replaces the whole generated method element.
    /// </summary>
    private String H()
    {
      DHJ ret = new DHJ();
      ret.wt("<?xml version=\"1.0\" encoding=\"utf-8\"?>");

      // Add the required name spaces
      if (soapMethod.Equals("merge"))
      {
        ret.wt("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");
      }
      else
      {
        // Start Envelope
        ret.wt("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"");
      }
        // Iterate through the envelope attributes
        DHv attrIt;
        for (attrIt = envelopeAttributes.N(); attrIt.bZ(); )
        {
          string key = (string)attrIt.bI();
          ret.wt(" ");
          if (!(iu.Up(key)))
          {
            ret.wt(":");
            ret.wt(key);
          }
          ret.wt("=\"");
          ret.wt((string)envelopeAttributes.H(key));
          ret.wt("\"");
        }

      ret.wt(">");

      // [0] If SOAP Header has content add it
      if (iu.Up(soapHeader) == false)
      {
        ret.wt("<SOAP-ENV:Header>");
        ret.wt(soapHeader);
        ret.wt("</SOAP-ENV:Header>");
      }

      // [1] Add Body start
      ret.wt("<SOAP-ENV:Body>");

      // A prepared body skips all parameter lists; otherwise the order is method parameters,
      // wrapper tags, name/value parameters, then raw fragments.
      if (iu.Up(L()) == false)
      {
        // Send the prepared SOAP message
        ret.wt(L());
      }
      else
      {
        // [2] Start SOAP method tag
        ret.wt("<");
        ret.wt(soapMethod);
        ret.wt(" xmlns=\"");
        ret.wt(this.soapwsdlns);
        ret.wt("\">");

        // Write SOAP method parameters
        DHv it;
        for (it = methodParameters.W(); it.bZ();)
        {
          // Each entry is a one-pair DHi: its first key is the tag name and its value is the
          // element text; null or empty values are left out.
          DHi entry = (DHi)it.bI();
          DHv entryIt = entry.N();
          string k = (string)entryIt.bI();
          string v1 = (string)entry.H(k);
          if ((v1 != null) && (!v1.Equals("")))
          {
            ret.wt("<");
            ret.wt(k);
            ret.wt(">");
            ret.wt(iu.Uq(v1));
            ret.wt("</");
            ret.wt(k);
            ret.wt(">");
          }
        }

        // Open wrapper tags with their attribute lists
        for (it = wrapperTags.W(); it.bZ();)
        {
          DHi entry = (DHi)it.bI();
          DHv entryIt = entry.N();
          string tagName = (string)entryIt.bI();
          string attrs = (string)entry.H(tagName);
          ret.wt("<");
          ret.wt(tagName);
          if (iu.Up(attrs) == false)
          {
            ret.wt(" ");  // Write a space between the tag name and the attribute list
            ret.wt(attrs);
          }
          ret.wt(">");
        }

        // Write each name/value parameter
        for (it = parameters.W(); it.bZ();)
        {
          DHi entry = (DHi)it.bI();
          DHv entryIt = entry.N();
          string k = (string)entryIt.bI();
          string val = (string)entry.H(k);
          if (val == null || val.Equals("")) {
            continue;
          }
          ret.wt("<");
          ret.wt(k);
          ret.wt(">");
          ret.wt(iu.Uq(val));
          ret.wt("</");
          ret.wt(k);
          ret.wt(">");
        }
        // Raw fragments are written as given, after the name/value parameters and still inside the
        // wrapper tags.
        for (it = rawParameters.W(); it.bZ();)
        {
          string raw = (string)it.bI();
          ret.wt(raw);
        }

        // Close wrapper tags
        for (it = wrapperTags.W(); it.bZ();)
        {
          DHi entry = (DHi)it.bI();
          DHv entryIt = entry.N();
          string tagName = (string)entryIt.bI();
          ret.wt("</");
          ret.wt(tagName);
          ret.wt(">");
        }
        ret.wt("</");
        ret.wt(soapMethod);  // Close SOAP method
        ret.wt(">");
      }
      ret.wt("</SOAP-ENV:Body>");
      ret.wt("</SOAP-ENV:Envelope>");
      return ret.ToString();
    }

    /// <summary>
    /// Turning streaming on makes this object both parser callback targets and strips a trailing
    /// slash from resultPath so it can match xpath strings exactly. For example,
    /// "/Envelope/Body/queryResponse/result/" becomes ".../result". It also starts fresh response
    /// lists and a fresh buffer.
    /// </summary>
    public void W(Boolean v)
    {
      streaming = v;
      if (v)
      {
        parser = new DKu(this, this);
        parser.T(false);
        parser.C(false);
        parser.a(false);
        parser.N("CheckPendingException=false");

        if (this.resultPath.EndsWith("/"))
        {
          int len = this.resultPath.Length;
          this.resultPath = DHR.k(this.resultPath, 0, len - 1);
        }
        rgSOAPResponse = new DBu();  rows = new DBu();
        responseBuffer = new iS();
      }
    }

    public void s(String props)
    {
      this.propertyMap = props;
    }

    public void T() { k((string)null); }
    /// <summary>
    /// Sends the built envelope with the SOAPAction value set to wsdlns + "/" + method. A nonzero
    /// xpath afterwards means a start tag had no matching end tag. An ie error that carries a
    /// message is replaced by the response's faultstring if that can be parsed; otherwise the
    /// original message is rethrown.
    /// </summary>
    public void k(String path)
    {
      Dg sd;
      if (this.ctx == null)
        throw DwT.J("SoapException", "Internal MelmeTro error: ctx is null in call to ExecSoapService");

      sd = new Dg(this.ctx.bj(), path);
      // Copy request headers onto the object
      try
      {
        DHv hdrIt;
        for (hdrIt = requestHeaders.N(); hdrIt.bZ();)
        {
          string key = (string)hdrIt.bI();
          string value = (string)requestHeaders.H(key);
          sd.s(key, value);
        }
        // Clearing here makes the request headers apply to this one call only.
        requestHeaders.Clear();

        sd.s("SOAPAction", this.soapwsdlns + "/" + this.soapMethod);
        sd.J("text/xml; charset=utf-8");
        sd.B(H());

        try
        {
          if (this.streaming)
            sd.P((DB)this);  // SOAP stream callback interface
          sd.D(R());
          // If any xpath exists in the symbol, they weren't popped
          if (this.xpath.x() != 0)
            throw DwT.J("SoapException", iu.RL("The response received from Salesforce was invalid. XPath: {0}", new string[] { this.xpath.ToString() }));
        }
        catch (ie soapError)
        {
          if (!(iu.Up(soapError.V())))
          {
            DKu soapResp = new DKu(null, this);
            soapResp.T(true);
            soapResp.C(true);
            try
            {
              soapResp.G(sd.J());
              soapResp.ed("/soapenv:envelope/soapenv:body/soapenv:fault/faultstring");
            }
            catch (Exception)
            {
              throw new ie(soapError.V());  // Parsing failed, throw the original error
            }
            throw new ie(soapResp.Y());
          }
        }
        // Only a non-streaming call keeps the full response text; a streaming call leaves its
        // results in rows.
        if (!this.streaming)
          responseText = sd.J();
        // Errors kept by the parser callbacks surface here, after the request has finished.
        if (pendingException != null)
          throw pendingException;

      }
      finally
      {
        if (sd.o() == false) sd.B();
      }
    }

    /// <summary>
    /// Hands each collected row to ctx together with the merged column property map, then empties
    /// rows. An iB error stops the loop, but rows is cleared anyway.
    /// </summary>
    public void G(DDX c)
    {
      DHi props = M(this.propertyMap);

      try
      {
        for (int i = 0; i < this.rows.L(); i++)
        {
          DiT osf = (DiT)(object)ctx.by();
          osf.bh(true);
          osf.bm((DBu)rows.e(i));
          osf.bX(props);
          ctx.bg();
        }
      }
      catch (iB)
      {
      }
      this.rows.Clear();
    }

    // Return a properties bag of [prefix:variable] = value
    public DHi M(String propsCsv)
    {
      DHi ret = new DHi();
      if (!(iu.Up(propsCsv)))
      {
        string[] csvLst = iu.U(propsCsv, true, (string)";");
        foreach (string pair in csvLst)
        {
          string[] kv = iu.U(pair, true, (string)"=");
          ret.i(kv[0], kv[1]);
        }
      }
      return MergeProperties(this.columnIndexes, ret);
    }

    /// <summary>
    /// Queues a name/value parameter; the second argument becomes the element text.
    /// </summary>
    public void a(String val, String ns)
    {
      DHi entry = new DHi();
      entry.i(val, ns);
      parameters.Add(entry);

    } // end method

    /// <summary>
    /// Queues a method-level parameter, which is written before any wrapper tag.
    /// </summary>
    public void H(String val, String ns)
    {
      DHi entry = new DHi();
      entry.i(val, ns);
      methodParameters.Add(entry);
    }

    public void i(String val)
    {
      rawParameters.Add(val);
    }

    /// <summary>
    /// Queues a wrapper element name together with its raw attribute string.
    /// </summary>
    public void B(String val, String ns)
    {
      DHi entry = new DHi();
      entry.i(val, ns);
      wrapperTags.Add(entry);
    }

    // Add attribute to the envelope
    public void k(String key, String val)
    {
      if (!(iu.Up(key))) {
        this.envelopeAttributes.i(key, val);
      } else {
        this.envelopeAttributes.i("", val);
      }
    }

    // Set default namespace to the envelope
    public void C(String val)
    {
      this.envelopeAttributes.i("", val);
    }

    public void P(String val)
    {
      this.resultPath = val;
    }

    public String N()
    {
      return responseText;
    }

    public String i()
    {
      return soapHeader;
    }

    public void q(String val)
    {
      soapHeader = val;
    } // end method

    public String L()
    {
      return soapRequest;
    } // end method

    public void B(String val)
    {
      soapRequest = val;
    } // end method

    public void J(String val)
    {
      soapMethod = val;
    }  // Overwrite the SOAP method name

    public void x(String val)
    {
      soapwsdlns = val;
    } // end method

    public void H(string val)
    {
      logFileName = val;
    }

    public String R()
    {
      return soapns;    // Namespace
    } // end method

    public void z(String val)
    {
      soapns = val;
    } // namespace

    public DBu a() { return rgSOAPResponse; }

    public byte[] V() { return byteSOAPResponse; }

    // Map each column to its property name, falling back to the lower-cased column name
    private DHi MergeProperties(DHi columns, DHi props)
    {
      if (columns == null)
        return null;
      DHv it = iu.Fd(columns);
      while (it.bZ())
      {
        object orig = it.bI();
        object val = columns.H(orig);
        if (orig is string)
        {
          string lower = ((string)orig).ToLower();
          string name = "";
          if (props.ContainsKey(lower))
            name = "" + props.H(lower);
          else
            name = lower;
          columnProperties.i(name, val);
        }
        else
          columnProperties.i(orig, val);
      }
      return columnProperties;
    }

    // Stuff a variable-length DBu until "index" length
    private void SetColumn(DBu row, Object value, int index)
    {
      // Pads the row with nulls up to the index. For example, a row of length 1 and index 3 gets
      // three nulls, reaching length 4, and then slot 3 is set.
      int len = row.L();
      for (; len <= index; len++)
      {
        row.Add(null);
      }
      row.L(value, index);
    }

    private void AddRow(DBu row)
    {
      // Add the row
      rows.Add(row);

      // The first row goes to ctx at once through G, but only if a queryLocator has already been
      // read.
      if ((rowCount == 0) && (ctx != null) && (queryLocator != null))
        G(ctx);

      rowCount++;
    }

    private void SetValue(DBu row, string key, string val)
    {
      // An unknown name gets the next index: "Id" gets 0, then "Name" gets 1, and a later "Id"
      // reuses 0.
      object index = columnIndexes.H(key);
      int column;
      if (index == null)
      {
        // If the name isn't known yet, assign the next column.
        column = columnCount++;
        columnIndexes.i(key, column);
      }
      else
        column = (int)index;
      SetColumn(row, val, column);
    }

    // XMLPullCallbacks
    public void w(int depth, String value) { }
    public void w(String ns, int depth, String value) { }
    public void u(int depth, String value) { }
    public void v(int depth) { }
    public void v(int depth, String value) { }
    public void d(String name, String value) { }
    public void u(int depth, String name, String value) { }
    public void E(String value, bool[] flags) { }

    public void r(byte[] data, String a1, String a2, String a3, bool[] flags) { byteSOAPResponse = data; }
    public void d(String value) { rgSOAPResponse.Add(value); }

    public void n(String a1, String a2, String a3, String a4, String a5, bool flag)
    {
    }

    public void E(int value) {}


    public void v(String name, int depth, String value)
    {
    }

    /// <summary>
    /// Only chunks of kind 1 are parsed; each chunk is added to the buffer before the parser is
    /// fed, and parse errors are kept for k to rethrow.
    /// </summary>
    public void r(int kind, long offset, int length, byte[] data)
    {
      if ((kind == 1) && (parser != null))
      {
        try
        {
          responseBuffer.C(data);
          parser.G(responseBuffer.H());
        }
        catch (iB e)
        {
          pendingException = e;
        }
      }
    }

    /// <summary>
    /// Text is collected only between a start tag and the next start or end tag. A conversion
    /// failure clears the text and records a pending error.
    /// </summary>
    public void nE(String buff)
    {
      try
      {
        if (inElement)
        {
          text.wt(iu.Uh(buff));
        }
      }
      catch (Exception)
      {
        // Looks like this is a binary response
        text.k(0);  // Reset the string builder
        pendingException = DwT.J("soap", "Unable to process SOAP response, conversion from byte to string failed.");
      }
    }

    // For consuming an entire response
    public void nO(String bufff) { }

    /// <summary>
    /// When the result element closes, the outer row is finished first. The queryLocator is added
    /// as the "rows@next" column, pending subquery rows are merged with the outer row and added,
    /// and otherwise the outer row itself is added.
    /// </summary>
    public void K(String ns, String tag, String prefix, bool bIsEmptyElement)
    {
      tag = this.StripPrefix(tag);

      string total = this.xpath.ToString();
      if (total.Equals(this.resultPath))
      {
        // Outer root

        if ((queryLocator != null) && (currentRow != null))
          SetValue(currentRow, "rows@next", queryLocator);
        if (this.pendingRows.L() > 0)
        {
          // Process all the collected rows
          for (int i = 0; i < pendingRows.L(); i++)
          {
            DBu pending = (DBu)pendingRows.H(i);
            if (currentRow != null)
            {
              // Fill in the outer row's values
              for (int y = 0; y < currentRow.L(); y++)
              {
                Object value = currentRow.H(y);
                if (value != null)
                  SetColumn(pending, value, y);
              }
            }
            AddRow(pending);
          }
          this.pendingRows = new DBu();
        }
        else if ((currentRow != null) && (consume == false))
        {
          Dnv top = (typeStack.J() == 0) ? null : (Dnv)typeStack.T();
          // With typed parsing and requireNested both on, a row with no nested object is dropped
          // unless the enclosing type is AggregateResult.
          if (!(parseTypes && !hasNested && requireNested && (top == null || !top.fIsAggregateResult)))
            AddRow(currentRow);
        }
        currentRow = null;
        hasNested = false;
        if (parseTypes)
          typeStack.P();
      }

      // Update the type stack after the root handling above.
      if (parseTypes)
      {
        // An end tag that matches the top type pops it. Closing "records" inside a subquery moves
        // the child row to pendingRows, and closing an alias tag that was never pushed ends
        // subquery mode.
        Dnv top = (typeStack.J() == 0) ? null : (Dnv)typeStack.T();
        if ((top != null) && top.type.Equals(tag))
        {
          typeStack.P();
          if ((top.type.Equals("records")) && inSubquery)
          {
            this.pendingRows.Add(childRow);
            childRow = null;
          }
        }
        else if (typeAliases.ContainsKey(tag.ToLower()))
          inSubquery = false;
      }


      // The done, queryLocator and size values are read only while no row is open, which keeps
      // them from being taken for record columns.
      if ((tag.Equals("done")) && (currentRow == null) && (this.xpath.D("result/done") != -1))
        doneValue = text.ToString();
      else if ((tag.Equals("queryLocator")) && (currentRow == null) && (this.xpath.D("result/queryLocator") != -1))
        queryLocator = text.ToString();
      else if ((tag.Equals("size")) && (currentRow == null) && (this.xpath.D("result/size") != -1))
        resultSize = text.ToString();
      else if ((currentRow != null) && (this.columnName != null) && (inElement == true))
      {
        // Inside a subquery, values go to the child row rather than the outer row.
        DBu target = (inSubquery) ? childRow : currentRow;
        if (target != null)
          SetValue(target, columnName, text.ToString());
      }

      // Pops the tag from the path: "/a/result/Id" closing "Id" (length 2) is cut by 3, leaving
      // "/a/result".
      int len = this.xpath.x() - (tag.Length + 1);
      this.xpath.k(len);
      text.k(0);
      inElement = false;
      this.columnName = null;
    }

    /// <summary>
    /// "sf:Id" becomes "Id"; a name with no colon is returned unchanged.
    /// </summary>
    private string StripPrefix(string name)
    {
      string tag = name;
      int at = name.IndexOf(":");
      if (at != -1)
        tag = DHR.W(name, at + 1);
      return tag;
    }

    public void nA(String value) { }
    public void yw(String name, String[] values) { }
    public void nS(String value) { }
    public void nl(String value) { }
    public void np(String value) { }
    public void yu(String name, String value) { }

    /// <summary>
    /// Opening the result element starts a new row. Elements below it get a column name, which
    /// typed parsing turns into the enclosing type's full name plus "." plus the tag, or the bare
    /// tag under AggregateResult.
    /// </summary>
    public void b(String ns, String tag, String prefix, bool bIsEmptyElement)
    {
      tag = this.StripPrefix(tag);
      this.xpath.wt("/" + tag);
      string path = this.xpath.ToString();
      if (path.Equals(this.resultPath))
      {
        // Pushed on the outer element of a SOAP result
        this.currentRow = new DBu();
        if (this.parseTypes)
          PushType(tag);
      }
      if ((this.xpath.D(resultPath) != -1) && this.xpath.x() > this.resultPath.Length && this.currentRow != null)
      {
        this.columnName = DHR.C(this.xpath, this.resultPath.Length + 1);
        if (this.parseTypes)
        {
          string lower = tag.ToLower();
          // An alias tag that does not end in "__c" pushes a type. If no prefixed type attribute
          // is found, it opens a subquery; if one is found, it is a nested object. Neither case is
          // a column itself.
          if (!(lower.EndsWith("__c") || !typeAliases.ContainsKey(lower)))
          {
            Dnv nested = PushType(tag);
            if (nested == null)
              inSubquery = true;
            else
              hasNested = true;
            columnName = null;
          }
          else
          {
            if (inSubquery)
            {
              if (tag.Equals("records"))
              {
                columnName = null;
                PushType(tag);
                childRow = new DBu();
              }
              else
              {
                Dnv top = (Dnv)typeStack.T();
                columnName = top.fullName + "." + tag;
              }
            }
            else
            {
              Dnv top = (Dnv)typeStack.T();
              if (top.fIsAggregateResult)
              {
                columnName = tag;
              }
              else
              {
                columnName = top.fullName + "." + tag;
              }
            }
          }
        }
      }
      else
      {
        // Outer doc
        this.columnName = null;
      }
      // Clears the text so only this element's own content is collected.
      text.k(0);
      inElement = true;
    }

    /// <summary>
    /// Pushes type information for an element and returns it. "owner", "who" and "what" use their
    /// own name, and other elements need a prefixed "type" attribute. For example, "records" with
    /// type="sf:Contact" looks up the alias for "contact" and falls back to "Contact"; null means
    /// nothing was pushed.
    /// </summary>
    private Dnv PushType(String name)
    {
      Dnv info;

      if (name.ToLower().Equals("owner") || name.ToLower().Equals("who") || name.ToLower().Equals("what"))
      {
        info = new Dnv();
        info.type = name;
        info.fullName = name;
        typeStack.W(info);
        return info;
      }

      string attrName = null;
      string typeValue = null;
      DBu attrs = parser.B();
      for (int i = 0; i < attrs.L(); i++)
      {
        attrName = ((DKX)attrs.e(i)).J();

        if (attrName.Equals("type"))
          typeValue = ((DKX)attrs.e(i)).G();
        if (typeValue != null)
        {
          int colon = typeValue.IndexOf(":");

          // DataType without namespace
          String localType = DHR.W(typeValue, colon + 1);

          // Inside records, the alias is looked up by the declared type; for any other element it
          // is looked up by the tag name.
          String key = (name.Equals("records")) ? localType : name;

          if (colon != -1)
          {
            info = new Dnv();
            info.type = name;
            // Get actual type
            string alias = typeAliases.B(key.ToLower());
            if ((alias == null) || alias.Equals(""))
            {
              info.fullName = localType;
            }
            else
            {
              info.fullName = alias;
            }

            if (info.fullName.Equals("AggregateResult"))
              info.fIsAggregateResult = true;
            typeStack.W(info);
            return info;
          }
        }
      }
      return null;
    }

    public void yv(String name, String value) { }

    public void uk(Boolean v) { parseTypes = v; }
    /// <summary>
    /// Parses "name=alias,name" into typeAliases with lower-cased keys; a pair with no value maps
    /// to "", so PushType falls back to the local type.
    /// </summary>
    public void uG(String aliases)
    {
      String[] pairs = iu.U(aliases, true, ",");
      foreach (string pair in pairs)
      {
        String[] s = iu.U(pair, true, "=");
        typeAliases.R(s[0].ToLower(), (s.Length > 1) ? s[1] : "");
      }
    }

    /// <summary>
    /// When true, an outer row is added only through its merged subquery rows, never on its own.
    /// </summary>
    public void ut(Boolean v) { consume = v; }
    /// <summary>
    /// When true, typed parsing drops rows that have no nested object (see K).
    /// </summary>
    public void uM(Boolean v) { requireNested = v; }
  }
}  // end of namespace
