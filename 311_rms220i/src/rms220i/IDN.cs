/*
 * Reads an Execute response into an IDp. Under Results, OX tracks the last key and stores a value
 * in V when that key is CampaignItemId or Id. A Fault instead clears d and supplies the
 * Code/Subcode/Value text as t and the Reason/Text text as H. State 1 hands the IDp to rC.
 */
using System;
using System.Data.CData;

namespace rms220i {
  internal sealed class IDN: IIK {
    private IDp result;
    /// <summary>
    /// Holds the most recent key text from state 7, which state 8 reads; it is not cleared between
    /// pairs.
    /// </summary>
    private string currentKey = "";

    // Constructors
    public IDN(ItN context) : base(context) {
      result = new IDp();
    }

    // Methods
    protected internal override int bm(int state, string name) {
      int next = 255;

      switch (state) {
        default: break;

        case  0: if (name.Equals("Envelope"             )) next =  1;
             break;
        case  1: if (name.Equals("Body"                 )) next =  2;
             break;
        case  2: if (   name.Equals("ExecuteResponse"  )) next =  3;
             else if (name.Equals("Fault"              )) next =  9;
             break;
        case  9: if (   name.Equals("Code"             )) next = 10;
             else if (name.Equals("Reason"           )) next = 11;
             break;
        case  3: if (name.Equals("ExecuteResult"        )) next =  4;
             break;
        case  4: if (name.Equals("Results"              )) next =  5;
             break;
        case 10: if (name.Equals("Subcode"              )) next = 12;
             break;
        case 11: if (name.Equals("Text"                 )) next = 14;
             break;
        case  5: if (name.Equals("KeyValuePairOfstringanyType")) next =  6;
             break;
        case 12: if (name.Equals("Value"                )) next = 13;
             break;
        case  6: if (   name.Equals("key"              )) next =  7;
             else if (name.Equals("value"            )) next =  8;
             break;
      }
      return next;
    }

    protected internal override void bz(int state, string name) {
      // Unused, but required for implementation.
      return;
    }

    protected internal override void OX(int state, string name, string text) {
      switch (state) {
        default: break;

        case 13: result.t = text; break;
        case 14: result.H = text; break;

        // d is true only once Results is handled, and it falls back to false on a Fault; IDp
        // starts it at false.
        case  5: result.d = true; break;

        case  7: currentKey = text; break;
        case  8:
          // If both keys appear, the later value overwrites V.
          if (currentKey.Equals("CampaignItemId") || currentKey.Equals("Id")) {
            result.V = text;
          }
          break;
        case  9: result.d = false; break;

        case  1: rC (result); break;
      }
    }
  }
}
