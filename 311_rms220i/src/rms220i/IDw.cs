/*
 * Reads an Update response into one IIv. Reaching UpdateResponse sets a to true and a Fault sets
 * it to false. The fault's ErrorCode or faultcode goes to p, and its Message or faultstring goes
 * to x. State 1 passes the IIv to rC.
 */
using System;
using System.Security;
using System.Data.CData;

namespace rms220i {
  internal sealed class IDw: IIK {
    private IIv result = new IIv();

    // Constructors
    public IDw(ItN context) : base(context) {}

    // Methods
    protected internal override int bm(int state, string name) {
      int next = 255;

      switch (state) {
        default: break;

        case  0: if (   name.Equals("Envelope"                   )) next =  1;
             break;
        case  1: if (   name.Equals("Body"                       )) next =  2;
             break;
        case  2: if (   name.Equals("UpdateResponse"            )) next =  3;
             else if (name.Equals("Fault"                      )) next =  4;
             break;
        // Only an element named exactly Detail leads to the service-fault details.
        case  4: if (   name.Equals("Detail"                   )) next =  5;
             else if (name.Equals("faultcode"                   )) next =  9;
             else if (name.Equals("faultstring"                 )) next = 16;
             break;
        case  5: if (name.Equals("OrganizationServiceFault"     )) next =  6;
             break;
        case  6: if (   name.Equals("ErrorCode"                )) next =  7;
             else if (name.Equals("Message"                    )) next =  8;
             break;
      }
      return next;
    }

    protected internal override void bz(int state, string name) {
      // Unused, but required for implementation.
    }

    protected internal override void OX(int state, string name, string text) {
      switch (state) {
        default: break;

        case  1: rC (result); break;

        case  3: result.a = true; break;
        case  4: result.a = false; break;

        // ErrorCode and faultcode
        case  7:
        // Both fault layouts write the same fields, so whichever is handled last wins.
        case  9: result.p = text; break;
        // Message and faultstring
        case  8:
        case 16: result.x = text; break;

        case  2: break;
        case  5: break;
        case  6: break;
      }
    }
  }
}
