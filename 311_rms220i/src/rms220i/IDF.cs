/*
 * Parses an ExecuteMultiple-style response into an IDx. bm numbers the elements down to each
 * ExecuteMultipleResponseItem and its fault, request index and result pairs. OX fills a working
 * IDF for each item, appends it to result.t when the item's state 16 is handled, and then starts a
 * fresh IDF. Fault text goes into the shared IDx, and state 1 passes the IDx to rC.
 */
using System;
using System.Data.CData;

namespace rms220i {
  /// <summary>
  /// One response item: O holds its RequestIndex text and D holds its result key/value pairs.
  /// </summary>
  sealed class IDF {
    // Fields
    public string O = "";

    public MsK D = new MsK();

    // Constructors
    public IDF() {}
  }
  /// <summary>
  /// Overall result: c starts true and turns false on any fault message. a and g hold the last
  /// fault's message and error code, S holds the last request index, and t holds the items in
  /// order.
  /// </summary>
  sealed class IDx {
    // Fields
    public bool c = true;

    public string g = "";
    public string a = "";
    public string S = "";

    public HNz <IDF> t = new HNz <IDF>();

    // Constructors
    public IDx() {}
  }
  internal sealed class IDg: IIK {
    private string currentKey = "";
    private IDF currentItem = new IDF();
    private IDx result = new IDx();

    // Constructors
    public IDg(ItN context) : base(context) {}

    // Methods
    protected internal override int bm(int state, string name) {
      int next = 255;

      switch (state) {
        default: break;

        case  0: if (name.Equals("Envelope"                             )) next =  1;
             break;
        case  1: if (name.Equals("Body"                                 )) next =  2;
             break;
        case  2: if (name.Equals("ExecuteResponse"                      )) next =  3;
             break;
        case  3: if (name.Equals("ExecuteResult"                        )) next =  4;
             break;
        case  4: if (   name.Equals("ResponseName"                     )) next =  6;
             else if (name.Equals("Results"                           )) next =  5;
             break;
        case  5: if (name.Equals("KeyValuePairOfstringanyType"          )) next =  7;
             break;
        case  7: if (   name.Equals("key"                              )) next =  8;
             else if (name.Equals("value"                            )) next =  9;
             break;
        case  9: if (name.Equals("ExecuteMultipleResponseItem"          )) next = 16;
             break;
        case 16: if (   name.Equals("Fault"                            )) next = 17;
             else if (name.Equals("RequestIndex"                      )) next = 19;
             else if (name.Equals("Response"                          )) next = 18;
             break;
        case 18: if (   name.Equals("ResponseName"                     )) next = 22;
             else if (name.Equals("Results"                           )) next = 23;
             break;
        case 17: if (   name.Equals("Message"                          )) next = 20;
             else if (name.Equals("ErrorCode"                         )) next = 21;
             break;
        case 23: if (name.Equals("KeyValuePairOfstringanyType"          )) next = 24;
             break;
        case 24: if (   name.Equals("key"                              )) next = 25;
             else if (name.Equals("value"                            )) next = 32;
             break;
      }
      return next;
    }

    /// <summary>
    /// currentKey is reset in state 25, the same state in which OX stores the key text that state
    /// 32 then uses.
    /// </summary>
    protected internal override void bz(int state, string name) {
      switch (state) {
        default: break;
        case 25: currentKey = ""; break;
      }
    }

    protected internal override void OX(int state, string name, string text) {
      switch (state) {
        default: break;

        case 1:  rC (this.result); break;
        // The item's children are stored before this point. For example, items with RequestIndex 0
        // and 1 give t two IDF whose O values are 0 and 1.
        case 16: this.result.t.Add(currentItem); currentItem = new IDF(); break;
        case 19: this.result.S = text; currentItem.O = text; break;
        // c is never set back to true, so one failed item marks the whole IDx as failed.
        case 20: this.result.a = text; this.result.c = false; break;
        case 21: this.result.g = text; break;
        case 25:  currentKey = text;                break;
        case 32:  currentItem.D.a(currentKey, text);                  break;
      }
    }
  }
}
