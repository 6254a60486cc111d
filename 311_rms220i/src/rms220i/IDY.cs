/*
 * Collects one IIv per ExecuteMultipleResponseItem from an Execute response and passes the list to
 * rC at state 1. An item's children set fields: the ResponseName under Response, or the ErrorCode
 * and Message under Fault. Those fields are read when the item's state 9 is handled, so the
 * children must be handled first.
 */
using System;
using System.Security;
using System.Data.CData;

namespace rms220i {
  internal sealed class IDY: IIK {
    /// <summary>
    /// Set by a ResponseName and cleared after the item that used it. It decides between the
    /// success IIv and the fault IIv.
    /// </summary>
    private bool hasResponse = false;
    private string errorCode = "";
    private string message = "";
    private string responseName = "";
    private HNz <IIv> results = new HNz <IIv>();

    // Constructors
    public IDY(ItN context) : base(context) {}

    // Methods
    protected internal override int bm(int state, string name) {
      int next = 255;

      switch (state) {
        default: break;

        case  0: if (   name.Equals("Envelope"                   )) next =  1;
             break;
        case  1: if (   name.Equals("Body"                       )) next =  2;
             break;
        case  2: if (   name.Equals("ExecuteResponse"            )) next =  3;
             break;
        case  3: if (   name.Equals("ExecuteResult"                )) next =  4;
             break;
        case  4: if (   name.Equals("Results"                    )) next =  5;
             break;
        case  5: if (   name.Equals("KeyValuePairOfstringanyType"    )) next =  6;
             break;
        case  6: if (   name.Equals("key"                        )) next =  7;
             else if (name.Equals("value"                      )) next =  8;
             break;
        case  8: if (   name.Equals("ExecuteMultipleResponseItem")) next = 9;
             break;
        case  9: if (   name.Equals("Fault"                      )) next = 16;
             else if (name.Equals("RequestIndex"                  )) next = 17;
             else if (name.Equals("Response"                      )) next = 18;
             break;
        case 16: if (   name.Equals("ErrorCode"             )) next = 19;
             else if (name.Equals("Message"                    )) next = 20;
             break;
        case 18: if (name.Equals("ResponseName"                  )) next = 21;
             break;
      }
      return next;
    }

    protected internal override void bz(int state, string name) {
      // Unused, but required.
    }

    protected internal override void OX(int state, string name, string text) {
      switch (state) {
        default: break;

        case 1: rC (results); break;

        case 9:
          // responseName is never cleared, so a fault item after a successful one carries the
          // earlier name; before any success it is empty.
          if (this.hasResponse) {
            results.Add(new IIv(this.responseName));
            this.hasResponse = false;
          } else {
            results.Add(new IIv(errorCode, message, this.responseName));
            // Error code and message are cleared after a fault item, so the next fault cannot
            // reuse them.
            errorCode = message = "";
          }
          break;

        case 19: errorCode = text; break;
        case 20: message = text; break;

        case 21:
          this.hasResponse = true;
          this.responseName = text; break;
      }
    }
  }
}
