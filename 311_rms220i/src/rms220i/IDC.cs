/*
 * Two SOAP response parsers built on IIK. In each, bm maps an element name under the current state
 * to the next numeric state, returning 255 for any name not expected there. OX then acts on the
 * state id with the element's text and hands the filled result object to rC. IDC gathers Execute
 * results as key/value pairs, plus the fault code, message and reason text, into an IDs. IDj keeps
 * only the value whose key is Version, along with the fault code and message, in an IDq.
 */
using System;
using System.Data.Common;
using rms220i;

namespace rms220i {
  /// <summary>
  /// Represents the SOAP output parser for Execute result.
  /// </summary>
  internal sealed class IDC : IIK {
    private string currentKey = "";
    private string currentValue = "";
    internal IDs d = new IDs();

    public IDC(ItN owner) : base(owner) {
    }

    /// <summary>
    /// Example path: Envelope gives 1, Body 2, ExecuteResponse 3, ExecuteResult 5, Results 16,
    /// KeyValuePairOfstringanyType 20, key 21 and value 22; a fault path runs Fault 4, Detail 7 or
    /// Reason 8, then 17, 18 or 19.
    /// </summary>
    protected internal override int bm(int state, string name) {
      int next = 255;
      switch (state) {
        case 0:
          // Envelope
          if (name.Equals("Envelope"))
            next = 1;

          break;
        case 1:
          // Body
          if (name.Equals("Body"))
            next = 2;

          break;
        case 2:
          // ExecuteResponse
          if (name.Equals("ExecuteResponse"))
            next = 3;
          else if (name.Equals("Fault"))
            next = 4;

          break;
        case 3:
          // ExecuteResult
          if (name.Equals("ExecuteResult"))
            next = 5;

          break;
        case 4:
          // Fault
          if (name.Equals("Detail"))
            next = 7;
          else if (name.Equals("Reason"))
            next = 8;

          break;
        case 5:
          // ExecuteResult
          if (name.Equals("ResponseName"))
            next = 9;
          else if (name.Equals("Results"))
            next = 16;

          break;
        case 7:
          // Detail
          if (name.Equals("ErrorCode"))
            next = 17;
          else if (name.Equals("Message"))
            next = 18;

          break;
        case 8:
          // Reason
          if (name.Equals("Text"))
            next = 19;

          break;
        case 16:
          // Results
          if (name.Equals("KeyValuePairOfstringanyType"))
            next = 20;
          break;
        case 20:
          // KeyValuePairOfstringanyType
          if (name.Equals("key"))
            next = 21;
          else if (name.Equals("value"))
            next = 22;

          break;
      }

      return next;
    }

    protected internal override void OX(int id, string name, string text) {
      // Per bm, id 1 is the Envelope state. d.U takes the fault reason text only when no Message
      // was recorded and d.A is false, and d is then passed to rC.
      if (id == 1) {// Body
        if (!d.A && AC.OJ(d.U))
          d.U = d.i;

        rC(d);
      } else if (id == 4) //Fault
        d.A = false;
      else if (id == 19) // Text
        d.i = text;
      else if (id == 17) // ErrorCode
        d.D = text;
      else if (id == 18) // Message
        d.U = text;
      else if (id == 9) // ResponseName
        d.h = name;
      else if (id == 16) // Results
        d.A = true;
      else if (id == 21) // key
        currentKey = text;
      else if (id == 22) { // value
        currentValue = text;
        // A pair is stored only when AC.OJ is false for both texts. currentKey is never reset, so
        // the key element must be handled before its value, or the previous key is reused.
        if (!(AC.OJ(currentKey) || AC.OJ(currentValue)))
          d.H.a(currentKey, currentValue);
      }
    }

    protected internal override void bz(int id, string name) {
    }
  }

  /// <summary>
  /// Represents the value object for SOAP version response data.  
  /// </summary>
  internal sealed class IDq {
    /// <summary>
    /// For storing error code.
    /// </summary>
    public string cjb;

    /// <summary>
    /// For storing error message.
    /// </summary>
    public string a;

    /// <summary>
    /// For storing version data.
    /// </summary>
    public string X = "";

    /// <summary>
    /// Determines whether the version exists.
    /// </summary>
    public bool N = false;

    public IDq() {
    }
  }

  /// <summary>
  /// Represents the output parser for the SOAP version response and its errors.  
  /// </summary>
  internal sealed class IDj : IIK {
    private IDq result = new IDq();
    /// <summary>
    /// Set by each key element and read by the following value element.
    /// </summary>
    private bool isVersionKey = false;

    public IDj(ItN owner) : base(owner) {
    }

    /// <summary>
    /// Example path: Envelope gives 1, Body 2, Fault 16, Detail 17, OrganizationServiceFault 18,
    /// then ErrorCode 19 or Message 20; there is no Reason state here, unlike IDC.
    /// </summary>
    protected internal override int bm(int state, string name) {
      int next = 255;
      switch (state) {
        case 0:
          // Envelope
          if (name.Equals("Envelope"))
            next = 1;

          break;
        case 1:
          // Body
          if (name.Equals("Body"))
            next = 2;

          break;
        case 2:
          // ExecuteResponse
          if (name.Equals("ExecuteResponse"))
            next = 3;
          else if (name.Equals("Fault"))
            next = 16;

          break;
        case 3:
          // ExecuteResult
          if (name.Equals("ExecuteResult"))
            next = 4;

          break;
        case 16:
          // Fault
          if (name.Equals("Detail"))
            next = 17;

          break;
        case 4:
          // ExecuteResult
          if (name.Equals("ResponseName"))
            next = 5;
          else if (name.Equals("Results"))
            next = 6;

          break;
        case 17:
          // Detail
          if (name.Equals("OrganizationServiceFault"))
            next = 18;

          break;
        case 6:
          // Results
          if (name.Equals("KeyValuePairOfstringanyType"))
            next = 7;

          break;
        case 18:
          // OrganizationServiceFault
          if (name.Equals("ErrorCode"))
            next = 19;
          else if (name.Equals("Message"))
            next = 20;

          break;
        case 7:
          // KeyValuePairOfstringanyType
          if (name.Equals("key"))
            next = 8;
          else if (name.Equals("value"))
            next = 9;

          break;
      }

      return next;
    }

    protected internal override void OX(int id, string name, string text) {
      // Id 3 is ExecuteResponse per bm; a Fault (16) also hands the result to rC, but with N
      // forced to false.
      if (id == 3)
        rC(result);
      else if (id == 16) {
        result.N = false;
        rC(result);
      } else if (id == 19)
        result.cjb = text;
      else if (id == 20)
        result.a = text;
      else if (id == 8) {
        // isVersionKey carries over to the next value, so only a value that follows a key matching
        // Version sets X and marks N true.
        isVersionKey = AC.tx(text, "Version");
      } else if (id == 9 && isVersionKey) {
        result.X = text;
        result.N = true;
      }
    }

    protected internal override void bz(int id, string name) {
    }
  }
}
