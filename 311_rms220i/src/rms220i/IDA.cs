/*
 * Turns a Create response into an IDp. bm gives a state number to each recognised element under
 * Envelope and Body, on either the CreateResponse branch or the Fault branch, and OX copies values
 * from those states into C. A CreateResult marks C as succeeded and stores its value; any fault
 * code or message marks it failed. State 1, the Envelope, hands C to rC.
 */
using System;
using System.Data.CData;

namespace rms220i {
  /// <summary>
  /// Shared result record: t takes fault code text, H fault message text, V the returned value and
  /// d the success flag.
  /// </summary>
  sealed class IDp {
    // Fields
    public string t, H;
    public string V = "";
    public bool d = false;

    // Constructors
    public IDp() {}
  }
  internal sealed class IDA: IIK {
    internal IDp C = new IDp();

    // Constructors
    public IDA(ItN context) : base(context) {}

    // Methods
    protected internal override void bz(int state, string name) {
      // Unused, but required.
    }

    protected internal override void OX(int state, string name, string text) {
      switch (state) {
        default: break;
        case  1: rC (C); break;
        // V comes from cix, not from the text argument.
        case  5: C.d = true; C.V = cix.ToString(); break;
        case 10:
        case 12: C.d = false; C.t = cix.ToString(); break;
        case 11:
        case 13: C.d = false; C.H = cix.ToString(); break;
        case  6: break;
        case  7: break;
        case  8: break;
        case  9: break;
      }
    }

    protected internal override int bm(int state, string name) {
      // 255 means the element has no rule in this state.
      int next = 255;

      switch (state) {
        default: break;
        case  0: if (name.Equals("Envelope"                   )) next =  1;
             break;
        case  1: if (name.Equals("Body"                       )) next =  2;
             break;
        case  2:
             if (   name.Equals("CreateResponse"         )) next =  3;
             else if (name.Equals("Fault"                      )) next =  4;
             break;
        case  3: if (name.Equals("CreateResult"                   )) next =  5;
             break;
        case  4:
             // Both fault layouts feed the same fields: ErrorCode under Detail or faultcode reach
             // t, and Message or faultstring reach H. Code and Reason get states but OX ignores
             // them. The Detail test matches any name ending in Detail, not only Detail itself.
             if (     name.Equals("Code")                      ) next =  6;
             else if (name.Equals("Reason")                    ) next =  7;
             else if (name.EndsWith("Detail")                  ) next =  8;
             else if (name.Equals("faultcode")                 ) next = 12;
             else if (name.Equals("faultstring")               ) next = 13;
             break;
        case  8: if (name.Equals("OrganizationServiceFault"   )) next =  9;
             break;
        case  9:
             if (   name.Equals("ErrorCode"              )) next = 10;
             else if (name.Equals("Message"                    )) next = 11;
             break;
      }
      return next;
    }

  }
}
